using Editors;
using Kernel.Logic;
using System;
using System.Runtime.Serialization;
#if !LINUX
using System.Windows;
#endif
using System.Collections.Generic;
using System.Text;
using System.Collections;
#if !LINUX
using System.Windows.Media.Imaging;
#endif
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Kernel.Helpers;
using Kernel.Messages;
using Kernel;
#if !LINUX
using Microsoft.Win32;
using System.Windows.Threading;
#endif
using ConfigSuite.ProjectSettings;
using ConfigSuite.Internationalization;
#if !LINUX
using WPFHelpers.MockHelper;
using WPFHelpers.Dialogs;
#endif
using Kernel.Tag;
using System.ComponentModel;
using System.Security.Cryptography;
using Kernel.Engine;


namespace ScriptEditor
{
    /// <summary>
    /// The contract name and namespace, and each DataMember name below, are the keys in stored
    /// documents. Changing them means existing files no longer map onto these fields. LogicalExpr
    /// is listed as a known type because EnableLogic is stored through its interface.
    /// </summary>
    [KnownType(typeof(LogicalExpr))]
    [DataContract( Name = "SDocument", Namespace = "ScriptEditor")]
    public class SDocument : AbstractDocument, IReferencedObject
    {
		#region event handlers
		#region Serializable Data Handling

		[DataMember(Name = "Logic")]
		private string _logic = "";

		[DataMember(Name = "Type")]
		private ExprType _exprtype = ExprType.Condition;

		[DataMember(Name = "Expression")]
		private string _expression = "true";

		[DataMember(Name = "Interval")]
		private int _interval = 1000;

        [DataMember(Name = "HasError")]
        private bool _hasError = false;

        [DataMember(Name = "Description")]
		private string _description = "";

		[DataMember(Name = "Enable")]
		private string _enable = "TRUE";

		[DataMember(Name = "EnableLogic")]
		private ILogicalExpr _enablelogic = null;

		[DataMember(Name = "Tag")]
		private string _tag = "";
		#endregion

		#region private variables

		/// <summary>
		/// One factory is shared by all documents. Only UpdateEnableLogic uses it, while the builds
		/// create their own.
		/// </summary>
		private static LogicalFactory _factory = new LogicalFactory();

        private ILogicalCompiler _compiler = null;

		private bool _inUndoRedo = false;

        private bool? _validationResult = null;

        private List<string> _localVariable_Used_Services = new List<string>();

        private List<string> _macros_Used_Services = new List<string>();

        /// <summary>
        /// A service call is recognised as an identifier followed directly by empty parentheses.
        /// "Pump()" matches, while "Pump(1)" and "Pump ()" do not.
        /// </summary>
        private Regex _validation_CrossServiceReferences_Regex = new Regex(@"[_A-Za-z][_A-Za-z0-9]*\(\)", RegexOptions.None);

        private Dictionary<string, SDocument> _documents_Visited = new Dictionary<string, SDocument>();

        /// <summary>
        /// Cycle result per service. Null means the service was loaded but not yet walked, false
        /// means it leads back to the validated service, and true means it does not.
        /// </summary>
        private Dictionary<string, bool?> _validation_CrossServiceReferences_Visited = new Dictionary<string, bool?>();

        private bool _disposed;

        #endregion

        /// <summary>
        /// Static, so it is shared by all service documents. It is set when a combined library
        /// build begins.
        /// </summary>
        public static bool DocumentsCompiled = false;

        /// <summary>
        /// DataContractSerializer writes enum members by name, so renaming Trigger or Condition
        /// affects stored documents.
        /// </summary>
        public enum ExprType : int
        {
            Trigger = 0,
            Condition = 1,
        }

        #region public interfaces
        public string Enable
        {
            // Null or empty reads as "TRUE", so callers never see an empty enable expression.
            get { return string.IsNullOrEmpty(_enable) ? "TRUE" : _enable; }
            set { if (_enable == value) return; _enable = value; SetChanged("Enable"); }
        }

        public ILogicalExpr EnableLogic
        { get { return _enablelogic; } }

        /// <summary>
        /// With forceCreate, or when no expression exists yet, a new enable expression is created
        /// and named after the compiled group name plus "_Enable". Otherwise the existing one gets
        /// the current Enable text as source.
        /// </summary>
        public void UpdateEnableLogic( bool forceCreate = false )
        {
            if (_enablelogic == null || forceCreate)
            {
                _enablelogic = _factory.CreateExpr(Paths.ReturnCompiledGroupName(FullName, Editor.DocDirectory) + "_Enable", false );
            }
            else
            {
                _ = _enablelogic.ParsedCode;
                // bool.TryParse accepts any casing, so "TRUE" or "False" is passed on as "true" or
                // "false". Any other text is passed unchanged as an expression.
                if (bool.TryParse(Enable, out bool val))
                { _enablelogic.SourceCode = Enable.ToLower(); }
                else
                { _enablelogic.SourceCode = Enable; }
            }
        }

        public void EnableChanged()
        {
            // Runs the enable expression and stores its result as "True" or "False". The Enable
            // setter raises a change only when the text differs.
            bool result = _enablelogic.Execute<bool>(null);
            Enable = result.ToString();
        }

        #region Subscribe
        public override void Subscribe(IEngine eng, bool activate)
        {
            // Created on demand when the stored data held no enable expression.
            if (_enablelogic == null)
                UpdateEnableLogic(false);

            // The document itself is passed as the second element of the argument array.
            _enablelogic.Subscribe(eng, new object[] { null, this }, 2, activate);
        }

        #endregion

        public string Tag
        {
            get { return _tag; }
            set
            {
                // On a Trigger, a non-empty value gets a leading '@', so "Tank1" becomes "@Tank1".
                // An empty value stays empty. The value must not be null here, since StartsWith is
                // called on it.
                if (SType == ExprType.Trigger && !value.StartsWith('@'.ToString()))
                {
                    if (!string.IsNullOrEmpty(value))
                        value = "@" + value;
                }

                // The comparison runs after normalising, so setting "Tank1" when the tag is
                // "@Tank1" counts as no change.
                if (_tag == value)
                    return;

                // While InUndoRedo is set, SetChanging is skipped and only SetChanged is raised.
                if (!InUndoRedo)
                    SetChanging("Tag");
                _tag = value;
                SetChanged("Tag");
            }
        }

        #endregion

