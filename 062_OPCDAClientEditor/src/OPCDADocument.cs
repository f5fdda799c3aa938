using Editors;
using Editors.Controls;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using ConfigSuite.Internationalization;
using ConfigSuite.ProjectSettings;
using Kernel.Helpers;
using Kernel.Logic;
using Kernel.Messages;
using Kernel.Tag;
using Kernel.Engine;
using WPFHelpers;

namespace OPCDAClientEditor
{
    /// <summary>
    /// enableLogic is declared as the interface ILogicalExpr, so the serializer needs the concrete
    /// type LogicalExpr listed here to read it back.
    /// </summary>
    [KnownType(typeof(LogicalExpr))]
    [DataContract(Name = "OPCDocument", Namespace = "OPCClientEditor")]
    public class OPCDADocument : AbstractDocument, IReferencedObject
    {
        /// <summary>
        /// Método para construir a Uri de conexão.
        /// </summary>
        public string ServerUri
        {
            get
            {
                string uriStr = Server;
                // RemotePC never returns empty, so the host suffix is always added: Server "Srv.1"
                // with no remote host gives "Srv.1:localhost".
                if (RemotePC.Length > 0)
                    uriStr += ":" + RemotePC;
                return uriStr;
            }
        }

        /// <summary>
        /// DataMember names are the names stored in saved files. Renaming "OpcServer" or any other
        /// Name breaks loading of existing documents, even if the field is renamed freely.
        /// </summary>
        [DataMember(Name = "OpcServer")]
        private string server;

        /// <summary>
        /// Gets or sets the server for the driver
        /// </summary> 
        public string Server
        {
            get
            {
                if (this.server == null)
                    return "";
                return this.server;
            }
            set
            {
                if (this.server != value)
                {
                    // The change notifications and the dirty state fire only when the value
                    // actually differs.
                    SetChanging("Server");
                    this.server = value;
                    SetChanged("Server");
                }
            }
        }

        [DataMember(Name = "RemotePC")]
        private string remotePC;

        /// <summary>
        /// Adiciona um IP para conectar a um modo remoto
        /// </summary> 
        public string RemotePC
        {
            get
            {
                // The setter keeps the raw value, so an empty host is stored and saved as empty
                // but read as "localhost".
                if (string.IsNullOrEmpty(remotePC))
                    return "localhost";
                return remotePC;
            }
            set
            {
                if (this.remotePC != value)
                {
                    SetChanging("RemotePC");
                    this.remotePC = value;
                    SetChanged("RemotePC");
                }
            }
        }

        [DataMember(Name = "SyncWrite")]
        private string syncWrite;

        /// <summary>
        /// Gets or sets the synchronous write option for the driver
        /// </summary>
        public string SyncWrite
        {
            get
            {
                if (this.syncWrite == null)
                    return "";
                return this.syncWrite;
            }
            set
            {
                if (this.syncWrite != value)
                {
                    SetChanging("SyncWrite");
                    this.syncWrite = value;
                    SetChanged("SyncWrite");
                }
            }
        }

        [DataMember(Name = "ForceV2")]
        private bool forceV2;

        /// <summary>
        /// Gets or sets if the Force V2 option is used.
        /// This option will search for opc servers using the Opc Enum or Opc Directory.
        /// </summary>
        public bool ForceV2
        {
            get => this.forceV2;
            set
            {
                if (forceV2 != value)
                {
                    SetChanging("ForceV2");
                    this.forceV2 = value;
                    SetChanged("ForceV2");
                }
            }
        }

        [DataMember(Name = "UpdateRate")]
        private int updateRate;

        /// <summary>
        /// Gets or sets the group refresh rate (>=0)
        /// </summary>
        #pragma warning disable CS0108 // Member hides inherited member; missing new keyword
        public int UpdateRate
        #pragma warning restore CS0108 // Member hides inherited member; missing new keyword
        {
            get
            {
                return this.updateRate;
            }
            set
            {
                // Negative rates are clamped, so -5 is stored as 0. A 0 is saved as is but becomes
                // 1000 on the next load.
                if (value < 0)
                    value = 0;
                if (this.updateRate != value)
                {
                    SetChanging("UpdateRate");
                    this.updateRate = value;
                    SetChanged("UpdateRate");
                }
            }
        }

