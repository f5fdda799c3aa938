/*
 * Pulls tag data from a remote gRPC service in chunks and rebuilds it into .NET objects: a
 * name-to-type dictionary for one manager, and an array of dynamic tag names. Each method runs the
 * same session on the client held in V6tqqqBjpt. An Init call comes first, then repeated Read
 * calls whose length-prefixed payloads are appended to a memory stream, then a Finalize call made
 * in a finally block once Init reports success. The assembled buffer is decoded with protobuf-net.
 * A named mutex wraps each session so callers using the same name cannot interleave their reads,
 * and exceptions raised during the session are logged and yield a fallback value.
 */
using ConfigSuite;
using GrpcProto.Protos;
using Grpc.Core;
using Kernel.Engine;
using Kernel.Helpers;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Security.Authentication;
using System.Threading;
using LogLevel = ConfigSuite.ProjectSettings.LogLevel;

namespace Kernel.Clients
{
    public partial class TagsClientEngine : AbstractEngine
    {
        /// <summary>
        /// Returns the tag name-to-type map for managerName, passing flatTags unchanged in the Init
        /// request. Yields an empty dictionary in local mode, when Init is not acknowledged, when
        /// the first read has no payload, or when a step throws.
        /// </summary>
        public Dictionary<string, string> RetrieveTagsNameTypeByManager(string managerName,bool flatTags)
        {
            // Local mode skips the remote service entirely.
            if (UsingLocalDlls())
            {
                return new Dictionary<string, string>();
            }

            Mutex mutex = null;
            try
            {
                bool createdNew;
                // Asks for initial ownership, but if the named mutex already existed the
                // constructor does not grant it. WaitOne then blocks until the current holder
                // releases the mutex.
                mutex = new Mutex(true, d33qWaoWfb, out createdNew);
                if (!createdNew)
                {
                    mutex.WaitOne();
                }

                var client = V6tqqqBjpt;

                // Every call carries a 60-second deadline computed from the current UTC time.
                var ar = client.InitRetrieveTagsNameTypeByManager(new InitRetrieveTagsNameTypeByManagerRequest {ManagerName = managerName,FlatTags=flatTags}, null, DateTime.UtcNow.AddMilliseconds(60000));
                if (ar.HasInitialized)
                {
                    MemoryStream memory = null;

                    try
                    {
                        memory = new MemoryStream();

                        byte[] dataBytes = null;

                        var reply = client.ReadTagsNameTypeByManager(new ReadTagsNameTypeByManagerRequest(), null, DateTime.UtcNow.AddMilliseconds(60000));
                        // A null payload on the first read leaves nothing to assemble. Clearing
                        // memory skips deserialization and falls through to the empty result,
                        // while the finally block still ends the session.
                        if (reply.FileBytes != null)
                        {
                            dataBytes = reply.FileBytes.ToByteArray();
                        }
                        else
                        {
                            memory = null;
                        }

                        // Each payload is one frame: a two-byte big-endian length followed by that
                        // many data bytes. For example, header bytes 0x01, 0x2C give 256 + 44 =
                        // 300, so bytes 2 to 301 are appended. Reading stops on a null or
                        // zero-length payload.
                        while (dataBytes != null && dataBytes.Length > 0)
                        {
                            int length = dataBytes[0] << 8;
                            length |= dataBytes[1];

                            memory.Write(dataBytes, 2, length);

                            reply = client.ReadTagsNameTypeByManager(new ReadTagsNameTypeByManagerRequest(), null, DateTime.UtcNow.AddMilliseconds(60000));
                            if (reply.FileBytes != null)
                            {
                                dataBytes = reply.FileBytes.ToByteArray();
                            }
                            else
                            {
                                dataBytes = null;
                            }
                        }
                        if (memory != null)
                        {
                            // The rewind is needed because the writes left the position at the end
                            // of the stream, and deserialization reads from the current position.
                            memory.Seek(0, SeekOrigin.Begin);

                            return ProtoBuf.Serializer.Deserialize<Dictionary<string, string>>(memory);
                        }
                    }
                    catch (Exception ex)
                    {
                        Logger.Log(LogLevel.MessageSeverity.Error, ex, "TagsClientEngine.RetrieveTagsNamesTypeByManager - Internal");
                    }
                    finally
                    {
                        // Runs whenever Init succeeded, even after a read or decode error, so the
                        // server-side session is closed before the mutex is released.
                        client.FinalizeRetrieveTagsNameTypeByManager(new FinalizeRetrieveTagsNameTypeByManagerRequest(), null, DateTime.UtcNow.AddMilliseconds(60000));

                        if (memory != null)
                        {
                            memory.Close();
                            memory.Dispose();
                            memory = null;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Log(LogLevel.MessageSeverity.Error, ex, "TagsClientEngine.RetrieveTagsNamesTypeByManager");
            }
            finally
            {
                // Releasing here lets the next waiter on the same name proceed, and it happens
                // only after the inner finally has already finalized the session.
                if (mutex != null)
                {
                    mutex.ReleaseMutex();
                    mutex.Dispose();
                    mutex = null;
                }
            }

            return new Dictionary<string, string>();
        }

        /// <summary>
        /// Follows the same Init/Read/Finalize sequence under the mutex named by V8VqLDooEs, but
        /// decodes an array of names, and retriveDatatype goes into the Init request. Local mode
        /// and the failure paths return GHsqdVJwJv.
        /// </summary>
        public string[] RetrieveDynamicTagsNames(bool retriveDatatype)
        {
            if (UsingLocalDlls())
            {
                return GHsqdVJwJv;
            }

            Mutex mutex = null;
            try
            {
                bool createdNew;
                mutex = new Mutex(true, V8VqLDooEs, out createdNew);
                if (!createdNew)
                {
                    mutex.WaitOne();
                }

                var client = V6tqqqBjpt;

                var ir = client.InitRetrieveDynamicTagsNames(new InitRetrieveDynamicTagsNamesRequest {RetriveDataType=retriveDatatype }, null, DateTime.UtcNow.AddMilliseconds(60000));
                if (ir.HasInitialized)
                {
                    MemoryStream memory = null;

                    try
                    {
                        memory = new MemoryStream();

                        byte[] dataBytes = null;

                        var reply = client.ReadDynamicTagsNames(new ReadDynamicTagsNamesRequest(),null, DateTime.UtcNow.AddMilliseconds(60000));
                        if (reply.FileBytes != null)
                        {
                            dataBytes = reply.FileBytes.ToByteArray();
                        }
                        else
                        {
                            memory = null;
                        }

                        while (dataBytes != null && dataBytes.Length > 0)
                        {
                            // Uses the same two-byte big-endian frame header as the manager query,
                            // so one frame carries at most 65535 data bytes.
                            int length = dataBytes[0] << 8;
                            length |= dataBytes[1];

                            memory.Write(dataBytes, 2, length);

                            reply = client.ReadDynamicTagsNames(new ReadDynamicTagsNamesRequest(), null, DateTime.UtcNow.AddMilliseconds(60000));
                            if (reply.FileBytes != null)
                            {
                                dataBytes = reply.FileBytes.ToByteArray();
                            }
                            else
                            {
                                dataBytes = null;
                            }
                        }
                        if (memory != null)
                        {
                            memory.Seek(0, SeekOrigin.Begin);

                            // The decoded array is returned directly, and both finally blocks
                            // still run Finalize and release the mutex before control leaves.
                            return ProtoBuf.Serializer.Deserialize<string[]>(memory);
                        }
                    }
                    catch (Exception ex)
                    {
                        Logger.Log(LogLevel.MessageSeverity.Error, ex, "TagsClientEngine.RetrieveDynamicTagsNames - Internal");
                    }
                    finally
                    {
                        client.FinalizeRetrieveDynamicTagsNames(new FinalizeRetrieveDynamicTagsNamesRequest(), null, DateTime.UtcNow.AddMilliseconds(60000));

                        if (memory != null)
                        {
                            memory.Close();
                            memory.Dispose();
                            memory = null;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Log(LogLevel.MessageSeverity.Error, ex, "TagsClientEngine.RetrieveDynamicTagsNames");
            }
            finally
            {
                if (mutex != null)
                {
                    mutex.ReleaseMutex();
                    mutex.Dispose();
                    mutex = null;
                }
            }

            // Reached when Init is not acknowledged, when the first read has no payload, or after
            // an exception was logged.
            return GHsqdVJwJv;
        }
    }
}
