/*
 * Exposes a gRPC file service that lets clients open, read, write and query files and directories
 * on the server, fetch large content in chunks, and read or write CSV, XML and JSON through helper
 * libraries. Opened files are gzip-compressed into shared in-memory streams keyed by file name,
 * drained by repeated Read calls and released by CloseFile. Project archives, single-file zips and
 * serialized CSV data follow a three-step protocol: an Initialize call builds a MemoryStream and
 * returns a numeric id, repeated download or read calls return framed chunks of up to 1,500,000
 * bytes, and a Finalize call disposes the stream. These stores are static, so every service
 * instance shares them.
 */
using Google.Protobuf;

using Grpc.Core;
using Microsoft.Extensions.Logging;

using GrpcProto.Protos;

using Kernel.Helpers;

using Kernel.Messages;

using ProtoBuf;

using System.IO.Compression;

using ConfigSuite.ProjectSettings.LogLevel;

namespace GrpcService.Services;
public class FileService : Files.FilesBase
{

    /// <summary>
    /// Gzip-compressed in-memory copies of opened files, keyed by the file name exactly as the
    /// client sent it; shared by all instances and guarded by openFilesLock.
    /// </summary>
    private static Dictionary<string, MemoryStream> openFiles = new();
    /// <summary>
    /// Per-file 16 KB scratch buffers created by OpenFile and reused by Read; entries are added and
    /// removed alongside openFiles, and the dictionary itself starts null and is created lazily.
    /// </summary>
    private static Dictionary<string, byte[]> ofTempBuffer = null;
    private readonly ILogger<FileService> _logger;
    /// <summary>
    /// Counts OpenFile failures on this instance; nothing here resets it after a success, so the
    /// retry limit spans every OpenFile call made through the same instance.
    /// </summary>
    private int errCount = 0;
    /// <summary>
    /// Set by the private Write and read straight afterwards by the Write RPC to report the
    /// outcome.
    /// </summary>
    private bool hasWritten;
    private static readonly object openFilesLock = new();
    /// <summary>
    /// Id counters and stores for chunked transfers; the project and video stores are locked on the
    /// dictionary object itself, separately from openFilesLock.
    /// </summary>
    private static long downloadProjectId = 0;
    private static Dictionary<long, MemoryStream> downloadProjectStreams = new();
    private static long downloadVideoId = 0;
    private static Dictionary<long, MemoryStream> downloadVideoStreams = new();
    /// <summary>
    /// Ids come from Interlocked.Increment starting at 0, so the first id issued is 1 and -1 stays
    /// free to signal failure.
    /// </summary>
    private static long readCsvId = 0;
    private static Dictionary<long, MemoryStream> readCsvStreams = new();

    public FileService(ILogger<FileService> logger)
    {
        _logger = logger;
    }

    public override Task<OpenFileReply> OpenFile(OpenFileRequest request, ServerCallContext context)
        => Task.FromResult(new OpenFileReply() { HasOpened = OpenFile(request.FileName) });

    public override Task<ReadReply> Read(ReadRequest request, ServerCallContext context)
    {
        byte[] fileBytes = Read(request.FileName);
        // Read returns null when the name is not open or its stream is drained; the reply then has
        // empty FileBytes, marking that no chunk was available.
        ReadReply reply = fileBytes == null ? new ReadReply() : new ReadReply() { FileBytes = ByteString.CopyFrom(fileBytes) };
        return Task.FromResult(reply);
    }

    public override Task<WriteReply> Write(WriteRequest request, ServerCallContext context)
    {
        // The private Write reports through hasWritten rather than a return value, so these two
        // lines must stay in this order.
        Write(request.FileName, request.Contents.ToByteArray());
        WriteReply reply = new() { HasWritten = hasWritten };
        return Task.FromResult(reply);
    }

    public override Task<CloseFileReply> CloseFile(CloseFileRequest request, ServerCallContext context)
    {
        CloseFile(request.FileName);
        return Task.FromResult(new CloseFileReply());
    }

