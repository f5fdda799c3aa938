/*
 * Client-side wrappers around a gRPC tags service, in a partial engine class that shares the
 * tagsServer stub, the IsTagsServerNull flag and the emptyStrings array with its other parts. The
 * single-value lookups send one request with a 60-second deadline. They log any exception and
 * return an empty string, an empty array or null instead of throwing. Two bulk reads,
 * DownloadAllTags and RetrieveFeederItems, follow an initialize, repeated read, finalize order.
 * Each chunk they read carries a big-endian length prefix, and its payload is appended to a memory
 * stream. The whole stream is deserialized with protobuf-net once an empty or missing chunk ends
 * the loop.
 */
using ConfigSuite.ProjectSettings;
using GrpcProto.Protos;
using Kernel.Helpers;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using LogLevel = ConfigSuite.ProjectSettings.LogLevel;

namespace Kernel.Clients
{
    public partial class TagsClientEngine : Kernel.Engine.AbstractEngine
    {
        /// <summary>
        /// Exceptions are not caught here: after FinalizeDownloadAllTags runs in the finally block,
        /// they reach the caller. The result is null when the first chunk has no bytes.
        /// </summary>
        public ServiceCommonTypes.Tags.ChangedItemDownload[] DownloadAllTags()
        {
            ServiceCommonTypes.Tags.ChangedItemDownload[] result = null;
            long id = -1;
            MemoryStream ms = null;

            // When IsTagsServerNull is true, this returns an empty array without contacting the
            // service.
            if (IsTagsServerNull)
                return new ServiceCommonTypes.Tags.ChangedItemDownload[0];

            // Repeats the initialize call until the service returns a non-negative download id,
            // with no deadline or retry limit, so it blocks for as long as negative ids keep
            // coming.
            while (id < 0)
            {
                id = tagsServer.InitializeDownloadAllTags(new InitializeDownloadAllTagsRequest()).Id;
            }

            try
            {
                ms = new MemoryStream();

                byte[] ba = null;
                ConsumeDownloadAllTagsReply reply = tagsServer.ConsumeDownloadAllTags(new ConsumeDownloadAllTagsRequest() { Id = id });
                // A missing first chunk drops the stream, so no deserialization happens and the
                // method returns null.
                if (reply.FileBytes != null)
                    ba = reply.FileBytes.ToByteArray();
                else
                    ms = null;

                // A chunk that is empty or has no bytes ends the download.
                while (ba != null && ba.Length > 0)
                {
                    // The first four bytes are a big-endian payload length. For a chunk starting
                    // 00 00 01 02 the length is 258, and bytes 4 through 261 are appended to the
                    // stream.
                    int length = ba[0] << 24;
                    length |= ba[1] << 16;
                    length |= ba[2] << 8;
                    length |= ba[3];
                    ms.Write(ba, 4, length);

                    reply = tagsServer.ConsumeDownloadAllTags(new ConsumeDownloadAllTagsRequest() { Id = id });
                    if (reply.FileBytes != null)
                        ba = reply.FileBytes.ToByteArray();
                    else
                        ba = null;
                }

                if (ms != null)
                {
                    // Rewinds so the deserializer starts at the first appended byte, not at the
                    // end where the writes left the position.
                    ms.Seek(0, SeekOrigin.Begin);
                    result = ProtoBuf.Serializer.Deserialize<ServiceCommonTypes.Tags.ChangedItemDownload[]>(ms);
                }
            }
            finally
            {
                // Runs even when a read or the deserialization throws, so the download opened
                // under this id is always finalized.
                tagsServer.FinalizeDownloadAllTags(new FinalizeDownloadAllTagsRequest() { Id = id });

                if (ms != null)
                {
                    ms.Close();
                    ms.Dispose();
                    ms = null;
                }
            }
            return result;
        }
        /// <summary>
        /// Sends the whole expression and returns the service's rewritten NewExpr. An empty string
        /// covers both an absent server and any failure, including a missed deadline.
        /// </summary>
        public string ChangeTagsNameToValue(string expr)
        {
            string result = "";
            try
            {
                if (IsTagsServerNull)
                    return "";
                // The deadline is taken from UtcNow at call time, so each request gets a fresh 60
                // seconds.
                result = tagsServer.ChangeTagsNameToValue(new GrpcProto.Protos.ChangeTagsNameToValueRequest() { Expr = expr }, deadline: DateTime.UtcNow.AddMilliseconds(60000)).NewExpr;
            }
            catch (Exception e)
            {
                Kernel.Helpers.Logger.Log(LogLevel.MessageSeverity.Error, e, "TagsClientEngine.ChangeTagsNameToValue");
                result = "";
            }
            return result;
        }
        /// <summary>
        /// Returns the reply's FullName for the tag, or an empty string when the server is absent
        /// or the call fails.
        /// </summary>
        public string GetFullTagName(string tagName)
        {
            string result = "";
            try
            {
                if (IsTagsServerNull)
                    return "";
                result = tagsServer.GetFullTagName(new GrpcProto.Protos.GetFullTagNameRequest() { TagName = tagName }, deadline: DateTime.UtcNow.AddMilliseconds(60000)).FullName;
            }
            catch (Exception e)
            {
                Kernel.Helpers.Logger.Log(LogLevel.MessageSeverity.Error, e, "TagsClientEngine.GetFullTagName");
                result = "";
            }
            return result;
        }
        /// <summary>
        /// Returns the reply's PropertyName, or an empty string when the server is absent or the
        /// call fails.
        /// </summary>
        public string GetPropertyFromName(string tagName)
        {
            string result = "";
            try
            {
                if (IsTagsServerNull)
                    return "";
                result = tagsServer.GetPropertyFromName(new GrpcProto.Protos.GetPropertyFromNameRequest() { TagName = tagName }, deadline: DateTime.UtcNow.AddMilliseconds(60000)).PropertyName;
            }
            catch (Exception e)
            {
                Kernel.Helpers.Logger.Log(LogLevel.MessageSeverity.Error, e, "TagsClientEngine.GetPropertieFromName");
                result = "";
            }
            return result;
        }
        /// <summary>
        /// Returns the reply's SizePropName, or an empty string when the server is absent or the
        /// call fails.
        /// </summary>
        public string GetSizePropertyName(string tagName)
        {
            string result = "";
            try
            {
                if (IsTagsServerNull)
                    return "";
                result = tagsServer.GetSizePropertyName(new GrpcProto.Protos.GetSizePropertyNameRequest() { TagName = tagName }, deadline: DateTime.UtcNow.AddMilliseconds(60000)).SizePropName;
            }
            catch (Exception e)
            {
                Kernel.Helpers.Logger.Log(LogLevel.MessageSeverity.Error, e, "TagsClientEngine.GetSizePropertieFromName");
                result = "";
            }
            return result;
        }

