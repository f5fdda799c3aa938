/*
 * Serves the master side of a redundant setup over gRPC by moving history (.HF), alarm (.ALR) and
 * event (.EV) files between servers and by exposing or setting project state. Uploads append each
 * received chunk to a "<name>_redundancy" file in the local project folders and then raise a
 * RedundancyHelper flag. Downloads walk a project folder under
 * RedundancyHelper.RedundancyProjectsPath and stream every matching file in 64 KB messages tagged
 * with the file's full path. GetPrioritaryInfo scans the local project folders and reports, per
 * file name, the newest record timestamp found. SetProjectsPath sets the shared root that the
 * listing and download methods join with request.ProjectName, and IsInsideFolder checks every such
 * joined path before it is used.
 */
using Grpc.Core;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Google.Protobuf;
using Kernel.Helpers;
using Kernel.Alarm;
using ProtoBuf;
using Kernel.States;
using Protos = GrpcProto.Protos;

namespace GrpcService.Services
{
    public partial class MasterListenerService : Protos.MasterListener.MasterListenerBase
    {
        /// <summary>
        /// Accepts one chunk of a history file and appends it to "&lt;FileName&gt;_redundancy"
        /// inside the local History folder. Repeated calls with the same FileName concatenate their
        /// chunks in arrival order. The reply reports false for a rejected name or for any
        /// exception, and the call itself does not fail.
        /// </summary>
        public override Task<Protos.UploadHistoryFileReply> UploadHistoryFile(Protos.UploadHistoryFileRequest request, ServerCallContext context)
        {
            bool result = false;

            try
            {
                // The project and History folders are created on demand, so the first upload into
                // a fresh project still succeeds.
                string projPath = Paths.ProjectPath;

                if (!Directory.Exists(projPath))
                {
                    Directory.CreateDirectory(projPath);
                }

                //Path absoluto do Historico
                string historyFilePath = Path.Combine(projPath, Paths.HistoryPath);

                //Se o Historico nao existir cria-lo
                if (!Directory.Exists(historyFilePath))
                {
                    Directory.CreateDirectory(historyFilePath);
                }

                //Path absoluto do arquivo temporario redundancia do historico
                string historyFileRedundancyPath = "";

                // Path.GetExtension returns "" for a name without a dot, so such names fail the
                // check below and the method returns false.
                string elementExt = Path.GetExtension(request.FileName);

                //apenas aceitar HF
                if (elementExt.ToUpper().Equals("." + "HF".ToUpper()) && IsInsideFolder(historyFilePath, Path.Combine(historyFilePath, request.FileName + "_redundancy")))
                {
                    //Path absoluto do arquivo temporario redundancia do HF
                    historyFileRedundancyPath = Path.Combine(historyFilePath, request.FileName + "_redundancy");

                    //Path do diretorio do arquivo
                    if (!Directory.Exists(Path.GetDirectoryName(historyFileRedundancyPath)))
                    {
                        Directory.CreateDirectory(Path.GetDirectoryName(historyFileRedundancyPath));
                    }


                    //Salvar as alteracoes em arquivo local
                    byte[] content = request.FileContent.ToByteArray();
                    // FileMode.Append creates the file if it is missing and otherwise writes after
                    // its current end. Nothing in this method truncates it, so old content stays
                    // until some other code removes the file.
                    FileStream fst = new FileStream(historyFileRedundancyPath, FileMode.Append);
                    try
                    {
                        fst.Write(content, 0, content.Length);
                    }
                    finally
                    {
                        fst.Close();
                        fst.Dispose();
                        fst = null;
                    }
                    result = true;
                }
                else
                {
                    result = false;
                }
            }
            catch (Exception e)
            {
                result = false;
            }

            if (result)
            {
                // The flag is raised only after a successful append, so a failed chunk never
                // signals that there is a file to process.
                RedundancyHelper.HasHFFileToProcess = true;
            }

            return Task.FromResult(new Protos.UploadHistoryFileReply
            {
                HasUploaded = result
            });
        }

