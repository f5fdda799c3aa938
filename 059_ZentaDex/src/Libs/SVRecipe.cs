/*
 * Routes every recipe operation to one of two backends: when Program.IsRemote is set the call goes
 * to RecipeClientHelper, otherwise to RecipeUtil. The class keeps no state of its own.
 * Program.IsRemote is read afresh on each call, and there is no try/catch, so return values and
 * exceptions come back from the chosen backend unchanged. Each public method carries a DrasaLin
 * attribute with a signature text and a distinct identifier. Method names do not always match
 * across the two backends, so each pairing below must be kept as written when an overload is added
 * or changed.
 */
using ConfigSuite.RuntimeConfiguration;
using Kernel;
using Kernel.AppClient;
using RecipeEditor;
using RecipeEditor.Utils;
using System;
using System.Collections.Generic;
using System.Linq;

namespace ZentaDex.Libs;
[BriteDex]
public class SVRecipe
{

    /// <summary>
    /// Void, so the caller gets no signal of success; SaveAndWait is the form that returns the
    /// backend's bool.
    /// </summary>
    [DrasaLin("void Save(string RecipeFile)", "ZentaDex_PHIRecipe_Save1")]
    public static void Save(string RecipeFile)
    {
        if (Program.IsRemote)
        {
            RecipeClientHelper.Save(RecipeFile);
            return;
        }

        RecipeUtil.Save(RecipeFile);
    }

    /// <summary>
    /// The two-argument form maps to SaveEx on the remote side but to the two-argument
    /// RecipeUtil.Save overload locally.
    /// </summary>
    [DrasaLin("void Save(string RecipeFile, string Path)", "ZentaDex_PHIRecipe_Save2")]
    public static void Save(string RecipeFile, string Path)
    {
        if (Program.IsRemote)
        {
            RecipeClientHelper.SaveEx(RecipeFile, Path);
            return;
        }

        RecipeUtil.Save(RecipeFile, Path);
    }

    [DrasaLin("void Load(string RecipeFile)", "ZentaDex_PHIRecipe_Load1")]
    public static void Load(string RecipeFile)
    {
        if (Program.IsRemote)
        {
            RecipeClientHelper.Load(RecipeFile);
            return;
        }

        RecipeUtil.Load(RecipeFile);
    }

    /// <summary>
    /// Same pairing as the two-argument Save: LoadEx remotely, the two-argument RecipeUtil.Load
    /// overload locally.
    /// </summary>
    [DrasaLin("void Load(string RecipeFile, string Path)", "ZentaDex_PHIRecipe_Load2")]
    public static void Load(string RecipeFile, string Path)
    {
        if (Program.IsRemote)
        {
            RecipeClientHelper.LoadEx(RecipeFile, Path);
            return;
        }

        RecipeUtil.Load(RecipeFile, Path);
    }



    /// <summary>
    /// Returns the backend's bool as is: SaveSync when remote, RecipeUtil.SaveAndWait when local.
    /// </summary>
    [DrasaLin("bool SaveAndWait(string RecipeFile)", "ZentaDex_PHIRecipe_SaveAndWait1")]
    public static bool SaveAndWait(string RecipeFile)
    {
        if (Program.IsRemote)
        {
            return RecipeClientHelper.SaveSync(RecipeFile);
        }

        return RecipeUtil.SaveAndWait(RecipeFile);
    }

    [DrasaLin("bool SaveAndWait(string RecipeFile, string Path)", "ZentaDex_PHIRecipe_SaveAndWait2")]
    public static bool SaveAndWait(string RecipeFile, string Path)
    {
        if (Program.IsRemote)
        {
            return RecipeClientHelper.SaveExSync(RecipeFile, Path);
        }

        return RecipeUtil.SaveAndWait(RecipeFile, Path);
    }

    /// <summary>
    /// The branch order is inverted compared with the Save methods, with the local case tested
    /// first. The local call is RecipeUtil.LoadSync, not a method named LoadAndWait.
    /// </summary>
    [DrasaLin("bool LoadAndWait(string RecipeFile)", "ZentaDex_PHIRecipe_LoadAndWait1")]
    public static bool LoadAndWait(string RecipeFile)
    {
        if (!Program.IsRemote)
        {
            return RecipeUtil.LoadSync(RecipeFile);
        }

        return RecipeClientHelper.LoadSync(RecipeFile);
    }

    /// <summary>
    /// Both backends use a method named LoadExSync here, unlike the single-argument form.
    /// </summary>
    [DrasaLin("bool LoadAndWait(string RecipeFile, string Path)", "ZentaDex_PHIRecipe_LoadAndWait2")]
    public static bool LoadAndWait(string RecipeFile, string Path)
    {
        if (!Program.IsRemote)
        {
            return RecipeUtil.LoadExSync(RecipeFile, Path);
        }

        return RecipeClientHelper.LoadExSync(RecipeFile, Path);
    }

