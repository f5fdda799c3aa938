/*
 * Receives a project archive pushed in chunks, writes it to disk, unpacks it into the project
 * folder and reloads the project. It also stores a logger path, writes uploaded recipe files, and
 * streams alarm items back for a set of alarm files. The archiveStream field is shared across
 * calls to ReceiveProjectChunk, so chunks must arrive in order and end with a chunk whose length
 * prefix is zero. That final chunk triggers extraction, project loading and the saved event.
 */
using Google.Protobuf;
using GrpcProto.Protos;
using Kernel.Alarm;
using Kernel.Helpers;
using Kernel.ProjectInfo;
using Grpc.Core;
using ConfigSuite.Internationalization;
using ConfigSuite.ProjectSettings;
using System.IO.Compression;
using ProtoBuf;
using GrpcService.HelpersGrpc;
using SVFunctionLibrary;
using ConfigSuite;
using System.Runtime.CompilerServices;
using Google.Protobuf.Collections;
using System.Windows;
using WPFHelpers.Dialogs;

namespace GrpcService.Services
{
    public partial class MasterListenerService : MasterListener.MasterListenerBase
    {

        /// <summary>
        /// Each chunk starts with a two-byte big-endian length followed by that many payload bytes.
        /// A length of zero marks the end of the archive.
        /// </summary>
        private void ReceiveProjectChunk(byte[] content)
        {

            try
            {
                // The stream is created lazily on the first chunk after a finished or failed
                // archive, so one stream accumulates all chunks of one transfer.
                if (archiveStream == null)
                {
                    archiveStream = new MemoryStream();
                }
                int temp = 0;

                //Get size to read
                temp = content[0] << 8;
                // For example, bytes 0x01 and 0x2C give 256 + 44 = 300, so 300 bytes are appended
                // from index 2.
                temp |= content[1];

                if (temp > 0)
                {
                    archiveStream.Write(content, 2, temp);
                }
                else
                {

                    // Rewinding is needed before the buffer is copied out; WriteTo itself writes
                    // the whole buffer regardless of position.
                    archiveStream.Position = 0;

                    string k = Path.DirectorySeparatorChar.ToString();

                    string localProjectPath = Paths.ProjectPath;

                    if (localProjectPath.EndsWith(k))
                    {

                        // The trailing separator is stripped so the path is a plain directory name
                        // before Combine.
                        localProjectPath = localProjectPath.Substring(0, localProjectPath.Length - k.Length);
                    }

                    string parent = localProjectPath;

                    // The temporary zip is placed inside the same folder it is extracted into.
                    string zipPath = Path.Combine(parent, "svRedProject.zip");

                    try
                    {
                        if (!Directory.Exists(parent))
                        {
                            Directory.CreateDirectory(parent);
                        }
                        else
                        {
                            if (File.Exists(zipPath))
                            {
                                File.Delete(zipPath);
                            }
                        }


                        using FileStream fileStream = new FileStream(zipPath, FileMode.Create, FileAccess.ReadWrite);
                        archiveStream.WriteTo(fileStream);
                        fileStream.Close();
                        // The true argument overwrites existing project files with the archive's
                        // versions.
                        ZipFile.ExtractToDirectory(zipPath, parent, true);
                    }
                    catch (Exception ex)
                    {
                        RuntimeLogger.Log(LogLevel.MessageSeverity.Error, new Kernel.Messages.MessageData
                            (string.Format(StringTable.RedundancyServer_ErrorExtractProject,
                                    Paths.ProjectPath, ex.Message), ex.Source));
                        // Rethrowing hands the error to the outer catch, which logs again and
                        // turns it into an RpcException.
                        throw;
                    }
                    finally
                    {
                        // Cleanup runs on success and failure alike. It removes the temporary zip
                        // and clears the field so the next transfer starts with an empty stream.
                        if (File.Exists(zipPath))
                        {
                            File.Delete(zipPath);
                        }

                        archiveStream.Close();
                        archiveStream.Dispose();
                        archiveStream = null;
                    }

                    string projectToOpen = Paths.ProjectPath + Path.DirectorySeparatorChar + "ProjectInfo" + Path.DirectorySeparatorChar + "ProjectInfo.proj";

                    ProjectInfo projectInfo = new ProjectInfo();

                    projectInfo.Open(projectToOpen);

                    ProjectInfo.Info = projectInfo;

                    // If settings fail to initialise, the user is shown a dialog, but the saved
                    // event is still raised.
                    if (!ProjectSettingsHandler.initProjectSettings(Paths.Project))
                    {
                        CustomMessageBox.Show(StringTable.Error_HashDoesntMatch_DlgMsg, StringTable.Error_HashDoesntMatch_DlgTitle, MessageBoxButton.OK);

                    }

                    RaiseProjectSaved();

                }

            }
            catch (Exception ex)
            {
                RuntimeLogger.Log(LogLevel.MessageSeverity.Error, new Kernel.Messages.MessageData(
                     string.Format(StringTable.RedundancyServer_ErrorSaveProject,
                                   Paths.ProjectPath, ex.Message), ex.Source));
                // Any failure reaches the gRPC caller as an Internal status carrying the exception
                // message.
                throw new RpcException(new Status(StatusCode.Internal, ex.Message));
            }
        }
        public override Task<SetLoggerPathReply> SetLoggerPath(SetLoggerPathRequest request, ServerCallContext context)
        {

            Paths.RedundancyLoggerPath = request.LoggerPath;

            return Task.FromResult(new SetLoggerPathReply());
        }

