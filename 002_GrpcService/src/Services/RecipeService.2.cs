using GrpcProto.Protos;
using Grpc.Core;
using Microsoft.Extensions.Logging;
using System.Runtime.InteropServices;
using Kernel.Helpers;
using System;
using RecipeEditor;
using System.Collections.Generic;
using System.Linq;
using RecipeEditor.Utils;
using System.Threading.Tasks;
using LogLevel = ConfigSuite.ProjectSettings.LogLevel;

namespace GrpcService.Services
{
  //================================================================================
  /// <summary>
  /// Represents a service for interacting with recipes.
  /// </summary>
  public class RecipeService : Recipes.RecipesBase
  {
    //--------------------------------------------------------------------------------
    /// <summary>
    /// Logger instance.
    /// </summary>
    private readonly ILogger<RecipeService> _logger;

    //--------------------------------------------------------------------------------
    /// <summary>
    /// Construct new instance. 
    /// </summary>
    /// <param name="logger">Pass instance of logger. Logger instance can be singleton.</param>
    public RecipeService(ILogger<RecipeService> logger)
    {
      _logger = logger;
    }

    //--------------------------------------------------------------------------------
    /// <summary>
    /// Save recipe. 
    /// </summary>
    /// <remarks>Recipe instance my is modified by callback from Recipe editor module.</remarks>
    /// <param name="request">Request.</param>
    /// <param name="context">Context.</param>
    public override Task<SaveReply> Save(SaveRequest request, ServerCallContext context)
    {
      RecipeUtil.Save(request.Recipe);

      return Task.FromResult(new SaveReply());
    }

    //--------------------------------------------------------------------------------
    /// <summary>
    /// Save recipe ex. 
    /// </summary>
    /// <remarks>Recipe instance my is modified by callback from Recipe editor module.</remarks>
    /// <param name="request">Request.</param>
    /// <param name="context">Context.</param>
    public override Task<SaveExReply> SaveEx(SaveExRequest request, ServerCallContext context)
    {
      RecipeUtil.Save(request.Recipe, request.Path);

      return Task.FromResult(new SaveExReply());
    }

    //--------------------------------------------------------------------------------
    /// <summary>
    /// Load recipe.
    /// </summary>
    /// <remarks>Recipe instance my is modified by callback from Recipe editor module.</remarks>
    /// <param name="request">Request.</param>
    /// <param name="context">Context.</param>
    public override Task<LoadReply> Load(LoadRequest request, ServerCallContext context)
    {
      RecipeUtil.Load(request.Recipe);

      return Task.FromResult(new LoadReply());
    }

    //--------------------------------------------------------------------------------
    /// <summary>
    /// Load recipe ex.
    /// </summary>
    /// <remarks>Recipe instance my is modified by callback from Recipe editor module.</remarks>
    /// <param name="request">Request.</param>
    /// <param name="context">Context.</param>
    public override Task<LoadExReply> LoadEx(LoadExRequest request, ServerCallContext context)
    {
      RecipeUtil.Load(request.Recipe, request.Path);

      return Task.FromResult(new LoadExReply());
    }

    //--------------------------------------------------------------------------------
    /// <summary>
    /// Save recipe (sync. method).
    /// </summary>
    /// <remarks>Recipe instance my is modified by callback from Recipe editor module.</remarks>
    /// <param name="request">Request.</param>
    /// <param name="context">Context.</param>
    public override Task<SaveSyncReply> SaveSync(SaveSyncRequest request, ServerCallContext context)
    {
      bool hasSaved = false;

      try
      {
        if (RuntimeInformation.IsOSPlatform(OSPlatform.Linux))
        {
          throw new System.NotImplementedException();
        }
        hasSaved = RecipeUtil.SaveAndWait(request.Recipe);
      }
      catch (NotImplementedException)
      {
        hasSaved = false;
        LinuxHelper.HandleLinuxNotImplementedException("SVRecipe.SaveSync()");
      }
      return Task.FromResult(new SaveSyncReply()
      {
        HasSaved = hasSaved,
      });
    }

