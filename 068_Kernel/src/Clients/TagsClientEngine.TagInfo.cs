/*
 * Wraps calls to a gRPC tags server that look up facts about tags: whether a tag is valid, its
 * manager name, its row struct type, chart category and value names, and all manager names. Every
 * method first checks IsTagsServerNull, then sends one request with a 60-second deadline and
 * unwraps a single reply field. A failed call is logged and replaced by a fallback value, which
 * differs from method to method. The array overload of GetChartValuesName holds a named mutex
 * across a stateful init, read-chunks and finalize sequence, then deserializes the joined bytes
 * with protobuf-net.
 */
namespace Kernel.Clients;

using ConfigSuite.ProjectSettings;
using Grpc.Core;
using GrpcProto.Protos;
using Kernel;
using Kernel.Engine;
using Kernel.Helpers;
using ProtoBuf;
using System;
using System.IO;
using System.Linq;
using System.Threading;
using LogLevel = ConfigSuite.ProjectSettings.LogLevel;
using Logger = Kernel.Helpers.Logger;

public partial class TagsClientEngine : AbstractEngine
{
    /// <summary>
    /// Returns the reply's Error text, so an empty string when no server is connected; when the
    /// call throws, the exception message is returned in its place.
    /// </summary>
    public string IsValidTag(string tagName, string type, bool adressesITag, bool acceptTagIndex, bool acceptsScreenTag, bool acceptsDynamicVector)
    {
        string result = string.Empty;

        try
        {
            if (IsTagsServerNull)
            {
                result = string.Empty;
            }
            else
            {
                // The null argument passes no headers; the deadline is 60000 ms from now, so a
                // hung server surfaces as an RpcException caught below.
                result = tagsServer.IsValidTag(new IsValidTagRequest { TagName = tagName, Type = type ?? string.Empty, AdressesITag = adressesITag, AcceptTagIndex = acceptTagIndex, AcceptsScreenTag = acceptsScreenTag, AcceptsDynamicVector = acceptsDynamicVector }, null, DateTime.UtcNow.AddMilliseconds(60000)).Error;
            }
        }
        catch (System.Exception ex)
        {
            Logger.Log(LogLevel.MessageSeverity.Error, ex, "TagsClientEngine.IsValidTag");
            result = ex.Message;
        }

        return result;
    }

    /// <summary>
    /// Two fallbacks: an empty string when no server is connected, but null when the call fails.
    /// </summary>
    public string GetManagerNameFromTagName(string tagName)
    {
        string result = string.Empty;

        try
        {
            if (IsTagsServerNull)
            {
                result = string.Empty;
            }
            else
            {
                result = tagsServer.GetManagerNameFromTagName(new GetManagerNameFromTagNameRequest { TagName = tagName }, null, DateTime.UtcNow.AddMilliseconds(60000)).ManagerName;
            }
        }
        catch (System.Exception ex)
        {
            Logger.Log(LogLevel.MessageSeverity.Error, ex, "TagsClientEngine.GetManagerNameFromTag");
            result = null;
        }

        return result;
    }


    /// <summary>
    /// -1 is returned both when no server is connected and when the call fails.
    /// </summary>
    public int GetRowStructTypeFromTagName(string tagName)
    {
        int result = -1;

        try
        {
            if (IsTagsServerNull)
            {
                result = -1;
            }
            else
            {
                result = tagsServer.GetRowStructTypeFromTagName(new GetRowStructTypeFromTagNameRequest { TagName = tagName }, null, DateTime.UtcNow.AddMilliseconds(60000)).RowStructType;
            }
        }
        catch (System.Exception ex)
        {
            Logger.Log(LogLevel.MessageSeverity.Error, ex, "TagsClientEngine.GetRowStructTypeFromTagName");
            result = -1;
        }

        return result;
    }

    public string[] GetChartCategoryTagNames(string tagName)
    {
        string[] result = new string[0];

        try
        {
            if (IsTagsServerNull)
            {
                // The shared emptyStrings field is returned here, so the array created above is
                // discarded.
                result = emptyStrings;
            }
            else
            {
                // ToArray copies the repeated reply field into a plain string array.
                result = tagsServer.GetChartCategoryTagNames(new GetChartCategoryTagNamesRequest { TagName = tagName }, null, DateTime.UtcNow.AddMilliseconds(60000)).Categories.ToArray();
            }
        }
        catch (System.Exception ex)
        {
            Logger.Log(LogLevel.MessageSeverity.Error, ex, "TagsClientEngine.GetChartCategoryTagName");
            result = emptyStrings;
        }

        return result;
    }

    public string[] GetChartValuesName(string tagName, int chartType, string serieName)
    {
        string[] result = new string[0];

        try
        {
            if (IsTagsServerNull)
            {
                result = emptyStrings;
            }
            else
            {
                result = tagsServer.GetChartValuesName(new GetChartValuesNameRequest { TagName = tagName, ChartType = chartType, SerieName = serieName }, null, DateTime.UtcNow.AddMilliseconds(60000)).Values.ToArray();
            }
        }
        catch (System.Exception ex)
        {
            Logger.Log(LogLevel.MessageSeverity.Error, ex, "TagsClientEngine.GetChartValuesName");
            result = emptyStrings;
        }

        return result;
    }

