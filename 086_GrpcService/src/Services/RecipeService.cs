/*
 * Serves the gRPC Recipes contract by turning each request into a call on RecipeUtil and wrapping
 * the outcome in the matching reply message. Save, SaveEx, Load and LoadEx pass their arguments
 * straight through and catch nothing, so an exception from RecipeUtil reaches the gRPC runtime. On
 * Linux the four Sync variants raise NotImplementedException, hand it to LinuxHelper with a method
 * label and reply with a false flag. CreateRecipe, RemoveRecipe and GetRecipeNames log failures
 * through RuntimeLogger and answer with a fallback value. The tag calls log the failure and then
 * rethrow it as an Internal RpcException.
 */
using RecipeEditor;
using RecipeEditor.Utils;
using Kernel.Helpers;

using ConfigSuite.ProjectSettings;
using LogLevel = ConfigSuite.ProjectSettings.LogLevel;
using Google.Protobuf;
using Grpc.Core;
using GrpcProto.Protos;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading.Tasks;
using static System.Runtime.InteropServices.RuntimeInformation;
using static Kernel.Helpers.LinuxHelper;


namespace GrpcService.Services {
    /// <summary>
    /// Holds no state of its own besides the injected logger, so each call depends only on its
    /// request and on RecipeUtil.
    /// </summary>
    public class RecipeService : Recipes.RecipesBase {
        private readonly Microsoft.Extensions.Logging.ILogger<RecipeService> _logger;
        public RecipeService(Microsoft.Extensions.Logging.ILogger<RecipeService> logger) {
            _logger = logger;
        }

        /// <summary>
        /// Uses the one-argument RecipeUtil.Save and returns an empty reply, which only tells the
        /// client that no exception occurred.
        /// </summary>
        public override Task<SaveReply> Save(SaveRequest request, ServerCallContext context) {
            RecipeUtil.Save(request.Recipe);
            return Task.FromResult(new SaveReply());
        }

        /// <summary>
        /// Same as Save, but the request's Path goes to the two-argument overload.
        /// </summary>
        public override Task<SaveExReply> SaveEx(SaveExRequest request, ServerCallContext context) {
            RecipeUtil.Save(request.Recipe, request.Path);
            return Task.FromResult(new SaveExReply());
        }

        /// <summary>
        /// Uses the one-argument RecipeUtil.Load; the reply carries no data, so any loaded result
        /// stays on the server side.
        /// </summary>
        public override Task<LoadReply> Load(LoadRequest request, ServerCallContext context) {
            RecipeUtil.Load(request.Recipe);
            return Task.FromResult(new LoadReply());
        }

        /// <summary>
        /// Same as Load, but the request's Path goes to the two-argument overload.
        /// </summary>
        public override Task<LoadExReply> LoadEx(LoadExRequest request, ServerCallContext context) {
            RecipeUtil.Load(request.Recipe, request.Path);
            return Task.FromResult(new LoadExReply());
        }

        public override Task<SaveSyncReply> SaveSync(SaveSyncRequest request, ServerCallContext context) {
            // The reply flag starts false, and the Linux branch below keeps it false.
            bool hasSaved = false;
            try {
                // Throwing here sends the Linux case into the catch below, where LinuxHelper
                // receives a label naming the unsupported call.
                if (IsOSPlatform(OSPlatform.Linux)) {
                    throw new NotImplementedException();
                }
            } catch (NotImplementedException) {
                hasSaved = false;
                LinuxHelper.HandleLinuxNotImplementedException("SVRecipe.SaveSync()");
            }
            return Task.FromResult(new SaveSyncReply { HasSaved = hasSaved });
        }

