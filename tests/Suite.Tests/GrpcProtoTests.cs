/*
 * Serializes generated gRPC messages to bytes, parses them back and compares their fields, then
 * checks the service descriptor for a method by name.
 */
using Google.Protobuf;
using Google.Protobuf.WellKnownTypes;
using GrpcProto.Protos;
using Xunit;

namespace Suite.Tests;

public class GrpcProtoTests
{
    // The redundancy master sends tag values as a map of lists; a standby must read back exactly what was written,
    // through the protos generated from the masterListener descriptor (the variant with GetRedundancyLicenseInfo).
    [Fact]
    public void MasterListenerMessagesRoundTripThroughTheirParsers()
    {
        var values = new ListKvpStringString();
        values.List.Add(new KvpStringString { Key = "Value", Value = "42.5" });
        values.List.Add(new KvpStringString { Key = "Quality", Value = "192" });
        var request = new ProcessTagValuesRequest();
        request.TagValues["Tank1.Level"] = values;
        // An entry with an empty list checks that an empty map value is still present after
        // parsing.
        request.TagValues["Pump.Run"] = new ListKvpStringString();

        var back = ProcessTagValuesRequest.Parser.ParseFrom(request.ToByteArray());
        // Generated protobuf messages compare by value, so this checks every field and map entry
        // at once.
        Assert.Equal(request, back);
        Assert.Equal("192", back.TagValues["Tank1.Level"].List[1].Value);
        Assert.Empty(back.TagValues["Pump.Run"].List);

        var sync = new SynchronizeTagValueRequest
        {
            TagName = "Tank1.Level", PropIndex = 3, NewValue = "7",
            Timestamp = Timestamp.FromDateTime(new DateTime(2024, 5, 6, 7, 8, 9, DateTimeKind.Utc)),
        };
        // ToByteString is the second serialization path; the Timestamp must come back as the same
        // UTC instant.
        var syncBack = SynchronizeTagValueRequest.Parser.ParseFrom(sync.ToByteString());
        Assert.Equal(new DateTime(2024, 5, 6, 7, 8, 9, DateTimeKind.Utc), syncBack.Timestamp.ToDateTime());
        Assert.Equal(3, syncBack.PropIndex);

        // Fails if the MasterListener service or this method is absent from the generated
        // descriptor.
        Assert.NotNull(MasterListenerReflection.Descriptor.FindTypeByName<Google.Protobuf.Reflection.ServiceDescriptor>("MasterListener")
            .FindMethodByName("GetRedundancyLicenseInfo"));
    }
}
