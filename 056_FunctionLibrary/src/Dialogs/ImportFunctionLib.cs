using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows;
using ConfigSuite.Internationalization;
using ConfigSuite.ProjectSettings;
using WPFHelpers.Dialogs;
using Kernel.Helpers;
using Kernel.Logic;

namespace FunctionLibrary.Dialogs
{
    public partial class ImportFunctionLib : Window, INotifyPropertyChanged, System.Windows.Markup.IComponentConnector
    {
        #region Fields

        private string fileReference;
        private bool dialogResult;
        private bool keepProjectFunctions;
        private StringBuilder codeToImport;
        private List<string> existingDocuments;
        private ObservableCollection<ImportClassViewModel> oClassViewModelCollection;
        private List<string> classesCode;
        private List<string> importedReferences;
        private List<string> projectReferences;
        private string selectedPathNode;

        #endregion Fields

        #region Events

        public static event UpdateViews UpdateViewsEvent;

        public event PropertyChangedEventHandler PropertyChanged;

        #endregion Events

        #region Constructors

        public ImportFunctionLib() {
            this.keepProjectFunctions = true;
            this.oClassViewModelCollection = new ObservableCollection<ImportClassViewModel>();
            this.classesCode = new List<string>();
            this.importedReferences = new List<string>();
            this.projectReferences = new List<string>();

            this.InitializeComponent();

            this.PropertyChanged += new PropertyChangedEventHandler(this.OnPropertyChanged);
            WPFHelpers.ConfigurationHelper.SetWindowImage(this, "Suite");
        }

        #endregion Constructors

        #region Properties

        public string SelectedPathNode {
            get {
                return this.selectedPathNode;
            }
            set {
                this.selectedPathNode = value;
            }
        }

        public string SelectedFileName {
            get {
                if (File.Exists(this.fileReference)) {
                    using (StreamReader reader = new StreamReader(this.fileReference)) {
                        this.classesCode.Clear();
                        this.ParseFileCode(reader.ReadToEnd());
                    }

                    this.ParseClassesCode();
                }

                return (this.fileReference == null) ? "" : this.fileReference;
            }
        }

        public string CodeToImport {
            get {
                return this.codeToImport.ToString();
            }
        }

        public bool DialogResult {
            get {
                return this.dialogResult;
            }
        }

        public bool KeepProjectFunctions {
            get {
                return this.keepProjectFunctions;
            }
            set {
                this.keepProjectFunctions = value;
                this.SetChanged("KeepProjectFunctions");
            }
        }

        #endregion Properties

        #region Methods

        public void ParseFileCode(string code) {
            int blockStart = 0, pos;
            if (string.IsNullOrWhiteSpace(code))
                return;

            pos = code.IndexOf('{', blockStart);
            if (pos < 0)
                return;

            try {
                while (true) {
                    pos = code.IndexOf('{', blockStart);
                    int bracesCount = 1;
                    while (bracesCount > 0) {
                        pos++;
                        if (code[pos] == '{') {
                            bracesCount++;
                        } else if (code[pos] == '}') {
                            bracesCount--;
                        }
                    }

                    this.classesCode.Add(code.Substring(blockStart, pos + 1 - blockStart));

                    pos++;
                    while (pos != code.Length && !char.IsLetter(code[pos])) {
                        pos++;
                    }

                    if (pos == code.Length)
                        break;

                    blockStart = pos;
                }
            } catch { }
        }