        /// <summary>
        /// Lists every .HF and .zip file under &lt;projects root&gt;/&lt;ProjectName&gt;/History,
        /// including subfolders. Each file is keyed by its full path on this machine, with its size
        /// in bytes as the value. An unknown or out-of-root project yields an empty map rather than
        /// an error.
        /// </summary>
        public override Task<Protos.GetHistoryFilesNamesReply> GetHistoryFilesNames(Protos.GetHistoryFilesNamesRequest request, ServerCallContext context)
        {
            Dictionary<string, long> filesNames = new();

            string projFullName = Path.Combine(RedundancyHelper.RedundancyProjectsPath, request.ProjectName);

            // IsInsideFolder needs a path strictly below the root. An empty ProjectName makes
            // projFullName equal to the root itself, which fails the check, so no listing happens.
            if (Directory.Exists(projFullName) && IsInsideFolder(RedundancyHelper.RedundancyProjectsPath, projFullName))
            {
                string currentSubdirectory = Path.Combine(projFullName, "History");

                //Serch files in all subfolders
                if (Directory.Exists(currentSubdirectory))
                {
                    DirectoryInfo directory = new(currentSubdirectory);
                    List<FileInfo> absoluteFilesPath = directory.GetFiles("*.HF", SearchOption.AllDirectories).ToList();
                    absoluteFilesPath.AddRange(directory.GetFiles("*.zip", SearchOption.AllDirectories).ToList());

                    foreach (FileInfo filePath in absoluteFilesPath)
                    {
                        // Full paths are unique and the two patterns match different extensions,
                        // so Add does not meet a duplicate key here.
                        filesNames.Add(filePath.FullName, filePath.Length);
                    }
                }
            }

            return Task.FromResult(new Protos.GetHistoryFilesNamesReply
            {
                HistoryFilesNames = { filesNames }
            });
        }

        /// <summary>
        /// Streams only the .zip archives under the project's History folder whose full path is not
        /// already in request.FilesInMaster. The client therefore has to send back the exact path
        /// strings this server reported, for example from GetHistoryFilesNames.
        /// </summary>
        public override async Task DownloadParcialHistoryFilesStream(Protos.DownloadParcialHistoryFilesRequest request, IServerStreamWriter<Protos.DownloadParcialHistoryFilesReply> responseStream, ServerCallContext context)
        {
            int bufferSize = 1024 * 64; //64KB;
            byte[] buffer = new byte[bufferSize];

            string projFullName = Path.Combine(RedundancyHelper.RedundancyProjectsPath, request.ProjectName);

            //Files to send
            List<string> filesToSend = new();

            if (Directory.Exists(projFullName) && IsInsideFolder(RedundancyHelper.RedundancyProjectsPath, projFullName))
            {
                string currentSubdirectory = Path.Combine(projFullName, "History");

                //Serch files in all subfolders
                if (Directory.Exists(currentSubdirectory))
                {
                    DirectoryInfo directory = new(currentSubdirectory);
                    IEnumerable<FileInfo> absoluteFilesPath = directory.GetFiles("*.zip", SearchOption.AllDirectories).ToList();

                    foreach (FileInfo filePath in absoluteFilesPath)
                    {
                        // This is an exact string match against the server-side full path, so a
                        // path differing only in case or separator counts as missing and is sent
                        // again.
                        if (!request.FilesInMaster.Contains(filePath.FullName))
                        {
                            filesToSend.Add(filePath.FullName);
                        }
                    }
                }
            }

            if (filesToSend.Count > 0)
            {
                foreach (string filePath in filesToSend)
                {
                    //Download do enderaco UNC

                    //abrir arquivo e enviar o stream
                    using FileStream fileStream = File.OpenRead(filePath);

                    fileStream.Seek(0, SeekOrigin.Begin);
                    // counter holds the number of bytes the last Read returned, and the loop stops
                    // when Read returns 0 at end of file. A 150,000-byte file goes out as messages
                    // of 65,536, 65,536 and 18,928 bytes.
                    int counter = bufferSize;

                    while ((counter = fileStream.Read(buffer, 0, bufferSize)) > 0)
                    {
                        // Every message repeats the file's full path so the receiver can group
                        // consecutive chunks by file. NumberBytesRead equals the length of
                        // BufferKB.
                        Protos.DownloadParcialHistoryFilesReply bufferReply = new()
                        {
                            BufferKB = ByteString.CopyFrom(buffer, 0, counter),
                            NumberBytesRead = counter,
                            FileName = filePath
                        };

                        // Each write is awaited before the next Read so that the shared buffer is
                        // not refilled while a message is still being sent. ByteString.CopyFrom
                        // has already copied the bytes, so reusing the buffer does not change
                        // messages already built.
                        await responseStream.WriteAsync(bufferReply).ConfigureAwait(false);

                        Array.Clear(buffer);
                    }

                    fileStream.Close();
                }
            }
        }