    //--------------------------------------------------------------------------------
    /// <summary>
    /// Save recipe ex (sync. method).
    /// </summary>
    /// <remarks>Recipe instance my is modified by callback from Recipe editor module.</remarks>
    /// <param name="request">Request.</param>
    /// <param name="context">Context.</param>
    public override Task<SaveExSyncReply> SaveExSync(SaveExSyncRequest request, ServerCallContext context)
    {
      bool hasSaved = false;

      try
      {
        if (RuntimeInformation.IsOSPlatform(OSPlatform.Linux))
        {
          throw new System.NotImplementedException();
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
        RuntimeLogger.Log(LogLevel.MessageSeverity.Error, Kernel.Messages.RuntimeSource.RecipeEditor, ex);
        hasSaved = false;
      }
      return Task.FromResult(new SaveExSyncReply()
      {
        HasSaved = hasSaved,
      });
    }

    //--------------------------------------------------------------------------------
    /// <summary>
    /// Load recipe (sync. method).
    /// </summary>
    /// <remarks>Recipe instance my is modified by callback from Recipe editor module.</remarks>
    /// <param name="request">Request.</param>
    /// <param name="context">Context.</param>
    public override Task<LoadSyncReply> LoadSync(LoadSyncRequest request, ServerCallContext context)
    {
      bool hasLoaded = false;

      try
      {
        if (RuntimeInformation.IsOSPlatform(OSPlatform.Linux))
        {
          throw new System.NotImplementedException();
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
        RuntimeLogger.Log(LogLevel.MessageSeverity.Error, Kernel.Messages.RuntimeSource.RecipeEditor, ex);
        hasLoaded = false;
      }
      return Task.FromResult(new LoadSyncReply()
      {
        HasLoaded = hasLoaded,
      });
    }

    //--------------------------------------------------------------------------------
    /// <summary>
    /// Load recipe ex (sync. method).
    /// </summary>
    /// <remarks>Recipe instance my is modified by callback from Recipe editor module.</remarks>
    /// <param name="request">Request.</param>
    /// <param name="context">Context.</param>
    public override Task<LoadExSyncReply> LoadExSync(LoadExSyncRequest request, ServerCallContext context)
    {
      bool hasLoaded = false;

      try
      {
        if (RuntimeInformation.IsOSPlatform(OSPlatform.Linux))
        {
          throw new System.NotImplementedException();
        }
        hasLoaded = RecipeUtil.LoadExSync(request.Recipe, request.Path);
      }
      catch (NotImplementedException)
      {
        LinuxHelper.HandleLinuxNotImplementedException("SVRecipe.LoadExSync()");
        hasLoaded = false;
      }
      catch (Exception ex)
      {
        RuntimeLogger.Log(LogLevel.MessageSeverity.Error, Kernel.Messages.RuntimeSource.RecipeEditor, ex);
        hasLoaded = false;
      }
      return Task.FromResult(new LoadExSyncReply()
      {
        HasLoaded = hasLoaded,
      });
    }

    //--------------------------------------------------------------------------------
    /// <summary>
    /// Create new recipe.
    /// </summary>
    /// <param name="request">Request.</param>
    /// <param name="context">Context.</param>
    public override Task<CreateRecipeReply> CreateRecipe(CreateRecipeRequest request, ServerCallContext context)
    {
      bool hasCreated = false;

      try
      {
        RecipeSaveMode mode = (RecipeSaveMode)Enum.Parse(typeof(RecipeSaveMode), request.SaveMode.ToString());

        hasCreated = RecipeUtil.CreateRecipe(request.RecipeName, request.RpfPath, mode, request.Tags.ToArray(), request.IsRelativePath);
      }
      catch (Exception ex)
      {
        RuntimeLogger.Log(LogLevel.MessageSeverity.Error, Kernel.Messages.RuntimeSource.RecipeEditor, ex);
        hasCreated = false;
      }

      return Task.FromResult(new CreateRecipeReply()
      {
        HasCreated = hasCreated,
      });
    }

    //--------------------------------------------------------------------------------
    /// <summary>
    /// Remove recipe.
    /// </summary>
    /// <param name="request">Request.</param>
    /// <param name="context">Context.</param>
    public override Task<RemoveRecipeReply> RemoveRecipe(RemoveRecipeRequest request, ServerCallContext context)
    {
      bool hasRemoved = false;

      try
      {
        hasRemoved = RecipeUtil.RemoveRecipe(request.RecipeName);
      }
      catch (Exception ex)
      {
        RuntimeLogger.Log(LogLevel.MessageSeverity.Error, Kernel.Messages.RuntimeSource.RecipeEditor, ex);
        hasRemoved = false;
      }

      return Task.FromResult(new RemoveRecipeReply()
      {
        HasRemoved = hasRemoved,
      });
    }

    //--------------------------------------------------------------------------------
    /// <summary>
    /// Get tags of recipe.
    /// </summary>
    /// <param name="request">Request.</param>
    /// <param name="context">Context.</param>
    public override Task<GetRecipeTagsReply> GetRecipeTags(GetRecipeTagsRequest request, ServerCallContext context)
    {
      List<string> tags = new List<string>();

      try
      {
        tags = RecipeUtil.GetRecipeTags(request.RecipeName);
      }
      catch (Exception ex)
      {
        RuntimeLogger.Log(LogLevel.MessageSeverity.Error, Kernel.Messages.RuntimeSource.RecipeEditor, ex);
        throw new RpcException(new Status(StatusCode.Internal, ex.Message));
      }

      return Task.FromResult(new GetRecipeTagsReply()
      {
        Tags = { tags },
      });
    }

    //--------------------------------------------------------------------------------
    /// <summary>
    /// Append tags to recipe.
    /// </summary>
    /// <param name="request">Request.</param>
    /// <param name="context">Context.</param>
    public override Task<AppendTagsToRecipeReply> AppendTagsToRecipe(AppendTagsToRecipeRequest request, ServerCallContext context)
    {
      try
      {
        RecipeUtil.AppendTagsToRecipe(request.RecipeName, new List<string>(request.Tags));
      }
      catch (Exception ex)
      {
        RuntimeLogger.Log(LogLevel.MessageSeverity.Error, Kernel.Messages.RuntimeSource.RecipeEditor, ex);
        throw new RpcException(new Status(StatusCode.Internal, ex.Message));
      }

      return Task.FromResult(new AppendTagsToRecipeReply()); ;
    }

    //--------------------------------------------------------------------------------
    /// <summary>
    /// Remove tags from recipe.
    /// </summary>
    /// <param name="request">Request.</param>
    /// <param name="context">Context.</param>
    public override Task<RemoveTagsFromRecipeReply> RemoveTagsFromRecipe(RemoveTagsFromRecipeRequest request, ServerCallContext context)
    {
      try
      {
        RecipeUtil.RemoveTagsFromRecipe(request.RecipeName, new List<string>(request.Tags));
      }
      catch (Exception ex)
      {
        RuntimeLogger.Log(LogLevel.MessageSeverity.Error, Kernel.Messages.RuntimeSource.RecipeEditor, ex);
        throw new RpcException(new Status(StatusCode.Internal, ex.Message));
      }

      return Task.FromResult(new RemoveTagsFromRecipeReply()); ;
    }

    //--------------------------------------------------------------------------------
    /// <summary>
    /// Replace tags of recipe.
    /// </summary>
    /// <param name="request">Request.</param>
    /// <param name="context">Context.</param>
    public override Task<ReplaceTagsFromRecipeReply> ReplaceTagsFromRecipe(ReplaceTagsFromRecipeRequest request, ServerCallContext context)
    {
      try
      {
        RecipeUtil.ReplaceTagsFromRecipe(request.RecipeName, new List<string>(request.Tags));
      }
      catch (Exception ex)
      {
        RuntimeLogger.Log(LogLevel.MessageSeverity.Error, Kernel.Messages.RuntimeSource.RecipeEditor, ex);
        throw new RpcException(new Status(StatusCode.Internal, ex.Message));
      }

      return Task.FromResult(new ReplaceTagsFromRecipeReply()); ;
    }

    //--------------------------------------------------------------------------------
    /// <summary>
    /// Get recipe names of folder.
    /// </summary>
    /// <param name="request">Request.</param>
    /// <param name="context">Context.</param>
    public override Task<GetRecipeNamesReply> GetRecipeNames(GetRecipeNamesRequest request, ServerCallContext context)
    {
      List<string> names = new List<string>();

      try
      {
        names = RecipeUtil.GetRecipeNames(request.FolderName);
      }
      catch (Exception ex)
      {
        RuntimeLogger.Log(LogLevel.MessageSeverity.Error, Kernel.Messages.RuntimeSource.RecipeEditor, ex);
      }

      return Task.FromResult(new GetRecipeNamesReply()
      {
        Names = { names },
      });
    }

    //--------------------------------------------------------------------------------
    /// <summary>
    /// Get recipe header (list of 'header parameters'), separated by special symbol.
    /// </summary>
    /// <param name="request">Request.</param>
    /// <param name="context">Context.</param>
    public override Task<GetRecipeHeaderReply> GetRecipeHeader(GetRecipeHeaderRequest request, ServerCallContext context)
    {
      List<string> headerRecipe = RecipeUtil.GetRecipeHeader(request.RecipeName);

      return Task.FromResult(new GetRecipeHeaderReply()
      {
        HeaderRecipe = { headerRecipe },
      });
    }
  }
}
