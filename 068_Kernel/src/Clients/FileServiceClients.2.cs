/*
 * Wraps a remote file service reached over gRPC so callers can query, read and write files, list
 * directories, pull zipped projects and videos, and read or write CSV, XML and JSON content. Every
 * call goes through the lazily built Client property. Setting the cached client to null forces the
 * next call to build a fresh channel, and the catch blocks rely on that. Most single-request
 * methods set a 60-second UTC deadline, swallow errors and return a fallback value. The download
 * and CSV-read methods run a session instead: initialize to get an id, pull length-prefixed chunks
 * until an empty reply, then finalize in a finally block.
 */
using ProtoBuf;
using ConfigSuite.Internationalization;
using ConfigSuite.ProjectSettings;
using GrpcProto.Protos;
using Kernel.Helpers;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using MessageSeverity = ConfigSuite.ProjectSettings.LogLevel.MessageSeverity;

namespace Kernel.Clients
{
    /// <summary>
    /// Holds one cached gRPC stub per instance; nothing here shares it across instances.
    /// </summary>
    public class FileServiceClients
    {
        #region Attributes

        /// <summary>
        /// Cached stub built on first access of Client. Close and most catch blocks reset it to
        /// null so that a broken channel is replaced on the next call rather than reused.
        /// </summary>
        private Files.FilesClient client;

        private static FileServiceClients instance;

        #endregion

        #region Properties