        /// <summary>
        /// Streams every .HF file under the project's History folder with no filtering, in the same
        /// 64 KB chunked format as the partial download.
        /// </summary>
        public override async Task DownloadHistoryFilesStream(Protos.DownloadHistoryFilesRequest request, IServerStreamWriter<Protos.DownloadHistoryFilesReply> responseStream, ServerCallContext context)
        {
            int bufferSize = 1024 * 64; //64KB;
            byte[] buffer = new byte[bufferSize];

            string projFullName = Path.Combine(RedundancyHelper.RedundancyProjectsPath, request.ProjectName);

            //Files to send
            List<string> filesToSend = new();

            if (Directory.Exists(projFullName) && IsInsideFolder(RedundancyHelper.RedundancyProjectsPath, projFullName))
            {
                string currentSubdirectory = Path.Combine(projFullName, "History");

                //Serch files in all subfolders
                if (Directory.Exists(currentSubdirectory))
                {
                    DirectoryInfo directory = new(currentSubdirectory);
                    IEnumerable<FileInfo> absoluteFilesPath = directory.GetFiles("*.HF", SearchOption.AllDirectories);

                    foreach (FileInfo filePath in absoluteFilesPath)
                    {
                        filesToSend.Add(filePath.FullName);
                    }
                }
            }

            if (filesToSend.Count > 0)
            {
                foreach (string filePath in filesToSend)
                {
                    //Download do enderaco UNC

                    //abrir arquivo e enviar o stream
                    using FileStream fileStream = File.OpenRead(filePath);

                    fileStream.Seek(0, SeekOrigin.Begin);
                    int counter = bufferSize;

                    // Same loop as the partial download: the last chunk of each file carries only
                    // the remaining bytes, and an empty file produces no message.
                    while ((counter = fileStream.Read(buffer, 0, bufferSize)) > 0)
                    {
                        Protos.DownloadHistoryFilesReply bufferReply = new()
                        {
                            BufferKB = ByteString.CopyFrom(buffer, 0, counter),
                            NumberBytesRead = counter,
                            FileName = filePath
                        };

                        await responseStream.WriteAsync(bufferReply).ConfigureAwait(false);

                        Array.Clear(buffer);
                    }

                    fileStream.Close();
                }
            }
        }