    /// <summary>
    /// Disposes the compressed stream for fileName and drops its scratch buffer; unknown names are
    /// ignored. OpenFile calls this while already holding openFilesLock, which works because
    /// Monitor locks are re-entrant on the same thread.
    /// </summary>
    private void CloseFile(string fileName)
    {
        lock (openFilesLock)
        {
            if (openFiles != null && openFiles.ContainsKey(fileName))
            {
                if (openFiles.TryGetValue(fileName, out MemoryStream memory))
                {
                    memory.Flush();
                    memory.Close();
                    memory.Dispose();
                    openFiles.Remove(fileName);
                }
                // ofTempBuffer cannot be null here, because an entry in openFiles exists only
                // after OpenFile has created both dictionaries.
                if (ofTempBuffer.TryGetValue(fileName, out byte[] tmp))
                {
                    ofTempBuffer.Remove(fileName);
                }
            }
        }
    }

    /// <summary>
    /// Reads the whole file, gzip-compresses it into a new MemoryStream and registers that stream
    /// under fileName, replacing any earlier entry; returns false for a null or empty name or after
    /// repeated failures.
    /// </summary>
    private bool OpenFile(string fileName)
    {
        if (string.IsNullOrEmpty(fileName))
            return false;
        lock (openFilesLock)
        {
            FileStream file = default;
            GZipStream gZipped = default;
            try
            {
                // Opening the source first means a missing or locked file fails before any
                // existing entry for this name is closed.
                file = new FileStream(fileName, FileMode.Open, FileAccess.Read);

                if (openFiles == null)
                    openFiles = [];
                if (openFiles.ContainsKey(fileName))
                    CloseFile(fileName);

                var memory = new MemoryStream();
                // leaveOpen is true so closing the GZipStream writes the gzip trailer without
                // disposing memory, which stays registered for Read.
                gZipped = new GZipStream(memory, CompressionMode.Compress, true);
                if (ofTempBuffer == null)
                    ofTempBuffer = [];

                // This 16 KB buffer serves twice: as the copy buffer here and, stored in
                // ofTempBuffer, as the chunk buffer Read fills later, so its size sets Read's
                // chunk size.
                byte[] buf = new byte[16 * 1024];
                int read;
                while ((read = file.Read(buf, 0, 16 * 1024)) > 0)
                {
                    gZipped.Write(buf, 0, read);
                }
                // The compressor must be closed before memory is rewound and exposed, or its last
                // block would be missing; setting the variables to null keeps the finally block
                // from disposing them again.
                if (gZipped != null)
                {
                    gZipped.Close();
                    gZipped.Dispose();
                    gZipped = null;
                }
                if (file != null)
                {
                    file.Close();
                    file.Dispose();
                    file = null;
                }
                // Rewinds so the first Read starts at the gzip header.
                memory.Position = 0;
                openFiles.Add(fileName, memory);
                if (ofTempBuffer.ContainsKey(fileName))
                    ofTempBuffer[fileName] = buf;
                else
                    ofTempBuffer.Add(fileName, buf);
                return true;

            }
            catch (Exception ex)
            {
                // On failure the call waits about one second and retries by recursion; with a
                // fresh count the third consecutive failure is logged and returns false. The wait
                // spins while openFilesLock is held, so other calls on the shared store block
                // meanwhile.
                errCount++;
                if (errCount > 2)
                {
                    RuntimeLogger.Log(MessageSeverity.Error, Kernel.Messages.RuntimeSource.Web, "FileService.OpenFile", ex);
                    return false;
                }
                var startTime = DateTime.Now;
                while (true)
                {
                    DateTime end = DateTime.Now;
                    TimeSpan time = end.Subtract(startTime);
                    // TimeSpan.Seconds is the seconds component, so the loop exits once one whole
                    // second has elapsed.
                    if (time.Seconds >= 1)
                    {
                        return OpenFile(fileName);
                    }
                }
            }
            finally
            {
                // Disposes anything still open when an exception skipped the cleanup inside the
                // try block.
                if (gZipped != null)
                {
                    gZipped.Close();
                    gZipped.Dispose();
                    gZipped = null;
                }
                if (file != null)
                {
                    file.Close();
                    file.Dispose();
                    file = null;
                }
            }
        }
    }

