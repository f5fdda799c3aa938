using System;
using System.Threading;
using System.Collections.Generic;
using System.ComponentModel;
#if !LINUX
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Imaging;
#endif
using Kernel;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using ConfigSuite.Configuration;
using System.Diagnostics;
using Kernel.Helpers;
using System.Collections;
using Kernel.Tag;
using Kernel.Clients;
using ConfigSuite.Internationalization;

namespace Editors
{
    /// <summary>
    /// Base abstrata para todos os editores.
    /// </summary>
    public abstract partial class AbstractEditor : IEditor
    {
        protected FileServiceClients fileServiceClient;
        public delegate List<string> GetOpenedDocumentsHandler(string folderFilter);
        public event GetOpenedDocumentsHandler GetOpenedDocumentsEvent;

        public delegate void ApplyRenameOperationHandler(string oldPath, string newPath);

        #region private fields
        /// <summary>
        /// método responsavel por adquirir referencia ao fileServiceClient.
        /// </summary>
        protected void InitFileServiceClient()
        {
            // Any client already held is closed first, so at most one client is open per editor.
            FinalizeFileServiceClient();
            fileServiceClient = new FileServiceClients();
        }

        /// <summary>
        /// método responsavel por liberar refencia ao fileServiceClient.
        /// </summary>
        protected void FinalizeFileServiceClient()
        {

            if (fileServiceClient != null)
            {
                fileServiceClient.Close();
                fileServiceClient = null;
            }
        }

        protected IDocumentFactory m_docFactory;
        protected IViewFactory m_viewFactory;
        private IViewContainer container;
#if !LINUX
        private ToolBar toolbar;
#endif

        #endregion
        #region IEditor implementation

        public IDocumentFactory DocFactory
        {
            get { return m_docFactory; }
        }

        public AbstractEditor(IDocumentFactory docFactory,
                              IViewFactory viewFactory)
        {
            m_docFactory = docFactory;
            m_viewFactory = viewFactory;
            docs = new List<string>();
        }

        public virtual void ActivateChanged(object sender, PropertyChangedEventArgs e)
        {
#if !LINUX
            if (Container != null
                && Container.ActiveView != null
                && EditorToolbar != null)
            {
                // The toolbar is enabled only when the active view's type is exactly this editor's
                // view type; a subclass does not match.
                EditorToolbar.IsEnabled = m_viewFactory.ViewType.Equals(Container.ActiveView.GetType());
            }
#endif
        }
        /// <summary>
        /// Pega a lista de documentos abertos.
        /// </summary>
        public List<string> OnGetOpenedDocuments()
        {


            if (GetOpenedDocumentsEvent != null)
                return GetOpenedDocumentsEvent.Invoke(Extention).OrderBy(oDoc => oDoc.ToString()).ToList();
            return null;
        }

        /// <summary>
        /// This is static and shared by every editor instance.
        /// </summary>
        public static IList<IEditor> SupportedServers = new List<IEditor>();