        /// <summary>
        /// Returns HasUploaded false instead of throwing when the path is rejected or any I/O step
        /// fails.
        /// </summary>
        public override Task<UploadRecipeFileReply> UploadRecipeFile(UploadRecipeFileRequest request, ServerCallContext context)
        {

            bool hasUploaded = false;

            try
            {
                string path;

                if (request.IsRelativePath)
                {
                    // A relative path is resolved against the project folder and refused if
                    // IsInsideFolder does not accept it.
                    path = Path.Combine(Paths.ProjectPath, request.FilePath);
                    if (!IsInsideFolder(Paths.ProjectPath, path))
                        return Task.FromResult(new UploadRecipeFileReply { HasUploaded = false });
                }
                else
                {
                    path = request.FilePath;
                    // An absolute path is written only as the data file one of the project's recipes names.
                    if (!new RecipeEditor.RecipeEditor().LoadAllDocuments().OfType<RecipeEditor.RecipeDocument>().Any(recipe => (recipe.IsRelativePath ? Paths.GetPathAbsolutFromProjectPath(recipe.RecipePath, recipe.Folder) : recipe.RecipePath) == path))
                        return Task.FromResult(new UploadRecipeFileReply { HasUploaded = false });
                }

                string path1 = Path.GetDirectoryName(path);

                if (!Directory.Exists(path1))
                {
                    Directory.CreateDirectory(path1);
                }

                // This second check reports false if the directory still does not exist after the
                // create attempt.
                if (Directory.Exists(path1))
                {

                    // FileMode.Create already truncates an existing file, so the delete only
                    // matters if truncation is blocked for that file.
                    if (File.Exists(path))
                    {
                        File.Delete(path);
                    }

                    byte[] content = request.FileContent.ToByteArray();

                    using (FileStream fileStream = new FileStream(path, FileMode.Create))
                    {
                        fileStream.Write(content, 0, content.Length);
                    }

                    hasUploaded = true;
                }
                else
                {
                    hasUploaded = false;
                }
            }
            catch
            {
                hasUploaded = false;
            }

            return Task.FromResult(new UploadRecipeFileReply { HasUploaded = hasUploaded });

        }


        /// <summary>
        /// Replies with exactly one message, either empty or holding every discrepant alarm item
        /// keyed by file.
        /// </summary>
        public override async Task DownloadAlarmFilesStream(DownloadAlarmFilesRequest request,
           IServerStreamWriter<DownloadAlarmFilesReply> responseStream, ServerCallContext context)
        {
            DateTime? lastWriteTime = null;
            Dictionary<string, AlarmEngItem[]> filePairs = new Dictionary<string, AlarmEngItem[]>();

            List<string> xmlTosend = new List<string>();

            foreach (var item in request.AlarmFilesNames)

            {
                xmlTosend.Add(item.Key);

                // Each map value is read as DateTime ticks for that file's last write time.
                DateTime fileWriteTime = new DateTime(item.Value);

                // Keeps the earliest time, so the query window covers the stalest file. For
                // example, ticks for 09:00 and 08:30 leave 08:30.
                if (!lastWriteTime.HasValue || lastWriteTime.Value > fileWriteTime)
                {
                    lastWriteTime = fileWriteTime;
                }
            }

            // An empty AlarmFilesNames map leaves no start time, so a single empty reply is sent.
            if (!lastWriteTime.HasValue)
            {
                await responseStream.WriteAsync(new DownloadAlarmFilesReply());
                return;
            }

            // Alarms are queried from the earliest write time up to now, both in local time.
            Dictionary<string, List<AlarmEngItem>> items = QueryDiscrepantAlarms(xmlTosend, lastWriteTime.Value.ToLocalTime(), DateTime.Now.ToLocalTime());

            foreach (var item in items)
            {
                // Lists are turned into arrays because the protobuf conversion helper takes
                // arrays.
                filePairs.Add(item.Key, item.Value.ToArray());
            }

            MapField<string, AlarmItemsProto> fileInBytes = HelpersGrpc.ConvertProtobuf.ConvertToMapAlarmProto(filePairs);

           
            await responseStream.WriteAsync(new DownloadAlarmFilesReply
            {
                Items =
                {
                    fileInBytes
                }
            });

        }

    }
}
