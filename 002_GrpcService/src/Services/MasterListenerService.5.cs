/*
 * Serves a peer over gRPC. It streams event files and recipe files in 1 MiB chunks, and it
 * assembles a pushed project from length-prefixed messages and unpacks it. It also reports the
 * running project, redundancy and license settings, and records paths and request flags in the
 * static Paths and RedundancyHelper state. Event and recipe downloads pack each file as a two-byte
 * length header followed by its bytes, all into one memory buffer. SaveProject keeps the incoming
 * project in the shared field OKuIUYsUMC8 across calls, until a message with a zero length header
 * makes it extract and load the project. DownloadEventFilesStream sets that field to null.
 */
using ConfigSuite.ProjectSettings;
using Google.Protobuf;
using Google.Protobuf.WellKnownTypes;
using Grpc.Core;
using GrpcProto.Protos;
using Kernel.Helpers;
using System.IO;
using System.IO.Compression;
using System.Net;
using System.Net.Sockets;

namespace GrpcService.Services
{
    public partial class MasterListenerService : GrpcProto.Protos.MasterListener.MasterListenerBase
    {
        public override Task DownloadEventFilesStream(DownloadEventFilesRequest request, IServerStreamWriter<DownloadEventFilesReply> responseStream, ServerCallContext context)
        {
            // Drops the reference to any project buffer that SaveProject was filling, so its next
            // call calls KOlI7s7dALW and starts a new buffer.
            OKuIUYsUMC8 = null;

            // Every event file is packed here before anything is sent, so the whole set is held in
            // memory at once.
            MemoryStream writeStream = new MemoryStream();

            foreach (string path in Directory.GetFiles(Path.Combine(Kernel.Helpers.Paths.ProjectPath, "Events", "Files")))
            {
                if (path.Length > 0 && File.Exists(path))
                {
                    FileStream fileStream = File.OpenRead(path);

                    long size = fileStream.Length;
                    byte[] token = new byte[2];

                    // The header holds the size high byte first. For example, a 300-byte file
                    // gives 300 >> 8 = 1 and (byte)300 = 44, so the header is [1, 44].
                    token[0] = (byte)(size >> 8);
                    token[1] = (byte)size;

                    writeStream.Write(token);

                    while (size > 0)
                    {
                        // Copies at most int.MaxValue bytes per pass, because the buffers and
                        // Read/Write counts are int.
                        int i = size > int.MaxValue ? int.MaxValue : (int)size;

                        byte[] bytes = new byte[i];
                        fileStream.Read(bytes, 0, i);
                        writeStream.Write(bytes, 0, i);

                        size -= i;
                    }

                    fileStream.Close();
                    fileStream.Dispose();
                }
            }

            int maxTransferSize = 1024 * 1024;

            // The RedundancyEventLock is held for the whole send. Each write is awaited with
            // Wait() before the next chunk is read, so other holders of this lock are kept out
            // until the last chunk has gone.
            lock (Kernel.Helpers.RedundancyHelper.RedundancyEventLock)
            {
                long remainingBytes = writeStream.Length;

                writeStream.Position = 0;

                while (remainingBytes > 0)
                {
                    // Splits the buffer into chunks of up to 1 MiB. For example, 2.5 MiB goes out
                    // as 1 MiB, 1 MiB and 0.5 MiB. An empty folder gives a zero-length buffer, and
                    // no message is written.
                    int readBytes = (int)(remainingBytes > maxTransferSize ? maxTransferSize : remainingBytes);

                    byte[] chunk = new byte[readBytes];
                    writeStream.Read(chunk, 0, readBytes);

                    // FilesHash is computed from writeStream again for each chunk.
                    responseStream.WriteAsync(new DownloadEventFilesReply() { FilesZip = ByteString.CopyFrom(chunk), FilesHash = writeStream.GetHash() }).Wait();

                    remainingBytes -= readBytes;
                }
            }

            return Task.CompletedTask;
        }

        public override Task<GetRunningProjectInfoReply> GetRunningProjectInfo(GetRunningProjectInfoRequest request, ServerCallContext context)
        {
            // Reports an empty name while RedundancyHelper.MasterInfo is null.
            string projectName = "";
            if (Kernel.Helpers.RedundancyHelper.MasterInfo != null)
            {
                projectName = Kernel.Helpers.RedundancyHelper.MasterInfo.ProjInfo.ProjectName;
            }

            // A missing current project setting counts as not redundant.
            bool isRedundant = ConfigSuite.ProjectSettings.ProjectSettingsHandler.CurrentProjectSetting != null
                && ConfigSuite.ProjectSettings.ProjectSettingsHandler.CurrentProjectSetting.IsAppRedundant;

            GetRunningProjectInfoReply reply = new GetRunningProjectInfoReply() { IsAppRedundant = isRedundant, ProjectName = projectName };

            if (isRedundant)
            {
                // The server addresses, port and peer status are set only when redundancy is on.
                // Port is read through .Value, so it must hold a value in that case.
                reply.ServerIP1 = ProjectSettingsHandler.Server1;
                reply.ServerIP2 = ProjectSettingsHandler.Server2;
                reply.Port = ProjectSettingsHandler.Port.Value;
                reply.OtherServerStatus = (int)Kernel.Helpers.RedundancyHelper.OtherServerStatus;
            }

            return Task.FromResult(reply);
        }

