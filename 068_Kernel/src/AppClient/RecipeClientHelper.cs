/*
 * Wraps a gRPC recipe service behind static methods that save, load, create and remove recipes and
 * read or edit their tags, names and header. Every method reads the shared static client through
 * the Client property, sends one request with a deadline 60 s from the current UTC time, and
 * catches any exception, logging it with a method tag and returning a fallback value. Most paths
 * set the cached client back to null after the call, so the next call usually builds a new
 * channel.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using ConfigSuite.ProjectSettings;
using Google.Protobuf.WellKnownTypes;
using GrpcProto.Protos;
using Kernel.Helpers;
using LogLevel = ConfigSuite.ProjectSettings.LogLevel;

namespace Kernel.AppClient
{
    /// <summary>
    /// Holds only static members, so it serves as a holder for these calls and is never
    /// instantiated.
    /// </summary>
    public abstract class RecipeClientHelper
    {
        /// <summary>
        /// Creates the client on first use, or after any method has set the field to null, over a
        /// channel from GrpcCertificateHelper.CreateGrpcChannel(false). Every request goes through
        /// this getter.
        /// </summary>
        public static GrpcProto.Protos.Recipes.RecipesClient Client
        {
            get
            {
                if (client == null)
                {
                    client = new GrpcProto.Protos.Recipes.RecipesClient(GrpcCertificateHelper.CreateGrpcChannel(false));
                }

                return client;
            }
        }

        static RecipeClientHelper instance = null;
        /// <summary>
        /// Shared by every method. Writing null here forces the next Client access to open a new
        /// channel.
        /// </summary>
        private static GrpcProto.Protos.Recipes.RecipesClient client;

        public static void Save(string recipe)
        {
            try
            {
                // Blocks the calling thread for 150 ms before the request, so each save takes at
                // least that long plus the round trip. The synchronous save variants do the same.
                Thread.Sleep(150);

                // The reply is discarded. A failed or timed-out call surfaces only as an
                // exception, which the catch below logs, so the caller cannot tell whether the
                // save took effect.
                Client.Save(new SaveRequest()
                                {
                                    Recipe = recipe
                                }, deadline: DateTime.UtcNow.AddMilliseconds(60000));

                // Drops the cached client after a successful call, so the following call gets a
                // fresh channel.
                client = null;
            }
            catch (Exception ex)
            {
                // Resetting on failure also discards a channel that may be broken, so the next
                // call starts over.
                client = null;
                Logger.Log(LogLevel.MessageSeverity.Error, ex, "RecipeClientHelper.Save");
            }
        }

        public static void SaveEx(string recipe, string path)
        {
            try
            {
                Thread.Sleep(150);

                Client.SaveEx(new SaveExRequest()
                {
                    Recipe = recipe,
                    Path = path

                }, deadline: DateTime.UtcNow.AddMilliseconds(60000));

                client = null;
            }
            catch (Exception ex)
            {
                client = null;
                Logger.Log(LogLevel.MessageSeverity.Error, ex, "RecipeClientHelper.SaveEx");
            }
        }

        /// <summary>
        /// Unlike Save, no delay is applied before the load request.
        /// </summary>
        public static void Load(string recipe)
        {
            try
            {
                Client.Load(new LoadRequest()
                {
                    Recipe = recipe
                }, deadline: DateTime.UtcNow.AddMilliseconds(60000));

                client = null;
            }
            catch (Exception ex)
            {
                client = null;
                Logger.Log(LogLevel.MessageSeverity.Error, ex, "RecipeClientHelper.Load");
            }
        }

        public static void LoadEx(string recipe, string path)
        {
            try
            {
                Client.LoadEx(new LoadExRequest()
                {
                    Recipe = recipe,
                    Path = path
                }, deadline: DateTime.UtcNow.AddMilliseconds(60000));

                client = null;
            }
            catch (Exception ex)
            {
                client = null;
                Logger.Log(LogLevel.MessageSeverity.Error, ex, "RecipeClientHelper.LoadEx");
            }
        }

        /// <summary>
        /// Returns the server's HasSaved flag. It returns false both when the server reports no
        /// save and when any exception occurs, such as a deadline passed after 60 s.
        /// </summary>
        public static bool SaveSync(string recipe)
        {
            var isSaved = false;

            try
            {
                Thread.Sleep(150);

                var reply = Client.SaveSync(new SaveSyncRequest()
                {
                    Recipe = recipe
                }
                    , deadline: DateTime.UtcNow.AddMilliseconds(60000));

                client = null;
                isSaved = reply.HasSaved;
            }
            catch (Exception ex)
            {
                client = null;
                Logger.Log(LogLevel.MessageSeverity.Error, ex, "RecipeClientHelper.Save");
                isSaved = false;
            }

            return isSaved;
        }

        public static bool SaveExSync(string recipe, string path)
        {
            var isSaved = false;

            try
            {
                Thread.Sleep(150);

                var reply = Client.SaveExSync(
                    new SaveExSyncRequest()
                    {
                        Recipe = recipe,
                        Path = path
                    }, deadline: DateTime.UtcNow.AddMilliseconds(60000));

                client = null;
                isSaved = reply.HasSaved;
            }
            catch (Exception ex)
            {
                client = null;
                Logger.Log(LogLevel.MessageSeverity.Error, ex, "RecipeClientHelper.Save");
                isSaved = false;
            }

            return isSaved;
        }

        /// <summary>
        /// A server reply of false and a thrown exception both yield false.
        /// </summary>
        public static bool LoadSync(string recipe)
        {
            var isLoaded = false;

            try
            {
                var reply = Client.LoadSync(new LoadSyncRequest()
                {
                    Recipe = recipe
                }, deadline: DateTime.UtcNow.AddMilliseconds(60000));

                client = null;
                // Waits 10 ms after the reply arrives and before its flag is read.
                Thread.Sleep(10);
                isLoaded = reply.HasLoaded;
            }
            catch (Exception ex)
            {
                client = null;
                Logger.Log(LogLevel.MessageSeverity.Error, ex, "RecipeClientHelper.Save");
                isLoaded = false;
            }

            return isLoaded;
        }

        public static bool LoadExSync(string recipe, string path)
        {
            var isLoaded = false;

            try
            {
                var reply = Client.LoadExSync(
                    new LoadExSyncRequest()
                    {
                        Recipe = recipe,
                        Path = path
                    }, deadline: DateTime.UtcNow.AddMilliseconds(60000));

                client = null;
                Thread.Sleep(10);
                isLoaded = reply.HasLoaded;
            }
            catch (Exception ex)
            {
                client = null;
                Logger.Log(LogLevel.MessageSeverity.Error, ex, "RecipeClientHelper.Save");
                isLoaded = false;
            }

            return isLoaded;
        }

        /// <summary>
        /// Returns true only when the server reports HasCreated. The tags array is added to the
        /// request's repeated Tags field after the other fields are set.
        /// </summary>
        public static bool CreateRecipe(string recipeName, string rpfPath, int saveMode, string[] tags, bool isRelativePath)
        {
            var isCreated = false;

            try
            {
                var request = new CreateRecipeRequest()
                {
                    RecipeName = recipeName,
                    RpfPath = rpfPath,
                    SaveMode = saveMode,
                    IsRelativePath = isRelativePath
                };
                request.Tags.Add(tags);

                var reply = Client.CreateRecipe(request, deadline: DateTime.UtcNow.AddMilliseconds(60000));

                client = null;
                isCreated = reply.HasCreated;
            }
            catch (Exception ex)
            {
                client = null;
                Logger.Log(LogLevel.MessageSeverity.Error, ex, "RecipeClientHelper.CreateRecipe");
                isCreated = false;
            }

            return isCreated;
        }

        /// <summary>
        /// Returns the server's HasRemoved flag, or false when the call throws.
        /// </summary>
        public static bool RemoveRecipe(string recipeName)
        {
            var isRemoved = false;

            try
            {
                var reply = Client.RemoveRecipe(new RemoveRecipeRequest()
                {
                    RecipeName = recipeName
                }, deadline: DateTime.UtcNow.AddMilliseconds(60000));

                client = null;
                isRemoved = reply.HasRemoved;
            }
            catch (Exception ex)
            {
                client = null;
                Logger.Log(LogLevel.MessageSeverity.Error, ex, "RecipeClientHelper.RemoveRecipe");
                isRemoved = false;
            }

            return isRemoved;
        }

        /// <summary>
        /// Returns a new list copied from the reply's Tags. On any error it returns an empty list,
        /// so an empty result can mean either no tags or a failed call.
        /// </summary>
        public static List<string> GetRecipeTags(string recipeName)
        {
            try
            {
                var reply = Client.GetRecipeTags(new GetRecipeTagsRequest()
                {
                    RecipeName = recipeName
                }, deadline: DateTime.UtcNow.AddMilliseconds(60000));

                client = null;
                return new List<string>(reply.Tags);
            }
            catch (Exception ex)
            {
                client = null;
                Logger.Log(LogLevel.MessageSeverity.Error, ex, "RecipeClientHelper.GetRecipeTags");
                // The error result is an empty list rather than null, so callers can iterate it
                // without a null check.
                return new List<string>();
            }
        }

        public static void AppendTagsToRecipe(string recipeName, string tagName)
        {
            AppendTagsToRecipe(recipeName, new List<string>() { tagName });
        }

        /// <summary>
        /// Sends a request only when at least one non-empty tag remains after filtering. A null
        /// list or a list of only empty strings makes no call.
        /// </summary>
        public static void AppendTagsToRecipe(string recipeName, List<string>? tagNames)
        {
            try
            {
                // The null-conditional leaves nonEmptyTags null when tagNames is null. For
                // example, ["a", "", null, "b"] becomes ["a", "b"].
                var nonEmptyTags = tagNames?
                    .Where(tag => !string.IsNullOrEmpty(tag))
                    .ToList();

                // Matches only a non-null list with Count above zero, which covers both the null
                // and the empty case.
                if (nonEmptyTags is { Count: > 0 })
                {
                    Client.AppendTagsToRecipe(new AppendTagsToRecipeRequest()
                    {
                        RecipeName = recipeName,
                        Tags = { nonEmptyTags }
                    }, deadline: DateTime.UtcNow.AddMilliseconds(60000));
                }

                // Runs even when no request was sent, so the cached client is dropped in either
                // case.
                client = null;
            }
            catch (Exception ex)
            {
                client = null;
                Logger.Log(LogLevel.MessageSeverity.Error, ex, "RecipeClientHelper.AppendTagsToRecipe");
            }
        }

        public static void RemoveTagsFromRecipe(string recipeName, string tagName)
        {
            RemoveTagsFromRecipe(recipeName, new List<string>() { tagName });
        }

        /// <summary>
        /// Filters tags the same way as AppendTagsToRecipe and sends nothing when none remain.
        /// </summary>
        public static void RemoveTagsFromRecipe(string recipeName, List<string>? tagNames)
        {
            try
            {
                var nonEmptyTags = tagNames?
                    .Where(tag => !string.IsNullOrEmpty(tag))
                    .ToList();

                if (nonEmptyTags is { Count: > 0 })
                {
                    Client.RemoveTagsFromRecipe(new RemoveTagsFromRecipeRequest()
                    {
                        RecipeName = recipeName,
                        Tags = { nonEmptyTags }
                    }, deadline: DateTime.UtcNow.AddMilliseconds(60000));

                    // Sits inside the if, so when no request is sent the cached client stays as it
                    // was.
                    client = null;
                }
            }
            catch (Exception ex)
            {
                client = null;
                Logger.Log(LogLevel.MessageSeverity.Error, ex, "RecipeClientHelper.RemoveTagsFromRecipe");
            }
        }

        /// <summary>
        /// Unlike the append and remove methods, tagNames is passed to the request without
        /// filtering. Any exception raised while building the request or making the call is caught
        /// and logged.
        /// </summary>
        public static void ReplaceTagsFromRecipe(string recipeName, List<string> tagNames)
        {
            try
            {
                Client.ReplaceTagsFromRecipe(new ReplaceTagsFromRecipeRequest
                {
                    RecipeName = recipeName,
                    Tags = { tagNames }        // repeated field
                }, deadline: DateTime.UtcNow.AddMilliseconds(60000));

                client = null;
            }
            catch (Exception ex)
            {
                client = null;
                Logger.Log(LogLevel.MessageSeverity.Error, ex, "RecipeClientHelper.ReplaceTagsFromRecipe");
            }
        }

        /// <summary>
        /// Returns a copy of the reply's Names for the given folder. Any error yields an empty
        /// list, as in GetRecipeTags.
        /// </summary>
        public static List<string> GetRecipeNames(string folderName)
        {
            try
            {
                var reply = Client.GetRecipeNames(new GetRecipeNamesRequest()
                {
                    FolderName = folderName
                }, deadline: DateTime.UtcNow.AddMilliseconds(60000));

                client = null;
                return new List<string>(reply.Names);
            }
            catch (Exception ex)
            {
                client = null;
                Logger.Log(LogLevel.MessageSeverity.Error, ex, "RecipeClientHelper.GetRecipeNames");
                return new List<string>();
            }
        }

        /// <summary>
        /// Only clears the cached client. The next call through Client builds a new one.
        /// </summary>
        public static void Close()
        {
            client = null;
        }
        /// <summary>
        /// Unlike the other list methods, this returns null on failure, so callers must check for
        /// null before using the result.
        /// </summary>
        public static List<string> GetRecipeHeader(string recipeName)
        {
            try
            {
                GetRecipeHeaderRequest req = new GetRecipeHeaderRequest() { RecipeName = recipeName };
                // Uses the same 60 s deadline as the other calls. The cached client is kept on success
                // and reset only on failure.
                GetRecipeHeaderReply reply = Client.GetRecipeHeader(req, deadline: DateTime.UtcNow.AddMilliseconds(60000));

                // Copies the reply's HeaderRecipe entries into a new list in their original order.
                return reply.HeaderRecipe.ToList();
            }
            catch (Exception ex)
            {
                client = null;
                Logger.Log(LogLevel.MessageSeverity.Error, ex, "RecipeClientHelper.GetRecipeHeader");
                return null;
            }
        }
    }
}