        public bool InUndoRedo { get { return _inUndoRedo; } set { _inUndoRedo = value; } }

        #region document properties

        /// <summary>
        /// UI index: 0 is Condition and 1 is Trigger. Setting any value other than 0 selects
        /// Trigger.
        /// </summary>
        public int STypeIndex
        {
            get { return SType != ExprType.Condition ? 1 : 0; }
            set
            {
                if (STypeIndex == value) return;

                if (!InUndoRedo)
                    SetChanging("STypeIndex");

                SType = value == 0 ? ExprType.Condition : ExprType.Trigger;
                if (!InUndoRedo)
                {
                    // InUndoRedo is held during the side resets, so they raise SetChanged without
                    // their own SetChanging. It is reset to false, which matches its state on
                    // entry, since this block runs only when it was false.
                    InUndoRedo = true;

                    if (SType != ExprType.Condition)
                    {
                        // Writes the field directly and bypasses the Tag setter's '@' handling.
                        _tag = ""; //Reset changed Trigger Tag to empty
                        SetChanged("Tag");
                    }
                    else
                    {
                        // Switching to Condition restarts the expression at "true".
                        _expression = "true";
                        SetChanged("Expression");
                    }

                    InUndoRedo = false;
                }

                SetChanged("STypeIndex");
            }
        }

        public ExprType SType
        {
            get { return _exprtype; }
            set { if (_exprtype == value) return; _exprtype = value; SetChanged("SType"); }
        }

        #endregion

        #region Validators

        /// <summary>
        /// Unlike the other setters, HasError raises no change notification.
        /// </summary>
        public bool HasError { get { return _hasError; } set { if (_hasError == value)return; _hasError = value; } }


        public string Expression { get { return _expression; } set { if (_expression == value) return; if (!InUndoRedo) SetChanging("Expression"); _expression = value; SetChanged("Expression"); } }
        public string Description { get { return _description; } set { if (_description == value) return; if (!InUndoRedo) SetChanging("Description"); _description = value; SetChanged("Description"); } }

        /// <summary>
        /// Raises a change on every set, even with the same value. Null means not yet computed.
        /// </summary>
        public bool? ValidationResult { get { return _validationResult; } set { _validationResult = value; SetChanged("ValidationResult"); } }

        public int Interval { get { return _interval; } set { if (_interval == value) return; if (!InUndoRedo) SetChanging("Interval"); _interval = value; SetChanged("Interval"); } }
        #endregion
        #endregion

		#region Document & Compiler

		public string Logic
		{
			get { return _logic; }
            set { if (_logic == value) return; if (!InUndoRedo) SetChanging("Logic"); _logic = value; SetChanged("Logic"); }
		}
		#endregion

		#region Other
		#region Drilldown
		public override IList<object> getLogicalObjects()
		{
			return new List<object>() { this };
		}

		public override string getLogicalObjectDescription(object logicalObject)
		{
			if (logicalObject is SDocument lu)
				return lu.Name;

			return logicalObject.ToString();
		}

#if !LINUX
		public override BitmapImage getLogicalObjectIcon(object logicalObject)
		{
			if (logicalObject is SDocument)
				return WPFHelpers.Res.LoadBmpPackedImage("/Icons/service.ico", "ScriptEditor");

			return WPFHelpers.Res.LoadBmpPackedImage("/Icons/UDTs.ico", "TagsEditor");
		}

		public override Uri getLogicalObjectIconUri(object logicalObject)
		{
			if (logicalObject is SDocument)
				return WPFHelpers.Res.GetBmpPackedImageUri("/Icons/service.ico", "ScriptEditor");

			return WPFHelpers.Res.GetBmpPackedImageUri("/Icons/UDTs.ico", "TagsEditor");
		}
#endif
		#endregion



        /// <summary>
        /// The comparison is case-sensitive, so only the exact name "Startup" counts.
        /// </summary>
        public bool isStartupService { get { return Name.CompareTo("Startup") == 0 ? true : false; } }

#if !LINUX
        /// <summary>
        /// Reading this property has a side effect. An empty expression is set to "true" through
        /// the setter, which raises change events. The Startup service hides the expression.
        /// </summary>
        public System.Windows.Visibility isExpressionVisible
        {
            get
            {
                if (isStartupService)
                    return Visibility.Collapsed;
                else if (Expression == "")
                {
                    Expression = "true";
                    return Visibility.Visible;
                }
                else
                    return Visibility.Visible;
            }
        }

        public System.Windows.Visibility isTriggerVisible { get { return Visibility.Collapsed; } }
#endif
        #endregion

        #region AbstractDocument implementation

#if !LINUX
        /// <summary>
        /// The FileOk handler checks the name before the dialog closes. Afterwards the name is also
        /// checked against the function library.
        /// </summary>
        public override void SaveAs()
        {
            try
            {
                SaveFileDialog dlg = new SaveFileDialog();
                dlg.InitialDirectory = Kernel.Helpers.Paths.GetFolderFromPath(Path);
                dlg.DefaultExt = "." + Editor.Extention;
                dlg.Filter = Editor.Name + " document (*." + Editor.Extention + ") | *." + Editor.Extention;
                dlg.FilterIndex = 0;
                dlg.OverwritePrompt = false;
                dlg.FileName = Name;
                dlg.FileOk += Dlg_FileOk;

                var wasSaved = dlg.ShowDialog();

                // The dialog stores DefaultExt without its leading dot, so this holds when the
                // editor extension is "script".
                if (dlg.DefaultExt == "script")
                {
                    if (ExistDocument(dlg))
                    {
                        Mock.notification.Show(ProjectSettingsHandler.IsUnitTest ? null : Application.Current.MainWindow, string.Format(StringTable.Invalid_DocumentName_Text, Paths.GetNameFromPath(dlg.FileName)), StringTable.Invalid_DocumentName, MessageBoxButton.OK, MessageBoxImage.Error);
                        return;
                    }
                }

                if (!wasSaved.HasValue || !wasSaved.Value)
                {
                    saveCancel = true;
                    return;
                }

                saveCancel = false;
                // Path is set before CannotSave so the check sees the new location. HasFile is set
                // only once that check passes.
                Path = dlg.FileName;
                if (CannotSave()) return;
                HasFile = true;

                // base.Save bypasses this class's Save, so the enable expression and the library
                // are not rebuilt here.
                base.Save();
                OnRenameDocument(Name);
            }
            catch (PathTooLongException)
            {
                CustomMessageBox.Show(Mock.MainWindow, StringTable.SaveFile_PathTooLong, StringTable.SaveFile_InvalidDirectory_Caption);
            }
        }