        public virtual IDocument CreateDocument(string path)
        {
            if (!path.ToUpper().Contains(Path.ToUpper()))
                path = Paths.FormPath(Path, path);

            IDocument document = m_docFactory.Create();
            document.Editor = this;

            // The remote branch takes no mutex and never creates a new document. It returns null
            // when neither the path nor the path with the extension exists. If a service call
            // throws, null is returned.
            if (ConfigSuite.RuntimeConfiguration.Program.IsRemote)
            {
                // A fresh client is made for this call and closed in the finally block.
                InitFileServiceClient();
                try
                {
                    if (fileServiceClient.Exists(path)) //shared server
                    {
                        // An existing file was opened, so the shared counter goes back to 1.
                        _unnamedIndex = 1;
                        document = document.Open(path);
                    }
                    else if (fileServiceClient.Exists(path + "." + Extention))
                    {
                        document = document.Open(path + "." + Extention);
                    }
                    else
                    {
                        document = null;
                    }
                }
                catch
                {
                    document = null;
                }
                finally
                {
                    FinalizeFileServiceClient();
                }
                return document;
            }

            bool createdNew = false;
            Mutex mutex = null;
            IDocument result;
            try
            {
                if (!path.ToUpper().Contains(Path.ToUpper()))
                    path = Paths.FormPath(Path, path);

                string mutexName = System.IO.Path.IsPathRooted(path) ? path : System.IO.Path.GetDirectoryName(path);
                // The mutex name is the document path, or its folder when the path is not rooted,
                // with separators turned into "_". For example, "C:\P\Docs\Main" gives
                // "C:_P_Docs_Main". A backslash in a system mutex name would be read as a
                // namespace prefix.
                mutex = new Mutex(true, mutexName.Replace(System.IO.Path.DirectorySeparatorChar.ToString(), "_"), out createdNew);
                // The initial-ownership request only takes effect when this call created the
                // mutex. If another process or thread already holds it, this call must wait, so
                // the existence checks and the default-name choice run one at a time per name.
                if (!createdNew)
                    mutex.WaitOne();

                document = m_docFactory.Create();
                document.Editor = this;

                if (File.Exists(path))
                {
                    _unnamedIndex = 1;
                    document = document.Open(path);
                }
                else if (File.Exists(path + "." + Extention))
                {
                    document = document.Open(path + "." + Extention);
                }
                else if (!CanCreateDocument)
                {
                    document = null;
                }
                else
                {
                    string ext = Extention;
                    string defaultName;
                    // Driver and client extensions share one localized default name. Other editors
                    // use their Name with diacritics removed.
                    if (ext == "db" || ext == "drv" || ext == "opcdacl" || ext == "opcuacl")
                        defaultName = StringTable.Driver_NewWorksheet_DefaultName;
                    else
                        defaultName = Paths.RemoveDiacritics(Paths.getValidEditorName(Name));

                    List<string> openedDocs = OnGetOpenedDocuments();
                    // The path is used as a prefix with nothing inserted before the name. For
                    // example, "C:\P\Docs\" + "Sheet" + 1 + ".drv" gives "C:\P\Docs\Sheet1.drv",
                    // then Sheet2.drv, and so on while taken.
                    string newPath = path + defaultName + _unnamedIndex.ToString() + "." + Extention;
                    // Open documents are checked as well as the disk, so an unsaved new document's
                    // name is not reused. A null list means no handler is subscribed, and only the
                    // disk counts.
                    while (File.Exists(newPath) || (openedDocs != null && openedDocs.Contains(newPath)))
                    {
                        _unnamedIndex++;
                        newPath = path + defaultName + _unnamedIndex.ToString() + "." + Extention;
                    }
                    document.Path = newPath;
                    // The counter is static and shared by every editor. It is reset so the next
                    // search starts again at 1 and fills gaps left by deleted documents.
                    _unnamedIndex = 1;
                }
                result = document;
            }
            catch (Exception)
            {
                result = null;
            }
            finally
            {
                if (mutex != null)
                {
                    // Ownership was taken either at creation or by WaitOne, so it is released here
                    // on both the success path and the error path.
                    mutex.ReleaseMutex();
                    mutex.Dispose();
                }
            }
            return result;
        }

        public virtual IView CreateView(string path)
        {
            IDocument document = CreateDocument(path);
            return document != null ? m_viewFactory.Create(ref document) : null;
        }

        public virtual IView CreateView(IDocument doc)
        {
            return doc != null ? m_viewFactory.Create(ref doc) : null;
        }