        /// <summary>
        /// Gathers the newest-record map for alarms, events and history from the local project in
        /// three independent scans. An I/O or deserialization error in any scan propagates out of
        /// the call.
        /// </summary>
        public override Task<Protos.GetProprietaryFilesInfoReply> GetProprietaryFilesInfo(Protos.GetProprietaryFilesInfoRequest request, ServerCallContext context)
        {
            //Alarms Items
            Dictionary<string, long> AlarmsItems = GetPrioritaryInfo(PrioritaryTypesEnum.Alarms);
            Dictionary<string, long> EventsItems = GetPrioritaryInfo(PrioritaryTypesEnum.Events);
            Dictionary<string, long> HistoryItems = GetPrioritaryInfo(PrioritaryTypesEnum.History);

            return Task.FromResult(new Protos.GetProprietaryFilesInfoReply
            {
                AlarmsItems = { AlarmsItems },
                EventsItems = { EventsItems },
                HistoryItems = { HistoryItems }
            });
        }
        /// <summary>
        /// Scans the local project folder for one file type and maps each file's simple name to the
        /// latest timestamp read from its records. Alarms and events are read as text, one record
        /// per line, using OrderTime ticks. History files are read as length-prefixed protobuf
        /// records, using the last record's Timestamp. An unknown enum value returns an empty map.
        /// </summary>
        public static Dictionary<string, long> GetPrioritaryInfo(PrioritaryTypesEnum type)
        {
            Dictionary<string, long> fileInfos = new();

            string folderName;
            string fileType;

            switch (type)
            {
                case PrioritaryTypesEnum.Alarms:
                    folderName = "Alarms";
                    fileType = "ALR";
                    break;
                case PrioritaryTypesEnum.Events:
                    // Events share the "Alarms" folder with alarms and are told apart only by the
                    // .EV extension.
                    folderName = "Alarms";
                    fileType = "EV";
                    break;
                case PrioritaryTypesEnum.History:
                    folderName = "History";
                    fileType = "HF";
                    break;
                default:
                    return fileInfos;
            }

            // This resolves against the local project path, not RedundancyProjectsPath, so it
            // describes this server's own files.
            string absolutePathFile = Paths.AppendProjectPath(folderName);

            if (Directory.Exists(absolutePathFile))
            {
                DirectoryInfo directory = new(absolutePathFile);
                List<FileInfo> filesInfo = directory.GetFiles("*." + fileType, SearchOption.AllDirectories).ToList();
                
                foreach (FileInfo fileInfo in filesInfo)
                {
                    //Nome simples do arquivo
                    string fileName = fileInfo.Name;
                    // Files with an underscore are grouped by the text before the first "_":
                    // "Main_2.ALR" and "Main_3.ALR" both become "Main" and share one maximum. A
                    // name without an underscore keeps its extension, so "Main.ALR" stays
                    // "Main.ALR".
                    if (fileName.Contains("_"))
                    {
                        fileName = fileName.Split("_")[0];
                    }

                    // Read access with FileShare.Read lets other readers keep the file open at the
                    // same time. Any failure to open the file is not caught here.
                    using var fs = new FileStream(fileInfo.FullName, FileMode.Open, FileAccess.Read, FileShare.Read);
                    switch (type)
                    {
                        case PrioritaryTypesEnum.Alarms:

                            using (var sr = new StreamReader(fs))
                            {
                                while (!sr.EndOfStream)
                                {
                                    string? currentLine = sr.ReadLine();

                                    // Lines that fail to deserialize, or whose TagName is empty,
                                    // are skipped without affecting the result.
                                    AlarmEngItem? alarmItemRead = AlarmEngItem.Deserialize(currentLine);

                                    if (alarmItemRead != null && !string.IsNullOrEmpty(alarmItemRead.TagName))
                                    {
                                        if (fileInfos.ContainsKey(fileName))
                                        {
                                            // Keeps the largest OrderTime across all lines and all
                                            // files grouped under the same key. For example, ticks
                                            // 500 then 300 leave 500.
                                            if (fileInfos[fileName] < alarmItemRead.OrderTime.Ticks)
                                            {
                                                fileInfos[fileName] = alarmItemRead.OrderTime.Ticks;
                                            }
                                        }
                                        else
                                        {
                                            fileInfos.Add(fileName, alarmItemRead.OrderTime.Ticks);
                                        }
                                    }
                                }
                            }

                            break;
                        case PrioritaryTypesEnum.Events:

                            using (var sr = new StreamReader(fs))
                            {
                                while (!sr.EndOfStream)
                                {
                                    string? currentLine = sr.ReadLine();

                                    EventItem? EventItemRead = EventEngItem.Deserialize(currentLine);

                                    // Unlike alarms, an event record only has to deserialize to
                                    // non-null; no field is checked.
                                    if (EventItemRead != null)
                                    {
                                        if (fileInfos.ContainsKey(fileName))
                                        {
                                            if (fileInfos[fileName] < EventItemRead.OrderTime.Ticks)
                                            {
                                                fileInfos[fileName] = EventItemRead.OrderTime.Ticks;
                                            }
                                        }
                                        else
                                        {
                                            fileInfos.Add(fileName, EventItemRead.OrderTime.Ticks);
                                        }
                                    }
                                }
                            }


                            break;
                        case PrioritaryTypesEnum.History:

                            // DeserializeItems with PrefixStyle.Base128 and field 0 reads
                            // consecutive varint-length-prefixed HistoryEngItem messages. ToList
                            // pulls the whole file into memory.
                            List<Kernel.History.HistoryEngItem> historyEngItems = Serializer.DeserializeItems<Kernel.History.HistoryEngItem>(fs, PrefixStyle.Base128, 0).ToList();

                            //Last historyEngItem
                            if (historyEngItems != null && historyEngItems.Count > 0)
                            {
                                // The last record is treated as the newest, so the result depends
                                // on records being appended in timestamp order. An empty file adds
                                // no entry.
                                long maxTimestamp = historyEngItems[historyEngItems.Count - 1].Timestamp;

                                if (fileInfos.ContainsKey(fileName))
                                {
                                    if (fileInfos[fileName] < maxTimestamp)
                                    {
                                        fileInfos[fileName] = maxTimestamp;
                                    }
                                }
                                else
                                {
                                    fileInfos.Add(fileName, maxTimestamp);
                                }
                            }

                            break;
                    }
                }
            }

            return fileInfos;
        }

