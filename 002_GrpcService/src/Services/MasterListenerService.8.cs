/*
 * Streams every recipe file reported by RecipeUtil.GetRecipesFilesToSync to the caller, one
 * DownloadRecipeFilesReply per file that exists on disk, carrying its raw bytes. Paths under the
 * project folder are sent relative to it and flagged, so the receiver can rebase them.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading.Tasks;

using Google.Protobuf;
using Google.Protobuf.Collections;
using Grpc.Core;

using GrpcProto.Protos;
using RecipeEditor.Utils;

using static GrpcProto.Protos.MasterListener;

namespace GrpcService.Services
{
	public partial class MasterListenerService : MasterListenerBase
	{
		#region Public Methods
		#endregion
		#region Overrides
		public override async Task DownloadRecipeFiles(DownloadRecipeFilesRequest request, IServerStreamWriter<DownloadRecipeFilesReply> responseStream, ServerCallContext context)
		{
			List<string> files = new List<string>();
			try
			{
				// If this call throws, nothing is added, so the finally block loops over an empty
				// list and the exception still leaves the method.
				files.AddRange(RecipeUtil.GetRecipesFilesToSync());
			}
			finally
			{

				foreach (var item in files)
				{
					//read all bytes
					string filePath = item;
					string fp = "";
					bool isRelativePath = false;
					// Listed files that are missing at this moment are skipped silently rather
					// than failing the stream.
					if (File.Exists(filePath))
					{
						//trim
						var n = filePath.Replace(Kernel.Helpers.Paths.ProjectPath, "");
						fp = filePath;
						// With ProjectPath "C:\Proj" and file "C:\Proj\r\a.rpf", the reply path
						// becomes "\r\a.rpf" with IsRelativePath true; other paths go out
						// unchanged.
						if (filePath.StartsWith(Kernel.Helpers.Paths.ProjectPath))
						{
							isRelativePath = true;
							fp = n;
						}
						var content = File.ReadAllBytes(filePath);
						await responseStream.WriteAsync(new DownloadRecipeFilesReply() { Path = fp, FileContent = ByteString.CopyFrom(content), IsRelativePath = isRelativePath });
					}
				}
			}
		}
		#endregion
	}
}