        public void ParseClassesCode() {
            this.oClassViewModelCollection.Clear();
            IList<string> projectDocuments = new List<string>();
            Paths.GetDocumentsWithSubFolders(Paths.FunctionLibraryPath, projectDocuments, "*.flb", "");

            foreach (string classCode in this.classesCode) {
                #region FIND CLASS NAME

                string[] words = classCode.Replace("\n", "").Replace("\r", "").Replace("\t", "").Split(' ');
                int wordPos = 0;
                while (words[wordPos] != "class") {
                    wordPos++;
                }

                string className = words[wordPos + 1];
                while (!CodeGenerator.IsValidLanguageIndependentIdentifier(className)) {
                    className = className.Substring(0, className.Length - 1);
                }

                int classPos = classCode.IndexOf(className);
                int classEnd = classCode.IndexOf('{', classPos);
                int bracesCount = 1;
                while (bracesCount > 0) {
                    classEnd++;
                    if (classCode[classEnd] == '{') {
                        bracesCount++;
                    } else if (classCode[classEnd] == '}') {
                        bracesCount--;
                    }
                }

                #endregion FIND CLASS NAME

                #region PARSE RESOURCES

                ImportClassViewModel classVM = new ImportClassViewModel(className, true, projectDocuments.Contains(className));
                FunctionLibraryEditor editor = new FunctionLibraryEditor();
                FunctionLibraryDocument document = editor.CreateDocument(Paths.FunctionLibraryPath + className + "." + editor.Extention) as FunctionLibraryDocument;
                List<string> projectSignatures = new List<string>();
                LogicalLibraryFactory factory = new LogicalLibraryFactory();
                LogicalLibraryCompiler compiler = factory.CreateLogicalLibraryCompiler() as LogicalLibraryCompiler;
                ILogicalUnit unit = factory.CreateUnit(className, true);
                unit.SourceCode = classCode.Substring(classCode.IndexOf('{') + 1, classEnd - (classCode.IndexOf('{') + 1));
                while (unit.SourceCode.IndexOf("\r\n") == 0) {
                    unit.SourceCode = unit.SourceCode.Remove(0, 2);
                }

                compiler.Units.Add(unit);
                IList<string> methodsText = compiler.ParseMethodsText();
                Dictionary<string, string> summaries = compiler.FindSummary(unit.SourceCode);
                compiler.Units.Clear();

                string fixedCode = LogicalLibraryCompiler.FixToPublicStatic(unit.SourceCode, ref this.importedReferences);
                unit.SourceCode = "";
                foreach (string reference in this.importedReferences) {
                    unit.SourceCode = unit.SourceCode + reference + "\r\n";
                }

                unit.SourceCode += fixedCode;
                compiler.Units.Add(unit);
                IList<string> unitMethods = compiler.ParseMethods();
                List<string> projectMethods = new List<string>();

                #endregion PARSE RESOURCES

                #region PARSE PROJECT CLASS

                if (classVM.HasConflict) {
                    document.LoadFunctionLibraryElements();
                    foreach (FunctionLibraryElement element in document.FunctionLibraryElements) {
                        projectSignatures.Add(element.Signature.ToLower().Trim());
                    }

                    this.projectReferences.Clear();
                    FunctionLibraryDocument projectDocument = editor.CreateDocument(Paths.FunctionLibraryPath + className + "." + editor.Extention) as FunctionLibraryDocument;
                    LogicalLibraryCompiler projectCompiler = factory.CreateLogicalLibraryCompiler() as LogicalLibraryCompiler;
                    ILogicalUnit projectUnit = factory.CreateUnit(className, true);
                    string projectCode = LogicalLibraryCompiler.FixToPublicStatic(projectDocument.SourceCode, ref this.projectReferences);
                    foreach (string reference in this.projectReferences) {
                        projectUnit.SourceCode = projectUnit.SourceCode + reference + "\r\n";
                    }

                    projectUnit.SourceCode += projectCode;
                    projectCompiler.Units.Add(projectUnit);
                    projectMethods = projectCompiler.ParseMethods();
                }

                #endregion PARSE PROJECT CLASS

                #region SPLIT BY METHODS

                int summaryPos = 0;
                for (int methodPos = 0, unitMethodPos = 0; methodPos < methodsText.Count; methodPos++, unitMethodPos++) {
                    string methodText = methodsText[methodPos];
                    string summary = summaries.Keys.ToList<string>()[summaryPos];
                    bool existConflit = false;

                    if (classVM.HasConflict && unitMethods.Count > unitMethodPos && projectMethods.Contains(unitMethods[unitMethodPos])) {
                        existConflit = true;
                    }

                    if (!existConflit) {
                        if (projectSignatures.Contains(methodText.ToLower().Trim())) {
                            existConflit = true;
                        } else {
                            foreach (string signature in projectSignatures) {
                                if (methodText.ToLower().Trim().EndsWith(signature)) {
                                    existConflit = true;
                                    break;
                                }
                            }
                        }
                    }

                    string importDirective = "";
                    if (methodText.ToUpper().StartsWith("[DLLIMPORT")) {
                        importDirective = methodText;
                        methodPos++;
                        methodText = methodsText[methodPos];
                        if (methodText == summary) {
                            summary = summaries.Values.ToList<string>()[summaryPos];
                            summaryPos++;
                        }

                        classVM.Children.Add(new ImportClassViewModel(methodText, importDirective, false, classVM, existConflit, "", summary));
                        continue;
                    }

                    if (methodText == summary) {
                        summary = summaries.Values.ToList<string>()[summaryPos];
                        summaryPos++;
                    }

                    string methodCode = "";
                    int methodStart = classCode.IndexOf(methodText);
                    int methodEnd = classCode.IndexOf('{', methodStart);
                    int methodBraces = 1;
                    while (methodBraces > 0) {
                        methodEnd++;
                        if (classCode[methodEnd] == '{') {
                            methodBraces++;
                        } else if (classCode[methodEnd] == '}') {
                            methodBraces--;
                        }
                    }

                    methodCode = classCode.Substring(methodStart, methodEnd + 1 - methodStart);
                    classVM.Children.Add(new ImportClassViewModel(methodText, false, classVM, existConflit, methodCode, summary));
                }

                #endregion SPLIT BY METHODS

                this.oClassViewModelCollection.Add(classVM);
            }

            this.oComboView.DataContext = this.oClassViewModelCollection;
        }

