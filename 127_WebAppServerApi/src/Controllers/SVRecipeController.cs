/*
 * Exposes recipe file operations over HTTP as POST actions. Each binds a JSON SVRecipeModel and
 * forwards selected fields to one SVRecipe call, returning that call's bool or string list, or
 * nothing. The controller keeps no state of its own, so whatever order between calls the recipes
 * need is set by SVRecipe, not by this class.
 */
using Microsoft.AspNetCore.Mvc;
using WebAppServerApi.Models;
using ZentaDex.Libs;
using WebAppServerApi.Helpers;
using System.Collections.Generic;

namespace WebAppServerApi.Controllers
{
  [ApiController]
  [Route("[controller]")]
  public class SVRecipeController : ControllerBase
  {
    [HttpPost("Save")]
    public void Save([FromBody] SVRecipeModel model)
    {
      SVRecipe.Save(model.RecipeFile);
    }

    [HttpPost("SaveEx")]
    public void SaveEx([FromBody] SVRecipeModel model)
    {
      // SaveEx and LoadEx differ from Save and Load only by also passing Path.
      SVRecipe.Save(model.RecipeFile, model.Path);
    }

    [HttpPost("Load")]
    public void Load([FromBody] SVRecipeModel model)
    {
      SVRecipe.Load(model.RecipeFile);
    }

    [HttpPost("LoadEx")]
    public void LoadEx([FromBody] SVRecipeModel model)
    {
      SVRecipe.Load(model.RecipeFile, model.Path);
    }

    [HttpPost("CreateRecipe")]
    public bool CreateRecipe([FromBody] SVRecipeModel model)
    {
      // IsRelativePath and SaveMode are read by this action alone.
      return SVRecipe.CreateRecipe(model.RecipeFile, model.Path, model.Tags, model.IsRelativePath, model.SaveMode);
    }

    [HttpPost("RemoveRecipe")]
    public bool RemoveRecipe([FromBody] SVRecipeModel model)
    {
      return SVRecipe.RemoveRecipe(model.RecipeFile);
    }

    [HttpPost("GetRecipeTags")]
    public List<string> GetRecipeTags([FromBody] SVRecipeModel model)
    {
      return SVRecipe.GetRecipeTags(model.RecipeFile);
    }

    [HttpPost("AppendTagsToRecipe")]
    public void AppendTagsToRecipe([FromBody] SVRecipeModel model)
    {
      SVRecipe.AppendTagsToRecipe(model.RecipeFile, model.Tags);
    }

    [HttpPost("RemoveTagsFromRecipe")]
    public void RemoveTagsFromRecipe([FromBody] SVRecipeModel model)
    {
      SVRecipe.RemoveTagsFromRecipe(model.RecipeFile, model.Tags);
    }

    [HttpPost("ReplaceTagsFromRecipe")]
    public void ReplaceTagsFromRecipe([FromBody] SVRecipeModel model)
    {
      SVRecipe.ReplaceTagsFromRecipe(model.RecipeFile, model.Tags);
    }

    [HttpPost("GetRecipeNames")]
    public List<string> GetRecipeNames([FromBody] SVRecipeModel model)
    {
      // The only action here that reads FolderName instead of RecipeFile.
      return SVRecipe.GetRecipeNames(model.FolderName);
    }

    [HttpPost("GetRecipeHeader")]
    public List<string> GetRecipeHeader([FromBody] SVRecipeModel model)
    {
      return SVRecipe.GetRecipeHeader(model.RecipeFile);
    }
  }
}
