using ConfigSuite.ProjectSettings;
using GrpcProto.Protos;
using Kernel.Helpers;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;

namespace Kernel.Clients
{
    public partial class TagsClientEngine : Kernel.Engine.AbstractEngine
    {
        /// <summary>
        /// Downloads every tag as a chunked stream and deserializes it as one protobuf-net array.
        /// Exceptions are not caught here and reach the caller, though the download is still
        /// finalized first.
        /// </summary>
        public ServiceCommonTypes.Tags.ChangedItemDownload[] DownloadAllTags()
        {
            ServiceCommonTypes.Tags.ChangedItemDownload[] result = null;
            long id = -1;
            MemoryStream ms = null;

            // When VEbgn07dxx() is true, this returns an empty array without contacting the
            // service.
            if (VEbgn07dxx())
                return new ServiceCommonTypes.Tags.ChangedItemDownload[0];

            // Repeats the open until the service hands back a non-negative id. This call has no
            // deadline and no retry limit.
            while (id < 0)
            {
                id = j4Xgxg7pC5.InitializeDownloadAllTags(new InitializeDownloadAllTagsRequest()).Id;
            }

            try
            {
                ms = new MemoryStream();

                byte[] ba = null;
                ConsumeDownloadAllTagsReply reply = j4Xgxg7pC5.ConsumeDownloadAllTags(new ConsumeDownloadAllTagsRequest() { Id = id });
                // If the first reply has no bytes, ms is dropped, nothing is deserialized and the
                // method returns null rather than an empty array.
                if (reply.FileBytes != null)
                    ba = reply.FileBytes.ToByteArray();
                else
                    ms = null;

                // A null or zero-length chunk marks the end of the stream.
                while (ba != null && ba.Length > 0)
                {
                    // The first four bytes of each chunk form a length prefix. The payload starts
                    // at offset 4 and is appended to ms.
                    int length = ba[0];
                    length |= ba[1] << 16;
                    length |= ba[2] << 8;
                    length |= ba[3];
                    ms.Write(ba, 4, length);

                    reply = j4Xgxg7pC5.ConsumeDownloadAllTags(new ConsumeDownloadAllTagsRequest() { Id = id });
                    if (reply.FileBytes != null)
                        ba = reply.FileBytes.ToByteArray();
                    else
                        ba = null;
                }

                if (ms != null)
                {
                    // Writing leaves the position at the end, so rewind before deserializing.
                    ms.Seek(0, SeekOrigin.Begin);
                    result = ProtoBuf.Serializer.Deserialize<ServiceCommonTypes.Tags.ChangedItemDownload[]>(ms);
                }
            }
            finally
            {
                // Runs even when reading or deserializing throws, so the server-side download with
                // this id is always finalized.
                j4Xgxg7pC5.FinalizeDownloadAllTags(new FinalizeDownloadAllTagsRequest() { Id = id });

                if (ms != null)
                {
                    ms.Close();
                    ms.Dispose();
                    ms = null;
                }
            }
            return result;
        }
        public string ChangeTagsNameToValue(string expr)
        {
            string result = "";
            try
            {
                if (VEbgn07dxx())
                    return "";
                // Every remote call in this class waits at most 60 seconds. A timeout or any other
                // failure is logged and returns an empty string.
                result = j4Xgxg7pC5.ChangeTagsNameToValue(new GrpcProto.Protos.ChangeTagsNameToValueRequest() { Expr = expr }, deadline: DateTime.UtcNow.AddMilliseconds(60000)).NewExpr;
            }
            catch (Exception e)
            {
                Kernel.Helpers.Logger.Log(LogLevel.MessageSeverity.Failure, e, "TagsClientEngine.ChangeTagsNameToValue");
                result = "";
            }
            return result;
        }
        public string GetFullTagName(string tagName)
        {
            string result = "";
            try
            {
                if (VEbgn07dxx())
                    return "";
                result = j4Xgxg7pC5.GetFullTagName(new GrpcProto.Protos.GetFullTagNameRequest() { TagName = tagName }, deadline: DateTime.UtcNow.AddMilliseconds(60000)).FullName;
            }
            catch (Exception e)
            {
                Kernel.Helpers.Logger.Log(LogLevel.MessageSeverity.Failure, e, "TagsClientEngine.GetFullTagName");
                result = "";
            }
            return result;
        }
        public string GetPropertyFromName(string tagName)
        {
            string result = "";
            try
            {
                if (VEbgn07dxx())
                    return "";
                result = j4Xgxg7pC5.GetPropertyFromName(new GrpcProto.Protos.GetPropertyFromNameRequest() { TagName = tagName }, deadline: DateTime.UtcNow.AddMilliseconds(60000)).PropertyName;
            }
            catch (Exception e)
            {
                Kernel.Helpers.Logger.Log(LogLevel.MessageSeverity.Failure, e, "TagsClientEngine.GetPropertieFromName");
                result = "";
            }
            return result;
        }
        public string GetSizePropertyName(string tagName)
        {
            string result = "";
            try
            {
                if (VEbgn07dxx())
                    return "";
                result = j4Xgxg7pC5.GetSizePropertyName(new GrpcProto.Protos.GetSizePropertyNameRequest() { TagName = tagName }, deadline: DateTime.UtcNow.AddMilliseconds(60000)).SizePropName;
            }
            catch (Exception e)
            {
                Kernel.Helpers.Logger.Log(LogLevel.MessageSeverity.Failure, e, "TagsClientEngine.GetSizePropertieFromName");
                result = "";
            }
            return result;
        }

