/*
 * Handles the redundancy side of a gRPC service, along with recipe uploads. It summarizes the
 * newest time found in local alarm, event and history files. It appends uploaded .ALR and .EV
 * chunks to "_redundancy" files and sets flags for later processing. It reports the running
 * project and redundancy status, records the projects folder and project name, rebuilds a project
 * from a chunked zip and writes whole recipe files. State is shared through static
 * RedundancyHelper and Paths members and through the _projectStream field, which persists across
 * SaveProject calls. SetProjectsPath must come before SetProjectName, because the project file
 * path is built from and checked against RedundancyProjectsPath.
 */
using ConfigSuite.Internationalization;
using ConfigSuite.ProjectSettings;
using Google.Protobuf;
using GrpcProto.Protos;
using Grpc.Core;
using Kernel;
using Kernel.Alarm;
using Kernel.Helpers;
using Kernel.History;
using Kernel.Messages;
using Kernel.ProjectInfo;
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Net;
using System.Threading.Tasks;

namespace GrpcService.Services
{
    public partial class MasterListenerService : MasterListener.MasterListenerBase
    {
        /// <summary>
        /// Maps each file-name key to the largest time value found in that key's files of the given
        /// type. Alarm and event files contribute OrderTime.Ticks from each line, and history files
        /// contribute the Timestamp of their last record. Exceptions from opening or reading a file
        /// are not caught here and reach the caller.
        /// </summary>
        public static Dictionary<string, long> GetPrioritaryInfo(PrioritaryTypesEnum type)
        {
            Dictionary<string, long> prioritaryInfo = new Dictionary<string, long>();

            string directoryName, extention;
            switch (type)
            {

                case PrioritaryTypesEnum.Alarm:
                    directoryName = "Alarms";
                    extention = "ALR";
                    break;
                case PrioritaryTypesEnum.Event:
                    directoryName = "Alarms";
                    extention = "EV";
                    break;
                case PrioritaryTypesEnum.History:
                    directoryName = "History";
                    extention = "HF";
                    break;
                // Any other enum value returns the empty map without touching the disk.
                default:
                    return prioritaryInfo;
            }

            string fullPath = Paths.AppendProjectPath(directoryName);


            // A missing folder also yields an empty map.
            if (Directory.Exists(fullPath))
            {
                DirectoryInfo info = new DirectoryInfo(fullPath);
                // Subfolders are searched too. Alarm and Event share the "Alarms" folder and are
                // told apart only by extension.
                List<FileInfo> filesInfo = info.GetFiles("*." + extention, SearchOption.AllDirectories).ToList();
                foreach (FileInfo fileInfo in filesInfo)
                {

                    string fName = fileInfo.Name;

                    // The key is the text before the first underscore, so "Tank_1.ALR" and
                    // "Tank_2.ALR" both map to "Tank" and keep the larger value. A name with no
                    // underscore keeps its extension, for example "Tank.ALR".
                    if (fName.Contains("_"))
                    {
                        fName = fName.Split("_")[0];
                    }

                    // FileShare.Read lets other readers open the file at the same time. The open
                    // fails if another handle already holds it for writing.
                    using (FileStream fs = new FileStream(fileInfo.FullName,
                        FileMode.Open, FileAccess.Read, FileShare.Read))
                    {
                        switch (type)
                        {
                            case PrioritaryTypesEnum.Alarm:
                                using (StreamReader sr = new StreamReader(fs))
                                {
                                    // Each line is one serialized alarm. Lines that deserialize to
                                    // null, or to an item with an empty TagName, are skipped.
                                    while (!sr.EndOfStream)
                                    {
                                        string line = sr.ReadLine();

                                        AlarmEngItem alarmItem = AlarmEngItem.Deserialize(line);

                                        if (alarmItem != null && !string.IsNullOrEmpty(alarmItem.TagName))
                                        {


                                            // Keeps the maximum per key. Values 5 and then 3 leave
                                            // 5, while 5 and then 8 leave 8.
                                            if (prioritaryInfo.ContainsKey(fName))
                                            {
                                                if (prioritaryInfo[fName] < alarmItem.OrderTime.Ticks)
                                                {
                                                    prioritaryInfo[fName] = alarmItem.OrderTime.Ticks;
                                                }

                                            }
                                            else
                                            {
                                                prioritaryInfo.Add(fName, alarmItem.OrderTime.Ticks);
                                            }
                                        }
                                    }
                                }

                                break;
                            case PrioritaryTypesEnum.Event:
                                using (StreamReader sr = new StreamReader(fs))
                                {
                                    while (!sr.EndOfStream)
                                    {
                                        string line = sr.ReadLine();

                                        EventEngItem eventItem = EventEngItem.Deserialize(line);

                                        // Unlike alarms, events are counted with only a null check
                                        // and no TagName check.
                                        if (eventItem != null)
                                        {
                                            if (prioritaryInfo.ContainsKey(fName))
                                            {
                                                if (prioritaryInfo[fName] < eventItem.OrderTime.Ticks)
                                                {
                                                    prioritaryInfo[fName] = eventItem.OrderTime.Ticks;
                                                }

                                            }
                                            else
                                            {
                                                prioritaryInfo.Add(fName, eventItem.OrderTime.Ticks);
                                            }
                                        }
                                    }
                                }

                                break;
                            case PrioritaryTypesEnum.History:
                                // Reads the whole file as a sequence of Base128 length-prefixed
                                // HistoryEngItem records.
                                List<HistoryEngItem> hList = Serializer.DeserializeItems<HistoryEngItem>(fs, PrefixStyle.Base128, 0).ToList();

                                if (hList != null && hList.Count > 0)
                                {
                                    // Only the last record in the file stands for that file. An
                                    // empty file adds nothing.
                                    long timestampToCompare = hList[hList.Count - 1].Timestamp;
                                    if (prioritaryInfo.ContainsKey(fName))
                                    {
                                        if (prioritaryInfo[fName] < timestampToCompare)
                                        {
                                            prioritaryInfo[fName] = timestampToCompare;
                                        }

                                    }
                                    else
                                    {
                                        prioritaryInfo.Add(fName, timestampToCompare);
                                    }
                                }

                                break;
                        }
                    }

                }
            }
            return prioritaryInfo;

        }