    /// <summary>
    /// Returns the next chunk of the compressed stream framed as a 2-byte big-endian length
    /// followed by the data, or null when the name is not open or the stream is exhausted.
    /// </summary>
    private byte[] Read(string fileName)
    {
        lock (openFilesLock)
        {
            byte[] data = default;
            if (openFiles == null)
                openFiles = [];
            if (ofTempBuffer == null)
                ofTempBuffer = [];
            if (!ofTempBuffer.TryGetValue(fileName, out byte[] buffer))
                buffer = new byte[16 * 1024];
            if (openFiles.ContainsKey(fileName))
            {
                var mem = openFiles[fileName];

                // Data starts at offset 2 to leave room for the header; with the 16 KB buffer at
                // most 16,382 bytes are read per call.
                var read = mem.Read(buffer, 2, buffer.Length - 2);
                if (read > 0)
                {
                    // Example: 300 bytes read gives header bytes 0x01 and 0x2C; two bytes are
                    // enough because a payload never exceeds 16,382.
                    buffer[0] = (byte)((read & 0xFF00) >> 8);
                    buffer[1] = (byte)(read & 0xFF);
                    // The clone has the full buffer length, so bytes past the header's count are
                    // leftovers from earlier reads and callers must trim by the header; cloning
                    // also keeps the reply from sharing the reused buffer.
                    data = (byte[])buffer.Clone();
                }
            }

            return data;
        }
    }

    /// <summary>
    /// Replaces fileName with the given bytes, setting hasWritten true only once the file is
    /// written and closed; failures are logged, not thrown.
    /// </summary>
    private void Write(string fileName, byte[] buffer)
    {
        try
        {
            hasWritten = false;
            var stream = new MemoryStream();
            stream.Write(buffer, 0, buffer.Length);
            stream.Position = 0;
            try
            {
                try
                {
                    // Any existing file is deleted first; FileMode.Create would truncate it as
                    // well.
                    if (File.Exists(fileName))
                        File.Delete(fileName);
                    using var file = new FileStream(fileName, FileMode.Create, FileAccess.ReadWrite);
                    stream.WriteTo(file);
                    file.Flush();
                    file.Close();
                    hasWritten = true;
                }
                catch (Exception ex)
                {
                    RuntimeLogger.Log(MessageSeverity.Error,
                    new MessageData(
                       string.Format(ConfigSuite.Internationalization.StringTable.FileService_ErrorWrite,
                       Paths.ProjectPath,
                       ex.Message),
                   ex.Source));
                    return;
                }
            }
            finally
            {
                // Runs on both paths, including the early return after a logged write error.
                stream.Close();
                stream.Dispose();
                stream = null;
            }
        }
        catch (Exception ex)
        {
            // Catches failures outside the file write itself, such as filling the MemoryStream,
            // and logs them the same way.
            RuntimeLogger.Log(MessageSeverity.Error,
                new MessageData(
                   String.Format(ConfigSuite.Internationalization.StringTable.FileService_ErrorWrite,
                   Paths.ProjectPath,
                   ex.Message),
               ex.Source));
        }
    }

    public override Task<ExistsReply> Exists(ExistsRequest request, ServerCallContext context)
       => Task.FromResult(new ExistsReply() { Exists = File.Exists(request.FileName) });

    public override Task<DirectoryExistsReply> DirectoryExists(DirectoryExistsRequest request, ServerCallContext context)
       => Task.FromResult(new DirectoryExistsReply() { Exists = Directory.Exists(request.DirectoryPath) });

    public override Task<GetFilesReply> GetFiles(GetFilesRequest request, ServerCallContext context)
    {
        // Errors such as a missing directory are not caught here and go back to the gRPC pipeline,
        // unlike GetFilesWithOptions.
        var files = Directory.GetFiles(request.Path, request.Extension);
        return Task.FromResult(new GetFilesReply { Files = { files } });
    }

    public override Task<GetFilesWithOptionsReply> GetFilesWithOptions(GetFilesWithOptionsRequest request, ServerCallContext context)
    {
        string[] files = [];
        try
        {
            // Maps the proto enum to System.IO.SearchOption by member name, so both must use the
            // same names; any parse or search error leaves files empty.
            var searchOption = (SearchOption)Enum.Parse(typeof(SearchOption), request.SearchOption.ToString());
            files = Directory.GetFiles(request.Path, request.Extension, searchOption);
        }
        catch (Exception) { }

        return Task.FromResult(new GetFilesWithOptionsReply { Files = { files } });
    }

    public override Task<GetDirectoriesReply> GetDirectories(GetDirectoriesRequest request, ServerCallContext context)
    {
        var files = Directory.GetDirectories(request.Path);
        return Task.FromResult(new GetDirectoriesReply { Directories = { files } });
    }