        /// <summary>
        /// Gives the same name as GetRunningProjectInfo, without the redundancy fields.
        /// </summary>
        public override Task<GetRunningProjectNameReply> GetRunningProjectName(GetRunningProjectNameRequest request, ServerCallContext context)
        {
            string projectName = "";
            if (Kernel.Helpers.RedundancyHelper.MasterInfo != null)
            {
                projectName = Kernel.Helpers.RedundancyHelper.MasterInfo.ProjInfo.ProjectName;
            }
            return Task.FromResult(new GetRunningProjectNameReply() { ProjectName = projectName });
        }

        public override Task<SetProjectNameReply> SetProjectName(SetProjectNameRequest request, ServerCallContext context)
        {
            // The reply is empty whether or not the name was accepted.
            SetProjectName(request.ProjectName);

            return Task.FromResult(new SetProjectNameReply());
        }

        private void SetProjectName(string value)
        {
            // Builds <projects path>/<name>/<name>.prj. For example, "Plant" becomes <projects
            // path>/Plant/Plant.prj.
            string project = Path.Combine(RedundancyHelper.RedundancyProjectsPath, value + Path.DirectorySeparatorChar + value + ".prj");
            // Accepts the name only if the resolved full path starts with the resolved projects
            // folder plus a separator, ignoring case. Otherwise it returns without changing
            // Paths.Project or RedundancyLastProject.
            if (!Path.GetFullPath(project).StartsWith(Path.GetFullPath(RedundancyHelper.RedundancyProjectsPath).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar, StringComparison.OrdinalIgnoreCase))
                return;

            Paths.Project = project;
            RedundancyHelper.RedundancyLastProject = value;
        }

        public override Task<GetLastProjectReply> GetLastProject(GetLastProjectRequest request, ServerCallContext context)
        {
            return Task.FromResult(new GetLastProjectReply() { ProjectName = Kernel.Helpers.RedundancyHelper.RedundancyLastProject });
        }

        public override Task<SetProjectsPathReply> SetProjectsPath(SetProjectsPathRequest request, ServerCallContext context)
        {
            // Stored as received, with no check. SetProjectName later resolves names against this
            // folder.
            RedundancyHelper.RedundancyProjectsPath = request.ProjectsPath;

            return Task.FromResult(new SetProjectsPathReply());
        }

        public override Task<SaveProjectReply> SaveProject(SaveProjectRequest request, ServerCallContext context)
        {
            SaveProject(request.ProjectBytes.ToByteArray());

            return Task.FromResult(new SaveProjectReply());
        }