        #region Redundancy Manager
        /// <summary>
        /// Appends one chunk of an .ALR file to "&lt;FileName&gt;_redundancy" in the alarms folder.
        /// Every call appends, so chunks must arrive in order, and a repeated call writes its bytes
        /// again. Failures return HasUploaded false instead of throwing.
        /// </summary>
        public override Task<UploadAlarmHistoryFileReply> UploadAlarmHistoryFile(UploadAlarmHistoryFileRequest request, ServerCallContext context)
        {
            bool hasUploaded = false;
            try
            {
                // Creates the project and alarms folders when they are missing, before any name
                // check.
                string ProjectPath = Paths.ProjectPath;
                if (!Directory.Exists(ProjectPath))
                {
                    Directory.CreateDirectory(ProjectPath);
                }

                string alarmsPath = Paths.AlarmsPath;
                if (!Directory.Exists(alarmsPath))
                {
                    Directory.CreateDirectory(alarmsPath);
                }


                string partialZipFullFileName = "";
                // Accepts only an .ALR extension in any letter case, and only when the combined
                // path stays inside the alarms folder. For example, "Tank_1.ALR" is written to
                // "Tank_1.ALR_redundancy".
                if (Path.GetExtension(request.FileName).ToUpper().Equals(".ALR") && IsInsideFolder(alarmsPath, Path.Combine(alarmsPath, request.FileName + "_redundancy")))
                {
                    partialZipFullFileName = Path.Combine(alarmsPath, request.FileName + "_redundancy");

                    // FileName may include a subfolder, so that parent folder is created as
                    // needed.
                    if (!Directory.Exists(Path.GetDirectoryName(partialZipFullFileName)))
                    {
                        Directory.CreateDirectory(Path.GetDirectoryName(partialZipFullFileName));
                    }

                    byte[] fileConteint = request.FileContent.ToByteArray();

                    // FileMode.Append creates the file if it is absent; otherwise writing starts
                    // at its current end.
                    FileStream localFileStream = new FileStream(partialZipFullFileName, FileMode.Append);
                    localFileStream.Write(fileConteint, 0, fileConteint.Length);

                    localFileStream.Close();
                    localFileStream.Dispose();
                    localFileStream = null;
                    hasUploaded = true;

                }else
                {
                    hasUploaded = false;
                }
            }
            catch (Exception)
            {
                // Any I/O error replies false and leaves the processing flag untouched.
                hasUploaded = false;
            }

            // The flag is raised only after a successful write, so the consumer of
            // RedundancyHelper sees only completed appends.
            if (hasUploaded)
                RedundancyHelper.HasALRFileToProcess = true;
            return Task.FromResult(new UploadAlarmHistoryFileReply
            {
                HasUploaded = hasUploaded
            });
        }