        /// <summary>
        /// True when the chosen name matches a function library file name up to its first dot,
        /// ignoring case, or a member of the user function assembly, with exact case. Any exception
        /// ends the search and returns what was found so far.
        /// </summary>
        public bool ExistDocument( SaveFileDialog dlg)
        {
            bool isFound = false;
            string docName;
            int index;
            try
            {
                var originalName = Paths.GetNameFromPath(dlg.FileName);
                FileInfo fileInfos;
                if (dlg.SafeFileName.Contains("."))
                    docName = dlg.SafeFileName.Substring(0, dlg.SafeFileName.IndexOf("."));
                else
                    docName = dlg.SafeFileName;

                if (this.Editor.Extention == "script")
                {
                    for (index = 0; index < Paths.GetFiles(Paths.FunctionLibraryPath, "*").Length; index++)
                    {
                        fileInfos = new FileInfo(Paths.GetFiles(Paths.FunctionLibraryPath, "*")[index]);

                        // "Pump.v2.dll" is compared as "Pump".
                        if (fileInfos.Name.Contains("."))
                            docName = fileInfos.Name.Substring(0, fileInfos.Name.IndexOf("."));
                        else
                            docName = fileInfos.Name;

                        if (docName.ToUpper() == originalName.ToUpper())
                        {
                            isFound = true;
                            break;
                        }
                    }
                }

                var funcList = AssemblyHelper.GetAssemblyMembersName(Paths.FunctionLibraryPath + "SmartView.CustomLogic.UserFunction.dll");
                foreach (var func in funcList)
                {
                    if (func == originalName)
                    {
                        isFound = true;
                        break;
                    }
                }
            }
            catch { }

            return isFound;
        }

        /// <summary>
        /// Setting e.Cancel keeps the save dialog open so another name can be chosen.
        /// </summary>
        private void Dlg_FileOk(object sender, CancelEventArgs e)
        {
            IList<string> serviceNameList;
            var dlg = sender as SaveFileDialog;
            if (dlg == null) return;

            try
            {
                ReservedWords reservedWords;
                bool isValidDoc;
                bool isValidNumber;
                var newName = Paths.GetNameFromPath(dlg.FileName);

                serviceNameList = new List<string>();
                reservedWords = new ReservedWords();

                //This method will decide which error list should be updated with new name.
                Dictionary<ReservedWordsErrors, List<string>> Data = UpdateReservedWords();

                if (Data != null)
                    reservedWords.UpdateReservedWords(Data);

                isValidDoc = reservedWords.IsValid(newName, false);
                isValidNumber = reservedWords.ValidNumber(newName);

                Kernel.Helpers.Paths.GetDocuments(Paths.ServicePath, serviceNameList, "*." + this.Extension);

                // Each known error kind shows its own message. Any kind not listed here cancels
                // without a message.
                if (!isValidDoc || !isValidNumber)
                {
                    if (reservedWords.Error == ReservedWordsErrors.KeyWords)
                    {
                        CustomMessageBox.Show(string.Format(StringTable.SaveFile_InvalidKeyWord, newName), StringTable.Invalid_DocumentName, MessageBoxButton.OK, MessageBoxImage.Error);
                    }
                    else if (reservedWords.Error == ReservedWordsErrors.ObjectsName)
                    {
                        Mock.notification.Show(string.Format(StringTable.SaveFile_InvalidKeyWord_Object, newName), StringTable.Invalid_DocumentName, MessageBoxButton.OK, MessageBoxImage.Error);
                    }
                    else if (reservedWords.Error == ReservedWordsErrors.ServiceName)
                    {
                        CustomMessageBox.Show(Application.Current.MainWindow, string.Format(StringTable.SaveFile_InvalidKeyWord_Service, newName, StringTable.SaveFile_InvalidKeyWord_GraphicName), StringTable.Invalid_DocumentName, MessageBoxButton.OK, MessageBoxImage.Error);
                    }
                    else if (reservedWords.Error == ReservedWordsErrors.TriggerName)
                    {
                        CustomMessageBox.Show(Application.Current.MainWindow, string.Format(StringTable.SaveFile_InvalidKeyWord_Service, newName, StringTable.SaveFile_InvalidKeyWord_TriggerName), StringTable.Invalid_DocumentName, MessageBoxButton.OK, MessageBoxImage.Error);
                    }

                    e.Cancel = true;
                    return;
                }

                if (!Kernel.Helpers.RegularExpressions.ValidPathSintax.IsMatch(newName))
                {
                    CustomMessageBox.Show(string.Format(StringTable.Invalid_DocumentName_Text, newName), StringTable.Invalid_DocumentName, MessageBoxButton.OK, MessageBoxImage.Error);
                    e.Cancel = true;                                            
                    return;
                }

                // The separator is appended so only paths inside the editor folder pass. For
                // folder "C:\P\Services", a path under "C:\P\Services2" is rejected. There is no
                // return here, so the duplicate loop still runs.
                if (!dlg.FileName.Contains(Editor.Path + System.IO.Path.DirectorySeparatorChar))
                {
                    CustomMessageBox.Show(string.Format(StringTable.SaveFile_InvalidDirectory, Editor.Path), StringTable.SaveFile_InvalidDirectory_Caption);                        
                    e.Cancel = true;
                }

                #region Check for duplicates
                foreach (var docName in serviceNameList)
                {
                    // Once cancelled, the remaining names are skipped, so at most one duplicate
                    // message shows.
                    if (e.Cancel) continue;

                    // Names compare ignoring case, so "pump" clashes with "Pump".
                    if (docName.ToUpper().CompareTo(newName.ToUpper()) == 0)
                    {
                        CustomMessageBox.Show(string.Format(StringTable.Duplicate_Name, docName), StringTable.Warning, MessageBoxButton.OK);
                        e.Cancel = true;
                    }
                }
                #endregion

                if (!e.Cancel)
                    HasFile = true;
            }
            catch (PathTooLongException)
            {
                CustomMessageBox.Show(StringTable.SaveFile_PathTooLong, StringTable.SaveFile_InvalidDirectory_Caption);
                e.Cancel = true;
            }
        }
#endif