    /// <summary>
    /// Fixes the save mode to RPF and sends an empty tag array. The local call omits isRelative and
    /// leaves it to RecipeUtil's own signature, while the remote call passes false explicitly.
    /// </summary>
    [DrasaLin("bool CreateRecipe(string recipeName, string filePath)", "ZentaDex_PHIRecipe_CreateRecipe")]
    public static bool CreateRecipe(string recipeName, string pathRpf)
    {
        if (!Program.IsRemote)
        {
            return RecipeUtil.CreateRecipe(recipeName, pathRpf, RecipeSaveMode.RPF,Array.Empty<string>());
        }

        // The client helper takes the save mode as an int, so the enum is cast here, whereas
        // RecipeUtil takes RecipeSaveMode directly.
        return RecipeClientHelper.CreateRecipe(recipeName, pathRpf, (int)RecipeSaveMode.RPF, Array.Empty<string>(), false);
    }

    /// <summary>
    /// tags must not be null, because tags.ToArray() runs before either backend is reached. An
    /// empty list becomes an empty array.
    /// </summary>
    [DrasaLin("bool CreateRecipe(string recipeName, string filePath, List<string> tags)", "ZentaDex_PHIRecipe_CreateRecipe1")]
    public static bool CreateRecipe(string recipeName, string pathRpf,List<string> tags)
    {
        if (!Program.IsRemote)
        {
            return RecipeUtil.CreateRecipe(recipeName, pathRpf, RecipeSaveMode.RPF, tags.ToArray());
        }

        return RecipeClientHelper.CreateRecipe(recipeName, pathRpf, (int)RecipeSaveMode.RPF, tags.ToArray(), false);
    }

    /// <summary>
    /// Like the two-argument form, but isRelative is forwarded to both backends instead of being
    /// fixed or omitted.
    /// </summary>
    [DrasaLin("bool CreateRecipe(string recipeName, string filePath, bool isRelative)", "ZentaDex_PHIRecipe_CreateRecipe2")]
    public static bool CreateRecipe(string recipeName, string pathRpf,bool isRelative)
    {
        if (!Program.IsRemote)
        {
            return RecipeUtil.CreateRecipe(recipeName, pathRpf, RecipeSaveMode.RPF, Array.Empty<string>(), isRelative);
        }

        return RecipeClientHelper.CreateRecipe(recipeName, pathRpf, (int)RecipeSaveMode.RPF, Array.Empty<string>(),isRelative);
    }

    [DrasaLin("bool CreateRecipe(string recipeName, string filePath, List<string> tags, bool isRelative)", "ZentaDex_PHIRecipe_CreateRecipe3")]
    public static bool CreateRecipe(string recipeName, string pathRpf, List<string> tags, bool isRelative)
    {
        if (!Program.IsRemote)
        {
            return RecipeUtil.CreateRecipe(recipeName, pathRpf, RecipeSaveMode.RPF, tags.ToArray(), isRelative);
        }

        return RecipeClientHelper.CreateRecipe(recipeName, pathRpf, (int)RecipeSaveMode.RPF, tags.ToArray(), isRelative);
    }

    /// <summary>
    /// This is the only overload that lets the caller pick the save mode.
    /// </summary>
    [DrasaLin("bool CreateRecipe(string recipeName, string filePath, List<string> tags, bool isRelative, int saveMode)", "ZentaDex_PHIRecipe_CreateRecipe4")]
    public static bool CreateRecipe(string recipeName, string pathRpf, List<string> tags, bool isRelative, int saveMode)
    {
        // Any value other than XML is coerced to RPF, so only these two modes ever reach a
        // backend. Passing (int)RecipeSaveMode.XML keeps XML, while -1 or any other unlisted
        // number becomes RPF. This also keeps the cast to RecipeSaveMode below from producing an
        // undefined enum value.
        if (saveMode != (int)RecipeSaveMode.XML)
        {
            saveMode = (int)RecipeSaveMode.RPF;
        }

        if (!Program.IsRemote)
        {
            // saveMode is cast back to the enum for RecipeUtil, while the remote helper receives
            // the already-normalized int.
            return RecipeUtil.CreateRecipe(recipeName, pathRpf, (RecipeSaveMode)saveMode, tags.ToArray(), isRelative);
        }

        return RecipeClientHelper.CreateRecipe(recipeName, pathRpf, saveMode, tags.ToArray(), isRelative);
    }