    #region DownloadProject
    /// <summary>
    /// Interlocked.Increment gives each call a distinct id even under concurrent requests.
    /// </summary>
    private long GetDownloadProjectId()
    {
        return Interlocked.Increment(ref downloadProjectId);
    }
    public override Task<InitializeDownloadProjectReply> InitializeDownloadProject(InitializeDownloadProjectRequest request, ServerCallContext context)
    {
        // The request timestamp is converted to local time so it compares directly with
        // FileInfo.LastWriteTime, which is local.
        var id = InitializeDownloadProject(request.Filters.ToList(), request.LastDownload.ToDateTime().ToLocalTime());
        return Task.FromResult(new InitializeDownloadProjectReply { Id = id });
    }

    /// <summary>
    /// Zips every file under Paths.ProjectPath written after lastDownload into a MemoryStream and
    /// registers it under a new id; returns -1 on any exception, and the id drawn is then never
    /// used.
    /// </summary>
    private long InitializeDownloadProject(List<string> filters, DateTime lastDownload)
    {
        var id = GetDownloadProjectId();
        try
        {
            string seperator = "/";
            DirectoryInfo info = new(Paths.ProjectPath);

            var files = info.GetFiles("*", SearchOption.AllDirectories).Where(x => x.LastWriteTime > lastDownload).ToList();
            string[] paths = new string[files.Count];
            for (int i = 0; i < files.Count; i++)
            {
                var file = files[i];
                paths[i] = file.FullName;
            }
            // GetEntryNames yields one archive entry name per path, read below at the same index
            // as paths.
            var names = BackupHelper.GetEntryNames(paths, Paths.ProjectPath, true);
            var stream = new MemoryStream();
            // leaveOpen is true so stream stays usable after the archive is disposed, which is
            // when the zip directory is written.
            using (var zip = new ZipArchive(stream, ZipArchiveMode.Create, true))
            {
                for (int i = 0; i < paths.Length; i++)
                {
                    var name = names[i];
                    var path = paths[i];
                    // An empty filter list includes everything; otherwise an entry is kept when
                    // its name starts with a filter plus a slash. Example: filter Data keeps
                    // Data/a.csv but not DataOld/a.csv.
                    bool include = filters.Count == 0;
                    foreach (var item in filters)
                    {
                        if (name.StartsWith(item + seperator))
                        {
                            include = true;
                            break;
                        }
                    }
                    if (include)
                        zip.CreateEntryFromFile(path, name, CompressionLevel.Fastest);
                }
            }
            // Rewinds before publishing so the first DownloadProject chunk starts at the zip
            // header.
            stream.Seek(0, SeekOrigin.Begin);
            lock (downloadProjectStreams)
                downloadProjectStreams.Add(id, stream);
            return id;
        }
        catch (Exception)
        {
            return -1;
        }
    }

    /// <summary>
    /// Returns the next archive chunk as a 4-byte big-endian length header followed by data; an
    /// empty reply means the id is unknown or the stream is exhausted.
    /// </summary>
    public override Task<DownloadProjectReply> DownloadProject(DownloadProjectRequest request, ServerCallContext context)
    {
        byte[] result = null;
        MemoryStream stream;
        lock (downloadProjectStreams)
            downloadProjectStreams.TryGetValue(request.Id, out stream);
        if (stream != null)
        {
            // The buffer is sized from the whole stream, capped at 1,500,000 bytes. Example: a
            // 1,000-byte archive gives a 1,004-byte buffer read in one call; a 4 MB archive
            // arrives in chunks of 1,499,996 data bytes.
            var size = Math.Min(1500000, stream.Length + 4);
            byte[] buffer = new byte[size];
            int read = stream.Read(buffer, 4, buffer.Length - 4);
            if (read > 0)
            {
                buffer[0] = (byte)((read & 0xFF000000) >> 32);
                // For 1,000 bytes read, header bytes 1 to 3 become 0x00, 0x03 and 0xE8.
                buffer[1] = (byte)((read & 0xFF0000) >> 16);
                buffer[2] = (byte)((read & 0xFF00) >> 8);
                buffer[3] = (byte)(read & 0xFF);
                result = buffer;
            }
        }
        var reply = result == null ? new DownloadProjectReply() : new DownloadProjectReply() { FileBytes = ByteString.CopyFrom(result) };
        return Task.FromResult(reply);
    }