        #endregion

        #region Event History
        /// <summary>
        /// Works like UploadAlarmHistoryFile but accepts .EV names and raises HasEVFileToProcess.
        /// </summary>
        public override Task<UploadEventHistoryFileReply> UploadEventHistoryFile(UploadEventHistoryFileRequest request, ServerCallContext context)
        {
            bool hasUploaded = false;
            try
            {
                string ProjectPath = Paths.ProjectPath;
                if (!Directory.Exists(ProjectPath))
                {
                    Directory.CreateDirectory(ProjectPath);
                }

                string alarmsPath = Paths.AlarmsPath;
                if (!Directory.Exists(alarmsPath))
                {
                    Directory.CreateDirectory(alarmsPath);
                }


                string partialZipFullFileName = "";
                if (Path.GetExtension(request.FileName).ToUpper().Equals(".EV") && IsInsideFolder(alarmsPath, Path.Combine(alarmsPath, request.FileName + "_redundancy")))
                {
                    partialZipFullFileName = Path.Combine(alarmsPath, request.FileName + "_redundancy");

                    if (!Directory.Exists(Path.GetDirectoryName(partialZipFullFileName)))
                    {
                        Directory.CreateDirectory(Path.GetDirectoryName(partialZipFullFileName));
                    }

                    byte[] fileConteint = request.FileContent.ToByteArray();

                    FileStream localFileStream = new FileStream(partialZipFullFileName, FileMode.Append);
                    localFileStream.Write(fileConteint, 0, fileConteint.Length);

                    localFileStream.Close();
                    localFileStream.Dispose();
                    localFileStream = null;
                    hasUploaded = true;

                }
                else
                {
                    hasUploaded = false;
                }
            }
            catch (Exception)
            {
                hasUploaded = false;
            }
            if (hasUploaded)
                RedundancyHelper.HasEVFileToProcess = true;
            return Task.FromResult(new UploadEventHistoryFileReply
            {
                HasUploaded = hasUploaded
            });
        }

        #endregion        
        #region Redundancy Project
        /// <summary>
        /// Project name is empty when MasterInfo is null. The server addresses, port and peer
        /// status are filled only when the current settings exist and mark the app redundant;
        /// otherwise they keep their proto defaults.
        /// </summary>
        public override Task<GetRunningProjectInfoReply> GetRunningProjectInfo(GetRunningProjectInfoRequest request, ServerCallContext context)
        {

            string projectName = "";
            if (RedundancyHelper.MasterInfo != null)
                projectName = RedundancyHelper.MasterInfo.ProjInfo.ProjectName;

            GetRunningProjectInfoReply res = new()
            {
                IsAppRedundant = ProjectSettingsHandler.CurrentProjectSetting != null && ProjectSettingsHandler.CurrentProjectSetting.IsAppRedundant,
                ProjectName = projectName,

            };

            if (res.IsAppRedundant)
            {
                res.ServerIP1 = ProjectSettingsHandler.Server1;
                res.ServerIP2 = ProjectSettingsHandler.Server2;
                // A null configured port falls back to the default gRPC server port.
                res.Port = ProjectSettingsHandler.Port ?? ConfigSuite.Configuration.SmartViewPorts.GrpcServerPort;
                // The peer status enum is sent as its integer value.
                res.OtherServerStatus = (int)RedundancyHelper.OtherServerStatus;

            }

            return Task.FromResult(res);
        }

