/*
 * A static wrapper around a gRPC recipes client, with calls to save and load recipes and to
 * create, remove, tag, list and read the header of recipe entries. Each method builds one request,
 * sends it with a 60-second deadline and reads at most one field of the reply. The methods share
 * one static `_client`. The `Client` getter builds it on first use from a channel made by
 * `GrpcCertificateHelper`, and most methods set it back to null afterwards, so the next call makes
 * a new channel. Every method catches all exceptions, logs them as warnings and returns a fallback
 * of false, an empty list or null instead of throwing.
 */
using System.Collections.Generic;
using System.Linq;

using ConfigSuite;
using Kernel.AppClient;
using Kernel.Helpers;



namespace Kernel.AppClient
{
    public static class RecipeClientHelper
	{
		/// <summary>
		/// Cached client shared by every method. Null means the next read of `Client` builds a new
		/// channel and client. Every catch block clears it, as do most success paths.
		/// </summary>
		private static GrpcProto.Protos.Recipes.RecipesClient _client;
		public static GrpcProto.Protos.Recipes.RecipesClient Client
		{
			get
			{
				// The client is created lazily, only when the cache is empty. A call right after
				// another method cleared the cache therefore pays for a new channel.
				if (_client == null)
				{
					var channel = GrpcCertificateHelper.CreateGrpcChannel(false);
					_client = new GrpcProto.Protos.Recipes.RecipesClient(channel);
				}
				return _client;
			}
		}

		/// <summary>
		/// Sends the recipe to be saved and ignores the reply. Failures are logged and swallowed,
		/// so the caller gets no sign of success or failure.
		/// </summary>
		public static void Save(string recipe)
		{
			try
			{
				// Every save-style method (Save, SaveEx, SaveSync, SaveExSync) blocks the calling
				// thread for 150 ms before sending its request. The load-style methods do not.
				System.Threading.Thread.Sleep(150);

                // The deadline is taken from the clock after the pause. With the 150 ms sleep, the
                // call may run until about 60.15 s after Save was entered.
                Client.Save(new GrpcProto.Protos.SaveRequest { Recipe = recipe }, deadline: System.DateTime.UtcNow.AddMilliseconds(60000));
                // Dropping the client after a successful call means each call here uses its own
                // freshly created channel.
                _client = null;
			}
			catch (System.Exception ex)
			{
				_client = null;
				Logger.Log(ProjectSettings.LogLevel.MessageSeverity.Warning, ex, "RecipeClientHelper.Save");
			}
		}

        /// <summary>
        /// Same flow as Save, but the request also carries a path next to the recipe.
        /// </summary>
        public static void SaveEx(string recipe, string path)
        {
            try
            {
                System.Threading.Thread.Sleep(150);

				Client.SaveEx(new GrpcProto.Protos.SaveExRequest { Recipe = recipe, Path = path }, deadline: System.DateTime.UtcNow.AddMilliseconds(60000));
                _client = null;
			}
			catch (System.Exception ex)
            {
                _client = null;
                Logger.Log(ProjectSettings.LogLevel.MessageSeverity.Warning, ex, "RecipeClientHelper.SaveEx");
            }
        }

        /// <summary>
        /// Same flow as Save but with no pause before the request, and the reply is ignored.
        /// </summary>
        public static void Load(string recipe)
		{
			try
			{
                Client.Load(new GrpcProto.Protos.LoadRequest { Recipe = recipe }, deadline: System.DateTime.UtcNow.AddMilliseconds(60000));
                _client = null;
			}
			catch (System.Exception ex)
			{
				_client = null;
				Logger.Log(ProjectSettings.LogLevel.MessageSeverity.Warning, ex, "RecipeClientHelper.Load");
			}
		}

        /// <summary>
        /// Load with an extra path field. Like Load, it sends no pause and returns nothing.
        /// </summary>
        public static void LoadEx(string recipe, string path)
        {
            try
            {
                Client.LoadEx(new GrpcProto.Protos.LoadExRequest { Recipe = recipe , Path = path }, deadline: System.DateTime.UtcNow.AddMilliseconds(60000));
                _client = null;
            }
            catch (System.Exception ex)
            {
                _client = null;
                Logger.Log(ProjectSettings.LogLevel.MessageSeverity.Warning, ex, "RecipeClientHelper.LoadEx");
            }
        }

        /// <summary>
        /// Returns the reply's HasSaved flag. False can mean either that the server reported no
        /// save or that the call threw, so callers cannot tell the two apart.
        /// </summary>
        public static bool SaveSync(string recipe)
		{
			try
			{
                var result = false;

                System.Threading.Thread.Sleep(150);
                result = Client.SaveSync(new GrpcProto.Protos.SaveSyncRequest { Recipe = recipe }, deadline: System.DateTime.UtcNow.AddMilliseconds(60000)).HasSaved;
                _client = null;

                return result;
            }
			catch (System.Exception ex)
			{
				_client = null;
				Logger.Log(ProjectSettings.LogLevel.MessageSeverity.Warning, ex, "RecipeClientHelper.Save");
                return false;
			}
		}