        public void SetChanged(string property) {
            if (this.PropertyChanged != null)
                this.PropertyChanged(this, new PropertyChangedEventArgs(property));
        }

        private void OnImport(object sender, RoutedEventArgs e) {
            System.Windows.Forms.OpenFileDialog oOpenFileDialog = new System.Windows.Forms.OpenFileDialog();
            oOpenFileDialog.InitialDirectory = Kernel.Helpers.Paths.FunctionLibraryPath;
            oOpenFileDialog.Filter = "Exported FunctionLibrary (*.efl)|*.efl";
            System.Windows.Forms.DialogResult objFileDialog = oOpenFileDialog.ShowDialog();
            if (objFileDialog.ToString() != "OK")
                return;

            this.oComboView.IsEnabled = true;
            this.fileReference = oOpenFileDialog.FileName;
            this.SetChanged("SelectedFileName");
        }

        private void OnImportList(object sender, RoutedEventArgs e) {
            IEnumerable<ImportClassViewModel> classes = this.oClassViewModelCollection.Cast<ImportClassViewModel>().Where(x => x.IsClass);
            if (classes.Count() > 0) {
                List<string> selectedList = new List<string>();
                this.codeToImport = new StringBuilder();

                if (this.oClassViewModelCollection.Cast<ImportClassViewModel>().Where(x => x.HasConflict && x.IsClass).Count() > 0) {
                    StringBuilder sb = new StringBuilder();
                    for (int classPos = 0; classPos < this.oClassViewModelCollection.Count; classPos++) {
                        sb.AppendLine(" -> " + this.oClassViewModelCollection[classPos].Name);
                        for (int i = 0; i < this.oClassViewModelCollection[classPos].Children.Count; i++) {
                            if (this.oClassViewModelCollection[classPos].HasConflict) {
                                sb.AppendLine("   - " + this.oClassViewModelCollection[classPos].Children.ElementAt(i).Name);
                            }
                        }
                    }

                    string msg;
                    if (this.KeepProjectFunctions) {
                        msg = StringTable.ImportFunctionLibrary_ConflictClasses_MessageIgnore + "\n" + sb.ToString();
                    } else {
                        msg = StringTable.ImportFunctionLibrary_ConflictClasses_MessageReplace + "\n" + sb.ToString();
                    }

                    var result = CustomMessageBox.Show(this, msg,
                        StringTable.ImportFunctionLibrary_ConflictClasses_Title, MessageBoxButton.OKCancel, MessageBoxImage.Warning);
                    if (result.ToString() == "Cancel")
                        return;
                }

                foreach (ImportClassViewModel oClass in classes) {
                    this.ImportClass(oClass);
                    if (oClass.HasConflict) {
                        selectedList.Add(oClass.Name);
                    }
                }

                this.existingDocuments = null;
                this.dialogResult = true;
                if (UpdateViewsEvent != null)
                    UpdateViewsEvent(selectedList);
            } else {
                this.dialogResult = false;
            }

            this.Close();
        }

        private void OnCancel(object sender, RoutedEventArgs e) {
            this.existingDocuments = null;
            this.dialogResult = false;
            this.Close();
        }