        /// <summary>
        /// Returns null when VEbgn07dxx() is true or when the call or the conversion fails.
        /// </summary>
        public ServiceCommonTypes.Tags.ChangedItemWithTypeServer SubscribeDynamicSize(string tagName)
        {
            ServiceCommonTypes.Tags.ChangedItemWithTypeServer result = null;
            try
            {
                if (VEbgn07dxx())
                    return null;
                result = ProtobufConverter.CovertToChangedItemWithTypeServer(j4Xgxg7pC5.GetDynamicSizeProperty(new GrpcProto.Protos.GetDynamicSizePropertyRequest() { TagName = tagName }, deadline: DateTime.UtcNow.AddMilliseconds(60000)).TagSizeProp);
                return result;
            }
            catch (Exception e)
            {
                Kernel.Helpers.Logger.Log(LogLevel.MessageSeverity.Failure, e, "TagsClientEngine.SubscribeDynamicSize");
                result = null;
            }
            return result;
        }

        public string[] GetTagValues(string tagName, string members)
        {
            // SNRguxCPKI is returned both when VEbgn07dxx() is true and on failure, so callers
            // cannot tell these cases apart.
            string[] result = SNRguxCPKI;
            try
            {
                if (VEbgn07dxx())
                    return result;
                result = j4Xgxg7pC5.GetTagValues(new GrpcProto.Protos.GetTagValuesRequest() { TagName = tagName, Members = members }, deadline: DateTime.UtcNow.AddMilliseconds(60000)).Values.ToArray();
            }
            catch (Exception e)
            {
                Kernel.Helpers.Logger.Log(LogLevel.MessageSeverity.Failure, e, "TagsClientEngine.GetTagValues");
                result = SNRguxCPKI;
            }
            return result;
        }
        public string[] GetTagMembers(string tagName)
        {
            string[] result = SNRguxCPKI;
            try
            {
                if (VEbgn07dxx())
                    return SNRguxCPKI;
                result = j4Xgxg7pC5.GetTagMembers(new GrpcProto.Protos.GetTagMembersRequest() { TagName = tagName }, deadline: DateTime.UtcNow.AddMilliseconds(60000)).Members.ToArray();
            }
            catch (Exception e)
            {
                Kernel.Helpers.Logger.Log(LogLevel.MessageSeverity.Failure, e, "TagsClientEngine.GetTagMember");
                result = SNRguxCPKI;
            }
            return result;
        }