        public override Task<SaveExSyncReply> SaveExSync(SaveExSyncRequest request, ServerCallContext context) {
            bool hasSaved = false;
            try {
                if (IsOSPlatform(OSPlatform.Linux)) {
                    throw new NotImplementedException();
                }
            } catch (NotImplementedException) {
                LinuxHelper.HandleLinuxNotImplementedException("SVRecipe.SaveExSync()");
                hasSaved = false;
            } catch (Exception ex) {
                RuntimeLogger.Log(LogLevel.MessageSeverity.Error, Kernel.Messages.RuntimeSource.Recipe, ex);
                hasSaved = false;
            }
            return Task.FromResult(new SaveExSyncReply { HasSaved = hasSaved });
        }

        public override Task<LoadSyncReply> LoadSync(LoadSyncRequest request, ServerCallContext context) {
            bool hasLoaded = false;
            try {
                if (IsOSPlatform(OSPlatform.Linux)) {
                    throw new NotImplementedException();
                }
            } catch (NotImplementedException) {
                LinuxHelper.HandleLinuxNotImplementedException("SVRecipe.LoadSync()");
                hasLoaded = false;
            } catch (Exception ex) {
                RuntimeLogger.Log(LogLevel.MessageSeverity.Error, Kernel.Messages.RuntimeSource.Recipe, ex);
                hasLoaded = false;
            }
            return Task.FromResult(new LoadSyncReply { HasLoaded = hasLoaded });
        }

        public override Task<LoadExSyncReply> LoadExSync(LoadExSyncRequest request, ServerCallContext context) {
            bool hasLoaded = false;
            try {
                if (IsOSPlatform(OSPlatform.Linux)) {
                    throw new NotImplementedException();
                }
            } catch (NotImplementedException) {
                LinuxHelper.HandleLinuxNotImplementedException("SVRecipe.LoadExSync()");
                hasLoaded = false;
            } catch (Exception ex) {
                RuntimeLogger.Log(LogLevel.MessageSeverity.Error, Kernel.Messages.RuntimeSource.Recipe, ex);
                hasLoaded = false;
            }
            return Task.FromResult(new LoadExSyncReply { HasLoaded = hasLoaded });
        }

        public override Task<CreateRecipeReply> CreateRecipe(CreateRecipeRequest request, ServerCallContext context) {
            bool hasCreated;
            try {
                // Converts the proto enum to RecipeSaveMode by member name through its string
                // form, so the two enums must share names. A name with no match makes Enum.Parse
                // throw, and the catch turns that into HasCreated false.
                var saveMode = (RecipeSaveMode)Enum.Parse(typeof(RecipeSaveMode), request.SaveMode.ToString());
                // The repeated Tags field is copied into an array, and RecipeName, RpfPath and
                // IsRelativePath go through unchanged; the boolean result becomes the reply flag.
                hasCreated = RecipeUtil.CreateRecipe(request.RecipeName, request.RpfPath, saveMode, request.Tags.ToArray(), request.IsRelativePath);
            } catch (Exception ex) {
                RuntimeLogger.Log(LogLevel.MessageSeverity.Error, Kernel.Messages.RuntimeSource.Recipe, ex);
                hasCreated = false;
            }

            return Task.FromResult(new CreateRecipeReply { HasCreated = hasCreated });
        }

        public override Task<RemoveRecipeReply> RemoveRecipe(RemoveRecipeRequest request, ServerCallContext context) {
            bool hasRemoved;
            try {
                // The reply reports RecipeUtil's own boolean; an exception is logged and also
                // answered with false.
                hasRemoved = RecipeUtil.RemoveRecipe(request.RecipeName);
            } catch (Exception ex) {
                RuntimeLogger.Log(LogLevel.MessageSeverity.Error, Kernel.Messages.RuntimeSource.Recipe, ex);
                hasRemoved = false;
            }

            return Task.FromResult(new RemoveRecipeReply { HasRemoved = hasRemoved });
        }

