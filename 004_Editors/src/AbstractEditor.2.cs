/*
 * Provides the shared base for document editors. It resolves the editor's document folder under
 * the project path, opens or creates documents through a document factory, wraps them in views
 * through a view factory, and lists documents on disk by extension. CreateDocument takes one of
 * two routes: when the program runs remotely it asks a file service client, and otherwise it holds
 * a named mutex per folder and checks the local file system, where it may also pick a free unnamed
 * file name. The Container setter hooks ActivateChanged into the container's property changes, so
 * the toolbar is enabled only while a view of this editor's type is active. The Register helpers
 * remove a matching handler before adding it, so registering twice doesn't stack.
 */
using ConfigSuite;
using ICSharpCode.AvalonEdit;
using Kernel;
using Kernel.Clients;
using Kernel.Communication.Remote;
using Kernel.Helpers;
using Kernel.Tag;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows.Controls;
using System.Windows.Media.Imaging;

namespace Editors
{
    public abstract partial class AbstractEditor : IEditor
    {
        /// <summary>
        /// Remote file access client. InitFileServiceClient creates a fresh one for each remote
        /// CreateDocument call, and that call's finally block closes and clears it through
        /// FinalizeFileServiceClient.
        /// </summary>
        protected FileServiceClients fileServiceClient = null;

        protected IDocumentFactory m_docFactory;

        protected IViewFactory m_viewFactory;

        private IViewContainer editorContainer;

        private ToolBar toolbar;

        public abstract System.Windows.Media.Imaging.BitmapImage DocumentIcon { get; }

        public abstract string Name { get; }

        public abstract string Extention { get; }

        public abstract string DocDirectory { get; }

        public abstract Uri DocumentIconUri { get; }

        /// <summary>
        /// Closes any previous client first, so this editor holds at most one open client at a
        /// time.
        /// </summary>
        protected void InitFileServiceClient()
        {
            FinalizeFileServiceClient();
            fileServiceClient = new FileServiceClients();
        }

        /// <summary>
        /// Does nothing when no client is held; otherwise closes it and clears the field, so a
        /// second call has no effect.
        /// </summary>
        protected void FinalizeFileServiceClient()
        {
            if (fileServiceClient != null)
            {
                fileServiceClient.Close();
                fileServiceClient = null;
            }
        }

        #region EventsForComboBoxEditors
        /// <summary>
        /// Raised by OnGetOpenedDocuments with the editor's extension. Its handler returns the
        /// names of documents already open, and CreateDocument uses them to avoid reusing an
        /// unnamed file name.
        /// </summary>
        public event GetOpenedDocumentsHandler GetOpenedDocumentsEvent;
        #endregion

        public IDocumentFactory DocFactory { get { return m_docFactory; } }

        public AbstractEditor(IDocumentFactory docFactory, IViewFactory viewFactory)
        {
            m_docFactory = docFactory;
            m_viewFactory = viewFactory;
        }

        /// <summary>
        /// Registered on the container by the Container setter. Enables the toolbar only when the
        /// active view's runtime type equals the view factory's ViewType exactly, so a subclass
        /// view counts as different. With no container, no active view or no toolbar, the toolbar's
        /// state is left unchanged.
        /// </summary>
        public virtual void ActivateChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (Container == null || Container.ActiveView == null)
                return;

            if (EditorToolbar == null)
                return;

            EditorToolbar.IsEnabled = this.m_viewFactory.ViewType.Equals(Container.ActiveView.GetType());
        }

        /// <summary>
        /// Returns the handler's list sorted by string value, or null when no handler is attached.
        /// With several handlers attached, only the last one's return value is used, as with any
        /// multicast delegate.
        /// </summary>
        public System.Collections.Generic.List<string> OnGetOpenedDocuments()
        {
            if (GetOpenedDocumentsEvent != null)
            {
                return GetOpenedDocumentsEvent(Extention).OrderBy(oDoc => oDoc.ToString()).ToList();
            }

            return null;
        }