        /// <summary>
        /// Order: Startup is marked as having a file, the enable expression is rebuilt, the
        /// document is saved, then the combined service library is rebuilt. Any exception is shown
        /// as a notification and not rethrown.
        /// </summary>
        public override void Save()
        {
            try
            {
                if (Name.CompareTo("Startup") == 0)
                    HasFile = true;

                // forceCreate rebuilds the enable expression so its name follows the current
                // FullName, for example after a rename.
                UpdateEnableLogic(true);
                base.Save();
                BuildDll(false);
            }
            catch (Exception e)
            {
#if LINUX
                Logger.Log(ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.CriticalError, new MessageData(string.Format(StringTable.AbstractDocument_Save_Exception_Alert, e.ToString()), Name));
#else
                Mock.notification.Show(string.Format(StringTable.AbstractDocument_Save_Exception_Alert, e.ToString()));
#endif
            }
        }



        public override EditorReference GetEditorReference()
        {
            return new ScriptEditorReference(Name);
        }

        public EditorReference GetEditorReference(string info)
        {
            return new ScriptEditorReference(Name, info);
        }

        public EditorReference GetEditorReference(int line, int column, int length)
        {
            return new ScriptEditorReference(Name, line, column, length);
        }

        public override Dictionary<ReservedWordsErrors, List<string>> UpdateReservedWords()
        {            
            return OnUpdateReservedWords();            
        }

        #region Tags
        public override List<MessageData> GetTagReferences(string searchEntry, bool isCaseSensitive, bool isMatchWholeWord, bool replace, string newName)
        {
            var result = new List<MessageData>();
            bool wasReplaced = false;
            int lastCount = 0;

            //Validations for Enable
            if (Enable.Contains('@'))
            {
                lastCount = result.Count();
                SearchTags(searchEntry, Enable, result, GetEditorReference("Enable"), isCaseSensitive, isMatchWholeWord);
                if (replace && result.Count() > lastCount)
                {
                    wasReplaced = true;
                    var reference = (ScriptEditorReference)result[result.Count() - 1].m_Reference;
                    // Column is taken to point at the '@', and Length to include it. The +1 and -1
                    // keep the '@' and replace only the name. Example: "@Tank1" at column 4 with
                    // length 6 becomes Remove(5, 5), then Insert(5, newName).
                    Enable = Enable.Remove(reference.Column + 1, reference.Length - 1);
                    Enable = Enable.Insert(reference.Column + 1, newName);
                }
            }

            //Validations for Condition
            if (SType == ExprType.Condition)
            {
                // A tag search, meaning an entry containing '@', is skipped when the text has no
                // '@'. A plain search, such as a function name, always runs.
                if (Expression.Contains('@') || !searchEntry.Contains('@'))
                {
                    lastCount = result.Count();
                    SearchTags(searchEntry, Expression, result, new ScriptEditorReference(Name, SType.ToString()), isCaseSensitive, isMatchWholeWord);
                    if (replace && result.Count() > lastCount)
                    {
                        wasReplaced = true;
                        for (int i = result.Count() - 1; i >= lastCount; i--)
                        {
                            var reference = (ScriptEditorReference)result[i].m_Reference;
                            Expression = Expression.Remove(reference.Column + 1, reference.Length - 1);
                            Expression = Expression.Insert(reference.Column + 1, newName);
                        }
                    }
                }
            }

            //Validations for Trigger
            if (SType == ExprType.Trigger)
            {
                if (Tag.Contains('@') || !searchEntry.Contains('@'))
                {
                    lastCount = result.Count();
                    SearchTags(searchEntry, Tag, result, new ScriptEditorReference(Name, "Trigger"), isCaseSensitive, isMatchWholeWord);
                    if (replace && result.Count() > lastCount)
                    {
                        wasReplaced = true;
                        var reference = (ScriptEditorReference)result[result.Count() - 1].m_Reference;
                        Tag = Tag.Remove(reference.Column + 1, reference.Length - 1);
                        Tag = Tag.Insert(reference.Column + 1, newName);
                    }
                }
            }
            //Validations for Script
            if (Logic.Contains('@') || !searchEntry.Contains('@'))
            {
                lastCount = result.Count();
                // In replace mode the raw Logic is searched, so line and column index the text
                // that is rewritten. Otherwise comments are stripped first so hits inside comments
                // are not listed. Each line keeps its "\n", so line numbers still match.
                if (replace)
                    SearchTags(searchEntry, Logic, result, GetEditorReference(), isCaseSensitive, isMatchWholeWord);
                else
                {
                    var _array = Logic.Split('\n');
                    int _length = _array.Length;
                    StringBuilder _temp = new StringBuilder();
                    bool _blockCommentOn = false;
                    for (int _i = 0; _i < _length; _i++)
                    {
                        var _line = global::Kernel.Logic.LogicalUnit.ProcessLineComments(_array[_i], ref _blockCommentOn);
                        _temp.Append(_line + "\n");
                    }
                    SearchTags(searchEntry, _temp.ToString(), result, GetEditorReference(), isCaseSensitive, isMatchWholeWord);
                }

                if (replace && result.Count() > lastCount)
                {
                    wasReplaced = true;
                    var logicList = Logic.Split('\n').ToList();
                    for (int i = result.Count() - 1; i >= lastCount; i--)
                    {
                        var reference = (ScriptEditorReference)result[i].m_Reference;
                        logicList[reference.Line - 1] = logicList[reference.Line - 1].Remove(reference.Column + 1, reference.Length - 1);
                        logicList[reference.Line - 1] = logicList[reference.Line - 1].Insert(reference.Column + 1, newName);
                    }
                    var logicBuilder = new StringBuilder();
                    foreach (var logic in logicList)
                        logicBuilder.AppendLine(logic.Replace("\n", "").Replace("\r", ""));

                    Logic = logicBuilder.ToString().Remove(logicBuilder.ToString().LastIndexOf("\r\n"));
                }
            }
            // Invoke on the current thread's dispatcher runs Save synchronously, and Save also
            // rebuilds the service library.
            if (wasReplaced)
#if LINUX
                Save();
#else
                Dispatcher.CurrentDispatcher.Invoke(() => Save());
#endif
            return result;
        }

