/*
 * Wraps calls to a remote tag service made through V6tqqqBjpt: each public method builds one
 * request, sends it with a deadline 60 seconds past the current UTC time, and turns the reply into
 * plain .NET values. All methods except GetAlarmPropsIndex first check base.MustWait_() and, when
 * it is true, return a fallback without contacting the service. Each service call sits in a try
 * block that logs any exception under the method's tag and returns a fallback instead of throwing.
 * RetrieveFeederItems is the only multi-call exchange: under a named mutex it opens a transfer,
 * pulls length-prefixed chunks until none arrive, deserializes them, and finalizes the transfer
 * once it has been opened.
 */
using ConfigSuite.ProjectSettings.LogLevel;
using Grpc.Core;
using GrpcProto.Protos;
using Kernel.Helpers;
using ServiceCommonTypes.Tags;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using ProtoBuf;
using System.Threading;

namespace Kernel.Clients
{
    public partial class TagsClientEngine : Engine.AbstractEngine
    {
        /// <summary>
        /// Retorna a propriedade de tamanho dinâmico do tag informado
        /// </summary>
        public ChangedItemWithTypeServer SubscribeDynamicSize(string tagName)
        {
            // Returns null both when base.MustWait_() is true and when the call or conversion
            // throws; otherwise the reply's TagSizeProp is converted by ProtobufConverter.
            try
            {
                if (base.MustWait_()) return null;
                return ProtobufConverter.CovertToChangedItemWithTypeServer(V6tqqqBjpt.GetDynamicSizeProperty(new GetDynamicSizePropertyRequest() { TagName = tagName }, null, DateTime.UtcNow.AddMilliseconds(60000)).TagSizeProp);
            }
            catch (Exception ex) { Logger.Log(MessageSeverity.Error, ex, "TagsClientEngine.SubscribeDynamicSize"); }
            return null;
        }

        /// <summary>
        /// Retorna os membros cujo tags passados em TagName estão populados
        /// </summary>
        public string[] GetTagValues(string tagName, string members)
        {
            try
            {
                // GHsqdVJwJv is the fallback for both the wait case and any exception, so the
                // caller gets the same value whenever the request was not served.
                if (base.MustWait_())
                    return GHsqdVJwJv;
                DateTime utcNow = DateTime.UtcNow;
                DateTime? deadline = new DateTime?(utcNow.AddMilliseconds(60000.0));
                // ToArray copies the reply's repeated Values field into a new array, so the result
                // does not share storage with the reply message.
                return V6tqqqBjpt.GetTagValues(new GetTagValuesRequest()
                {
                    TagName = tagName,
                    Members = members
                }, null, deadline, new CancellationToken()).Values.ToArray();
            }
            catch (Exception ex)
            {
                Logger.Log(MessageSeverity.Error, ex, "TagsClientEngine.GetTagValues");
            }
            return GHsqdVJwJv;
        }

        /// <summary>
        /// Retorna os membros cujo tags passados em TagName
        /// </summary>
        public string[] GetTagMembers(string tagName)
        {
            try
            {
                // Same fallback rule as GetTagValues: GHsqdVJwJv on wait or failure, otherwise a
                // new array copied from the reply's Members.
                if (base.MustWait_())
                    return GHsqdVJwJv;
                DateTime utcNow = DateTime.UtcNow;
                DateTime? deadline = new DateTime?(utcNow.AddMilliseconds(60000.0));
                return V6tqqqBjpt.GetTagMembers(new GetTagMembersRequest()
                {
                    TagName = tagName
                }, null, deadline, new CancellationToken()).Members.ToArray();
            }
            catch (Exception ex)
            {
                Logger.Log(MessageSeverity.Error, ex, "TagsClientEngine.GetTagMember");
            }
            return GHsqdVJwJv;
        }

        /// <summary>
        /// Retorna o tipo do tag passado em Tagname
        /// </summary>
        /// <param name="tagName">Tagname</param>
        public string GetTagType(string tagName)
        {
            // tagType starts empty and is replaced only by a successful reply, so an empty string
            // comes back on wait or on any failure.
            string tagType = string.Empty;
            try
            {
                if (base.MustWait_())
                    return tagType;
                tagType = V6tqqqBjpt.GetTagType(new GetTagTypeRequest()
                {
                    TagName = tagName
                }, null, DateTime.UtcNow.AddMilliseconds(60000.0), new CancellationToken()).TagType;
            }
            catch (Exception ex) { Logger.Log(MessageSeverity.Error, ex, "TagsClientEngine.GetTagType"); }
            return tagType;
        }