        /// <summary>
        /// Uses the same rule as GetRunningProjectInfo: an empty name when MasterInfo is null.
        /// </summary>
        public override Task<GetRunningProjectNameReply> GetRunningProjectName(GetRunningProjectNameRequest request, ServerCallContext context)
        {
            string projectName = "";

            if (RedundancyHelper.MasterInfo != null)
                projectName = RedundancyHelper.MasterInfo.ProjInfo.ProjectName;

            return Task.FromResult(new GetRunningProjectNameReply
            {
                ProjectName = projectName
            });
        }

        /// <summary>
        /// The reply is the same whether or not the name was accepted.
        /// </summary>
        public override Task<SetProjectNameReply> SetProjectName(SetProjectNameRequest request, ServerCallContext context)
        {
            this.SetRedundancyProjectName(request.ProjectName);
            return Task.FromResult(new SetProjectNameReply());
        }

        /// <summary>
        /// Builds "&lt;RedundancyProjectsPath&gt;/&lt;name&gt;/&lt;name&gt;.prj". For example,
        /// "Plant" gives ".../Plant/Plant.prj". A name that escapes the folder, such as one
        /// containing "..", returns early and leaves both the last-project name and Paths.Project
        /// unchanged.
        /// </summary>
        private void SetRedundancyProjectName(string projectName)
        {
            string project = Path.Combine(RedundancyHelper.RedundancyProjectsPath, projectName + Path.DirectorySeparatorChar + projectName + ".prj");
            if (!IsInsideFolder(RedundancyHelper.RedundancyProjectsPath, project))
                return;
            // The name stored here is what GetLastProject returns.
            RedundancyHelper.RedundancyLastProject = projectName;
            Paths.Project = project;
        }

        public override Task<GetLastProjectReply> GetLastProject(GetLastProjectRequest request, ServerCallContext context)
        {
            return Task.FromResult(new GetLastProjectReply
            {
                ProjectName = RedundancyHelper.RedundancyLastProject
            });
        }

        public override Task<SetProjectsPathReply> SetProjectsPath(SetProjectsPathRequest request, ServerCallContext context)
        {
            // Stored as given, with no check. SetProjectName later validates its path against this
            // value.
            RedundancyHelper.RedundancyProjectsPath = request.ProjectsPath;
            return Task.FromResult(new SetProjectsPathReply());
        }

        public override Task<SaveProjectReply> SaveProject(SaveProjectRequest request, ServerCallContext context)
        {
            // Each call carries one chunk. The final, zero-size chunk triggers extraction and
            // loading.
            this.SaveRedProjectZip(request.ProjectBytes.ToByteArray());
            return Task.FromResult(new SaveProjectReply());
        }

        // Loads the project SetProjectName named, already on disk, as a saved project is loaded: its info and settings,
        // then the runtime's ProjectSaved handlers (tags and engines).
        public override Task<LoadProjectReply> LoadProject(LoadProjectRequest request, ServerCallContext context)
        {
            if (File.Exists(Paths.Project))
            {
                ProjectInfo info = new();
                // Project info is read from ProjectInfo/ProjectInfo.proj under the project path
                // before settings are initialized.
                info.Open(Paths.ProjectPath + Path.DirectorySeparatorChar + "ProjectInfo" + Path.DirectorySeparatorChar + "ProjectInfo.proj");
                Kernel.ProjectInfo.ProjectInfo.Info = info;
                // The hash-match result is ignored here, unlike in SaveRedProjectZip.
                ProjectSettingsHandler.initProjectSettings(Paths.Project);
                RaiseProjectSaved();
            }
            return Task.FromResult(new LoadProjectReply());
        }

        public override Task<DownloadRedudancyProjectReply> DownloadRedudancyProject(DownloadRedudancyProjectRequest request, ServerCallContext context)
        {
            // Only sets a flag on RedundancyHelper. The download itself is carried out by whatever
            // reads that flag.
            RedundancyHelper.RequestRedundancyProject = true;
            return Task.FromResult(new DownloadRedudancyProjectReply());
        }