        /// <summary>
        /// Searches each line of property in two passes: tags through TagEnumerator, then function
        /// names from the function library and the search helper. Matches are appended to list with
        /// 1-based line numbers.
        /// </summary>
        public override void SearchTags(string searchEntry,
                                        string property,
                                        List<MessageData> list,
                                        EditorReference ed,
                                        bool isCaseSensitive, bool isMatchWholeWord,
                                        int line = -1, int column = -1, int rowGroup = -1,
                                        int tableLine = -1, int tableColumn = -1,
                                        int Inline = -1, int TableCellInline = -1)
        {
            if (string.IsNullOrEmpty(property))
                return;

            var lines = property.Split('\n').ToList();
            int lineNumber = 0;
            foreach (var compiledCode in lines)
            {
                lineNumber++;
                #region Validators
                var enumerator = new TagEnumerator(compiledCode);
                while (enumerator.MoveNext())
                {
                    var position = "";
                    var position1 = "";
                    if (isCaseSensitive)
                    {
                        position = enumerator.Current.TagFull;
                        position1 = searchEntry;
                    }
                    else
                    {
                        position = enumerator.Current.TagFull.ToUpper();
                        position1 = (searchEntry).ToUpper();
                    }

                    // The leading '@' is stripped from both sides, so "@Tank" and "Tank" search
                    // the same. A case-insensitive search compares upper-cased copies.
                    if (position.StartsWith('@'.ToString()))
                        position = position.Substring(1);
                    if (position1.StartsWith('@'.ToString()))
                        position1 = position1.Substring(1);

                    // Whole-word search compares the full name, and "*" matches everything.
                    // Otherwise "*x*" means contains, "*x" means ends with, "x*" means starts
                    // with, and anything else means contains. "*" and "@*" both reduce to an empty
                    // string and match every tag.
                    if (isMatchWholeWord)
                    {
                        if (position.Equals(position1) || searchEntry == "*")
                            list.Add(CreateTagReference(enumerator.Current.TagFull, new ScriptEditorReference(Name, lineNumber, enumerator.Current.Position, enumerator.Current.TagFull.Length, ed.GetReferenceInfo())));
                    }
                    else if (position1.StartsWith('@'.ToString()))
                    {
                        position1 = position1.Substring(1);
                        if (position.StartsWith(position1) || searchEntry == "@*")
                            list.Add(CreateTagReference(enumerator.Current.TagFull,
                                                        new ScriptEditorReference(Name, lineNumber, 
                                                                                  enumerator.Current.Position, 
                                                                                  position.Length + 1, 
                                                                                  ed.GetReferenceInfo())));
                    }
                    else if (position1.StartsWith("*") && position1.EndsWith("*"))
                    {
                        position1 = position1.Replace("*", "");
                        if (position.Contains(position1))
                            list.Add(CreateTagReference(enumerator.Current.TagFull,
                                                        new ScriptEditorReference(Name, lineNumber, 
                                                                                  enumerator.Current.Position, 
                                                                                  position.Length + 1, 
                                                                                  ed.GetReferenceInfo())));
                    }
                    else if (position1.StartsWith("*"))
                    {
                        position1 = position1.Substring(1);
                        if (position.EndsWith(position1))
                            list.Add(CreateTagReference(enumerator.Current.TagFull,
                                                        new ScriptEditorReference(Name, lineNumber, 
                                                                                  enumerator.Current.Position, 
                                                                                  position.Length + 1, 
                                                                                  ed.GetReferenceInfo())));

                    }
                    else if (position1.EndsWith("*"))
                    {
                        position1 = position1.Replace("*", "");
                        if (position.StartsWith(position1))
                            list.Add(CreateTagReference(enumerator.Current.TagFull,
                                                        new ScriptEditorReference(Name, lineNumber,
                                                                                  enumerator.Current.Position,
                                                                                  position.Length + 1,
                                                                                  ed.GetReferenceInfo())));

                    }
                    else if (position.Contains(position1) || searchEntry == "*")
                        list.Add(CreateTagReference(enumerator.Current.TagFull,
                                                        new ScriptEditorReference(Name, lineNumber,
                                                                                  enumerator.Current.Position,
                                                                                  position.Length + 1,
                                                                                  ed.GetReferenceInfo())));
                }
                enumerator.Dispose();
                enumerator = null;


                // The function pass matches entries that contain a dot as "library.function"
                // pairs, and other entries against the library and search helper keys. Text from
                // the first "(" onward is dropped, so "Abs(x)" searches "Abs". Entries containing
                // '@' skip this pass.
                bool isUpdatedWord = true;
                string searchUpdated = searchEntry;
                if (searchUpdated.Contains("."))
                    isUpdatedWord = false;
                searchUpdated = searchUpdated.Trim();
                if (searchUpdated.Contains("("))
                    searchUpdated = searchUpdated.Remove(searchUpdated.IndexOf("("));
                int position2 = compiledCode.IndexOf(searchUpdated);
                while (position2 >= 0 && !searchUpdated.Contains('@'))
                {
                    var userFunc = searchUpdated;
                    if (isUpdatedWord)
                    {
                        for (int i = position2 + searchUpdated.Length; i < compiledCode.Length; i++)
                        {
                            if (!Regex.IsMatch(compiledCode[i].ToString(), "^[a-zA-Z]+$"))
                                break;

                            userFunc = userFunc.Insert(userFunc.Length, compiledCode[i].ToString());
                        }
                    }

                    bool isFound = false;
                    if (isUpdatedWord)
                    {
                        foreach (var phiEntry in ZentaDexHelper.ZentaDexDictionary.Keys)
                        {
                            if ((isCaseSensitive ? phiEntry : phiEntry.ToLower()) == (isCaseSensitive ? (isMatchWholeWord ? searchUpdated : userFunc) : (isMatchWholeWord ? searchUpdated : userFunc).ToLower()))
                            {
                                list.Add(CreateTagReference(phiEntry, new ScriptEditorReference(Name, lineNumber, position2, searchUpdated.Length, ed.GetReferenceInfo())));
                                isFound = true;
                                break;
                            }
                        }
                        if (!isFound)
                        {
                            foreach (var phiEntry in global::ConfigSuite.ProjectSettings.ProjectSettingsHandler.SearchHelper.Keys)
                            {
                                if ((isCaseSensitive ? phiEntry : phiEntry.ToLower()) == (isCaseSensitive ? (isMatchWholeWord ? searchUpdated : userFunc) : (isMatchWholeWord ? searchUpdated : userFunc).ToLower()))
                                {
                                    list.Add(CreateTagReference(phiEntry, new ScriptEditorReference(Name, lineNumber, position2, searchUpdated.Length, ed.GetReferenceInfo())));
                                    break;
                                }
                            }
                        }
                    }
                    else
                    {
                        foreach (var phiEntry in ZentaDexHelper.ZentaDexDictionary.Keys)
                        {
                            if (searchUpdated.StartsWith(phiEntry))
                            {
                                var functions = new List<string>();
                                ZentaDexHelper.ZentaDexDictionary.TryGetValue(phiEntry, out functions);
                                foreach (var function in functions)
                                {
                                    if ((phiEntry + "." + function).Equals(isMatchWholeWord ? searchUpdated : userFunc))
                                    {
                                        list.Add(CreateTagReference(phiEntry + "." + function, new ScriptEditorReference(Name, lineNumber, position2, searchUpdated.Length, ed.GetReferenceInfo())));
                                        isFound = true;
                                        break;
                                    }
                                }
                                break;
                            }
                        }
                        if (!isFound)
                        {
                            foreach (var phiEntry in global::ConfigSuite.ProjectSettings.ProjectSettingsHandler.SearchHelper.Keys)
                            {
                                if (searchUpdated.StartsWith(phiEntry))
                                {
                                    var functions = new List<string>();
                                    global::ConfigSuite.ProjectSettings.ProjectSettingsHandler.SearchHelper.TryGetValue(phiEntry, out functions);
                                    foreach (var function in functions)
                                    {
                                        if ((phiEntry + "." + function).Equals(isMatchWholeWord ? searchUpdated : userFunc))
                                        {
                                            list.Add(CreateTagReference(phiEntry + "." + function, new ScriptEditorReference(Name, lineNumber, position2, searchUpdated.Length, ed.GetReferenceInfo())));
                                            break;
                                        }
                                    }
                                    break;
                                }
                            }
                        }
                    }
                    // The search continues from the character after the last hit, so overlapping
                    // occurrences are also visited.
                    position2 = compiledCode.IndexOf(searchUpdated, position2 + 1);
                } 
                #endregion
            }
        }
        #endregion
		#endregion