        /// <summary>
        /// Returns null when IsTagsServerNull is true or when the call or the conversion fails.
        /// </summary>
        public ServiceCommonTypes.Tags.ChangedItemWithTypeServer SubscribeDynamicSize(string tagName)
        {
            ServiceCommonTypes.Tags.ChangedItemWithTypeServer result = null;
            try
            {
                if (IsTagsServerNull)
                    return null;
                // The reply's TagSizeProp message is converted to the common-types object. An
                // exception from the converter falls into the same catch as a failed call.
                result = ProtobufConverter.CovertToChangedItemWithTypeServer(tagsServer.GetDynamicSizeProperty(new GrpcProto.Protos.GetDynamicSizePropertyRequest() { TagName = tagName }, deadline: DateTime.UtcNow.AddMilliseconds(60000)).TagSizeProp);
                return result;
            }
            catch (Exception e)
            {
                Kernel.Helpers.Logger.Log(LogLevel.MessageSeverity.Error, e, "TagsClientEngine.SubscribeDynamicSize");
                result = null;
            }
            return result;
        }

        /// <summary>
        /// members is forwarded unchanged beside the tag name, and the reply's repeated Values
        /// field is copied into a new array.
        /// </summary>
        public string[] GetTagValues(string tagName, string members)
        {
            // emptyStrings is returned both when IsTagsServerNull is true and on failure, so callers
            // cannot tell these cases apart.
            string[] result = emptyStrings;
            try
            {
                if (IsTagsServerNull)
                    return result;
                result = tagsServer.GetTagValues(new GrpcProto.Protos.GetTagValuesRequest() { TagName = tagName, Members = members }, deadline: DateTime.UtcNow.AddMilliseconds(60000)).Values.ToArray();
            }
            catch (Exception e)
            {
                Kernel.Helpers.Logger.Log(LogLevel.MessageSeverity.Error, e, "TagsClientEngine.GetTagValues");
                result = emptyStrings;
            }
            return result;
        }
        /// <summary>
        /// When the server is absent or the call fails, the method returns the same emptyStrings
        /// instance each time rather than a new array. Otherwise the reply's Members are copied
        /// into a fresh array.
        /// </summary>
        public string[] GetTagMembers(string tagName)
        {
            string[] result = emptyStrings;
            try
            {
                if (IsTagsServerNull)
                    return emptyStrings;
                result = tagsServer.GetTagMembers(new GrpcProto.Protos.GetTagMembersRequest() { TagName = tagName }, deadline: DateTime.UtcNow.AddMilliseconds(60000)).Members.ToArray();
            }
            catch (Exception e)
            {
                Kernel.Helpers.Logger.Log(LogLevel.MessageSeverity.Error, e, "TagsClientEngine.GetTagMember");
                result = emptyStrings;
            }
            return result;
        }