        /// <summary>
        /// Same chunk-append flow as UploadHistoryFile, but into Paths.AlarmsPath, accepting only
        /// ".ALR" in any case and raising HasALRFileToProcess on success.
        /// </summary>
        public override Task<Protos.UploadAlarmHistoryFileReply> UploadAlarmHistoryFile(Protos.UploadAlarmHistoryFileRequest request, ServerCallContext context)
        {
            bool result = false;

            try
            {
                string projPath = Paths.ProjectPath;

                if (!Directory.Exists(projPath))
                {
                    Directory.CreateDirectory(projPath);
                }

                //Path absoluto do Alarms
                string pathFile = Paths.AlarmsPath;

                //Se o Alarms nao existir cria-lo
                if (!Directory.Exists(pathFile))
                {
                    Directory.CreateDirectory(pathFile);
                }

                //Path absoluto do arquivo temporario redundancia do Alarms
                string pathFileRedundancy = "";

                string elementExt = Path.GetExtension(request.FileName);

                //apenas aceitar ALR
                if (elementExt.ToUpper().Equals(".ALR") && IsInsideFolder(pathFile, Path.Combine(pathFile, request.FileName + "_redundancy")))
                {
                    //Path absoluto do arquivo temporario redundancia do ALR
                    pathFileRedundancy = Path.Combine(pathFile, request.FileName + "_redundancy");

                    //Path do diretorio do arquivo
                    if (!Directory.Exists(Path.GetDirectoryName(pathFileRedundancy)))
                    {
                        Directory.CreateDirectory(Path.GetDirectoryName(pathFileRedundancy));
                    }


                    //Salvar as alteracoes em arquivo local
                    byte[] content = request.FileContent.ToByteArray();
                    // Append mode concatenates successive chunks for the same FileName. If Write
                    // throws, the catch below reports false.
                    FileStream fst = new FileStream(pathFileRedundancy, FileMode.Append);
                    fst.Write(content, 0, content.Length);
                    fst.Close();
                    fst.Dispose();
                    fst = null;
                    result = true;
                }
                else
                {
                    result = false;
                }
            }
            catch (Exception e)
            {
                result = false;
            }

            if (result)
            {
                RedundancyHelper.HasALRFileToProcess = true;
            }

            return Task.FromResult(new Protos.UploadAlarmHistoryFileReply
            {
                HasUploaded = result
            });
        }

        /// <summary>
        /// Streams every .ALR file under the project's Alarms folder in 64 KB chunks, each tagged
        /// with the file's full server path.
        /// </summary>
        public override async Task DownloadAlarmFilesStream(Protos.DownloadAlarmFilesRequest request, IServerStreamWriter<Protos.DownloadAlarmFilesReply> responseStream, ServerCallContext context)
        {
            int bufferSize = 1024 * 64; //64KB;
            byte[] buffer = new byte[bufferSize];

            string projFullName = Path.Combine(RedundancyHelper.RedundancyProjectsPath, request.ProjectName);

            //Files to send
            List<string> filesToSend = new();

            if (Directory.Exists(projFullName) && IsInsideFolder(RedundancyHelper.RedundancyProjectsPath, projFullName))
            {
                string currentSubdirectory = Path.Combine(projFullName, "Alarms");

                //Serch files in all subfolders
                if (Directory.Exists(currentSubdirectory))
                {
                    DirectoryInfo directory = new(currentSubdirectory);
                    IEnumerable<FileInfo> absoluteFilesPath = directory.GetFiles("*.ALR", SearchOption.AllDirectories);

                    foreach (FileInfo filePath in absoluteFilesPath)
                    {
                        filesToSend.Add(filePath.FullName);
                    }
                }
            }

            if (filesToSend.Count > 0)
            {
                foreach (string filePath in filesToSend)
                {
                    //Download do enderaco UNC

                    //abrir arquivo e enviar o stream
                    using FileStream fileStream = File.OpenRead(filePath);

                    fileStream.Seek(0, SeekOrigin.Begin);
                    int counter = bufferSize;

                    while ((counter = fileStream.Read(buffer, 0, bufferSize)) > 0)
                    {
                        Protos.DownloadAlarmFilesReply bufferReply = new()
                        {
                            BufferKB = ByteString.CopyFrom(buffer, 0, counter),
                            NumberBytesRead = counter,
                            FileName = filePath
                        };

                        await responseStream.WriteAsync(bufferReply).ConfigureAwait(false);

                        Array.Clear(buffer);
                    }

                    fileStream.Close();
                }
            }
        }