    /// <summary>
    /// Disposes and forgets the stream for the id; an unknown or already finalized id does nothing.
    /// Until this is called the archive stays in the static store.
    /// </summary>
    public override Task<FinalizeDownloadProjectReply> FinalizeDownloadProject(FinalizeDownloadProjectRequest request, ServerCallContext context)
    {
        MemoryStream stream;
        lock (downloadProjectStreams)
            downloadProjectStreams.TryGetValue(request.Id, out stream);
        if (stream != null)
        {
            stream.Flush();
            stream.Close();
            stream.Dispose();
            stream = null;
            lock (downloadProjectStreams)
                downloadProjectStreams.Remove(request.Id);
        }
        return Task.FromResult(new FinalizeDownloadProjectReply());
    }
    #endregion

    #region DownloadVideo

    private long GetDownloadVideoId()
    {
        return Interlocked.Increment(ref downloadVideoId);
    }

    public override Task<InitializeDownloadVideoReply> InitializeDownloadVideo(InitializeDownloadVideoRequest request, ServerCallContext context)
    {
        var id = InitializeDownloadVideo(request.Path);
        return Task.FromResult(new InitializeDownloadVideoReply { Id = id });
    }

    /// <summary>
    /// Zips the single file at path, stored under its file name, into a new stream and returns its
    /// id; returns -1 for an empty path or if zipping fails.
    /// </summary>
    private long InitializeDownloadVideo(string path)
    {
        if (!string.IsNullOrEmpty(path))
        {
            var id = GetDownloadVideoId();
            try
            {
                string name = System.IO.Path.GetFileName(path);
                var stream = new MemoryStream();
                using (var zip = new ZipArchive(stream, ZipArchiveMode.Create, true))
                {
                    zip.CreateEntryFromFile(path, name, CompressionLevel.Fastest);
                }
                lock (downloadVideoStreams)
                    downloadVideoStreams.Add(id, stream);
                // Rewinds so DownloadVideo reads from the start of the zip.
                stream.Seek(0, SeekOrigin.Begin);
            }
            catch
            {
                id = -1;
            }
            return id;
        }
        return -1;
    }

    /// <summary>
    /// Same 4-byte length framing and 1,500,000-byte cap as DownloadProject, over the video zip
    /// stream.
    /// </summary>
    public override Task<DownloadVideoReply> DownloadVideo(DownloadVideoRequest request, ServerCallContext context)
    {
        byte[] result = null;
        MemoryStream stream;
        lock (downloadVideoStreams)
            downloadVideoStreams.TryGetValue(request.Id, out stream);
        if (stream != null)
        {
            var size = Math.Min(1500000, stream.Length + 4);
            byte[] buffer = new byte[size];
            int read = stream.Read(buffer, 4, buffer.Length - 4);
            if (read > 0)
            {
                buffer[0] = (byte)((read & 0xFF000000) >> 32);
                buffer[1] = (byte)((read & 0xFF0000) >> 16);
                buffer[2] = (byte)((read & 0xFF00) >> 8);
                buffer[3] = (byte)(read & 0xFF);
                result = buffer;
            }
        }
        var reply = result == null ? new DownloadVideoReply() : new DownloadVideoReply() { FileBytes = ByteString.CopyFrom(result) };
        return Task.FromResult(reply);
    }

    /// <summary>
    /// Releases the video zip stream for the id; unknown ids are ignored.
    /// </summary>
    public override Task<FinalizeDownloadVideoReply> FinalizeDownloadVideo(FinalizeDownloadVideoRequest request, ServerCallContext context)
    {
        MemoryStream stream;
        lock (downloadVideoStreams)
            downloadVideoStreams.TryGetValue(request.Id, out stream);
        if (stream != null)
        {
            stream.Flush();
            stream.Close();
            stream.Dispose();
            stream = null;
            lock (downloadVideoStreams)
                downloadVideoStreams.Remove(request.Id);
        }
        return Task.FromResult(new FinalizeDownloadVideoReply());
    }
    #endregion