        public override Task<RequestRedundancyProjectReply> RequestRedundancyProject(RequestRedundancyProjectRequest request, ServerCallContext context)
        {
            // Only sets a flag. The project is sent by whatever reads NeedToSendRedundancyProject.
            RedundancyHelper.NeedToSendRedundancyProject = true;

            return Task.FromResult(new RequestRedundancyProjectReply());
        }
        #endregion        
        private string GetLocalIPAddress()
        {
            string localIP = "";

            IPHostEntry host = Dns.GetHostEntry(Dns.GetHostName());

            IPAddress[] addressList = host.AddressList;

            if (addressList.Length > 0)
            {
                localIP = addressList[addressList.Length - 1].ToString();
            }
            else
            {
                localIP = "127.0.0.1";
            }
            return localIP;
        }


        /// <summary>
        /// Each chunk starts with a two-byte big-endian payload length. A nonzero length appends
        /// the payload to _projectStream. A zero length ends the upload: the buffered zip is
        /// extracted over the project folder, then project info and settings are loaded and
        /// ProjectSaved is raised.
        /// </summary>
        private void SaveRedProjectZip(byte[] projectContent)
        {
            try
            {
                // The buffer is created on the first chunk and kept in a field across calls until
                // the end marker. Uploads running at the same time would share it.
                if (_projectStream == null)
                {
                    _projectStream = new MemoryStream();
                }

                // Example: first bytes 0x01 and 0x2C give 256 + 44 = 300, so bytes 2 to 301 are
                // appended. Each chunk therefore holds at most 65535 payload bytes.
                int size = projectContent[0] << 8;
                size += projectContent[1];

                if (size > 0)
                {
                    // Throws if the array is shorter than 2 + size. The outer catch turns that
                    // into an RpcException.
                    _projectStream.Write(projectContent, 2, size);
                }
                else
                {
                    _projectStream.Position = 0;

                    string projectDir = Paths.ProjectPath;

                    string projectFileLocation = projectDir;

                    // Removes one trailing separator, so "C:\P\" becomes "C:\P"; other values are
                    // used as they are.
                    if (projectFileLocation.EndsWith(Path.DirectorySeparatorChar.ToString()))
                    {
                        projectFileLocation = projectDir.Substring(0, projectDir.Length - Path.DirectorySeparatorChar.ToString().Length);
                    }
                    else
                    {
                        projectFileLocation = Paths.ProjectPath;
                    }

                    string projectPath = projectFileLocation;

                    string projsFileLocalPath = Path.Combine(projectPath, "svRedProject.zip");

                    #region ExtractZIPFiles

                    try
                    {
                        if (!Directory.Exists(projectPath))
                        {
                            Directory.CreateDirectory(projectPath);
                        }

                        // A leftover zip from an earlier attempt is removed before the new one is
                        // written.
                        if (File.Exists(projsFileLocalPath))
                        {
                            File.Delete(projsFileLocalPath);
                        }

                        using (var fileStream = new FileStream(projsFileLocalPath, FileMode.Create, FileAccess.ReadWrite))
                        {
                            _projectStream.WriteTo(fileStream);
                            fileStream.Close();
                        }

                        // Overwrite is true, so files in the zip replace existing ones. Files not
                        // in the zip stay in place.
                        ZipFile.ExtractToDirectory(projsFileLocalPath, projectPath, true);
                    }
                    catch (Exception ex)
                    {
                        RuntimeLogger.Log(ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.Error, new MessageData(string.Format(StringTable.RedundancyServer_ErrorExtractProject, Paths.ProjectPath, ex.Message), ex.Source));
                        // Rethrown after logging. The outer catch logs again and converts the
                        // error to an RpcException.
                        throw;
                    }
                    finally
                    {
                        // Runs on success and failure alike. The temporary zip is deleted and the
                        // field is cleared, so the next chunk starts a fresh buffer.
                        if (File.Exists(projsFileLocalPath))
                        {
                            File.Delete(projsFileLocalPath);
                        }

                        _projectStream.Close();
                        _projectStream.Dispose();
                        _projectStream = null;
                    }

                    #endregion

                    ProjectInfo info = new();

                    string projectInfoPath = Paths.ProjectPath + Path.DirectorySeparatorChar + "ProjectInfo" + Path.DirectorySeparatorChar + "ProjectInfo.proj";

                    info.Open(projectInfoPath);

                    Kernel.ProjectInfo.ProjectInfo.Info = info;

                    // A false result means a hash mismatch. It is only printed in red to the
                    // console, and loading continues.
                    bool hashMatch = ProjectSettingsHandler.initProjectSettings(Paths.Project);

                    if (!hashMatch)
                    {
                        string s = StringTable.Error_HashDoesntMatch_DlgMsg;
                        System.Console.ForegroundColor = ConsoleColor.DarkRed;
                        System.Console.WriteLine(s);
                        System.Console.ResetColor();
                    }

                    // ProjectSaved is raised last, after info and settings are in place.
                    RaiseProjectSaved();
                }
            }
            catch (Exception ex)
            {
                RuntimeLogger.Log(ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.Error, new MessageData(string.Format(StringTable.RedundancyServer_ErrorSaveProject, Paths.ProjectPath, ex.Message), ex.Source));
                // Every failure, including a bad chunk, reaches the client as StatusCode.Internal
                // carrying the exception message.
                throw new RpcException(new Status(StatusCode.Internal, ex.Message));
            }
        }

