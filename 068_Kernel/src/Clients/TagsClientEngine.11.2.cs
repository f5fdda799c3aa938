/*
 * Fetches tag names from a remote tags service over a chunked three-step exchange: an Init call
 * opens the transfer, repeated Read calls return length-prefixed chunks that are gathered into a
 * memory stream, and a Finalize call closes the transfer. The gathered bytes are then deserialized
 * with protobuf-net into a string array. Each method holds a named mutex for the whole exchange,
 * so concurrent callers of the same operation take turns and their chunk streams do not
 * interleave. Any failure is logged, and the caller gets EmptyTagsNames instead of an exception.
 */
using System;
using System.IO;
using System.Threading;
using ConfigSuite;
using GrpcProto.Protos;
using ProtoBuf;
using Kernel.Engine;
using Kernel.Helpers;

namespace Kernel.Clients
{
    public partial class TagsClientEngine : AbstractEngine
    {
        /// <summary>
        /// Returns every tag name, optionally including system tags. It returns EmptyTagsNames when
        /// not connected, when the server declines to initialize, or when any step throws.
        /// </summary>
        public string[] RetrieveAllTagsName(bool includeSystemTags = true)
        {
            if (IsConnected() is false)
            {
                return EmptyTagsNames;
            }
            string[] tags;

            Mutex mutex = null;
            try
            {
                bool createdNew;
                // Asking for initial ownership only grants it when this call creates the mutex;
                // otherwise createdNew is false and WaitOne must block until the current holder
                // releases it.
                mutex = new(true, readAllTagsNameMutex, out createdNew);
                if (createdNew is false)
                {
                    mutex.WaitOne();
                }

                // The 60-second deadline is set on each call. On a false reply the method returns
                // before the inner try, so no Finalize is sent, and the outer finally still
                // releases the mutex.
                if (this.TagsClient.InitRetrieveAllTagsName(new InitRetrieveAllTagsNameRequest
                {
                    IncludeSystemTags = includeSystemTags
                }, deadline: DateTime.UtcNow.AddMilliseconds(60000)).HasInitialized is false)
                {
                    return EmptyTagsNames;
                }

                MemoryStream memoryStream = null;
                try
                {
                    memoryStream = new MemoryStream();

                    byte[] buffer = null;

                    while (true)
                    {
                        // Each Read returns the next chunk of the server-side transfer. A reply
                        // with null or zero-length FileBytes marks the end.
                        ReadAllTagsNameReply reply = this.TagsClient.ReadAllTagsName(new ReadAllTagsNameRequest(), deadline: DateTime.UtcNow.AddMilliseconds(60000));

                        if (reply.FileBytes is not null)
                        {
                            buffer = reply.FileBytes.ToByteArray();
                        }
                        else
                        {
                            buffer = null;
                        }

                        if (buffer == null || buffer.Length == 0)
                        {
                            break;
                        }

                        // The first two bytes are a big-endian payload length, and the payload
                        // starts at index 2. For example, a chunk beginning 0x01 0x02 writes
                        // 0x0102 = 258 bytes taken from offset 2.
                        memoryStream.Write(buffer, 2, buffer[0] << 8 | buffer[1] << 0);
                    }

                    // Writing leaves the position at the end, so the stream is rewound before
                    // protobuf-net reads it from the start.
                    memoryStream.Seek(0, SeekOrigin.Begin);

                    tags = Serializer.Deserialize<string[]>(memoryStream);
                }
                catch (Exception e)
                {
                    Logger.Log(ProjectSettings.LogLevel.MessageSeverity.Error, e, "TagsClientEngine.RetrieveAllTagsName - Internal");
                    tags = EmptyTagsNames;
                }
                finally
                {
                    // This runs whether reading succeeded or failed, once Init has succeeded, so
                    // the server-side transfer is always closed.
                    this.TagsClient.FinalizeRetrieveAllTagsName(new FinalizeRetrieveAllTagsNameRequest(), deadline: DateTime.UtcNow.AddMilliseconds(60000));
                    memoryStream?.Close();
                    memoryStream?.Dispose();
                }
            }
            catch (Exception e)
            {
                Logger.Log(ProjectSettings.LogLevel.MessageSeverity.Error, e, "TagsClientEngine.RetrieveAllTagsNames");
                return EmptyTagsNames;
            }
            finally
            {
                // The mutex is null only when its constructor threw, in which case there is
                // nothing to release.
                if (mutex != null)
                {
                    mutex.ReleaseMutex();
                    mutex.Dispose();
                }
            }

            return tags;
        }

        /// <summary>
        /// Returns the tag names for one manager, passing the flatTags flag to the server, using
        /// the same Init/Read/Finalize exchange and mutex pattern with its own mutex name.
        /// </summary>
        public string[] RetrieveTagsNameByManager(string managerName, bool flatTags)
        {
            if (IsConnected() is false)
            {
                return EmptyTagsNames;
            }

            Mutex mutex = null;
            try
            {
                bool createdNew;
                mutex = new(true, readTagsNameByManagerMutex, out createdNew);
                if (createdNew is false)
                {
                    mutex.WaitOne();
                }

                if (this.TagsClient.InitRetrieveTagsNameByManager(new InitRetrieveTagsNameByManagerRequest
                {
                    ManagerName = managerName,
                    FlatTags = flatTags
                }, deadline: DateTime.UtcNow.AddMilliseconds(60000)).HasInitialized is false)
                {
                    return EmptyTagsNames;
                }

                MemoryStream memoryStream = null;
                try
                {
                    memoryStream = new MemoryStream();

                    byte[] buffer = null;

                    while (true)
                    {
                        ReadTagsNameByManagerReply reply = this.TagsClient.ReadTagsNameByManager(new ReadTagsNameByManagerRequest(), deadline: DateTime.UtcNow.AddMilliseconds(60000));

                        if (reply.FileBytes is not null)
                        {
                            buffer = reply.FileBytes.ToByteArray();
                        }
                        else
                        {
                            buffer = null;
                        }

                        if (buffer == null || buffer.Length == 0)
                        {
                            break;
                        }

                        memoryStream.Write(buffer, 2, (buffer[0] << 8) | (buffer[1] << 0));
                    }

                    memoryStream.Seek(0, SeekOrigin.Begin);

                    // Returning from inside the try still runs the finally, so Finalize is sent
                    // and the stream is closed before the result reaches the caller.
                    return Serializer.Deserialize<string[]>(memoryStream);
                }
                catch (Exception e)
                {
                    Logger.Log(ProjectSettings.LogLevel.MessageSeverity.Error, e, "TagsClientEngine.RetrieveTagsNamesByManager - Internal");
                }
                finally
                {
                    this.TagsClient.FinalizeRetrieveTagsNameByManager(new FinalizeRetrieveTagsNameByManagerRequest(), deadline: DateTime.UtcNow.AddMilliseconds(60000));
                    memoryStream?.Close();
                    memoryStream?.Dispose();
                }
            }
            catch (Exception e)
            {
                Logger.Log(ProjectSettings.LogLevel.MessageSeverity.Error, e, "TagsClientEngine.RetrieveTagsNamesByManager");
            }
            finally
            {
                if (mutex != null)
                {
                    mutex.ReleaseMutex();
                    mutex.Dispose();
                }
            }

            // This line is reached only after one of the catch blocks has logged an error.
            return EmptyTagsNames;
        }
    }
}
