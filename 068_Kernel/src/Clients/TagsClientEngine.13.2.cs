/*
 * Fetches the manager and UDT name lists from a remote service over gRPC and checks one manager
 * name, returning GHsqdVJwJv instead of failing. Each list fetch holds a named system mutex while
 * it calls Init, then repeated Read calls, then Finalize. The Read calls return length-prefixed
 * chunks that are joined in a memory stream and deserialized with protobuf-net as a string array.
 * Plugin runtime mode skips every remote call, and errors are logged at Debug level and swallowed.
 */
using ConfigSuite;
using GrpcProto.Protos;
using Kernel.Engine;
using Kernel.Helpers;
using ProtoBuf;
using System;

namespace Kernel.Clients
{
    public partial class TagsClientEngine : AbstractEngine
    {
        public override string EngineName => "AppClient";

        public string[] GetManagers()
        {
            // In plugin runtime mode no remote call is made and GHsqdVJwJv is returned directly.
            if (IsPluginRuntimeMode())
                return GHsqdVJwJv;

            System.Threading.Mutex mutex = null;

            try
            {
                bool createdNew;
                // Initial ownership is granted only if this call created the mutex, so otherwise
                // WaitOne blocks until the holder releases it. This keeps callers sharing the name
                // QtQqRqBcAZ from interleaving the Init–Read–Finalize sequence.
                mutex = new System.Threading.Mutex(true, QtQqRqBcAZ, out createdNew);

                if (!createdNew)
                    mutex.WaitOne();

                // Each call gets its own deadline, 60 × 1000 ms = 60 seconds from the current UTC
                // time.
                var initReply = V6tqqqBjpt.InitGetManagers(new InitGetManagersRequest(), deadline: DateTime.UtcNow.AddMilliseconds(60 * 1000));
                // Returning here skips FinalizeGetManagers, which runs only once the inner try has
                // been entered.
                if (!initReply.HasInitialized)
                    return GHsqdVJwJv;

                ReadAllManagersReply reply;
                try
                {
                    using (var stream = new System.IO.MemoryStream())
                    {
                        reply = V6tqqqBjpt.ReadAllManagers(new ReadAllManagersRequest(), deadline: DateTime.UtcNow.AddMilliseconds(60 * 1000));
                        if (reply.FileBytes == null)
                            return GHsqdVJwJv;

                        // Chunks are read until a reply has no FileBytes or an empty chunk
                        // arrives.
                        while (reply.FileBytes != null)
                        {
                            byte[] buffer = reply.FileBytes.ToByteArray();
                            if (buffer == null || buffer.Length == 0)
                                break;

                            // The first two bytes are a big-endian payload length. For 0x01 0x2C
                            // the length is (1 << 8) | 44 = 300, so bytes 2 through 301 are
                            // appended and the prefix is dropped.
                            int length = buffer[0] << 8;
                            length |= buffer[1];
                            stream.Write(buffer, 2, length);
                            reply = V6tqqqBjpt.ReadAllManagers(new ReadAllManagersRequest(), deadline: DateTime.UtcNow.AddMilliseconds(60 * 1000));
                        }

                        // Rewinds so protobuf-net reads the assembled payload from its start
                        // rather than from the end of the last write.
                        stream.Seek(0, System.IO.SeekOrigin.Begin);
                        return ProtoBuf.Serializer.Deserialize<string[]>(stream);
                    }
                }
                catch (Exception t)
                {
                    // Read or deserialize failures are logged and fall through to the GHsqdVJwJv
                    // return after both finally blocks.
                    Logger.Log(ProjectSettings.LogLevel.MessageSeverity.Debug, t, "TagsClientEngine.GetManagers - Internal");
                }
                finally
                {
                    // Runs after early returns, exceptions and normal completion alike, pairing
                    // with the successful Init.
                    V6tqqqBjpt.FinalizeGetManagers(new FinalizeGetManagersRequest(), deadline: DateTime.UtcNow.AddMilliseconds(60 * 1000));
                }
            }
            catch (Exception ex)
            {
                Logger.Log(ProjectSettings.LogLevel.MessageSeverity.Debug, ex, "TagsClientEngine.GetManagers");
            }
            finally
            {
                // Releases the mutex only when the constructor returned one.
                if (mutex != null)
                {
                    mutex.ReleaseMutex();
                    mutex = null;
                }
            }

            return GHsqdVJwJv;
        }

