using ConfigSuite.Internationalization;
using Editors;
using Kernel.Helpers;
using System.Diagnostics;
using System.IO;
using System.Reflection;
#if !LINUX
using System.Windows.Media.Imaging;
#endif
using System;
using System.Collections.Generic;
using System.Linq;
#if !LINUX
using WPFHelpers;
#endif

namespace FunctionLibrary
{
  public class FunctionLibraryEditor : AbstractEditor
  {
    private FunctionLibraryManager _functionLibraryManager = new FunctionLibraryManager();

#if LINUX
    public FunctionLibraryEditor() : base(new FunctionLibraryDocumentFactory(), null)
    {
    }
#else
    public FunctionLibraryEditor() : base(new FunctionLibraryDocumentFactory(), new ViewFactories.FunctionLibraryViewFactory())
    {
    }
#endif

    #region protected

#if !LINUX
    public override BitmapImage DocumentIcon
    {
      get { return Res.LoadBmpPackedImage("\\FLib.ico", DocDirectory); }
    }
#endif

    public override string Name
    {
      get { return StringTable.FunctionLibraryEditor_Name; }
    }

    public override string Extention
    {
      get { return "flb"; }
    }

#if !LINUX
    public override BitmapImage EditorIcon
    {
      get
      {
        return Res.LoadBmpPackedImage("\\FLEditor.ico", DocDirectory);
      }
    }
#endif

    public override string DocDirectory
    {
      get { return "FunctionLibrary"; }
    }
    public override bool IncludeInLogicalTree
    {
      get { return true; }
    }

    public override ELogicalTreeOrder getLogicalTreeOrder
    {
      get { return ELogicalTreeOrder.DocGrp; }
    }

    public override bool IncludeDocsInLogicalTree
    {
      get { return true; }
    }

    #endregion protected

    #region public

    /// <summary>
    /// Returns the base document unchanged when its path, with or without the ".flb" extension,
    /// exists on disk. Otherwise it gets an unused name such as path + name + "1.flb", then
    /// "2.flb". Any exception yields null.
    /// </summary>
    public override IDocument? CreateDocument(string path)
    {
      try
      {
        IDocument? document = base.CreateDocument(path);
        if (document != null && (File.Exists(document.Path) || File.Exists(document.Path + "." + Extention)))
          return document;

        List<string>? documentNames = base.OnGetOpenedDocuments();
        List<string> paths = new List<string>();
        Paths.GetDocuments(Path, paths, "*." + Extention);
        string newPath = path + Paths.RemoveDiacritics(Paths.getValidEditorName(this.Name).Replace(" ", "_")) + _unnamedIndex + "." + Extention;
        // A name is taken if the file exists, a document of that name is open, or one lies under
        // Path.
        while (File.Exists(newPath)
          || (documentNames != null && documentNames.Contains(Paths.GetNameFromPath(newPath)))
          || paths.Contains(Paths.GetNameFromPath(newPath)))
        {
          _unnamedIndex += 1;
          newPath = path + Paths.RemoveDiacritics(Paths.getValidEditorName(this.Name).Replace(" ", "_")) + _unnamedIndex + "." + Extention;
        }

        // Checked only after the search, so a null document leaves _unnamedIndex advanced.
        if (document == null)
          return null;

        document.Path = newPath;
        // Reset so the next unnamed document starts its search from 1.
        _unnamedIndex = 1;
        return document;
      }
      catch (Exception)
      {
        return null;
      }
    }

#if !LINUX
    public override Uri DocumentIconUri
    {
      get
      {
        return Res.GetBmpPackedImageUri("\\FLib.ico", DocDirectory);
      }
    }

    public override Uri EditorIconUri
    {
      get
      {
        return Res.GetBmpPackedImageUri("\\FLEditor.ico", DocDirectory);
      }
    }
#endif
    #endregion public

    public override bool CheckVersion()
    {
      // True when CompareVersion against this assembly's file version is negative.
      return ConfigSuite.Configuration.Version.CompareVersion(FileVersionInfo.GetVersionInfo(Assembly.GetExecutingAssembly().Location).FileVersion) < 0;
    }

    public override void UpgradeVersion()
    {
      IList<IDocument>? documents = null;

      base.UpgradeVersion();

      try
      {
        // Only configurations that compare below "0.15" are migrated.
        if (ConfigSuite.Configuration.Version.CompareVersion("0.15") >= 0) return;

        documents = LoadAllDocuments();

        if (documents == null)
          return;

        if (documents.Count > 0)
        {
          foreach (var document in documents)
          {
            FunctionLibraryDocument? functionLibraryDocument = document as FunctionLibraryDocument;

            // Progress is reported for every document, including ones skipped below.
            OnUpdateMigratingDocument(document.FullNameDocument);

            if (functionLibraryDocument == null)
              continue;

            // Recompiles only documents whose own source is non-empty but whose logical unit is
            // missing or has empty source.
            if (string.IsNullOrEmpty(functionLibraryDocument.SourceCode)
              || (functionLibraryDocument.LogicalUnit != null && !string.IsNullOrEmpty(functionLibraryDocument.LogicalUnit.SourceCode)))
              continue;

            // Error state and source are captured before compiling, so saving happens only when
            // compilation changes one of them.
            bool containsError = functionLibraryDocument.HasError;

            string sourceCode = functionLibraryDocument.LogicalUnit == null ? "" : functionLibraryDocument.LogicalUnit.SourceCode;

            LogicalLibraryFactory libFactory = new LogicalLibraryFactory();
            LogicalLibraryCompiler logicalLibraryCompiler = (LogicalLibraryCompiler)libFactory.CreateLogicalLibraryCompiler();

            // Every loaded document with the same name, as a single group.
            IList<IGrouping<string, IDocument>>? problematicGroups = documents.Where(q => q.Name.Equals(functionLibraryDocument.Name)).GroupBy(oItem => oItem.Name, oItem => oItem).ToList();

            // Cleared so this compile's messages don't mix with the previous document's.
            FunctionLibraryManager.LogMessages.Clear();

            if (problematicGroups != null && problematicGroups.Count > 0)
            {
              FunctionLibraryManager.Compile(ref functionLibraryDocument, problematicGroups[0], isSaving: false, logicalLibraryCompiler);

              if (containsError != functionLibraryDocument.HasError)
              {
                functionLibraryDocument.Save();
              }
              else if (functionLibraryDocument.LogicalUnit != null && sourceCode != functionLibraryDocument.LogicalUnit.SourceCode)
              {
                functionLibraryDocument.Save();
              }
            }
          }
        }
      }
      catch (Exception)
      {
        throw;
      }
    }


    public Dictionary<string, List<string>> LoadAllFunctions()
    {
      Dictionary<string, List<string>> retVal = new();
      IList<IDocument> documents = LoadAllDocuments();
      // The foreach casts every loaded document to FunctionLibraryDocument and throws on any other
      // type. Documents with errors are left out, and on duplicate names the first one wins.
      foreach (FunctionLibraryDocument document in documents)
      {
        if (!document.HasError)
        {
          List<string> functions = new();
          document.LoadFunctionLibraryElements();

          foreach (FunctionLibraryElement funLib in document.FunctionLibraryElements)
          {
            functions.Add(funLib.FunctionName);
          }

          if (!retVal.ContainsKey(document.Name))
          {
            retVal.Add(document.Name, functions);
          }
        }
      }
      return retVal;
    }
  }
}
