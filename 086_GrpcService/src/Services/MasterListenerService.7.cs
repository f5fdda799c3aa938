/*
 * Serves files from the project folders to a remote peer over gRPC streaming calls, for recipes,
 * history, alarms and events. The client-streaming recipe and history calls first read every
 * request message, then build the paths and check each one with IsWithinFolder before reading it,
 * and answer with at most one reply. The history stream calls send each file inside the redundancy
 * projects folder either whole or from a given byte position, and unpack compressed archives
 * before sending their contents. The alarm, event and recipe stream calls read each file fully
 * into memory and write one reply message per file.
 */
using AlarmsEditorLnx.Editors;
using DatabaseEditorLnx.Editors;
using DriverEditorLnx;
using EventsEditorLnx.Editors;
using Grpc.Core;
using GrpcProto.Protos;
using GrpcService.HelpersGrpc;
using HistoryEditorLnx.Editors;
using Kernel.Communications;
using Kernel.Editors;
using Kernel.Functions;
using Kernel.Records;
using Kernel.Tags;
using Kernel.History;
using RecipeEditorLnx;
using ServiceCommonTypes;
using SVFunctionLibrary.StructFunc;
using System.Security.Cryptography.X509Certificates;
using TagsGroupEditorLnx;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Primitives;
using Config;
using Microsoft.Extensions.Logging.Abstractions;
using System.Linq;
using ConfigPages;

namespace GrpcService.Services
{
    public partial class MasterListenerService : GrpcProto.Protos.MasterListener.MasterListenerBase
    {

        /// <summary>
        /// Gathers every recipe name sent by the client, then returns the file listing of each
        /// named recipe folder together in a single reply.
        /// </summary>
        public override async Task DownloadRecipeFiles(IAsyncStreamReader<DownloadRecipeFilesRequest> requestStream,
            IServerStreamWriter<DownloadRecipeFilesReply> responseStream, ServerCallContext context)
        {
            try
            {

                // The whole request stream is drained before any reply is built, so nothing is
                // written until the client completes its side.
                List<string> recipeNames = new List<string>();

                while (await requestStream.MoveNext())
                {
                    recipeNames.Add(requestStream.Current.RecipeName);
                }

                if (recipeNames != null && recipeNames.Count > 0)
                {
                    var reply = new DownloadRecipeFilesReply();

                    foreach (var item in recipeNames)
                    {
                        // The name is appended to PathRecipes with plain concatenation and no
                        // added separator, so the result depends on how PathRecipes ends.
                        string path = string.Concat(KernelGrpc.PathRecipes, item);

                        // Names that resolve outside PathRecipes, such as ones using "..", are
                        // skipped silently rather than failing the call.
                        if (!IsWithinFolder(KernelGrpc.PathRecipes, path))
                            continue;

                        FolderFiles folder = await GetFilesFolderAsync(path, KernelGrpc.tokenSource.Token);
                        if (folder != null)
                        {
                            reply.Folders.Add(folder.ConvertToProto());
                        }
                    }

                    // When no folder was found the call ends without writing any message, and the
                    // client gets an empty response stream.
                    if (reply.Folders.Count > 0)
                        await responseStream.WriteAsync(reply);
                }

            }
            catch (System.Exception e)
            {

            }

        }