        [DataMember(Name = "Enable")]
        private string enable;

        /// <summary>
        /// Defines if this document should be executed or not (Enable/Disable)
        /// </summary>
        public string Enable
        {
            get
            {
                if (this.enable == null)
                    return "";
                return this.enable;
            }
            set
            {
                if (this.enable != value)
                {
                    SetChanging("Enable");
                    this.enable = value;
                    // The logic source is updated before SetChanged, so change listeners already
                    // see the new expression.
                    UpdateEnableLogic();
                    SetChanged("Enable");
                }
            }
        }
        
        /// <summary>
        /// Cria a expressão de habilitação se ainda não existe uma
        /// e atualiza o seu código fonte.
        /// </summary>
        public void UpdateEnableLogic()
        {
            //create a new expression for comunication and compile for evaluation
            if (EnableLogic == null && Editor != null)
                enableLogic = logicFactory.CreateExpr(Paths.ReturnCompiledGroupName(FullName, Editor.DocDirectory) + "_Enable", false);

            // bool.TryParse accepts any casing, so "TRUE" or "False" is passed to the logic as
            // "true" or "false". Any other text goes in unchanged as an expression. The expression
            // is only created when Editor is set, so Editor must be assigned before the first call
            // unless a deserialized EnableLogic already exists.
            if (bool.TryParse(Enable, out _))
                ((ILogicalUnit)EnableLogic).SourceCode = Enable.ToLower();
            else
                ((ILogicalUnit)EnableLogic).SourceCode = Enable;
        }

        public void EnableChanged(string sourceCode = null)
        {
            if (EnableLogic == null)
                UpdateEnableLogic();
            if (sourceCode != null)
                ((ILogicalUnit)EnableLogic).SourceCode = sourceCode;
            // The expression is evaluated with a null argument and its result is written back
            // through the Enable setter. That replaces the source with the constant, for example
            // "@A > 1" that evaluates to true becomes "True" and then source "true".
            bool isEnabled = ((ILogicalUnit)EnableLogic).Execute<bool>(null);
            Enable = isEnabled.ToString();
        }

        [DataMember(Name = "EnableLogic")]
        private ILogicalExpr enableLogic;

        /// <summary>
        /// This is read-only; the expression is created by UpdateEnableLogic or restored from the
        /// saved document.
        /// </summary>
        public ILogicalExpr EnableLogic => this.enableLogic;

        public void Subscribe(object group, IEngine eng, bool activate)
        {
            if (EnableLogic == null)
                UpdateEnableLogic();
            ((ILogicalUnit)EnableLogic).Subscribe(eng, new object[] { group, this, ((ILogicalUnit)EnableLogic).SourceCode }, 2, activate);
        }

        [DataMember(Name = "Status")]
        private string status;

        /// <summary>
        /// Marca se o terminal está os não aberto para escrita
        /// </summary>
        public string Status
        {
            get
            {
                if (this.status == null)
                    return "";
                return this.status;
            }
            set
            {
                if (status != value)
                {
                    SetChanging("Status");
                    this.status = value;
                    SetChanged("Status");    
                }
            }
        }

        [DataMember(Name = "StatusRead")]
        private string statusRead;

        /// <summary>
        /// Marca se o terminal está os não aberto para leitura
        /// </summary>
        public string StatusRead
        {
            get
            {
                if (this.statusRead == null)
                    return "";
                return this.statusRead;
            }
            set
            {
                if (this.statusRead != value)
                {
                    SetChanging("StatusRead");
                    this.statusRead = value;
                    SetChanged("StatusRead");
                }
            }
        }

        [DataMember(Name = "StatusWrite")]
        private string statusWrite;

        /// <summary>
        /// Marca se o terminal está os não aberto para escrita
        /// </summary>
        public string StatusWrite
        {
            get
            {
                if (this.statusWrite == null)
                    return "";
                return this.statusWrite;
            }
            set
            {
                if (this.statusWrite != value)
                {
                    SetChanging("StatusWrite");
                    this.statusWrite = value;
                    SetChanged("StatusWrite");
                }
            }
        }

        private Brush foreground;