        /// <summary>
        /// Writes the selected class into the project, merging it with an existing one
        /// </summary>
        /// <param name="selectedItem"></param>
        private void ImportClass(ImportClassViewModel selectedItem) {
            if (selectedItem == null)
                return;

            #region Tests for files with the same name export folder

            if (!selectedItem.HasConflict && this.IsExitTargetFolder(selectedItem.Name)) {
                string sLogText =
                    String.Format(StringTable.FunctionLibrary_Import_DocumentAlreadyExist, selectedItem.Name);
                Logger.Log(LogLevel.MessageSeverity.Warning, sLogText);
                return;
            }

            #endregion

            FunctionLibraryEditor editor = new FunctionLibraryEditor();
            FunctionLibraryDocument document = editor.CreateDocument(System.IO.Path.Combine(this.selectedPathNode, selectedItem.Name + "." + editor.Extention)) as FunctionLibraryDocument;
            document.Name = selectedItem.Name;

            if (selectedItem.HasConflict) {
                this.codeToImport = new StringBuilder(document.SourceCode);
                this.codeToImport.AppendLine("");
                foreach (ImportClassViewModel function in selectedItem.Children) {
                    if (function.HasConflict) {
                        if (!this.KeepProjectFunctions) {
                            this.codeToImport = new StringBuilder(this.MergeConflictFunction(this.codeToImport.ToString(), function));
                        }

                        continue;
                    }

                    if (function.IsImported) {
                        this.codeToImport.AppendLine(function.ImportDiretive);
                        if (function.Name.EndsWith(";")) {
                            this.codeToImport.AppendLine(function.Name);
                        } else {
                            this.codeToImport.AppendLine(string.Format("{0}{1}", function.Name, ";"));
                        }
                    } else {
                        this.codeToImport.AppendLine(function.FunctionCode);
                    }

                    this.codeToImport.AppendLine("");
                }

                foreach (string reference in this.importedReferences.Except(this.projectReferences)) {
                    this.codeToImport.AppendLine(reference);
                }

                document.SourceCode = this.codeToImport.ToString();
                document.Save();

                bool hadError = document.HasError;
                FunctionLibraryManager.docHashCode = document.GetHashCode();
                FunctionLibraryManager.CompileAll(ref document, (FunctionLibraryEditor)document.Editor);
                FunctionLibraryManager.docHashCode = 0;
                if (hadError != document.HasError) {
                    document.Save();
                }

                return;
            }

            this.codeToImport = new StringBuilder();
            foreach (ImportClassViewModel function in selectedItem.Children) {
                if (function.Summary != "") {
                    this.codeToImport.Insert(this.codeToImport.Length, function.Summary);
                }

                if (function.IsImported) {
                    this.codeToImport.AppendLine(function.ImportDiretive);
                    if (function.Name.EndsWith(";")) {
                        this.codeToImport.AppendLine(function.Name);
                    } else {
                        this.codeToImport.AppendLine(string.Format("{0}{1}", function.Name, ";"));
                    }
                } else {
                    this.codeToImport.AppendLine(function.FunctionCode);
                }

                this.codeToImport.AppendLine("");
            }

            foreach (string reference in this.importedReferences) {
                this.codeToImport.AppendLine(reference);
            }

            document.SourceCode = this.codeToImport.ToString();
            document.Path = System.IO.Path.Combine(this.selectedPathNode, document.Name + "." + editor.Extention);
            document.SaveAs(document.Name);

            bool error = document.HasError;
            FunctionLibraryManager.docHashCode = document.GetHashCode();
            FunctionLibraryManager.CompileAll(ref document, (FunctionLibraryEditor)document.Editor);
            FunctionLibraryManager.docHashCode = 0;
            if (error != document.HasError) {
                document.Save();
            }
        }

        /// <summary>
        /// Test if a document with this name already exists in the function library
        /// </summary>
        /// <param name="strFileName"></param>
        /// <returns></returns>
        private bool IsExitTargetFolder(string strFileName) {
            if (this.existingDocuments == null) {
                this.existingDocuments = new List<string>();
                Paths.GetDocuments(Paths.FunctionLibraryPath, this.existingDocuments, "*.flb");
            }

            foreach (string compileFilePath in this.existingDocuments) {
                if (compileFilePath.Length != strFileName.Length) {
                    continue;
                }

                if (compileFilePath.ToUpper().CompareTo(strFileName.ToUpper()) == 0) {
                    return true;
                }
            }

            return false;
        }

        #region Private Methods