    #region ReadCsv
    private long GetReadCsvId()
    {
        return Interlocked.Increment(ref readCsvId);
    }
    public override Task<InitializeReadCsvReply> InitializeReadCsv(InitializeReadCsvRequest request, ServerCallContext context)
    {
        var error = "";
        // error is filled by the helper or by a caught exception and returned with the id, which
        // is -1 on failure.
        var id = InitializeReadCsv(request.Path, request.Separator, ref error);
        return Task.FromResult(new InitializeReadCsvReply { Id = id, Error = error });
    }

    /// <summary>
    /// Initializes download of csv files.
    /// </summary>
    private long InitializeReadCsv(string path, string separator, ref string error)
    {
        if (!string.IsNullOrEmpty(path))
        {
            // On Linux, backslashes in the client's path become forward slashes so the path uses
            // the local separator.
            if (System.Runtime.InteropServices.RuntimeInformation.IsOSPlatform(System.Runtime.InteropServices.OSPlatform.Linux))
                path = path.Replace("\\", "/");
            var id = GetReadCsvId();
            try
            {
                // Parses the CSV with the given separator, converts the values to an item object
                // and serializes it with protobuf-net; the chunks sent later concatenate to this
                // serialized message.
                var values = FileHelper.GetCsvValues(path, separator, false, ref error, "", null, null);
                var csvFile = FileHelper.ConvertToCsvItem(values);
                var stream = new MemoryStream();
                ProtoBuf.Serializer.Serialize(stream, csvFile);
                stream.Seek(0, SeekOrigin.Begin);
                readCsvStreams.Add(id, stream);
                return id;
            }
            catch (Exception ex)
            {
                error = ex.Message;
                return -1;
            }
        }
        return -1;
    }

    /// <summary>
    /// Same 4-byte length framing and 1,500,000-byte cap as DownloadProject, over the serialized
    /// CSV stream.
    /// </summary>
    public override Task<ReadCsvReply> ReadCsv(ReadCsvRequest request, ServerCallContext context)
    {
        byte[] result = null;
        if (readCsvStreams.ContainsKey(request.Id))
        {
            var stream = readCsvStreams[request.Id];
            var size = Math.Min(1500000, stream.Length + 4);
            byte[] buffer = new byte[size];
            int read = stream.Read(buffer, 4, buffer.Length - 4);
            if (read > 0)
            {
                buffer[0] = (byte)((read & 0xFF000000) >> 32);
                buffer[1] = (byte)((read & 0xFF0000) >> 16);
                buffer[2] = (byte)((read & 0xFF00) >> 8);
                buffer[3] = (byte)(read & 0xFF);
                result = buffer;
            }
        }
        var reply = result == null ? new ReadCsvReply() : new ReadCsvReply() { FileBytes = ByteString.CopyFrom(result) };
        return Task.FromResult(reply);
    }

    /// <summary>
    /// Releases the serialized CSV stream for the id; unknown ids are ignored.
    /// </summary>
    public override Task<FinalizeReadCsvReply> FinalizeReadCsv(FinalizeReadCsvRequest request, ServerCallContext context)
    {
        if (readCsvStreams.ContainsKey(request.Id))
        {
            var stream = readCsvStreams[request.Id];
            stream.Flush();
            stream.Close();
            stream.Dispose();
            stream = null;
            readCsvStreams.Remove(request.Id);
        }
        return Task.FromResult(new FinalizeReadCsvReply());
    }
    #endregion

    #region WriteCsv

    /// <summary>
    /// Write a single value in a cell of a csv file.
    /// </summary>
    public override Task<WriteCsvReply> WriteCsv(WriteCsvRequest request, ServerCallContext context)
    {
        var status = string.Empty;
        // The helper reports problems through status, so an empty Error in the reply means it
        // reported nothing.
        FileHelper.WriteCsv(request.Path, request.Separator, request.Value, request.Column, request.Row, ref status);
        return Task.FromResult(new WriteCsvReply() { Error = status });
    }
    #endregion

    #region CheckCsvLastModified

    /// <summary>
    /// Returns the last write time of a csv file in ticks, or -1 if it is missing or locked.
    /// </summary>
    public override Task<CheckCsvLastModifiedReply> CheckCsvLastModified(CheckCsvLastModifiedRequest request, ServerCallContext context)
    {
        long ticks = -1;
        if (File.Exists(request.Path))
        {
            var info = new FileInfo(request.Path);
            // A locked file reports -1 just as a missing one does, so the reply alone cannot tell
            // the two apart.
            if (!FileHelper.IsFileLocked(info))
                ticks = info.LastWriteTime.Ticks;
        }
        return Task.FromResult(new CheckCsvLastModifiedReply() { Ticks = ticks });
    }
    #endregion