        public Brush Foreground
        {
            get => this.foreground;
            set
            {
                if (foreground != value)
                {
                    // Foreground is display-only and not a DataMember. IsDirty is restored so a
                    // color change never marks the document as modified.
                    bool prev_dirty = IsDirty;
                    foreground = value;
                    SetChanged("Foreground");
                    IsDirty = prev_dirty;
                }
            }
        }

        /// <summary>
        /// Abre a janela de browse
        /// </summary>
        /// <param name="parent">A janela pai</param>
        /// <param name="item">Nome do tag inicial</param>
        /// <returns>Nome do tag final</returns>
        public override string BrowseItem(Window parent, string item)
        {
            bool? ret = null;
            string result = "";
            try
            {
                // The raw fields are passed, not the getters, so the browser receives the remote
                // host as stored, not the "localhost" default.
                OPCDABrowser wnd = new OPCDABrowser(this.remotePC, this.server, item, forceV2);
                ret = wnd.ShowDialog();
                if (ret != null && (bool)ret)
                {
                    result = wnd.SelectedItem;
                }
                else
                {
                    result = item;
                }
            }
            catch (Exception err)
            {
                result = item;
                Logger.Log(ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.Error, String.Format(StringTable.OpcDa_Browser_Error, err.Message));
            }

            return result;
        }


		/// <summary>
		/// Gets all the tags references in this document
		/// </summary>
		/// <param name="searchEntry">Search entry.</param>
		/// <param name="isCaseSensitive">Defines if the entry is case sensitive</param>
		/// <param name="isMatchWholeWord">Defines if the search entry should match the whole word.
		/// If true, but the entry """ the search matches all the tags.</param>
		/// <param name="replace">If set to <c>true</c> defines if the method should replace the found tags.</param>
		/// <param name="newName">New name for the tag this the replace is true</param>
		/// <returns>The list of all the references found</returns>
		public override List<MessageData> GetTagReferences(string searchEntry, bool isCaseSensitive, bool isMatchWholeWord, bool replace, string newName)
        {
            List<MessageData> references = new List<MessageData>();
            bool needsUpdate = false;
            int before = 0;

            if (Enable.Contains('@'))
            {
                // The count before the search lets replacement react only to references found in
                // this field.
                before = references.Count;
                SearchTags(searchEntry, Enable, references, GetEditorReference("Enable"), isCaseSensitive, isMatchWholeWord);
                if (replace)
                {
                    if (references.Count > before)
                    {
                        needsUpdate = true;
                        OPCDAEditorReference editorRef = (OPCDAEditorReference)(references[references.Count - 1].m_Reference);//SearchTags only returns one localized reference at a time, so the last one is the one we need.
                        // Removes Length - 1 characters after Column and inserts the new name
                        // there, so the character at Column is kept. Example with a whole-word
                        // match: Enable "@Tank1 > 5", Column 0, Length 6, newName "Pump" gives "@
                        // > 5", then "@Pump > 5". Each assignment runs the Enable setter, so the
                        // enable logic source is set twice, first to the intermediate text.
                        Enable = Enable.Remove(editorRef.Column + 1, editorRef.Length - 1);
                        Enable = Enable.Insert(editorRef.Column + 1, newName);
                    }
                }
            }

            if (SyncWrite.Contains('@'))
            {
                before = references.Count;
                SearchTags(searchEntry, SyncWrite, references, GetEditorReference("Sync Write"), isCaseSensitive, isMatchWholeWord);
                if (replace)
                {
                    if (references.Count > before)
                    {
                        needsUpdate = true;
                        OPCDAEditorReference editorRef = (OPCDAEditorReference)(references[references.Count - 1].m_Reference);//SearchTags only returns one localized reference at a time, so the last one is the one we need.
                        SyncWrite = SyncWrite.Remove(editorRef.Column + 1, editorRef.Length - 1);
                        SyncWrite = SyncWrite.Insert(editorRef.Column + 1, newName);
                    }
                }
            }

            // Grid references are only reported here, never replaced, even when replace is true.
            SearchTagsGridReferences(references, searchEntry, isCaseSensitive, isMatchWholeWord);

            // Save is called only when a field text was replaced; it also rebuilds the logic DLL
            // when the folder exists.
            if (needsUpdate)
                System.Windows.Threading.Dispatcher.CurrentDispatcher.Invoke((Action)(() => Save()));

            return references;
        }

