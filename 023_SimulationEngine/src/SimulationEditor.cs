/*
 * Satisfies the IEditor contract for the simulation server while exposing no documents, views,
 * icons or folders. Every query returns null, an empty string, a new empty list or false, apart
 * from the display name, the simulation server type, a freshly constructed logical-tree order, and
 * CanRenameFolder, which answers true. Every action method returns without effect and the
 * migration event drops its handlers, so a host can list the editor yet cannot open, create or
 * change anything through it.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media.Imaging;
using System.Windows.Shapes;
using System.ComponentModel;

using Kernel.Helpers;

using Editors;
using ConfigSuite;
using ConfigSuite.Internationalization;
using ConfigSuite.Security;

namespace SimulationEngine
{
    /// <summary>
    /// Holds no fields, so every instance behaves identically and nothing it returns is cached.
    /// </summary>
    public class SimulationEditor : IEditor
    {
        /// <summary>
        /// Get Simulation Script Factory.
        /// </summary>
        public IDocumentFactory DocFactory
        {
            get { return null; }
        }

        /// <summary>
        /// Ignores the path and produces no document; the CreateView overloads likewise return
        /// null.
        /// </summary>
        public IDocument CreateDocument(string path)
        {
            return null;
        }
        public IView CreateView(string path)
        {
            return null;
        }
        public IView CreateView(IDocument doc)
        {
            return null;
        }
        public void DeleteDocument(string path)
        {
            return;
        }

        public void UpdatePropertyWindow()
        {
        }
        public void InitializeFolder(string path)
        {
            return;
        }

        /// <summary>
        /// Both paths and the optional rename list are ignored.
        /// </summary>
        public void RenameFolder(string oldPath, string newPath, System.Collections.Generic.List<string> filesToRename = null)
        {
            return;
        }

       public BitmapImage EditorIcon
        {
            get { return null; }
        }
        public Uri EditorIconUri
        {
          get { return null; }
        }
        public BitmapImage DocumentIcon
        {
            get { return null; }
        }
        public Uri DocumentIconUri
        {
            get { return null; }
        }

        /// <summary>
        /// The only display text the editor supplies, read from StringTable.
        /// </summary>
        public string Name
        {
            get { return StringTable.DisplayName_Simulation; }
        }

        public string Path
        {
            get { return ""; }
        }

        public string Extention
        {
            get { return ""; }
        }

        public ToolBar EditorToolbar
        {
            get { return null; }
            set { }
        }

        public IViewContainer Container
        {
            get
            {
                return null;
            }
            set
            {
            }
        }

        /// <summary>
        /// All document-level capability flags report false, matching the empty document lists
        /// below.
        /// </summary>
        public bool CanSaveAsDocument
        {
            get
            {
                return false;
            }
        }
        public bool CanCreateDocument
        {
            get { return false; }
        }
        public bool CanDeleteDocument
        {
            get { return false; }
        }
        public bool IsDeletable(string sPath)
        {
            return false;
        }
        public bool CanRenameDocument
        {
            get
            {
                return false;
            }
        }
        /// <summary>
        /// Answers true for any folder name and parent, although RenameFolder itself does nothing.
        /// </summary>
        public bool CanRenameFolder(string folderName, string parentPath)
        {
            return true;
        }
        public bool CanCreateFolderDoc
        {
            get { return false; }
        }
        public bool IsImages
        {
            get { return false; }
        }
        public bool IsLanguage
        {
            get { return false; }
        }
        public bool IsSymbolLibrary
        {
            get { return false; }
        }

        /// <summary>
        /// A new empty list is returned on each call, so items a caller adds are not kept.
        /// </summary>
        public IList<IDocument> LoadAllDocuments()
        {
            return new List<IDocument>();
        }
        public IList<string> GetAllDocuments()
        {
            return new List<string>();
        }

        /// <summary>
        /// Also rebuilt on every read, so Groups is always empty.
        /// </summary>
        public IList<string> Groups
        {
            get { return new List<string>(); }
        }
        public string Server
        {
            // Reports the simulation server type.
            get { return ServerType.Simulation.ToString(); }
        }

        public string DocDirectory
        {
            get { return ""; }
        }

        public bool IncludeInLogicalTree
        {
            get
            {
                // Never include Simulation in the logical tree
                return false;
            }
        }

        //since this is false there's no need to determine the sorting so have left these alone
        public bool IncludeDocsInLogicalTree
        {
            get
            {
                return false;
            }
        }
        /// <summary>
        /// Returns a freshly constructed ELogicalTreeOrder rather than a specific order.
        /// </summary>
        public ELogicalTreeOrder getLogicalTreeOrder
        {
            get
            {
                return new ELogicalTreeOrder();
            }
        }

        public string ComboName
        {
            get
            {
                return "";
            }
        }

        public void CheckVersionParent()
        {
        }

        /// <summary>
        /// Always false; the upgrade methods around it do nothing.
        /// </summary>
        public bool CheckVersion()
        {
            return false;
        }

        public void UpgradeVersionParent()
        {
        }

        public void UpgradeVersion()
        {
        }

        public void UpdateDocuments()
        {
        }

        #region IEditor Members

        /// <summary>
        /// Add and remove discard handlers, so subscribing never takes effect and nothing is
        /// raised.
        /// </summary>
        public event UpdateMigratingDocument UpdateMigratingDocumentEvent
        {
            add { }
            remove { }
        }

        /// <summary>
        /// Register and Unregister ignore the handler, as the event accessors do.
        /// </summary>
        public void RegisterOnUpdateMigratingDocument(UpdateMigratingDocument handler)
        {
        }

        public void UnregisterOnUpdateMigratingDocument(UpdateMigratingDocument handler)
        {
        }

        /// <summary>
        /// No handlers are stored, so this notifies nobody.
        /// </summary>
        public void OnUpdateMigratingDocument(string fullDocumentName)
        {

        }

        #endregion

        #region IEditor Members


        /// <summary>
        /// Virtual, so a subclass may supply folder-path handling; here it does nothing.
        /// </summary>
        public virtual void UpdateFolderPath()
        {
        }

        #endregion
    }
}
