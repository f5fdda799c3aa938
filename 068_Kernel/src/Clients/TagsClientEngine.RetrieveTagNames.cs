/*
 * Fetches lists of tag names, or name-to-type pairs, from a gRPC tags server in a chunked session.
 * Each method takes a named system mutex, then calls an Init RPC. It then calls a Read RPC
 * repeatedly, appending each chunk's payload to a memory stream until a null or empty chunk
 * arrives. It calls Finalize and deserializes the assembled bytes with protobuf-net. Each chunk
 * carries a two-byte big-endian length ahead of its payload. Errors are logged, and the caller
 * gets an empty result instead of an exception.
 */
#region Using Directives

using Kernel.Engine;
using Kernel.Helpers;
using ConfigSuite;
using System;
using System.Collections.Generic;
using System.IO;
using ProtoBuf;
using Google.Protobuf;
using GrpcProto.Protos;
using Grpc.Core;
using System.Threading;
using LogLevel = ConfigSuite.ProjectSettings.LogLevel;

#endregion

namespace Kernel.Clients
{
    public partial class TagsClientEngine : AbstractEngine
    {
        /// <summary>
        /// Fetches every tag name in one server-side session: init, read chunks until an empty one,
        /// then finalize. Returns emptyStrings when not started, when init is refused, or on any
        /// failure.
        /// </summary>
        public string[] RetrieveAllTagsName(bool includeSystemTags = true)
        {
            Mutex theLock = null;
            try
            {
                if (IsTagsServerNull) { return emptyStrings; }

                // With initiallyOwned true, nominal comes back false when the named mutex already
                // exists and this thread was not granted ownership, so the thread then blocks in
                // WaitOne until the current holder releases it.
                theLock = new Mutex(true, RetrieveAllTagsNameMutexName, out bool nominal);

                if (!nominal) { theLock.WaitOne(); }

                // Each RPC gets a deadline of 60 seconds from now and no headers; a deadline
                // overrun throws an RpcException, which the outer catch logs before emptyStrings
                // is returned.
                InitRetrieveAllTagsNameReply reply = tagsServer.InitRetrieveAllTagsName(new InitRetrieveAllTagsNameRequest() { IncludeSystemTags = includeSystemTags }, null, DateTime.UtcNow.AddMilliseconds(60000));

                // Returning here happens before the inner try, so no Finalize request is sent for
                // a refused init; the outer finally still releases the mutex.
                if (!reply.HasInitialized) { return emptyStrings; }

                MemoryStream ms = null;
                try
                {
                    ms = new MemoryStream();
                    byte[] buffer = null;
                    int size;

                    ReadAllTagsNameReply response = tagsServer.ReadAllTagsName(new ReadAllTagsNameRequest(), null, DateTime.UtcNow.AddMilliseconds(60000));

                    // A null first payload leaves ms null, which skips deserialization and returns
                    // emptyStrings.
                    if (response.FileBytes != null) { buffer = response.FileBytes.ToByteArray(); }
                    else { ms = null; }

                    // An empty byte array marks the end of the data; a null payload also ends the
                    // loop.
                    while (buffer != null && buffer.Length > 0)
                    {
                        // Example: a chunk starting 0x01 0x2C gives size 256 + 44 = 300, so bytes
                        // 2 through 301 are appended. Sizes range from 0 to 65535, and a chunk
                        // shorter than size + 2 makes Write throw, which the inner catch logs.
                        size = buffer[0] << 8;
                        size |= buffer[1];

                        ms.Write(buffer, 2, size);

                        response = tagsServer.ReadAllTagsName(new ReadAllTagsNameRequest(), null, DateTime.UtcNow.AddMilliseconds(60000));

                        if (response.FileBytes != null) { buffer = response.FileBytes.ToByteArray(); }
                        else { buffer = null; }
                    }

                    if (ms != null)
                    {
                        // The writes leave the position at the end, and the deserializer reads
                        // from the current position, so the stream is rewound first.
                        ms.Seek(0, SeekOrigin.Begin);

                        // The finally block still runs after this return, so Finalize is sent and
                        // the stream disposed once the array has been built.
                        return Serializer.Deserialize<string[]>(ms);
                    }
                }
                catch (Exception e)
                {
                    // After logging, control falls through to the final return of emptyStrings.
                    Logger.Log(LogLevel.MessageSeverity.CriticalError, e, "TagsClientEngine.RetrieveAllTagsName - Internal");
                }
                finally
                {
                    // Finalize ends the server session whether reading succeeded or threw. If
                    // Finalize itself throws, any pending return value is discarded, the outer
                    // catch logs the error, and emptyStrings is returned.
                    tagsServer.FinalizeRetrieveAllTagsName(new FinalizeRetrieveAllTagsNameRequest(), null, DateTime.UtcNow.AddMilliseconds(60000));

                    if (ms != null)
                    {
                        ms.Close();
                        ms.Dispose();
                        ms = null;
                    }
                }
            }
            catch (Exception e)
            {
                Logger.Log(LogLevel.MessageSeverity.CriticalError, e, "TagsClientEngine.RetrieveAllTagsNames");
            }
            finally
            {
                // theLock stays null when the server check returned early or the Mutex constructor
                // threw, so there is nothing to release.
                if (theLock != null)
                {
                    theLock.ReleaseMutex();
                    theLock.Dispose();
                    theLock = null;
                }
            }

            return emptyStrings;
        }