        /// <summary>
        /// Saves the document
        /// </summary> 
        public override void Save()
        {
            // Recompile only is the directory exits
            if (Directory.Exists(System.IO.Path.GetDirectoryName(Path)))
            {
                BuildDll(false);
            }
            else
            {
                // When the folder does not exist yet, a save only creates it and no DLL is built
                // on that call.
                Directory.CreateDirectory(System.IO.Path.GetDirectoryName(Path));
            }

            base.Save();            
        }

        /// <summary>
        /// Verifica se existe um dll com o nome gerado,
        /// se certifica de que ha um compilador e uma lógica de comparativo,
        /// adiciona a lógica da classe atual e compila.
        /// </summary>
        public override bool BuildDll(bool isRuntime = false)
        {
            // The old compiler would dispose its units, so the reused enable expression is taken
            // out of it first.
            if (compiler != null)
            {
                compiler.Units.Remove((ILogicalUnit)EnableLogic);
                ((IDisposable)compiler).Dispose();
            }
            compiler = logicFactory.CreateCompiler(true);
            compiler.GenerateDll = true;
            // Refreshing the enable logic first makes the compiled unit carry the current Enable
            // text.
            UpdateEnableLogic();
            compiler.Units.Add((ILogicalUnit)EnableLogic);
            compiler.Name = Paths.ReturnCompiledGroupName(Name, Editor.DocDirectory);
            compiler.Path = Folder;

            //find what DLL to load, or compile if none is assigned
            if (isRuntime)
            {
                // At runtime, a DLL already built for this document is loaded instead of compiled.
                // At design time, every build compiles again.
                if (!System.IO.File.Exists(System.IO.Path.Combine(Folder, "SmartView.CustomLogic." + Name + ".dll")))
                {
                    return compiler.Compile(true);
                }
                else
                {
                    return compiler.Load();
                }
            }
            else
            {
                return compiler.Compile(true);
            }
        }

        private ILogicalCompiler compiler;
        private bool disposed;
        private static LogicalFactory logicFactory;

        /// <summary>
        /// OnDeserialized Handler
        /// Sets default values to the values that are being updated in the configurator.
        /// </summary>
        [OnDeserialized]
        private void OnDocumentDeserialized(StreamingContext e)
        {
            // DataContract deserialization does not run the constructor, so fields missing from a
            // file keep default values and are restored here. A stored UpdateRate of 0 also
            // reloads as 1000.
            if (updateRate == 0)
                updateRate = 1000;

            if (status == null)
                status = "";

            if (statusRead == null)
                statusRead = "";

            if (statusWrite == null)
                statusWrite = "";
        }
        
        /// <summary>
        /// Libera a lógica e o compilador
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // disposed is set only after base.Dispose, so repeated calls return early once a full
            // dispose has run.
            if (disposed)
                return;

            if (disposing)
            {
                if (enableLogic != null)
                {
                    ((IDisposable)enableLogic).Dispose();
                    enableLogic = null;
                }
                if (compiler != null)
                {
                    ((IDisposable)compiler).Dispose();
                    compiler = null;
                }
                //a worker thread can still be updating some properties after dispose, discartd data
                enable = null;
                server = null;
                remotePC = null;
                syncWrite = null;
                status = null;
                statusRead = null;
                statusWrite = null;
                foreground = null;
            }

            base.Dispose(disposing);
            disposed = true;
        }
        
        /// <summary>
        /// Constructor for the OPC DA document
        /// </summary>
        public OPCDADocument() : base()
        {
            // New documents start enabled ("TRUE"), without sync write ("FALSE"), at a 1000 rate
            // on the local host.
            this.server = "";
            this.remotePC = "localhost";
            this.syncWrite = "FALSE";
            this.updateRate = 1000;
            this.enable = "TRUE";
            this.status = "";
            this.statusRead = "";
            this.statusWrite = "";
            this.foreground = Brushes.Black;
        }

        /// <summary>
        /// Creates the logic factory
        /// </summary>
        static OPCDADocument()
        {
            // A single factory is shared by every document instance.
            logicFactory = new LogicalFactory();
        }
        