        /// <summary>
        /// Same chunk-append flow for event files. It also targets Paths.AlarmsPath, matching
        /// GetPrioritaryInfo and DownloadEventFilesStream, which both look for .EV inside the
        /// Alarms folder.
        /// </summary>
        public override Task<Protos.UploadEventHistoryFileReply> UploadEventHistoryFile(Protos.UploadEventHistoryFileRequest request, ServerCallContext context)
        {
            bool result = false;
            try
            {
                string projPath = Paths.ProjectPath;

                if (!Directory.Exists(projPath))
                {
                    Directory.CreateDirectory(projPath);
                }

                //Path absoluto do Events
                string pathFile = Paths.AlarmsPath;

                //Se o Events nao existir cria-lo
                if (!Directory.Exists(pathFile))
                {
                    Directory.CreateDirectory(pathFile);
                }

                //Path absoluto do arquivo temporario redundancia do Events
                string pathFileRedundancy = "";

                string elementExt = Path.GetExtension(request.FileName);

                //apenas aceitar EV
                if (elementExt.ToUpper().Equals(".EV") && IsInsideFolder(pathFile, Path.Combine(pathFile, request.FileName + "_redundancy")))
                {
                    //Path absoluto do arquivo temporario redundancia do EV
                    pathFileRedundancy = Path.Combine(pathFile, request.FileName + "_redundancy");

                    //Path do diretorio do arquivo
                    if (!Directory.Exists(Path.GetDirectoryName(pathFileRedundancy)))
                    {
                        Directory.CreateDirectory(Path.GetDirectoryName(pathFileRedundancy));
                    }


                    //Salvar as alteracoes em arquivo local
                    byte[] content = request.FileContent.ToByteArray();
                    FileStream fst = new FileStream(pathFileRedundancy, FileMode.Append);
                    fst.Write(content, 0, content.Length);
                    fst.Close();
                    fst.Dispose();
                    fst = null;
                    result = true;
                }
                else
                {
                    result = false;
                }
            }
            catch (Exception e)
            {
                result = false;
            }

            if (result)
            {
                // HasEVFileToProcess is separate from the history and alarm flags, so each upload
                // type signals only its own kind of file.
                RedundancyHelper.HasEVFileToProcess = true;
            }

            return Task.FromResult(new Protos.UploadEventHistoryFileReply
            {
                HasUploaded = result
            });
        }