        /// <summary>
        /// Retorna os indices das propriedades de alarme que estão em uso
        /// </summary>
        public int[] GetAlarmPropsIndex(string tagName, string prop)
        {
            // There is no base.MustWait_() check here, so the service is always called; an empty
            // array is returned only when the call throws.
            int[] array = Array.Empty<int>();
            try
            {
                array = V6tqqqBjpt.GetAlarmPropsIndex(new GetAlarmPropsIndexRequest()
                {
                    TagName = tagName,
                    Prop = prop
                }, null, DateTime.UtcNow.AddMilliseconds(60000.0), new CancellationToken()).Indexes.ToArray<int>();
            }
            catch (Exception ex)
            {
                array = new int[0];
                Logger.Log(MessageSeverity.Error, ex, "TagsClientEngine.GetAlarmPropsIndex");
            }
            return array;
        }

        /// <summary>
        /// Retorna a lista de tags que podem ser arrastados para o dashboard
        /// </summary>
        public List<TagPickerFeederItem> RetrieveFeederItems()
        {
            // When base.MustWait_() is true the caller gets an empty list, whereas every later
            // failure path returns items as null, so the two outcomes can be told apart.
            if (base.MustWait_())
                return new System.Collections.Generic.List<TagPickerFeederItem>();

            var items = (List<TagPickerFeederItem>)null;
            var filterMutex = (Mutex)null;
            try
            {
                bool createdNew;
                // The mutex is named, so any other thread or process opening the same name shares
                // it; when createdNew is true this thread owns it from creation, otherwise it
                // blocks in WaitOne until the holder releases it, which keeps whole feeder
                // transfers from overlapping.
                filterMutex = new Mutex(true, "TagsClientEngine_FilterMutex", out createdNew);
                if (!createdNew)
                    filterMutex.WaitOne();
                // Only when the service reports HasOpened is the transfer read and finalized;
                // otherwise items stays null.
                if (V6tqqqBjpt.InitializeRetrieveFeederItems(new InitializeRetrieveFeederItemsRequest(), null, DateTime.UtcNow.AddMilliseconds(60000.0), new CancellationToken()).HasOpened)
                {
                    var stream = (MemoryStream)null;
                    try
                    {
                        stream = new MemoryStream();
                        var chunk = (byte[])null;
                        var nextItemsReply = V6tqqqBjpt.ReadFeededItems(new ReadFeededItemsRequest(), null, DateTime.UtcNow.AddMilliseconds(60000.0), new CancellationToken()); //Comprimento na posição 0 e 1

                        // If the first reply has null FileBytes the stream is dropped, the loop is
                        // skipped and items stays null; an empty first chunk instead leaves an
                        // empty stream, which is still passed to the deserializer.
                        if (nextItemsReply.FileBytes != null)
                        {
                            chunk = nextItemsReply.FileBytes.ToByteArray();
                        }
                        else
                            stream = null;
                        while (chunk != null && chunk.Length != 0)
                        {
                            // Each chunk starts with a big-endian 16-bit payload length: for first
                            // bytes 0x01 and 0x2C, num is 0x0100 | 0x2C = 300, so the 300 bytes
                            // from offset 2 are appended.
                            var num = chunk[0] << 8;
                            num |= chunk[1];
                            stream.Write(chunk, 2, num);
                            // The loop stops when a reply has null FileBytes or an empty chunk;
                            // either one ends the transfer.
                            nextItemsReply = V6tqqqBjpt.ReadFeededItems(new ReadFeededItemsRequest(), null, DateTime.UtcNow.AddMilliseconds(60000.0));
                            if (nextItemsReply.FileBytes != null)
                            {
                                chunk = nextItemsReply.FileBytes.ToByteArray();
                            }
                            else
                                chunk = null;
                        }
                        if (stream != null)
                        {
                            // Rewinds so protobuf-net reads the collected payload from the start;
                            // without it deserialization would begin at the end and see no data.
                            stream.Seek(0L, SeekOrigin.Begin);
                            items = Serializer.Deserialize<List<TagPickerFeederItem>>(stream);
                        }
                    }
                    catch (Exception ex)
                    {
                        Logger.Log(MessageSeverity.Error, ex, "TagsClientEngine.RetrieveFeederItems - Internal");
                    }
                    finally
                    {
                        // Runs whenever the transfer was opened, even after a read or
                        // deserialization error, so the service-side transfer is closed each time;
                        // an exception thrown here is caught by the outer catch.
                        V6tqqqBjpt.FinalizeRetrieveFeederItems(new FinalizeRetrieveFeederItemsRequest(), null, DateTime.UtcNow.AddMilliseconds(60000.0));
                        if (stream != null)
                        {
                            stream.Close();
                            stream.Dispose();
                            stream = null;
                        }
                    }
                }
            }
            catch (Exception ex) { Logger.Log(MessageSeverity.Error, ex, "TagsClientEngine.RetrieveFeederItems"); }
            finally
            {
                if (filterMutex != null)
                {
                    // Releasing in the finally block frees the mutex for the next waiting caller
                    // even when the transfer failed.
                    filterMutex.ReleaseMutex();
                    filterMutex.Dispose();
                }
                filterMutex = null;
            }
            return items;
        }