		#region UndoRedo
		/// <summary>
		/// DataContractSerializer creates the object without running constructors or field
		/// initializers. Every field that is not serialized is therefore null here and is rebuilt
		/// before use, and the regex is recreated for the same reason.
		/// </summary>
		[OnDeserialized]
        private void OnDeserializedDocument(StreamingContext context)
        {
            // When the stored data has no Tag value, the tag falls back to the expression text.
            if (_tag == null)
            { _tag = Expression; }

            if (_documents_Visited == null)
                _documents_Visited = new Dictionary<string, SDocument>();

            if (_validation_CrossServiceReferences_Visited == null)
                _validation_CrossServiceReferences_Visited = new Dictionary<string, bool?>();

            if (_localVariable_Used_Services == null)
                _localVariable_Used_Services = new List<string>();

            if (_macros_Used_Services == null)
                _macros_Used_Services = new List<string>();

            _validation_CrossServiceReferences_Regex = new Regex(@"[_A-Za-z][_A-Za-z0-9]*\(\)", RegexOptions.None);

            // Collects every service under ServicePath and its subfolders, then removes this
            // service so it is never followed as its own callee.
            Paths.GetDocumentsWithSubFolders(Paths.ServicePath, _localVariable_Used_Services, "*.script", "");

            _localVariable_Used_Services.Remove(Name);

            _documents_Visited.Add(Name, this);
        }
        #endregion


        #region Validate

        /// <summary>
        /// Depth-first walk over the services that startDoc calls. It returns false as soon as a
        /// path reaches thisDoc, which is a call cycle back to the service being validated, and
        /// true when no path does. A null document or one with empty Logic counts as true. Each
        /// result is stored under the caller's name in the visited map.
        /// </summary>
        private bool? ValidateService(SDocument startDoc, SDocument thisDoc)
        {
            if (startDoc == null)
                return true;
            else if (string.IsNullOrEmpty(startDoc.Logic)) 
            {
                _validation_CrossServiceReferences_Visited[startDoc.Name] = true;
                return _validation_CrossServiceReferences_Visited[startDoc.Name];
            } //A Service without code

            var matches = _validation_CrossServiceReferences_Regex.Matches(_documents_Visited[startDoc.Name].Logic);

            foreach (var match in matches)
                if (((Match)match).ToString().Replace("()", "") == thisDoc.Name)       //Service found 
                {
                    _validation_CrossServiceReferences_Visited[startDoc.Name] = false;
                    return _validation_CrossServiceReferences_Visited[startDoc.Name];
                }              //Found cross reference


            // Only names in the service list are followed. Other parameterless calls, such as
            // library functions, are skipped.
            foreach (Match doc in matches)
                if (_localVariable_Used_Services.Contains(doc.ToString().Replace("()", "")))
                {
                    if (_documents_Visited.ContainsKey(doc.ToString().Replace("()", "")) == false)
                    {
                        // The name list and the subfolder list are read as parallel. The index of
                        // a service name picks the matching subfolder-relative name, and that name
                        // builds the file path. Both lists must come from the same folder in the
                        // same order.
                        var docName = _macros_Used_Services[_localVariable_Used_Services.IndexOf(doc.ToString().Replace("()", ""))];
                        var docPath = Paths.ServicePath + docName + "." + Editor.Extention;

                        var document = Editor.CreateDocument(docPath) as SDocument;

                        _documents_Visited.Add(doc.ToString().Replace("()", ""), document);
                        _validation_CrossServiceReferences_Visited.Add(doc.ToString().Replace("()", ""), null);
                    }
                    else if (_validation_CrossServiceReferences_Visited[doc.ToString().Replace("()", "")] != false)
                        continue;

                    _validation_CrossServiceReferences_Visited[startDoc.Name] = ValidateService(_documents_Visited[doc.ToString().Replace("()", "")], thisDoc);

                    if (_validation_CrossServiceReferences_Visited[startDoc.Name] == false)
                        return _validation_CrossServiceReferences_Visited[startDoc.Name];
                }
                else
                    continue;

            _validation_CrossServiceReferences_Visited[startDoc.Name] = true;

            return _validation_CrossServiceReferences_Visited[startDoc.Name];
        }