        /// <summary>
        /// Streams every .EV file under the project's Alarms folder using the same chunk format as
        /// the other downloads.
        /// </summary>
        public override async Task DownloadEventFilesStream(Protos.DownloadEventFilesRequest request, IServerStreamWriter<Protos.DownloadEventFilesReply> responseStream, ServerCallContext context)
        {
            int bufferSize = 1024 * 64; //64KB;
            byte[] buffer = new byte[bufferSize];

            string projFullName = Path.Combine(RedundancyHelper.RedundancyProjectsPath, request.ProjectName);

            //Files to send
            List<string> filesToSend = new();

            if (Directory.Exists(projFullName) && IsInsideFolder(RedundancyHelper.RedundancyProjectsPath, projFullName))
            {
                string currentSubdirectory = Path.Combine(projFullName, "Alarms");

                //Serch files in all subfolders
                if (Directory.Exists(currentSubdirectory))
                {
                    DirectoryInfo directory = new(currentSubdirectory);
                    IEnumerable<FileInfo> absoluteFilesPath = directory.GetFiles("*.EV", SearchOption.AllDirectories);

                    foreach (FileInfo filePath in absoluteFilesPath)
                    {
                        filesToSend.Add(filePath.FullName);
                    }
                }
            }

            if (filesToSend.Count > 0)
            {
                foreach (string filePath in filesToSend)
                {
                    //Download do enderaco UNC

                    //abrir arquivo e enviar o stream
                    using FileStream fileStream = File.OpenRead(filePath);

                    fileStream.Seek(0, SeekOrigin.Begin);
                    int counter = bufferSize;

                    while ((counter = fileStream.Read(buffer, 0, bufferSize)) > 0)
                    {
                        Protos.DownloadEventFilesReply bufferReply = new()
                        {
                            BufferKB = ByteString.CopyFrom(buffer, 0, counter),
                            NumberBytesRead = counter,
                            FileName = filePath
                        };

                        await responseStream.WriteAsync(bufferReply).ConfigureAwait(false);

                        Array.Clear(buffer);
                    }

                    fileStream.Close();
                }
            }
        }

        /// <summary>
        /// Reports the running project name, or "" when RedundancyHelper.MasterInfo is null.
        /// IsAppRedundant is false when no current project setting is loaded.
        /// </summary>
        public override Task<Protos.GetRunningProjectInfoReply> GetRunningProjectInfo(Protos.GetRunningProjectInfoRequest request, ServerCallContext context)
        {
            string projectName = "";

            if (RedundancyHelper.MasterInfo != null)
            {
                projectName = RedundancyHelper.MasterInfo.ProjInfo.ProjectName;
            }

            bool isAppRedundant = ConfigSuite.ProjectSettings.ProjectSettingsHandler.CurrentProjectSetting == null ? false : ConfigSuite.ProjectSettings.ProjectSettingsHandler.CurrentProjectSetting.IsAppRedundant;
            Protos.GetRunningProjectInfoReply reply = new()
            {
                IsAppRedundant = isAppRedundant,
                ProjectName = projectName,
            };

            // Server addresses, port and the other server's status are filled only in redundant
            // mode. Otherwise the reply keeps the protobuf defaults for those fields.
            if (isAppRedundant)
            {
                reply.ServerIP1 = ConfigSuite.ProjectSettings.ProjectSettingsHandler.Server1;
                reply.ServerIP2 = ConfigSuite.ProjectSettings.ProjectSettingsHandler.Server2;
                reply.Port = ConfigSuite.ProjectSettings.ProjectSettingsHandler.Port.Value;
                // The other server's status goes out as its integer enum value, so both sides must
                // agree on that enum's numbering.
                reply.OtherServerStatus = (int)Kernel.Helpers.RedundancyHelper.OtherServerStatus;
            }

            return Task.FromResult(reply);
        }

        /// <summary>
        /// Returns the same project name as GetRunningProjectInfo without any redundancy details.
        /// </summary>
        public override Task<Protos.GetRunningProjectNameReply> GetRunningProjectName(Protos.GetRunningProjectNameRequest request, ServerCallContext context)
        {
            string projectName = "";

            if (RedundancyHelper.MasterInfo != null)
            {
                projectName = RedundancyHelper.MasterInfo.ProjInfo.ProjectName;
            }

            return Task.FromResult(new Protos.GetRunningProjectNameReply
            {
                ProjectName = projectName
            });
        }

        /// <summary>
        /// The empty reply is returned whether or not SetCurrentProject accepted the name, so the
        /// caller cannot tell if anything changed.
        /// </summary>
        public override Task<Protos.SetProjectNameReply> SetProjectName(Protos.SetProjectNameRequest request, ServerCallContext context)
        {
            SetCurrentProject(request.ProjectName);

            return Task.FromResult(new Protos.SetProjectNameReply
            {
            });
        }