        /// <summary>
        /// A null field triggers a new channel from GrpcCertificateHelper.CreateGrpcChannel(false)
        /// and a new stub over it. Because of this, any method can recover after the field is
        /// cleared without the caller doing anything.
        /// </summary>
        public Files.FilesClient Client
        {
            get
            {
                if (client == null)
                {
                    var channel = Helpers.GrpcCertificateHelper.CreateGrpcChannel(false);
                    client = new Files.FilesClient(channel);
                }
                return client;
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Only drops the reference; the next access to Client builds a new channel and stub.
        /// </summary>
        public void Close()
        {
            if (client != null)
            {
                client = null;
            }
        }

        /// <summary>
        /// Returns false both when the file is missing and when the call fails, so callers cannot
        /// tell the two apart. An ObjectDisposedException resets the client without logging; any
        /// other exception is logged.
        /// </summary>
        public bool FileExists(string fileName)
        {
            try
            {
                // The deadline is absolute, computed as now in UTC plus 60000 ms, so the call is
                // cut off after one minute.
                return Client.Exists(new ExistsRequest
                {
                    FileName = fileName,
                },
                null, DateTime.UtcNow.AddMilliseconds(60000)).Exists;
            }
            catch (ObjectDisposedException e)
            {
                client = null;
            }
            catch (Exception e)
            {
                Logger.Log(MessageSeverity.CriticalError, e, "FileServiceClientHelper.FileExists");
            }

            return false;
        }

        /// <summary>
        /// Returns the server's HasOpened flag, or false on any failure. It follows the same
        /// reset-or-log pattern as FileExists.
        /// </summary>
        public bool OpenFile(string fileName)
        {
            var ret = false;
            try
            {
                ret = Client.OpenFile(new OpenFileRequest { FileName = fileName }, null, DateTime.UtcNow.AddMilliseconds(60000)).HasOpened;
            }
            catch (ObjectDisposedException e)
            {
                client = null;
            }
            catch (Exception e)
            {
                Logger.Log(MessageSeverity.CriticalError, e, "FileServiceClientHelper.OpenFile");
            }
            return ret;
        }

        /// <summary>
        /// The UTF-8 encoding runs before the try, so a null contents string throws
        /// ArgumentNullException to the caller. Unlike the other calls, no deadline is passed here.
        /// Any exception resets the client without logging and yields false. True means only that
        /// the call returned, since the reply is not inspected.
        /// </summary>
        public bool Write(string file, string contents)
        {
            byte[] bytes = Encoding.UTF8.GetBytes(contents);
            try
            {
                if (bytes != null)
                {
                    Client.Write(new WriteRequest { FileName = file, Contents = Google.Protobuf.ByteString.CopyFrom(bytes) });
                    return true;
                }
            }
            catch
            {
                client = null;
            }
            return false;
        }

        /// <summary>
        /// Has three distinct outcomes. It returns null when the reply carries no bytes or zero
        /// bytes, the file's bytes on success, and an empty array when an exception was caught.
        /// Callers that test only for null will treat a failed call as an empty file.
        /// </summary>
        public byte[] Read(string file)
        {
            var ret = new byte[0];
            try
            {
                var reply = Client.Read(new ReadRequest { FileName = file }, null, DateTime.UtcNow.AddMilliseconds(60000));
                if (reply.FileBytes == null)
                {
                    return null;
                }
                else if (reply.FileBytes.Length <= 0)
                {
                    return null;
                }
                ret = reply.FileBytes.ToByteArray();
            }
            catch (ObjectDisposedException e)
            {
                client = null;
            }
            catch (Exception e)
            {
                Logger.Log(MessageSeverity.CriticalError, e, "FileServiceClientHelper.Read");
            }
            return ret;
        }

        /// <summary>
        /// Sends the close request and reports nothing back; failures are either logged or silently
        /// reset the client.
        /// </summary>
        public void CloseFile(string file)
        {
            try
            {
                Client.CloseFile(new CloseFileRequest { FileName = file }, null, DateTime.UtcNow.AddMilliseconds(60000));
            }
            catch (ObjectDisposedException e)
            {
                client = null;
            }
            catch (Exception e)
            {
                Logger.Log(MessageSeverity.CriticalError, e, "FileServiceClientHelper.CloseFile");
            }
        }

        /// <summary>
        /// Sends the same ExistsRequest as FileExists and handles failures the same way, differing
        /// only in the tag it logs under.
        /// </summary>
        public bool Exists(string fileName)
        {
            bool ret = false;
            try
            {
                ret = Client.Exists(new ExistsRequest
                {
                    FileName = fileName,
                }, null, DateTime.UtcNow.AddMilliseconds(60000)).Exists;
            }
            catch (ObjectDisposedException e)
            {
                client = null;
            }
            catch (Exception e)
            {
                Logger.Log(MessageSeverity.CriticalError, e, "FileServiceClientHelper.Exists");
            }
            return ret;
        }

        /// <summary>
        /// A null path returns false straight away, without touching Client, so no channel is
        /// created for it. The log tag reused here is the one from Exists.
        /// </summary>
        public bool DirectoryExists(string directoryPath)
        {
            bool exists = false;
            if (directoryPath != null)
            {
                try
                {
                    exists = Client.DirectoryExists(
                    new DirectoryExistsRequest
                    {
                        DirectoryPath = directoryPath,
                    }, null, DateTime.UtcNow.AddMilliseconds(60000)).Exists;
                }
                catch (ObjectDisposedException e)
                {
                    client = null;
                }
                catch (Exception e)
                {
                    Logger.Log(MessageSeverity.CriticalError, e, "FileServiceClientHelper.Exists");
                }
            }
            return exists;
        }

        /// <summary>
        /// On failure it returns an empty array, the same as a successful search with no matches.
        /// </summary>
        public string[] GetFiles(string path, string extension)
        {
            var files = new string[0];
            try
            {
                files = Client.GetFiles(new GetFilesRequest
                {
                    Path = path,
                    Extension = extension,
                }, null, DateTime.UtcNow.AddMilliseconds(60000)).Files.ToArray();
            }
            catch (ObjectDisposedException e)
            {
                client = null;
            }
            catch (Exception e)
            {
                Logger.Log(MessageSeverity.CriticalError, e, "FileServiceClientHelper.GetFiles");
            }
            return files;
        }

        /// <summary>
        /// The SearchOption enum is sent as its integer value, 0 for TopDirectoryOnly and 1 for
        /// AllDirectories. The server must read it using the same numbering.
        /// </summary>
        public string[] GetFiles(string path, string extension, SearchOption options)
        {
            var files = new string[0];
            try
            {
                files = Client.GetFilesWithOptions(new GetFilesWithOptionsRequest
                {
                    Path = path,
                    Extension = extension,
                    SearchOption = (int)options,
                }, null, DateTime.UtcNow.AddMilliseconds(60000)).Files.ToArray();
            }
            catch (ObjectDisposedException e)
            {
                client = null;
            }
            catch (Exception e)
            {
                Logger.Log(MessageSeverity.CriticalError, e, "FileServiceClientHelper.GetFiles");
            }
            return files;
        }

        /// <summary>
        /// The repeated Directories field is copied into a new array. On failure the method returns
        /// an empty array.
        /// </summary>
        public string[] GetDirectories(string path)
        {
            string[] directories = new string[0];
            try
            {
                directories = Client.GetDirectories(
                    new GetDirectoriesRequest
                    {
                        Path = path,
                    }, null, DateTime.UtcNow.AddMilliseconds(60000)).Directories.ToArray();
            }
            catch (ObjectDisposedException e)
            {
                client = null;
            }
            catch (Exception e)
            {
                Logger.Log(MessageSeverity.CriticalError, e, "FileServiceClientHelper.GetDirectories");
            }
            return directories;
        }

        /// <summary>
        /// Exceptions from the initialize call are not caught and reach the caller. A negative id
        /// skips the whole transfer and the finalize call. Once an id is obtained, the finally
        /// block always finalizes the session and releases the buffer.
        /// </summary>
        public void DownloadProjects(string path, List<string> filters, DateTime lastDownload, ISplash splash)
        {
            string file = null;
            // The last-download time is converted to UTC first because Timestamp.FromDateTime
            // rejects DateTime values whose Kind is not Utc.
            var id = Client.InitializeDownloadProject(
                new InitializeDownloadProjectRequest
                {
                    Filters = { filters },
                    LastDownload = Google.Protobuf.WellKnownTypes.Timestamp.FromDateTime(lastDownload.ToUniversalTime()),
                }).Id;

            if (id >= 0)
            {
                MemoryStream stream = null;
                try
                {
                    stream = new MemoryStream();
                    byte[] bytes = null;
                    var reply = Client.DownloadProject(new DownloadProjectRequest { Id = id });
                    // If the first reply is null or empty, stream is set to null and bytes stays
                    // null. Then the loop never runs and nothing is written or extracted.
                    if (reply.FileBytes == null)
                    {
                        stream = null;
                    }
                    else
                    {
                        if (reply.FileBytes.Length == 0)
                        {
                            stream = null;
                        }
                        else
                        {
                            bytes = reply.FileBytes.ToByteArray();
                        }
                    }
                    // Each reply starts with a 4-byte big-endian payload length, followed by the
                    // payload. For example, the header bytes 00 00 01 00 give 256, so bytes 4 to
                    // 259 are appended. Any bytes past 4 + length are ignored. The loop ends when
                    // a reply's bytes are null or empty.
                    while (bytes != null && bytes.Length > 0)
                    {
                        int length = bytes[0] << 24;
                        length |= bytes[1] << 16;
                        length |= bytes[2] << 8;
                        length |= bytes[3];
                        stream.Write(bytes, 4, length);
                        bytes = null;
                        // Each chunk is requested with the same session id; the server decides
                        // which chunk comes next.
                        reply = Client.DownloadProject(new DownloadProjectRequest { Id = id });
                        if (reply.FileBytes != null)
                        {
                            bytes = reply.FileBytes.ToByteArray();
                        }
                    }
                    // Reaching this point with a non-null stream means at least one chunk was
                    // received.
                    if (stream != null)
                    {
                        try
                        {
                            // Rewinding does not affect MemoryStream.WriteTo, which always writes
                            // the whole buffer regardless of position.
                            stream.Seek(0, SeekOrigin.Begin);

                            if (!Directory.Exists(path))
                            {
                                Directory.CreateDirectory(path);
                            }
                            // The archive is staged as tmp.zip inside the target directory itself.
                            // Any existing tmp.zip there is overwritten because of
                            // FileMode.Create.
                            file = Path.Combine(path, "tmp.zip");
                            using (var fileStream = new FileStream(file, FileMode.Create, FileAccess.ReadWrite))
                            {
                                stream.WriteTo(fileStream);
                                fileStream.Close();
                            }

                            if (splash != null)
                            {
                                splash.UpdateDescription(StringTable.Viewer_Splash_Unzip);
                            }

                            // The overwrite flag replaces files already present in path, so
                            // downloaded project files take precedence over local copies.
                            System.IO.Compression.ZipFile.ExtractToDirectory(file, path, true);
                            // Returning here still runs the finally block, which deletes tmp.zip
                            // and finalizes the session.
                            return;
                        }
                        catch
                        {
                            throw;
                        }
                    }
                }
                finally
                {
                    // The finally block runs after the return or throw above. It removes tmp.zip whatever
                    // the outcome, and a failing delete is ignored so that the session still gets
                    // finalized.
                    try
                    {
                        // file stays null when nothing was received, so there is nothing to delete
                        // in that case.
                        if (!string.IsNullOrEmpty(file))
                        {
                            if (File.Exists(file))
                            {
                                File.Delete(file);
                            }
                        }
                    }
                    catch
                    {
                    }

                    // Sent on every path once a valid id exists, including after an exception, so
                    // the server can release the session.
                    Client.FinalizeDownloadProject(new FinalizeDownloadProjectRequest { Id = id });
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
        /// The path argument is only sent to the server to pick the video. The extracted files
        /// always land in Paths.RemoteVideosPath. Exceptions from the initialize call reach the
        /// caller.
        /// </summary>
        public void DownloadVideo(string path)
        {
            var id = Client.InitializeDownloadVideo(new InitializeDownloadVideoRequest { Path = path }).Id;
            if (id >= 0)
            {
                MemoryStream stream = null;
                try
                {
                    stream = new MemoryStream();
                    byte[] bytes = null;
                    var reply = Client.DownloadVideo(new DownloadVideoRequest { Id = id });
                    // An empty or missing first reply leaves bytes null and stream null, so the
                    // session is finalized without writing anything.
                    if (reply.FileBytes != null && reply.FileBytes.Length > 0)
                    {
                        bytes = reply.FileBytes.ToByteArray();
                    }
                    else
                    {
                        stream = null;
                    }
                    while (bytes != null && bytes.Length > 0)
                    {
                        // Uses the same 4-byte big-endian length prefix as DownloadProjects, with
                        // the payload starting at offset 4.
                        var length = bytes[0] << 24 | bytes[1] << 16 | bytes[2] << 8 | bytes[3];
                        stream.Write(bytes, 4, length);
                        bytes = null;
                        reply = Client.DownloadVideo(new DownloadVideoRequest { Id = id });
                        if (reply.FileBytes != null)
                        {
                            bytes = reply.FileBytes.ToByteArray();
                        }
                    }

                    if (stream != null)
                    {
                        stream.Seek(0, SeekOrigin.Begin);
                        // The destination is created if absent. Extraction overwrites existing
                        // files there.
                        string path2 = Paths.RemoteVideosPath;

                        if (!Directory.Exists(path2))
                        {
                            Directory.CreateDirectory(path2);
                        }
                        var file = Path.Combine(path2, "tmp.zip");
                        using (var outputStream = new FileStream(file, FileMode.Create, FileAccess.ReadWrite))
                        {
                            stream.WriteTo(outputStream);
                            outputStream.Close();
                        }
                        System.IO.Compression.ZipFile.ExtractToDirectory(file, path2, true);
                        // The staging archive is removed only after a successful extraction. This
                        // delete sits in the try, not in the finally.
                        File.Delete(file);
                    }
                }
                finally
                {
                    // Runs whether the transfer succeeded or threw, as long as the initialize call
                    // returned a non-negative id.
                    Client.FinalizeDownloadVideo(new FinalizeDownloadVideoRequest { Id = id });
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
        /// Returns an empty list when the id is negative or no data arrived. error is always taken
        /// from the initialize reply, even when the read itself succeeds. Exceptions are not caught
        /// here, apart from the finally cleanup.
        /// </summary>
        public List<List<object>> ReadCsv(string path, string separator, ref string error, string filter, string[] headers, List<string[]> typeAndDate)
        {
            var ret = new List<List<object>>();
            var result = Client.InitializeReadCsv(new InitializeReadCsvRequest
            {
                Path = path,
                Separator = separator,
            });
            var id = result.Id;
            if (id >= 0)
            {
                MemoryStream stream = null;
                try
                {
                    stream = new MemoryStream();
                    byte[] bytes = null;
                    var reply = Client.ReadCsv(new ReadCsvRequest { Id = id });
                    // A null or empty first reply sets stream to null, which skips
                    // deserialization, so ret stays empty.
                    if (reply.FileBytes == null)
                    {
                        stream = null;
                    }
                    else
                    {
                        if (reply.FileBytes.Length == 0)
                        {
                            stream = null;
                        }
                        else
                        {
                            bytes = reply.FileBytes.ToByteArray();
                        }
                    }
                    while (bytes != null && bytes.Length > 0)
                    {
                        // Each chunk carries the same big-endian length header as the download
                        // methods. The chunks are concatenated into a single protobuf-net payload.
                        var length = bytes[0] << 24 | bytes[1] << 16 | bytes[2] << 8 | bytes[3];
                        stream.Write(bytes, 4, length);
                        bytes = null;
                        reply = Client.ReadCsv(new ReadCsvRequest { Id = id });
                        if (reply.FileBytes != null)
                        {
                            bytes = reply.FileBytes.ToByteArray();
                        }
                    }
                    if (stream != null)
                    {
                        stream.Seek(0, SeekOrigin.Begin);
                        // The whole buffer is read as one List<CsvItem> with protobuf-net. The
                        // result is then shaped by FileHelper.ConvertToListOfList using filter,
                        // headers and typeAndDate.
                        ret = Helpers.FileHelper.ConvertToListOfList(Serializer.Deserialize<List<CsvItem>>(stream), filter, headers, typeAndDate);
                    }
                }
                finally
                {
                    // The session is released before error is assigned, and also when
                    // deserialization throws.
                    Client.FinalizeReadCsv(new FinalizeReadCsvRequest { Id = id });
                    if (stream != null)
                    {
                        stream.Close();
                        stream.Dispose();
                        stream = null;
                    }
                }
            }
            // This line is reached for negative ids too, so the server's initialize error is
            // passed back even when no session was opened.
            error = result.Error;
            return ret;
        }

        /// <summary>
        /// Writes one value at the given column and row through a single call. The call has no
        /// deadline and no catch, so failures reach the caller; error carries the server's reply
        /// text.
        /// </summary>
        public void WriteCsv(string path, string separator, string value, int column, int row, ref string error)
        {
            var result = Client.WriteCsv(new WriteCsvRequest
            {
                Path = path,
                Separator = separator,
                Value = value,
                Column = column,
                Row = row,
            });
            error = result.Error;
        }

        /// <summary>
        /// Returns the server-reported tick count for the CSV file. Callers can compare two results
        /// to detect a change. There is no deadline or catch here.
        /// </summary>
        public long CheckCsvLastModified(string path)
        {
            var result = Client.CheckCsvLastModified(new CheckCsvLastModifiedRequest
            {
                Path = path
            });
            return result.Ticks;
        }

        /// <summary>
        /// Unlike the file methods above, every exception here both resets the client and is
        /// logged. The method returns an empty string on failure.
        /// </summary>
        public string XmlReadString(string path)
        {
            var ret = "";
            try
            {
                ret = Client.XmlReadString(new XmlReadStringRequest
                {
                    Path = path
                }).SXml;
            }
            catch (Exception e)
            {
                client = null;
                Logger.Log(MessageSeverity.CriticalError, e, "FileServiceClientHelper.XmlReadString");
            }
            return ret;
        }

        public Dictionary<string, string> XmlReadDictionary(string path)
        {
            var ret = new Dictionary<string, string>();

            try
            {
                // Entries are copied one by one into a new dictionary. If an exception occurs
                // partway through, the entries already added are still returned.
                foreach (var item in Client.XmlReadDictionary(new XmlReadDictionaryRequest
                {
                    Path = path
                }).MXml)
                {
                    ret.Add(item.Key, item.Value);
                }
            }
            catch (Exception e)
            {
                client = null;
                Logger.Log(MessageSeverity.CriticalError, e, "FileServiceClientHelper.XmlReadDictionary");
            }

            return ret;
        }

        public List<string> XmlReadNodes(string path, string node)
        {
            var ret = new List<string>();
            try
            {
                // On failure ret keeps its initial empty list, the same as a node with no matches.
                ret = Client.XmlReadNodes(new XmlReadNodesRequest
                {
                    Path = path,
                    Node = node,
                }).Nodes.ToList();
            }
            catch (Exception e)
            {
                client = null;
                Logger.Log(MessageSeverity.CriticalError, e, "FileServiceClientHelper.XmlReadNodes");
            }
            return ret;
        }

        public bool XmlWriteString(string path, string xml)
        {
            var ret = false;
            try
            {
                // Returns the server's Status flag, or false when the call throws.
                ret = Client.XmlWriteString(new XmlWriteStringRequest
                {
                    Path = path,
                    Xml = xml,
                }).Status;
            }
            catch (Exception e)
            {
                client = null;
                Logger.Log(MessageSeverity.CriticalError, e, "FileServiceClientHelper.XmlWriteString");
            }

            return ret;
        }

        public bool XmlWriteDictionary(string path, Dictionary<string, string> xml)
        {
            var ret = false;

            try
            {
                // The collection initializer adds every pair of the dictionary into the request's
                // map field.
                ret = Client.XmlWriteDictionary(new XmlWriteDictionaryRequest
                {
                    Path = path,
                    Xml = { xml },
                }).Status;
            }
            catch (Exception e)
            {
                client = null;
                Logger.Log(MessageSeverity.CriticalError, e, "FileServiceClientHelper.XmlWriteDictionary");
            }

            return ret;
        }

        /// <summary>
        /// Mirrors XmlReadString for JSON content. It returns an empty string on failure, after
        /// resetting the client and logging.
        /// </summary>
        public string JsonReadString(string path)
        {
            var ret = "";
            try
            {
                ret = Client.JsonReadString(new JsonReadStringRequest
                {
                    Path = path
                }).SJson;
            }
            catch (Exception e)
            {
                client = null;
                Logger.Log(MessageSeverity.CriticalError, e, "FileServiceClientHelper.JsonReadString");
            }
            return ret;
        }

        public Dictionary<string, string> JsonReadDictionary(string path)
        {
            var ret = new Dictionary<string, string>();

            try
            {
                // Copies the reply's MJson entries into a new dictionary; an exception keeps
                // whatever entries were already copied.
                foreach (var item in Client.JsonReadDictionary(new JsonReadDictionaryRequest
                {
                    Path = path
                }).MJson)
                {
                    ret.Add(item.Key, item.Value);
                }
            }
            catch (Exception e)
            {
                client = null;
                Logger.Log(MessageSeverity.CriticalError, e, "FileServiceClientHelper.JsonReadDictionary");
            }

            return ret;
        }

        public List<string> JsonReadNodes(string path, string node)
        {
            var ret = new List<string>();
            try
            {
                // Mirrors XmlReadNodes; an empty list comes back both for no matches and for a
                // failed call.
                ret = Client.JsonReadNodes(new JsonReadNodesRequest
                {
                    Path = path,
                    Node = node,
                }).Nodes.ToList();
            }
            catch (Exception e)
            {
                client = null;
                Logger.Log(MessageSeverity.CriticalError, e, "FileServiceClientHelper.JsonReadNodes");
            }
            return ret;
        }

        public bool JsonWriteString(string path, string json)
        {
            var ret = false;
            try
            {
                // Returns the server's Status flag, or false after resetting the client and
                // logging.
                ret = Client.JsonWriteString(new JsonWriteStringRequest
                {
                    Path = path,
                    Json = json,
                }).Status;
            }
            catch (Exception e)
            {
                client = null;
                Logger.Log(MessageSeverity.CriticalError, e, "FileServiceClientHelper.JsonWriteString");
            }

            return ret;
        }

        public bool JsonWriteDictionary(string path, Dictionary<string, string> json)
        {
            var ret = false;

            try
            {
                // The whole dictionary is added to the request's map field before sending; the
                // result is the reply's Status, or false on failure.
                ret = Client.JsonWriteDictionary(new JsonWriteDictionaryRequest
                {
                    Path = path,
                    Json = { json },
                }).Status;
            }
            catch (Exception e)
            {
                client = null;
                Logger.Log(MessageSeverity.CriticalError, e, "FileServiceClientHelper.JsonWriteDictionary");
            }

            return ret;
        }

        #endregion

        #region Constructor

        /// <summary>
        /// Creates nothing up front; the channel is opened on the first call that uses Client.
        /// </summary>
        public FileServiceClients()
        {
        }

        #endregion
    }
}