        #region Logger
        public override Task<SetLoggerPathReply> SetLoggerPath(SetLoggerPathRequest request, ServerCallContext context)
        {
            // Stored without validation.
            Paths.RedundancyLoggerPath = request.LoggerPath;
            return Task.FromResult(new SetLoggerPathReply());
        }

        #endregion

        #region Recipes
        /// <summary>
        /// Writes a whole recipe file in one call. Relative paths must stay inside the project
        /// folder, and absolute paths must match a recipe's data file. A rejection or any exception
        /// replies false.
        /// </summary>
        public override Task<UploadRecipeFileReply> UploadRecipeFile(UploadRecipeFileRequest request, ServerCallContext context)
        {
            bool hasUploaded = false;

            try
            {
                string recipeFilePath;

                if (request.IsRelativePath)
                {

                    // For example, "Recipes/r1.csv" becomes "<project>/Recipes/r1.csv", while a
                    // path climbing out with ".." is rejected.
                    recipeFilePath = Path.Combine(Paths.ProjectPath, request.FilePath);
                    if (!IsInsideFolder(Paths.ProjectPath, recipeFilePath))
                        return Task.FromResult(new UploadRecipeFileReply { HasUploaded = false });
                }
                else
                {
                    // The check below uses exact string equality on each recipe's resolved path,
                    // so a difference in letter case or separator style is rejected. Relative
                    // recipes are resolved with their Folder first.
                    recipeFilePath = request.FilePath;
                    // An absolute path is written only as the data file one of the project's recipes names.
                    if (!new RecipeEditor.RecipeEditor().LoadAllDocuments().OfType<RecipeEditor.RecipeDocument>().Any(recipe => (recipe.IsRelativePath ? Paths.GetPathAbsolutFromProjectPath(recipe.RecipePath, recipe.Folder) : recipe.RecipePath) == recipeFilePath))
                        return Task.FromResult(new UploadRecipeFileReply { HasUploaded = false });
                }

                string recipeDir = Path.GetDirectoryName(recipeFilePath);

                // Parent folders are created for both relative and absolute targets.
                if (!Directory.Exists(recipeDir))
                {
                    Directory.CreateDirectory(recipeDir);
                }

                if (Directory.Exists(recipeDir))
                {
                    // Any existing file is replaced entirely by the uploaded bytes.
                    if (File.Exists(recipeFilePath))
                    {
                        File.Delete(recipeFilePath);
                    }

                    byte[] localfileConteint = request.FileContent.ToByteArray();

                    using (FileStream localFileStream = new FileStream(recipeFilePath, FileMode.Create))
                    {
                        localFileStream.Write(localfileConteint, 0, localfileConteint.Length);
                    }
                    hasUploaded = true;
                }
                else
                {
                    hasUploaded = false;
                }
            }
            catch (Exception)
            {
                // Errors such as access denied or an invalid path reply false instead of failing
                // the call.
                hasUploaded = false;
            }

            return Task.FromResult(new UploadRecipeFileReply
            {
                HasUploaded = hasUploaded
            });
        }

        #endregion
    }
}