        /// <summary>
        /// Builds "&lt;projects root&gt;/&lt;name&gt;/&lt;name&gt;.prj", so "Plant" becomes
        /// ".../Plant/Plant.prj". If that path resolves outside the root, it returns without
        /// changing anything. Otherwise it records the name for GetLastProject and then points
        /// Paths.Project at the file.
        /// </summary>
        private void SetCurrentProject(string projectName)
        {
            string projectFile = Path.Combine(RedundancyHelper.RedundancyProjectsPath, projectName, projectName + ".prj");
            if (!IsInsideFolder(RedundancyHelper.RedundancyProjectsPath, projectFile))
            {
                return;
            }

            RedundancyHelper.RedundancyLastProject = projectName;

            //Set project path to global path (redudPath), to be used in Load project
            Paths.Project = projectFile;
        }

        /// <summary>
        /// Normalizes both paths with GetFullPath and requires the candidate to start with the root
        /// plus one separator, compared case-insensitively. With folder "C:\Proj", "C:\Proj\a"
        /// passes, while "C:\Proj2\a" and "C:\Proj\..\x" fail. The root itself also fails, because
        /// it lacks the trailing separator.
        /// </summary>
        private static bool IsInsideFolder(string folder, string path)
        {
            string root = Path.GetFullPath(folder).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar;
            return Path.GetFullPath(path).StartsWith(root, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Returns whatever the last accepted SetCurrentProject stored, which may have been set by
        /// other code touching RedundancyHelper.
        /// </summary>
        public override Task<Protos.GetLastProjectReply> GetLastProject(Protos.GetLastProjectRequest request, ServerCallContext context)
        {
            return Task.FromResult(new Protos.GetLastProjectReply
            {
                ProjectName = RedundancyHelper.RedundancyLastProject
            });
        }

        /// <summary>
        /// Replaces the shared root without validation. Every later listing, download and
        /// SetCurrentProject call resolves project names and runs its inside-folder check against
        /// this value.
        /// </summary>
        public override Task<Protos.SetProjectsPathReply> SetProjectsPath(Protos.SetProjectsPathRequest request, ServerCallContext context)
        {
            RedundancyHelper.RedundancyProjectsPath = request.ProjectsPath;
            return Task.FromResult(new Protos.SetProjectsPathReply
            {
            });
        }

        /// <summary>
        /// Passes this message's raw bytes to ReceiveProjectChunk. The empty reply carries no
        /// status, so ordering and completion of chunks are ReceiveProjectChunk's concern.
        /// </summary>
        public override Task<Protos.SaveProjectReply> SaveProject(Protos.SaveProjectRequest request, ServerCallContext context)
        {
            ReceiveProjectChunk(request.ProjectBytes.ToByteArray());

            return Task.FromResult(new Protos.SaveProjectReply
            {
            });
        }

        /// <summary>
        /// Only raises RequestRedundancyProject and returns at once; no project data moves during
        /// this call.
        /// </summary>
        public override Task<Protos.DownloadRedudancyProjectReply> DownloadRedudancyProject(Protos.DownloadRedudancyProjectRequest request, ServerCallContext context)
        {
            RedundancyHelper.RequestRedundancyProject = true;

            return Task.FromResult(new Protos.DownloadRedudancyProjectReply
            {
            });
        }

        /// <summary>
        /// Only raises NeedToSendRedundancyProject; the reply is sent before any project transfer
        /// takes place.
        /// </summary>
        public override Task<Protos.RequestRedundancyProjectReply> RequestRedundancyProject(Protos.RequestRedundancyProjectRequest request, ServerCallContext context)
        {
            RedundancyHelper.NeedToSendRedundancyProject = true;

            return Task.FromResult(new Protos.RequestRedundancyProjectReply
            {
            });
        }

        private string GetLocalIpAddress()
        {
            //Obtem o nome do dispositivo da rede
            string strHostName = System.Net.Dns.GetHostName();

            //Obtem a lista de enderecos conhecidos na rede (maquina local)
            System.Net.IPHostEntry ipHostEntry = System.Net.Dns.GetHostEntry(strHostName);

            System.Net.IPAddress[] addr = ipHostEntry.AddressList;

            if (addr.Length == 0)
            {
                return "127.0.0.1";
            }

            //O ultimo elemento do array addr é o ip configurado no pc
            return addr[addr.Length - 1].ToString();
        }
    }
}
