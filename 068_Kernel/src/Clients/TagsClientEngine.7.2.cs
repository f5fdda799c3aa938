/*
 * Fetches tag properties and data-source column fields from a remote service through the
 * V6tqqqBjpt client, giving each call an absolute deadline 60 seconds after UtcNow. Every public
 * method first checks kRYqeSGTRB(); when it returns true, no remote call is made and GHsqdVJwJv,
 * jMQqF49PFw or null is returned. Reply items are turned into ChangedItemWithTypeServer objects
 * one by one through ProtobufConverter, or, in the buffered variant, by collecting length-prefixed
 * chunks and deserializing them with protobuf-net. Exceptions are caught and logged, so callers
 * get a fallback value or null instead.
 */
using GrpcProto.Protos;
using Kernel.Engine;
using Kernel.Helpers;
using ProtoBuf;
using ServiceCommonTypes.Tags;
using System;
using System.IO;
using System.Linq;
using MessageSeverity = ConfigSuite.ProjectSettings.LogLevel.MessageSeverity;

namespace Kernel.Clients;

public partial class TagsClientEngine : AbstractEngine
{
    /// <summary>
    /// Returns GHsqdVJwJv both when kRYqeSGTRB() is true and when the remote call throws, so
    /// callers cannot tell these cases apart by the result.
    /// </summary>
    public string[] GetMTVColumnsFields(string dataSource, string[] columnsPaths)
    {
        string[] result = null;
        try
        {
            if (kRYqeSGTRB())
            {
                result = GHsqdVJwJv;
            }
            else
            {
                result = V6tqqqBjpt.GetMTVColumnsFields(new GetMTVColumnsFieldsRequest()
                {
                    DataSource = dataSource,
                    ColumnsPaths = { columnsPaths },
                }, deadline: DateTime.UtcNow.AddMilliseconds(60000)).MtvColumns.ToArray();
            }
        }
        catch (Exception ex)
        {
            Logger.Log(MessageSeverity.CriticalError, ex, "TagsClientEngine.MTVColumnFields");
            result = GHsqdVJwJv;
        }
        return result;
    }

    /// <summary>
    /// Runs a three-step session: InitializeGetPropertiesFromTags returns an id,
    /// ReadGetPropertiesFromTags is polled with that id for chunks, and
    /// FinalizeGetPropertiesFromTags closes the session. Unlike the sibling methods, a failure
    /// yields null rather than jMQqF49PFw.
    /// </summary>
    public ChangedItemWithTypeServer[] GetPropertiesFromTagsBuffer(string[] tagNames)
    {
        if (kRYqeSGTRB())
        {
            return jMQqF49PFw;
        }
        ChangedItemWithTypeServer[] result = null;
        long id = -1;
        try
        {
            id = V6tqqqBjpt.InitializeGetPropertiesFromTags(new InitializeGetPropertiesFromTagsRequest
            {
                TagNames = { tagNames },
            }, deadline: DateTime.UtcNow.AddMilliseconds(60000)).Id;
            // A negative id means no session was opened, so nothing is read or finalized and null
            // is returned.
            if (id >= 0)
            {
                MemoryStream tagsStream = null;
                try
                {
                    try
                    {
                        tagsStream = new MemoryStream();
                        // Each read gets its own fresh 60-second deadline, so the transfer as a
                        // whole has no time limit; the loop ends only on a null or empty chunk.
                        while (true)
                        {
                            ReadGetPropertiesFromTagsReply bytes = V6tqqqBjpt.ReadGetPropertiesFromTags(new ReadGetPropertiesFromTagsRequest
                            {
                                Id = id,
                            }, deadline: DateTime.UtcNow.AddMilliseconds(60000));
                            if (bytes.FileBytes == null)
                            {
                                break;
                            }
                            var readBytes = bytes.FileBytes.ToByteArray();
                            if (readBytes.Length == 0)
                            {
                                break;
                            }
                            // The first four bytes hold the payload length, big-endian: bytes 00
                            // 00 01 00 give 256, so the 256 bytes starting at offset 4 are
                            // appended and anything after them in the chunk is ignored.
                            int headerSize = readBytes[0] << 24;
                            headerSize |= readBytes[1] << 16;
                            headerSize |= readBytes[2] << 8;
                            headerSize |= readBytes[3];
                            tagsStream.Write(readBytes, 4, headerSize);
                        }
                        if (tagsStream != null)
                        {
                            // Rewinds the stream, since protobuf-net would otherwise start reading
                            // at the end of the data just written.
                            tagsStream.Seek(0, SeekOrigin.Begin);
                            result = Serializer.Deserialize<ChangedItemWithTypeServer[]>(tagsStream);
                        }
                    }
                    catch (Exception ex)
                    {
                        // Catching read and deserialization errors here lets the finally block
                        // still finalize the session; result stays null.
                        Logger.Log(MessageSeverity.CriticalError, ex, "TagsClientEngine.GetPropertiesFromTagBuffer - Internal");
                    }
                }
                finally
                {
                    // Runs whenever a session id was obtained, even after a failed read, so every
                    // opened session is finalized; if this call throws, the outer catch logs it.
                    V6tqqqBjpt.FinalizeGetPropertiesFromTags(new FinalizeGetPropertiesFromTagsRequest
                    {
                        Id = id,
                    }, deadline: DateTime.UtcNow.AddMilliseconds(60000));
                    if (tagsStream != null)
                        tagsStream.Dispose();
                }
            }
        }
        catch (Exception ex)
        {
            Logger.Log(MessageSeverity.CriticalError, ex, "TagsClientEngine.GetPropertiesFromTagBuffer");
        }
        return result;
    }

