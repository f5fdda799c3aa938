using System;
using System.Collections.Generic;

namespace Editors
{
    /// <summary>
    /// Called with the full name of each document an editor migrates to the current version.
    /// </summary>
    public delegate void UpdateMigratingDocument(IEditor editor, string fullDocumentName);

    /// <summary>
    /// An editor of one document type: its folder in the project, the extension of its files and the
    /// factories of its documents and views. AbstractEditor is the implementation editors derive from.
    /// </summary>
    public interface IEditor
    {
        IDocumentFactory DocFactory { get; }

        string Name { get; }

        string Path { get; }

        string Extention { get; }

        string DocDirectory { get; }

        string Server { get; }

        string ComboName { get; }

        IList<string> Groups { get; }

        Uri EditorIconUri { get; }

        Uri DocumentIconUri { get; }

#if !LINUX
        System.Windows.Media.Imaging.BitmapImage EditorIcon { get; }

        System.Windows.Media.Imaging.BitmapImage DocumentIcon { get; }

        System.Windows.Controls.ToolBar EditorToolbar { get; set; }
#endif

        IViewContainer Container { get; set; }

        bool CanSaveAsDocument { get; }

        bool CanCreateDocument { get; }

        bool CanDeleteDocument { get; }

        bool CanRenameDocument { get; }

        bool CanCreateFolderDoc { get; }

        bool IsImages { get; }

        bool IsLanguage { get; }

        bool IsSymbolLibrary { get; }

        bool IncludeInLogicalTree { get; }

        bool IncludeDocsInLogicalTree { get; }

        ELogicalTreeOrder getLogicalTreeOrder { get; }

        event UpdateMigratingDocument UpdateMigratingDocumentEvent;

        IDocument CreateDocument(string path);

        IView CreateView(string path);

        IView CreateView(IDocument doc);

        void DeleteDocument(string path);

        IList<IDocument> LoadAllDocuments();

        IList<string> GetAllDocuments();

        bool IsDeletable(string sPath);

        bool CanRenameFolder(string folderName, string parentPath);

        void InitializeFolder(string path);

        void UpdateFolderPath();

        void RenameFolder(string oldPath, string newPath, List<string> filesToRename = null);

        void UpdatePropertyWindow();

        void CheckVersionParent();

        bool CheckVersion();

        void UpgradeVersionParent();

        void UpgradeVersion();

        void RegisterOnUpdateMigratingDocument(UpdateMigratingDocument handler);

        void UnregisterOnUpdateMigratingDocument(UpdateMigratingDocument handler);

        void OnUpdateMigratingDocument(string fullDocumentName);
    }
}