        /// <summary>
        /// Like DownloadRecipeFiles, but each request names a recipe and one file in it, and the
        /// reply carries that file with its recipe name and server path.
        /// </summary>
        public override async Task DownloadRecipeFilesSingle(IAsyncStreamReader<DownloadRecipeFilesSingleRequest> requestStream,
         IServerStreamWriter<DownloadRecipeFilesSingleReply> responseStream, ServerCallContext context)
        {
            try
            {
                List<string> recipeNames = new List<string>();
                List<string> fileNames = new List<string>();

                // Every message adds one entry to both lists, so index i in recipeNames and
                // fileNames always belongs to the same request.
                while (await requestStream.MoveNext())
                {
                    recipeNames.Add(requestStream.Current.RecipeName);
                    fileNames.Add(requestStream.Current.FileName);
                }

                if (recipeNames != null && recipeNames.Count > 0)
                {
                    var reply = new DownloadRecipeFilesSingleReply();

                    for (int i = 0; i < recipeNames.Count; i++)
                    {
                        string path = string.Concat(KernelGrpc.PathRecipes, recipeNames[i], @"/", fileNames[i]);

                        if (!IsWithinFolder(KernelGrpc.PathRecipes, path))
                            continue;

                        FolderFiles? folder = await GetFilesFolderAsync(path, KernelGrpc.tokenSource.Token);
                        if (folder?.Files != null)
                        {
                            RecipeFileProto fileProto = new RecipeFileProto();
                            fileProto.RecipeName = recipeNames[i];
                            fileProto.PathOrign = path;
                            // Only the first entry of the returned listing is used; if Files is
                            // empty, the ?. chain gives null for File.
                            fileProto.File = folder?.Files.FirstOrDefault()?.ConvertToProto();
                            reply.Files.Add(fileProto);
                        }
                    }

                    if (reply.Files.Count > 0)
                        await responseStream.WriteAsync(reply);
                }

            }
            catch (System.Exception e)
            {

            }

        }

        /// <summary>
        /// Same flow as DownloadRecipeFilesSingle, but it resolves files under PathHistory and
        /// returns HistoryFileProto entries.
        /// </summary>
        public override async Task DownloadHistoryFilesSingle(IAsyncStreamReader<DownloadHistoryFilesSingleRequest> requestStream,
       IServerStreamWriter<DownloadHistoryFilesSingleReply> responseStream, ServerCallContext context)
        {
            try
            {
                List<string> historyNames = new List<string>();
                List<string> fileNames = new List<string>();

                while (await requestStream.MoveNext())
                {
                    historyNames.Add(requestStream.Current.HistoryName);
                    fileNames.Add(requestStream.Current.FileName);
                }

                if (historyNames != null && historyNames.Count > 0)
                {
                    var reply = new DownloadHistoryFilesSingleReply();

                    for (int i = 0; i < historyNames.Count; i++)
                    {
                        string path = string.Concat(KernelGrpc.PathHistory, historyNames[i], @"/", fileNames[i]);

                        if (!IsWithinFolder(KernelGrpc.PathHistory, path))
                            continue;

                        FolderFiles? folder = await GetFilesFolderAsync(path, KernelGrpc.tokenSource.Token);
                        if (folder?.Files != null)
                        {
                            HistoryFileProto fileProto = new HistoryFileProto();
                            fileProto.HistoryName = historyNames[i];
                            fileProto.PathOrign = path;
                            fileProto.File = folder?.Files.FirstOrDefault()?.ConvertToProto();
                            reply.Files.Add(fileProto);
                        }
                    }

                    if (reply.Files.Count > 0)
                        await responseStream.WriteAsync(reply);
                }

            }
            catch (System.Exception e)
            {

            }
        }

        /// <summary>
        /// Returns true when path resolves to basePath itself or to something below it, after both
        /// are made absolute, so ".." segments are judged by where they really lead.
        /// </summary>
        private static bool IsWithinFolder(string basePath, string path)
        {
            // An empty or null argument is treated as ".", which makes it the current working
            // directory.
            string root = Path.TrimEndingDirectorySeparator(Path.GetFullPath(string.IsNullOrEmpty(basePath) ? "." : basePath));
            string full = Path.TrimEndingDirectorySeparator(Path.GetFullPath(string.IsNullOrEmpty(path) ? "." : path));
            // The separator is appended so that a sibling such as /data/recipes2/a does not match
            // root /data/recipes; it is only skipped when root still ends in one, as a filesystem
            // root like "/" does after trimming.
            string prefix = Path.EndsInDirectorySeparator(root) ? root : root + Path.DirectorySeparatorChar;
            // The comparison is ordinal and case-sensitive, so a path that differs from the root
            // only in letter case is rejected; /data/recipes/../x resolves to /data/x and fails
            // the prefix test.
            return string.Equals(full, root, StringComparison.Ordinal)
                || full.StartsWith(prefix, StringComparison.Ordinal);
        }