        public override Task<GetRecipeTagsReply> GetRecipeTags(GetRecipeTagsRequest request, ServerCallContext context) {
            var recipeTags = new List<string>();
            try {
                recipeTags = RecipeUtil.GetRecipeTags(request.RecipeName);
            } catch (Exception ex) {

                RuntimeLogger.Log(LogLevel.MessageSeverity.Error, Kernel.Messages.RuntimeSource.Recipe, ex);
                // Unlike create and remove, a tag failure reaches the client as
                // StatusCode.Internal carrying the exception message, after it has been logged.
                throw new RpcException(new Status(StatusCode.Internal, ex.Message));
            }

            // Collection-initializer syntax adds each tag to the reply's repeated Tags field,
            // because protobuf repeated fields have no setter.
            return Task.FromResult(new GetRecipeTagsReply { Tags = { recipeTags } });
        }

        public override Task<AppendTagsToRecipeReply> AppendTagsToRecipe(AppendTagsToRecipeRequest request, ServerCallContext context) {
            try {
                // A new List copy of the request's tags is passed; errors are logged and rethrown
                // as Internal, as in GetRecipeTags.
                RecipeUtil.AppendTagsToRecipe(request.RecipeName, new List<string>(request.Tags));
            } catch (Exception ex) {

                RuntimeLogger.Log(LogLevel.MessageSeverity.Error, Kernel.Messages.RuntimeSource.Recipe, ex);
                throw new RpcException(new Status(StatusCode.Internal, ex.Message));
            }

            return Task.FromResult(new AppendTagsToRecipeReply());
        }

        public override Task<RemoveTagsFromRecipeReply> RemoveTagsFromRecipe(RemoveTagsFromRecipeRequest request, ServerCallContext context) {
            try {
                // Same copy-and-rethrow pattern as AppendTagsToRecipe, with RecipeUtil removing
                // the listed tags.
                RecipeUtil.RemoveTagsFromRecipe(request.RecipeName, new List<string>(request.Tags));
            } catch (Exception ex) {

                RuntimeLogger.Log(LogLevel.MessageSeverity.Error, Kernel.Messages.RuntimeSource.Recipe, ex);
                throw new RpcException(new Status(StatusCode.Internal, ex.Message));
            }

            return Task.FromResult(new RemoveTagsFromRecipeReply());
        }

        public override Task<ReplaceTagsFromRecipeReply> ReplaceTagsFromRecipe(ReplaceTagsFromRecipeRequest request, ServerCallContext context) {
            try {
                // Same copy-and-rethrow pattern, with RecipeUtil replacing the recipe's tags with
                // the given list.
                RecipeUtil.ReplaceTagsFromRecipe(request.RecipeName, new List<string>(request.Tags));
            } catch (Exception ex) {

                RuntimeLogger.Log(LogLevel.MessageSeverity.Error, Kernel.Messages.RuntimeSource.Recipe, ex);
                throw new RpcException(new Status(StatusCode.Internal, ex.Message));
            }

            return Task.FromResult(new ReplaceTagsFromRecipeReply());
        }

        public override Task<GetRecipeNamesReply> GetRecipeNames(GetRecipeNamesRequest request, ServerCallContext context) {
            // Stays empty if RecipeUtil throws, so a failed lookup answers with zero names instead
            // of an error; the exception is only logged.
            var names = new List<string>();
            try {
                names = RecipeUtil.GetRecipeNames(request.FolderName);
            } catch (Exception ex) {

                RuntimeLogger.Log(LogLevel.MessageSeverity.Error, Kernel.Messages.RuntimeSource.Recipe, ex);
            }

            // The reply has the same shape whether the lookup succeeded or failed, so an empty
            // list can mean either an empty folder or an error.
            return Task.FromResult(new GetRecipeNamesReply { Names = { names } });
        }
        public override Task<GetRecipeHeaderReply> GetRecipeHeader(GetRecipeHeaderRequest request, ServerCallContext context) {
            // There is no catch here, so a failure in GetRecipeHeader reaches the gRPC runtime;
            // the returned entries are added to the reply's HeaderRecipe field.
            var headerRecipeOrdered = RecipeUtil.GetRecipeHeader(request.RecipeName);
            return Task.FromResult(new GetRecipeHeaderReply { HeaderRecipe = { headerRecipeOrdered } });
        }
    }
}
