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

        public override async Task DownloadRecipeFiles(IAsyncStreamReader<DownloadRecipeFilesRequest> requestStream,
            IServerStreamWriter<DownloadRecipeFilesReply> responseStream, ServerCallContext context)
        {
            try
            {

                List<string> recipeNames = new List<string>();

                // The whole client stream is drained before any file is read, so all folders go
                // back in a single reply written once at the end.
                while (await requestStream.MoveNext())
                {
                    recipeNames.Add(requestStream.Current.RecipeName);
                }

                if (recipeNames != null && recipeNames.Count > 0)
                {
                    var reply = new DownloadRecipeFilesReply();

                    foreach (var item in recipeNames)
                    {
                        // No separator is inserted, so PathRecipes is expected to end with one;
                        // otherwise the recipe name is glued onto the last folder name.
                        string path = string.Concat(KernelGrpc.PathRecipes, item);

                        // Names come straight from the client; any name that resolves outside the
                        // recipes folder is skipped silently rather than failing the whole call.
                        if (!IsWithinFolder(KernelGrpc.PathRecipes, path))
                            continue;

                        FolderFiles folder = await GetFilesFolderAsync(path, KernelGrpc.tokenSource.Token);
                        if (folder != null)
                        {
                            reply.Folders.Add(folder.ConvertToProto());
                        }
                    }

                    // Nothing is written when no folder was found, so the client sees an empty
                    // response stream rather than an empty reply.
                    if (reply.Folders.Count > 0)
                        await responseStream.WriteAsync(reply);
                }

            }
            catch (System.Exception e)
            {

            }

        }

        public override async Task DownloadRecipeFilesSingle(IAsyncStreamReader<DownloadRecipeFilesSingleRequest> requestStream,
         IServerStreamWriter<DownloadRecipeFilesSingleReply> responseStream, ServerCallContext context)
        {
            try
            {
                List<string> recipeNames = new List<string>();
                List<string> fileNames = new List<string>();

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
                        // Each request carries a folder name and a file name; the two lists are
                        // filled together, so index i always pairs them.
                        string path = string.Concat(KernelGrpc.PathRecipes, recipeNames[i], @"/", fileNames[i]);

                        if (!IsWithinFolder(KernelGrpc.PathRecipes, path))
                            continue;

                        FolderFiles? folder = await GetFilesFolderAsync(path, KernelGrpc.tokenSource.Token);
                        if (folder?.Files != null)
                        {
                            RecipeFileProto fileProto = new RecipeFileProto();
                            fileProto.RecipeName = recipeNames[i];
                            fileProto.PathOrign = path;
                            // Only the first entry of the returned folder is sent, since the path
                            // names a single file.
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
                        // Same pairing as for recipes, but resolved and checked against the
                        // history folder instead.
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

        public override async Task DownloadHistoryFiles(DownloadHistoryFilesRequest request,
            IServerStreamWriter<DownloadHistoryFilesReply> responseStream, ServerCallContext context)
        {
            List<string> tagNames = new List<string>();
            DateTime? startDate = null;

            // The map key is a tag name and the value is a tick count; the oldest tick count
            // becomes the start of a single range shared by all tags. For example, ticks for 1
            // March and 5 March give one query from 1 March to now for both tags.
            foreach (var item in request.HistoryFilesNames)
            {
                tagNames.Add(item.Key);
                DateTime fileDate = new DateTime(item.Value);
                if (!startDate.HasValue || startDate.Value > fileDate)
                    startDate = fileDate;
            }

            // startDate is only set inside the loop, so an empty map leaves it null and .Value
            // throws here.
            Dictionary<string, List<HistoryItem>> donwloadHistorys = GetHistorys(tagNames,
                startDate.Value.ToLocalTime(), DateTime.Now.ToLocalTime());

            Dictionary<string, HistoryItem[]> donwloadFiles = new Dictionary<string, HistoryItem[]>();

            foreach (var item in donwloadHistorys)
            {
                // Lists are copied to arrays because the protobuf converter takes arrays.
                donwloadFiles.Add(item.Key, item.Value.ToArray());
            }

            var listHistoryProto = ConvertProtobuf.ConvertToMapHistoryProto(donwloadFiles);
            var reply = new DownloadHistoryFilesReply() { Items = { listHistoryProto } };
            await responseStream.WriteAsync(reply);
        }

        public override async Task DownloadParcialHistoryFiles(DownloadParcialHistoryFilesRequest request,
            IServerStreamWriter<DownloadParcialHistoryFilesReply> responseStream, ServerCallContext context)
        {
            // Start and end come from protobuf Timestamps, which are UTC, and are converted to
            // local time before the history lookup.
            Dictionary<string, List<HistoryItem>> donwloadHistorys = GetHistorys(request.TagNames.ToList(),
                request.StartDate.ToDateTime().ToLocalTime(), request.EndDate.ToDateTime().ToLocalTime());

            Dictionary<string, HistoryItem[]> donwloadFiles = new Dictionary<string, HistoryItem[]>();

            foreach (var item in donwloadHistorys)
            {
                donwloadFiles.Add(item.Key, item.Value.ToArray());
            }

            var listHistoryProto = ConvertProtobuf.ConvertToMapHistoryProto(donwloadFiles);
            var reply = new DownloadParcialHistoryFilesReply() { Items = { listHistoryProto } };
            await responseStream.WriteAsync(reply);
        }

        private static bool IsWithinFolder(string basePath, string path)
        {
            // Both paths go through GetFullPath, so ".." segments in a client-supplied name are
            // resolved before the prefix test; an empty base or path is treated as the current
            // directory.
            string root = Path.TrimEndingDirectorySeparator(Path.GetFullPath(string.IsNullOrEmpty(basePath) ? "." : basePath));
            string full = Path.TrimEndingDirectorySeparator(Path.GetFullPath(string.IsNullOrEmpty(path) ? "." : path));
            // Path.EndsInDirectorySeparator is only true here for a filesystem root such as "/",
            // which TrimEndingDirectorySeparator leaves intact; adding another separator would
            // make the prefix "//" and reject everything.
            string prefix = Path.EndsInDirectorySeparator(root) ? root : root + Path.DirectorySeparatorChar;
            // Accepts the root itself or anything under it. The separator appended to the prefix
            // stops a sibling such as "RecipesX" from matching base "Recipes". Comparison is
            // ordinal, so case differences count as outside even on case-insensitive file systems.
            return string.Equals(full, root, StringComparison.Ordinal)
                || full.StartsWith(prefix, StringComparison.Ordinal);
        }

    }


}