        /// <summary>
        /// Runs the same init, read and finalize sequence as RetrieveAllTagsName, but scoped by
        /// managerName, with flatTags passed through unchanged to the init request. Returns
        /// emptyStrings when not started, when init is refused, or on failure.
        /// </summary>
        public string[] RetrieveTagsNameByManager(string managerName, bool flatTags)
        {
            Mutex theLock = null;
            try
            {
                if (IsTagsServerNull) { return emptyStrings; }

                // Uses the same mutex name as RetrieveTagsNameTypeByManager, so calls to these two
                // methods wait on each other.
                theLock = new Mutex(true, RetrieveTagsNamesByMonitorName, out bool nominal);

                if (!nominal) { theLock.WaitOne(); }

                InitRetrieveTagsNameByManagerRequest initRequest = new InitRetrieveTagsNameByManagerRequest();
                initRequest.ManagerName = managerName;
                initRequest.FlatTags = flatTags;
                InitRetrieveTagsNameByManagerReply reply = tagsServer.InitRetrieveTagsNameByManager(initRequest, null, DateTime.UtcNow.AddMilliseconds(60000));

                // As in RetrieveAllTagsName, a refused init skips Finalize.
                if (!reply.HasInitialized) { return emptyStrings; }

                MemoryStream ms = null;
                try
                {
                    ms = new MemoryStream();
                    byte[] buffer = null;
                    int size;

                    ReadTagsNameByManagerReply response = tagsServer.ReadTagsNameByManager(new ReadTagsNameByManagerRequest(), null, DateTime.UtcNow.AddMilliseconds(60000));

                    if (response.FileBytes != null) { buffer = response.FileBytes.ToByteArray(); }
                    else { ms = null; }

                    while (buffer != null && buffer.Length > 0)
                    {
                        size = buffer[0] << 8;
                        size |= buffer[1];

                        // The two length bytes are skipped; only the payload goes into the stream.
                        ms.Write(buffer, 2, size);

                        response = tagsServer.ReadTagsNameByManager(new ReadTagsNameByManagerRequest(), null, DateTime.UtcNow.AddMilliseconds(60000));

                        if (response.FileBytes != null) { buffer = response.FileBytes.ToByteArray(); }
                        else { buffer = null; }
                    }

                    if (ms != null)
                    {
                        ms.Seek(0, SeekOrigin.Begin);

                        return Serializer.Deserialize<string[]>(ms);
                    }
                }
                catch (Exception e)
                {
                    Logger.Log(LogLevel.MessageSeverity.CriticalError, e, "TagsClientEngine.RetrieveTagsNamesByManager - Internal");
                }
                finally
                {
                    // Sent even when reading or deserialization failed, so the server session is
                    // closed before the mutex is released.
                    tagsServer.FinalizeRetrieveTagsNameByManager(new FinalizeRetrieveTagsNameByManagerRequest(), null, DateTime.UtcNow.AddMilliseconds(60000));

                    if (ms != null)
                    {
                        ms.Close();
                        ms.Dispose();
                        ms = null;
                    }
                }
            }
            catch (Exception e)
            {
                Logger.Log(LogLevel.MessageSeverity.CriticalError, e, "TagsClientEngine.RetrieveTagsNamesByManager");
            }
            finally
            {
                if (theLock != null)
                {
                    theLock.ReleaseMutex();
                    theLock.Dispose();
                    theLock = null;
                }
            }

            return emptyStrings;
        }