		/// <summary>
		/// Search for Tags references in the given document(Expects evaluation and communication logic to use @Tag)
		/// </summary>
		/// <param name="searchEntry">Search entry.</param>
		/// <param name="list">The list of messages to be added to</param>
        public override void SearchTags(string searchEntry, string property, List<MessageData> list, EditorReference ed, bool isCaseSensitive, bool isMatchWholeWord, int line = -1, int column = -1, int rowGroup = -1, int tableLine = -1, int tableColumn = -1, int Inline = -1, int TableCellInline = -1)
        {
            // A null or empty field yields no references.
            if (string.IsNullOrEmpty(property))
                return;
            if (property.Contains('@'))
            {
                // Each line is enumerated on its own, so tag positions are relative to that line.
                // With "\r\n" endings, the '\r' stays at the end of each line.
                foreach (string line_property in property.Split('\n').ToList())
                {
                    TagEnumerator enumerator = new TagEnumerator(line_property);
                    while (enumerator.MoveNext())
                    {
                        string comparedTag = "";
                        string formattedSearchEntry = "";
                        if (isCaseSensitive)
                        {
                            comparedTag = enumerator.Current.TagFull;
                            formattedSearchEntry = searchEntry;
                        }
                        else
                        {
                            // Only the compared copies are upper-cased. The reference still
                            // records the tag text as written.
                            comparedTag = enumerator.Current.TagFull.ToUpper();
                            formattedSearchEntry = searchEntry.ToUpper();
                        }
                        // The leading '@' is stripped from both sides, so "@Tank" and "Tank"
                        // compare as equal.
                        if (comparedTag.StartsWith('@'.ToString()))
                            comparedTag = comparedTag.Substring(1); //Remove '@'
                        if (formattedSearchEntry.StartsWith('@'.ToString()))
                            formattedSearchEntry = formattedSearchEntry.Substring(1); //Remove '@'

                        if (isMatchWholeWord)
                        {
                            // A whole-word match needs exact equality, or the entry "*", which
                            // matches every tag. Its reference length is the full tag length.
                            if (comparedTag.Equals(formattedSearchEntry) || searchEntry == "*")
                                list.Add(CreateTagReference(enumerator.Current.TagFull, new OPCDAEditorReference(((OPCDAEditorReference)ed).GetReferenceInfo(), enumerator.Current.Position, enumerator.Current.TagFull.Length, comparedTag, ed.GetReferenceInfo() != "Enable" && ed.GetReferenceInfo() != "Sync Write")));
                        }
                        else if (formattedSearchEntry.StartsWith('@'.ToString())) //If use the * we need to evaluate the starting and ending '@'
                        {
                            formattedSearchEntry = formattedSearchEntry.Substring(1);
                            if (comparedTag.StartsWith(formattedSearchEntry) || searchEntry == "@*")
                                list.Add(CreateTagReference(enumerator.Current.TagFull, new OPCDAEditorReference(((OPCDAEditorReference)ed).GetReferenceInfo(), enumerator.Current.Position, searchEntry.Length + 1, comparedTag, ed.GetReferenceInfo() != "Enable" && ed.GetReferenceInfo() != "Sync Write")));
                        }
                        else if(formattedSearchEntry.StartsWith("*") && formattedSearchEntry.EndsWith("*"))
                        {
                            // "*MP*" keeps "MP" and matches any tag containing it, for example
                            // "PUMP1" when case is ignored.
                            formattedSearchEntry = formattedSearchEntry.Replace("*", "");
                            if (comparedTag.Contains(formattedSearchEntry))
                                list.Add(CreateTagReference(enumerator.Current.TagFull, new OPCDAEditorReference(((OPCDAEditorReference)ed).GetReferenceInfo(), enumerator.Current.Position, searchEntry.Length + 1, comparedTag, ed.GetReferenceInfo() != "Enable" && ed.GetReferenceInfo() != "Sync Write")));
                        }
                        else if (formattedSearchEntry.StartsWith("*"))
                        {
                            // "*1" keeps "1" and matches tags ending with it.
                            formattedSearchEntry = formattedSearchEntry.Substring(1);
                            if (comparedTag.EndsWith(formattedSearchEntry))
                                list.Add(CreateTagReference(enumerator.Current.TagFull, new OPCDAEditorReference(((OPCDAEditorReference)ed).GetReferenceInfo(), enumerator.Current.Position, searchEntry.Length + 1, comparedTag, ed.GetReferenceInfo() != "Enable" && ed.GetReferenceInfo() != "Sync Write")));
                        }
                        else if (formattedSearchEntry.EndsWith("*"))
                        {
                            // "AB*" keeps "AB" and matches tags starting with it.
                            formattedSearchEntry = formattedSearchEntry.Replace("*", "");
                            if (comparedTag.StartsWith(formattedSearchEntry))
                                list.Add(CreateTagReference(enumerator.Current.TagFull, new OPCDAEditorReference(((OPCDAEditorReference)ed).GetReferenceInfo(), enumerator.Current.Position, searchEntry.Length + 1, comparedTag, ed.GetReferenceInfo() != "Enable" && ed.GetReferenceInfo() != "Sync Write")));
                        }
                        else if (comparedTag.Contains(formattedSearchEntry) || searchEntry == "*" /*Means select all tags*/)
                            list.Add(CreateTagReference(enumerator.Current.TagFull, new OPCDAEditorReference(((OPCDAEditorReference)ed).GetReferenceInfo(), enumerator.Current.Position, searchEntry.Length + 1, comparedTag, ed.GetReferenceInfo() != "Enable" && ed.GetReferenceInfo() != "Sync Write")));
                    }
                    // The enumerator is disposed per line, after all tags of that line are read.
                    enumerator.Dispose();
                }
            }
        }
        