    /// <summary>
    /// Returns the backend's bool unchanged; the same name is used on both sides.
    /// </summary>
    [DrasaLin("bool RemoveRecipe(string recipeName)", "ZentaDex_PHIRecipe_RemoveRecipe")]
    public static bool RemoveRecipe(string recipeName)
    {
        if (!Program.IsRemote)
        {
            return RecipeUtil.RemoveRecipe(recipeName);
        }

        return RecipeClientHelper.RemoveRecipe(recipeName);
    }

    [DrasaLin("List<string> GetRecipeTags(string recipeName)", "ZentaDex_PHIRecipe_GetRecipeTags")]
    public static List<string> GetRecipeTags(string recipeName)
    {
        if (!Program.IsRemote)
        {
            return RecipeUtil.GetRecipeTags(recipeName);
        }

        return RecipeClientHelper.GetRecipeTags(recipeName);
    }

    /// <summary>
    /// The single-tag and list overloads share a name on both backends, so overload resolution
    /// picks the matching backend method from the argument type.
    /// </summary>
    [DrasaLin("void AppendTagsToRecipe(string recipeName, string tagName)", "ZentaDex_PHIRecipe_AppendTagsToRecipes")]
    public static void AppendTagsToRecipe(string recipeName, string tagName)
    {
        if (Program.IsRemote)
        {
            RecipeClientHelper.AppendTagsToRecipe(recipeName, tagName);
            return;
        }

        RecipeUtil.AppendTagsToRecipe(recipeName, tagName);
    }

    [DrasaLin("void AppendTagsToRecipe(string recipeName, List<string> tagNames)", "ZentaDex_PHIRecipe_AppendTagsToRecipes1")]
    public static void AppendTagsToRecipe(string recipeName, List<string> tagNames)
    {
        if (Program.IsRemote)
        {
            RecipeClientHelper.AppendTagsToRecipe(recipeName, tagNames);
            return;
        }

        RecipeUtil.AppendTagsToRecipe(recipeName, tagNames);
    }

    [DrasaLin("void RemoveTagsFromRecipe(string recipeName, string tagName)", "ZentaDex_PHIRecipe_RemoveTagsFromRecipe")]
    public static void RemoveTagsFromRecipe(string recipeName, string tagName)
    {
        if (Program.IsRemote)
        {
            RecipeClientHelper.RemoveTagsFromRecipe(recipeName, tagName);
            return;
        }

        RecipeUtil.RemoveTagsFromRecipe(recipeName, tagName);
    }

    [DrasaLin("void RemoveTagsFromRecipe(string recipeName, List<string> tagNames)", "ZentaDex_PHIRecipe_RemoveTagsFromRecipe1")]
    public static void RemoveTagsFromRecipe(string recipeName, List<string> tagNames)
    {
        if (Program.IsRemote)
        {
            RecipeClientHelper.RemoveTagsFromRecipe(recipeName, tagNames);
            return;
        }

        RecipeUtil.RemoveTagsFromRecipe(recipeName, tagNames);
    }

    /// <summary>
    /// Unlike the append and remove tag methods, this has no single-tag overload; the whole list is
    /// forwarded as given.
    /// </summary>
    [DrasaLin("void ReplaceTagsFromRecipe(string recipeName, List<string> tagNames)", "ZentaDex_PHIRecipe_ReplaceTagsFromRecipe")]
    public static void ReplaceTagsFromRecipe(string recipeName, List<string> tagNames)
    {
        if (Program.IsRemote)
        {
            RecipeClientHelper.ReplaceTagsFromRecipe(recipeName, tagNames);
            return;
        }

        RecipeUtil.ReplaceTagsFromRecipe(recipeName, tagNames);
    }

    [DrasaLin("List<string> GetRecipeNames(string folderName)", "ZentaDex_PHIRecipe_GetRecipeNames")]
    public static List<string> GetRecipeNames(string folderName) // Все рецепты одной группы
    {

        if (!Program.IsRemote)
        {
            return RecipeUtil.GetRecipeNames(folderName);
        }

        return RecipeClientHelper.GetRecipeNames(folderName);
    }

    /// <summary>
    /// The header list comes from whichever backend is active, with no conversion in between.
    /// </summary>
    [DrasaLin("List<string> GetRecipeHeader(string recipeName)", "ZentaDex_GetRecipeHeader")]
    public static List<string> GetRecipeHeader(string recipeName)
    {
        if (!Program.IsRemote)
        {
            return RecipeUtil.GetRecipeHeader(recipeName);
        }

        return RecipeClientHelper.GetRecipeHeader(recipeName);
    }
}