        /// <summary>
        /// Returns null when nothing can be opened or created, or when any step throws, and
        /// CreateView treats null as failure. A path that doesn't already contain the editor's
        /// Path, compared case-insensitively, is first combined with it through Paths.FormPath.
        /// </summary>
        public virtual IDocument CreateDocument(string path)
        {
            if (!path.ToUpper().Contains(this.Path.ToUpper()))
                path = Paths.FormPath(this.Path, path);

            IDocument doc = m_docFactory.Create();

            doc.Editor = this;

            // Remote route: only an existing file is opened, first at the given path and then with
            // the extension appended. No new document is created on this route.
            if (RuntimeConfiguration.Program.IsRemote == true)
            {
                InitFileServiceClient();
                try
                {
                    if (fileServiceClient.Exists(path))
                    {
                        // Resets the shared unnamed counter, so the next new unnamed document
                        // starts searching from 1 again.
                        _unnamedIndex = 1;
                        doc = doc.Open(path);
                    }
                    else if (fileServiceClient.Exists(path + "." + Extention))
                    {
                        doc = doc.Open(path + "." + Extention);
                    }
                    else
                        return null;

                    return doc;
                }
                catch
                {
                    return null;
                }
                finally
                {
                    // Runs on every exit, including the returns inside the try, so the client
                    // doesn't outlive this call.
                    FinalizeFileServiceClient();
                }

                return doc;
            }
            else
            {
                bool bCreatedMutex = false;
                System.Threading.Mutex _Mutex = null;
                try
                {
                    if (!path.ToUpper().Contains(this.Path.ToUpper()))
                        path = Paths.FormPath(this.Path, path);

                    string strFolder;
                    // A rooted path is used whole, so for rooted paths the mutex name comes from
                    // the full file path rather than from its folder.
                    if (System.IO.Path.IsPathRooted(path))
                        strFolder = path;
                    else
                        strFolder = System.IO.Path.GetDirectoryName(path);

                    // Each directory separator becomes an underscore, so processes working on the
                    // same name share one named system mutex. If the mutex already existed,
                    // initial ownership is not granted and WaitOne blocks until the holder
                    // releases it.
                    _Mutex = new System.Threading.Mutex(true, strFolder.Replace(System.IO.Path.DirectorySeparatorChar.ToString(), "_"), out bCreatedMutex);
                    if (!bCreatedMutex)
                        _Mutex.WaitOne();

                    doc = m_docFactory.Create();

                    doc.Editor = this;

                    if (System.IO.File.Exists(path) == true)
                    {
                        _unnamedIndex = 1;
                        doc = doc.Open(path);
                    }
                    else if (System.IO.File.Exists(string.Concat(path, ".", Extention)))
                    {
                        doc = doc.Open(path + "." + Extention);
                    }
                    else
                    {
                        // New-document branch: an editor that disallows creation gets null here,
                        // and the finally block still releases the mutex.
                        if (!this.CanCreateDocument)
                            return null;

                        List<String> lstDocName = OnGetOpenedDocuments();

                        // The candidate name is the path directly followed by the editor name
                        // (diacritics removed and made valid), then the counter and the extension.
                        // For example, path "C:\P\Doc\", name "Graph" (if the helpers leave it
                        // unchanged), counter 1 and extension "gra" give "C:\P\Doc\Graph1.gra".
                        string strFileName = path + Kernel.Helpers.Paths.RemoveDiacritics(Kernel.Helpers.Paths.getValidEditorName(this.Name)) + _unnamedIndex.ToString() + "." + Extention;

                        // Because && binds tighter than ||, the file-exists test applies even when
                        // the open-document list is null. For example, with Graph1 open and Graph2
                        // on disk, the loop stops at Graph3.
                        while (lstDocName != null && lstDocName.Contains(strFileName) || System.IO.File.Exists(strFileName) == true)
                        {
                            _unnamedIndex++;
                            strFileName = path + Kernel.Helpers.Paths.RemoveDiacritics(Kernel.Helpers.Paths.getValidEditorName(this.Name)) + _unnamedIndex.ToString() + "." + Extention;
                        }

                        // The document takes the free name, and the counter goes back to 1 for the
                        // next search.
                        doc.Path = strFileName;
                        _unnamedIndex = 1;
                    }

                    return doc;
                }
                catch (Exception)
                {
                    return null;
                }
                finally
                {
                    // _Mutex is null only when the failure came before the mutex was made.
                    // Otherwise this thread owns it, either from creation or from WaitOne, and it
                    // is released and disposed here.
                    if (_Mutex != null)
                    {
                        _Mutex.ReleaseMutex();
                        _Mutex.Dispose();
                    }
                }
            }
        }

        /// <summary>
        /// Returns null when CreateDocument yields no document; otherwise the factory receives the
        /// document by reference.
        /// </summary>
        public virtual IView CreateView(string path)
        {
            IDocument doc = CreateDocument(path);
            if (doc == null)
                return null;
            return m_viewFactory.Create(ref doc);
        }

