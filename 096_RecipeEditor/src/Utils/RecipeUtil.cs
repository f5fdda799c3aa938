/*
 * Gives static entry points for recipe documents: finding one by name, saving and loading its
 * data, creating and removing recipes, and editing the list of tags each recipe holds. Nearly
 * every public method first resolves the name through GetRecipeDocument, which scans the document
 * list of the shared RecipeEditorBase, and then works on the RecipeDocument it returns. Failures
 * are mostly reported through RuntimeLogger and turned into false, empty lists or an early return.
 * The void Save and Load overloads have no try block, so their exceptions, including the one
 * thrown for a TypeIndex other than 0, reach the caller. The list-taking tag methods change
 * RecipeItems in memory and persist the result with one Save call after their loop.
 */
using ConfigSuite.Internationalization;
using ConfigSuite.ProjectSettings;
using Editors;
using Kernel.Engine;
using Kernel.Helpers;
using Kernel.Messages;
using Kernel.Tag;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace RecipeEditor.Utils
{
    /// <summary>
    /// Holds only static members, so every caller in the process shares the same editor instance
    /// and engine reference.
    /// </summary>
    public class RecipeUtil
    {
        /// <summary>
        /// One editor shared by GetRecipeDocument, GetRecipeNames and RecipeDocs, so every name
        /// lookup runs against the document list this instance reports.
        /// </summary>
        private static readonly RecipeEditor RecipeEditorBase = new RecipeEditor();

        private static IEngine m_RecipeEngine;
        /// <summary>
        /// Static, so a value set here is seen by every caller in the process until it is set
        /// again.
        /// </summary>
        public static IEngine RecipeEngine
        {
            get { return m_RecipeEngine; }
            set { m_RecipeEngine = value; }
        }

        /// <summary>
        /// Saves through the document's own SaveRecipe and returns nothing, so the caller cannot
        /// see whether the save worked; use SaveAndWait to get a result.
        /// </summary>
        public static void Save(string recipe)
        {
            RecipeDocument doc = GetRecipeDocument(recipe);

            // The recipe file path is built by plain concatenation of Folder, Name and ".rcp", so
            // no separator is added between Folder and Name; a missing document or file only logs
            // an error.
            if (doc != null && File.Exists(Path.Combine(doc.Folder + doc.Name + ".rcp")))
            {
                // Only TypeIndex 0 is saved; any other value throws, and since there is no try
                // block here the exception reaches the caller.
                if (doc.TypeIndex == 0)

                    doc.SaveRecipe();

                else
                    throw new Exception("Smart Recipe not yet implemented for Linux");
            }
            else
            {
                RuntimeLogger.Log(
                    LogLevel.MessageSeverity.Error,
                    RuntimeSource.Recipe,
                    StringTable.RecipeDocument_ErrorFileNotFound);
            }
        }

        /// <summary>
        /// Same flow as the one-argument Save, except that the path argument is passed on to
        /// SaveRecipe.
        /// </summary>
        public static void Save(string recipe, string path)
        {
            RecipeDocument doc = GetRecipeDocument(recipe);

            if (doc != null && File.Exists(Path.Combine(doc.Folder + doc.Name + ".rcp")))
            {
                if (doc.TypeIndex == 0)

                    doc.SaveRecipe(path);

                else
                    throw new Exception("Smart Recipe not yet implemented for Linux");
            }
            else
            {
                RuntimeLogger.Log(
                    LogLevel.MessageSeverity.Error,
                    RuntimeSource.Recipe,
                    StringTable.RecipeDocument_ErrorFileNotFound);
            }
        }

        /// <summary>
        /// Loads the recipe data into the document through LoadRecipe; the existence check is on
        /// the .rcp document file, not on the data file it points to.
        /// </summary>
        public static void Load(string recipe)
        {
            RecipeDocument doc = GetRecipeDocument(recipe);

            if (doc != null && File.Exists(doc.Folder + doc.Name + ".rcp"))
            {
                if (doc.TypeIndex == 0)

                    doc.LoadRecipe();

                else
                    throw new Exception("Smart Recipe not yet implemented for Linux");
            }
            else
            {
                RuntimeLogger.Log(
                    LogLevel.MessageSeverity.Error,
                    RuntimeSource.Recipe,
                    StringTable.RecipeDocument_ErrorFileNotFound);
            }
        }

        /// <summary>
        /// Same as the one-argument Load, but the path argument is passed on to LoadRecipe.
        /// </summary>
        public static void Load(string recipe, string path)
        {
            RecipeDocument doc = GetRecipeDocument(recipe);

            if (doc != null && File.Exists(doc.Folder + doc.Name + ".rcp"))
            {
                if (doc.TypeIndex == 0)

                    doc.LoadRecipe(path);

                else
                    throw new Exception("Smart Recipe not yet implemented for Linux");
            }
            else
            {
                RuntimeLogger.Log(
                    LogLevel.MessageSeverity.Error,
                    RuntimeSource.Recipe,
                    StringTable.RecipeDocument_ErrorFileNotFound);
            }
        }

        // SaveAndWait, LoadSync and LoadExSync as the Windows twin (049 RecipeUtil) has them, for ZentaDex SVRecipe:
        // they return the result of the save or load; a missing document or file, or any error, gives false.
        public static bool SaveAndWait(string recipe)
        {
            // Every path out of the try block either sets result or returns, so the method never
            // returns an unset value.
            bool result;

            try
            {
                RecipeDocument doc = null;
                bool ret = false;

                doc = GetRecipeDocument(recipe);

                // A missing document and a missing .rcp file give the same logged error and a
                // false result, before any save is attempted.
                if (doc == null || !File.Exists(doc.Folder + doc.Name + ".rcp"))
                {
                    RuntimeLogger.Log(LogLevel.MessageSeverity.Error, RuntimeSource.Recipe, StringTable.RecipeDocument_ErrorFileNotFound);
                    return false;
                }

                if (doc.TypeIndex == 0)
                {
                    doc.SaveRecipe();
                    // The result comes from SaveResult read right after SaveRecipe; any exception
                    // from either call, or from reading Value, is caught below and turns into
                    // false.
                    ret = doc.SaveResult.Value;
                }
                else
                    throw new Exception("Smart Recipe not yet implemented for Linux");

                doc = null;

                result = ret;
            }
            catch (Exception ex)
            {
                RuntimeLogger.Log(LogLevel.MessageSeverity.Error, RuntimeSource.Recipe, ex);
                result = false;
            }

            return result;
        }

        public static bool SaveAndWait(string recipe, string path)
        {
            bool result;

            try
            {
                RecipeDocument doc = null;
                bool ret = false;

                doc = GetRecipeDocument(recipe);

                // Same checks as the one-argument SaveAndWait, but the logged message is the
                // RecipeUtil_EmptyRpfPathError entry.
                if (doc == null || !File.Exists(doc.Folder + doc.Name + ".rcp"))
                {
                    RuntimeLogger.Log(LogLevel.MessageSeverity.Error, RuntimeSource.Recipe, StringTable.RecipeUtil_EmptyRpfPathError);
                    return false;
                }

                if (doc.TypeIndex == 0)
                {
                    doc.SaveRecipe(path);
                    // The path argument only changes where SaveRecipe writes; the returned value
                    // is still read from SaveResult on the same document.
                    ret = doc.SaveResult.Value;
                }
                else
                    throw new Exception("Smart Recipe not yet implemented for Linux");

                doc = null;

                result = ret;
            }
            catch (Exception ex)
            {
                RuntimeLogger.Log(LogLevel.MessageSeverity.Error, RuntimeSource.Recipe, ex);
                result = false;
            }

            return result;
        }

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
                    RuntimeLogger.Log(LogLevel.MessageSeverity.Error, RuntimeSource.Recipe, StringTable.RecipeDocument_ErrorFileNotFound);
                    return false;
                }

                if (doc.TypeIndex == 0)
                {
                    doc.LoadRecipe();
                    // The result is read from LoadResult after LoadRecipe, and any exception
                    // becomes false through the catch below.
                    ret = doc.LoadResult.Value;
                }
                else
                    throw new Exception("Smart Recipe not yet implemented for Linux");

                doc = null;

                result = ret;
            }
            catch (Exception ex)
            {
                RuntimeLogger.Log(LogLevel.MessageSeverity.Error, RuntimeSource.Recipe, ex);
                result = false;
            }

            return result;
        }

        /// <summary>
        /// Loads from the given path and reports the outcome the same way LoadSync does: false for
        /// a missing document or file, a TypeIndex other than 0, or any exception.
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
                    RuntimeLogger.Log(LogLevel.MessageSeverity.Error, RuntimeSource.Recipe, StringTable.RecipeDocument_ErrorFileNotFound);
                    return false;
                }

                if (doc.TypeIndex == 0)
                {
                    doc.LoadRecipe(path);
                    ret = doc.LoadResult.Value;
                }
                else
                    throw new Exception("Smart Recipe not yet implemented for Linux");

                doc = null;

                result = ret;
            }
            catch (Exception ex)
            {
                RuntimeLogger.Log(LogLevel.MessageSeverity.Error, RuntimeSource.Recipe, ex);
                result = false;
            }

            return result;
        }

        /// <summary>
        /// Loads the data of every .rcp file in the "Aplicativos" subfolder of Paths.RecipePath; if
        /// that folder is missing, nothing happens and nothing is logged.
        /// </summary>
        public static void LoadRecipeApplications()
        {
            RecipeDocument doc = null;
            string[] recipeFiles = null;
            string appRecipePath = Path.Combine(Paths.RecipePath, "Aplicativos");

            if (Paths.DirectoryExists(appRecipePath))
            {
                recipeFiles = Paths.GetFiles(appRecipePath, "*.rcp");
                new RecipeEditor();
                doc = new RecipeDocument();

                for (int i = 0; i < recipeFiles.Length; i++)
                {
                    string recipeFile = recipeFiles[i];
                    // Each file is opened through the document left by the previous pass, so the
                    // loop always needs a non-null doc to call Open on.
                    doc = doc.Open(recipeFile) as RecipeDocument;

                    if (doc != null)

                        doc.LoadRecipe();

                    else
                        doc = new RecipeDocument();
                }
            }
        }

        /// <summary>
        /// Accepts only relative names made of valid segments. Examples: "Line1/Mix" passes if both
        /// segments are valid, "/Mix" fails as rooted, "a/../b" fails, and "Mix..v2" also fails
        /// because any ".." anywhere is refused.
        /// </summary>
        public static bool CheckPathName(string docName)
        {
            if (string.IsNullOrWhiteSpace(docName))

                return false;

            if (Path.IsPathRooted(docName))

                return false;

            if (docName.Contains(".."))

                return false;

            // Both slash kinds split the name, so "Line1\Mix" and "Line1/Mix" are checked alike.
            foreach (var segment in docName.Split(new[] { '/', '\\' }, StringSplitOptions.None))
            {
                // Empty segments come from doubled or trailing separators, as in "a//b" or "a/",
                // and are skipped rather than rejected.
                if (string.IsNullOrEmpty(segment))

                    continue;

                // Each segment goes through ReservedWords.IsValid with true as its second
                // argument; one invalid segment rejects the whole name.
                if (!new ReservedWords().IsValid(segment, true))

                    return false;
            }

            return true;
        }

        /// <summary>
        /// Cria uma nova receita na base de dados de receitas do projeto
        /// </summary>
        /// <param name="recipeName">Nome da receita</param>
        /// <param name="rpfPath">Caminho no qual a receita será salva</param>
        /// <param name="saveMode">Modo de salvamento da receita</param>
        /// <param name="tags">Tags que devem ser associadas à receita</param>
        /// <param name="relativeRpfPath">Flag que trata o caminho da receita como relativo ou não</param>
        public static bool CreateRecipe(string recipeName, string rpfPath, RecipeSaveMode saveMode, string[] tags, bool relativeRpfPath = false)
        {
            // Starts false, so every early return and the catch report failure; only a SaveAs that
            // completes without an exception sets it to true.
            bool ret = false;

            try
            {
                if (string.IsNullOrEmpty(recipeName))
                {
                    RuntimeLogger.Log(LogLevel.MessageSeverity.Error, RuntimeSource.Recipe, StringTable.CreateRecipe_Error_EmptyDocName);
                    return ret;
                }
                else if (!CheckPathName(recipeName))
                {
                    var err = string.Format(
                    StringTable.CreateRecipe_Error_InvalidDocName
                    , recipeName);
                    RuntimeLogger.Log(LogLevel.MessageSeverity.Error, RuntimeSource.Recipe, err);
                    return ret;
                }
                RecipeEditor recipeEditor = new RecipeEditor();
                // An existing recipe with the same name is reused and overwritten, so its settings
                // and, when new tags are given, its items are replaced.
                RecipeDocument recipe = GetRecipeDocument(recipeName);
                if (recipe == null)
                {
                    recipe = new RecipeDocument();
                }

                //--- Configurações da receita ---
                recipe.IsRelativePath = relativeRpfPath;
                recipe.Editor = recipeEditor;
                // Path keeps any folder part of the name, for example Paths.RecipePath combined
                // with "Line1/Mix", with no extension added.
                recipe.Path = Path.Combine(Paths.RecipePath, recipeName);

                // The default save mode forces an .rpf extension and every other mode forces .xml;
                // a suffix already present in any letter case is kept. Example: "Data/mix" becomes
                // "Data/mix.rpf", and "mix.XML" stays as it is for a non-default mode.
                if (saveMode == default(RecipeSaveMode))
                {
                    // A null rpfPath throws here; the catch below logs it and the method returns
                    // false.
                    if (!rpfPath.EndsWith(".rpf", StringComparison.CurrentCultureIgnoreCase))
                    {
                        rpfPath = rpfPath + ".rpf";
                    }
                }
                else if (!rpfPath.EndsWith(".xml", StringComparison.CurrentCultureIgnoreCase))
                {
                    rpfPath = rpfPath + ".xml";
                }

                if (recipe.IsRelativePath)
                {
                    // A relative data path is first anchored under Paths.RecipePath, then stored
                    // in the form GetPathRelativeFromProjectPath returns for the document folder.
                    rpfPath = Path.Combine(Paths.RecipePath, rpfPath);
                    recipe.RecipePath = Paths.GetPathRelativeFromProjectPath(rpfPath, recipe.IsRelativePath, recipe.Folder);
                }
                else
                {
                    recipe.RecipePath = rpfPath;
                }

                recipe.SaveMode = saveMode;

                //--- Validação da tag de receita ---
                if (tags != null && tags.Length > 0)
                {
                    // Giving tags clears every existing item first; with null or no tags, the
                    // items of a reused recipe stay as they were.
                    recipe.RecipeItems.Clear();

                    string[] tagNames = tags;
                    for (int i = 0; i < tagNames.Length; i++)
                    {
                        string tag = tagNames[i];

                        // Validando tag
                        RcpItem recipeItem = null;
                        // A tag that is not found at runtime or is a dummy tag is skipped with a
                        // warning, so the recipe can end up with fewer items than tags given.
                        // Duplicate names are not filtered in this loop.
                        ITag runtimeTag = TagManager.GetRuntimeTagFromTagName(tag) as ITag;
                        if (runtimeTag == null || TagManager.IsDummyTag(runtimeTag))
                        {
                            string err = string.Format(StringTable.SVRecipe_AppendTags_InvalidTag, "SVRecipe.CreateRecipe", tag, recipeName);
                            RuntimeLogger.Log(LogLevel.MessageSeverity.Warning, RuntimeSource.Recipe, err);
                            continue;
                        }

                        // Se a tag é válida, cria o item
                        recipeItem = new RcpItem(tag);
                        recipe.RecipeItems.Add(recipeItem);
                    }
                }
                //--- Fim da Validação da tag de receita ---

                if (File.Exists(Path.Combine(Paths.RecipePath, recipeName) + ".rcp"))
                {
                    // Only a warning: the save below still goes ahead and replaces the existing
                    // file.
                    RuntimeLogger.Log(LogLevel.MessageSeverity.Warning, RuntimeSource.Recipe, StringTable.CreateRecipe_Warning_OverwritingFile);
                }

                // Only the last segment is passed to SaveAs, so "Line1/Mix" is saved as "Mix",
                // while Path above still holds the folder part.
                recipeName = Path.GetFileName(recipeName);
                recipe.SaveAs(recipeName);

                ret = true;
            }
            catch (Exception exception)
            {
                var err = string.Format(
                    StringTable.SVRecipe_Exception
                    , "SVRecipe.CreateRecipe", exception.Message);
                RuntimeLogger.Log(LogLevel.MessageSeverity.Error, RuntimeSource.Recipe, err);
                ret = false;
            }
            return ret;
        }

        /// <summary>
        /// Remove receita da base de dados de receitas do projeto
        /// </summary>
        /// <param name="recipeName">Nome da receita</param>
        public static bool RemoveRecipe(string recipeName)
        {
            // An empty name or unknown recipe gives false; once the document is found, the result
            // is true even if neither file existed to delete.
            bool ret = false;

            try
            {
                if (string.IsNullOrEmpty(recipeName))
                {
                    RuntimeLogger.Log(
                        LogLevel.MessageSeverity.Error,
                        RuntimeSource.Recipe,
                        StringTable.RemoveRecipe_Error_EmptyDocName);
                    ret = false;
                }
                else
                {
                    RecipeDocument recipeDoc = GetRecipeDocument(recipeName);
                    if (recipeDoc == null)
                    {
                        var err = string.Format(
                            StringTable.RemoveRecipe_Error_DocNotFound
                            , recipeName);
                        RuntimeLogger.Log(LogLevel.MessageSeverity.Error, RuntimeSource.Recipe, err);
                        ret = false;
                    }
                    else
                    {
                        // The document file at Path is removed first, then the data file it points
                        // to; one missing file does not stop the other delete.
                        if (File.Exists(recipeDoc.Path))
                        {
                            File.Delete(recipeDoc.Path);
                        }

                        if (!string.IsNullOrEmpty(recipeDoc.RecipePath))
                        {
                            string recipePath = "";

                            if (recipeDoc.IsRelativePath)
                            {
                                // A relative data path is made absolute against the document
                                // folder before the delete, as GetRecipesFilesToSync also does.
                                recipePath = Paths.GetPathAbsolutFromProjectPath(recipeDoc.RecipePath, recipeDoc.Folder);
                            }
                            else
                            {
                                recipePath = recipeDoc.RecipePath;
                            }

                            if (File.Exists(recipePath))
                            {
                                File.Delete(recipePath);
                            }
                        }

                        ret = true;
                    }
                }
            }
            catch (Exception exception)
            {
                RuntimeLogger.Log(LogLevel.MessageSeverity.Error, RuntimeSource.Recipe, exception);
                ret = false;
            }

            return ret;
        }

        /// <summary>
        /// Obtém lista de tags da receita
        /// </summary>
        /// <param name="recipeName">Nome da receita</param>
        public static List<string> GetRecipeTags(string recipeName)
        {
            // An empty list, never null, is returned on every error, so callers can iterate
            // without a null check.
            List<string> tags = new List<string>();
            if (string.IsNullOrEmpty(recipeName))
            {
                var err = string.Format(
                    StringTable.SVRecipe_Error_EmptyDocName
                    , "SVRecipe.GetRecipeTags");
                RuntimeLogger.Log(LogLevel.MessageSeverity.Error, RuntimeSource.Recipe, err);
                return tags;
            }

            RecipeDocument recipeDoc = GetRecipeDocument(recipeName);

            if (recipeDoc == null)
            {
                var err = string.Format(
                    StringTable.SVRecipe_Error_DocNotFound
                    , "SVRecipe.GetRecipeTags", recipeName);
                RuntimeLogger.Log(LogLevel.MessageSeverity.Error, RuntimeSource.Recipe, err);
                return tags;
            }

            foreach (RcpItem item in recipeDoc.RecipeItems)
            {
                // Items with an empty tag name are skipped, so an empty placeholder row does not
                // show up in the result.
                if (!string.IsNullOrEmpty(item.TagName))
                {
                    tags.Add(item.TagName);
                }
            }
            return tags;
        }

        /// <summary>
        /// Adiciona uma nova tag a receita
        /// </summary>
        /// <param name="recipeName">Nome da receita</param>
        /// <param name="tagName">Nome da tag</param>
        public static void AppendTagsToRecipe(string recipeName, string tagName)
        {
            // Wraps the single name in a list and uses the list overload, so validation, duplicate
            // checks and saving are the same.
            AppendTagsToRecipe(recipeName, new List<string>() { tagName });
        }

        /// <summary>
        /// Adiciona uma ou todas que não existirem na receita
        /// </summary>
        /// <param name="recipeName">Nome da receita</param>
        /// <param name="tagNames">Lista com os nomes das tags</param>
        public static void AppendTagsToRecipe(string recipeName, List<string> tagNames)
        {
            // Errors only log and return, since the method has no return value or exception to
            // report them.
            if (string.IsNullOrEmpty(recipeName))
            {
                var err = string.Format(
                    StringTable.SVRecipe_Error_EmptyDocName
                    , "SVRecipe.AppendTagsToRecipe");
                RuntimeLogger.Log(LogLevel.MessageSeverity.Error, RuntimeSource.Recipe, err);
                return;
            }

            var recipeDocument = GetRecipeDocument(recipeName);
            if (recipeDocument == null)
            {
                var err = string.Format(
                    StringTable.SVRecipe_Error_DocNotFound
                    , "SVRecipe.AppendTagsToRecipe", recipeName);
                RuntimeLogger.Log(LogLevel.MessageSeverity.Error, RuntimeSource.Recipe, err);
                return;
            }

            // A null or empty tag list neither changes nor saves the document.
            if (tagNames != null && tagNames.Count > 0)
            {
                foreach (string tagName in tagNames)
                {
                    //--- Validação da tag de receita ---
                    var tag = TagManager.GetRuntimeTagFromTagName(tagName) as ITag;
                    // Validando tag
                    if (tag == null || TagManager.IsDummyTag(tag))
                    {
                        var err = string.Format(
                            StringTable.SVRecipe_AppendTags_InvalidTag
                            , "SVRecipe.AppendTagsToRecipe", tagName, recipeName);
                        RuntimeLogger.Log(LogLevel.MessageSeverity.Warning, RuntimeSource.Recipe, err);
                        continue;
                    }
                    //--- Fim da Validação da tag de receita ---
                    else if (!recipeDocument.RecipeItems.Any(r => r.TagName.ToUpper() == tagName.ToUpper()))
                    {
                        var recipeItem = new RcpItem(tagName);

                        //Para evitar de alguém ter adicionado manualmente algum item acima do último item (que inclusive é vazio), faz um tratamento de prioridade
                        int recipeItems = recipeDocument.RecipeItems.Count;
                        // If the last item has an empty tag name, the new item goes just before
                        // it, so the empty row stays last. Example: items A, B, "" plus C give A,
                        // B, C, "".
                        if (recipeItems > 0)
                        {
                            var lastItem = recipeDocument.RecipeItems[recipeItems - 1];
                            if (string.IsNullOrEmpty(lastItem.TagName))
                            {
                                recipeDocument.RecipeItems.Insert(recipeItems - 1, recipeItem);
                            }
                            else
                            {
                                recipeDocument.RecipeItems.Add(recipeItem);
                            }
                        }
                        else
                        {
                            recipeDocument.RecipeItems.Add(recipeItem);
                        }

                        var err = string.Format(
                            StringTable.AppendTagsFromRecipe_DebugLog
                            , tagName, recipeName);
                        RuntimeLogger.Log(LogLevel.MessageSeverity.Debug, RuntimeSource.Recipe, err);
                    }
                    else if (recipeDocument.RecipeItems.Any(r => r.TagName.ToUpper() == tagName.ToUpper()))
                    {
                        var err = string.Format(StringTable.AppendTagsFromRecipe_AddAlreadyIncludedTag, tagName, recipeName);
                        RuntimeLogger.Log(LogLevel.MessageSeverity.Debug, RuntimeSource.Recipe, err);
                    }
                }

                // One save after the loop stores all the accepted additions together, even if
                // every name was rejected or already present.
                recipeDocument.Save();
            }
        }

        /// <summary>
        /// Remove tag de uma receita
        /// </summary>
        /// <param name="recipeName">Nome da receita</param>
        /// <param name="tagName">Nome da tag a ser removida</param>
        public static void RemoveTagsFromRecipe(string recipeName, string tagName)
        {
            // Wraps the single name in a list and calls the list overload.
            RemoveTagsFromRecipe(recipeName, new List<string>() { tagName });
        }

        /// <summary>
        /// Remove tag de uma receita
        /// </summary>
        /// <param name="recipeName">Nome da receita</param>
        /// <param name="tagNames">Lista com os nomes das tags a serem removidas</param>
        public static void RemoveTagsFromRecipe(string recipeName, List<string> tagNames)
        {
            if (string.IsNullOrEmpty(recipeName))
            {
                var err = string.Format(
                    StringTable.SVRecipe_Error_EmptyDocName
                    , "SVRecipe.RemoveTagsFromRecipe");
                RuntimeLogger.Log(LogLevel.MessageSeverity.Error, RuntimeSource.Recipe, err);
                return;
            }

            var recipeDocument = GetRecipeDocument(recipeName);

            if (recipeDocument == null)
            {
                var err = string.Format(
                    StringTable.SVRecipe_Error_DocNotFound
                    , "SVRecipe.RemoveTagsFromRecipe", recipeName);
                RuntimeLogger.Log(LogLevel.MessageSeverity.Error, RuntimeSource.Recipe, err);
                return;
            }

            // Empty names are skipped without a message, while a name with no matching item gives
            // a warning.
            foreach (var tagName in tagNames)
            {
                if (!String.IsNullOrEmpty(tagName))
                {
                    // Only the first case-insensitive match is removed, so items "Temp" and "TEMP"
                    // lose only "Temp" when "temp" is given.
                    var recipeItem = recipeDocument.RecipeItems.FirstOrDefault(r => r.TagName.ToUpper().Equals(tagName.ToUpper()));

                    if (recipeItem != null)
                    {
                        recipeDocument.RecipeItems.Remove(recipeItem);
                        var err = string.Format(
                            StringTable.RemoveTagsFromRecipe_DebugLog
                            , tagName, recipeName);
                        RuntimeLogger.Log(LogLevel.MessageSeverity.Debug, RuntimeSource.Recipe, err);
                    }
                    else
                    {
                        string err = string.Format(
                            StringTable.RemoveTagsFromRecipe_Error_TagNotFound
                            , tagName, recipeName);
                        RuntimeLogger.Log(LogLevel.MessageSeverity.Warning, RuntimeSource.Recipe, err);
                    }
                }
            }

            // The document is saved even when nothing was removed.
            recipeDocument.Save();
        }

        /// <summary>
        /// Substitui tags de uma receita
        /// </summary>
        /// <param name="recipeName">Nome da receita</param>
        /// <param name="tagNames">Lista com os nomes das tags a serem substituídas</param>
        public static void ReplaceTagsFromRecipe(string recipeName, List<string> tagNames)
        {
            if (string.IsNullOrEmpty(recipeName))
            {
                var err = string.Format(
                    StringTable.SVRecipe_Error_EmptyDocName
                    , "SVRecipe.ReplaceTagsFromRecipe");
                RuntimeLogger.Log(LogLevel.MessageSeverity.Error, RuntimeSource.Recipe, err);
                return;
            }

            var recipeDocument = GetRecipeDocument(recipeName);

            if (recipeDocument == null)
            {
                var err = string.Format(
                    StringTable.SVRecipe_Error_DocNotFound
                    , "SVRecipe.ReplaceTagsFromRecipe", recipeName);
                RuntimeLogger.Log(LogLevel.MessageSeverity.Error, RuntimeSource.Recipe, err);
                return;
            }

            // Every item is removed first, including an empty trailing row, so the new list holds
            // only the names given below.
            recipeDocument.RecipeItems.Clear();

            var debugLogMessage = string.Format(StringTable.ReplaceTagsFromRecipe_DebugLog, recipeName);
            RuntimeLogger.Log(LogLevel.MessageSeverity.Debug, RuntimeSource.Recipe, debugLogMessage);

            foreach (var tagName in tagNames)
            {
                // Names here are not checked against runtime tags, unlike in AppendTagsToRecipe
                // and CreateRecipe. Empty names and case-insensitive repeats are dropped, so "A",
                // "a", "" and "B" give items A and B.
                if (!String.IsNullOrEmpty(tagName) &&
                    recipeDocument.RecipeItems.FirstOrDefault(r => r.TagName.ToUpper().Equals(tagName.ToUpper())) == null)
                {
                    var recipeItem = new RcpItem(tagName);
                    recipeDocument.RecipeItems.Add(recipeItem);

                    var debugLogMessage1 = string.Format(
                        StringTable.ReplaceTagsFromRecipe_DebugLog1
                        , tagName, recipeName);
                    RuntimeLogger.Log(LogLevel.MessageSeverity.Debug, RuntimeSource.Recipe, debugLogMessage1);
                }
            }
            recipeDocument.Save();
        }

        /// <summary>
        /// Carrega lista das receitas cadastradas na DBR
        /// </summary>
        public static List<string> GetRecipeNames(string folderName)
        {
            // The editor fills the list passed in, so the result holds whatever GetDocuments finds
            // under Paths.RecipePath combined with folderName.
            var recipeNames = new List<string>();
            var folderPath = Path.Combine(Paths.RecipePath, folderName);
            RecipeEditorBase.GetDocuments(folderPath, recipeNames);
            
            return recipeNames;
        }

        /// <summary>
        /// Every read calls GetAllDocuments again, so each lookup sees the list the editor reports
        /// at that moment.
        /// </summary>
        public static IList<string> RecipeDocs { get { return RecipeEditorBase.GetAllDocuments(); } }

        /// <summary>
        /// Returns null for an empty name or when no listed document matches; otherwise it returns
        /// the document that CreateDocument builds for the first match.
        /// </summary>
        public static RecipeDocument GetRecipeDocument(string RecipeFile)
        {
            if (string.IsNullOrEmpty(RecipeFile))
                return null;

            RecipeDocument recipeDocument = null;
            // A trailing ".rcp" is dropped, so "Pasta/Receita1.rcp" becomes "Pasta/Receita1";
            // inner dots, as in "Mix.v2" or "Line1.A/Mix", are kept.
            if (RecipeFile.EndsWith(".rcp", StringComparison.CurrentCultureIgnoreCase))
            {
                // The listed paths are compared with the name after this suffix is removed, so a
                // match needs the listed entry to carry no ".rcp" suffix either.
                RecipeFile = RecipeFile.Substring(0, RecipeFile.Length - 4);
            }

            using (var enumerator = RecipeDocs.GetEnumerator())
            {
                while (enumerator.MoveNext())
                {
                    var recipePath = enumerator.Current;
                    // Backslashes are turned into forward slashes so that listed paths from either
                    // separator style compare alike.
                    var dummyRecipe = recipePath.Replace(@"\", "/");

                    //Select file with folder ex: Pasta/Receita1.rcp or file ex: Receita1.rcp
                    if (dummyRecipe.Contains("/"))
                    {
                        // Keeps only the last segment, so the bare name "Receita1" matches a
                        // document listed as "Pasta/Receita1".
                        dummyRecipe = dummyRecipe.Split('/')[dummyRecipe.Split('/').Length - 1];
                    }

                    // A match is either the bare file name or the full path after separators are
                    // made uniform, ignoring case. The loop stops at the first match, so two
                    // folders holding the same file name resolve to whichever is listed first.
                    if (dummyRecipe.Equals(RecipeFile, StringComparison.CurrentCultureIgnoreCase)
                        || recipePath.Replace(@"\", "/").Equals(RecipeFile.Replace(@"\", "/"), StringComparison.CurrentCultureIgnoreCase))
                    {
                        recipeDocument = RecipeEditorBase.CreateDocument(recipePath) as RecipeDocument;
                        break;
                    }
                }
            }
            return recipeDocument;
        }

        /// <summary>
        /// Returns six strings in a fixed order: data path, relative flag, "Default" or "Smart",
        /// save mode, save trigger and load trigger. Any error gives an empty list instead.
        /// </summary>
        public static List<string> GetRecipeHeader(string recipeName)
        {
            try
            {
                if (string.IsNullOrEmpty(recipeName))
                {
                    var err = string.Format(StringTable.SVRecipe_Error_EmptyDocName, "SVRecipe.GetRecipeHeader");
                    RuntimeLogger.Log(LogLevel.MessageSeverity.Error, RuntimeSource.Recipe, err);
                    return new List<string>();
                }
                var recipeDoc = GetRecipeDocument(recipeName);
                if (recipeDoc == null)
                {
                    var err = string.Format(
                        StringTable.SVRecipe_Error_DocNotFound
                        , "SVRecipe.GetRecipeHeader", recipeName);
                    RuntimeLogger.Log(LogLevel.MessageSeverity.Error, RuntimeSource.Recipe, err);
                    return new List<string>();
                }

                var recipeHeader = new List<string>();
                recipeHeader.Add(recipeDoc.RecipePath);
                recipeHeader.Add(recipeDoc.IsRelativePath.ToString());
                // A non-default recipe gets "Smart" and an empty string in the save mode slot, so
                // the list keeps six entries in both branches.
                if (recipeDoc.TypeIndex == 0)
                {
                    recipeHeader.Add("Default");
                    recipeHeader.Add(recipeDoc.SaveMode.ToString());
                }
                else
                {
                    recipeHeader.Add("Smart");
                    recipeHeader.Add("");
                }
                recipeHeader.Add(recipeDoc.TriggerSave.ToString());
                recipeHeader.Add(recipeDoc.TriggerLoad.ToString());

                return recipeHeader;
            }
            catch (Exception exception)
            {
                var err = string.Format(
                    StringTable.SVRecipe_Exception
                    , "SVRecipe.GetRecipeHeader", exception.Message);
                RuntimeLogger.Log(LogLevel.MessageSeverity.Error, RuntimeSource.Recipe, err);
            }
            // Reached only after the catch, so an exception always ends with an empty list.
            return new List<string>();
        }

        /// <summary>
        /// Relative data paths are resolved against the document folder here, and only data files
        /// that exist on disk are listed.
        /// </summary>
        public static List<string> GetRecipesFilesToSync()
        {
            var recipeFilesList = new List<string>();
            // A fresh editor loads every document, and entries that are not RecipeDocument are
            // skipped; two recipes pointing at the same data file list it twice.
            foreach (IDocument doc in new RecipeEditor().LoadAllDocuments())
            {
                if (doc is RecipeDocument recipe)
                {
                    var recipePath = recipe.IsRelativePath ?
                    Paths.GetPathAbsolutFromProjectPath(recipe.RecipePath, recipe.Folder) : recipe.RecipePath;
                    if (File.Exists(recipePath))
                        recipeFilesList.Add(recipePath);
                }
            }
            return recipeFilesList;
        }
    }
}