        private string MergeConflictFunction(string code, ImportClassViewModel function) {
            if (function.IsImported) {
                int declStart = code.IndexOf(function.Name);
                int declEnd = declStart;
                string declName = function.Name.EndsWith(";") ? function.Name : function.Name + ";";
                if (declStart < 0) {
                    return string.Concat(code, "\r\n", function.ImportDiretive, "\r\n", declName);
                }

                while (declStart > 0 && !code.ToUpper().Substring(declStart).StartsWith("[DLLIMPORT")) {
                    declStart--;
                }

                if (!code.ToUpper().Substring(declStart).StartsWith("[DLLIMPORT")) {
                    declStart = declEnd;
                }

                declEnd = code.IndexOf(";", declEnd);
                string declaration = code.Substring(declStart, declEnd - declStart);
                if (!declaration.EndsWith(";")) {
                    declaration += ";";
                }

                return code.Replace(declaration, function.ImportDiretive + "\r\n" + declName);
            }

            LogicalLibraryFactory factory = new LogicalLibraryFactory();
            LogicalLibraryCompiler compiler = factory.CreateLogicalLibraryCompiler() as LogicalLibraryCompiler;
            ILogicalUnit unit = factory.CreateUnit("tmp", true);
            string fixedCode = LogicalLibraryCompiler.FixToPublicStatic(code, ref this.projectReferences);
            foreach (string reference in this.projectReferences) {
                unit.SourceCode = unit.SourceCode + reference + "\r\n";
            }

            unit.SourceCode += fixedCode;
            compiler.Units.Add(unit);

            string functionName = function.Name.Substring(0, function.Name.IndexOf('('));
            string parameters = function.Name.Substring(function.Name.IndexOf('(') + 1, function.Name.Length - function.Name.IndexOf('(') - 2);
            int functionPos = this.FindFunctionPosition(functionName, parameters, unit.SourceCode);
            if (functionPos >= 0) {
                int functionEnd = unit.SourceCode.IndexOf('{', functionPos);
                int bracesCount = 1;
                while (bracesCount > 0) {
                    functionEnd++;
                    if (unit.SourceCode[functionEnd] == '{') {
                        bracesCount++;
                    } else if (unit.SourceCode[functionEnd] == '}') {
                        bracesCount--;
                    }
                }

                string oldCode = unit.SourceCode.Substring(functionPos, functionEnd + 1 - functionPos);
                if (oldCode.StartsWith("public static ")) {
                    oldCode = oldCode.Remove(0, 14);
                }

                string newCode = function.FunctionCode;
                if (newCode.StartsWith("public static ")) {
                    newCode = newCode.Remove(0, 14);
                }

                return code.Replace(oldCode, newCode);
            }

            return string.Concat(code, "\r\n", function.FunctionCode);
        }

        /// <summary>
        /// Find the position of a function with the same name and parameter types
        /// </summary>
        /// <param name="functionName"></param>
        /// <param name="parameters"></param>
        /// <param name="code"></param>
        /// <returns>pos</returns>
        private int FindFunctionPosition(string functionName, string parameters, string code) {
            int pos = code.IndexOf(functionName);
            while (pos >= 0) {
                int openPos = code.IndexOf('(', pos);
                string codeParameters = code.Substring(openPos + 1, code.IndexOf(')', openPos) - openPos - 1);
                if (this.IsSameParameterTypes(codeParameters, parameters)) {
                    return pos;
                }

                pos = code.IndexOf(functionName, openPos);
            }

            return pos;
        }

        /// <summary>
        /// Check if both parameter lists have the same types
        /// </summary>
        /// <param name="inputFunction"></param>
        /// <param name="signatureElement"></param>
        /// <returns>bool</returns>
        private bool IsSameParameterTypes(string inputFunction, string signatureElement) {
            string[] itemSignatureSplit = inputFunction.Split(','), itemSignature = signatureElement.Split(',');
            if (itemSignatureSplit.Length != itemSignature.Length) {
                return false;
            }

            for (int i = 0; i < itemSignatureSplit.Length; i++) {
                if (itemSignatureSplit[i].Trim().Split(' ')[0] != itemSignature[i].Trim().Split(' ')[0]) {
                    return false;
                }
            }

            return true;
        }

        private void OnPropertyChanged(object sender, PropertyChangedEventArgs e) {
        }

        #endregion Private Methods

        #endregion Methods
    }
}