        /// <summary>
        /// Uses the same chunked protocol but deserializes a string-to-string dictionary. Every
        /// failure path returns a new empty dictionary, so callers may modify the result without
        /// touching shared state.
        /// </summary>
        public Dictionary<string, string> RetrieveTagsNameTypeByManager(string managerName, bool flatTags)
        {
            // This check runs before the mutex is created, so an unavailable server returns
            // without touching the lock.
            if (IsTagsServerNull) { return new Dictionary<string, string>(); }

            Mutex theLock = null;
            try
            {
                theLock = new Mutex(true, RetrieveTagsNamesByMonitorName, out bool nominal);

                if (!nominal) { theLock.WaitOne(); }

                InitRetrieveTagsNameTypeByManagerReply reply = tagsServer.InitRetrieveTagsNameTypeByManager(new InitRetrieveTagsNameTypeByManagerRequest() { ManagerName = managerName, FlatTags = flatTags }, null, DateTime.UtcNow.AddMilliseconds(60000));

                // No Finalize request follows a refused init, matching the other two methods.
                if (!reply.HasInitialized) { return new Dictionary<string, string>(); }

                MemoryStream ms = null;
                try
                {
                    ms = new MemoryStream();
                    byte[] buffer = null;
                    int size;

                    ReadTagsNameTypeByManagerReply response = tagsServer.ReadTagsNameTypeByManager(new ReadTagsNameTypeByManagerRequest(), null, DateTime.UtcNow.AddMilliseconds(60000));

                    // Nulling ms here skips the loop, because buffer is still null, and skips
                    // deserialization, so the fallback dictionary is returned.
                    if (response.FileBytes != null) { buffer = response.FileBytes.ToByteArray(); }
                    else { ms = null; }

                    while (buffer != null && buffer.Length > 0)
                    {
                        size = buffer[0] << 8;
                        size |= buffer[1];

                        ms.Write(buffer, 2, size);

                        response = tagsServer.ReadTagsNameTypeByManager(new ReadTagsNameTypeByManagerRequest(), null, DateTime.UtcNow.AddMilliseconds(60000));

                        if (response.FileBytes != null) { buffer = response.FileBytes.ToByteArray(); }
                        else { buffer = null; }
                    }

                    if (ms != null)
                    {
                        ms.Seek(0, SeekOrigin.Begin);

                        // The protobuf-net format must match the server's; a mismatch throws here
                        // and is logged by the inner catch.
                        return Serializer.Deserialize<Dictionary<string, string>>(ms);
                    }
                }
                catch (Exception e)
                {
                    Logger.Log(LogLevel.MessageSeverity.CriticalError, e, "TagsClientEngine.RetrieveTagsNamesTypeByManager - Internal");
                }
                finally
                {
                    tagsServer.FinalizeRetrieveTagsNameTypeByManager(new FinalizeRetrieveTagsNameTypeByManagerRequest(), null, DateTime.UtcNow.AddMilliseconds(60000));

                    if (ms != null)
                    {
                        ms.Close();
                        ms.Dispose();
                        ms = null;
                    }
                }
            }
            catch (Exception e)
            {
                Logger.Log(LogLevel.MessageSeverity.CriticalError, e, "TagsClientEngine.RetrieveTagsNamesTypeByManager");
            }
            finally
            {
                // Releasing only a non-null lock matters because the server check can return
                // before any mutex exists.
                if (theLock != null)
                {
                    theLock.ReleaseMutex();
                    theLock.Dispose();
                    theLock = null;
                }
            }

            return new Dictionary<string, string>();
        }
    }
}
