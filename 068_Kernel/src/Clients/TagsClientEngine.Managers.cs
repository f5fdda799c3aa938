/*
 * Fetches two string lists from the tags server over gRPC: the dynamic tag names and the managers.
 * Each fetch runs as an init, read, finalize exchange with the server. Both methods hold a named
 * mutex across the whole exchange, so only one caller at a time drives each server-side session.
 * Each reads length-prefixed chunks into a memory stream until the server sends an empty chunk.
 * The collected bytes are then deserialized with protobuf-net into a string array.
 */
using System;
using System.IO;
using System.Threading;
using ConfigSuite;
using LogLevel = ConfigSuite.ProjectSettings.LogLevel;


namespace Kernel.Clients;

public partial class TagsClientEngine : Engine.AbstractEngine
{
    #region ReadTags

    /// <summary>
    /// The flag goes to the server in the init request. Outer failures are logged and return null;
    /// inner failures are logged and fall through to the empty array.
    /// </summary>
    public string[] RetrieveDynamicTagsNames(bool retriveDatatype)
    {
        if (IsTagsServerNull)
        {
            return emptyStrings;
        }

        Mutex? mutex = null;

        try
        {
            // Asks for initial ownership. If the named mutex already existed, the thread does not
            // own it, so it must wait before going on.
            mutex = new Mutex(true, RetrieveDynamicTagsNamesMutexName, out var created);

            if (!created)
            {
                mutex.WaitOne();
            }

            GrpcProto.Protos.ReadDynamicTagsNamesReply res;
            {
                var client = tagsServer;
                var request = new GrpcProto.Protos.InitRetrieveDynamicTagsNamesRequest();
                request.RetriveDataType = retriveDatatype;
                // Every call gets its own 60-second deadline, computed from the current UTC time
                // when the call is made.
                var res2 = client.InitRetrieveDynamicTagsNames(request,
                    null,
                    DateTime.UtcNow.AddMilliseconds(60000));

                // This return sits before the inner try, so the finalize call is skipped when init
                // fails; the outer finally still releases the mutex.
                if (!res2.HasInitialized)
                {
                    return emptyStrings;
                }
            }

            MemoryStream? memStream = null;

            try
            {
                memStream = new MemoryStream();

                byte[]? buffer = null;

                {
                    var client = tagsServer;
                    var request = new GrpcProto.Protos.ReadDynamicTagsNamesRequest();
                    res = client.ReadDynamicTagsNames(request,
                        null,
                        DateTime.UtcNow.AddMilliseconds(60000));
                }

                // Each read returns the next chunk. The loop stops on a null or empty payload, so
                // the server marks the end with an empty chunk.
                while (res.FileBytes != null)
                {
                    buffer = res.FileBytes.ToByteArray();
                    int rcvBytes = 0;

                    if (buffer != null)
                    {
                        if (buffer.Length == 0)
                        {
                            break;
                        }
                        else
                        {
                            // The first two bytes are a big-endian length of the payload that
                            // follows. For example, bytes 0x01 0x00 give 256, so bytes 2 through
                            // 257 are appended.
                            rcvBytes = buffer[0] << 8;
                            rcvBytes |= buffer[1];

                            // Only the declared length is copied. Any bytes past it in the chunk
                            // are ignored.
                            memStream.Write(buffer, 2, rcvBytes);
                        }
                    }
                    else
                    {
                        buffer = null;
                        break;
                    }

                    {
                        var client = tagsServer;
                        var request = new GrpcProto.Protos.ReadDynamicTagsNamesRequest();
                        res = client.ReadDynamicTagsNames(request,
                            null,
                            DateTime.UtcNow.AddMilliseconds(60000));
                    }
                }

                if (memStream != null)
                {
                    // Rewinds the stream so the deserializer reads from the first collected byte
                    // rather than from the end of the writes.
                    memStream.Seek(0, SeekOrigin.Begin);
                    return ProtoBuf.Serializer.Deserialize<string[]>(memStream);
                }
            }
            catch (Exception exc)
            {
                // Read or deserialize errors are logged here and are not rethrown. The finally
                // block still finalizes, and the method then returns the empty array.
                Helpers.Logger.Log(LogLevel.MessageSeverity.Error, exc,
                    "TagsClientEngine.RetrieveDynamicTagsNames - Internal");
            }
            finally
            {
                {
                    // Runs whenever the read phase was entered, whether it succeeded or failed, so
                    // the server can close its session. If this call throws, the outer catch
                    // handles it.
                    var client = tagsServer;
                    var request = new GrpcProto.Protos.FinalizeRetrieveDynamicTagsNamesRequest();
                    var res2 = client.FinalizeRetrieveDynamicTagsNames(request,
                        null,
                        DateTime.UtcNow.AddMilliseconds(60000));
                }

                if (memStream != null)
                {
                    memStream.Close();
                    memStream.Dispose();
                    memStream = null;
                }
            }
        }
        catch (Exception exc)
        {
            Helpers.Logger.Log(LogLevel.MessageSeverity.Error, exc,
                "TagsClientEngine.RetrieveDynamicTagsNames");
            return null!;
        }
        finally
        {
            // The mutex is released only after finalize, so the next caller cannot start its init
            // while this session is still open.
            if (mutex != null)
            {
                mutex.ReleaseMutex();
                mutex.Dispose();

                mutex = null;
            }
        }

        // Reached only when the read phase failed and its error was logged.
        return emptyStrings;
    }

