/*
 * Describes the recipe document type ("rcp" files in the "Recipe" folder). CreateDocument keeps a
 * path that already exists on disk and otherwise assigns a fresh unnamed file name. The counter it
 * uses is static on AbstractEditor, so every editor shares it.
 */
using ConfigSuite.Internationalization;
using Editors;
using Kernel.Helpers;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Reflection;

namespace RecipeEditor
{
    public class RecipeEditor : AbstractEditor
    {
        public RecipeEditor() : base(new RecipeDocumentFactory(), null)
        {
        }

        public override string Name => StringTable.RecipeEditor_Name;

        public override string Extention => "rcp";

        public override string DocDirectory => "Recipe";

        internal static RecipeEditor Instance;

        public override IDocument CreateDocument(string path)
        {
            IDocument document = base.CreateDocument(path);
            if (document == null)
                return null;

            // An existing path, with or without the extension, is kept unchanged.
            if (Paths.Exists(document.Path))
                return document;

            if (Paths.Exists(document.Path + "." + Extention))
                return document;

            List<string> openedDocs = OnGetOpenedDocuments();
            List<string> docs = new List<string>();
            Paths.GetDocuments(Path, docs, "*." + Extention);

            string newPath = BuildUnnamedPath(path);
            // Tries Name1.rcp, then Name2.rcp, and so on, until the name is absent from disk, from
            // the opened documents and from the document names under Path.
            while (File.Exists(newPath)
                || (openedDocs != null && openedDocs.Contains(newPath))
                || docs.Contains(Paths.GetNameFromPath(newPath)))
            {
                AbstractEditor._unnamedIndex++;
                newPath = BuildUnnamedPath(path);
            }

            document.Path = newPath;
            // Resets the shared counter so the next unnamed search starts at 1 again.
            AbstractEditor._unnamedIndex = 1;
            return document;
        }

        private string BuildUnnamedPath(string path)
        {
            return System.IO.Path.Combine(path, Paths.RemoveDiacritics(Name.Trim()) + AbstractEditor._unnamedIndex.ToString() + "." + Extention);
        }

        public override Uri DocumentIconUri => throw new NotImplementedException();

        public override bool IncludeInLogicalTree => true;

        public override ELogicalTreeOrder getLogicalTreeOrder => ELogicalTreeOrder.NewHeader;

        public override bool IncludeDocsInLogicalTree => true;

        /// <summary>
        /// True only when CompareVersion against the executing assembly's file version returns a
        /// negative value.
        /// </summary>
        public override bool CheckVersion() => ConfigSuite.Configuration.Version.CompareVersion(FileVersionInfo.GetVersionInfo(Assembly.GetExecutingAssembly().Location).FileVersion) < 0;
    }
}
