/*
 * Supplies the report document type to the editor framework: it passes report-specific document
 * and dock-view factories to AbstractEditor and returns its icons, display name, "rep" extension
 * and "Reports" directory. CreateDocument extends the base creation by choosing a free numbered
 * file name. CheckVersion and UpgradeVersion both use the shared Version.CompareVersion.
 * UpgradeVersion runs four migration passes in a fixed order, and each pass reloads and re-saves
 * all documents.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Reflection;
using System.Windows.Media.Imaging;
using ConfigSuite.Configuration;
using ConfigSuite.Internationalization;
using Editors;
using Kernel.Helpers;
using ReportEditor.Util;
using WPFHelpers;
using Version = ConfigSuite.Configuration.Version;

namespace ReportEditor
{
    /// <summary>
    /// Provides the (public) API for working with "Report" documents.
    /// </summary>
    public class RepEditor : AbstractEditor
    {
        /// <summary>
        /// The two factories handed to the base decide which document and dock view classes this
        /// editor produces.
        /// </summary>
        public RepEditor() : base(new ReportDocumentFactory(), new DockViewFactories.ReportDockViewFactory()) { }

        #region public Methods
        /// <summary>
        /// The document and editor icons, and their URIs, all point at the same packed Report.ico
        /// resource in the ReportEditor assembly.
        /// </summary>
        public override BitmapImage DocumentIcon => Res.LoadBmpPackedImage(@"\Icons\Report.ico", "ReportEditor");
        public override BitmapImage EditorIcon => Res.LoadBmpPackedImage(@"\Icons\Report.ico", "ReportEditor");
        public override string Name => StringTable.DisplayName_ReportDocument;
        public override string Extention => "rep";
        public override string DocDirectory => "Reports";
        public override Uri DocumentIconUri => Res.GetBmpPackedImageUri(@"\Icons\Report.ico", "ReportEditor");
        public override Uri EditorIconUri => Res.GetBmpPackedImageUri(@"\Icons\Report.ico", "ReportEditor");
        public override string ComboName => ServerType.Report.ToString();

        /// <summary>
        /// Compares the stored version with the file version of this assembly
        /// </summary>
        /// <returns>return true when new Version is available</returns>
        public override bool CheckVersion()
        {
            // Passes this assembly's file version to Version.CompareVersion and reports true for a
            // negative result.
            return Version.CompareVersion(
                FileVersionInfo.GetVersionInfo(Assembly.GetExecutingAssembly().Location)
                    .FileVersion) <
                   0;
        }

        /// <summary>
        /// Creates a new Report
        /// </summary>
        /// <param name="path">Path where the document should be created at</param>
        /// <returns>a IDocument which contains the report</returns>
        public override IDocument CreateDocument(string path)
        {
            // The base call may return null, and that null is passed straight back to the caller.
            IDocument reportDocument = base.CreateDocument(path);
            if (reportDocument == null)
            {
                return null;
            }

            // A path that already exists as given, or with ".rep" appended, is treated as an
            // existing document and keeps its path unchanged.
            if (Paths.Exists(reportDocument.Path))
            {
                return reportDocument;
            }

            if (Paths.Exists($"{reportDocument.Path}.{Extention}"))
            {
                return reportDocument;
            }

            // The candidate name is checked against three sources: opened documents, "*.rep"
            // documents found under the editor's Path, and files on disk in the target folder.
            var files = OnGetOpenedDocuments();
            List<string> existingFiles = new List<string>();
            Paths.GetDocuments(Path, existingFiles, $"*.{Extention}");

            // The candidate is the display name, trimmed and stripped of diacritics, followed by
            // the shared counter. For example, with the name "Report" and a counter of 1, the
            // candidate is "Report1.rep".
            string filename = System.IO.Path.Combine(path,
                $"{Paths.RemoveDiacritics(Name.Trim())}{AbstractEditor._unnamedIndex}.{Extention}");
            // Because && binds tighter than ||, the null check guards only the opened-documents
            // test. The disk and existing-name tests always run.
            while (files != null && files.Contains(filename) || System.IO.File.Exists(filename) ||
                existingFiles.Contains(Paths.GetNameFromPath(filename)))
            {
                // Each collision bumps the shared counter and rebuilds the candidate. If
                // "Report1.rep" is taken, the next candidate is "Report2.rep".
                ++AbstractEditor._unnamedIndex;
                filename = System.IO.Path.Combine(path,
                    $"{Paths.RemoveDiacritics(Name.Trim())}{AbstractEditor._unnamedIndex}.{Extention}");
            }
            reportDocument.Path = filename;

            // Resetting the counter makes the next unnamed document start its search at 1 again.
            AbstractEditor._unnamedIndex = 1;
            return reportDocument;
        }

        /// <summary>
        /// Migrates existing report documents to the current version
        /// </summary>
        public override void UpgradeVersion()
        {
            // The base migration runs before any report-specific step.
            base.UpgradeVersion();

            // Each block below runs only when CompareVersion against its threshold is negative.
            // The blocks are checked in the order they appear.
            if (Version.CompareVersion("4.0.2.19") < 0)
            {
                ReportDocument currentDoc = null;
                var documents = LoadAllDocuments();
                if (documents != null && documents.Count > 0)
                {
                    for (var cnt = 0; cnt < documents.Count; cnt++)
                    {
                        currentDoc = documents[cnt] as ReportDocument;
                        if (currentDoc != null)
                        {
                            OnUpdateMigratingDocument(currentDoc.FullNameDocument);
                            // The document is passed by ref, so the conversion can replace the
                            // currentDoc reference before it is saved.
                            Migration.ConvertOldFlowDocumentBytesToNew(ref currentDoc);
                            currentDoc.Save();
                        }
                    }
                }
            }

            // Each later step reloads the documents with LoadAllDocuments instead of reusing an
            // earlier list.
            if (Version.CompareVersion("0.9") < 0)
            {
                IList<IDocument> documents = LoadAllDocuments();
                if (documents != null)
                {
                    if (documents.Count > 0)
                    {
                        foreach (IDocument rep in documents)
                        {
                            OnUpdateMigratingDocument(rep.FullNameDocument);
                            // This step rebuilds each document's DLL with BuildDll(false) but does
                            // not save the document.
                            rep.BuildDll(false);
                        }
                    }
                }
            }

            if (Version.CompareVersion("0.11") < 0)
            {
                IList<IDocument> documents = LoadAllDocuments();
                if (documents != null)
                {
                    if (documents.Count > 0)
                    {
                        foreach (IDocument rep in documents)
                        {
                            OnUpdateMigratingDocument(rep.FullNameDocument);
                            rep.BuildDll(false);
                            rep.Save();
                        }
                    }
                }
            }

            if (Version.CompareVersion("0.15.6") < 0)
            {
                IList<IDocument> documents = LoadAllDocuments();
                if (documents != null)
                {
                    if (documents.Count > 0)
                    {
                        foreach (IDocument rep in documents)
                        {
                            // Each document is cast to ReportDocument to reload its flow content.
                            // It is then marked dirty before Save so the change is recorded.
                            OnUpdateMigratingDocument(rep.FullNameDocument);
                            ((ReportDocument)rep).LoadFlowDocumentContent();
                            rep.IsDirty = true;
                            rep.Save();
                        }
                    }
                }
            }
        }
        #endregion
    }
}