    /// <summary>
    /// Fetches value names for many tags as a streamed byte vector. Returns the deserialized array,
    /// null when the first read carries no bytes, and emptyStrings when there is no server,
    /// initialization fails or anything throws.
    /// </summary>
    public string[] GetChartValuesName(string[] tagNames, int chartType, string serieName)
    {
        Mutex mutex = null;

        if (IsTagsServerNull)
        {
            return emptyStrings;
        }

        try
        {
            bool createdNew;
            // The mutex is requested already owned; if it existed, this thread does not own it yet
            // and WaitOne blocks. The read requests carry no fields, so the server must track
            // progress between calls, and the mutex keeps two callers sharing the name from
            // interleaving.
            mutex = new Mutex(true, GetChartValuesMutexName, out createdNew);

            if (!createdNew)
            {
                mutex.WaitOne();
            }

            // The collection initializer adds every entry of tagNames to the repeated TagNames
            // field.
            var result = tagsServer.InitGetChartValuesNameVector(new InitGetChartValuesNameVectorRequest { TagNames = { tagNames }, ChartType = chartType, SerieName = serieName }, null, DateTime.UtcNow.AddMilliseconds(60000));

            // When HasInitialized is false, nothing is read and control falls through to the final
            // emptyStrings return.
            if (result.HasInitialized)
            {
                MemoryStream memoryStream = null;
                try
                {
                    memoryStream = new MemoryStream();
                    ReadChartValuesNameVectorReply readDynamicVectorReadRawReply = null;
                    byte[] buffer = null;
                    int byteArraySize = 0;

                    readDynamicVectorReadRawReply = tagsServer.ReadChartValuesNameVector(new ReadChartValuesNameVectorRequest(), null, DateTime.UtcNow.AddMilliseconds(60000));
                    if (readDynamicVectorReadRawReply.FileBytes != null)
                    {
                        buffer = readDynamicVectorReadRawReply.FileBytes.ToByteArray();
                    }
                    else
                    {
                        // With no first chunk, buffer stays null, the loop is skipped and the
                        // method returns null.
                        memoryStream = null;
                    }

                    // The loop keeps reading until a reply has null or zero-length FileBytes.
                    while (buffer != null && buffer.Length > 0)
                    {
                        // Each chunk starts with a two-byte big-endian length: bytes 0x01 and 0x2C
                        // give 256 | 44 = 300, so 300 payload bytes are copied from offset 2.
                        byteArraySize = buffer[0] << 8;
                        byteArraySize = (byteArraySize | buffer[1]);
                        memoryStream.Write(buffer, 2, byteArraySize);

                        readDynamicVectorReadRawReply = tagsServer.ReadChartValuesNameVector(new ReadChartValuesNameVectorRequest(), null, DateTime.UtcNow.AddMilliseconds(60000));
                        if (readDynamicVectorReadRawReply.FileBytes != null)
                        {
                            buffer = readDynamicVectorReadRawReply.FileBytes.ToByteArray();
                        }
                        else
                        {
                            buffer = null;
                        }
                    }

                    if (memoryStream != null)
                    {
                        // The stream is rewound because writing left its position at the end.
                        memoryStream.Seek(0, SeekOrigin.Begin);
                        return Serializer.Deserialize<string[]>(memoryStream);
                    }

                    return null;
                }
                catch (System.Exception ex)
                {
                    // The error is logged, and after both finally blocks run the method returns
                    // emptyStrings.
                    Logger.Log(LogLevel.MessageSeverity.Error, ex, "TagsClientEngine.GetChartValuesName - Internal");
                }
                finally
                {
                    // Finalize runs on success, on failure and after the return above, and always
                    // before the outer finally releases the mutex.
                    tagsServer.FinalizeGetChartValuesNameVector(new FinalizeGetChartValuesNameVectorRequest(), null, DateTime.UtcNow.AddMilliseconds(60000));

                    if (memoryStream != null)
                    {
                        memoryStream.Close();
                        memoryStream.Dispose();
                        memoryStream = null;
                    }
                }
            }
        }
        catch (System.Exception ex)
        {
            Logger.Log(LogLevel.MessageSeverity.Error, ex, "TagsClientEngine.GetChartValuesNames");
        }
        finally
        {
            if (mutex != null)
            {
                // By this point the thread owns the mutex on both paths, either as its creator or
                // through WaitOne; if the constructor threw, mutex is null and this is skipped.
                mutex.ReleaseMutex();
                mutex.Dispose();
                mutex = null;
            }
        }

        return emptyStrings;
    }

    /// <summary>
    /// Asks the server for every manager name; returns emptyStrings when no server is connected or
    /// when the call fails.
    /// </summary>
    public string[] RetrieveAllManagersNames()
    {
        string[] result = new string[0];

        try
        {
            if (IsTagsServerNull)
            {
                result = emptyStrings;
            }
            else
            {
                result = tagsServer.RetrieveAllManagersNames(new RetrieveAllManagersNamesRequest(), null, DateTime.UtcNow.AddMilliseconds(60000)).Managers.ToArray();
            }
        }
        catch (System.Exception ex)
        {
            Logger.Log(LogLevel.MessageSeverity.Error, ex, "TagsClientEngine.RetrieveAllManagersNames");
            result = emptyStrings;
        }

        return result;
    }
}