    /// <summary>
    /// Same init, read, finalize exchange as the tag-name fetch, but with the managers requests and
    /// its own mutex name. Every failure is logged and yields the empty array.
    /// </summary>
    public string[] GetManagers()
    {
        if (IsTagsServerNull)
        {
            return emptyStrings;
        }

        Mutex? mutex = null;

        try
        {
            // If the mutex already existed, this thread does not own it yet and blocks until the
            // current holder releases it.
            mutex = new Mutex(true, getManagersMutexName, out var created);

            if (!created)
            {
                mutex.WaitOne();
            }

            GrpcProto.Protos.ReadAllManagersReply res;
            {
                var client = tagsServer;
                var request = new GrpcProto.Protos.InitGetManagersRequest();
                var res2 = client.InitGetManagers(request,
                    null,
                    DateTime.UtcNow.AddMilliseconds(60000));

                // A server that declines init gives an empty result. No finalize call is sent in
                // that case.
                if (!res2.HasInitialized)
                {
                    return emptyStrings;
                }
            }

            MemoryStream? memStream = null;

            try
            {
                memStream = new MemoryStream();

                byte[]? buffer = null;

                {
                    var client = tagsServer;
                    var request = new GrpcProto.Protos.ReadAllManagersRequest();
                    res = client.ReadAllManagers(request,
                        null,
                        DateTime.UtcNow.AddMilliseconds(60000));
                }

                // Reads chunks until the server returns a null or empty payload.
                while (res.FileBytes != null)
                {
                    buffer = res.FileBytes.ToByteArray();
                    int rcvBytes = 0;

                    if (buffer != null)
                    {
                        if (buffer.Length == 0)
                        {
                            break;
                        }
                        else
                        {
                            // Two-byte big-endian length prefix. For example, 0x00 0x10 means 16
                            // payload bytes starting at offset 2.
                            rcvBytes = buffer[0] << 8;
                            rcvBytes |= buffer[1];

                            memStream.Write(buffer, 2, rcvBytes);
                        }
                    }
                    else
                    {
                        buffer = null;
                        break;
                    }

                    {
                        var client = tagsServer;
                        var request = new GrpcProto.Protos.ReadAllManagersRequest();
                        res = client.ReadAllManagers(request,
                            null,
                            DateTime.UtcNow.AddMilliseconds(60000));
                    }
                }

                if (memStream != null)
                {
                    memStream.Seek(0, SeekOrigin.Begin);
                    return ProtoBuf.Serializer.Deserialize<string[]>(memStream);
                }
            }
            catch (Exception exc)
            {
                Helpers.Logger.Log(LogLevel.MessageSeverity.Error, exc,
                    "TagsClientEngine.GetManagers - Internal");
            }
            finally
            {
                {
                    // Closes the server-side managers session after any read attempt, whether it
                    // succeeded or failed.
                    var client = tagsServer;
                    var request = new GrpcProto.Protos.FinalizeGetManagersRequest();
                    var res2 = client.FinalizeGetManagers(request,
                        null,
                        DateTime.UtcNow.AddMilliseconds(60000));
                }

                if (memStream != null)
                {
                    memStream.Close();
                    memStream.Dispose();
                    memStream = null;
                }
            }
        }
        catch (Exception exc)
        {
            // Errors from the mutex, from init or from finalize end up here. They are logged, and
            // control falls through to the empty array.
            Helpers.Logger.Log(LogLevel.MessageSeverity.Error, exc, "TagsClientEngine.GetManagers");
        }
        finally
        {
            // Releases the mutex after finalize so that a waiting caller can start its own
            // session.
            if (mutex != null)
            {
                mutex.ReleaseMutex();

                mutex = null;
            }
        }

        // Reached after any logged failure, whether inner or outer.
        return emptyStrings;
    }

    #endregion ReadTags
}