        /// <summary>
        /// Path-taking form of SaveSync. It keeps the same 150 ms pause and the same
        /// false-on-failure result.
        /// </summary>
        public static bool SaveExSync(string recipe, string path)
        {
			try
			{
                var result = false;
                System.Threading.Thread.Sleep(150);
                result = Client.SaveExSync(new GrpcProto.Protos.SaveExSyncRequest { Recipe = recipe, Path = path }, deadline: System.DateTime.UtcNow.AddMilliseconds(60000)).HasSaved;
                _client = null;

                return result;
            }
			catch (System.Exception ex)
			{
				_client = null;
				Logger.Log(ProjectSettings.LogLevel.MessageSeverity.Warning, ex, "RecipeClientHelper.Save");
                return false;
			}
		}

        /// <summary>
        /// Returns the reply's HasLoaded flag, or false on any exception.
        /// </summary>
        public static bool LoadSync(string recipe)
		{
			try
			{
				var result = Client.LoadSync(new GrpcProto.Protos.LoadSyncRequest { Recipe = recipe }, deadline: System.DateTime.UtcNow.AddMilliseconds(60000)).HasLoaded;
				_client = null;
				// After a successful load, the thread waits 10 ms before returning. This happens
				// after the cache is cleared.
				System.Threading.Thread.Sleep(10);

				return result;
			}
			catch (System.Exception ex)
			{
				_client = null;
				Logger.Log(ProjectSettings.LogLevel.MessageSeverity.Warning, ex, "RecipeClientHelper.Save");
                return false;
			}
		}

		/// <summary>
		/// Path-taking form of LoadSync, with the same 10 ms wait after success.
		/// </summary>
		public static bool LoadExSync(string recipe, string path)
		{
			try
			{
				var result = Client.LoadExSync(new GrpcProto.Protos.LoadExSyncRequest { Recipe = recipe , Path = path }, deadline: System.DateTime.UtcNow.AddMilliseconds(60000)).HasLoaded;
				_client = null;
				System.Threading.Thread.Sleep(10);

				return result;
			}
			catch (System.Exception ex)
			{
				_client = null;
				Logger.Log(ProjectSettings.LogLevel.MessageSeverity.Warning, ex, "RecipeClientHelper.Save");
                return false;
			}
		}

        #region RecipesDb

        /// <summary>
        /// Sends every creation field in one request and returns the server's HasCreated flag. Any
        /// exception, including one raised while filling the request, ends up as false.
        /// </summary>
        public static bool CreateRecipe(string recipeName, string rpfPath, int saveMode, string[] tags, bool isRelativePath)
        {
            try
            {
                var result = Client.CreateRecipe(new GrpcProto.Protos.CreateRecipeRequest
                {
                    RecipeName = recipeName,
                    RpfPath = rpfPath,
                    SaveMode = saveMode,
                    Tags = {tags},
                    IsRelativePath = isRelativePath
                }, deadline: System.DateTime.UtcNow.AddMilliseconds(60000)).HasCreated;
                
                _client = null;
                return result;
            }
            catch (System.Exception ex)
            {
                _client = null;
                Logger.Log(ProjectSettings.LogLevel.MessageSeverity.Warning, ex, "RecipeClientHelper.CreateRecipe");
                return false;
            }
        }

        /// <summary>
        /// Returns HasRemoved from the reply, or false if the call throws.
        /// </summary>
        public static bool RemoveRecipe(string recipeName)
        {
            try
            {
                var result = Client.RemoveRecipe(new GrpcProto.Protos.RemoveRecipeRequest
                {
                    RecipeName = recipeName,
                }, deadline: System.DateTime.UtcNow.AddMilliseconds(60000)).HasRemoved;
                
                _client = null;
                return result;
            }
            catch (System.Exception ex)
            {
                _client = null;
                Logger.Log(ProjectSettings.LogLevel.MessageSeverity.Warning, ex, "RecipeClientHelper.RemoveRecipe");
                return false;
            }
        }

        /// <summary>
        /// Returns the recipe's tags as a new List copied from the reply's Tags, so the caller's
        /// list is independent of the reply object.
        /// </summary>
        public static List<string> GetRecipeTags(string recipeName)
        {
            try
            {
                var result = Client.GetRecipeTags(new GrpcProto.Protos.GetRecipeTagsRequest { RecipeName = recipeName }, deadline: System.DateTime.UtcNow.AddMilliseconds(60000)).Tags;
                _client = null;
                return new List<string>(result);
            }
            catch (System.Exception ex)
            {
                _client = null;
                Logger.Log(ProjectSettings.LogLevel.MessageSeverity.Warning, ex, "RecipeClientHelper.GetRecipeTags");
            }
            // Reached only through the catch block. Failure gives an empty list, not null.
            return new List<string>();
        }