        public string GetTagType(string tagName)
        {
            string result = "";
            try
            {
                if (VEbgn07dxx())
                    return "";
                result = j4Xgxg7pC5.GetTagType(new GrpcProto.Protos.GetTagTypeRequest() { TagName = tagName }, deadline: DateTime.UtcNow.AddMilliseconds(60000)).TagType;
            }
            catch (Exception e)
            {
                Kernel.Helpers.Logger.Log(LogLevel.MessageSeverity.Failure, e, "TagsClientEngine.GetTagType");
                result = "";
            }
            return result;
        }
        /// <summary>
        /// Unlike the other lookups, this one calls the service without checking VEbgn07dxx().
        /// Failure yields an empty array, never null.
        /// </summary>
        public int[] GetAlarmPropsIndex(string tagName, string prop)
        {
            int[] result = null;
            try
            {
                result = j4Xgxg7pC5.GetAlarmPropsIndex(new GrpcProto.Protos.GetAlarmPropsIndexRequest() { TagName = tagName, Prop = prop }, deadline: DateTime.UtcNow.AddMilliseconds(60000)).Indexes.ToArray();
            }
            catch (Exception e)
            {
                Kernel.Helpers.Logger.Log(LogLevel.MessageSeverity.Failure, e, "TagsClientEngine.GetAlarmPropsIndex");
                result = new int[0];
            }
            return result;
        }

        /// <summary>
        /// Reads the picker items as a chunked stream while holding a named mutex. Returns an empty
        /// list when VEbgn07dxx() is true, and null when the open is refused or anything fails.
        /// </summary>
        public List<ServiceCommonTypes.Tags.TagPickerFeederItem> RetrieveFeederItems()
        {
            if (VEbgn07dxx())
                return new List<ServiceCommonTypes.Tags.TagPickerFeederItem>();

            List<ServiceCommonTypes.Tags.TagPickerFeederItem> result = null;

            Mutex m = null;
            try
            {
                // The mutex is named, so callers sharing the name are serialized. If the mutex
                // already existed, initiallyOwned is ignored and WaitOne is needed to take
                // ownership.
                m = new Mutex(initiallyOwned: true, "TagsClientEngine_FilterMutex", out bool createdNew);
                if (!createdNew)
                    m.WaitOne();

                // The finalize call below is made only when the service reports that it opened a
                // read.
                if (j4Xgxg7pC5.InitializeRetrieveFeederItems(new InitializeRetrieveFeederItemsRequest(), deadline: DateTime.UtcNow.AddMilliseconds(60000)).HasOpened)
                {
                    MemoryStream ms = null;
                    try
                    {
                        ms = new MemoryStream();

                        byte[] ba = null;
                        var r = j4Xgxg7pC5.ReadFeededItems(new ReadFeededItemsRequest(), deadline: DateTime.UtcNow.AddMilliseconds(60000));
                        if (r.FileBytes != null)
                            ba = r.FileBytes.ToByteArray();
                        else
                            ms = null;

                        while (ba != null && ba.Length > 0)
                        {
                            // Each chunk starts with a two-byte big-endian length, and the payload
                            // begins at offset 2. For example, the bytes 0x01 0x2C give a length
                            // of 300.
                            int length = ba[0] << 8;
                            length |= ba[1];
                            ms.Write(ba, 2, length);

                            r = j4Xgxg7pC5.ReadFeededItems(new ReadFeededItemsRequest(), deadline: DateTime.UtcNow.AddMilliseconds(60000));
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
                        // Inner failures are logged here, and result stays null; the finally block
                        // still finalizes the read.
                        Logger.Log(LogLevel.MessageSeverity.Failure, exc, "TagsClientEngine.RetrieveFeederItems - Internal");
                    }
                    finally
                    {
                        j4Xgxg7pC5.FinalizeRetrieveFeederItems(new FinalizeRetrieveFeederItemsRequest(), deadline: DateTime.UtcNow.AddMilliseconds(60000));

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
                Logger.Log(LogLevel.MessageSeverity.Failure, e, "TagsClientEngine.RetrieveFeederItems");
            }
            finally
            {
                if (m != null)
                {
                    // Runs only if the Mutex constructor succeeded. If the constructor threw, m is
                    // still null and nothing is released.
                    m.ReleaseMutex();
                    m = null;
                }
            }

            return result;
        }
    }
}