        public virtual void DeleteDocument(string path)
        {
            string nameDelete = Paths.GetFullNameFromPath(path);
            // This removes the first " Client" wherever it starts. For example, "OPC Client1"
            // becomes "OPC1".
            if (nameDelete.Contains(" Client"))
                nameDelete = nameDelete.Remove(nameDelete.IndexOf(" Client"), " Client".Length);

            string nameComparison;

            IList<Kernel.Tag.ITag> tags = TagManager.RetrieveAllTags(true);

            ICommURI myComm = new CommURI("");

            foreach (ITag vTag in tags)
            {
                nameComparison = Paths.GetFullNameFromTagCommString(vTag.Comm.ValueString);

                // The match ignores case. Each tag that points at the deleted document gets an
                // empty comm string and the empty URI, and its parent is saved at once.
                if (nameDelete.ToUpper() == nameComparison.ToUpper())
                {
                    vTag.Comm.Value = "";
                    vTag.CommUri.Uri = myComm.Uri;
                    vTag.GetParent().Save();
                }
            }
            myComm.Dispose();
            myComm = null;
        }
        public delegate void UpdatedTagsDocument();

        public static event UpdatedTagsDocument UpdatedTagsDocumentEvent;
        public static void RegisterUpdatedTagsDocument(UpdatedTagsDocument handler)
        {
            if (UpdatedTagsDocumentEvent != null)
            {
                // Any equal handler is removed before adding, so one handler is subscribed at most
                // once.
                UnregisterUpdatedTagsDocument(handler);
            }
            UpdatedTagsDocumentEvent += handler;
        }
        public static void UnregisterUpdatedTagsDocument(UpdatedTagsDocument handler)
        {
            if (UpdatedTagsDocumentEvent == null)
                return;
            Delegate[] delList = UpdatedTagsDocumentEvent.GetInvocationList();

            for (int count = 0; count < delList.Length; count++)
            {
                Delegate del = delList[count];
                // Handlers match by target and method, so a different delegate instance for the
                // same method on the same object counts as the same handler.
                if (del.Target == handler.Target)
                {
                    if (del.Method == handler.Method)
                    {
                        UpdatedTagsDocumentEvent -= (UpdatedTagsDocument)del;
                    }
                }
            }
        }
        public void CheckVersionParent()
        {
            // Upgrade runs only when CompareVersion reports the configuration as older than this
            // assembly's file version. CheckVersion runs in either case.
            if ((ConfigSuite.Configuration.Version.CompareVersion(FileVersionInfo.GetVersionInfo(Assembly.GetExecutingAssembly().Location).FileVersion) < 0))
            {
                this.UpgradeVersionParent();
            }
            this.CheckVersion();
        }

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
        /// <summary>
        /// Cria um UpdateMigratingDocument.
        /// </summary>
        public event UpdateMigratingDocument UpdateMigratingDocumentEvent;

        /// <summary>
        /// Adiciona a um handler do evento UpdateMigratingDocument o handler passado como referência.
        /// </summary>
        /// <param name="handler"></param>
        public void RegisterOnUpdateMigratingDocument(UpdateMigratingDocument handler)
        {
            if (UpdateMigratingDocumentEvent != null)
            {
                // Any equal handler is removed before adding, so one handler is subscribed at most
                // once.
                UnregisterOnUpdateMigratingDocument(handler);

            }

            UpdateMigratingDocumentEvent += handler;
        }

        /// <summary>
        /// Remove a um handler do evento UpdateMigratingDocument o handler passado como referência.
        /// </summary>
        /// <param name="handler"></param>
        public void UnregisterOnUpdateMigratingDocument(UpdateMigratingDocument handler)
        {
            if (UpdateMigratingDocumentEvent == null)
                return;

            Delegate[] delList = UpdateMigratingDocumentEvent.GetInvocationList();

            for (int count = 0; count < delList.Length; count++)
            {
                Delegate del = delList[count];
                if (del.Target == handler.Target)
                {
                    if (del.Method == handler.Method)
                    {
                        UpdateMigratingDocumentEvent -= handler;

                    }
                }
            }
        }
        /// <summary>
        /// Chama os handlers do evento UpdateMigratingDocument.
        /// </summary>
        /// <param name="fullDocumentName">Uri do ficheiro.</param>
        public void OnUpdateMigratingDocument(string fullDocumentName)
        {
            if (UpdateMigratingDocumentEvent != null)
                UpdateMigratingDocumentEvent(this, fullDocumentName);
        }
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