        public virtual IView CreateView(IDocument doc)
        {
            if (doc == null)
                return null;
            return m_viewFactory.Create(ref doc);
        }

        /// <summary>
        /// Clears the comm setting of every tag whose comm string names the deleted file, comparing
        /// case-insensitively, and saves each such tag's parent. The first " Client" in the name is
        /// removed before comparing, so deleting "Pump Client" also detaches tags that refer to
        /// "Pump".
        /// </summary>
        public virtual void DeleteDocument(string path)
        {
            string file = Paths.GetFullNameFromPath(path);

            if (file.Contains(" Client"))
            {
                file = file.Remove(file.IndexOf(" Client"), " Client".Length);
            }

            IList<ITag> tags = TagManager.RetrieveAllTags(true);
            // One empty URI object supplies the cleared Uri for all matching tags and is disposed
            // after the loop.
            ICommURI emptyPath = new CommURI("");

            foreach (ITag tag in tags)
            {
                string fileTag = Paths.GetFullNameFromTagCommString(tag.Comm.ValueString);
                if (file.ToUpper() == fileTag.ToUpper())
                {
                    tag.Comm.Value = "";
                    tag.CommUri.Uri = emptyPath.Uri;
                    tag.GetParent().Save();
                }
            }

            emptyPath.Dispose();
        }

        public virtual System.Windows.Media.Imaging.BitmapImage EditorIcon
        {
            get;
        }

        /// <summary>
        /// The setter moves the ActivateChanged subscription from the old container to the new one,
        /// so only the current container drives toolbar enabling.
        /// </summary>
        public virtual IViewContainer Container
        {
            get
            {
                return editorContainer;
            }
            set
            {
                if (editorContainer != null)
                    editorContainer.UnregisterOnPropertyChanged(new System.ComponentModel.PropertyChangedEventHandler(this.ActivateChanged));

                editorContainer = value;

                if (editorContainer != null)
                    editorContainer.RegisterOnPropertyChanged(new System.ComponentModel.PropertyChangedEventHandler(this.ActivateChanged));
            }
        }

        /// <summary>
        /// Replacing the toolbar disables the previous one; the new toolbar's state is set the next
        /// time ActivateChanged runs.
        /// </summary>
        public virtual ToolBar EditorToolbar
        {
            get
            {
                return toolbar;
            }
            set
            {
                if (toolbar != null)
                    toolbar.IsEnabled = false;

                toolbar = value;
            }
        }

        public virtual void InitializeFolder(string path) { }

        public virtual void RenameFolder(string oldPath, string newPath, List<string> filesToRename = null) { }

        public virtual bool CanSaveAsDocument
        {
            get
            {
                return true;
            }
        }

        public virtual bool CanCreateDocument
        {
            get
            {
                return true;
            }
        }

        public virtual bool CanDeleteDocument
        {
            get
            {
                return true;
            }
        }

        public virtual bool CanRenameDocument
        {
            get
            {
                return true;
            }
        }

        public virtual bool CanRenameFolder(string folderName, string parentPath)
        {
            return true;
        }

        public virtual bool CanCreateFolderDoc
        {
            get
            {
                return true;
            }
        }

        public virtual bool IsImages
        {
            get
            {
                return false;
            }
        }

        public virtual bool IsLanguage
        {
            get
            {
                return false;
            }
        }

        public virtual bool IsSymbolLibrary
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// By default the path is ignored and the result follows CanDeleteDocument.
        /// </summary>
        public virtual bool IsDeletable(string sPath)
        {
            return CanDeleteDocument;
        }

        /// <summary>
        /// Depth-first walk: subfolders are loaded before the folder's own files, and files whose
        /// Open returns null are skipped. A missing folder or a null list adds nothing.
        /// </summary>
        protected virtual void LoadDocuments(string path, IList<IDocument> docs)
        {
            if (!Directory.Exists(path) || docs == null)
                return;

            if (Directory.Exists(path) == true)
            {
                string[] subDirectories = Directory.GetDirectories(path);
                if (subDirectories != null)
                {
                    foreach (string dir in subDirectories)
                        LoadDocuments(dir, docs);
                }

                foreach (string file in Directory.GetFiles(path, "*." + Extention))
                {
                    IDocument doc = m_docFactory.Create();
                    doc.Editor = this;

                    doc = doc.Open(file);
                    if (doc != null)
                        docs.Add(doc);
                }
            }
        }