        /// <summary>
        /// Rebuilds all lookup state on every call, then checks each service this one calls for a
        /// path back to it. Returns false if any such path exists, and errorMessage holds the
        /// message for the last one found.
        /// </summary>
        public bool ValidateCrossReference(ref MessageData errorMessage)
        {
            bool rValue = true;

            _localVariable_Used_Services.Clear();

            _macros_Used_Services.Clear();

            _documents_Visited.Clear();

            _validation_CrossServiceReferences_Visited.Clear();

            Paths.GetDocuments(Paths.ServicePath, _localVariable_Used_Services, "*.script");

            Paths.GetDocumentsWithSubFolders(Paths.ServicePath, _macros_Used_Services, "*.script", "");

            _documents_Visited.Add(Name, this);

            _validation_CrossServiceReferences_Visited.Add(Name, null);

            var matches = _validation_CrossServiceReferences_Regex.Matches(_documents_Visited[Name].Logic);

            // Logic with no parameterless call cannot take part in a cycle.
            if (matches.Count() == 0)
                return true; //No cross dependency

            foreach (Match match in matches)       //Only valid Documents (Services) are on localVariable_Used_Services ... System, PHI, Logs  are not
            {
                if (_localVariable_Used_Services.IndexOf(match.ToString().Replace("()", "")) < 0)
                    continue; //The found document is not a service.
                else
                {
                    if (!_documents_Visited.ContainsKey(match.ToString().Replace("()", "")))
                    {
                        var docName = _macros_Used_Services[_localVariable_Used_Services.IndexOf(match.ToString().Replace("()", ""))];

                        var docPath = Paths.ServicePath + docName + "." + Editor.Extention;

                        var document = Editor.CreateDocument(docPath) as SDocument;

                        _documents_Visited.Add(match.ToString().Replace("()", ""), document);

                        _validation_CrossServiceReferences_Visited.Add(match.ToString().Replace("()", ""), null);
                    }

                    if (_localVariable_Used_Services.IndexOf(match.ToString().Replace("()", "")) < 0)
                        continue;

                    var visited = _validation_CrossServiceReferences_Visited[match.ToString().Replace("()", "")];

                    // A result stored by an earlier walk is reused instead of walking that service
                    // again.
                    if (visited.HasValue)
                    {
                        if (visited == false)
                        {
                            errorMessage = new MessageData(string.Format(StringTable.ServicesCrossReference, (match).ToString().Replace("()", ""), Name), Name, GetEditorReference());
                            rValue = false;
                        }
                    }
                    else if (ValidateService(_documents_Visited[match.ToString().Replace("()", "")], _documents_Visited[Name]) == false)
                    {
                        errorMessage = new MessageData(string.Format(StringTable.ServicesCrossReference, (match).ToString().Replace("()", ""), Name), Name, GetEditorReference());
                        rValue = false;
                    }
                }
            }
            return rValue;
        }

        /// <summary>
        /// All checks run even after one fails, so every error is listed. They are base validation,
        /// call cycles, a compile of Logic, Enable and Condition that writes no DLL, and trigger
        /// tag syntax.
        /// </summary>
        public override bool Validate(ref List<MessageData> errors, bool detailedValition)
        {
            bool r = base.Validate(ref errors, detailedValition);
            MessageData m = null;

            if (ValidateCrossReference(ref m) == false)
            {
                r = false;
                errors.Add(m);
            }

            var factory = new LogicalFactory();
            var compiler = factory.CreateCompiler(true);
            compiler.GenerateDll = false;
            compiler.Path = Folder;
            compiler.Name = "Service";

            #region Logic Unit

            var u = factory.CreateUnit(this.Name, false);
            u.IsServiceLogic = true;
            u.SourceCode = this.Logic;
            compiler.Units.Add(u);

            #endregion

            #region Enable

            var enable = factory.CreateExpr(this.Name + "_Enable", false);
            enable.IsServiceLogic = true;
            bool isBool;
            if (bool.TryParse(Enable, out isBool))
                enable.SourceCode = this.Enable.ToLower();
            else
                enable.SourceCode = Enable;
            compiler.Units.Add(enable);

            #endregion

            #region Condition

            if (this.SType == ExprType.Condition)
            {
                var cond = factory.CreateExpr(this.Name + "_Condition", false);
                cond.IsServiceLogic = true;
                cond.SourceCode = Expression;
                compiler.Units.Add(cond);
            }

            #endregion

            #region Compile

            if (!compiler.Compile(true))
            {
                int howMuch = 0;
                int line = 0;
                int count = 0;
                string message = "";
                foreach (var compileError in compiler.AllErrors)
                {
                    // Only a repeat of the previous error, with the same text and line, is
                    // skipped. Repeats that are not adjacent are kept.
                    if (count > 0 && compileError.Error == compiler.AllErrors[count - 1].Error && compileError.Line == compiler.AllErrors[count - 1].Line)
                    {
                        count++;
                        continue;
                    }

                    message = string.Format(StringTable.GeneralValidation_Error, compileError.Error, this.Name, "Code");

                    #region Compute Line

                    howMuch = 0;
                    try
                    {
                        // The highlight length is the error line's length in ParsedCode, indexed
                        // by Line. If that fails it uses the SourceCode line at Line - 1, and
                        // otherwise 0.
                        howMuch = compileError.Unit.ParsedCode.Split('\n')[compileError.Line].Length;
                    }
                    catch
                    {
                        try
                        {
                            howMuch = compileError.Unit.SourceCode.Split('\n')[compileError.Line - 1].Length;
                        }
                        catch
                        {
                            howMuch = 0;
                        }
                    }

                    line = compileError.Line - 1; //Users always look in Text Editor which has 1 line more than compiled code

                    #endregion

                    errors.Add(new MessageData(message, this.FullNameDocument, line.ToString(), this.GetEditorReference(compileError.Line, 0, howMuch)));
                    count++;
                }

                r = false;
            }

            #endregion

            #region Trigger

            if (!string.IsNullOrEmpty(this.Tag))
            {
                #region Check Tree Views Syntax
                try
                {
                    // All '@' characters are removed and one is put in front, so "@@Tank" and
                    // "Tank" both check as "@Tank". Only the first tag is checked, and exceptions
                    // add no message.
                    GeneralTagEnumerator enumerator = new GeneralTagEnumerator("@" + this.Tag.Replace("@", ""), null);
                    if (enumerator.MoveNext() && enumerator.Current.ErrorCode.Key != EnumTagStringErrors.NoError)
                    {
                        errors.Add(new MessageData("Trigger - " + enumerator.Current.ErrorCode.Key.ToString(), this.FullNameDocument, this.GetEditorReference()));
                        r = false;
                    }
                    enumerator.Dispose();
                    enumerator = null;
                }
                catch (System.Exception) { }
                #endregion
            }

            #endregion

            return r;
        }
        #endregion