        /// <summary>
        /// Called once per received message. Messages with data append to OKuIUYsUMC8, and a
        /// message whose header is zero finishes the transfer.
        /// </summary>
        private void SaveProject(byte[] bytes)
        {
            try
            {
                // The first message after a reset calls KOlI7s7dALW and then creates the buffer.
                if (OKuIUYsUMC8 == null)
                {
                    KOlI7s7dALW();
                    OKuIUYsUMC8 = new MemoryStream();
                }

                // Reads the payload length high byte first. For example, bytes[0] = 1 and bytes[1]
                // = 44 give 300, and bytes 2 to 301 are appended. The array must hold at least len
                // + 2 bytes; otherwise Write throws, and the outer catch turns that into an
                // RpcException.
                int len = (bytes[0] << 8);
                len |= bytes[1];

                if (len > 0)
                {
                    OKuIUYsUMC8.Write(bytes, 2, len);
                }
                else
                {
                    // A zero length marks the end. The buffer is rewound, although WriteTo copies
                    // the whole buffer whatever its position.
                    OKuIUYsUMC8.Position = 0;

                    string separator = Path.DirectorySeparatorChar.ToString();
                    string path;

                    // Removes one trailing separator from the project path. For example,
                    // "C:\Proj\" becomes "C:\Proj".
                    if (Paths.ProjectPath.EndsWith(separator))
                    {
                        path = Paths.ProjectPath.Substring(0, Paths.ProjectPath.Length - separator.Length);
                    }
                    else
                    {
                        path = Paths.ProjectPath;
                    }

                    string projectZipPath = Path.Combine(path, "svRedProject.zip");

                    try
                    {
                        if (!Directory.Exists(path))
                        {
                            Directory.CreateDirectory(path);
                        }

                        if (File.Exists(projectZipPath))
                        {
                            File.Delete(projectZipPath);
                        }

                        using (FileStream fileZip = new FileStream(projectZipPath, FileMode.Create, FileAccess.ReadWrite))
                        {
                            OKuIUYsUMC8.WriteTo(fileZip);

                            fileZip.Close();
                        }

                        // Extracts over the project folder, with overwrite set to true so existing
                        // files are replaced.
                        ZipFile.ExtractToDirectory(projectZipPath, path, true);
                    }
                    catch (Exception e)
                    {
                        RuntimeLogger.Log(ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.Error, new Kernel.Messages.MessageData(string.Format(ConfigSuite.Internationalization.StringTable.RedundancyServer_ErrorExtractProject, Paths.ProjectPath, e.Message), e.Source));
                        // Rethrows after logging. The outer catch then logs a second message and
                        // converts the error to an RpcException.
                        throw;
                    }
                    finally
                    {
                        if (File.Exists(projectZipPath))
                            File.Delete(projectZipPath);

                        OKuIUYsUMC8.Close();
                        OKuIUYsUMC8.Dispose();
                        OKuIUYsUMC8 = null;
                    }

                    // Loads ProjectInfo/ProjectInfo.proj from the extracted folder and publishes
                    // it as ProjectInfo.Info.
                    Kernel.ProjectInfo.ProjectInfo info = new Kernel.ProjectInfo.ProjectInfo();
                    string filePath = Paths.ProjectPath + Path.DirectorySeparatorChar + "ProjectInfo" + Path.DirectorySeparatorChar + "ProjectInfo.proj";

                    info.Open(filePath);

                    Kernel.ProjectInfo.ProjectInfo.Info = info;

                    // If initProjectSettings returns false, a hash-mismatch dialog is shown, but
                    // processing still goes on to oxRI7MBY2N3.
                    if (!ProjectSettingsHandler.initProjectSettings(Paths.Project))
                    {
                        WPFHelpers.Dialogs.CustomMessageBox.Show(ConfigSuite.Internationalization.StringTable.Error_HashDoesntMatch_DlgMsg, ConfigSuite.Internationalization.StringTable.Error_HashDoesntMatch_DlgTitle, System.Windows.MessageBoxButton.OK);
                    }

                    oxRI7MBY2N3();
                }
            }
            catch (Exception e)
            {
                RuntimeLogger.Log(ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.Error, new Kernel.Messages.MessageData(string.Format(ConfigSuite.Internationalization.StringTable.RedundancyServer_ErrorSaveProject, Paths.ProjectPath, e.Message), e.Source));
                // Every failure reaches the client as StatusCode.Internal carrying the exception
                // message.
                throw new RpcException(new Status(StatusCode.Internal, e.Message));
            }
        }

        private string GetLocalIP()
        {
            var host = Dns.GetHostEntry(Dns.GetHostName());
            if (host.AddressList.Length > 0)
            {
                return host.AddressList[host.AddressList.Length - 1].ToString();
            }
            return "127.0.0.1";
        }

        public override Task<SetLoggerPathReply> SetLoggerPath(SetLoggerPathRequest request, ServerCallContext context)
        {
            // Stored as received.
            Paths.RedundancyLoggerPath = request.LoggerPath;

            return Task.FromResult(new SetLoggerPathReply());
        }

        public override Task<GrpcProto.Protos.DownloadRedudancyProjectReply> DownloadRedudancyProject(GrpcProto.Protos.DownloadRedudancyProjectRequest request, ServerCallContext context)
        {
            // Only sets the flag and returns an empty reply. Nothing is sent back in this call.
            Kernel.Helpers.RedundancyHelper.RequestRedundancyProject = true;
            return Task.FromResult(new DownloadRedudancyProjectReply() { });
        }

        public override Task<RequestRedundancyProjectReply> RequestRedundancyProject(RequestRedundancyProjectRequest request, ServerCallContext context)
        {
            // Only sets the flag and returns an empty reply.
            Kernel.Helpers.RedundancyHelper.NeedToSendRedundancyProject = true;
            return Task.FromResult(new RequestRedundancyProjectReply() { });
        }