        public virtual string DeviceExtention
        {
            get { return "chnl"; }
        }

        public virtual Uri EditorIconUri
        {
            get { return null; }
        }

        public virtual string ComboName
        {
            get { return ""; }
        }

#if !LINUX
        public virtual BitmapImage EditorIcon
        {
            get { return null; }
        }
#endif

        public virtual IViewContainer Container
        {
            get { return container; }
            set
            {
                // The ActivateChanged subscription moves from the old container to the new one, so
                // only one container drives the toolbar state.
                if (container != null)
                    container.UnregisterOnPropertyChanged(ActivateChanged);
                container = value;
                if (container != null)
                    container.RegisterOnPropertyChanged(ActivateChanged);
            }
        }

#if !LINUX
        public virtual ToolBar EditorToolbar
        {
            get { return toolbar; }
            set
            {
                toolbar = value;
                // The value must be non-null. The toolbar starts disabled until ActivateChanged
                // sees this editor's view become active.
                toolbar.IsEnabled = false;
            }
        }
#endif

        public virtual void InitializeFolder(string path)
        {
        }

        public virtual void UpdateFolderPath()
        {
        }

        public virtual void RenameFolder(string oldPath, string newPath, List<string> filesToRename = null)
        {
        }

        public virtual void CreateDeviceDocument(string path, object info = null)
        {
        }

        public virtual bool CanSaveAsDocument
        {
            get { return true; }
        }

        public virtual bool CanCreateDocument
        {
            get { return true; }
        }
        public virtual bool CanDeleteDocument
        {
            get { return true; }
        }

        public virtual bool CanRenameDocument
        {
            get { return true; }
        }
        public virtual bool CanRenameFolder(string folderName, string parentPath)
        {
            return true;
        }

        public virtual bool CanCreateFolderDoc
        {
            get { return true; }
        }

        public virtual bool IsImages
        {
            get { return false; }
        }

        public virtual bool IsLanguage
        {
            get { return false; }
        }

        public virtual bool IsSymbolLibrary
        {
            get { return false; }
        }

        public virtual bool IsDeletable(string sPath)
        {
            return this.CanDeleteDocument;
        }


#if !LINUX
        public abstract BitmapImage DocumentIcon
        {
            get;
        }
#endif

        #endregion



        public abstract string Name
        {
            get;
        }

        public abstract string Extention
        {
            get;
        }

#if LINUX
        public virtual Uri DocumentIconUri
        {
            get { return null; }
        }
#else
        public abstract Uri DocumentIconUri
        {
            get;
        }
#endif

        /// <summary>
        /// This is static, so all editors draw unnamed-document numbers from one counter.
        /// </summary>
        public static int _unnamedIndex = 1;

        public IList<string> docs;

        public abstract string DocDirectory
        {
            get;
        }