		/// <inheritdoc/>
		public override async System.Threading.Tasks.Task DownloadParcialHistoryFilesStream(DownloadParcialHistoryFilesRequest request, Grpc.Core.IServerStreamWriter<DownloadParcialHistoryFilesReply> responseStream, Grpc.Core.ServerCallContext context)
		{
			// Each entry's Key is the full server path of a file to send; the loop index decides
			// which file is the last one, and that flag goes to the send helpers.
			var lstFilesToDown = request.HistoryFilesNames;
			for (int i = 0; i < lstFilesToDown.Count; i++)
			{
				var f = lstFilesToDown[i];
				// A file is sent only from the redundancy projects folder, where GetHistoryFilesNames lists them.
				if (!IsWithinFolder(Kernel.Helpers.RedundancyHelper.RedundancyProjectsPath, f.Key))
					continue;

				var historyHFNameWithoutExtension = System.IO.Path.GetFileNameWithoutExtension(f.Key);
				// The extension check ignores case because both sides are uppercased before they
				// are compared with the compressed extension.
				if (System.IO.Path.GetExtension(f.Key).ToUpper().Equals("." + Kernel.Helpers.Paths.CompressedExtension.ToUpper()))
				{
					// The archive is unpacked into a folder beside it named after the archive
					// without its extension, so /r/h/log1 with the compressed extension unpacks
					// into /r/h/log1.
					string dirOut = System.IO.Path.Combine(System.IO.Path.GetDirectoryName(f.Key), historyHFNameWithoutExtension);

					if (!(System.IO.Directory.Exists(dirOut)))
					{
						System.IO.Directory.CreateDirectory(dirOut);
					}

					if (!(System.IO.Directory.Exists(System.IO.Path.GetDirectoryName(f.Key))))
					{
						System.IO.Directory.CreateDirectory(System.IO.Path.GetDirectoryName(f.Key));
					}
					// A client that has already synced once passes its RedundancyPosition; a first
					// request starts from 0. The value goes to UnzipFile by ref and is not read
					// again afterwards.
					var currentFilePos = request.HasInitialized ? request.RedundancyPosition : 0;
					System.Collections.Generic.List<string> zipFilesRedundancyList = Kernel.Helpers.ZipHelper.UnzipFile(f.Key, filesToLock: null, dirOut, ref currentFilePos);

					foreach (var zipFileR in zipFilesRedundancyList)
					{
						// Each extracted file is sent whole, and every file taken from the final
						// archive carries the last-file flag, not only the final extracted one.
						await sendFileToStreamWithPosFullCtF4g3(responseStream, zipFileR, request.ChunkSize, i == (lstFilesToDown.Count - 1)).ConfigureAwait(false);
					}
				}
				else
				{
					// A first request gets the whole file; later requests receive only the bytes
					// past the position the client already holds.
					if (request.HasInitialized == false)
					{
						await sendFileToStreamWithPosFullCtF4g3(responseStream, f.Key, request.ChunkSize, i == (lstFilesToDown.Count - 1)).ConfigureAwait(false);
					}
					else
					{
						// The file stays locked for the whole partial send, and UnlockFileKept
						// below releases it; ReadWrite sharing allows other handles to keep
						// accessing it while it is read here.
						Kernel.Helpers.FileLockHelper.LockFileAndKeep(f.Key, System.IO.FileAccess.Read, System.IO.FileShare.ReadWrite);

						var positionToSeek = request.RedundancyPosition;

						var f2 = System.IO.File.OpenRead(f.Key);

						// With Length 1000 and position 600, bytes from 600 onward are sent; at
						// position 1000 or beyond there is nothing new, so an empty message still
						// tells the client about this file.
						if (f2.Length > positionToSeek)
						{
							// This helper takes the inverse flag, moreFilesToShare, which is true
							// for every file except the last.
							await HelpersGrpc.sendFileSteamPartialZeroCxfzvfdqzt(request.ChunkSize, responseStream, f.Key, positionToSeek, moreFilesToShare: i != (lstFilesToDown.Count - 1)).ConfigureAwait(false);
						}
						else
						{
							await responseStream.WriteAsync(HelpersGrpc.sendEmptyStream(i == (lstFilesToDown.Count - 1))).ConfigureAwait(false);
						}

						Kernel.Helpers.FileLockHelper.UnlockFileKept(f.Key);
					}
				}
			}
		}