        /// <summary>
        /// Returns the service's error text for the tag; an empty string is returned when
        /// base.MustWait_() is true, while on an exception the exception message becomes the
        /// result, so the caller still receives a non-empty error.
        /// </summary>
        public string IsValidTag(string tagName, string type, bool adressesITag, bool acceptTagIndex, bool acceptsScreenTag, bool acceptsDynamicVector)
        {
            var result = string.Empty;
            try
            {
                if (base.MustWait_())
                    return result;
                // A null type is sent as an empty string so the request's Type field is always
                // set.
                result = V6tqqqBjpt.IsValidTag(new IsValidTagRequest()
                {
                    TagName = tagName,
                    Type = type ?? "",
                    AdressesITag = adressesITag,
                    AcceptTagIndex = acceptTagIndex,
                    AcceptsScreenTag = acceptsScreenTag,
                    AcceptsDynamicVector = acceptsDynamicVector
                }, null, DateTime.UtcNow.AddMilliseconds(60000.0), new CancellationToken()).Error;
            }
            catch (Exception ex)
            {
                Logger.Log(MessageSeverity.Error, ex, "TagsClientEngine.IsValidTag");
                result = ex.Message;
            }
            return result;
        }

        /// <summary>
        /// Retorn o nome da tabela, ao qual o tag passado como parâmetro pertence
        /// </summary>
        /// <param name="tagName">Nome do tag</param>
        public string GetManagerNameFromTagName(string tagName)
        {
            try
            {
                // Returns an empty string when base.MustWait_() is true but null when the call
                // throws, so callers can separate the two cases.
                if (base.MustWait_())
                    return string.Empty;
                return V6tqqqBjpt.GetManagerNameFromTagName(new GetManagerNameFromTagNameRequest()
                {
                    TagName = tagName
                }, null, DateTime.UtcNow.AddMilliseconds(60000.0), new CancellationToken()).ManagerName;
            }
            catch (Exception ex) { Logger.Log(MessageSeverity.Error, ex, "TagsClientEngine.GetManagerNameFromTag"); }
            return null;
        }

        /// <summary>
        /// Retorna se estrutura de armazenamento do registros
        /// </summary>
        public int GetRowStructTypeFromTagName(string tagName)
        {
            try
            {
                // -1 is the fallback for both the wait case and any failure, so callers must treat
                // it as no answer.
                if (base.MustWait_())
                    return -1;
                return V6tqqqBjpt.GetRowStructTypeFromTagName(new GetRowStructTypeFromTagNameRequest()
                {
                    TagName = tagName
                }, null, DateTime.UtcNow.AddMilliseconds(60000.0), new CancellationToken()).RowStructType;
            }
            catch (Exception ex) { Logger.Log(MessageSeverity.Error, ex, "TagsClientEngine.GetRowStructTypeFromTagName"); }
            return -1;
        }

        /// <summary>
        /// Returns the reply's Categories as a new array, or GHsqdVJwJv when base.MustWait_() is
        /// true or the call throws.
        /// </summary>
        public string[] GetChartCategoryTagNames(string tagName)
        {
            string[] recordManagerName_id = GHsqdVJwJv;
            try
            {
                if (base.MustWait_())
                    return recordManagerName_id;
                return V6tqqqBjpt.GetChartCategoryTagNames(new GetChartCategoryTagNamesRequest()
                {
                    TagName = tagName
                }, null, DateTime.UtcNow.AddMilliseconds(60000.0), new CancellationToken()).Categories.ToArray();
            }
            catch (Exception ex)
            {
                recordManagerName_id = GHsqdVJwJv;
                Logger.Log(MessageSeverity.Error, ex, "TagsClientEngine.GetChartCategoryTagName");
            }
            return recordManagerName_id;
        }
    }
}