        public override Task<UploadRecipeFileReply> UploadRecipeFile(UploadRecipeFileRequest request, ServerCallContext context)
        {
            UploadRecipeFileReply reply = new UploadRecipeFileReply();

            // A rejected path returns early with HasUploaded left unset. Any exception sets it to
            // false.
            bool success = true;

            try
            {
                string path;

                // A relative path is combined with the project path. An absolute path is used as
                // given.
                if (request.IsRelativePath)
                    path = Path.Combine(Paths.ProjectPath, request.FilePath);
                else
                    path = request.FilePath;

                // A relative path stays inside the project folder; an absolute one is written only as the data file one of the project's recipes names.
                if (request.IsRelativePath ? !IsInsideFolder(Paths.ProjectPath, path) : !new RecipeEditor.RecipeEditor().LoadAllDocuments().OfType<RecipeEditor.RecipeDocument>().Any(recipe => (recipe.IsRelativePath ? Paths.GetPathAbsolutFromProjectPath(recipe.RecipePath, recipe.Folder) : recipe.RecipePath) == path))
                    return Task.FromResult(reply);

                // Creates the missing folder. The second Exists check reports false if it still
                // does not exist.
                string directory = Path.GetDirectoryName(path);
                if (!Directory.Exists(directory))
                    Directory.CreateDirectory(directory);

                if (Directory.Exists(directory))
                {
                    if (File.Exists(path))
                    {
                        // Any existing file is deleted first, so the upload replaces it whole.
                        File.Delete(path);
                    }

                    byte[] bytes = request.FileContent.ToByteArray();

                    using (FileStream stream = new FileStream(path, FileMode.Create))
                    {
                        stream.Write(bytes, 0, bytes.Length);
                    }
                }
                else
                    success = false;
            }
            catch
            {
                success = false;
            }

            reply.HasUploaded = success;

            return Task.FromResult(reply);
        }

        public override async Task DownloadRecipeFilesStream(DownloadRecipeFilesRequest request, IServerStreamWriter<DownloadRecipeFilesReply> responseStream, ServerCallContext context)
        {
            MemoryStream writeStream = new MemoryStream();

            // Sends the files in Historian/Recipe. If that folder does not exist, the buffer stays
            // empty and no message is written.
            string directory = Path.Combine(Kernel.Helpers.Paths.ProjectPath, "Historian", "Recipe");

            if (Directory.Exists(directory))
            {
                foreach (string path in Directory.GetFiles(directory))
                {
                    if (path.Length > 0 && File.Exists(path))
                    {
                        FileStream fileStream = File.OpenRead(path);

                        long size = fileStream.Length;
                        byte[] token = new byte[2];

                        // Uses the same two-byte, high-byte-first header as the event download.
                        // For example, a 300-byte file gets the header [1, 44].
                        token[0] = (byte)(size >> 8);
                        token[1] = (byte)size;

                        writeStream.Write(token);

                        while (size > 0)
                        {
                            int i = size > int.MaxValue ? int.MaxValue : (int)size;

                            byte[] bytes = new byte[i];
                            fileStream.Read(bytes, 0, i);
                            writeStream.Write(bytes, 0, i);

                            size -= i;
                        }

                        fileStream.Close();
                        fileStream.Dispose();
                    }
                }
            }

            int maxTransferSize = 1024 * 1024; ;

            long remainingBytes = writeStream.Length;

            writeStream.Position = 0;

            // The hash is taken once, before sending, so every chunk carries the same FilesHash.
            string filesHash = writeStream.GetHash(); 

            while (remainingBytes > 0)
            {
                // Uses the same 1 MiB chunking as the event download. Here each write is awaited
                // instead of blocking, and no lock is taken.
                int readBytes = (int)(remainingBytes > maxTransferSize ? maxTransferSize : remainingBytes);

                byte[] chunk = new byte[readBytes];
                writeStream.Read(chunk, 0, readBytes);

                await responseStream.WriteAsync(new DownloadRecipeFilesReply() { FilesZip = ByteString.CopyFrom(chunk), FilesHash = filesHash });

                remainingBytes -= readBytes;
            }
        }

        public override Task<GetRedundancyLicenseInfoReply> GetRedundancyLicenseInfo(GetRedundancyLicenseInfoRequest request, ServerCallContext context)
        {
            // NumberOfClients is filled from LicenseInfo.NumberOfViewers, and the other fields map
            // by name.
            GetRedundancyLicenseInfoReply reply = new GetRedundancyLicenseInfoReply()
            {
                LicenseType = Kernel.ProjectInfo.LicenseInfo.LicenseType,
                LicenseVersion = Kernel.ProjectInfo.LicenseInfo.LicenseVersion,
                NumberOfTags = Kernel.ProjectInfo.LicenseInfo.NumberOfTags,
                NumberOfClients = Kernel.ProjectInfo.LicenseInfo.NumberOfViewers
            };

            return Task.FromResult(reply);
        }
    }
}