        protected virtual void LoadDocuments(string path, IList<IDocument> docs)
        {
            // Nothing is loaded for a missing folder or a null list.
            if (!Directory.Exists(path) || docs == null)
            {
                return;
            }

            // list the directories
            if (Directory.Exists(path))
            {
                string[] sd = Directory.GetDirectories(path);

                if (sd != null)
                {
                    // The walk is depth-first, so documents in subfolders are added before the
                    // files of the current folder.
                    foreach (string folder in sd)
                        LoadDocuments(folder, docs);
                }

                // list the files in the current directory
                foreach (string file in Directory.GetFiles(path, "*." + Extention))
                {
                    IDocument aux = this.m_docFactory.Create();

                    //ActiveEditorChanged at propriedades para ser carregado
                    aux.Editor = this;
                    aux = aux.Open(file);

                    // Files that fail to open, where Open returns null, are skipped.
                    if (aux != null)
                        docs.Add(aux);
                }
            }
        }
        /// <summary>
        /// Retora todos documentos do projeto / workspace disponíveis no caminho em que se encontra o editor.
        /// </summary>
        /// <returns>lista de documentos</returns>
        public virtual IList<IDocument> LoadAllDocuments()
        {
            IList<IDocument> docs = new List<IDocument>();

            // Backslashes are turned into forward slashes on Linux.
            if (RuntimeInformation.IsOSPlatform(OSPlatform.Linux))
                this.LoadDocuments(Path.Replace(@"\", "/"), docs);
            else
                this.LoadDocuments(Path, docs);
            return docs;
        }

        public virtual string GetFilePath(string path, string filename)
        {
            string ret = "";

            if (Directory.Exists(path))
            {
                // An empty string is returned when no file named filename + ".gra" exists anywhere
                // below the path, as when the folder itself is missing.
                ret = Directory.EnumerateFiles(path, "*.*", SearchOption.AllDirectories).Where(s => s.EndsWith(".gra")).Where(t => System.IO.Path.GetFileName(t).Equals(filename + ".gra")).ToList().FirstOrDefault() ?? "";
            }

            return ret;
        }

        public virtual void GetDocuments(string path, IList<string> docs)
        {
            // if the folder doesn't exists can't do nothing
            if (Directory.Exists(path))
            {
                string[] sd = Directory.GetDirectories(path);

                if (sd != null)
                {
                    // for each folder search recursively
                    foreach (string folder in sd)
                    {
                        this.GetDocuments(folder, docs);
                    }
                }

                // list the files in the current directory
                foreach (string file in Directory.GetFiles(path, "*." + Extention))
                {
                    // This assumes the full name starts with DocDirectory and one separator, which
                    // are cut off. For example, "Screens\Area\Main" with DocDirectory "Screens"
                    // gives "Area\Main".
                    docs.Add(Paths.GetFullNameFromPath(file).Substring(this.DocDirectory.Length + 1));
                }
            }
        }

        public virtual IList<string> GetAllDocuments()
        {
            IList<string> docs = new List<string>();
            GetDocuments(Path, docs);
            return docs;
        }

        public virtual IList<string> Groups
        {
            get
            {
                IList<string> allDocs = this.GetAllDocuments();
                IList<string> groups = new List<string>();

                foreach (string doc in allDocs)
                    if (!doc.ToUpper().StartsWith("TUN___F381D1D201A24018B6CD792B2A344A37"))
                        groups.Add(doc);

                return groups;
            }
        }

        public virtual string Path
        {
            get
            {
                try
                {
                    if (!RuntimeInformation.IsOSPlatform(OSPlatform.Linux))//IF RUNNING ON WINDOWS PATH REQUIRES BACKSLASHES '\\'
                    {
                        return Paths.AppendProjectPath(DocDirectory);
                    }
                    else
                    {
                        return Paths.AppendProjectPath(DocDirectory).Replace(@"\", "/");
                    }
                }
                catch (NotImplementedException)
                {
                    if (!RuntimeInformation.IsOSPlatform(OSPlatform.Linux))//IF RUNNING ON WINDOWS PATH REQUIRES BACKSLASHES '\\'
                    {
                        return Paths.AppendProjectPath(Name);
                    }
                    else
                    {
                        return Paths.AppendProjectPath(Name).Replace(@"\", "/");
                    }
                }
            }
        }

        public virtual string Server
        {
            get
            {
                ServerType t = ServerType.None;
                // This always returns "None" (no communication server).
                return t.ToString();
            }
        }

        #region PropertyWindow

        public void UpdatePropertyWindow()
        {
            // This fires the static event, so handlers registered through any editor run.
            if (UpdatedTagsDocumentEvent != null)
                UpdatedTagsDocumentEvent();
        }

        #endregion
    }
}