        /// <summary>
        /// Returns the reply's TagType text, or an empty string when the server is absent or the
        /// call fails.
        /// </summary>
        public string GetTagType(string tagName)
        {
            string result = "";
            try
            {
                if (IsTagsServerNull)
                    return "";
                result = tagsServer.GetTagType(new GrpcProto.Protos.GetTagTypeRequest() { TagName = tagName }, deadline: DateTime.UtcNow.AddMilliseconds(60000)).TagType;
            }
            catch (Exception e)
            {
                Kernel.Helpers.Logger.Log(LogLevel.MessageSeverity.Error, e, "TagsClientEngine.GetTagType");
                result = "";
            }
            return result;
        }
        /// <summary>
        /// Unlike the other lookups, this one calls the service without checking IsTagsServerNull.
        /// Failure yields an empty array, never null.
        /// </summary>
        public int[] GetAlarmPropsIndex(string tagName, string prop)
        {
            int[] result = null;
            try
            {
                // The reply's repeated Indexes field is copied into a new int array.
                result = tagsServer.GetAlarmPropsIndex(new GrpcProto.Protos.GetAlarmPropsIndexRequest() { TagName = tagName, Prop = prop }, deadline: DateTime.UtcNow.AddMilliseconds(60000)).Indexes.ToArray();
            }
            catch (Exception e)
            {
                Kernel.Helpers.Logger.Log(LogLevel.MessageSeverity.Error, e, "TagsClientEngine.GetAlarmPropsIndex");
                result = new int[0];
            }
            return result;
        }

        /// <summary>
        /// Reads the picker items as a chunked stream while holding a named mutex. Returns an empty
        /// list when IsTagsServerNull is true, and null when the open is refused or anything fails.
        /// </summary>
        public List<ServiceCommonTypes.Tags.TagPickerFeederItem> RetrieveFeederItems()
        {
            if (IsTagsServerNull)
                return new List<ServiceCommonTypes.Tags.TagPickerFeederItem>();

            List<ServiceCommonTypes.Tags.TagPickerFeederItem> result = null;

            Mutex m = null;
            try
            {
                // Named mutex: when this call creates it, initiallyOwned gives ownership at once.
                // When it already exists, the thread waits in WaitOne until the current holder
                // releases it.
                m = new Mutex(initiallyOwned: true, "TagsClientEngine_FilterMutex", out bool createdNew);
                if (!createdNew)
                    m.WaitOne();

                // Chunks are read only when the service reports the feed as opened. Otherwise
                // result stays null and no finalize call is made.
                if (tagsServer.InitializeRetrieveFeederItems(new InitializeRetrieveFeederItemsRequest(), deadline: DateTime.UtcNow.AddMilliseconds(60000)).HasOpened)
                {
                    MemoryStream ms = null;
                    try
                    {
                        ms = new MemoryStream();

                        byte[] ba = null;
                        // Read requests carry no id, unlike DownloadAllTags. The mutex held around
                        // the open, read and finalize sequence keeps callers using this mutex name
                        // from interleaving them.
                        var r = tagsServer.ReadFeededItems(new ReadFeededItemsRequest(), deadline: DateTime.UtcNow.AddMilliseconds(60000));
                        if (r.FileBytes != null)
                            ba = r.FileBytes.ToByteArray();
                        else
                            ms = null;

                        while (ba != null && ba.Length > 0)
                        {
                            // Here the prefix is two big-endian bytes. A chunk starting 01 02
                            // carries 258 payload bytes at offsets 2 through 259, and one chunk
                            // can declare at most 65535.
                            int length = ba[0] << 8;
                            length |= ba[1];
                            ms.Write(ba, 2, length);

                            r = tagsServer.ReadFeededItems(new ReadFeededItemsRequest(), deadline: DateTime.UtcNow.AddMilliseconds(60000));
                            if (r.FileBytes != null)
                                ba = r.FileBytes.ToByteArray();
                            else
                                ba = null;
                        }

                        if (ms != null)
                        {
                            ms.Seek(0, SeekOrigin.Begin);

                            result = ProtoBuf.Serializer.Deserialize<List<ServiceCommonTypes.Tags.TagPickerFeederItem>>(ms);
                        }
                    }
                    catch (Exception exc)
                    {
                        // Errors in the read phase are logged here and leave result as it was. The
                        // outer catch sees failures from the mutex, the open call or the finalize
                        // call.
                        Logger.Log(LogLevel.MessageSeverity.Error, exc, "TagsClientEngine.RetrieveFeederItems - Internal");
                    }
                    finally
                    {
                        // Runs whenever the open succeeded, whether or not reading or
                        // deserialization did.
                        tagsServer.FinalizeRetrieveFeederItems(new FinalizeRetrieveFeederItemsRequest(), deadline: DateTime.UtcNow.AddMilliseconds(60000));

                        if (ms != null)
                        {
                            ms.Close();
                            ms.Dispose();
                            ms = null;
                        }
                    }
                }
            }
            catch (Exception e)
            {
                Logger.Log(LogLevel.MessageSeverity.Error, e, "TagsClientEngine.RetrieveFeederItems");
            }
            finally
            {
                if (m != null)
                {
                    // Releasing in finally matters because the mutex is named. A thread that kept
                    // it would leave every later caller of this method waiting in WaitOne.
                    m.ReleaseMutex();
                    m.Dispose();
                    m = null;
                }
            }

            // null here means the open was refused, the first read had no bytes, or something
            // failed along the way.
            return result;
        }
    }
}