    #region XmlXmlRead

    /// <summary>
    /// Reads a xml file, returning a string.
    /// </summary>
    public override Task<XmlReadStringReply> XmlReadString(XmlReadStringRequest request, ServerCallContext context)
    {
        // Delegates to the integration library and passes its string back unchanged.
        var s = ZentaDex.Libs.SVIntegration.XmlReadString(request.Path);
        return Task.FromResult(new XmlReadStringReply() { SXml = s });
    }

    public override Task<XmlReadDictionaryReply> XmlReadDictionary(XmlReadDictionaryRequest request, ServerCallContext context)
    {
        var d = ZentaDex.Libs.SVIntegration.XmlReadDictionary(request.Path);
        // The library's key-value pairs are copied into the reply's map field.
        return Task.FromResult(new XmlReadDictionaryReply() { MXml = { d } });
    }

    public override Task<XmlReadNodesReply> XmlReadNodes(XmlReadNodesRequest request, ServerCallContext context)
    {
        var d = ZentaDex.Libs.SVIntegration.XmlReadNodes(request.Path, request.Node);
        return Task.FromResult(new XmlReadNodesReply() { Nodes = { d } });
    }
    #endregion

    #region XmlWrite

    public override Task<XmlWriteStringReply> XmlWriteString(XmlWriteStringRequest request, ServerCallContext context)
    {
        var s = ZentaDex.Libs.SVIntegration.XmlWriteString(request.Path, request.Xml);
        return Task.FromResult(new XmlWriteStringReply() { Status = s });
    }

    public override Task<XmlWriteDictionaryReply> XmlWriteDictionary(XmlWriteDictionaryRequest request, ServerCallContext context)
    {
        // Copies the protobuf map into a Dictionary for the library; map keys are unique, so Add
        // meets no duplicate.
        var d = new Dictionary<string, string>();
        foreach (var i in request.Xml)
            d.Add(i.Key, i.Value);

        var s = ZentaDex.Libs.SVIntegration.XmlWriteDictionary(request.Path, d);
        return Task.FromResult(new XmlWriteDictionaryReply() { Status = s });
    }
    #endregion

    #region JsonRead

    /// <summary>
    /// Reads a Json file, returning a string.
    /// </summary>
    public override Task<JsonReadStringReply> JsonReadString(JsonReadStringRequest request, ServerCallContext context)
    {
        var s = ZentaDex.Libs.SVIntegration.JsonReadString(request.Path);
        return Task.FromResult(new JsonReadStringReply() { SJson = s });
    }

    public override Task<JsonReadDictionaryReply> JsonReadDictionary(JsonReadDictionaryRequest request, ServerCallContext context)
    {
        var d = ZentaDex.Libs.SVIntegration.JsonReadDictionary(request.Path);
        return Task.FromResult(new JsonReadDictionaryReply() { MJson = { d } });
    }

    public override Task<JsonReadNodesReply> JsonReadNodes(JsonReadNodesRequest request, ServerCallContext context)
    {
        var d = ZentaDex.Libs.SVIntegration.JsonReadNodes(request.Path, request.Node);
        return Task.FromResult(new JsonReadNodesReply() { Nodes = { d } });
    }
    #endregion

    #region JsonWrite

    public override Task<JsonWriteStringReply> JsonWriteString(JsonWriteStringRequest request, ServerCallContext context)
    {
        var s = ZentaDex.Libs.SVIntegration.JsonWriteString(request.Path, request.Json);
        return Task.FromResult(new JsonWriteStringReply() { Status = s });
    }

    public override Task<JsonWriteDictionaryReply> JsonWriteDictionary(JsonWriteDictionaryRequest request, ServerCallContext context)
    {
        // Same copy as XmlWriteDictionary; map keys are unique, so Add meets no duplicate.
        var d = new Dictionary<string, string>();
        foreach (var i in request.Json)
            d.Add(i.Key, i.Value);

        var s = ZentaDex.Libs.SVIntegration.JsonWriteDictionary(request.Path, d);
        return Task.FromResult(new JsonWriteDictionaryReply() { Status = s });
    }
    #endregion

}