        void SearchTagsGridReferences(List<MessageData> list, string searchEntry, bool isCaseSensitive, bool isMatchWholeWord)
        {
            string fullNameDocument = FullNameDocument;
            ServerType type = ServerType.OpcDA;
            foreach (string tagItem in TagsGrid.SearchTagsGrid(type.ToString(), fullNameDocument))
            {
                // SearchTags ignores text without '@', so grid items are prefixed with one before
                // searching.
                SearchTags(searchEntry, (tagItem.StartsWith('@'.ToString()) ? tagItem : "@" + tagItem), list, GetEditorReference("Tags List"), isCaseSensitive, isMatchWholeWord);
            }
        }

        public override EditorReference GetEditorReference()
        {
            return new OPCDAEditorReference();
        }

        public EditorReference GetEditorReference(string info)
        {
            return new OPCDAEditorReference(info);
        }
        
        /// <summary>
        /// Gets the logical objects that are using this(pServer) server in this document
        /// </summary>
        /// <returns>A list of logical objects</returns>
        public override IList<object> getLogicalObjects()
        {
            List<object> listTag = new List<object>();
            Dictionary<string, TagManager> Managers = TagManager.Managers;
            try
            {
                foreach (TagManager manager in Managers.Values)
                {
                    IList<object> ListTags = manager.Tags;
                    for (int i = 0; i < ListTags.Count; i++)
                    {
                        ITag currentTag = ListTags[i] as ITag;
                        // A tag counts as used when its server equals the editor's server and its
                        // group ends with this document's full name.
                        if (currentTag != null && currentTag.CommUri.Server == Editor.Server && currentTag.CommUri.Group.EndsWith(FullNameDocument))
                            listTag.Add(currentTag);
                    }
                }
            }
            catch (Exception) { }
            return listTag;
        }

        /// <summary>
        /// Gets a description of the logical object
        /// </summary>
        /// <param name="logicalObject">The logical object treated before</param>
        /// <returns>The description</returns>
        public override string getLogicalObjectDescription(object logicalObject)
        {
            // A tag is described by the text of its Name value; other objects use ToString.
            if (logicalObject is ITag)
                return ((ITag)logicalObject).Name.ValueString;

            return logicalObject.ToString();
        }

        /// <summary>
        /// Gets the icon that represents the logical object, can be null if none
        /// </summary>
        /// <param name="logicalObject">The logical obkect treated before</param>
        /// <returns>The icon or null, if the theme is dark it transform the icons to a more brighter colors</returns>
        public override BitmapImage getLogicalObjectIcon(object logicalObject)
        {
            return Res.LoadBmpPackedImage("/Icons/Comm.ico", "OPCDAClientEditor");
        }

        /// <summary>
        /// Gets the icon uri for the ilogical object. null if none?
        /// </summary>
        /// <param name="logicalObject"></param>
        /// <returns></returns>
        public override Uri getLogicalObjectIconUri(object logicalObject)
        {
            return Res.GetBmpPackedImageUri("/Icons/Comm.ico", "OPCDAClientEditor");
        }