        /// <summary>
        /// A single tag is wrapped in a one-element list. A null tagName becomes [null], which the
        /// filter below empties, so no request is sent.
        /// </summary>
        public static void AppendTagsToRecipe(string recipeName, string tagName)
        {
            AppendTagsToRecipe(recipeName, new List<string>{tagName});
        }

        public static void AppendTagsToRecipe(string recipeName, List<string> tagNames)
        {
            try
            {
                // A null list stays null, and null entries are dropped. For example, ["a", null,
                // "b"] becomes ["a", "b"].
                List<string> needAppendTags = tagNames?.Where(tag => tag != null).ToList();

                // Matches only a non-null list with at least one tag. Otherwise the server is not
                // called at all.
                if (needAppendTags is { Count: > 0 })
                {
                    Client.AppendTagsToRecipe(new GrpcProto.Protos.AppendTagsToRecipeRequest
                    {
                        RecipeName = recipeName,
                        Tags = {needAppendTags}
                    }, deadline: System.DateTime.UtcNow.AddMilliseconds(60000));
                }
                // Runs whether or not a request was sent, so even a no-op call discards the cached
                // client.
                _client = null;
            }
            catch (System.Exception ex)
            {
                _client = null;
                Logger.Log(ProjectSettings.LogLevel.MessageSeverity.Warning, ex,"RecipeClientHelper.AppendTagsToRecipe");
            }
        }

        /// <summary>
        /// Single-tag overload that follows the same wrapping and filtering as AppendTagsToRecipe.
        /// </summary>
        public static void RemoveTagsFromRecipe(string recipeName, string tagName)
        {
            RemoveTagsFromRecipe(recipeName, new List<string>{tagName});
        }

        public static void RemoveTagsFromRecipe(string recipeName, List<string> tagNames)
        {
            try
            {
                // The same null filtering as AppendTagsToRecipe: a null list or a list of only
                // nulls sends nothing.
                List<string> needRemoveTags = tagNames?.Where(tag => tag != null).ToList();

                if (needRemoveTags is { Count: > 0 })
                {
                    Client.RemoveTagsFromRecipe(new GrpcProto.Protos.RemoveTagsFromRecipeRequest
                    {
                        RecipeName = recipeName,
                        Tags = {needRemoveTags}
                    }, deadline: System.DateTime.UtcNow.AddMilliseconds(60000));
                    _client = null;
                }
            }
            catch (System.Exception ex)
            {
                _client = null;
                Logger.Log(ProjectSettings.LogLevel.MessageSeverity.Warning, ex, "RecipeClientHelper.RemoveTagsFromRecipe");
            } 
        }

        /// <summary>
        /// Sends tagNames exactly as given, with no null filtering. Anything the request builder
        /// rejects is caught and logged like a server failure.
        /// </summary>
        public static void ReplaceTagsFromRecipe(string recipeName, List<string> tagNames)
        {
            try
            {
                Client.ReplaceTagsFromRecipe(new GrpcProto.Protos.ReplaceTagsFromRecipeRequest
                {
                    RecipeName = recipeName,
                    Tags = {tagNames}
                }, deadline: System.DateTime.UtcNow.AddMilliseconds(60000));
                _client = null;
            }
            catch (System.Exception ex)
            {
                _client = null;
                Logger.Log(ProjectSettings.LogLevel.MessageSeverity.Warning, ex,"RecipeClientHelper.ReplaceTagsFromRecipe");
            }
        }

        /// <summary>
        /// Lists the recipe names for one folder as a new List. Any failure gives an empty list.
        /// </summary>
        public static List<string> GetRecipeNames(string folderName)
        {
            try
            {
                var result = Client.GetRecipeNames(new GrpcProto.Protos.GetRecipeNamesRequest{ FolderName = folderName  }, deadline: System.DateTime.UtcNow.AddMilliseconds(60000)).Names;
                _client = null;
                return new List<string>(result);
            }
            catch (System.Exception ex)
            {
                _client = null;
                Logger.Log(ProjectSettings.LogLevel.MessageSeverity.Warning, ex, "RecipeClientHelper.GetRecipeNames");
            }
            return new List<string>();
        } 
		
		/// <summary>
		/// Only clears the cache, so the next method call builds a new client.
		/// </summary>
		public static void Close()
        {
            _client = null;
        }
		
        #endregion

        /// <summary>
        /// Returns the reply's HeaderRecipe entries as a list. On failure it returns null rather
        /// than an empty list, so callers must check for null.
        /// </summary>
        public static List<string> GetRecipeHeader(string recipeName)
        {
            try
            {
                // This call uses the same 60 s deadline as the others, and it leaves _client in
                // place when it succeeds.
                return Client.GetRecipeHeader(new GrpcProto.Protos.GetRecipeHeaderRequest{RecipeName = recipeName}, deadline: System.DateTime.UtcNow.AddMilliseconds(60000)).HeaderRecipe.ToList();
            }
            catch (System.Exception ex)
            {
                _client = null;
                Logger.Log(ProjectSettings.LogLevel.MessageSeverity.Warning, ex, "RecipeClientHelper.GetRecipeHeader");
                return null;
            }
        }
    }
}