        public virtual IList<IDocument> LoadAllDocuments()
        {
            IList<IDocument> docs = new List<IDocument>();

            // On Linux, backslashes in Path become forward slashes before the folder tree is
            // walked.
            if (RuntimeInformation.IsOSPlatform(OSPlatform.Linux))
            {
                LoadDocuments(Path.Replace("\\", "/"), docs);
            }
            else
            {
                LoadDocuments(Path, docs);
            }
            return docs;
        }

        /// <summary>
        /// Both name tests are case-sensitive, so "Main.GRA" is not found when looking for "Main".
        /// </summary>
        public virtual string GetFilePath(string path, string filename)
        {
            string fileName = "";

            if (!Directory.Exists(path))
                return fileName;

            // Searches every subfolder for "filename.gra"; an empty string is returned
            // when no file matches. A missing folder gives an empty string.
            fileName = Directory.EnumerateFiles(path, "*.*", SearchOption.AllDirectories)
                         .Where(s => s.EndsWith(".gra"))
                        .ToList()
                        .Where(t => System.IO.Path.GetFileName(t).Equals(filename + ".gra"))
                        .FirstOrDefault() ?? "";

            return fileName;
        }

        /// <summary>
        /// Names are made relative by cutting DocDirectory.Length + 1 characters from the full
        /// name. For example, with DocDirectory "Graphs" and a full name "Graphs\Sub\A", the result
        /// is "Sub\A". Subfolder entries are added before the folder's own files.
        /// </summary>
        public virtual void GetDocuments(string path, IList<string> docs)
        {
            if (Directory.Exists(path) == true)
            {
                string[] subDirectories = Directory.GetDirectories(path);
                if (subDirectories != null)
                {
                    foreach (string dir in subDirectories)
                        GetDocuments(dir, docs);
                }
                foreach (string file in Directory.GetFiles(path, "*." + Extention))
                    docs.Add(Paths.GetFullNameFromPath(file).Substring(DocDirectory.Length + 1));
            }
        }

        public virtual IList<string> GetAllDocuments()
        {
            IList<string> docs = new List<string>();
            GetDocuments(this.Path, docs);
            return docs;
        }

        /// <summary>
        /// Returns all documents except those whose upper-cased name starts with a fixed prefix,
        /// keeping GetAllDocuments order.
        /// </summary>
        public virtual IList<string> Groups
        {
            get
            {
                IList<string> alldocs = GetAllDocuments();
                IList<string> alldocsWithoutClients = new List<string>();

                foreach (string doc in alldocs)
                {
                    if (!doc.ToUpper().StartsWith("TUN___F381D1D201A24018B6CD792B2A344A37"))
                    {
                        alldocsWithoutClients.Add(doc);
                    }
                }
                return alldocsWithoutClients;
            }
        }

        /// <summary>
        /// The project path is joined with DocDirectory, and editors whose DocDirectory throws
        /// NotImplementedException fall back to Name. On Linux, backslashes become forward slashes
        /// in both cases.
        /// </summary>
        public virtual string Path
        {
            get
            {
                try
                {
                    if (RuntimeInformation.IsOSPlatform(OSPlatform.Linux))
                    {
                        return Paths.AppendProjectPath(DocDirectory).Replace("\\", "/");
                    }
                    else
                    {
                        return Paths.AppendProjectPath(DocDirectory);
                    }

                }
                catch (NotImplementedException)
                {
                    if (RuntimeInformation.IsOSPlatform(OSPlatform.Linux))
                        return Paths.AppendProjectPath(Name).Replace("\\", "/");
                    return Paths.AppendProjectPath(Name);
                }
            }
        }

        public virtual string Server
        {
            get
            {
                return (ServerType.OOPC).ToString();
            }
        }

        /// <summary>
        /// The event is static, so handlers registered through any editor run, not only those tied
        /// to this instance.
        /// </summary>
        public void UpdatePropertyWindow()
        {
            if (UpdatedTagsDocumentEvent != null)
                UpdatedTagsDocumentEvent();
        }

        #region UpdatedTagsDocumentEvent
        public static event UpdatedTagsDocument UpdatedTagsDocumentEvent;

        /// <summary>
        /// Removing a handler with the same target and method before adding keeps a single copy, so
        /// registering twice doesn't make it run twice.
        /// </summary>
        public static void RegisterUpdatedTagsDocument(UpdatedTagsDocument handler)
        {
            if (UpdatedTagsDocumentEvent == null)
                UpdatedTagsDocumentEvent += handler;
            else
            {
                UnregisterUpdatedTagsDocument(handler);
                UpdatedTagsDocumentEvent += handler;
            }
        }

