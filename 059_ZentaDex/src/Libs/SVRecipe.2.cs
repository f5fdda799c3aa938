/*
 * Exposes recipe file and tag operations as static methods, each of which reads
 * RuntimeConfiguration.Program.IsRemote when it is called. When the flag is true, the method
 * forwards its arguments to Kernel.AppClient.RecipeClientHelper, and when it is false, to
 * RecipeEditor.Utils.RecipeUtil. No state is kept between calls, so changing that flag changes the
 * target of the very next call. Return values from either helper go back to the caller unchanged.
 * The CreateRecipe overloads fill in defaults and all end in one CreateRecipe signature per side.
 */
using System;
using System.Collections.Generic;
using RENRIVAN.PDL.Sys;
using ConfigSuite;
using ConfigSuite.Params;
using Kernel;
using ZentaDex.Libs;


namespace ZentaDex.Libs
{
    /// <summary>
    /// Each public method carries a DrasaLin attribute whose first argument gives the method
    /// signature as text and whose second is a key string distinct from every other method's key.
    /// The parameter names in that text can differ from the real ones, as with filePath for
    /// pathRpf.
    /// </summary>
    [BriteDex()]
    public class SVRecipe
    {
        [DrasaLin("void Save(string RecipeFile)", "ZentaDex_RENRIVANRecipe_Save1")]
        public static void Save(string RecipeFile)
        {
            // Without a path, the remote side is reached through Save, while the path overload
            // below uses SaveEx. Locally, both overloads call RecipeUtil.Save and differ only in
            // argument count.
            if (RuntimeConfiguration.Program.IsRemote)
                Kernel.AppClient.RecipeClientHelper.Save(RecipeFile);
            else
                RecipeEditor.Utils.RecipeUtil.Save(RecipeFile);
        }
        [DrasaLin("void Save(string RecipeFile, string Path)", "ZentaDex_RENRIVANRecipe_Save2")]
        public static void Save(string RecipeFile, string Path)
        {
            // The remote helper names its two-argument form SaveEx rather than overloading Save,
            // so Path reaches a different remote method than in the one-argument version.
            if (RuntimeConfiguration.Program.IsRemote)
                Kernel.AppClient.RecipeClientHelper.SaveEx(RecipeFile, Path);
            else
                RecipeEditor.Utils.RecipeUtil.Save(RecipeFile, Path);
        }
        [DrasaLin("void Load(string RecipeFile)", "ZentaDex_RENRIVANRecipe_Load1")]
        public static void Load(string RecipeFile)
        {
            // Follows the same pattern as Save: Load on the remote side here, and LoadEx for the
            // path overload.
            if (RuntimeConfiguration.Program.IsRemote)
                Kernel.AppClient.RecipeClientHelper.Load(RecipeFile);
            else
                RecipeEditor.Utils.RecipeUtil.Load(RecipeFile);
        }
        [DrasaLin("void Load(string RecipeFile, string Path)", "ZentaDex_RENRIVANRecipe_Load2")]
        public static void Load(string RecipeFile, string Path)
        {
            // Path goes to LoadEx on the remote side and to the two-argument RecipeUtil.Load
            // locally.
            if (RuntimeConfiguration.Program.IsRemote)
                Kernel.AppClient.RecipeClientHelper.LoadEx(RecipeFile, Path);
            else
                RecipeEditor.Utils.RecipeUtil.Load(RecipeFile, Path);
        }
        [DrasaLin("bool CreateRecipe(string recipeName, string filePath)", "ZentaDex_RENRIVANRecipe_CreateRecipe")]
        public static bool CreateRecipe(string recipeName, string pathRpf)
        {
            // This shortest overload fixes the defaults: save mode GrpOnly, no tags (an empty
            // array from Array.Empty) and isRelative true. The remote call takes the mode as an
            // int, hence the cast, while the local call takes the enum itself.
            if (RuntimeConfiguration.Program.IsRemote)
                return Kernel.AppClient.RecipeClientHelper.CreateRecipe(recipeName, pathRpf,
                    (int)RecipeEditor.RecipeSaveMode.GrpOnly,
                    Array.Empty<string>(), true);
            else
                return RecipeEditor.Utils.RecipeUtil.CreateRecipe(recipeName, pathRpf,
                    RecipeEditor.RecipeSaveMode.GrpOnly,
                    Array.Empty<string>(), true);
        }
        [DrasaLin("bool CreateRecipe(string recipeName, string filePath, List<string> tags)", "ZentaDex_RENRIVANRecipe_CreateRecipe1")]
        public static bool CreateRecipe(string recipeName, string pathRpf, List<string> tags)
        {
            // Tags are copied into a new array before the call, so later changes to the list do
            // not reach the helper. A null list throws on ToArray before either side is called,
            // and an empty list yields an empty array.
            if (RuntimeConfiguration.Program.IsRemote)
                return Kernel.AppClient.RecipeClientHelper.CreateRecipe(recipeName, pathRpf,
                    (int)RecipeEditor.RecipeSaveMode.GrpOnly,
                    tags.ToArray(), true);
            else
                return RecipeEditor.Utils.RecipeUtil.CreateRecipe(recipeName, pathRpf,
                    RecipeEditor.RecipeSaveMode.GrpOnly,
                    tags.ToArray(), true);
        }
        [DrasaLin("bool CreateRecipe(string recipeName, string filePath, bool isRelative)", "ZentaDex_RENRIVANRecipe_CreateRecipe2")]
        public static bool CreateRecipe(string recipeName, string pathRpf, bool isRelative)
        {
            // Same as the shortest overload, except that isRelative comes from the caller instead
            // of being fixed to true.
            if (RuntimeConfiguration.Program.IsRemote)
                return Kernel.AppClient.RecipeClientHelper.CreateRecipe(recipeName, pathRpf,
                    (int)RecipeEditor.RecipeSaveMode.GrpOnly,
                    Array.Empty<string>(), isRelative);
            else
                return RecipeEditor.Utils.RecipeUtil.CreateRecipe(recipeName, pathRpf,
                    RecipeEditor.RecipeSaveMode.GrpOnly,
                    Array.Empty<string>(), isRelative);
        }
        [DrasaLin("bool CreateRecipe(string recipeName, string filePath, List<string> tags, bool isRelative)", "ZentaDex_RENRIVANRecipe_CreateRecipe3")]
        public static bool CreateRecipe(string recipeName, string pathRpf, List<string> tags, bool isRelative)
        {
            // Here only the save mode stays fixed at GrpOnly; tags and isRelative both come from
            // the caller.
            if (RuntimeConfiguration.Program.IsRemote)
                return Kernel.AppClient.RecipeClientHelper.CreateRecipe(recipeName, pathRpf,
                    (int)RecipeEditor.RecipeSaveMode.GrpOnly,
                    tags.ToArray(), isRelative);
            else
                return RecipeEditor.Utils.RecipeUtil.CreateRecipe(recipeName, pathRpf,
                    RecipeEditor.RecipeSaveMode.GrpOnly,
                    tags.ToArray(), isRelative);
        }
        [DrasaLin("bool CreateRecipe(string recipeName, string filePath, List<string> tags, bool isRelative, int saveMode)", "ZentaDex_RENRIVANRecipe_CreateRecipe4")]
        public static bool CreateRecipe(string recipeName, string pathRpf, List<string> tags, bool isRelative, int saveMode)
        {
            // Reduces the mode to one of two members. A value equal to RcpOnly is kept, and every
            // other integer, whether it names another enum member or none at all, becomes GrpOnly.
            // As a result, the enum cast on the local branch yields only RcpOnly or GrpOnly, and
            // the remote side receives one of the same two integers.
            if (saveMode != (int)RecipeEditor.RecipeSaveMode.RcpOnly)
                saveMode = (int)RecipeEditor.RecipeSaveMode.GrpOnly;
            // From here the flow matches the other overloads. The remote side gets the normalized
            // int as is, and the local side gets it cast back to RecipeEditor.RecipeSaveMode.
            if (RuntimeConfiguration.Program.IsRemote)
                return Kernel.AppClient.RecipeClientHelper.CreateRecipe(recipeName, pathRpf,
                    saveMode,
                    tags.ToArray(), isRelative);
            else
                return RecipeEditor.Utils.RecipeUtil.CreateRecipe(recipeName, pathRpf,
                    (RecipeEditor.RecipeSaveMode)saveMode,
                    tags.ToArray(), isRelative);
        }
        [DrasaLin("bool RemoveRecipe(string recipeName)", "ZentaDex_RENRIVANRecipe_RemoveRecipe")]
        public static bool RemoveRecipe(string recipeName)
        {
            // Returns whatever boolean the chosen helper reports; this method adds no existence
            // check of its own.
            if (RuntimeConfiguration.Program.IsRemote)
                return Kernel.AppClient.RecipeClientHelper.RemoveRecipe(recipeName);
            else
                return RecipeEditor.Utils.RecipeUtil.RemoveRecipe(recipeName);
        }
        [DrasaLin("List<string> GetRecipeTags(string recipeName)", "ZentaDex_RENRIVANRecipe_GetRecipeTags")]
        public static List<string> GetRecipeTags(string recipeName)
        {
            // The helper's list is returned directly, with no copy or null check added in this
            // method.
            if (RuntimeConfiguration.Program.IsRemote)
                return Kernel.AppClient.RecipeClientHelper.GetRecipeTags(recipeName);
            else
                return RecipeEditor.Utils.RecipeUtil.GetRecipeTags(recipeName);
        }
        [DrasaLin("void AppendTagsToRecipe(string recipeName, string tagName)", "ZentaDex_RENRIVANRecipe_AppendTagsToRecipes")]
        public static void AppendTagsToRecipe(string recipeName, string tagName)
        {
            // Single-tag form. The list overload below calls a method of the same name on each
            // helper.
            if (RuntimeConfiguration.Program.IsRemote)
                Kernel.AppClient.RecipeClientHelper.AppendTagsToRecipe(recipeName, tagName);
            else
                RecipeEditor.Utils.RecipeUtil.AppendTagsToRecipe(recipeName, tagName);
        }
        [DrasaLin("void AppendTagsToRecipe(string recipeName, List<string> tagNames)", "ZentaDex_RENRIVANRecipe_AppendTagsToRecipes1")]
        public static void AppendTagsToRecipe(string recipeName, List<string> tagNames)
        {
            // The list is passed to the helper as the same List object, unlike CreateRecipe, which
            // converts tags to an array first.
            if (RuntimeConfiguration.Program.IsRemote)
                Kernel.AppClient.RecipeClientHelper.AppendTagsToRecipe(recipeName, tagNames);
            else
                RecipeEditor.Utils.RecipeUtil.AppendTagsToRecipe(recipeName, tagNames);
        }
        [DrasaLin("void RemoveTagsFromRecipe(string recipeName, string tagName)", "ZentaDex_RENRIVANRecipe_RemoveTagsFromRecipe")]
        public static void RemoveTagsFromRecipe(string recipeName, string tagName)
        {
            // Mirrors AppendTagsToRecipe, with a single tag name.
            if (RuntimeConfiguration.Program.IsRemote)
                Kernel.AppClient.RecipeClientHelper.RemoveTagsFromRecipe(recipeName, tagName);
            else
                RecipeEditor.Utils.RecipeUtil.RemoveTagsFromRecipe(recipeName, tagName);
        }
        [DrasaLin("void RemoveTagsFromRecipe(string recipeName, List<string> tagNames)", "ZentaDex_RENRIVANRecipe_RemoveTagsFromRecipe1")]
        public static void RemoveTagsFromRecipe(string recipeName, List<string> tagNames)
        {
            // List form of the removal, passing the caller's list object through unchanged.
            if (RuntimeConfiguration.Program.IsRemote)
                Kernel.AppClient.RecipeClientHelper.RemoveTagsFromRecipe(recipeName, tagNames);
            else
                RecipeEditor.Utils.RecipeUtil.RemoveTagsFromRecipe(recipeName, tagNames);
        }
        [DrasaLin("void ReplaceTagsFromRecipe(string recipeName, List<string> tagNames)", "ZentaDex_RENRIVANRecipe_ReplaceTagsFromRecipe")]
        public static void ReplaceTagsFromRecipe(string recipeName, List<string> tagNames)
        {
            // Passes the full list to a separate ReplaceTagsFromRecipe method on each side rather
            // than combining the remove and append calls above.
            if (RuntimeConfiguration.Program.IsRemote)
                Kernel.AppClient.RecipeClientHelper.ReplaceTagsFromRecipe(recipeName, tagNames);
            else
                RecipeEditor.Utils.RecipeUtil.ReplaceTagsFromRecipe(recipeName, tagNames);
        }
        [DrasaLin("List<string> GetRecipeNames(string folderName)", "ZentaDex_RENRIVANRecipe_GetRecipeNames")]
        public static List<string> GetRecipeNames(string folderName)
        {
            // folderName is forwarded as is, with no path handling in this method.
            if (RuntimeConfiguration.Program.IsRemote)
                return Kernel.AppClient.RecipeClientHelper.GetRecipeNames(folderName);
            else
                return RecipeEditor.Utils.RecipeUtil.GetRecipeNames(folderName);
        }
        /// <summary>
        /// The attribute's comment key here lacks the RENRIVANRecipe segment used by the other
        /// recipe functions, so a lookup for it must use this exact key.
        /// </summary>
        [DrasaLin("List<string> GetRecipeHeader(string recipeName)", "ZentaDex_GetRecipeHeader")]
        public static List<string> GetRecipeHeader(string recipeName)
        {
            // Dispatches like the other recipe queries, returning the header list from whichever
            // helper matches IsRemote.
            if (RuntimeConfiguration.Program.IsRemote)
                return Kernel.AppClient.RecipeClientHelper.GetRecipeHeader(recipeName);
            else
                return RecipeEditor.Utils.RecipeUtil.GetRecipeHeader(recipeName);
        }
    }
}