        #region Build
        public override bool BuildDll(bool isRuntime = false)
        {
            // At runtime, if the combined service library already exists, no logic is compiled. A
            // compiler holding only this service's Enable and Condition units is loaded instead.
            // The Startup service returns true without loading anything.
            if (isRuntime && System.IO.File.Exists(System.IO.Path.Combine(Paths.ServicePath, "SmartView.CustomLogic.Service") + ".dll"))
            {
                if (Name == "Startup")
                    return true;

                if (_enablelogic == null)
                    UpdateEnableLogic(false);

                LogicalFactory runtimeFactory = new LogicalFactory();
                var compiler = runtimeFactory.CreateCompiler(true);
                compiler.Path = Paths.ServicePath;
                compiler.Name = "Service";
                compiler.Units.Add(_enablelogic);

                if (this.SType == ExprType.Condition)
                {
                    var cond = runtimeFactory.CreateExpr(Name + "_Condition", false);
                    cond.IsServiceLogic = true;
                    cond.SourceCode = Expression;
                    compiler.Units.Add(cond);
                }

                return compiler.Load();
            }

            var documentList = Editor.LoadAllDocuments();
            LogicalFactory factory = new LogicalFactory();

            var serviceCompiler = factory.CreateCompiler(true);
            serviceCompiler.Name = "Service";
            serviceCompiler.Path = Paths.ServicePath; //This file will be compiled to the Services Path 
            serviceCompiler.EditorType = "Service";

            var globalCompiler = factory.CreateCompiler(true);
            var unit = factory.CreateUnit(Name, false);
            unit.IsServiceLogic = true;
            unit.SourceCode = Logic;
            globalCompiler.Units.Add(unit);
            globalCompiler.GenerateDll = false;

            #region discover if service logic is compiled

            // The service's own logic is compiled alone only while ValidationResult is null. Once
            // it is set, the stored result decides.
            if (!ValidationResult.HasValue)
                ValidationResult = globalCompiler.Compile(true);

            if (ValidationResult != false)
                HasError = false;
            else
            {
                HasError = true;
                // Logic that fails to compile is replaced by a single runtime warning log call.
                // The combined library still compiles, and the service is marked with HasError.
                unit.SourceCode = "Kernel.Helpers.RuntimeLogger.Log(ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.Warning, Kernel.Messages.RuntimeSource.Service, \"" + string.Format(StringTable.Log_CompilationError_Service, Name, Tag) + "\");";
            }

            #endregion

            serviceCompiler.Units.Add(unit);

            #region Logic

            foreach (var item in documentList)
            {
                var document = item as SDocument;
                if (document == null)
                    continue;

                var enable = factory.CreateExpr(document.Name + "_Enable", false);
                enable.IsServiceLogic = true;
                // ParsedCode is read before SourceCode is assigned, in the same order as in
                // UpdateEnableLogic.
                _ = enable.ParsedCode;

                if (bool.TryParse(document.Enable, out bool isBool))
                    enable.SourceCode = document.Enable.ToLower();
                else
                    enable.SourceCode = document.Enable;
                serviceCompiler.Units.Add(enable);

                if (document.SType == ExprType.Condition)
                {
                    var cond = factory.CreateExpr(document.Name + "_Condition", false);
                    cond.IsServiceLogic = true;
                    cond.SourceCode = document.Expression;
                    serviceCompiler.Units.Add(cond);
                }

                // The skip comes after the expression units. This service's Enable and Condition
                // stay in the library, and its Logic unit, already added above, is not added a
                // second time.
                if (FullName == document.FullName)
                    continue;

                var documentCompiler = factory.CreateCompiler(true);
                documentCompiler.GenerateDll = false;

                var foo = factory.CreateUnit(document.Name, false);
                foo.IsServiceLogic = true;
                foo.SourceCode = document.Logic;
                documentCompiler.Units.Add(foo);

                // Each other service is compiled alone first. A broken one is then replaced by the
                // log stub instead of failing the whole library.
                if (documentCompiler.Compile(true))
                    document.HasError = false;
                else
                {
                    document.HasError = true;
                    foo.SourceCode = "Kernel.Helpers.RuntimeLogger.Log(ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.Warning, Kernel.Messages.RuntimeSource.Service, \"" + string.Format(StringTable.Log_CompilationError_Service, document.Name, document.Tag) + "\");";
                }

                serviceCompiler.Units.Add(foo);
            }
            #endregion Logic

            serviceCompiler.GenerateDll = true;
            // Set before the combined Compile runs.
            DocumentsCompiled = true;

            // The library is loaded only after a successful compile. A failed compile returns
            // false without loading.
            if (!serviceCompiler.Compile(false))
                return false;

            return serviceCompiler.Load();
        }
        #endregion

        #region Dispose
        protected override void Dispose(bool disposing)
        {
            // Calls after the first return at once.
            if (_disposed)
                return;

            if (disposing)
            {
                if (_documents_Visited != null)
                {
                    _documents_Visited.Clear();
                    _documents_Visited = null;
                }

                if (_validation_CrossServiceReferences_Visited != null)
                {
                    _validation_CrossServiceReferences_Visited.Clear();
                    _validation_CrossServiceReferences_Visited = null;
                }

                if (_localVariable_Used_Services != null)
                {
                    for (int i = 0; i < _localVariable_Used_Services.Count; i++)
                        _localVariable_Used_Services[i] = null;
                    _localVariable_Used_Services.Clear();
                    _localVariable_Used_Services = null;
                }

                if (_macros_Used_Services != null)
                {
                    for (int i = 0; i < _macros_Used_Services.Count; i++)
                        _macros_Used_Services[i] = null;
                    _macros_Used_Services.Clear();
                    _macros_Used_Services = null;
                }

                if (_enablelogic != null)
                {
                    ((IDisposable)_enablelogic).Dispose();
                    _enablelogic = null;
                }

                if (_compiler != null)
                {
                    ((IDisposable)_compiler).Dispose();
                    _compiler = null;
                }

                _enable = null;
                _description = null;
                _expression = null;
                _logic = null;
                _tag = null;
                _validation_CrossServiceReferences_Regex = null;
            }

            base.Dispose(disposing);
            _disposed = true;
        }
        #endregion

    }
}