		/// <inheritdoc/>
		public override async System.Threading.Tasks.Task DownloadHistoryFilesStream(DownloadHistoryFilesRequest request, Grpc.Core.IServerStreamWriter<DownloadHistoryFilesReply> responseStream, Grpc.Core.ServerCallContext context)
		{
			// Same as DownloadParcialHistoryFilesStream, except plain files are always sent whole;
			// RedundancyPosition is still passed into UnzipFile for archives once HasInitialized
			// is set. There is no try/catch here, so an exception ends the call.
			var lstFilesToDown = request.HistoryFilesNames;
			for (int i = 0; i < lstFilesToDown.Count; i++)
			{
				var f = lstFilesToDown[i];
				// A file is sent only from the redundancy projects folder, where GetHistoryFilesNames lists them.
				if (!IsWithinFolder(Kernel.Helpers.RedundancyHelper.RedundancyProjectsPath, f.Key))
					continue;

				var historyHFNameWithoutExtension = System.IO.Path.GetFileNameWithoutExtension(f.Key);
				if (System.IO.Path.GetExtension(f.Key).ToUpper().Equals("." + Kernel.Helpers.Paths.CompressedExtension.ToUpper()))
				{
					string dirOut = System.IO.Path.Combine(System.IO.Path.GetDirectoryName(f.Key), historyHFNameWithoutExtension);

					if (!(System.IO.Directory.Exists(dirOut)))
					{
						System.IO.Directory.CreateDirectory(dirOut);
					}

					if (!(System.IO.Directory.Exists(System.IO.Path.GetDirectoryName(f.Key))))
					{
						System.IO.Directory.CreateDirectory(System.IO.Path.GetDirectoryName(f.Key));
					}
					var currentFilePos = request.HasInitialized ? request.RedundancyPosition : 0;
					System.Collections.Generic.List<string> zipFilesRedundancyList = Kernel.Helpers.ZipHelper.UnzipFile(f.Key, filesToLock: null, dirOut, ref currentFilePos);

					foreach (var zipFileR in zipFilesRedundancyList)
					{
						await sendFileToStreamWithPosFullCtF4g3(responseStream, zipFileR, request.ChunkSize, i == (lstFilesToDown.Count - 1)).ConfigureAwait(false);
					}
				}
				else
				{
					// HasInitialized and RedundancyPosition are ignored for files that are not
					// compressed.
					await sendFileToStreamWithPosFullCtF4g3(responseStream, f.Key, request.ChunkSize, i == (lstFilesToDown.Count - 1)).ConfigureAwait(false);
				}
			}
		}

        /// <summary>
        /// Download Alarm Files
        /// </summary>
        /// <param name="request"></param>
        /// <param name="context"></param>
        /// <returns>Request Result</returns>
        public override async Task DownloadAlarmFilesStream(DownloadAlarmFilesRequest request, IServerStreamWriter<DownloadAlarmFilesReply> responseStream, ServerCallContext context)
        {
            try
            {
                // The request is not read; every file with the alarm history extension anywhere
                // under the project's Alarms folder, subfolders included, is sent.
                string projectPath = Paths.AppendProjectPath("Alarms");

                DirectoryInfo d = new DirectoryInfo(projectPath);

                List<string> filePaths = d.GetFiles("*." + AlarmHistItem.HistoryFileExtension, SearchOption.AllDirectories).Select(info => info.FullName).ToList();

                // A null context means nothing is sent at all.
                if (context != null)
                {

                    foreach (string filePath in filePaths)
                    {
                        // Failures are caught per file, so one unreadable file does not stop the
                        // files after it.
                        try
                        {
                            FileStream si = new FileStream(filePath, FileMode.Open);

                            long size = si.Length;

                            byte[] bytes = new byte[size];

                            // The file is read into a single array with one Read call, and its
                            // length is cast to int.
                            si.Read(bytes, 0, (int)size);
                            si.Close();
                            si.Dispose();

                            // Cancellation is checked after each file has been read; a cancelled
                            // call skips the write but the loop goes on to the remaining paths.
                            if (context != null && !context.CancellationToken.IsCancellationRequested)
                            {
                                // Only the bare file name is sent, so files with the same name in
                                // different subfolders reach the client with identical FileName
                                // values.
                                await responseStream.WriteAsync(new DownloadAlarmFilesReply
                                {
                                    FileContent = ByteString.CopyFrom(bytes),
                                    FileName = Path.GetFileName(filePath),
                                });
                            }
                        }
                        catch (Exception ex)
                        {
                        }
                    }
                }
            }
            catch (Exception e)
            {
            }
        }

