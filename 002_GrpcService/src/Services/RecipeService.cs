/*
 * Exposes recipe save, load, creation, removal, tag and listing operations over gRPC by handing
 * each request's fields to RecipeUtil and wrapping the outcome in the matching reply. Save,
 * SaveEx, Load, LoadEx and GetRecipeHeader add no error handling, so any exception leaves the
 * call. The Sync variants report success as a bool, and on Linux raise NotImplementedException on
 * purpose so their own catch hands it to LinuxHelper and replies false. CreateRecipe and
 * RemoveRecipe log failures and reply false. The tag methods log and then fail the call with
 * StatusCode.Internal, while GetRecipeNames logs and replies with an empty list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

using Grpc.Core;
using Microsoft.Extensions.Logging;

using GrpcProto.Protos;
using RecipeEditor.Utils;
using System.Runtime.InteropServices;
using Kernel.Helpers;
using Messages = Kernel.Messages;
using ProjectSettings = ConfigSuite.ProjectSettings;

using static GrpcProto.Protos.Recipes;
using RecipeEditor;

namespace GrpcService.Services
{
	public class RecipeService : RecipesBase
	{
		#region Public Constructor
		/// <summary>
		/// Keeps the supplied logger; errors in the methods below are reported through
		/// RuntimeLogger instead.
		/// </summary>
		public RecipeService(ILogger<RecipeService> logger)
		{
			_logger = logger;
		}
		#endregion
		#region Private Fields
		readonly ILogger<RecipeService> _logger;
		#endregion
		#region Overrides
		/// <summary>
		/// Replies with an empty message once RecipeUtil.Save returns; the reply says nothing about
		/// whether the save succeeded.
		/// </summary>
		public override Task<SaveReply> Save(SaveRequest request, ServerCallContext context)
		{
			RecipeUtil.Save(request.Recipe);
			return Task.FromResult(new SaveReply());
		}
		/// <summary>
		/// Same as Save, but with an explicit path taken from the request.
		/// </summary>
		public override Task<SaveExReply> SaveEx(SaveExRequest request, ServerCallContext context)
		{
			RecipeUtil.Save(request.Recipe, request.Path);
			return Task.FromResult(new SaveExReply());
		}
		public override Task<LoadReply> Load(LoadRequest request, ServerCallContext context)
		{
			RecipeUtil.Load(request.Recipe);
			return Task.FromResult(new LoadReply());
		}
		public override Task<LoadExReply> LoadEx(LoadExRequest request, ServerCallContext context)
		{
			RecipeUtil.Load(request.Recipe, request.Path);
			return Task.FromResult(new LoadExReply());
		}
		/// <summary>
		/// Only NotImplementedException is caught here, so any other exception from SaveAndWait
		/// leaves the call, unlike SaveExSync and the load variants.
		/// </summary>
		public override Task<SaveSyncReply> SaveSync(SaveSyncRequest request, ServerCallContext context)
		{
			bool hasSaved = false;
			try
			{
				// Throwing inside the try routes the Linux case into the catch below, so every
				// Linux call replies HasSaved false.
				if (RuntimeInformation.IsOSPlatform(OSPlatform.Linux))
				{
					throw new NotImplementedException();
				}
				// SaveAndWait returns whether the save finished, and that value goes into the
				// reply as HasSaved.
				hasSaved = RecipeUtil.SaveAndWait(request.Recipe);
			}
			catch (NotImplementedException)
			{
				hasSaved = false;
				LinuxHelper.HandleLinuxNotImplementedException("SVRecipe.SaveSync()");
			}
			return Task.FromResult(new SaveSyncReply() { HasSaved = hasSaved });
		}
		public override Task<SaveExSyncReply> SaveExSync(SaveExSyncRequest request, ServerCallContext context)
		{
			bool hasSaved = false;
			try
			{
				if (RuntimeInformation.IsOSPlatform(OSPlatform.Linux))
				{
					throw new NotImplementedException();
				}
				hasSaved = RecipeUtil.SaveAndWait(request.Recipe, request.Path);
			}
			catch (NotImplementedException)
			{
				LinuxHelper.HandleLinuxNotImplementedException("SVRecipe.SaveExSync()");
				hasSaved = false;
			}
			catch (Exception ex)
			{
				// Any other failure is logged with Recipe as its source, and the client receives
				// HasSaved false instead of an error status.
				RuntimeLogger.Log(ProjectSettings.LogLevel.MessageSeverity.Error, Messages.RuntimeSource.Recipe, ex);
				hasSaved = false;
			}

			return Task.FromResult(new SaveExSyncReply() { HasSaved = hasSaved });
		}
		public override Task<LoadSyncReply> LoadSync(LoadSyncRequest request, ServerCallContext context)
		{
			bool hasLoaded = false;
			try
			{
				// Same Linux routing as SaveSync, so HasLoaded is false on that platform.
				if (RuntimeInformation.IsOSPlatform(OSPlatform.Linux))
				{
					throw new NotImplementedException();
				}
				hasLoaded = RecipeUtil.LoadSync(request.Recipe);
			}
			catch (NotImplementedException)
			{
				LinuxHelper.HandleLinuxNotImplementedException("SVRecipe.LoadSync()");
				hasLoaded = false;
			}
			catch (Exception ex)
			{
				RuntimeLogger.Log(ProjectSettings.LogLevel.MessageSeverity.Error, Messages.RuntimeSource.Recipe, ex);
				hasLoaded = false;
			}
			return Task.FromResult(new LoadSyncReply() { HasLoaded = hasLoaded });
		}
		public override Task<LoadExSyncReply> LoadExSync(LoadExSyncRequest request, ServerCallContext context)
		{
			bool hasLoaded = false;
			try
			{
				if (RuntimeInformation.IsOSPlatform(OSPlatform.Linux))
				{
					throw new NotImplementedException();
				}
				// The path-specific load goes through RecipeUtil.LoadExSync rather than an
				// overload of LoadSync.
				hasLoaded = RecipeUtil.LoadExSync(request.Recipe, request.Path);
			}
			catch (NotImplementedException)
			{
				LinuxHelper.HandleLinuxNotImplementedException("SVRecipe.LoadExSync()");
				hasLoaded = false;
			}
			catch (Exception ex)
			{
				RuntimeLogger.Log(ProjectSettings.LogLevel.MessageSeverity.Error, Messages.RuntimeSource.Recipe, ex);
				hasLoaded = false;
			}

			return Task.FromResult(new LoadExSyncReply() { HasLoaded = hasLoaded });
		}
		public override Task<CreateRecipeReply> CreateRecipe(CreateRecipeRequest request, ServerCallContext context)
		{
			bool result;
			try
			{
				// The proto enum is mapped by its value's name, so a name absent from
				// RecipeSaveMode makes Enum.Parse throw, and the catch below turns that into
				// HasCreated false.
				var enumVal = (RecipeSaveMode)Enum.Parse(typeof(RecipeSaveMode), request.SaveMode.ToString());
				// Tags are copied out of the repeated field into an array before being passed on.
				result = RecipeUtil.CreateRecipe(request.RecipeName, request.RpfPath, enumVal, request.Tags.ToArray(), request.IsRelativePath);
			}
			catch (Exception ex)
			{
				RuntimeLogger.Log(ProjectSettings.LogLevel.MessageSeverity.Error, Messages.RuntimeSource.Recipe, ex);
				result = false;
			}
			return Task.FromResult(new CreateRecipeReply() { HasCreated = result });
		}
		public override Task<RemoveRecipeReply> RemoveRecipe(RemoveRecipeRequest request, ServerCallContext context)
		{
			bool result;
			try
			{
				// RecipeUtil's own bool becomes HasRemoved, and an exception counts as not
				// removed.
				result = RecipeUtil.RemoveRecipe(request.RecipeName);
			}
			catch (Exception ex)
			{
				RuntimeLogger.Log(ProjectSettings.LogLevel.MessageSeverity.Error, Messages.RuntimeSource.Recipe, ex);
				result = false;
			}
			return Task.FromResult(new RemoveRecipeReply() { HasRemoved = result });
		}
		public override Task<GetRecipeTagsReply> GetRecipeTags(GetRecipeTagsRequest request, ServerCallContext context)
		{
			List<string> resultList = new List<string>();
			try
			{
				resultList = RecipeUtil.GetRecipeTags(request.RecipeName);
			}
			catch (Exception ex)
			{
				RuntimeLogger.Log(ProjectSettings.LogLevel.MessageSeverity.Error, Messages.RuntimeSource.Recipe, ex);
				// Unlike CreateRecipe, a failure here fails the call with status Internal and the
				// exception message, so the client gets an RpcException rather than an empty tag
				// list.
				throw new RpcException(new Status(StatusCode.Internal, ex.Message));
			}
			GetRecipeTagsReply result = new GetRecipeTagsReply()
			{
				Tags = { resultList }
			};

			return Task.FromResult(result);
		}
		public override Task<AppendTagsToRecipeReply> AppendTagsToRecipe(AppendTagsToRecipeRequest request, ServerCallContext context)
		{
			try
			{
				// The repeated field is copied into a new List before RecipeUtil receives it, and
				// the same is done for remove and replace.
				RecipeUtil.AppendTagsToRecipe(request.RecipeName, new List<string>(request.Tags));
			}
			catch (Exception ex)
			{
				RuntimeLogger.Log(ProjectSettings.LogLevel.MessageSeverity.Error, Messages.RuntimeSource.Recipe, ex);
				throw new RpcException(new Status(StatusCode.Internal, ex.Message));
			}

			return Task.FromResult(new AppendTagsToRecipeReply());
		}
		public override Task<RemoveTagsFromRecipeReply> RemoveTagsFromRecipe(RemoveTagsFromRecipeRequest request, ServerCallContext context)
		{
			try
			{
				RecipeUtil.RemoveTagsFromRecipe(request.RecipeName, new List<string>(request.Tags));
			}
			catch (Exception ex)
			{
				RuntimeLogger.Log(ProjectSettings.LogLevel.MessageSeverity.Error, Messages.RuntimeSource.Recipe, ex);
				throw new RpcException(new Status(StatusCode.Internal, ex.Message));
			}

			return Task.FromResult(new RemoveTagsFromRecipeReply());
		}
		public override Task<ReplaceTagsFromRecipeReply> ReplaceTagsFromRecipe(ReplaceTagsFromRecipeRequest request, ServerCallContext context)
		{
			try
			{
				RecipeUtil.ReplaceTagsFromRecipe(request.RecipeName, new List<string>(request.Tags));
			}
			catch (Exception ex)
			{
				RuntimeLogger.Log(ProjectSettings.LogLevel.MessageSeverity.Error, Messages.RuntimeSource.Recipe, ex);
				throw new RpcException(new Status(StatusCode.Internal, ex.Message));
			}
			return Task.FromResult(new ReplaceTagsFromRecipeReply());
		}
		public override Task<GetRecipeNamesReply> GetRecipeNames(GetRecipeNamesRequest request, ServerCallContext context)
		{
			List<string> resultList = new List<string>();
			try
			{
				resultList = RecipeUtil.GetRecipeNames(request.FolderName);
			}
			catch (Exception ex)
			{
				// The error is only logged, so the reply carries the empty list created above.
				RuntimeLogger.Log(ProjectSettings.LogLevel.MessageSeverity.Error, Messages.RuntimeSource.Recipe, ex);
			}
			GetRecipeNamesReply result = new GetRecipeNamesReply()
			{
				Names = { resultList }
			};

			return Task.FromResult(result);

		}
		public override Task<GetRecipeHeaderReply> GetRecipeHeader(GetRecipeHeaderRequest request, ServerCallContext context)
		{
			// There is no try here, so an exception from GetRecipeHeader leaves the call unlogged.
			List<string> resultList = RecipeUtil.GetRecipeHeader(request.RecipeName);

			GetRecipeHeaderReply result = new GetRecipeHeaderReply()
			{
				HeaderRecipe = { resultList }
			};

			return Task.FromResult(result);
		}
		#endregion
	}
}
