using Google.Protobuf;
using GrpcProto.Protos;
using Kernel.Tag;
using Xunit;

namespace Suite.Tests
{
    public partial class GrpcServiceTests
    {
        // The payload of a chunked read (Init/Read/Finalize rpcs): each chunk is led by its two-byte big-endian length,
        // an empty reply ends it.
        internal static async Task<MemoryStream> ReadChunks(Func<Task<ByteString>> read)
        {
            var payload = new MemoryStream();
            for (byte[] chunk = (await read()).ToByteArray(); chunk.Length > 0; chunk = (await read()).ToByteArray())
                payload.Write(chunk, 2, (chunk[0] << 8) | chunk[1]);
            payload.Position = 0;
            return payload;
        }

        // A viewer subscribes the tag's value and opens the changed-tags stream under its id; a change of the value then
        // comes down the stream with the tag's key, property index, type and new value.
        [Fact]
        public Task Tags_CheckTagsChangedStream_DeliversChangeOfSubscribedTag() => WithServer(async channel =>
        {
            var client = new Tags.TagsClient(channel);
            int valueIndex = TagManager.GetITag("Level").Value.Index;
            var subscribed = Assert.Single((await client.SubscribeWithTypeAsync(new SubscribeWithTypeRequest
            {
                Tags = { "Level" }, Properties = ByteString.CopyFrom((byte)valueIndex),
            })).Items);
            Assert.Equal("LEVEL", subscribed.Key);

            using var cts = new CancellationTokenSource(TimeSpan.FromSeconds(10));
            using var call = client.CheckTagsChangedStream(new CheckTagsChangedStreamRequest { Id = "viewer1" }, cancellationToken: cts.Token);
            Task<bool> next = call.ResponseStream.MoveNext(cts.Token);
            // The server registers the viewer's queue on its first pass: changes made before that are not queued.
            for (int i = 1; !next.IsCompleted; i++)
            {
                await client.ChangeTagPropertyAsync(new ChangeTagPropertyRequest { PropertyName = "Main/Level.Value", Value = i.ToString() });
                await Task.WhenAny(next, Task.Delay(50));
            }
            Assert.True(await next);

            // Now the queue stands: a further change comes down the stream (after any earlier ones still on the way).
            await client.ChangeTagPropertyAsync(new ChangeTagPropertyRequest { PropertyName = "Main/Level.Value", Value = "99" });
            ChangedItemWithTypeServerProto item = Assert.Single(call.ResponseStream.Current.Info.Last().TagsData);
            while (item.Value != "99")
            {
                Assert.True(await call.ResponseStream.MoveNext(cts.Token));
                item = Assert.Single(call.ResponseStream.Current.Info.Last().TagsData);
            }
            Assert.Equal("LEVEL", item.Key);
            Assert.Equal(valueIndex, item.PropertyIndex);
            Assert.Equal((int)EnumTagType.Float, item.Type);
            cts.Cancel();
        });

        // Managers by name, the tags of one manager (protobuf-net string array in chunks) and the tags of a group made
        // through the service.
        [Fact]
        public Task Tags_BrowseManagersTagsAndGroups() => WithServer(async channel =>
        {
            var client = new Tags.TagsClient(channel);
            Assert.Contains("Main", (await client.RetrieveAllManagersNamesAsync(new RetrieveAllManagersNamesRequest())).Managers);

            Assert.True((await client.InitRetrieveTagsNameByManagerAsync(new InitRetrieveTagsNameByManagerRequest { ManagerName = "Main" })).HasInitialized);
            using (MemoryStream names = await ReadChunks(async () => (await client.ReadTagsNameByManagerAsync(new ReadTagsNameByManagerRequest())).FileBytes))
                Assert.Equal(new[] { "Level" }, ProtoBuf.Serializer.Deserialize<string[]>(names));
            await client.FinalizeRetrieveTagsNameByManagerAsync(new FinalizeRetrieveTagsNameByManagerRequest());
            Assert.False((await client.InitRetrieveTagsNameByManagerAsync(new InitRetrieveTagsNameByManagerRequest { ManagerName = "NoSuch" })).HasInitialized);

            Assert.True((await client.CreateTagsGroupAsync(new CreateTagsGroupRequest { GroupName = "Pumps" })).Created);
            Assert.True((await client.AddTagsToGroupAsync(new AddTagsToGroupRequest { GroupName = "Pumps", TagsName = { "Level" } })).Added);
            Assert.Equal(new[] { "Level" }, (await client.GetTagsFromGroupAsync(new GetTagsFromGroupRequest { GroupName = "Pumps" })).Tags);
        });
    }
}