        /// <summary>
        /// Download Event Files
        /// </summary>
        /// <param name="request"></param>
        /// <param name="context"></param>
        /// <returns>Request Result</returns>
        public override async Task DownloadEventFilesStream(DownloadEventFilesRequest request, IServerStreamWriter<DownloadEventFilesReply> responseStream, ServerCallContext context)
        {
            try
            {
                // The search uses the Alarms project folder, here with the EventItem history
                // extension instead of the alarm one.
                string projectPath = Paths.AppendProjectPath("Alarms");

                DirectoryInfo d = new DirectoryInfo(projectPath);

                List<string> filePaths = d.GetFiles("*." + EventItem.HistoryFileExtension, SearchOption.AllDirectories).Select(info => info.FullName).ToList();

                if (context != null)
                {

                    // Each file is handled as in DownloadAlarmFilesStream, with one message per
                    // file and failures caught per file.
                    foreach (string filePath in filePaths)
                    {
                        try
                        {
                            FileStream si = new FileStream(filePath, FileMode.Open);

                            long size = si.Length;

                            byte[] bytes = new byte[size];

                            si.Read(bytes, 0, (int)size);
                            si.Close();
                            si.Dispose();

                            if (context != null && !context.CancellationToken.IsCancellationRequested)
                            {
                                await responseStream.WriteAsync(new DownloadEventFilesReply
                                {
                                    FileContent = ByteString.CopyFrom(bytes),
                                    FileName = Path.GetFileName(filePath),
                                });
                            }
                        }
                        catch (Exception ex)
                        {
                        }
                    }
                }
            }
            catch (Exception e)
            {
            }
        }

        /// <summary>
        /// Download Recipe Files
        /// </summary>
        /// <param name="request"></param>
        /// <param name="context"></param>
        /// <returns>Request Result</returns>
        public override async Task DownloadRecipeFilesStream(DownloadRecipeFilesRequest request, IServerStreamWriter<DownloadRecipeFilesReply> responseStream, ServerCallContext context)
        {
            try
            {
                if (context != null)
                {
                    // The client supplies the full paths, and each one is checked on its own
                    // against the project's list of recipe files to sync.
                    foreach (string filePath in request.FilePaths.ToList())
                    {
                        try
                        {
                            // Only the data files of the project's recipes are sent.
                            if (File.Exists(filePath) && RecipeEditor.Utils.RecipeUtil.GetRecipesFilesToSync().Contains(filePath))
                            {
                                FileStream si = new FileStream(filePath, FileMode.Open);

                                long size = si.Length;

                                byte[] bytes = new byte[size];

                                si.Read(bytes, 0, (int)size);
                                si.Close();
                                si.Dispose();

                                string fileName;
                                bool isRelativePath;

                                if (request.IsRelativePath)
                                {
                                    isRelativePath = true;
                                    // The project path plus one character for the separator is
                                    // removed, so with ProjectPath /p the path /p/Recipes/r1/data
                                    // becomes Recipes/r1/data.
                                    fileName = filePath.Substring(Paths.ProjectPath.Length + 1);
                                }
                                else
                                {
                                    isRelativePath = false;
                                    // With IsRelativePath false the full server path is returned
                                    // unchanged.
                                    fileName = filePath;
                                }

                                // As in the alarm stream, a cancelled call skips the write but
                                // keeps looping over the remaining paths.
                                if (context != null && !context.CancellationToken.IsCancellationRequested)
                                {
                                    await responseStream.WriteAsync(new DownloadRecipeFilesReply
                                    {
                                        FileContent = ByteString.CopyFrom(bytes),
                                        FileName = fileName,
                                        IsRelativePath = isRelativePath,
                                    });
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                        }
                    }
                }
            }
            catch (Exception)
            { }
        }
    }


}