        /// <summary>
        /// Matches by Target and Method rather than by delegate identity, so a newly built delegate
        /// for the same method on the same object removes the registered one.
        /// </summary>
        public static void UnregisterUpdatedTagsDocument(UpdatedTagsDocument handler)
        {
            if (UpdatedTagsDocumentEvent != null)
            {
                Delegate[] dD = UpdatedTagsDocumentEvent.GetInvocationList();
                for (int i = 0; i < dD.Length; i++)
                {
                    Delegate d = dD[i];
                    if (d.Target == handler.Target)
                        if (d.Method == handler.Method)
                            UpdatedTagsDocumentEvent -= (UpdatedTagsDocument)d;
                }
            }
        }
        #endregion

        /// <summary>
        /// Calls CheckVersion when CompareVersion, given the executing assembly's file version,
        /// returns zero or more; otherwise calls UpgradeVersionParent, whose body is empty.
        /// </summary>
        public void CheckVersionParent()
        {
            if (ConfigSuite.Configuration.Version.CompareVersion(FileVersionInfo.GetVersionInfo(Assembly.GetExecutingAssembly().Location).FileVersion) >= 0)
                CheckVersion();
            else
                UpgradeVersionParent();
        }

        /// <summary>
        /// Returns false by default; CheckVersionParent discards the result.
        /// </summary>
        public virtual bool CheckVersion()
        {
            return false;
        }

        public void UpgradeVersionParent()
        {

        }

        public virtual void UpgradeVersion()
        {

        }

        #region Versioning

        public event UpdateMigratingDocument UpdateMigratingDocumentEvent;

        /// <summary>
        /// Same remove-then-add pattern as RegisterUpdatedTagsDocument, but on this instance's
        /// event.
        /// </summary>
        public void RegisterOnUpdateMigratingDocument(UpdateMigratingDocument handler)
        {
            if (UpdateMigratingDocumentEvent == null)
                UpdateMigratingDocumentEvent += handler;
            else
            {
                UnregisterOnUpdateMigratingDocument(handler);
                UpdateMigratingDocumentEvent += handler;
            }
        }

        public void UnregisterOnUpdateMigratingDocument(UpdateMigratingDocument handler)
        {
            if (UpdateMigratingDocumentEvent != null)
            {
                Delegate[] dD = UpdateMigratingDocumentEvent.GetInvocationList();
                for (int i = 0; i < dD.Length; i++)
                {
                    Delegate d = dD[i];
                    if (d.Target == handler.Target)
                        if (d.Method == handler.Method)
                            UpdateMigratingDocumentEvent -= handler;
                }
            }
        }

        /// <summary>
        /// Passes this editor as the sender along with the full document name; with no subscribers
        /// the call does nothing.
        /// </summary>
        public void OnUpdateMigratingDocument(string fullDocumentName)
        {
            if (UpdateMigratingDocumentEvent == null)
                return;
            UpdateMigratingDocumentEvent(this, fullDocumentName);
        }
        #endregion

        public virtual bool IncludeInLogicalTree
        {
            get { return false; }
        }

        public virtual bool IncludeDocsInLogicalTree
        {
            get { return false; }
        }

        public virtual ELogicalTreeOrder getLogicalTreeOrder
        {
            get { return ELogicalTreeOrder.None; }
        }

        /// <summary>
        /// Static, so every editor instance shares one list.
        /// </summary>
        public static IList<IEditor> SupportedServers = new List<IEditor>();

        public virtual Uri EditorIconUri { get { return null; } }

        public virtual string ComboName { get { return ""; } }
    }

    #region EventsForComboBoxEditors
    public partial class AbstractEditor
    {
        /// <summary>
        /// Static, so every editor shares the unnamed-name counter. CreateDocument advances it
        /// while searching for a free name and resets it to 1 afterwards.
        /// </summary>
        public static int _unnamedIndex = 1;

        public IList<string> docs = new List<string>();

        public delegate void UpdatedTagsDocument();

        /// <summary>
        /// Receives the editor's extension and returns the names of opened documents of that kind.
        /// </summary>
        public delegate List<string> GetOpenedDocumentsHandler(string Exten);

        public virtual void UpdateFolderPath()
        {

        }
    }
    #endregion
}