        /// <summary>
        /// Validates the document fields and tags.
        /// </summary>
        /// <param name="errors">A list of errors</param>
        /// <returns>If the document is validated or not </returns>
        public override bool Validate(ref List<MessageData> errors, bool detailedValition)
        {
            bool result = base.Validate(ref errors, detailedValition);

            if (Enable != null && Enable != "")
            {
                // A literal TRUE or FALSE in any case is not parsed for tags. Only Enable has this
                // exemption; the status fields are always parsed.
                if (!Enable.ToUpper().Equals("TRUE") && !Enable.ToUpper().Equals("FALSE"))
                {
                    TagEnumerator enumerator = new TagEnumerator(Enable);
                    if (enumerator != null)
                    {
                        while (enumerator.MoveNext())
                        {
                            if (enumerator.Current != null)
                            {
                                var errorCode = enumerator.Current.ErrorCode;
                                if (errorCode.Key != EnumTagStringErrors.NoError)
                                {
                                    // Each tag with a parse error adds its own message and
                                    // validation continues, so all errors of the field are
                                    // reported.
                                    errors.Add(new MessageData(string.Format(StringTable.GeneralValidation_Error, String.Format("{0} - {1}", errorCode.Key, errorCode.Value), Name, "Enable"), FullNameDocument, GetEditorReference("Enable")));
                                    result = false;
                                }
                            }
                        }                        
                        enumerator.Dispose();
                        enumerator = null;
                    }
                }
            }


            // An empty status field is skipped and never fails validation.
            if (!string.IsNullOrEmpty(this.status))
            {
                var statusEnumerator = new TagEnumerator(status);
                if (statusEnumerator != null)
                {
                    while (statusEnumerator.MoveNext())
                    {
                        if (statusEnumerator.Current != null)
                        {
                            var errorCode = statusEnumerator.Current.ErrorCode;
                            if (errorCode.Key != EnumTagStringErrors.NoError)
                            {
                                errors.Add(new MessageData(string.Format(StringTable.GeneralValidation_Error, String.Format("{0} - {1}", errorCode.Key, errorCode.Value), Name, "Status"), FullNameDocument, GetEditorReference("Status")));
                                result = false;
                            }
                        }
                    }
                    statusEnumerator.Dispose();
                    statusEnumerator = null;
                }                
            }

            if (!string.IsNullOrEmpty(this.statusRead))
            {
                var statusReadEnumerator = new TagEnumerator(statusRead);
                if (statusReadEnumerator != null)
                {
                    while (statusReadEnumerator.MoveNext())
                    {
                        if (statusReadEnumerator.Current != null)
                        {
                            var errorCode = statusReadEnumerator.Current.ErrorCode;
                            if (errorCode.Key != EnumTagStringErrors.NoError)
                            {
                                errors.Add(new MessageData(string.Format(StringTable.GeneralValidation_Error, String.Format("{0} - {1}", errorCode.Key, errorCode.Value), Name, "StatusRead"), FullNameDocument, GetEditorReference("StatusRead")));
                                result = false;
                            }
                        }
                    }
                    statusReadEnumerator.Dispose();
                    statusReadEnumerator = null;
                }
            }

            if (!string.IsNullOrEmpty(this.statusWrite))
            {
                var statusWriteEnumerator = new TagEnumerator(statusWrite);
                if (statusWriteEnumerator != null)
                {
                    while (statusWriteEnumerator.MoveNext())
                    {
                        if (statusWriteEnumerator.Current != null)
                        {
                            var errorCode = statusWriteEnumerator.Current.ErrorCode;
                            if (errorCode.Key != EnumTagStringErrors.NoError)
                            {
                                errors.Add(new MessageData(string.Format(StringTable.GeneralValidation_Error, String.Format("{0} - {1}", errorCode.Key, errorCode.Value), Name, "StatusWrite"), FullNameDocument, GetEditorReference("StatusWrite")));
                                result = false;
                            }
                        }
                    }
                    statusWriteEnumerator.Dispose();
                    statusWriteEnumerator = null;
                }
            }

            return result;
        }
    }
}