        /// <summary>
        /// Follows the same mutex, Init, chunked Read and Finalize sequence as GetManagers, but
        /// uses the mutex name YC2q9xBSl3 and the UDT calls.
        /// </summary>
        public string[] GetUDTs()
        {
            if (IsPluginRuntimeMode())
                return GHsqdVJwJv;

            System.Threading.Mutex mutex = null;
            try
            {
                bool createdNew;
                mutex = new System.Threading.Mutex(true, YC2q9xBSl3, out createdNew);

                if (!createdNew)
                    mutex.WaitOne();

                if (!V6tqqqBjpt.InitGetUDTs(new InitGetUDTsRequest(), deadline: DateTime.UtcNow.AddMilliseconds(60 * 1000)).HasInitialized)
                    return GHsqdVJwJv;

                try
                {
                    using (var stream = new System.IO.MemoryStream())
                    {
                        ReadAllUDTsReply reply = V6tqqqBjpt.ReadAllUDTs(new ReadAllUDTsRequest(), deadline: DateTime.UtcNow.AddMilliseconds(60 * 1000));
                        if (reply.FileBytes == null)
                            return GHsqdVJwJv;

                        while (reply.FileBytes != null)
                        {
                            byte[] bytes = reply.FileBytes.ToByteArray();
                            if (bytes == null || bytes.Length == 0)
                                break;

                            // Builds the same two-byte big-endian length prefix in two steps.
                            int length = bytes[0];
                            length <<= 8;
                            length |= bytes[1];
                            stream.Write(bytes, 2, length);
                            reply = V6tqqqBjpt.ReadAllUDTs(new ReadAllUDTsRequest(), deadline: DateTime.UtcNow.AddMilliseconds(60 * 1000));
                        }

                        stream.Seek(0, System.IO.SeekOrigin.Begin);
                        return Serializer.Deserialize<string[]>(stream);
                    }
                }
                catch (Exception innerEx)
                {
                    Logger.Log(ProjectSettings.LogLevel.MessageSeverity.Debug, innerEx, "TagsClientEngine.GetUDTs - Internal");
                }
                finally
                {
                    V6tqqqBjpt.FinalizeGetUDTs(new FinalizeGetUDTsRequest(), deadline: DateTime.UtcNow.AddMilliseconds(60 * 1000));
                }
            }
            catch (Exception ex)
            {
                Logger.Log(ProjectSettings.LogLevel.MessageSeverity.Debug, ex, "TagsClientEngine.GetUDTs");
            }
            finally
            {
                if (mutex != null)
                {
                    mutex.ReleaseMutex();
                    mutex = null;
                }
            }

            return GHsqdVJwJv;
        }

        /// <summary>
        /// Returns the service's IsValid flag for managerName. Plugin runtime mode and any
        /// exception, including a missed 60-second gRPC deadline, yield false.
        /// </summary>
        public bool IsManagerValid(string managerName)
        {
            bool result = false;

            try
            {
                if (IsPluginRuntimeMode())
                    return false;

                result = V6tqqqBjpt.IsManagerValid(new IsManagerValidRequest { ManagerName = managerName }, deadline: DateTime.UtcNow.AddMilliseconds(60 * 1000)).IsValid;
            }
            catch (Exception ex)
            {
                result = false;
                Logger.Log(ProjectSettings.LogLevel.MessageSeverity.Debug, ex, "TagsClientEngine.IsMAnagerValid");
            }

            return result;
        }
    }
}
