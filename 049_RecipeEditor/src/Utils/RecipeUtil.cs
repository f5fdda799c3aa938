/*
 * Looks up recipe documents by name through a shared RecipeEditor and offers static operations to
 * load, save, create, delete and edit them. Nearly every operation first resolves the name with
 * GetRecipeDocument and then acts on the returned RecipeDocument. A type index of 0 is handled
 * directly on the caller's thread, while any other index is routed through LoadSaveSmart. The
 * plain Save and Load overloads hand that work to a new STA thread and return at once;
 * SaveAndWait, LoadSync and LoadExSync run it through Mock.CurrentDispatcher.Invoke and report a
 * success flag. The tag methods edit the document's RecipeItems list and then call Save on the
 * document once, while methods with a try block log exceptions and return false or an empty list.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using Editors;
using Kernel.Engine;
using Kernel.Helpers;
using Kernel.Messages;
using WPFHelpers.MockHelper;
using StringTable = ConfigSuite.Internationalization.StringTable;
using MessageSeverity = ConfigSuite.ProjectSettings.LogLevel.MessageSeverity;

namespace RecipeEditor.Utils
{
    /// <summary>
    /// Static helpers; the public constructor sets up no state, since every member that does work
    /// is static.
    /// </summary>
    public class RecipeUtil
    {
        public RecipeUtil()
        {
        }

        private static IEngine _recipeEngine;

		/// <summary>
		/// Static engine reference shared by every caller in the process; setting it replaces the
		/// value for everyone.
		/// </summary>
		public static IEngine RecipeEngine
		{
			get { return _recipeEngine; }
			set { _recipeEngine = value; }
		}

        #region Métodos
        /// <summary>
        /// Saves the named recipe to the document's own RecipePath and returns nothing; for a
        /// non-zero type index the save runs on a background thread, so the caller cannot learn
        /// whether it succeeded. SaveAndWait is the variant that reports a result.
        /// </summary>
        public static void Save(string recipe)
        {
            RecipeDocument doc = GetRecipeDocument(recipe);

            // The .rcp file is located by plain string concatenation of Folder, Name and ".rcp",
            // so Folder "C:\R\" and Name "Mix" give "C:\R\Mix.rcp"; a missing document or file
            // logs one error and stops.
            if (doc == null || !File.Exists(doc.Folder + doc.Name + ".rcp"))
            {
                RuntimeLogger.Log(MessageSeverity.Error, RuntimeSource.Recipe, StringTable.RecipeDocument_ErrorFileNotFound);
                return;
            }

            // Type index 0 is saved synchronously on this thread; every other index goes through
            // LoadSaveSmart(object) on a new thread.
            if (doc.TypeIndex == 0)
            {
                doc.SaveRecipe(doc.RecipePath);
            }
            else
            {
                var t = new Thread(LoadSaveSmart);
                // Apartment state can only be set before the thread starts, so this call must come
                // before Start.
                t.SetApartmentState(ApartmentState.STA);

                // Copies the caller's UI culture so that culture-dependent lookups on the worker,
                // such as localized StringTable messages, match the caller's language.
                t.CurrentUICulture = Thread.CurrentThread.CurrentUICulture;

                // The two-element array carries the document and isSave=true;
                // LoadSaveSmart(object) reads a third element only when one is present, so here a
                // null path is passed on.
                object[] parameters = { doc, true };

                // The success flag the worker computes stays local to LoadSaveSmart(object) and is
                // discarded; this method returns before the save finishes.
                t.Start(parameters);
            }
        }

		/// <summary>
		/// Same flow as Save(string), except that type index 0 writes to the given path instead of
		/// RecipePath, and the worker receives the path as a third array element.
		/// </summary>
		public static void Save(string recipe, string path)
		{
			RecipeDocument doc = GetRecipeDocument(recipe);

			if (doc == null || !File.Exists(doc.Folder + doc.Name + ".rcp"))
			{
				RuntimeLogger.Log(MessageSeverity.Error, RuntimeSource.Recipe, StringTable.RecipeDocument_ErrorFileNotFound);
				return;
			}

			if (doc.TypeIndex == 0)
			{
				doc.SaveRecipe(path);
			}
			else
			{
				var t = new Thread(LoadSaveSmart);
				t.SetApartmentState(ApartmentState.STA);

				t.CurrentUICulture = Thread.CurrentThread.CurrentUICulture;

                object[] parameters = { doc, true, path };

                t.Start(parameters);
			}
		}

        /// <summary>
        /// Loads the named recipe: type index 0 calls LoadRecipe() with no path on this thread, and
        /// other indexes load on a background thread with isSave=false. No outcome is returned.
        /// </summary>
        public static void Load(string recipe)
        {
            RecipeDocument doc = GetRecipeDocument(recipe);

            if (doc == null || !File.Exists(doc.Folder + doc.Name + ".rcp"))
            {
                RuntimeLogger.Log(MessageSeverity.Error, RuntimeSource.Recipe, StringTable.RecipeDocument_ErrorFileNotFound);
                return;
            }

            if (doc.TypeIndex == 0)
            {
                doc.LoadRecipe();
            }
            else
            {
                var t = new Thread(LoadSaveSmart);
                t.SetApartmentState(ApartmentState.STA);

                t.CurrentUICulture = Thread.CurrentThread.CurrentUICulture;

                object[] parameters = { doc, false };

                t.Start(parameters);
            }
        }

		/// <summary>
		/// Path overload of Load; the path goes to LoadRecipe(path) for type index 0, or as the
		/// third element of the worker's parameter array.
		/// </summary>
		public static void Load(string recipe, string path)
		{
			RecipeDocument doc = GetRecipeDocument(recipe);

			if (doc == null || !File.Exists(doc.Folder + doc.Name + ".rcp"))
			{
				RuntimeLogger.Log(MessageSeverity.Error, RuntimeSource.Recipe, StringTable.RecipeDocument_ErrorFileNotFound);
				return;
			}

			if (doc.TypeIndex == 0)
			{
				doc.LoadRecipe(path);
			}
			else
			{
				var t = new Thread(LoadSaveSmart);
				t.SetApartmentState(ApartmentState.STA);

				t.CurrentUICulture = Thread.CurrentThread.CurrentUICulture;

                object[] parameters = { doc, false, path };

                t.Start(parameters);
			}
		}

        /// <summary>
        /// Blocking counterpart of Save(string). Returns true only when the document reports a
        /// successful save, and false when the document or its .rcp file is missing or any
        /// exception is thrown.
        /// </summary>
        public static bool SaveAndWait(string recipe)
        {
            bool result = true;

            try
            {
                RecipeDocument doc = null;
                bool ret = false;

                doc = GetRecipeDocument(recipe);

                if (doc == null || !File.Exists(doc.Folder + doc.Name + ".rcp"))
                {
                    RuntimeLogger.Log(MessageSeverity.Error, RuntimeSource.Recipe, StringTable.RecipeDocument_ErrorFileNotFound);
                    return false;
                }

                if (doc.TypeIndex == 0)
                {
                    doc.SaveRecipe(doc.RecipePath);
                    // SaveResult is read as a nullable bool; if it has no value, .Value throws
                    // InvalidOperationException, which the catch below turns into false.
                    ret = doc.SaveResult.Value;
                }
                else
                {
                    // The non-zero type index runs through Mock.CurrentDispatcher.Invoke instead
                    // of a new thread. The lambda captures ret, and ret is read after Invoke
                    // returns, so the reported result is the one LoadSaveSmart stored.
                    Mock.CurrentDispatcher.Invoke((Action)(() => { LoadSaveSmart(doc, true, ref ret); }));
                }

                doc = null;

                result = ret;
            }
            catch (Exception ex)
            {
                RuntimeLogger.Log(MessageSeverity.Error, RuntimeSource.Recipe, ex);
                result = false;
            }

            return result;
        }

        /// <summary>
        /// Blocking save to an explicit path, with the same flow and return rules as
        /// SaveAndWait(string); the path is passed to SaveRecipe or to LoadSaveSmart.
        /// </summary>
        public static bool SaveAndWait(string recipe, string path)
        {
            bool result = true;

            try
            {
                RecipeDocument doc = null;
                bool ret = false;

                doc = GetRecipeDocument(recipe);

                if (doc == null || !File.Exists(doc.Folder + doc.Name + ".rcp"))
                {
                    RuntimeLogger.Log(MessageSeverity.Error, RuntimeSource.Recipe, StringTable.RecipeUtil_EmptyRpfPathError);
                    return false;
                }

                if (doc.TypeIndex == 0)
                {
                    doc.SaveRecipe(path);
                    ret = doc.SaveResult.Value;
                }
                else
                {
                    Mock.CurrentDispatcher.Invoke((Action)(() => { LoadSaveSmart(doc, true, ref ret, path); }));
                }

                doc = null;

                result = ret;
            }
            catch (Exception ex)
            {
                RuntimeLogger.Log(MessageSeverity.Error, RuntimeSource.Recipe, ex);
                result = false;
            }

            return result;
        }

        /// <summary>
        /// Blocking load that returns true only when LoadResult reports success; a missing
        /// document, a missing .rcp file or an exception yields false after logging.
        /// </summary>
        public static bool LoadSync(string recipe)
        {
            bool result;

            try
            {
                RecipeDocument doc = null;
                bool ret = false;
                doc = GetRecipeDocument(recipe);

                if (doc == null || !File.Exists(doc.Folder + doc.Name + ".rcp"))
                {
                    RuntimeLogger.Log(MessageSeverity.Error, RuntimeSource.Recipe, StringTable.RecipeDocument_ErrorFileNotFound);
                    return false;
                }

                if (doc.TypeIndex == 0)
                {
                    doc.LoadRecipe();
                    // As with SaveResult, a LoadResult with no value throws here, and the method
                    // then returns false.
                    ret = doc.LoadResult.Value;
                }
                else
                {
                    Mock.CurrentDispatcher.Invoke((Action)(() => { LoadSaveSmart(doc, false, ref ret); }));
                }

                doc = null;

                result = ret;
            }
            catch (Exception ex)
            {
                RuntimeLogger.Log(MessageSeverity.Error, RuntimeSource.Recipe, ex);
                result = false;
            }

            return result;
        }

		/// <summary>
		/// Blocking load from an explicit path, following the same rules as LoadSync.
		/// </summary>
		public static bool LoadExSync(string recipe, string path)
		{
			bool result;

			try
			{
				RecipeDocument doc = null;
				bool ret = false;
				doc = GetRecipeDocument(recipe);

				if (doc == null || !File.Exists(doc.Folder + doc.Name + ".rcp"))
				{
					RuntimeLogger.Log(MessageSeverity.Error, RuntimeSource.Recipe, StringTable.RecipeDocument_ErrorFileNotFound);
					return false;
				}

				if (doc.TypeIndex == 0)
				{
					doc.LoadRecipe(path);
					ret = doc.LoadResult.Value;
				}
				else
				{
					Mock.CurrentDispatcher.Invoke((Action)(() => { LoadSaveSmart(doc, false, ref ret, path); }));
				}

				doc = null;

				result = ret;
			}
			catch (Exception ex)
			{
				RuntimeLogger.Log(MessageSeverity.Error, RuntimeSource.Recipe, ex);
				result = false;
			}

			return result;
		}

        /// <summary>
        /// Thread entry point for Save and Load. It expects an object[] of {RecipeDocument, bool
        /// isSave} or {RecipeDocument, bool isSave, string path}; any other element types fail the
        /// casts with an exception on the worker thread.
        /// </summary>
        public static void LoadSaveSmart(object parameters)
        {
            var parms = (object[])parameters;

            var doc = (RecipeDocument)parms[0];
            bool isSave = (bool)parms[1];
            string path = null;

            // Only a three-element array carries a path; otherwise path stays null.
            if (parms.Length == 3)
            {
                path = (string)parms[2];
            }

            bool ret = false;

            LoadSaveSmart(doc, isSave, ref ret, path);
        }

        /// <summary>
        /// Does the work for non-zero type indexes by delegating to the document's own
        /// LoadSaveSmart. It then copies SaveResult or LoadResult into ret, depending on isSave, so
        /// callers holding ret by reference see the outcome.
        /// </summary>
        public static void LoadSaveSmart(RecipeDocument doc, bool isSave, ref bool ret, string path = null)
        {
            doc.LoadSaveSmart(isSave, path);

            if (isSave)
            {
                ret = doc.SaveResult.Value;
            }
            else
            {
                ret = doc.LoadResult.Value;
            }
        }

        /// <summary>
        /// Loads every .rcp file in the "Aplicativos" folder under Paths.RecipePath, synchronously
        /// and in the order GetFiles returns them; if the folder is missing, nothing happens.
        /// </summary>
        public static void LoadRecipeApplications()
        {
            string recipePath = System.IO.Path.Combine(Paths.RecipePath, "Aplicativos");

            if (!Paths.DirectoryExists(recipePath))
            {
                return;
            }

            var files = Paths.GetFiles(recipePath, "*.rcp");
            var editor = new RecipeEditor();
            RecipeDocument doc = new RecipeDocument();

            for (int i = 0; i < files.Length; i++)
            {
                var file = files[i];

                // Open is called on the document kept from the previous iteration (the initial new
                // one on the first pass). A null result is replaced with a fresh RecipeDocument so
                // the next file still has an instance to call Open on.
                doc = doc.Open(file) as RecipeDocument;

                if (doc != null)
                {
                    doc.LoadRecipe();
                }
                else
                {
                    doc = new RecipeDocument();
                }
            }
        }

        /// <summary>
        /// Verifica se o nome de um documento é válido.
        /// </summary>
        /// <param name="docName">Representa o nome do documento a ser salvo.</param>
        /// <returns>Retorna falso caso o nome do documento não seja válido.</returns>
        public static bool CheckPathName(string docName)
        {
            // On Windows, where DirectorySeparatorChar is '\\', "Line1\Mix" splits into "Line1"
            // and "Mix" and each part must pass IsDocNameOk, while a trailing separator such as
            // "Line1\" is rejected at once.
            string doc = docName;
            string[] list;

            // The native separator takes priority: if it appears anywhere, only it splits the
            // name, and any '/' stays inside a segment that IsDocNameOk checks as a whole.
            if (doc.Contains(Path.DirectorySeparatorChar))
            {
                if (doc.EndsWith(Path.DirectorySeparatorChar))
                {
                    return false;
                }

                list = doc.Split(Path.DirectorySeparatorChar);

                for (int i = 0; i < list.Length; i++)
                {
                    if (!IsDocNameOk(list[i]))
                    {
                        return false;
                    }
                }
            }
            else
            {
                // se o docName conter "/", deve ser tratado como separador de diretório.
                if (!doc.Contains('/'))
                {
                    return IsDocNameOk(docName);
                }

                // "Line1/Mix" becomes "Line1" and "Mix", each checked in turn; a name ending in
                // '/' is rejected before splitting.
                if (doc.EndsWith('/'))
                {
                    return false;
                }

                list = doc.Split('/');

                for (int i = 0; i < list.Length; i++)
                {
                    if (!IsDocNameOk(list[i]))
                    {
                        return false;
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// Each name or segment is checked by a new ReservedWords instance, with the true argument
        /// passed as given.
        /// </summary>
        private static bool IsDocNameOk(object value)
        {
            return (new ReservedWords().IsValid((string)value, true));
        }

        /// <summary>
        /// Creates or overwrites a recipe document. It reuses an existing document of the same name
        /// if GetRecipeDocument finds one, otherwise it starts a new one, then sets the editor,
        /// path, data file, save mode and optional tags before SaveAs. It returns false after
        /// logging on an empty or invalid name or on any exception, including a null rpfPath.
        /// </summary>
        public static bool CreateRecipe(string recipeName, string rpfPath, RecipeSaveMode saveMode, string[] tags, bool relativeRpfPath = false)
        {
            bool ret = true;

            try
            {
                // Both name checks run before any document is touched, so a rejected name leaves
                // existing documents unchanged.
                if (string.IsNullOrEmpty(recipeName))
                {
                    RuntimeLogger.Log(MessageSeverity.Error, RuntimeSource.Recipe,
                        StringTable.CreateRecipe_Error_EmptyDocName);
                    return false;
                }

                if (!CheckPathName(recipeName))
                {
                    string emsg = string.Format(StringTable.CreateRecipe_Error_InvalidDocName, recipeName);
                    RuntimeLogger.Log(MessageSeverity.Error, RuntimeSource.Recipe, emsg);
                    return false;
                }

                RecipeEditor ed = new RecipeEditor();
                RecipeDocument doc = GetRecipeDocument(recipeName);

                // Se o documento não existe, crie um novo documento.
                if (doc == null)
                {
                    doc = new RecipeDocument();
                }

				// IsRelativePath must be set before the branch below reads it to decide how
				// RecipePath is stored.
				doc.IsRelativePath = relativeRpfPath;
				doc.Editor = ed;
                doc.Path = Path.Combine(Paths.RecipePath, recipeName);

				// Makes the data file extension match the mode, case-insensitively: with RPF,
				// "batch" becomes "batch.rpf" and "batch.RPF" is kept, while any other mode
				// appends ".xml" instead.
				if (saveMode == RecipeSaveMode.RPF)
				{
					if (!rpfPath.EndsWith(".rpf", StringComparison.CurrentCultureIgnoreCase))
					{
						rpfPath = rpfPath + ".rpf";
					}
				}
				else
				{
					if (!rpfPath.EndsWith(".xml", StringComparison.CurrentCultureIgnoreCase))
					{
						rpfPath = rpfPath + ".xml";
					}
				}

				if (!doc.IsRelativePath)
				{
					doc.RecipePath = rpfPath;
				}
				else
				{
					// A relative link is first anchored under Paths.RecipePath, then rewritten by
					// GetPathRelativeFromProjectPath against the document's Folder before it is
					// stored.
					rpfPath = Path.Combine(Paths.RecipePath, rpfPath);
					doc.RecipePath = Paths.GetPathRelativeFromProjectPath(rpfPath, doc.IsRelativePath, doc.Folder);
				}

                doc.SaveMode = saveMode;

                // Items are replaced only when a non-empty tag array is given; null or empty
                // leaves an existing document's items untouched. Blank entries are skipped, so
                // ["A", "", "B"] gives two items, A and B.
                if (tags != null && tags.Length != 0)
                {
                    doc.RecipeItems.Clear();
                    for (int i = 0; i < tags.Length; i++)
                    {
                        string t = tags[i];

                        if (!string.IsNullOrEmpty(t))
                        {
                            RcpItem tag = new RcpItem(t);
                            doc.RecipeItems.Add(tag);
                        }
                    }
                }

                recipeName = Path.GetFileName(recipeName); // removendo diretorios  (para evitar erros com Smart packer
                doc.SaveAs(recipeName);
            }
            catch (Exception ex)
            {
                RuntimeLogger.Log(MessageSeverity.Error, RuntimeSource.Recipe, ex);
                ret = false;
            }

            return ret;
        }

        /// <summary>
        /// Deletes the recipe's linked data file and then its document file, returning true
        /// whenever no exception occurs, even if neither file existed.
        /// </summary>
        public static bool RemoveRecipe(string recipeName)
        {
            bool ret = true;

            try
            {
                if (string.IsNullOrEmpty(recipeName))
                {
                    RuntimeLogger.Log(MessageSeverity.Error, RuntimeSource.Recipe,
                        StringTable.RemoveRecipe_Error_EmptyDocName);
                    return false;
                }

                RecipeDocument doc = GetRecipeDocument(recipeName);

                if (doc == null)
                {
                    string emsg = string.Format(StringTable.RemoveRecipe_Error_DocNotFound, recipeName);
                    RuntimeLogger.Log(MessageSeverity.Error, RuntimeSource.Recipe, emsg);
                    return false;
                }

                string path;

                // A relative RecipePath is turned back into an absolute path against the
                // document's Folder. An empty RecipePath yields an empty path, for which
                // File.Exists returns false, so no data file is deleted.
                if (!string.IsNullOrEmpty(doc.RecipePath))
                {
                    if (doc.IsRelativePath)
                    {
                        path = Paths.GetPathAbsolutFromProjectPath(doc.RecipePath, doc.Folder);
                    }
                    else
                    {
                        path = doc.RecipePath;
                    }
                }
                else
                {
                    path = "";
                }

                // The data file is deleted before the document file; if that first delete throws,
                // the document file is kept and false is returned.
                if (File.Exists(path))
                {
                    File.Delete(path);
                }

                if (File.Exists(doc.Path))
                {
                    File.Delete(doc.Path);
                }
            }
            catch (Exception ex)
            {
                RuntimeLogger.Log(MessageSeverity.Error, RuntimeSource.Recipe, ex);
                ret = false;
            }

            return ret;
        }

        /// <summary>
        /// [Não Bloqueante] Retorna uma lista com os telegrams do documento Smart Recipe indicado pelo recipeName parameter.
        /// </summary>
        /// <param name="recipeName">Recebe o nome do documento Smart Recipe.</param>
        public static List<string> GetRecipeTags(string recipeName)
        {
            // Always returns a list, never null. An empty or unknown recipe name logs an error and
            // gives an empty list, and items with a blank TagName are left out.
            List<string> tags = new List<string>();

            if (string.IsNullOrEmpty(recipeName))
            {
                string emsg = string.Format(StringTable.SVRecipe_Error_EmptyDocName, "SVRecipe.GetRecipeTags");
                RuntimeLogger.Log(MessageSeverity.Error, RuntimeSource.Recipe, emsg);
                return tags;
            }

            RecipeDocument doc = GetRecipeDocument(recipeName);

            if (doc == null)
            {
                string emsg = string.Format(StringTable.SVRecipe_Error_DocNotFound, "SVRecipe.GetRecipeTags", recipeName);
                RuntimeLogger.Log(MessageSeverity.Error, RuntimeSource.Recipe, emsg);
                return tags;
            }

            foreach (RcpItem rt in doc.RecipeItems)
            {
                if (!string.IsNullOrEmpty(rt.TagName))
                {
                    tags.Add(rt.TagName);
                }
            }

            return tags;
        }

        /// <summary>
        /// [Não Bloqueante] Retorna a lista de nomes das receitas contidas na pasta folderName parameter.
        /// </summary>
        /// <param name="folderName">Recebe o nome da pasta.</param>
        public static List<string> GetRecipeNames(string folderName)
        {
            // Lists the recipe documents in the given folder below Paths.RecipePath, as filled in
            // by the shared _recipeEditor.
            List<string> list = new List<string>();

            var folder = System.IO.Path.Combine(Paths.RecipePath, folderName);
            _recipeEditor.GetDocuments(folder, list);

            return list;
        }

        /// <summary>
        /// [Bloqueante] Acrescenta um Telegram no Smart Recipe com o Nome recipeName parameter.
        /// </summary>
        /// <param name="recipeName">Recebe o nome do Smart Recipe.</param>
        /// <param name="tagName">Recebe o nome de um Telegram</param>
        public static void AppendTagsToRecipe(string recipeName, string tagName)
        {
            // Wraps the single name in a list; duplicates, blanks and saving are handled by the
            // list overload.
            AppendTagsToRecipe(recipeName, new List<string>() { tagName });
        }

        /// <summary>
        /// [Bloqueante] Acrescenta um ou uma lista de Telegrams no Smart Recipe com o Nome recipeName parameter.
        /// </summary>
        /// <param name="recipeName">Recebe o nome do Smart Recipe.</param>
        /// <param name="tagNames">Recebe o nome de um ou uma lista de Telegrams</param>
        public static void AppendTagsToRecipe(string recipeName, List<string> tagNames)
        {
            // Adds each new tag name to the recipe and saves the document once at the end, even
            // when nothing was added; an empty or unknown recipe name logs and returns without
            // saving.
            if (string.IsNullOrEmpty(recipeName))
            {
                string emsg = string.Format(StringTable.SVRecipe_Error_EmptyDocName, "SVRecipe.AppendTagsToRecipe");
                RuntimeLogger.Log(MessageSeverity.Error, RuntimeSource.Recipe, emsg);
                return;
            }

            RecipeDocument doc = GetRecipeDocument(recipeName);

            if (doc == null)
            {
                string emsg = string.Format(StringTable.SVRecipe_Error_DocNotFound, "SVRecipe.AppendTagsToRecipe", recipeName);
                RuntimeLogger.Log(MessageSeverity.Error, RuntimeSource.Recipe, emsg);
                return;
            }

            foreach (string tagName in tagNames)
            {
                if (!string.IsNullOrEmpty(tagName))
                {
                    // Verificar se o documento já contém essa TAG
                    RcpItem tag = doc.RecipeItems.FirstOrDefault(rt => rt.TagName.ToUpper().Equals(tagName.ToUpper()));

                    // Matching is case-insensitive through ToUpper, so "Temp" is skipped if "TEMP"
                    // exists. A name repeated in tagNames is added only the first time, because
                    // the earlier copy is then found.
                    if (tag == null)
                    {
                        RcpItem newTag = new RcpItem(tagName);

                        // Keeps a blank last item at the end: with items [A, B, ""], appending C
                        // gives [A, B, C, ""]; with [A, B] it gives [A, B, C]; an empty list
                        // simply receives C.
                        if (doc.RecipeItems.Count > 0 && !string.IsNullOrEmpty(doc.RecipeItems[doc.RecipeItems.Count - 1].TagName))
                        {
                            doc.RecipeItems.Add(newTag);  // Adicionando o telegrama ao final da lista
                        }
                        else if (doc.RecipeItems.Count > 0 && ((string.IsNullOrEmpty(doc.RecipeItems[doc.RecipeItems.Count - 1].TagName))))
                        {
                            doc.RecipeItems.Insert(doc.RecipeItems.Count- 1, newTag); // Inserindo o telegrama antes da última posição vazia
                        }
                        else
                        {
                            doc.RecipeItems.Add(newTag);
                        }

                        string dmsg = string.Format(StringTable.AppendTagsFromRecipe_DebugLog, tagName, recipeName);
                        RuntimeLogger.Log(MessageSeverity.Debug, RuntimeSource.Recipe, dmsg);
                    }
                }
            }

            doc.Save();
        }

        /// <summary>
        /// [Bloqueante] Remove um Telegram do Smart Recipe com o Nome recipeName parameter.
        /// </summary>
        /// <param name="recipeName">Recebe o nome do Smart Recipe.</param>
        /// <param name="tagName">Recebe o nome de um Telegram</param>
        public static void RemoveTagsFromRecipe(string recipeName, string tagName)
        {
            // Wraps the single name in a list; a blank name is ignored by the list overload, which
            // still saves the document.
            RemoveTagsFromRecipe(recipeName, new List<string>() { tagName });
        }

        /// <summary>
        /// [Bloqueante] Remove um ou uma lista de Telegrams no Smart Recipe com o Nome recipeName parameter.
        /// </summary>
        /// <param name="recipeName">Recebe o nome do Smart Recipe.</param>
        /// <param name="tagNames">Recebe o nome de um ou uma lista de Telegrams</param>
        public static void RemoveTagsFromRecipe(string recipeName, List<string> tagNames)
        {
            // Removes each named tag and logs a warning for names not present. Matching is
            // case-insensitive, and only the first matching item is removed per name. The document
            // is saved once afterwards, whether or not anything changed.
            if (string.IsNullOrEmpty(recipeName))
            {
                string emsg = string.Format(StringTable.SVRecipe_Error_EmptyDocName, "SVRecipe.RemoveTagsFromRecipe");
                RuntimeLogger.Log(MessageSeverity.Error, RuntimeSource.Recipe, emsg);
                return;
            }

            RecipeDocument doc = GetRecipeDocument(recipeName);

            if (doc == null)
            {
                string emsg = string.Format(StringTable.SVRecipe_Error_DocNotFound, "SVRecipe.RemoveTagsFromRecipe", recipeName);
                RuntimeLogger.Log(MessageSeverity.Error, RuntimeSource.Recipe, emsg);
                return;
            }

            foreach (string tagName in tagNames)
            {
                if (!string.IsNullOrEmpty(tagName))
                {
                    RcpItem tag = doc.RecipeItems.FirstOrDefault(rt => rt.TagName.ToUpper().Equals(tagName.ToUpper()));

                    if (tag != null)
                    {
                        doc.RecipeItems.Remove(tag);

                        var dmsg = string.Format(StringTable.RemoveTagsFromRecipe_DebugLog, tagName, recipeName);
                        RuntimeLogger.Log(MessageSeverity.Debug, RuntimeSource.Recipe, dmsg);
                    }
                    else
                    {
                        var emsg = string.Format(StringTable.RemoveTagsFromRecipe_Error_TagNotFound, tagName, recipeName);
                        RuntimeLogger.Log(MessageSeverity.Warning, RuntimeSource.Recipe, emsg);
                    }
                }
            }

            doc.Save();
        }

        /// <summary>
        /// [Bloqueante] Remove todos os Telegrams do Smart Recipe com o nome recipeName parameter. 
        /// Acrescenta um ou uma lista de Telegrams no Smart Recipe com o Nome recipeName parameter.
        /// </summary>
        /// <param name="recipeName">Recebe o nome do Smart Recipe.</param>
        /// <param name="tagNames">Recebe o nome de um ou uma lista de Telegrams</param>
        public static void ReplaceTagsFromRecipe(string recipeName, List<string> tagNames)
        {
            // Clears every item, including any blank placeholder, then adds the given names in
            // order, skipping blanks and case-insensitive repeats, so ["a", "A", "b"] leaves [a,
            // b]. An empty name list saves the recipe with no items.
            if (string.IsNullOrEmpty(recipeName))
            {
                string emsg = string.Format(StringTable.SVRecipe_Error_EmptyDocName, "SVRecipe.ReplaceTagsFromRecipe");
                RuntimeLogger.Log(MessageSeverity.Error, RuntimeSource.Recipe, emsg);
                return;
            }

            RecipeDocument doc = GetRecipeDocument(recipeName);

            if (doc == null)
            {
                string emsg = string.Format(StringTable.SVRecipe_Error_DocNotFound, "SVRecipe.ReplaceTagsFromRecipe", recipeName);
                RuntimeLogger.Log(MessageSeverity.Error, RuntimeSource.Recipe, emsg);
                return;
            }

            doc.RecipeItems.Clear();

            var dmsg = string.Format(StringTable.ReplaceTagsFromRecipe_DebugLog, recipeName);
            RuntimeLogger.Log(MessageSeverity.Debug, RuntimeSource.Recipe, dmsg);

            foreach (string tagName in tagNames)
            {
                if (!string.IsNullOrEmpty(tagName))
                {
                    // Because the list was cleared first, this lookup only sees names added
                    // earlier in this loop, so it works purely as a duplicate filter.
                    RcpItem tag = doc.RecipeItems.FirstOrDefault(rt => rt.TagName.ToUpper().Equals(tagName.ToUpper()));

                    if (tag == null)
                    {
                        RcpItem newTag = new RcpItem(tagName);
                        doc.RecipeItems.Add(newTag);

                        dmsg = string.Format(StringTable.ReplaceTagsFromRecipe_DebugLog1, tagName, recipeName);
                        RuntimeLogger.Log(MessageSeverity.Debug, RuntimeSource.Recipe, dmsg);
                    }
                }
            }

            doc.Save();
        }

		/// <summary>
		/// Each read calls GetAllDocuments on the shared editor, and GetRecipeDocument enumerates
		/// this on every lookup.
		/// </summary>
		public static IList<string> RecipeDocs
		{
			get { return _recipeEditor.GetAllDocuments(); }
		}

		/// <summary>
		/// Single editor shared by RecipeDocs, GetRecipeNames and GetRecipeDocument; CreateRecipe,
		/// LoadRecipeApplications and GetRecipesFilesToSync build their own editors instead.
		/// </summary>
		private static readonly RecipeEditor _recipeEditor = new RecipeEditor();

		/// <summary>
		/// Retorna o objeto correspondente ao nome do arquivo passado por parâmetro, ou null se não for encontrado.
		/// </summary>
		public static RecipeDocument GetRecipeDocument(string RecipeFile)
		{
			if (string.IsNullOrEmpty(RecipeFile)) return null;

			// A trailing ".rcp" is dropped before matching. "Mix.rcp" searches for "Mix",
			// "Mix.v2.rcp" for "Mix.v2", and "Line1.A/Mix" is searched as given.
			if (RecipeFile.EndsWith(".rcp", StringComparison.CurrentCultureIgnoreCase))
			{
				RecipeFile = RecipeFile.Substring(0, RecipeFile.Length - 4);
			}

			string normalizeSeparator;
			// Candidates come from RecipeDocs in its enumeration order, and the first match wins.
			var documents = RecipeDocs.GetEnumerator();

			try
			{
				while (documents.MoveNext())
				{
					var rt = documents.Current;

					// An entry matches either by its last path segment or by its whole path, both
					// compared case-insensitively after '\\' is turned into '/'. With entries
					// "Line1\Mix" and "Line2\Mix", "Mix" returns whichever is listed first, while
					// "Line2/Mix" matches only the second, through the full-path test.
					normalizeSeparator = rt.Replace("\\", "/");

					if (normalizeSeparator.Contains("/"))
					{
						normalizeSeparator = normalizeSeparator.Split('/')[normalizeSeparator.Split('/').Length - 1];
					}

					if (normalizeSeparator.Equals(RecipeFile, StringComparison.CurrentCultureIgnoreCase)
						|| rt.Replace("\\", "/").Equals(RecipeFile.Replace("\\", "/"), StringComparison.CurrentCultureIgnoreCase))
					{
						return _recipeEditor.CreateDocument(rt) as RecipeDocument;
					}
				}
			}
			finally
			{
				// The enumerator is disposed in finally, so it is also released on the early
				// return from inside the loop.
				documents?.Dispose();
			}

			return null;
		}

		/// <summary>
		/// Describes a recipe as six strings in fixed order: RecipePath; IsRelativePath as "True"
		/// or "False"; "Default" or "Smart"; the save mode, or empty for the non-zero type; then
		/// TriggerSave and TriggerLoad. Any failure logs and returns an empty list, so callers can
		/// test Count before indexing.
		/// </summary>
		public static List<string> GetRecipeHeader(string recipeName)
        {
            try
            {
                if (string.IsNullOrEmpty(recipeName))
                {
                    string emsg = string.Format(StringTable.SVRecipe_Error_EmptyDocName, "SVRecipe.GetRecipeHeader");
                    RuntimeLogger.Log(MessageSeverity.Error, RuntimeSource.Recipe, emsg);
                    return new List<string>();
                }

                RecipeDocument doc = GetRecipeDocument(recipeName);

                if (doc == null)
                {
                    string emsg = string.Format(StringTable.SVRecipe_Error_DocNotFound, "SVRecipe.GetRecipeHeader", recipeName);
                    RuntimeLogger.Log(MessageSeverity.Error, RuntimeSource.Recipe, emsg);
                    return new List<string>();
                }

                List<string> list = new List<string>();

                list.Add(doc.RecipePath);
                list.Add(doc.IsRelativePath.ToString());

                if (doc.TypeIndex == 0)
                {
                    list.Add("Default");
                    list.Add(doc.SaveMode.ToString());
                }
                else
                {
                    list.Add("Smart");
                    list.Add("");
                }

                list.Add(doc.TriggerSave.ToString());
                list.Add(doc.TriggerLoad.ToString());

                return list;
            }
            catch (Exception ex)
            {
                string emsg = string.Format(StringTable.SVRecipe_Exception, "SVRecipe.GetRecipeHeader", ex.Message);
                RuntimeLogger.Log(MessageSeverity.Error, RuntimeSource.Recipe, emsg);
                return new List<string>();
            }
        }

        /// <summary>
        /// Collects the paths of existing linked data files for all recipes, loading every document
        /// through a fresh RecipeEditor; the result may be empty but is never null.
        /// </summary>
        public static List<string> GetRecipesFilesToSync()
        {
            var toSync = new List<string>();

            // Carrega todas as receitas e armazena na lista
            var recipes = new RecipeEditor().LoadAllDocuments();

            for (int i = 0; i < recipes.Count; i++)
            {
                RecipeDocument recipe = recipes[i] as RecipeDocument;

                if (recipe == null)
                {
                    continue;
                }

                // Relative links are resolved against the recipe's own folder. Only files
                // that exist are listed, and documents that are not RecipeDocument are skipped.
                string recipePath = recipe.IsRelativePath
                    ? Paths.GetPathAbsolutFromProjectPath(recipe.RecipePath, recipe.Folder)
                    : recipe.RecipePath;

                if (File.Exists(recipePath))
                {
                    toSync.Add(recipePath);
                }
            }

            return toSync;
        }
        #endregion
    }
}