    /// <summary>
    /// Returns null both when kRYqeSGTRB() is true and when the call fails.
    /// </summary>
    public ChangedItemWithTypeServer GetPropertyFromTag(string tagName, byte property)
    {
        ChangedItemWithTypeServer item = null;
        try
        {
            if (kRYqeSGTRB())
            {
                item = null;
            }
            else
            {
                item = ProtobufConverter.CovertToChangedItemWithTypeServer(V6tqqqBjpt.GetPropertyFromTag(new GetPropertyFromTagRequest
                {
                    TagName = tagName,
                    Property = property,
                }, deadline: DateTime.UtcNow.AddMilliseconds(60000)).Item);
            }
        }
        catch (Exception ex)
        {
            // Unlike the other methods, a failure here writes a dump file and calls RestartServers
            // before returning null.
            Logger.LogDumpFile(ex, "GetPropertieFromTag");
            RestartServers();
            item = null;
        }
        return item;
    }

    /// <summary>
    /// Returns jMQqF49PFw when kRYqeSGTRB() is true or when the call or a conversion throws.
    /// </summary>
    public ChangedItemWithTypeServer[] GetPropertiesFromTags(string[] tagNames)
    {
        ChangedItemWithTypeServer[] result = null;
        try
        {
            if (kRYqeSGTRB())
            {
                return jMQqF49PFw;
            }
            ChangedItemWithTypeServerProto[] array = V6tqqqBjpt.GetPropertiesFromTags(new GetPropertiesFromTagsRequest
            {
                TagNames = { tagNames },
            }, deadline: DateTime.UtcNow.AddMilliseconds(60000)).Items.ToArray();
            // Items are converted in reply order, so items[i] comes from the reply's i-th item.
            ChangedItemWithTypeServer[] items = new ChangedItemWithTypeServer[array.Length];
            int num = 0;
            while (num < array.Length)
            {
                items[num] = ProtobufConverter.CovertToChangedItemWithTypeServer(array[num]);
                num++;
            }
            result = items;
        }
        catch (Exception ex)
        {
            Logger.Log(MessageSeverity.CriticalError, ex, "TagsClientEngine.GetPropertiesFromTag");
            result = jMQqF49PFw;
        }
        return result;
    }

    /// <summary>
    /// Works like GetPropertiesFromTags, but for several properties of a single tag; the property
    /// codes are sent as one byte string, one byte per property.
    /// </summary>
    public ChangedItemWithTypeServer[] GetPropertiesFromTag(string tagName, byte[] properties)
    {
        ChangedItemWithTypeServer[] result = null;
        try
        {
            if (kRYqeSGTRB())
            {
                result = jMQqF49PFw;
            }
            else
            {
                ChangedItemWithTypeServerProto[] array = V6tqqqBjpt.GetPropertiesFromTag(new GetPropertiesFromTagRequest
                {
                    TagName = tagName,
                    Properties = Google.Protobuf.ByteString.CopyFrom(properties),
                }, deadline: DateTime.UtcNow.AddMilliseconds(60000)).Items.ToArray();
                ChangedItemWithTypeServer[] items = new ChangedItemWithTypeServer[array.Length];
                int num = 0;
                while (num < array.Length)
                {
                    items[num] = ProtobufConverter.CovertToChangedItemWithTypeServer(array[num]);
                    num++;
                }
                result = items;
            }
        }
        catch (Exception ex)
        {
            Logger.Log(MessageSeverity.CriticalError, ex, "TagsClientEngine.GetPropertiesFromTag");
            // A conversion failure also discards any items already converted and returns the
            // fallback.
            result = jMQqF49PFw;
        }
        return result;
    }
}
