using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
#if !LINUX
using System.Windows.Media.Imaging;
#endif

using Kernel.Helpers;

using Editors;

using ConfigSuite.Configuration;

#if !LINUX
using WPFHelpers;
#endif
using ConfigSuite.Internationalization;

namespace ScriptEditor
{
    /// <summary>
    /// Editor for service scripts: files with the script extension kept in the Service folder.
    /// </summary>
    public class SEditor : AbstractEditor
    {
#if LINUX
        public SEditor() : base(new SDocumentFactory(), null)
#else
        public SEditor() : base(new SDocumentFactory(), new ViewFactories.ScriptViewFactory())
#endif
        {
        }

        #region Properties

#if !LINUX
        public override BitmapImage DocumentIcon
        {
            get
            {
                return Res.LoadBmpPackedImage("\\Icons\\docService.ico", "ScriptEditor");
            }
        }

        public override BitmapImage EditorIcon
        {
            get
            {
                return Res.LoadBmpPackedImage("\\Icons\\serviceEditor.ico", "ScriptEditor");
            }
        }
#endif

        public override string Name
        {
            get { return StringTable.DisplayName_Service; }
        }

        public override string Extention
        {
            get { return "script"; }
        }

        public override string DocDirectory
        {
            get { return "Service"; }
        }

        public override bool IncludeInLogicalTree
        {
            get { return true; }
        }

        /// <summary>
        /// Creates a Startup script only in the service root, never in subfolders.
        /// </summary>
        public override void InitializeFolder(string path)
        {
            base.InitializeFolder(path);

            // The trailing backslash lets the path match the service root and take the file name
            // directly.
            if (!path.EndsWith("\\"))
                path += "\\";

            // Any folder other than the service root itself returns without creating Startup.
            if (!path.Replace(Paths.ServicePath, "").Equals(""))
                return;

            if (Directory.GetFiles(path, "*." + this.Extention).GetLength(0) != 0)
                return;

            string startupString = "Startup";
            path = path + startupString + "." + this.Extention;

            // An existing Startup file is never overwritten.
            if (File.Exists(path))
                return;

            (new SDocument()
                {
                    Editor = this,
                    Path = path
                }).Save();
        }

        public override ELogicalTreeOrder getLogicalTreeOrder
        {
            get
            {
                return ELogicalTreeOrder.AtStart;
            }
        }

        /// <summary>
        /// Startup can never be deleted; the match is exact and case-sensitive.
        /// </summary>
        public override bool IsDeletable(string docName)
        {
            if (docName.Equals("Startup"))
            {
                return false;
            }
            return CanDeleteDocument;
        }

        public override IDocument CreateDocument(string path)
        {
            var newRule = base.CreateDocument(path);

            // Existing documents keep their path; only new ones get a generated unique name.
            if (File.Exists(path) || File.Exists(path + "." + this.Extention))
                return newRule;

            List<string> openedDocuments = OnGetOpenedDocuments();

            List<string> documents = new List<string>();
            Paths.GetDocuments(this.Path, documents, "*." + this.Extention);

            string newPath;

            // Raises the shared index until the name is free on disk, among opened documents and
            // among documents under this editor's folder; if index 1 is taken, index 2 is tried.
            while (true)
            {
                newPath = path + Paths.RemoveDiacritics(Paths.getValidEditorName(this.Name)) + AbstractEditor._unnamedIndex + "." + this.Extention;

                if (File.Exists(newPath))
                {
                    AbstractEditor._unnamedIndex++;
                    continue;
                }

                if (openedDocuments != null && openedDocuments.Contains(Paths.GetNameFromPath(newPath)))
                {
                    AbstractEditor._unnamedIndex++;
                    continue;
                }

                if (documents.Contains(Paths.GetNameFromPath(newPath)))
                {
                    AbstractEditor._unnamedIndex++;
                    continue;
                }

                break;
            }

            newRule.Path = newPath;
            // Reset so the next search starts from 1 again and reuses freed numbers.
            AbstractEditor._unnamedIndex = 1;

            return newRule;
        }

#if !LINUX
        public override Uri DocumentIconUri
        {
            get
            {
                return Res.GetBmpPackedImageUri("\\Icons\\docService.ico", "ScriptEditor");
            }
        }

        public override Uri EditorIconUri
        {
            get
            {
                return Res.GetBmpPackedImageUri("\\Icons\\serviceEditor.ico", "ScriptEditor");
            }
        }
#endif

        /// <summary>
        /// Compares the configured version with this assembly's file version.
        /// </summary>
        public override bool CheckVersion()
        {
            return ConfigSuite.Configuration.Version.CompareVersion(FileVersionInfo.GetVersionInfo(Assembly.GetExecutingAssembly().Location).FileVersion) < 0;
        }

        public override void UpgradeVersion()
        {
            base.UpgradeVersion();
            try
            {
                // Below version 0.16, every document is rebuilt through BuildDll after the base
                // upgrade.
                if (ConfigSuite.Configuration.Version.CompareVersion("0.16") < 0)
                {
                    IList<IDocument> listDocuments = this.LoadAllDocuments();
                    if (listDocuments != null && listDocuments.Count > 0)
                        foreach (IDocument doc in listDocuments)
                        {
                            OnUpdateMigratingDocument(doc.FullNameDocument);
                            doc.BuildDll(false);
                        }
                }
            }
            catch (Exception)
            {
                throw;
            }
        }

        #endregion
    }
}
