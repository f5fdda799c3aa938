/*
 * Wraps a lazily created gRPC Files client so callers can test, lock, read, write and list files
 * and directories on a remote file service, and read or write CSV, XML and JSON content there. The
 * file and directory queries carry a 60-second deadline, while the write, transfer, CSV, XML and
 * JSON calls pass none. Most methods catch failures, log them and return a default value such as
 * false, null, an empty array, an empty string or an empty collection; the download, CSV and
 * last-modified calls let exceptions reach the caller instead. Clearing the cached client, in
 * Close or in a catch block, makes the next Client access build a new channel. The project, video
 * and CSV transfers share one session protocol: an Initialize call returns an id, the same request
 * is repeated to pull length-prefixed chunks until a reply has no bytes, and a Finalize call with
 * that id runs in a finally block.
 */
using ConfigSuite;

using Grpc.Core;

using Kernel.Helpers;

using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace Kernel.Clients
{

    /// <summary>
    /// Singleton to acceess GrpClient file helpers
    /// </summary>
    public class FileServiceClients
    {

        /// <summary>
        /// Cached client shared by every method; it is null before first use and again after Close
        /// or a catch block clears it, and the Client getter rebuilds it on demand.
        /// </summary>
        private GrpcProto.Protos.Files.FilesClient _Client = null;

        /// <summary>
        /// Gets the client
        /// </summary>
        public GrpcProto.Protos.Files.FilesClient Client
        {
            get
            {
                // A new channel and client are created only while the cache is empty, so every
                // call after that reuses the same channel until something resets the field.
                if (_Client == null)
                {
                    var channel = GrpcCertificateHelper.CreateGrpcChannel(false);
                    _Client = new GrpcProto.Protos.Files.FilesClient(channel);
                }
                return _Client;
            }
        }

        /// <summary>
        /// Closes an gRPC client instance, needed for clients that have delayed base URL definition.
        /// </summary>
        public void Close()
        {
            // Only the cached reference is dropped; no RPC is made here, and the next Client
            // access builds a fresh channel through GrpcCertificateHelper.
            if (_Client != null)
            {
                _Client = null;
            }
        }

        /// <summary>
        /// Checks if a file exists
        /// </summary>
        /// <param name="fileName">File name</param>
        /// <returns>True or false</returns>
        public bool FileExists(string fileName)
        {
            try
            {
                // The deadline is UtcNow plus 60000 ms, one minute from the moment the request is
                // built; a slower reply ends in an exception, and the general catch turns that
                // into false.
                return Client.Exists(new GrpcProto.Protos.ExistsRequest { FileName = fileName },
                    null,
                    deadline: DateTime.UtcNow.AddMilliseconds(60000),
                    cancellationToken: System.Threading.CancellationToken.None).Exists;
            }
            catch (ObjectDisposedException)
            {
                // A disposed client cannot be reused, so the cache is cleared for the next call to
                // rebuild, and this call reports false without logging anything.
                _Client = null;
                return false;
            }
            catch (Exception ex)
            {
                // Timeouts and service errors are logged and also return false, so a false result
                // means either that the file is absent or that the service could not answer.
                Logger.Log(ProjectSettings.LogLevel.MessageSeverity.Error, ex, "FileServiceClientHelper.FileExists");
                return false;
            }
        }

        /// <summary>
        /// Opens a file and lock it for writing
        /// </summary>
        /// <param name="fileName">File name</param>
        /// <returns>True or false</returns>
        public bool OpenFile(string fileName)
        {
            // Stays false unless the reply arrives and its HasOpened flag is set.
            bool value = false;
            try
            {
                // A true result means the service opened and locked the file; CloseFile with the
                // same name releases that lock.
                value = Client.OpenFile(new GrpcProto.Protos.OpenFileRequest { FileName = fileName },
                    null,
                    deadline: DateTime.UtcNow.AddMilliseconds(60000),
                    cancellationToken: System.Threading.CancellationToken.None).HasOpened;
            }
            catch (ObjectDisposedException)
            {
                // As elsewhere in this class, the disposed client is discarded and the open is
                // reported as failed.
                _Client = null;
                return false;
            }
            catch (Exception ex)
            {
                Logger.Log(ProjectSettings.LogLevel.MessageSeverity.Error, ex, "FileServiceClientHelper.OpenFile");
                return false;
            }

            return value;
        }

        /// <summary>
        /// Write file contents
        /// </summary>
        /// <param name="file">File</param>
        /// <param name="contents">Contents</param>
        /// <returns>True or false</returns>
        public bool Write(string file, string contents)
        {
            // Encodes the text as UTF-8 without a byte-order mark, so "é" becomes the two bytes C3
            // A9; a null string throws here, before the try, and that exception reaches the
            // caller.
            byte[] bytes = System.Text.Encoding.UTF8.GetBytes(contents);
            if (bytes == null)
            {
                return false;
            }

            try
            {
                // The contents travel as a copied protobuf ByteString, and this call passes no
                // deadline, unlike the other single-file calls.
                Client.Write(new GrpcProto.Protos.WriteRequest
                {
                    FileName = file,
                    Contents = Google.Protobuf.ByteString.CopyFrom(bytes)
                });
                return true;
            }
            catch
            {
                // Any failure, of any type, clears the cached client and returns false without
                // logging.
                _Client = null;
                return false;
            }
        }

        /// <summary>
        /// Read file contents
        /// </summary>
        /// <param name="file">File</param>
        /// <returns>File bytes if exists, null otherwise</returns>
        public byte[] Read(string file)
        {
            byte[] bytes = null;

            try
            {
                // A one-minute deadline applies, the same as for the other file queries.
                var reply = Client.Read(new GrpcProto.Protos.ReadRequest { FileName = file },
                    null,
                    deadline: DateTime.UtcNow.AddMilliseconds(60000),
                    cancellationToken: System.Threading.CancellationToken.None);
                // A missing byte field and an empty payload both produce null, so null means the
                // service returned no content.
                if (reply.FileBytes == null)
                {
                    return null;
                }
                if (reply.FileBytes.Length > 0)
                {
                    // ToByteArray copies the payload into a new array owned by the caller.
                    bytes = reply.FileBytes.ToByteArray();
                }
                else
                {
                    return null;
                }
            }
            catch (ObjectDisposedException)
            {
                // Failures return a zero-length array rather than null, so callers can tell a
                // failed call (empty array) from a file with no content (null).
                _Client = null;
                return new byte[0];
            }
            catch (Exception ex)
            {
                Logger.Log(ProjectSettings.LogLevel.MessageSeverity.Error, ex, "FileServiceClientHelper.Read");
                return new byte[0];
            }
            return bytes;
        }

        /// <summary>
        /// Release lock on file
        /// </summary>
        /// <param name="file">File</param>
        public void CloseFile(string file)
        {
            try
            {
                // The reply is ignored, so the caller gets no sign of whether a lock was actually
                // released.
                Client.CloseFile(new GrpcProto.Protos.CloseFileRequest { FileName = file },
                    null,
                    deadline: DateTime.UtcNow.AddMilliseconds(60000),
                    cancellationToken: System.Threading.CancellationToken.None);
            }
            catch (ObjectDisposedException)
            {
                // The cache is cleared so the next call rebuilds the client; the unlock request
                // itself is not retried.
                _Client = null;
                return;
            }
            catch (Exception ex)
            {
                // Other errors are logged and swallowed, so CloseFile never throws from the RPC.
                Logger.Log(ProjectSettings.LogLevel.MessageSeverity.Error, ex, "FileServiceClientHelper.CloseFile");
            }
        }

        /// <summary>
        /// Check if a file exists
        /// </summary>
        /// <param name="fileName">File name</param>
        /// <returns>True if file exists, false otherwise</returns>
        public bool Exists(string fileName)
        {
            try
            {
                // Sends the same request as FileExists with the same deadline and the same failure
                // handling.
                return Client.Exists(new GrpcProto.Protos.ExistsRequest { FileName = fileName },
                    null,
                    deadline: DateTime.UtcNow.AddMilliseconds(60000),
                    cancellationToken: System.Threading.CancellationToken.None).Exists;
            }
            catch (ObjectDisposedException)
            {
                _Client = null;
                return false;
            }
            catch (Exception ex)
            {
                Logger.Log(ProjectSettings.LogLevel.MessageSeverity.Error, ex, "FileServiceClientHelper.Exists");
                return false;
            }
        }

        /// <summary>
        /// Check if a directory exists
        /// </summary>
        /// <param name="directoryPath">Directory path</param>
        /// <returns>True or false</returns>
        public bool DirectoryExists(string directoryPath)
        {
            // A null path returns false straight away, without building a client or making a call.
            if (directoryPath == null)
            {
                return false;
            }
            try
            {
                // Asks the service about the directory with a one-minute deadline; the path is
                // passed through unchanged.
                return Client.DirectoryExists(new GrpcProto.Protos.DirectoryExistsRequest { DirectoryPath = directoryPath },
                    null,
                    deadline: DateTime.UtcNow.AddMilliseconds(60000),
                    cancellationToken: System.Threading.CancellationToken.None).Exists;
            }
            catch (ObjectDisposedException)
            {
                _Client = null;
                return false;
            }
            catch (Exception ex)
            {
                // This error is logged under the same tag that Exists uses.
                Logger.Log(ProjectSettings.LogLevel.MessageSeverity.Error, ex, "FileServiceClientHelper.Exists");
                return false;
            }
        }

        /// <summary>
        /// Get files list
        /// </summary>
        /// <param name="path">Path</param>
        /// <param name="extension">Extension</param>
        /// <returns>List of files</returns>
        public string[] GetFiles(string path, string extension)
        {
            try
            {
                // The extension is passed as given, so any matching is done by the service;
                // ToArray copies the repeated Files field into a new array.
                return Client.GetFiles(new GrpcProto.Protos.GetFilesRequest
                {
                    Path = path,
                    Extension = extension
                },
                null,
                deadline: DateTime.UtcNow.AddMilliseconds(60000),
                cancellationToken: System.Threading.CancellationToken.None).Files.ToArray();
            }
            catch (ObjectDisposedException)
            {
                _Client = null;
                return new string[0];
            }
            catch (Exception ex)
            {
                Logger.Log(ProjectSettings.LogLevel.MessageSeverity.Error, ex, "FileServiceClientHelper.GetFiles");
            }
            // Reached only after a logged failure, so the caller always gets an array and never
            // null.
            return new string[0];
        }

        /// <summary>
        /// Get files list
        /// </summary>
        /// <param name="path">Path</param>
        /// <param name="extension">Extension</param>
        /// <param name="options">SearchOption</param>
        /// <returns>List of files</returns>
        public string[] GetFiles(string path, string extension, System.IO.SearchOption options)
        {
            try
            {
                // The SearchOption enum is sent as its integer value: TopDirectoryOnly becomes 0
                // and AllDirectories becomes 1.
                return Client.GetFilesWithOptions(new GrpcProto.Protos.GetFilesWithOptionsRequest
                {
                    Path = path,
                    Extension = extension,
                    SearchOption = (int)options
                },
                null,
                deadline: DateTime.UtcNow.AddMilliseconds(60000),
                cancellationToken: System.Threading.CancellationToken.None).Files.ToArray();
            }
            catch (ObjectDisposedException)
            {
                _Client = null;
                return new string[0];
            }
            catch (Exception ex)
            {
                Logger.Log(ProjectSettings.LogLevel.MessageSeverity.Error, ex, "FileServiceClientHelper.GetFiles");
            }
            return new string[0];
        }

        /// <summary>
        /// Get directories list
        /// </summary>
        /// <param name="path">Path</param>
        /// <returns>List of directories</returns>
        public string[] GetDirectories(string path)
        {
            try
            {
                // Directory names come back as a repeated field, which ToArray copies into a new
                // array; a failure yields an empty array.
                return Client.GetDirectories(new GrpcProto.Protos.GetDirectoriesRequest { Path = path },
                    null,
                    deadline: DateTime.UtcNow.AddMilliseconds(60000),
                    cancellationToken: System.Threading.CancellationToken.None).Directories.ToArray();
            }
            catch (ObjectDisposedException)
            {
                _Client = null;
                return new string[0];
            }
            catch (Exception ex)
            {
                Logger.Log(ProjectSettings.LogLevel.MessageSeverity.Error, ex, "FileServiceClientHelper.GetDirectories");
            }
            return new string[0];
        }

        /// <summary>
        /// Download project files
        /// </summary>
        /// <param name="path">Path</param>
        /// <param name="filters">Filters</param>
        /// <param name="lastDownload">Last download date</param>
        /// <param name="splash">Splash screen</param>
        public void DownloadProjects(string path, List<string> filters, DateTime lastDownload, ISplash splash)
        {
            // Stays null until the archive path is chosen, so the cleanup in the finally block
            // only tries to delete a file this call named.
            string tmpFile = null;
            // Timestamp.FromDateTime accepts only UTC values, so the date is converted first; a
            // date with Unspecified kind is treated as local time by ToUniversalTime. This call
            // has no try, so its errors reach the caller.
            var reply = Client.InitializeDownloadProject(new GrpcProto.Protos.InitializeDownloadProjectRequest { Filters = { filters }, LastDownload = Google.Protobuf.WellKnownTypes.Timestamp.FromDateTime(lastDownload.ToUniversalTime()) }, null, deadline: null, cancellationToken: System.Threading.CancellationToken.None);
            var fileId = reply.Id;
            // A negative id means the service opened no session, so nothing is downloaded and no
            // Finalize is sent.
            if (fileId >= 0)
            {
                MemoryStream stream = null;
                try
                {
                    // Chunks are collected in memory, so the whole archive is held at once before
                    // it is written to disk.
                    stream = new MemoryStream();
                    byte[] bytes = null;
                    var reply2 = Client.DownloadProject(new GrpcProto.Protos.DownloadProjectRequest { Id = fileId }, null, deadline: null, cancellationToken: System.Threading.CancellationToken.None);
                    if (reply2.FileBytes != null && reply2.FileBytes.Length > 0)
                    {
                        bytes = reply2.FileBytes.ToByteArray();
                    }
                    else
                    {
                        // An empty first reply sets stream to null, which skips both the loop and
                        // the extraction; the method then only finalizes the session.
                        stream = null;
                    }
                    // Each chunk is a 4-byte big-endian length followed by that many payload
                    // bytes. The loop ends when a reply's byte field is missing or empty.
                    while (bytes != null && bytes.Length > 0)
                    {
                        // Rebuilds the length from the first four bytes; for example 00 00 01 00
                        // gives 256, so payload bytes 4 to 259 are appended. A length larger than
                        // the bytes that follow makes MemoryStream.Write throw.
                        int mod = bytes[0] << 24;
                        mod = mod | (bytes[1] << 16);
                        mod = mod | (bytes[2] << 8);
                        mod = mod | bytes[3];
                        stream.Write(bytes, 4, mod);
                        bytes = null;
                        // The identical request is sent again with the same id, and each reply
                        // carries the next chunk of the archive.
                        reply2 = Client.DownloadProject(new GrpcProto.Protos.DownloadProjectRequest { Id = fileId }, null, deadline: null, cancellationToken: System.Threading.CancellationToken.None);
                        if (reply2.FileBytes != null)
                        {
                            bytes = reply2.FileBytes.ToByteArray();
                        }
                    }
                    if (stream != null)
                    {
                        try
                        {
                            stream.Seek(0, SeekOrigin.Begin);
                            // The target directory is created when it is missing, so the temporary
                            // archive can be written inside it.
                            if (!Directory.Exists(path))
                            {
                                Directory.CreateDirectory(path);
                            }
                            // The archive is written under the fixed name tmp.zip inside the
                            // extraction target; FileMode.Create replaces any file already there.
                            tmpFile = Path.Combine(path, "tmp.zip");
                            using (FileStream fileStream = new FileStream(tmpFile, FileMode.Create, FileAccess.ReadWrite))
                            {
                                // WriteTo copies the entire buffer of the memory stream, whatever
                                // its current position.
                                stream.WriteTo(fileStream);
                                fileStream.Close();
                            }

                            // The splash screen is optional; when one is given, its text switches
                            // to the unzip message before extraction starts.
                            if (splash != null) 
                            {
                                splash.UpdateDescription(Internationalization.StringTable.Viewer_Splash_Unzip);
                            }

                            // Passing true overwrites files already in the target that share a
                            // relative path with archive entries; the return still runs the
                            // finally block below.
                            System.IO.Compression.ZipFile.ExtractToDirectory(tmpFile, path, true);
                            return;
                        }
                        catch
                        {
                            // Failures while writing or extracting the archive reach the caller.
                            // The outer finally still deletes tmp.zip and finalizes the download.
                            throw;
                        }
                    }                    
                }
                finally
                {
                    // Cleanup order: first a best-effort delete of tmp.zip, then, in the inner
                    // finally, Finalize and disposal of the stream, so a failed delete cannot skip
                    // either one.
                    try
                    {
                        if (!string.IsNullOrEmpty(tmpFile) && File.Exists(tmpFile))
                        {
                            File.Delete(tmpFile);
                        }
                    }
                    catch
                    {
                        // Ignore errors while deleting temporary file
                    }
                    finally
                    {
                        // Finalize runs after success, after the early return and after an
                        // exception; if Finalize itself throws, that exception replaces any
                        // exception already propagating.
                        Client.FinalizeDownloadProject(new GrpcProto.Protos.FinalizeDownloadProjectRequest { Id = fileId },
                            null,
                            deadline: null,
                            cancellationToken: System.Threading.CancellationToken.None);
                        // The stream is null here when the first reply was empty, so only a stream
                        // that was kept is closed.
                        if (stream != null)
                        {
                            stream.Close();
                            stream.Dispose();
                            stream = null;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Download video files
        /// </summary>
        /// <param name="path">Path</param>
        public void DownloadVideo(string path)
        {
            // The path is sent to the service to pick the video content, but the archive is
            // extracted locally into Paths.RemoteVideosPath, not into this path.
            long fileId = Client.InitializeDownloadVideo(new GrpcProto.Protos.InitializeDownloadVideoRequest { Path = path },
                null,
                deadline: null,
                cancellationToken: System.Threading.CancellationToken.None).Id;
                // Uses the same Initialize, chunk and Finalize session as DownloadProjects; a
                // negative id skips the transfer and the Finalize call.
                if (fileId >= 0)
                {
                    MemoryStream stream = null;
                    try
                    {
                        stream = new MemoryStream();
                        byte[] bytes = null;
                        GrpcProto.Protos.DownloadVideoReply reply = Client.DownloadVideo(new GrpcProto.Protos.DownloadVideoRequest { Id = fileId },
                            null,
                            deadline: null,
                            cancellationToken: System.Threading.CancellationToken.None);
                        if (reply.FileBytes != null && reply.FileBytes.Length > 0)
                        {
                            bytes = reply.FileBytes.ToByteArray();
                        }
                        else
                        {
                            // An empty first reply leaves nothing to extract, and the method only
                            // finalizes the session.
                            stream = null;
                        }
                        while (bytes != null && bytes.Length > 0)
                        {
                            // The same 4-byte big-endian length prefix applies; for example 00 01
                            // 00 00 gives 65536 payload bytes starting at offset 4.
                            int count = (bytes[0] << 24) | (bytes[1] << 16) | (bytes[2] << 8) | bytes[3];
                            stream.Write(bytes, 4, count);
                            bytes = null;
                            reply = Client.DownloadVideo(new GrpcProto.Protos.DownloadVideoRequest { Id = fileId },
                                null,
                                deadline: null,
                                cancellationToken: System.Threading.CancellationToken.None);
                            if (reply.FileBytes != null)
                            {
                                bytes = reply.FileBytes.ToByteArray();
                            }
                        }
                        if (stream != null)
                        {
                            stream.Seek(0, SeekOrigin.Begin);
                            string tmpDir = null;
                            // The local videos directory is created on demand before the temporary
                            // archive is written into it.
                            if (!System.IO.Directory.Exists(Paths.RemoteVideosPath))
                            {
                                System.IO.Directory.CreateDirectory(Paths.RemoteVideosPath);
                            }
                            // Despite its name, this variable holds the full file path of the
                            // temporary archive inside the videos directory.
                            tmpDir = System.IO.Path.Combine(Paths.RemoteVideosPath, "tmp.zip");
                            using (FileStream fileStream = new FileStream(tmpDir, FileMode.Create, FileAccess.ReadWrite))
                            {
                                stream.WriteTo(fileStream);
                                fileStream.Close();
                            }
                            // Existing files with the same relative paths are overwritten by the
                            // extraction.
                            System.IO.Compression.ZipFile.ExtractToDirectory(tmpDir, Paths.RemoteVideosPath, true);
                            // The temporary archive is deleted only after extraction succeeds.
                            System.IO.File.Delete(tmpDir);
                        }
                    }
                    finally
                    {
                        // Closes the service-side session whatever happened above, then releases
                        // the memory stream.
                        Client.FinalizeDownloadVideo(new GrpcProto.Protos.FinalizeDownloadVideoRequest { Id = fileId },
                            null,
                            deadline: null,
                            cancellationToken: System.Threading.CancellationToken.None);
                        if (stream != null)
                        {
                            stream.Close();
                            stream.Dispose();
                            stream = null;
                        }
                    }
                }
            
        }

        /// <summary>
        /// Reads CSV file contents from server
        /// </summary>
        /// <param name="path">File path</param>
        /// <param name="separator">Separator</param>
        /// <param name="error">Error</param>
        /// <param name="filter">Filter</param>
        /// <param name="headers">Headers</param>
        /// <param name="typeAndDate">Type and date</param>
        /// <returns>File contents</returns>
        public List<List<object>> ReadCsv(string path, string separator, ref string error, string filter, string[] headers, List<string[]> typeAndDate)
        {
            // This empty list is returned when no session is opened or the first reply has no
            // bytes.
            List<List<object>> value = new List<List<object>>();
            // The initialize reply carries both the session id and the error text that is later
            // copied to the ref parameter.
            var reply = Client.InitializeReadCsv(new GrpcProto.Protos.InitializeReadCsvRequest { Path = path, Separator = separator },
                null,
                deadline: null,
                cancellationToken: System.Threading.CancellationToken.None);
            var fileId = reply.Id;
            if (fileId >= 0)
            {
                MemoryStream stream = null;
                try
                {
                    stream = new MemoryStream();
                    byte[] bytes = null;
                    GrpcProto.Protos.ReadCsvReply reply2 = Client.ReadCsv(new GrpcProto.Protos.ReadCsvRequest { Id = fileId },
                        null,
                        deadline: null,
                        cancellationToken: System.Threading.CancellationToken.None);
                    // An empty first chunk nulls the stream, so no rows are parsed and the empty
                    // list is returned.
                    if (reply2.FileBytes != null && reply2.FileBytes.Length > 0)
                    {
                        bytes = reply2.FileBytes.ToByteArray();
                    }
                    else
                    {
                        stream = null;
                    }
                    while (bytes != null && bytes.Length > 0)
                    {
                        // Same 4-byte big-endian length prefix as the downloads; for example 00 00
                        // 00 0A appends the 10 payload bytes that follow.
                        int count = (bytes[0] << 24) | (bytes[1] << 16) | (bytes[2] << 8) | bytes[3];
                        stream.Write(bytes, 4, count);
                        bytes = null;
                        // Each repeat of the request with the same id returns the next chunk until
                        // a reply has no bytes.
                        reply2 = Client.ReadCsv(new GrpcProto.Protos.ReadCsvRequest { Id = fileId },
                            null,
                            deadline: null,
                            cancellationToken: System.Threading.CancellationToken.None);
                        if (reply2.FileBytes != null)
                        {
                            bytes = reply2.FileBytes.ToByteArray();
                        }
                    }
                    if (stream != null)
                    {
                        // Rewinds the stream so deserialization starts at the first reassembled
                        // byte.
                        stream.Seek(0, SeekOrigin.Begin);

                        // The reassembled bytes are read with protobuf-net as a list of CsvItem,
                        // and FileHelper then applies the filter, headers and type-and-date rules
                        // to build the rows.
                        value = FileHelper.ConvertToListOfList(ProtoBuf.Serializer.Deserialize<List<CsvItem>>(stream), filter, headers, typeAndDate);
                    }
                }
                finally
                {
                    // Finalize runs whether parsing succeeds or throws; exceptions are not caught
                    // in this method.
                    Client.FinalizeReadCsv(new GrpcProto.Protos.FinalizeReadCsvRequest { Id = fileId },
                        null,
                        deadline: null,
                        cancellationToken: System.Threading.CancellationToken.None);
                    if (stream != null)
                    {
                        stream.Close();
                        stream.Dispose();
                        stream = null;
                    }
                }
            }
            // The error text always comes from the initialize reply, including when the id was
            // negative and no data was read.
            error = reply.Error;
            return value;
        }

        /// <summary>
        /// Writes CSV file contents to server
        /// </summary>
        /// <param name="path">Path</param>
        /// <param name="separator">Separator</param>
        /// <param name="value">Value</param>
        /// <param name="column">Column</param>
        /// <param name="row">Row</param>
        /// <param name="error">Error</param>
        public void WriteCsv(string path, string separator, string value, int column, int row, ref string error)
        {
            // Sends one value with its column and row to the given file; no deadline is set and no
            // try is used, so RPC failures reach the caller.
            var result = Client.WriteCsv(new GrpcProto.Protos.WriteCsvRequest 
            { 
                Path = path, 
                Separator = separator, 
                Value = value, 
                Column = column, 
                Row = row
            },
                null,
                deadline: null,
                cancellationToken: System.Threading.CancellationToken.None);
            // The service's error text is copied to the ref parameter on every completed call.
            error = result.Error;
        }

        /// <summary>
        /// Returns file last modification datetime as ticks
        /// </summary>
        /// <param name="path">Path</param>
        /// <returns>Datetime</returns>
        public long CheckCsvLastModified(string path)
        {
            // Returns the Ticks value from the reply as is; exceptions reach the caller.
            return Client.CheckCsvLastModified(new GrpcProto.Protos.CheckCsvLastModifiedRequest { Path = path },
                null,
                deadline: null,
                cancellationToken: System.Threading.CancellationToken.None).Ticks;
        }

        /// <summary>
        /// Read XML file string
        /// </summary>
        /// <param name="path">File path</param>
        /// <returns>String</returns>
        public string XmlReadString(string path)
        {
            try
            {
                // Returns the SXml text from the reply; no deadline is set.
                return Client.XmlReadString(new GrpcProto.Protos.XmlReadStringRequest { Path = path },
                    null,
                    deadline: null,
                    cancellationToken: System.Threading.CancellationToken.None).SXml;
            }
            catch (Exception ex)
            {
                // Any exception clears the cached client, is logged, and yields an empty string,
                // so failure and an empty file look the same.
                _Client = null;
                Logger.Log(ProjectSettings.LogLevel.MessageSeverity.Error, ex, "FileServiceClientHelper.XmlReadString");
                return "";
            }
        }

        /// <summary>
        /// Read XML dictionary
        /// </summary>
        /// <param name="path">File path</param>
        /// <returns>Dictionary</returns>
        public Dictionary<string, string> XmlReadDictionary(string path)
        {
            Dictionary<string, string> dictionary = new Dictionary<string, string>();
            try
            {
                var reply = Client.XmlReadDictionary(new GrpcProto.Protos.XmlReadDictionaryRequest { Path = path },
                    null,
                    deadline: null,
                    cancellationToken: System.Threading.CancellationToken.None);
                // Entries are copied one by one, so a failure partway returns the entries already
                // added, after logging.
                foreach(var item in reply.MXml)
                {
                    dictionary.Add(item.Key, item.Value);
                }
            }
            catch (Exception ex)
            {
                // Any failure resets the client and is logged; the dictionary returned may be
                // empty or partly filled.
                _Client = null;
                Logger.Log(ProjectSettings.LogLevel.MessageSeverity.Error, ex, "FileServiceClientHelper.XmlReadDictionary");
            }
            return dictionary;
        }

        /// <summary>
        /// Read XML
        /// </summary>
        /// <param name="path">Path</param>
        /// <param name="node">Node</param>
        /// <returns>String list</returns>
        public List<string> XmlReadNodes(string path, string node)
        {
            List<string> list = new List<string>();
            try
            {
                // ToList copies the repeated Nodes field; on failure the empty list created above
                // is returned instead.
                list = Client.XmlReadNodes(new GrpcProto.Protos.XmlReadNodesRequest { Path = path, Node = node },
                    null,
                    deadline: null,
                    cancellationToken: System.Threading.CancellationToken.None).Nodes.ToList();
            }
            catch (Exception ex)
            {
                _Client = null;
                Logger.Log(ProjectSettings.LogLevel.MessageSeverity.Error, ex, "FileServiceClientHelper.XmlReadNodes");
            }
            return list;
        }

        /// <summary>
        /// Writes XML contents
        /// </summary>
        /// <param name="path">Path</param>
        /// <param name="xml">Xml</param>
        /// <returns>True if success</returns>
        public bool XmlWriteString(string path, string xml)
        {
            var value = false;
            try
            {
                // The result is the Status flag from the reply; a failed call leaves it false.
                value = Client.XmlWriteString(new GrpcProto.Protos.XmlWriteStringRequest { Path = path, Xml = xml },
                    null, 
                    deadline: null,
                    cancellationToken: System.Threading.CancellationToken.None).Status;
            }
            catch (Exception ex)
            {
                _Client = null;
                Logger.Log(ProjectSettings.LogLevel.MessageSeverity.Error, ex, "FileServiceClientHelper.XmlWriteString");
            }
            return value;
        }

        /// <summary>
        /// Write XML contents
        /// </summary>
        /// <param name="path">Path</param>
        /// <param name="xml">Xml</param>
        /// <returns>True if success</returns>
        public bool XmlWriteDictionary(string path, Dictionary<string, string> xml)
        {
            var value = false;
            try
            {
                // The collection initializer adds every pair of the argument to the request's Xml
                // field.
                value = Client.XmlWriteDictionary(new GrpcProto.Protos.XmlWriteDictionaryRequest { Path = path, Xml = { xml } },
                    null,
                    deadline: null,
                    cancellationToken: System.Threading.CancellationToken.None).Status;
            }
            catch (Exception ex)
            {
                _Client = null;
                Logger.Log(ProjectSettings.LogLevel.MessageSeverity.Error, ex, "FileServiceClientHelper.XmlWriteDictionary");
            }
            return value;
        }

        /// <summary>
        /// Read Json file string
        /// </summary>
        /// <param name="path">File path</param>
        /// <returns>String</returns>
        public string JsonReadString(string path)
        {
            try
            {
                // Returns the SJson text from the reply.
                return Client.JsonReadString(new GrpcProto.Protos.JsonReadStringRequest { Path = path },
                    null,
                    deadline: null,
                    cancellationToken: System.Threading.CancellationToken.None).SJson;
            }
            catch (Exception ex)
            {
                _Client = null;
                Logger.Log(ProjectSettings.LogLevel.MessageSeverity.Error, ex, "FileServiceClientHelper.JsonReadString");
            }
            // Reached only after a logged failure, which also cleared the cached client.
            return "";
        }

        /// <summary>
        /// Read JSON dictionary
        /// </summary>
        /// <param name="path">File path</param>
        /// <returns>Dictionary</returns>
        public Dictionary<string, string> JsonReadDictionary(string path)
        {
            Dictionary<string, string> dictionary = new Dictionary<string, string>();
            try
            {
                var reply = Client.JsonReadDictionary(new GrpcProto.Protos.JsonReadDictionaryRequest { Path = path },
                    null,
                    deadline: null,
                    cancellationToken: System.Threading.CancellationToken.None);
                // Copies each reply entry into a new dictionary, as XmlReadDictionary does.
                foreach (var item in reply.MJson)
                {
                    dictionary.Add(item.Key, item.Value);
                }
            }
            catch (Exception ex)
            {
                _Client = null;
                Logger.Log(ProjectSettings.LogLevel.MessageSeverity.Error, ex, "FileServiceClientHelper.JsonReadDictionary");
            }
            return dictionary;
        }

        /// <summary>
        /// Read JSON nodes
        /// </summary>
        /// <param name="path">Path</param>
        /// <param name="node">Node</param>
        /// <returns>String list</returns>
        public List<string> JsonReadNodes(string path, string node)
        {
            List<string> list = new List<string>();
            try
            {
                // The headers argument is left out through the named parameters; otherwise this
                // matches XmlReadNodes, including an empty list on failure.
                list = Client.JsonReadNodes(new GrpcProto.Protos.JsonReadNodesRequest { Path = path, Node = node },
                    deadline: null,
                    cancellationToken: System.Threading.CancellationToken.None).Nodes.ToList();
            }
            catch (Exception ex)
            {
                _Client = null;
                Logger.Log(ProjectSettings.LogLevel.MessageSeverity.Error, ex, "FileServiceClientHelper.JsonReadNodes");
            }
            return list;
        }

        /// <summary>
        /// Writes JSON contents
        /// </summary>
        /// <param name="path">Path</param>
        /// <param name="json">Json</param>
        /// <returns>True if success</returns>
        public bool JsonWriteString(string path, string json)
        {
            var value = false;
            try
            {
                // Status from the reply; any exception clears the client, is logged, and leaves
                // the result false.
                value = Client.JsonWriteString(new GrpcProto.Protos.JsonWriteStringRequest { Path = path, Json = json },
                    null,
                    deadline: null,
                    cancellationToken: System.Threading.CancellationToken.None).Status;
            }
            catch (Exception ex)
            {
                _Client = null;
                Logger.Log(ProjectSettings.LogLevel.MessageSeverity.Error, ex, "FileServiceClientHelper.JsonWriteString");
            }
            return value;
        }

        /// <summary>
        /// Writes JSON contents
        /// </summary>
        /// <param name="path">Path</param>
        /// <param name="json">JSON</param>
        /// <returns>True if success</returns>
        public bool JsonWriteDictionary(string path, Dictionary<string, string> json)
        {
            var value = false;
            try
            {
                // Adds every pair of the dictionary to the request's Json field; false is returned
                // if the call fails.
                value = Client.JsonWriteDictionary(new GrpcProto.Protos.JsonWriteDictionaryRequest { Path = path, Json = { json } },
                    deadline: null,
                    cancellationToken: System.Threading.CancellationToken.None).Status;
            }
            catch (Exception ex)
            {
                _Client = null;
                Logger.Log(ProjectSettings.LogLevel.MessageSeverity.Error, ex, "FileServiceClientHelper.JsonWriteDictionary");
            }
            return value;
        }
        /// <summary>
        /// Singleton instance
        /// </summary>

        private static FileServiceClients _instance = null;
    }
}
