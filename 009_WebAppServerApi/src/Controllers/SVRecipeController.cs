/*
 * Forwards recipe requests from HTTP POST bodies to the static SVRecipe API, one action per
 * operation, with every body bound to SVRecipeModel. Save, Load and the tag-editing actions return
 * nothing. The AndWait variants, CreateRecipe and RemoveRecipe return SVRecipe's bool, and the
 * tag, name and header queries return string lists serialized as JSON. Each Ex action adds
 * model.Path to the call that its non-Ex twin makes without it. The controller keeps no state of
 * its own between requests.
 */
using System.Collections.Generic;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using WebAppServerApi.Models;
using ZentaDex.Libs;

namespace WebAppServerApi.Controllers
{
    [Microsoft.AspNetCore.Mvc.Route("[controller]")]
    [Microsoft.AspNetCore.Mvc.ApiController]
    public class SVRecipeController : Microsoft.AspNetCore.Mvc.ControllerBase
    {
        [Microsoft.AspNetCore.Mvc.HttpPost("Save")]
        public void Save([Microsoft.AspNetCore.Mvc.FromBody] SVRecipeModel model)
        {
            // The action returns void, so the response carries no result from SVRecipe.
            // SaveAndWait is the variant that reports an outcome.
            SVRecipe.Save(model.RecipeFile);
        }

        [Microsoft.AspNetCore.Mvc.HttpPost("SaveEx")]
        public void SaveEx([Microsoft.AspNetCore.Mvc.FromBody] SVRecipeModel model)
        {
            SVRecipe.Save(model.RecipeFile, model.Path);
        }

        [Microsoft.AspNetCore.Mvc.HttpPost("Load")]
        public void Load([Microsoft.AspNetCore.Mvc.FromBody] SVRecipeModel model)
        {
            SVRecipe.Load(model.RecipeFile);
        }

        [Microsoft.AspNetCore.Mvc.HttpPost("LoadEx")]
        public void LoadEx([Microsoft.AspNetCore.Mvc.FromBody] SVRecipeModel model)
        {
            SVRecipe.Load(model.RecipeFile, model.Path);
        }

        [Microsoft.AspNetCore.Mvc.HttpPost("SaveAndWait")]
        public bool SaveAndWait([Microsoft.AspNetCore.Mvc.FromBody] SVRecipeModel model)
        {
            // The bool from SVRecipe.SaveAndWait becomes the response body, and the request stays
            // open until that call returns.
            return SVRecipe.SaveAndWait(model.RecipeFile);
        }

        [Microsoft.AspNetCore.Mvc.HttpPost("SaveAndWaitEx")]
        public bool SaveAndWaitEx([Microsoft.AspNetCore.Mvc.FromBody] SVRecipeModel model)
        {
            return SVRecipe.SaveAndWait(model.RecipeFile, model.Path);
        }

        [Microsoft.AspNetCore.Mvc.HttpPost("LoadAndWait")]
        public bool LoadAndWait([Microsoft.AspNetCore.Mvc.FromBody] SVRecipeModel model)
        {
            return SVRecipe.LoadAndWait(model.RecipeFile);
        }

        [Microsoft.AspNetCore.Mvc.HttpPost("LoadAndWaitEx")]
        public bool LoadAndWaitEx([Microsoft.AspNetCore.Mvc.FromBody] SVRecipeModel model)
        {
            return SVRecipe.LoadAndWait(model.RecipeFile, model.Path);
        }

        [Microsoft.AspNetCore.Mvc.HttpPost("CreateRecipe")]
        public bool CreateRecipe([Microsoft.AspNetCore.Mvc.FromBody] SVRecipeModel model)
        {
            // Five fields are passed in this order: RecipeFile, Path, Tags, IsRelativePath,
            // SaveMode.
            return SVRecipe.CreateRecipe(model.RecipeFile, model.Path, model.Tags, model.IsRelativePath, model.SaveMode);
        }

        [Microsoft.AspNetCore.Mvc.HttpPost("RemoveRecipe")]
        public bool RemoveRecipe([Microsoft.AspNetCore.Mvc.FromBody] SVRecipeModel model)
        {
            return SVRecipe.RemoveRecipe(model.RecipeFile);
        }

        [Microsoft.AspNetCore.Mvc.HttpPost("GetRecipeTags")]
        public List<string> GetRecipeTags([Microsoft.AspNetCore.Mvc.FromBody] SVRecipeModel model)
        {
            return SVRecipe.GetRecipeTags(model.RecipeFile);
        }

        [Microsoft.AspNetCore.Mvc.HttpPost("AppendTagsToRecipe")]
        public void AppendTagsToRecipe([Microsoft.AspNetCore.Mvc.FromBody] SVRecipeModel model)
        {
            // Tags is passed as received. The append, remove and replace actions all read the same
            // Tags field, and only the SVRecipe method called differs.
            SVRecipe.AppendTagsToRecipe(model.RecipeFile,model.Tags);
        }

        [Microsoft.AspNetCore.Mvc.HttpPost("RemoveTagsFromRecipe")]
        public void RemoveTagsFromRecipe([Microsoft.AspNetCore.Mvc.FromBody] SVRecipeModel model)
        {
            SVRecipe.RemoveTagsFromRecipe(model.RecipeFile,model.Tags);
        }

        [Microsoft.AspNetCore.Mvc.HttpPost("ReplaceTagsFromRecipe")]
        public void ReplaceTagsFromRecipe([Microsoft.AspNetCore.Mvc.FromBody] SVRecipeModel model)
        {
            SVRecipe.ReplaceTagsFromRecipe(model.RecipeFile, model.Tags);
        }

        [Microsoft.AspNetCore.Mvc.HttpPost("GetRecipeNames")]
        public List<string> GetRecipeNames([Microsoft.AspNetCore.Mvc.FromBody] SVRecipeModel model)
        {
            // This action reads FolderName rather than RecipeFile, and it is the only action in
            // this controller that uses that field.
            return SVRecipe.GetRecipeNames(model.FolderName);
        }

        [Microsoft.AspNetCore.Mvc.HttpPost("GetRecipeHeader")]
        public List<string> GetRecipeHeader([Microsoft.AspNetCore.Mvc.FromBody] SVRecipeModel model)
        {
            // Only RecipeFile is read, and the returned list is serialized as a JSON array.
            return SVRecipe.GetRecipeHeader(model.RecipeFile);
        }


    }
}
