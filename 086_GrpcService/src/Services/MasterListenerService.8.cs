using RecipeEditor.Utils;
using Kernel.Helpers;
using ConfigSuite.ProjectSettings;
using Google.Protobuf;
using Grpc.Core;
using GrpcProto.Protos;
using System;
using System.IO.Compression;
using System.Threading.Tasks;

namespace GrpcService.Services {
    public partial class MasterListenerService : MasterListener.MasterListenerBase {
        public override async Task DownloadRecipeFiles(DownloadRecipeFilesRequest request, IServerStreamWriter<DownloadRecipeFilesReply> responseStream, ServerCallContext context) {
            var recipesFile = RecipeUtil.GetRecipesFilesToSync();
            foreach (var file in recipesFile) {
                if (System.IO.File.Exists(file)) {
                    var bytes = System.IO.File.ReadAllBytes(file);
                    var path = file;
                    var isRelativePath = false;
                    if (file.StartsWith(Paths.ProjectPath)) {
                        isRelativePath = true;
                        path = file.Replace(Paths.ProjectPath, "");
                    }
                    await responseStream.WriteAsync(new DownloadRecipeFilesReply { Path = path, FileContent = ByteString.CopyFrom(bytes), IsRelativePath = isRelativePath });
                }

            }

        }
    }
}
