namespace Editors
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.IO;
    using System.Runtime.Serialization;
    using System.Security.Cryptography;
    using System.Text;
    using System.Threading;
#if !LINUX
    using System.Windows;
    using System.Windows.Input;
    using System.Windows.Media.Imaging;
#endif
    using System.Xml;
    using ConfigSuite.Internationalization;
    using ConfigSuite.ProjectSettings;
    using Kernel;
    using Kernel.Collections;
    using Kernel.Engine;
    using Kernel.Helpers;
    using Kernel.Logic;
    using Kernel.Messages;
    using Kernel.Tag;
#if !LINUX
    using WPFHelpers.Dialogs;
#endif

    /// <summary>
    /// Implementation of Idocument.
    /// </summary>
    [DataContract(Name = "DocBase", Namespace = "Editors", IsReference = true)]
    [KnownType(typeof(AbstractDocument.GroupItem))]
    public abstract partial class AbstractDocument : IDocument, INotifyPropertyChanging, INotifyPropertyChanged, ISelectable, IDisposable
    {
        #region Constants

        /// <summary>
        /// Lock shared by every document while it is being opened.
        /// </summary>
        private static string Lock = "SV_AbstractDocument_Open_lock";
        #endregion    
        #region Fields

        /// <summary>
        /// The path.
        /// </summary>
        private string path;

        /// <summary>
        /// Indicates the file has been previously saved.
        /// </summary>
        protected bool _hasFile;

        /// <summary>
        /// Indicates the undo stack wasn't not yet accessed.
        /// </summary>
        protected bool _newFile;

        /// <summary>
        /// Indicates this document is in an inconsistent state.
        /// </summary>
        protected bool _hasError;

        /// <summary>
        /// Indica se o alerta de timeout já foi exibido. Após a primeira tentativa não informa novamente nesta sessão.
        /// </summary>
        protected bool _messagedisplayed;

        /// <summary>
        /// Flag is dirty.
        /// </summary>
        private bool isDirty;

        /// <summary>
        /// Indicates the document is being renamed.
        /// </summary>
        protected bool _isRenaming;

        /// <summary>
        /// Indica que esta sendo aberto um arquivo temporario e não o original.
        /// </summary>
        private bool _usingTempFile;
        #region Designer Properties

        /// <summary>
        /// Flag indicando que esta documento esta ativo no designer.
        /// </summary>
        private bool mIsSubscribed;

        /// <summary>
        /// Instancia do editor ao qual este documento pertence.
        /// </summary>
        private IEditor mWorkArea;
        #endregion

        /// <summary>
        /// User setting flag for readonly (engineering) mode. 
        /// </summary>
        private bool isReadOnly;

        /// <summary>
        /// Engineering password value, updated from comm. Not written to the file, which keeps
        /// only its hash (EPHC).
        /// </summary>
        private string engineeringPassword;

        /// <summary>
        /// Document action!
        /// </summary>
        [DataMember(Name = "Action")]
        private Actions action;

        /// <summary>
        /// Items collection.
        /// </summary>
        [DataMember(Name = "Items")]
        private IList<IGroupItem> groupItems;

        /// <summary>
        /// Engineering password hashed value.
        /// </summary>
        [DataMember(Name = "EPHC")]
        private string ephc;

        [DataMember(Name = "GridSize")]
        private int? gridSize;

        /// <summary>
        /// Number of retries done while the file is locked by another process.
        /// </summary>
        private int openRetries;

        /// <summary>
        /// Start of the message of the exception raised when the file is locked by another process.
        /// </summary>
        private readonly string fileInUseStart;

        /// <summary>
        /// End of the message of the exception raised when the file is locked by another process.
        /// </summary>
        private string fileInUseEnd;

        /// <summary>
        /// Indicates the document has been disposed.
        /// </summary>
        private bool disposed;
        #endregion    
        #region Events

        /// <summary>
        /// Delegate responsável por responder à evento de Salvamento de arquivo 
        /// sendo salvo em local diferente do real.
        /// </summary>
        /// <param name="newDocPath">Novo nome do arquivo.</param>
        /// <param name="oldDocPath">Nome antigo do arquivo.</param>
        public delegate void RenameDocumentHandler(string newDocPath, string oldDocPath = null);

        /// <summary>
        /// Event that is held while saving document and renaming it with path different
        /// from its origin.
        /// </summary>
        public static event RenameDocumentHandler RenameDocumentEvent = null;

        /// <summary>
        /// Delegate responsável por responder ao evento de criação de canal.
        /// </summary>
        /// <param name="newDocPath">Caminho raiz do documento.</param>
        /// <param name="parentPath">Caminho do documento.</param>
        public delegate void CreateChannelHandler(string newDocPath, string parentPath);

        /// <summary>
        /// Event that is held when a new channel is created.
        /// </summary>
        public static event CreateChannelHandler CreateChannellEvent = null;

        /// <summary>
        /// The replace existent handler.
        /// </summary>
        /// <param name="activeDocument">
        /// The active document.
        /// </param>
        public delegate void ReplaceExistentHandler(IDocument activeDocument);

        /// <summary>
        /// Event to tell the hosting application to manage the replacement of this (being renamed) existent document.
        /// </summary>
        public event ReplaceExistentHandler ReplaceExistent;

        /// <summary>
        /// The check file same name opened handler.
        /// </summary>
        /// <param name="newDocument"></param>
        /// <returns></returns>
        public delegate bool CheckFileSameNameOpenedHandler(IDocument newDocument);

        /// <summary>
        /// Verifica se o documento atual destino do save, já não esta aberto.
        /// </summary>
        public event CheckFileSameNameOpenedHandler CheckFileSameNameOpened;

        /// <summary>
        /// Indicates the user cancelled the save dialog.
        /// </summary>
        public bool saveCancel;

        #region Serialize docs events

        /// <summary>
        /// The UpdateReservedWords delegate
        /// </summary>
        /// <param name="activeDocument">Document that is requesting the reservedWords dictionary</param>
        /// <param name="rsvWords">Output reserved words dictionary that will be updated</param>
        public delegate void UpdateReservedWordsEnvetHandler(IDocument activeDocument, Dictionary<ReservedWordsErrors, List<string>> rsvWords);

        /// <summary>
        /// Event that is called to update the ReservedWords dictionary.
        /// </summary>
        public event UpdateReservedWordsEnvetHandler UpdateReservedWordsEnvet = null;
        #endregion

        /// <summary>
        /// The finalize validation handler.
        /// </summary>
        /// <param name="errors">
        /// The errors.
        /// </param>
        public delegate void FinalizeValidationHandler(List<MessageData> errors);

        /// <summary>
        /// Finalize validation.
        /// </summary>
        public event FinalizeValidationHandler FinalizeValidationEvent;

        /// <summary>
        /// Occurs when property changed.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Occurs when property changing.
        /// </summary>
        public event PropertyChangingEventHandler PropertyChanging;

        /// <summary>
        ///     Occurs when the document is renamed.
        /// </summary>
        public virtual event EventHandler Renamed;

        /// <summary>
        /// Event that fires the document has been saved.
        /// </summary>
        public virtual event EventHandler Saved;

        /// <summary>
        /// Ocorre quando o documento é fechado.
        /// </summary>
        public virtual event EventHandler Closed;

        #endregion  
        #region Méthodes

        /// <summary>
        /// The register rename document.
        /// </summary>
        /// <param name="handler">
        /// The handler.
        /// </param>
        public static void RegisterRenameDocument(RenameDocumentHandler handler)
        {
            UnregisterRenameDocument(handler);

            if (RenameDocumentEvent == null)
            {
                RenameDocumentEvent += handler;
                return;
            }

            if (RenameDocumentEvent != null)
            {
                RenameDocumentEvent += handler;
            }
        }

        /// <summary>
        /// The unregister rename document.
        /// </summary>
        /// <param name="handler">
        /// The handler.
        /// </param>
        public static void UnregisterRenameDocument(RenameDocumentHandler handler)
        {
            if (RenameDocumentEvent != null)
            {
                var invocationList = RenameDocumentEvent.GetInvocationList();
                for (var i = 0; i < invocationList.Length; i++)
                {
                    var d = invocationList[i];
                    if (d.Method == handler.Method)
                    {
                        if (d.Target != handler.Target)
                        {
                            continue;
                        }

                        RenameDocumentEvent -= handler;
                    }
                }
            }
        }

        /// <summary>
        /// Handler de Interrupção de salvamento de documento com alteração de pasta.
        /// </summary>
        /// <param name="newDocPath">Novo nome do arquivo.</param>
        /// <param name="oldDocPath">Nome antigo do arquivo.</param>
        protected static void OnRenameDocument(string newDocPath, string oldDocPath = null)
        {
            if (RenameDocumentEvent == null)
            {
                return;
            }

            var handler = RenameDocumentEvent;
            if (handler == null)
            {
                return;
            }

            handler(newDocPath, oldDocPath);
        }

        /// <summary>
        /// Registra o evento de criação de novo canal.
        /// </summary>
        /// <param name="handler">Evento Disparado</param>
        public static void RegisterCreateChannelEvent(CreateChannelHandler handler)
        {
            if (CreateChannellEvent == null)
            {
                CreateChannellEvent += handler;
                return;
            }

            UnregisterCreateChannelEvent(handler);
            CreateChannellEvent += handler;
        }

        /// <summary>
        /// Remove o evento de criação de novo canal.
        /// </summary>
        /// <param name="handler">Evento Disparado</param>
        public static void UnregisterCreateChannelEvent(CreateChannelHandler handler)
        {
            if (CreateChannellEvent != null)
            {
                var invocationList = CreateChannellEvent.GetInvocationList();
                for (var i = 0; i < invocationList.Length; i++)
                {
                    var d = invocationList[i];
                    if (d.Method == handler.Method)
                    {
                        if (d.Target != handler.Target)
                        {
                            continue;
                        }

                        CreateChannellEvent -= handler;
                    }
                }
            }
        }

        /// <summary>
        /// Handler do evento de criação de novo canal.
        /// </summary>
        /// <param name="newDocPath">Caminho raiz do documento.</param>
        /// <param name="parentPath">Caminho do documento.</param>
        protected static void OnCreateChannellEvent(string newDocPath, string parentPath)
        {
            var handler = CreateChannellEvent;
            if (handler == null)
            {
                return;
            }

            handler(newDocPath, parentPath);
        }

        /// <summary>
        /// Handler de substituição do documento em questão.
        /// </summary>
        protected void OnReplaceExistent()
        {
            if (this.ReplaceExistent == null)
            {
                return;
            }

            var handler = this.ReplaceExistent;
            if (handler == null)
            {
                return;
            }

            handler(this);
        }

        /// <summary>
        /// Handler de verificação de arquivo salvando atualmente com o mesmo nomeo do arquivo que se esta 
        /// tentando salvar em uma nova pasta.
        /// </summary>
        /// <returns>
        /// The <see cref="bool"/>.
        /// </returns>
        protected bool OnCheckFileSameNameOpened()
        {
            var result = false;
            if (CheckFileSameNameOpened != null)
            {
                result = CheckFileSameNameOpened(this);
            }

            return result;
        }

        /// <summary>
        /// The cannot save.
        /// </summary>
        /// <returns>
        /// The <see cref="bool"/>.
        /// </returns>
        protected virtual bool CannotSave()
        {
            if (File.Exists(this.path))
            {
                if (this.OnCheckFileSameNameOpened())
                {
#if !LINUX
                    CustomMessageBox.Show(StringTable.Document_SaveSameName, StringTable.Warning, MessageBoxButton.OK, MessageBoxImage.Warning);
#endif

                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Registers the handler of the reserved words update.
        /// </summary>
        /// <param name="handler">The handler.</param>
        public void RegisterOnUpdateReservedWords(UpdateReservedWordsEnvetHandler handler)
        {
            if (UpdateReservedWordsEnvet != null)
            {
                this.UnregisterOnUpdateReservedWords(handler);
            }

            this.UpdateReservedWordsEnvet += handler;
        }

        /// <summary>
        /// Unregisters the handler of the reserved words update.
        /// </summary>
        /// <param name="handler">The handler.</param>
        public void UnregisterOnUpdateReservedWords(UpdateReservedWordsEnvetHandler handler)
        {
            if (UpdateReservedWordsEnvet != null)
            {
                var invocationList = UpdateReservedWordsEnvet.GetInvocationList();
                for (var i = 0; i < invocationList.Length; i++)
                {
                    var d = invocationList[i];
                    if (d.Method == handler.Method)
                    {
                        if (d.Target != handler.Target)
                        {
                            continue;
                        }

                        this.UpdateReservedWordsEnvet -= handler;
                    }
                }
            }
        }

        /// <summary>
        /// Handler de atualizar reserved Words
        /// </summary>
        protected Dictionary<ReservedWordsErrors, List<string>> OnUpdateReservedWords()
        {
            Dictionary<ReservedWordsErrors, List<string>> rsv = new Dictionary<ReservedWordsErrors, List<string>>();

            if (UpdateReservedWordsEnvet != null)
            {
                UpdateReservedWordsEnvet(this, rsv);
            }

            return rsv;
        }

        public virtual Dictionary<ReservedWordsErrors, List<string>> UpdateReservedWords()
        {
            return null;
        }

        /// <summary>
        /// Cria lista de nomes de funçoes do documento atual.
        /// </summary>
        /// <returns>Retorna lista de funçoes do documento.</returns>
        public virtual List<string> GetUserFunctionName()
        {
            return new List<string>();
        }

        /// <summary>
        /// The md5.
        /// </summary>
        /// <param name="algo">
        /// The algo.
        /// </param>
        /// <param name="input">
        /// The input.
        /// </param>
        /// <returns>
        /// The <see cref="string"/>.
        /// </returns>
        private static string md5(HashAlgorithm algo, string input)
        {
            var data = algo.ComputeHash(Encoding.UTF8.GetBytes(input));
            var sb = new StringBuilder();
            for (var i = 0; i < data.Length; i++)
            {
                sb.Append(data[i].ToString("x2"));
            }

            return sb.ToString();
        }

        /// <summary>
        /// Checks the engineering password against the stored hash.
        /// </summary>
        /// <param name="encryptedPassword">Password to check; the current engineering password when null.</param>
        /// <returns>True when the password matches the stored hash.</returns>
        public bool ValidateEPHC(string encryptedPassword = null)
        {
            if (this.EPHC == null)
            {
                return true;
            }

            if (this.EngineeringPassword == null && this.EPHC != "" && string.IsNullOrEmpty(encryptedPassword))
            {
                return false;
            }

            var hash = md5(MD5.Create(), encryptedPassword != null ? encryptedPassword : this.EngineeringPassword);
            return this.EPHC == hash;
        }

        /// <summary>
        /// Updates the hash from the current engineering password.
        /// </summary>
        public void UpdateEPHC()
        {
            var hash = md5(MD5.Create(), this.EngineeringPassword);
            this.EPHC = hash;
        }

        /// <summary>
        /// Handler da finalizacão para validade do documento.
        /// </summary>
        /// <param name="errors">Atual lista de mensagens de erros para retorno do método de validação.</param>
        public void OnFinalizeValidation(List<MessageData> errors)
        {
            if (FinalizeValidationEvent != null)
            {
                FinalizeValidationEvent(errors);
            }
        }

        #endregion    
        #region Properties

        /// <summary>
        ///     Hashed engineering password.
        /// </summary>
        public string EPHC
        {
            get
            {
                return this.ephc;
            }

            set
            {
                this.ephc = value;
            }
        }

        /// <summary>
        /// Gets or sets GridSize.
        /// </summary>
        public int GridSize
        {
            get
            {
                return this.gridSize ?? 10;
            }

            set
            {
                var old = this.gridSize;
                if (old == value)
                {
                    return;
                }

                SetChanging("GridSize");
                this.gridSize = value;
                SetChanged("GridSize");
            }
        }

        /// <summary>
        ///     Plain text engineering password.
        /// </summary>
        public string EngineeringPassword
        {
            get
            {
                if (this.engineeringPassword != null)
                {
                    return this.engineeringPassword;
                }

                return string.Empty;
            }

            set
            {
                if (this.engineeringPassword == value)
                {
                    return;
                }

                this.engineeringPassword = value;
            }
        }

        /// <summary>
        /// Gets a value indicating whether há um arquivo vinculado a este documento.
        /// </summary> 
		public bool HasFile
        {
            get
            {
                return _hasFile;
            }

            set
            {
                if (_hasFile == value)
                {
                    return;
                }

                _hasFile = value;
            }
        }

        /// <summary>
        ///     Gets or sets a value indicating whether is dirty.
        /// </summary>
        public virtual bool IsDirty
        {
            get
            {
                return this.isDirty;
            }

            set
            {
                var old = this.isDirty;
                this.isDirty = value;
                if (old == this.isDirty)
                {
                    return;
                }

                if (this.IsReadOnly)
                {
                    return;
                }

                this.SetChanged("IsDirty");
            }
        }

        /// <summary>
        /// Readonly property will return the 'global' readonly state of the current document.
        /// </summary>
        public bool IsReadOnly
        {
            get
            {
                return this.isReadOnly;
            }

            protected set
            {
                if (this.isReadOnly == value)
                {
                    return;
                }

                this.isReadOnly = value;
            }
        }

        /// <summary>
        /// Deletes the current document.
        /// </summary>
        public void Delete()
        {
            this.HasFile = false;
            this.IsDirty = true;
        }

        /// <summary>
        /// Renomeia este documento com um novo nome.
        /// </summary>
        /// <param name="newPath">
        /// The new Path.
        /// </param>
        public virtual void Rename(string newPath)
        {
            this._isRenaming = true;
            this.Path = newPath;
            this._isRenaming = false;
        }

        /// <summary>
        /// Gets or sets a value indicating whether save cancel.
        /// </summary>
        public virtual bool SaveCancel
        {
            get
            {
                return this.saveCancel;
            }

            set
            {
                if (this.saveCancel == value)
                {
                    return;
                }

                this.saveCancel = value;
            }

        }

        /// <summary>
        /// The save as.
        /// </summary>
        public virtual void SaveAs()
        {
#if LINUX
            this.saveCancel = true;
#else
            Microsoft.Win32.SaveFileDialog dlg;
            bool? res;

            try
            {
                var dirName = System.IO.Path.GetDirectoryName(this.Path);
                if (Directory.Exists(dirName))
                {
                    dlg = new Microsoft.Win32.SaveFileDialog
                    {
                        FileName = Name,
                        DefaultExt = "." + Editor.Extention,
                        Filter = Editor.Name + " document (*." + Editor.Extention + ") | *." + Editor.Extention,
                        FilterIndex = 0,
                        InitialDirectory = Paths.GetFolderFromPath(this.Path)
                    };

                    dlg.FileOk += this.SaveFileDialog_FileOk;
                    res = dlg.ShowDialog();

                    if (res.HasValue && res.Value)
                    {
                        string oldPath = this.Path;
                        this.saveCancel = false;
                        this.Path = dlg.FileName;

                        if (!this.CannotSave())
                        {
                            this._hasFile = true;
                            this.Save();

                            OnRenameDocument(this.Path);
                        }
                        else
                        {
                            this.Path = oldPath;
                        }
                    }
                    else
                    {
                        this.saveCancel = true;
                    }
                }
                else
                {
                    Directory.CreateDirectory(System.IO.Path.GetDirectoryName(this.Path));

                    this.SaveAs();
                }
            }
            catch (PathTooLongException)
            {
                CustomMessageBox.Show(System.Windows.Application.Current.MainWindow, StringTable.SaveFile_PathTooLong, StringTable.SaveFile_InvalidDirectory_Caption);
            }
#endif
        }

        /// <summary>
        /// Saves the document with a new file name in its current folder.
        /// </summary>
        /// <param name="filename">The new file name, without extension.</param>
        public virtual void SaveAs(string filename)
        {
            this.Path = string.Concat(this.Folder, filename, ".", this.Extension);
            this.Rename(this.Path);
            this._hasFile = true;
            this.Save();
        }

        /// <summary>
        /// Validates the file name chosen in the save dialog before it closes.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The System.ComponentModel.CancelEventArgs instance containing the event data.</param>
        public virtual void SaveFileDialog_FileOk(object sender, CancelEventArgs e)
        {
#if !LINUX
            if (!(sender is Microsoft.Win32.SaveFileDialog dlg))
            {
                return;
            }

            try
            {
                var rsvWords = new ReservedWords();

                // atualiza as palavras reservadas estão sendo verificadas pela caixa de validate... 
                var nr = this.UpdateReservedWords();
                if (nr != null)
                {
                    rsvWords.UpdateReservedWords(nr);
                }

                string title = Paths.GetNameFromPath(dlg.FileName);

                // Verificação de palavra reservada no titulo do arquivo.
                var bv = rsvWords.IsValid(title, false);
                var tv = rsvWords.ValidNumber(title);
                if (!bv || !tv)
                {
                    string info;
                    switch (rsvWords.Error)
                    {
                        case ReservedWordsErrors.KeyWords:
                        case ReservedWordsErrors.SharpKeyWords:
                            info = string.Format(StringTable.SaveFile_InvalidKeyWord, title);
                            break;
                        case ReservedWordsErrors.ObjectsName:
                            info = string.Format(StringTable.SaveFile_InvalidKeyWord_Object, title);
                            break;
                        case ReservedWordsErrors.ReservedFileNames:
                            info = string.Format(StringTable.SaveFile_InvalidKeyWord_ReservedFileName, title);
                            break;
                        case ReservedWordsErrors.SharpCompilerReservedWords:
                            info = StringTable.SaveFile_InvalidKeyWord_CompilerReserved;
                            break;
                        case ReservedWordsErrors.InvalidDigitAsInitialChar:
                            info = StringTable.SaveFile_InvalidKeyWord_InvalidDigitAsInitialChar;
                            break;
                        case ReservedWordsErrors.DllReservedName:
                            info = StringTable.SaveFile_InvalidKeyWord_DllReservedName;
                            break;
                        case ReservedWordsErrors.ServiceName:
                            info = string.Format(StringTable.SaveFile_InvalidKeyWord_Service, title, StringTable.SaveFile_InvalidKeyWord_ServiceName);
                            break;
                        case ReservedWordsErrors.GraphicName:
                            info = string.Format(StringTable.SaveFile_InvalidKeyWord_Service, title, StringTable.SaveFile_InvalidKeyWord_GraphicName);
                            break;
                        case ReservedWordsErrors.TriggerName:
                            info = string.Format(StringTable.SaveFile_InvalidKeyWord_Service, title, StringTable.SaveFile_InvalidKeyWord_TriggerName);
                            break;
                        case ReservedWordsErrors.ReservedFolderNames:
                            info = StringTable.SaveFile_InvalidKeyWord_ReservedFolderNames;
                            break;
                        default:
                            info = StringTable.SaveFile_InvalidKeyWord_GenericMessage;
                            break;
                    }

                    CustomMessageBox.Show(System.Windows.Application.Current.MainWindow, info, StringTable.Invalid_DocumentName, MessageBoxButton.OK, MessageBoxImage.Error);
                    e.Cancel = true;
                    return;
                }

                if (title.Length <= 128)
                {
                    if (!Kernel.Helpers.RegularExpressions.ValidPathSintax.IsMatch(title))
                    {
                        // Nome do arquivo inválido
                        Logger.Log(LogLevel.MessageSeverity.CriticalError, new MessageData(StringTable.Invalid_DocumentName, title));
                        CustomMessageBox.Show(System.Windows.Application.Current.MainWindow, string.Format(StringTable.Invalid_DocumentName_Text, title), StringTable.Invalid_DocumentName, MessageBoxButton.OK, MessageBoxImage.Error);
                        e.Cancel = true;
                        return;
                    }

                    // O arquivo deve ser salvo dentro do diretório do editor.
                    if (!dlg.FileName.Contains(Editor.Path + "\\"))
                    {
                        CustomMessageBox.Show(System.Windows.Application.Current.MainWindow, string.Format(StringTable.SaveFile_InvalidDirectory, Editor.Path), StringTable.SaveFile_InvalidDirectory_Caption, MessageBoxButton.OK, MessageBoxImage.Error);
                        e.Cancel = true;
                        return;
                    }
                }
                else
                {
                    // 128 é o tamanho das palavras reservadas.
                    CustomMessageBox.Show(System.Windows.Application.Current.MainWindow, string.Format(StringTable.ExpressionSizeInvalid, "128"), StringTable.Invalid_DocumentName, MessageBoxButton.OK, MessageBoxImage.Error);
                    e.Cancel = true;
                }
            }
            catch (PathTooLongException)
            {
                CustomMessageBox.Show(System.Windows.Application.Current.MainWindow, StringTable.SaveFile_PathTooLong, StringTable.SaveFile_InvalidDirectory_Caption, MessageBoxButton.OK, MessageBoxImage.Error);
                e.Cancel = true;
                return;
            }
#endif
        }

        /// <summary>
        ///     The save as device.
        /// </summary>
        public void SaveAsDevice()
        {
#if !LINUX
            DirectoryInfo dbDirectory = new DirectoryInfo(this.Folder).Parent;
            var newFile = new WPFHelpers.Dialogs.NewFileDlg(this.Name, dbDirectory.FullName);
            newFile.ShowDialog();

            if (!newFile.DialogResult.HasValue || !newFile.DialogResult.Value)
            {
                return;
            }

            // Pasta raiz do documento.
            string title = newFile.NewDocName;
            string filePath = System.IO.Path.Combine(dbDirectory.FullName, title);

            if (!Directory.Exists(filePath))
            {
                Directory.CreateDirectory(filePath);
            }

            this.Path = System.IO.Path.Combine(filePath, title + ".chnl");

            this.Save();

            // Salvando com nome da pasta.
            OnRenameDocument(this.Path);

            // Enviar evento para criar o novo canal core.
            OnCreateChannellEvent(this.Path, dbDirectory.FullName);
#endif
        }

        /// <summary>
        /// Opens the document stored in the given path.
        /// </summary>
        /// <param name="path">The document path.</param>
        /// <returns>The opened document, or null when it could not be opened.</returns>
        public virtual IDocument Open(string path)
        {
            XmlDictionaryReader reader = null;
            Stream stream = null;
            Exception error = null;

            lock (Lock)
            {
                try
                {
                    this.Path = path;
                    if (path.EndsWith(".tplt"))
                    {
                        if (!File.Exists(path))
                        {
                            throw new FileNotFoundException(string.Format(StringTable.TemplateNotFoundException, this.Name), this.Name + ".tplt");
                        }

                        stream = Paths.GetStream(path, FileMode.Open);
                    }
                    else
                    {
                        stream = Paths.GetStream(path, FileMode.OpenOrCreate);
                    }

                    var quotas = new XmlDictionaryReaderQuotas();
                    quotas.MaxStringContentLength = 10485760;
                    quotas.MaxDepth = 1024;
                    quotas.MaxArrayLength = 4194304;
                    reader = XmlDictionaryReader.CreateTextReader(stream, quotas);

                    var document = (AbstractDocument)new DataContractSerializer(this.GetType()).ReadObject(reader);
                    reader.Close();
                    reader = null;
                    stream.Close();
                    stream.Dispose();
                    stream = null;
                    document.Editor = this.Editor;
                    document.Path = path;
                    document._hasFile = true;
                    return document;
                }
                catch (Exception ex)
                {
                    error = ex;
                }
                finally
                {
                    if (reader != null && reader.ReadState != ReadState.Closed)
                    {
                        reader.Close();
                    }

                    if (stream != null)
                    {
                        stream.Close();
                        stream.Dispose();
                        stream = null;
                    }
                }
            }

            if (!this._usingTempFile)
            {
                var backupPath = string.Format("{0}.bak", this.path);
                if (File.Exists(backupPath))
                {
                    try
                    {
                        // Arquivo em uso por outro processo: aguarda e tenta novamente.
                        if (error.Message.StartsWith(this.fileInUseStart) && error.Message.EndsWith(this.fileInUseEnd))
                        {
                            this.openRetries++;
                            if (this.openRetries <= 2)
                            {
                                var start = DateTime.Now;
                                var elapsed = DateTime.Now.Subtract(start);
                                while (elapsed.Seconds < 1)
                                {
                                    elapsed = DateTime.Now.Subtract(start);
                                }

                                return this.Open(path);
                            }
                        }

#if !LINUX
                        if (CustomMessageBox.Show(string.Format(StringTable.Error_Open_Document_Restore_Backup, this.FullNameDocument), StringTable.Error_Open_Document, MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.Yes)
                        {
                            this._usingTempFile = true;
                            var tempPath = string.Format("{0}.tmp", this.path);
                            if (File.Exists(tempPath))
                            {
                                File.Delete(tempPath);
                            }

                            File.Copy(this.path, tempPath);
                            File.Delete(this.path);
                            File.Copy(backupPath, this.path);

                            var restored = this.Open(path);
                            if (restored != null)
                            {
                                File.Delete(tempPath);
                                File.Delete(backupPath);
                                this._usingTempFile = false;
                                return restored;
                            }

                            this._usingTempFile = false;
                        }
#endif
                    }
                    catch (Exception ex)
                    {
                        this._usingTempFile = false;
                        var backupError = string.Format(StringTable.Backup_Error, ex.Message);
                        Logger.Log(LogLevel.MessageSeverity.CriticalError, new MessageData(backupError, this.Name));
                    }
                }
            }

            var message = StringTable.Error_Open_Document + ": '" + error.Message + "'";
            if (!error.Message.StartsWith(this.fileInUseStart) || !error.Message.EndsWith(this.fileInUseEnd) || this.openRetries > 2)
            {
                Logger.Log(LogLevel.MessageSeverity.CriticalError, new MessageData(message, this.Name));
            }

            return null;
        }

        /// <summary>
        /// Closes the document.
        /// </summary>
        /// <returns>Always true.</returns>
        public virtual bool Close()
        {
            if (this.Closed != null)
            {
                this.Closed(this, new EventArgs());
            }

            return true;
        }

        /// <summary>
        /// Gets the folder of the document.
        /// </summary>
        public virtual string Folder
        {
            get
            {
                return Paths.GetFolderFromPath(this.Path);
            }
        }

        /// <summary>
        /// Gets the folder of the document relative to the project.
        /// </summary>
        public virtual string RelativeFolder
        {
            get
            {
                if (string.IsNullOrEmpty(this.path))
                {
                    return string.Empty;
                }

                return Paths.GetRelativeFolderFromPath(this.path.Replace("/", "\\"));
            }
        }

        /// <summary>
        /// Gets or sets the document name.
        /// </summary>
        public virtual string Name
        {
            get
            {
                return Paths.GetNameFromPath(this.Path);
            }

            set
            {
                var oldName = this.Name;
                var folder = this.Path.Substring(0, this.Path.Length - oldName.Length - this.mWorkArea.Extention.Length - 1);
                folder += value;
                this.Path = folder + "." + this.mWorkArea.Extention;
                if (this.Renamed != null)
                {
                    this.Renamed(this, new EventArgs());
                }
            }
        }

        /// <summary>
        /// Gets or sets the document path.
        /// </summary>
        public virtual string Path
        {
            get
            {
                return this.path;
            }

            set
            {
                var changed = this.path != value;
                this.path = value;
                if (this.PropertyChanged != null && changed)
                {
                    this.SetChanged("Path");
                    this.SetChanged("Name");
                    this.SetChanged("FullName");
                    this.SetChanged("RelativeFolder");
                    this.SetChanged("Folder");
                }
            }
        }

        /// <summary>
        /// Gets the full name of the document.
        /// </summary>
        public virtual string FullName
        {
            get
            {
                return Paths.GetFullNameFromPath(this.Path).Replace('\\', '/');
            }
        }

        /// <summary>
        /// Gets the full name of the document relative to its editor.
        /// </summary>
        public virtual string FullNameDocument
        {
            get
            {
                if (this.Editor == null)
                {
                    return string.Empty;
                }

                return Paths.GetDocumentFullNameFromPath(this.Path, this.Editor.Path, this.Extension);
            }
        }

        /// <summary>
        /// Gets the editor reference of the document.
        /// </summary>
        /// <returns>The editor reference.</returns>
        public virtual EditorReference GetEditorReference()
        {
            return null;
        }

        /// <summary>
        /// Gets the extension of the document file.
        /// </summary>
        protected virtual string Extension
        {
            get
            {
                var index = this.Path.LastIndexOf('.');
                if (index <= 0)
                {
                    return string.Empty;
                }

                return this.Path.Substring(index + 1);
            }
        }

        /// <summary>
        /// Activates or deactivates this document in the designer.
        /// </summary>
        /// <param name="eng">The engine.</param>
        /// <param name="activate">True to activate.</param>
        public virtual void Subscribe(IEngine eng, bool activate)
        {
            this.mIsSubscribed = activate;
            this.SetChanged("IsSubscribed");
        }

        /// <summary>
        /// Gets a value indicating whether this document is active in the designer.
        /// </summary>
        public bool IsSubscribed
        {
            get
            {
                return this.mIsSubscribed;
            }
        }

        /// <summary>
        /// Gets or sets the editor this document belongs to.
        /// </summary>
        public IEditor Editor
        {
            get
            {
                return this.mWorkArea;
            }

            set
            {
                this.mWorkArea = value;
            }
        }

        /// <summary>
        /// The register on saved.
        /// </summary>
        /// <param name="handler">
        /// The handler.
        /// </param>
        public virtual void RegisterSaved(EventHandler handler)
        {
            if (Saved == null)
            {
                Saved += handler;
                return;
            }

            UnregisterSaved(handler);
            Saved += handler;
        }

        /// <summary>
        /// The unregister saved.
        /// </summary>
        /// <param name="handler">
        /// The handler.
        /// </param>
        public virtual void UnregisterSaved(EventHandler handler)
        {
            var savedHandler = this.Saved;
            if (savedHandler == null)
            {
                return;
            }

            var invocationList = savedHandler.GetInvocationList();
            for (var i = 0; i < invocationList.Length; i++)
            {
                var d = invocationList[i];
                if (d.Method != handler.Method)
                {
                    continue;
                }

                Saved -= handler;
            }
        }

        /// <summary>
        /// The register on finalize validation.
        /// </summary>
        /// <param name="handler">
        /// The handler.
        /// </param>
        public void RegisterOnFinalizeValidation(FinalizeValidationHandler handler)
        {
            if (FinalizeValidationEvent == null)
            {
                this.FinalizeValidationEvent += handler;
                return;
            }

            UnregisterOnFinalizeValidation(handler);
            this.FinalizeValidationEvent += handler;
        }

        /// <summary>
        /// The unregister on finalize validation.
        /// </summary>
        /// <param name="handler">
        /// The handler.
        /// </param>
        public void UnregisterOnFinalizeValidation(FinalizeValidationHandler handler)
        {
            if (FinalizeValidationEvent != null)
            {
                var invocationList = FinalizeValidationEvent.GetInvocationList();
                for (var i = 0; i < invocationList.Length; i++)
                {
                    var d = invocationList[i];
                    if (d.Method == handler.Method)
                    {
                        FinalizeValidationEvent -= handler;
                    }
                }

            }
        }

        /// <summary>
        /// The register on property changed.
        /// </summary>
        /// <param name="handler">
        /// The handler.
        /// </param>
        public void RegisterOnPropertyChanged(PropertyChangedEventHandler handler)
        {
            if (!LogicalCompiler.ValidatingApplication)
            {
                if (PropertyChanged == null)
                {
                    this.PropertyChanged += handler;
                    return;
                }

                this.UnregisterOnPropertyChanged(handler);
                this.PropertyChanged += handler;
            }
        }

        /// <summary>
        /// The unregister on property changed.
        /// </summary>
        /// <param name="handler">
        /// The handler.
        /// </param>
        public void UnregisterOnPropertyChanged(PropertyChangedEventHandler handler)
        {
            if (this.PropertyChanged != null)
            {
                Delegate[] invocationList = PropertyChanged.GetInvocationList();
                for (var i = 0; i < invocationList.Length; i++)
                {
                    var d = invocationList[i];
                    if (d.Method == handler.Method && d.Target == handler.Target)
                    {
                        this.PropertyChanged -= (PropertyChangedEventHandler)d;
                    }
                }

            }
        }

        /// <summary>
        /// The set changed.
        /// </summary>
        /// <param name="prop">
        /// The prop.
        /// </param>
        protected void SetChanged(string prop)
        {
            if (this.PropertyChanged != null)
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(prop));

                if (prop.Equals("IsDirty") || prop.Equals("ValidationResult") || prop.Equals("HasError"))
                {
                    return;
                }

                if (!this._isRenaming)
                {
                    this.IsDirty = true;
                }
            }
        }

        /// <summary>
        /// The set changing.
        /// </summary>
        /// <param name="name">
        /// The name.
        /// </param>
        protected void SetChanging(string name)
        {
            if (PropertyChanging != null)
            {
                var e = new PropertyChangingEventArgs(name);
                PropertyChanging(this, e);
            }
        }

        /// <summary>
        /// The set changing.
        /// </summary>
        /// <param name="args">
        /// The args.
        /// </param>
        protected void SetChanging(PHINotifyCollectionChangingEventArgs args)
        {
            if (PropertyChanging == null)
            {
                return;
            }

            PropertyChanging(this, args);
        }

        /// <summary>
        /// Registers on property changing.
        /// </summary>
        public void RegisterOnPropertyChanging(PropertyChangingEventHandler handler)
        {
            if (!LogicalCompiler.ValidatingApplication)
            {
                if (PropertyChanging == null)
                {
                    this.PropertyChanging += handler;
                    return;
                }

                this.UnregisterOnPropertyChanging(handler);
                this.PropertyChanging += handler;
            }
        }

        /// <summary>
        /// Unregisters on property changing.
        /// </summary>
        /// <param name="handler">
        /// The handler
        /// </param>
        public void UnregisterOnPropertyChanging(PropertyChangingEventHandler handler)
        {
            if (this.PropertyChanging != null)
            {
                Delegate[] invocationList = PropertyChanging.GetInvocationList();
                for (var i = 0; i < invocationList.Length; i++)
                {
                    var d = invocationList[i];
                    if (d.Method == handler.Method && d.Target == handler.Target)
                    {
                        this.PropertyChanging -= (PropertyChangingEventHandler)d;
                    }
                }

            }
        }

        /// <summary>
        ///     Gets or sets the operation mode for this document.
        /// </summary>
        public Actions Action
        {
            get
            {
                return this.action;
            }

            set
            {
                var old = this.action;
                this.SetChanging("Action");
                this.action = value;
                if (old == this.action)
                {
                    return;
                }

                this.SetChanged("Action");
            }
        }

        public IList<IGroupItem> GroupItems
        {
            get
            {
                return groupItems;
            }
            set
            {
                groupItems = value;
            }
        }

        /// <summary>
        /// The add group item.
        /// </summary>
        /// <param name="tagName">
        /// The tag name.
        /// </param>
        /// <param name="uri">
        /// The uri.
        /// </param>
        public void AddGroupItem(string tagName, ICommURI uri)
        {
            var item = new GroupItem
            {
                TagName = tagName,
                CommUri = uri
            };

            if (this.groupItems != null)
            {
                this.groupItems.Add(item);
            }
            else
            {
                this.groupItems = new List<IGroupItem>();
                groupItems.Add(item);
            }
        }

        /// <summary>
        /// This must return the selected item object.
        /// </summary>
        /// <param name="parent">
        /// The parent.
        /// </param>
        /// <param name="item">
        /// The item.
        /// </param>
        /// <returns>
        /// The <see cref="string"/>.
        /// </returns>
#if !LINUX
        public virtual string BrowseItem(Window parent, string item)
        {
            return item;
        }
#endif

        /// <summary>
        ///     Updates the Current Document Properties
        /// </summary>
        /// <param name="propertyName">
        ///     Current Property That Must Be Updated.
        /// </param>
        /// <param name="propertyValue">
        ///     Property Value That Must Me Updated
        /// </param>
        /// <returns>
        ///    True Or False
        /// </returns>
        public virtual bool UpdateDocProperty(string propertyName, string propertyValue)
        {
            return false;
        }

        /// <summary>
        /// The validate.
        /// </summary>
        /// <param name="errors">
        /// The errors.
        /// </param>
        /// <param name="detailedValition">
        /// The detailed valition.
        /// </param>
        /// <returns>
        /// The <see cref="bool"/>.
        /// </returns>
        public virtual bool Validate(ref System.Collections.Generic.List<MessageData> errors, bool detailedValition)
        {
            return true;
        }

        /// <summary>
        /// The build dll.
        /// </summary>
        /// <param name="isRuntime">
        /// The is runtime.
        /// </param>
        /// <returns>
        /// The <see cref="bool"/>.
        /// </returns>
        public virtual bool BuildDll(bool isRuntime = false)
        {
            return true;
        }

        /// <summary>
        /// Documents that expose logical objects must override these members; the base versions
        /// throw.
        /// </summary>
        public virtual IList<object> getLogicalObjects()
        {
            throw new NotImplementedException();
        }
        
        public virtual string getLogicalObjectDescription(object logicalObject)
        {
            throw new NotImplementedException();
        }
        
#if !LINUX
        public virtual BitmapImage getLogicalObjectIcon(object logicalObject)
        {
            throw new NotImplementedException();
        }
        
#endif
        public virtual Uri getLogicalObjectIconUri(object logicalObject)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// The _selected.
        /// </summary>
#if !LINUX
        public event MouseButtonEventHandler Selected
        {
            add { }
            remove { }
        }
#endif

        /// <summary>
        /// GetTagReferences
        /// </summary>
        /// <param name="searchEntry"></param>
        /// <param name="IsCaseSensitive"></param>
        /// <param name="isMatchWholeWord"></param>
        /// <param name="replace"></param>
        /// <param name="newName"></param>
        /// <returns></returns>
        public virtual List<MessageData> GetTagReferences(string searchEntry, bool IsCaseSensitive, bool isMatchWholeWord, bool replace, string newName)
        {
            return new List<MessageData>();
        }

        public virtual void SearchTags(string searchEntry, string property, List<MessageData> list, EditorReference ed, bool isCaseSensitive, bool isMatchWholeWord, int line = -1, int column = -1, int rowGroup = -1, int tableLine = -1, int tableColumn = -1, int Inline = -1, int TableCellInline = -1)
        {
            if (!property.StartsWith('@'.ToString()))
            {
                property = "@" + property;
            }
            TagEnumerator tagEnum = new TagEnumerator(property);
            while (tagEnum.MoveNext())
            {
                string currTagFull = tagEnum.Current?.TagFull?.Replace(" ", "");
                var currSearchTag = searchEntry?.Replace(" ", "");

                string currentTagFull = currTagFull ?? "";
                string currentSearchTag = currSearchTag ?? "";
                if (!isCaseSensitive)
                {
                    currentTagFull = currentTagFull.ToUpper();
                    currentSearchTag = currentSearchTag.ToUpper();
                }

                if (currentTagFull.StartsWith('@'.ToString()))
                {
                    currentTagFull = currentTagFull.Substring(1, currentTagFull.Length - 1);
                }

                if (currentSearchTag.StartsWith('@'.ToString()))
                {
                    currentSearchTag = currentSearchTag.Substring(1, currentSearchTag.Length - 1);
                }

                if (isMatchWholeWord)
                {
                    if (currentTagFull.Equals(currentSearchTag) || searchEntry == "*")
                    {
                        list.Add(CreateTagReference(currTagFull, ed));
                    }
                }
                else
                {
                    if (currentSearchTag.StartsWith('@'.ToString()))
                    {
                        currentSearchTag = currentSearchTag.Substring(1, currentSearchTag.Length - 1);
                        if (currentTagFull.StartsWith(currentSearchTag) || searchEntry == "@*")
                        {
                            list.Add(CreateTagReference(currTagFull, ed));
                        }
                    }
                    else if ((currentSearchTag.StartsWith("*") &&
                         currentSearchTag.EndsWith("*")))
                    {
                        currentSearchTag = currentSearchTag.Replace("*", "");
                        if (currentTagFull.Contains(currentSearchTag))
                        {
                            list.Add(CreateTagReference(currTagFull, ed));
                        }
                    }
                    else if (currentSearchTag.StartsWith("*"))
                    {
                        currentSearchTag = currentSearchTag.Substring(1, currentSearchTag.Length - 1);
                        if (currentTagFull.EndsWith(currentSearchTag))
                        {
                            list.Add(CreateTagReference(currTagFull, ed));
                        }
                    }
                    else if (currentSearchTag.EndsWith("*"))
                    {
                        currentSearchTag = currentSearchTag.Replace("*", "");
                        if (currentTagFull.StartsWith(currentSearchTag))
                        {
                            list.Add(CreateTagReference(currTagFull, ed));
                        }
                    }
                    else
                    {
                        if (currentTagFull.Contains(currentSearchTag) || searchEntry == "*")
                        {
                            list.Add(CreateTagReference(currTagFull, ed));
                        }
                    }

                }
            }


            tagEnum.Dispose();
            tagEnum = null;

        }

        /// <summary>
        /// The create tag reference.
        /// </summary>
        /// <param name="TagName">
        /// The tag name.
        /// </param>
        /// <param name="ed">
        /// The ED.
        /// </param>
        /// <returns>
        /// The <see cref="MessageData"/>.
        /// </returns>
        protected MessageData CreateTagReference(string TagName, EditorReference ed)
        {
            var tag = TagName;
            if (TagName.StartsWith('@'.ToString()))
            {
                tag = tag.Substring(1);
            }

            return new MessageData(tag, this.Path, ed);
        }

        #endregion  
        #region Constructors and Destructors

        /// <summary>
        /// The dispose.
        /// </summary>
        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// The dispose.
        /// </summary>
        /// <param name="disposing">
        /// The disposing.
        /// </param>
        protected virtual void Dispose(bool disposing)
        {
            if (this.disposed)
            {
                return;
            }

            if (disposing)
            {
                if (this.groupItems != null)
                {
                    try
                    {
                        var i = 0;
                        while (i < this.groupItems.Count)
                        {
                            groupItems[i].Dispose();
                            groupItems[i] = null;
                            i++;
                        }

                        this.groupItems.Clear();
                    }
                    catch
                    {
                    }

                    try
                    {
                        this.groupItems = null;
                    }
                    catch
                    {
                    }
                }

                this.path = null;
                this.mWorkArea = null;
            }

            this.disposed = true;
        }


        /// <summary>
        /// Initializes a new instance of the <see cref="AbstractDocument"/> class.
        /// </summary>
        protected AbstractDocument()
        {
            action = Actions.Read;

            // Valor default.
            this.gridSize = 10;
            this.fileInUseStart = "The process cannot access the file";
            this.fileInUseEnd = "because it is being used by another process.";
        }
        #endregion

        /// <summary>
        /// Tag item of the document group.
        /// </summary>
        [DataContract(Name = "GroupItem", Namespace = "Editors")]
        private class GroupItem : IGroupItem, IDisposable
        {
            [DataMember(Name = "Uri")]
            private string uri;

            [DataMember(Name = "TagName")]
            private string tagName = "";

            private bool disposed;

            /// <summary>
            /// Gets or sets the communication URI.
            /// </summary>
            public ICommURI CommUri
            {
                get
                {
                    return new CommURI(this.uri);
                }

                set
                {
                    this.uri = value.Uri;
                }
            }

            /// <summary>
            /// Gets or sets the tag name.
            /// </summary>
            public string TagName
            {
                get
                {
                    return this.tagName;
                }

                set
                {
                    this.tagName = value;
                }
            }

            /// <summary>
            /// Gets the tag.
            /// </summary>
            public ITag Tag
            {
                get
                {
                    return TagManager.GetFromFullPath(this.TagName, false);
                }
            }

            public void Dispose()
            {
                this.Dispose(true);
                GC.SuppressFinalize(this);
            }

            protected virtual void Dispose(bool disposing)
            {
                if (this.disposed)
                {
                    return;
                }

                if (disposing)
                {
                    this.uri = null;
                    this.tagName = null;
                }

                this.disposed = true;
            }
        }
    }
}
