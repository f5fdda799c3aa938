/*
 * Builds a dialog that lists function library documents with their methods and turns them into
 * exportable C# class text. Each constructor loads the documents, makes their source public static
 * with LogicalLibraryCompiler.FixToPublicStatic, and splits it into method texts. It then builds
 * one ClassViewModel per document, with a child per method, and binds the list to oComboView.
 * Documents without methods are logged and left out. When nothing is left, a message is shown and
 * the Loaded handler closes the window. The Export button copies each kept method's source into
 * sbCodeToExport, and callers read DialogResult, CodeToExport and CompleteFileName after the
 * window closes.
 */
using ConfigSuite;
using ProjectSettings = ConfigSuite.ProjectSettings;
using ConfigSuite.Internationalization;
using Kernel;
using Kernel.Helpers;
using Kernel.Logic;
using System;
using System.IO;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using WPFHelpers;
using WPFHelpers.Dialogs;
using WPFHelpers.ViewModels;

namespace FunctionLibrary.Dialogs
{
    /// <summary>
    /// Interaction logic for ExportFunctionLib.xaml
    /// </summary>
    public partial class ExportFunctionLib : Window, INotifyPropertyChanged
    {
        /// <summary>
        /// Default target path: the function library folder, then the localized default document
        /// name, a dot and the localized export extension.
        /// </summary>
        private string sFileName = Paths.FunctionLibraryPath + ConfigSuite.Internationalization.StringTable.ExportFunctionLibrary_DefaultDocumentName + "." +
                                   ConfigSuite.Internationalization.StringTable.ExportFunctionLibrary_DocumentExtension;
        /// <summary>
        /// Set to true only by a completed export; read back through the DialogResult property.
        /// </summary>
        private bool bResult = false;

        /// <summary>
        /// Set by a constructor that found no method to export, so Window_Loaded can close the
        /// dialog once it is shown.
        /// </summary>
        private bool bNothingToExport = false;
        
        /// <summary>
        /// Stays null until the Export button runs, so CodeToExport returns an empty string before
        /// that.
        /// </summary>
        private StringBuilder sbCodeToExport;
        
        /// <summary>
        /// Top-level view models, one per document that has methods, used as the DataContext of
        /// oComboView.
        /// </summary>
        private ObservableCollection<ClassViewModel> oChild;
     
        /// <summary>
        /// Lists every document returned by FunctionLibraryEditor.GetAllDocuments, each loaded from
        /// the function library folder.
        /// </summary>
        public ExportFunctionLib()
        {
            oChild = new ObservableCollection<ClassViewModel>();

            InitializeComponent();
            Loaded += Window_Loaded;
            PropertyChanged += ExportFunctionLib_PropertyChanged;
            ConfigurationHelper.SetWindowImage(this, "Suite");

            FunctionLibraryEditor oEditor = new FunctionLibraryEditor();
            IList<string> strDocumentsNames = oEditor.GetAllDocuments();
            LogicalLibraryFactory func = new LogicalLibraryFactory();

            foreach (string oDocument in strDocumentsNames)
            {
                ClassViewModel oClass = new ClassViewModel(oDocument, true);
                FunctionLibraryDocument oDocu = oEditor.CreateDocument(Paths.FunctionLibraryPath + oDocument) as FunctionLibraryDocument;
                LogicalLibraryCompiler oCompiler = func.CreateLogicalLibraryCompiler() as LogicalLibraryCompiler;
                ILogicalUnit oUnit = func.CreateUnit(oDocument,true);
                List<string> lstNotExportedFunction = new List<string>();
                // The ref list is filled as a side effect, and this constructor does not use it
                // further.
                oUnit.SourceCode = LogicalLibraryCompiler.FixToPublicStatic(oDocu.SourceCode, ref lstNotExportedFunction);
                
                oCompiler.Units.Add(oUnit);
                List<string> lstMethodsText = oCompiler.ParseMethodsText();
                Dictionary<string, string> dictSummaryNames = oCompiler.FindSummary(oUnit.SourceCode);

                // The summary is paired by position: entry i of the summary dictionary goes with
                // method i, and its value is used only when the method text equals its key. A
                // DllImport attribute line is joined with the entry after it, which is the
                // signature, and the loop index moves past both.
                for (int i = 0; i < lstMethodsText.Count; i++)
                {
                    string strImport = "";
                    string str = lstMethodsText[i];
                    string strSummary = dictSummaryNames.Keys.ToList()[i];
                    if (str == strSummary)
                        strSummary = dictSummaryNames.Values.ToList()[i];
                    if (str.ToUpper().StartsWith("[DLLIMPORT"))
                    {
                        strImport = str;
                        i++;
                        str = lstMethodsText[i];
                    }
                    if (string.IsNullOrEmpty(strImport))
                        oClass.Children.Add(new ClassViewModel(str, false, oClass, strSummary));
                    else
                        oClass.Children.Add(new ClassViewModel(str, strImport, false, oClass, strSummary));
                }

                // A document with no children and no commands is only logged. The log text uses
                // the part of the name before the first dot, so "Util.flb" is logged as "Util".
                if (oClass.Children.Count <= 0 && oClass.Commands.Count <= 0)
                {
                    Logger.Log(ProjectSettings.LogLevel.MessageSeverity.Error, string.Format(ConfigSuite.Internationalization.StringTable.UserFunction_Export_Error_NoFunctions_Log, oDocument.Split('.')[0]));
                }
                else
                {
                    oChild.Add(oClass);
                }
            }

            // Looks for at least one kept document that has a child or a command; if there is
            // none, the export is marked as empty.
            bool bEmpty = true;
            for (int i = 0; i < oChild.Count; i++)
            {
                if (oChild[i].Children.Count > 0 || oChild[i].Commands.Count > 0)
                {
                    bEmpty = false;
                    break;
                }
            }

            // Owner is not yet set while the constructor runs, so it is passed here as it stands.
            if (bEmpty)
            {
                CustomMessageBox.Show(Owner, ConfigSuite.Internationalization.StringTable.UserFunction_Export_Error_NoFunctions_Msg, ConfigSuite.Internationalization.StringTable.ImportExport_ExportTitle, button: System.Windows.MessageBoxButton.OK, icon: System.Windows.MessageBoxImage.Information);
                bNothingToExport = true;
            }

            oComboView.DataContext = oChild;
        }

        /// <summary>
        /// Lists either a single document, whose name may be relative or may start with the
        /// function library path, or every "*.flb" file under a folder when isFolder is true.
        /// </summary>
        public ExportFunctionLib(string documentName, bool isFolder = false)
        {
            oChild = new ObservableCollection<ClassViewModel>();

            InitializeComponent();
            Loaded += Window_Loaded;
            PropertyChanged += ExportFunctionLib_PropertyChanged;
            ConfigurationHelper.SetWindowImage(this, "Suite");

            if (isFolder)
            {
                FunctionLibraryEditor oEditor = new FunctionLibraryEditor();
                List<string> lisstrDocumentsNames = new List<string>();

                // Fills the list with the paths of the matching documents found in the folder and
                // its subfolders.
                Paths.GetDocumentsWithSubFolders(documentName, lisstrDocumentsNames, "*.flb", documentName);

                LogicalLibraryFactory func = new LogicalLibraryFactory();

                foreach (string oDocument in lisstrDocumentsNames)
                {
                    // The display name has the function library path removed, while the full path
                    // is still used below to load the document.
                    ClassViewModel teste = new ClassViewModel(oDocument.Replace(Paths.FunctionLibraryPath, ""), true);
                    FunctionLibraryDocument oDocu = oEditor.CreateDocument(oDocument) as FunctionLibraryDocument;
                    LogicalLibraryCompiler oCompiler = func.CreateLogicalLibraryCompiler() as LogicalLibraryCompiler;
                    ILogicalUnit oUnit = func.CreateUnit(oDocument, true);
                    List<string> lstNotExportedFunction = new List<string>();

                    oUnit.SourceCode = LogicalLibraryCompiler.FixToPublicStatic(oDocu.SourceCode, ref lstNotExportedFunction);

                    oCompiler.Units.Add(oUnit);
                    List<string> lstMethodsText = oCompiler.ParseMethodsText();
                    Dictionary<string, string> dictSummaryNames = oCompiler.FindSummary(oUnit.SourceCode);

                    for (int i = 0; i < lstMethodsText.Count; i++)
                    {
                        string strImport = "";
                        string str = lstMethodsText[i];
                        string strSummary = dictSummaryNames.Keys.ToList()[i];
                        if (str == strSummary)
                            strSummary = dictSummaryNames.Values.ToList()[i];
                        if (str.ToUpper().StartsWith("[DLLIMPORT"))
                        {
                            strImport = str;
                            i++;
                            str = lstMethodsText[i];
                        }
                        if (string.IsNullOrEmpty(strImport))
                            teste.Children.Add(new ClassViewModel(str, false, teste, strSummary));
                        else
                            teste.Children.Add(new ClassViewModel(str, strImport, false, teste, strSummary));
                    }

                    if (teste.Children.Count <= 0 && teste.Commands.Count <= 0)
                    {
                        Logger.Log(ProjectSettings.LogLevel.MessageSeverity.Error, string.Format(ConfigSuite.Internationalization.StringTable.UserFunction_Export_Error_NoFunctions_Log, oDocument.Split('.')[0]));
                    }
                    else
                    {
                        oChild.Add(teste);
                    }
                }
            }
            else
            {
                // Strips the library folder prefix so the view model holds a relative name, then
                // adds it back when loading, so both name forms load the same file.
                string baseDirectory = Paths.FunctionLibraryPath;
            
                if (documentName.Contains(baseDirectory))
                    documentName = documentName.Replace(Paths.FunctionLibraryPath, "");

                FunctionLibraryDocument oDocu = new FunctionLibraryEditor().CreateDocument(Paths.FunctionLibraryPath + documentName) as FunctionLibraryDocument;
                ClassViewModel oClass = new ClassViewModel(documentName, true);

                LogicalLibraryFactory func = new LogicalLibraryFactory();
                LogicalLibraryCompiler oCompiler = func.CreateLogicalLibraryCompiler() as LogicalLibraryCompiler;
                ILogicalUnit oUnit = func.CreateUnit(documentName, true);
                List<string> lstNotExportedFunction = new List<string>();
                oUnit.SourceCode = LogicalLibraryCompiler.FixToPublicStatic(oDocu.SourceCode, ref lstNotExportedFunction);

                oCompiler.Units.Add(oUnit);
                List<string> lstMethodsText = oCompiler.ParseMethodsText();
                Dictionary<string, string> dictSummaryNames = oCompiler.FindSummary(oUnit.SourceCode);

                // Unlike the folder branch, the summary index moves forward separately and only
                // when a method matches. Example: with methods [A, B] and summaries only for B, A
                // keeps entry 0's key text, B matches entry 0 and takes its value.
                int nSummaryIndex = 0;
                for (int i = 0; i < lstMethodsText.Count; i++)
                {
                    string strImport = "";
                    string str = lstMethodsText[i];
                    string strSummary = dictSummaryNames.Keys.ToList()[nSummaryIndex];
                    if (str.ToUpper().StartsWith("[DLLIMPORT"))
                    {
                        strImport = str;
                        i++;
                        str = lstMethodsText[i];
                    }
                    // Checked after the DllImport step, so the signature is compared with the
                    // summary key, not the attribute line.
                    if (str == strSummary)
                    {
                        strSummary = dictSummaryNames.Values.ToList()[nSummaryIndex];
                        nSummaryIndex++;
                    }
                    if (string.IsNullOrEmpty(strImport))
                        oClass.Children.Add(new ClassViewModel(str, false, oClass, strSummary));
                    else
                        oClass.Children.Add(new ClassViewModel(str, strImport, false, oClass, strSummary));
                }

                if (oClass.Children.Count <= 0 && oClass.Commands.Count <= 0)
                {
                    Logger.Log(ProjectSettings.LogLevel.MessageSeverity.Error, string.Format(ConfigSuite.Internationalization.StringTable.UserFunction_Export_Error_NoFunctions_Log, documentName.Split('.')[0]));
                }
                else
                {
                    oChild.Add(oClass);
                }
            }

            // Bound before the empty check here, whereas the parameterless constructor binds at
            // its end.
            oComboView.DataContext = oChild;

            bool bEmpty = true;
            for (int i = 0; i < oChild.Count; i++)
            {
                if (oChild[i].Children.Count > 0 || oChild[i].Commands.Count > 0)
                {
                    bEmpty = false;
                    break;
                }
            }

            if (bEmpty)
            {
                CustomMessageBox.Show(Owner, ConfigSuite.Internationalization.StringTable.UserFunction_Export_Error_NoFunctions_Msg, ConfigSuite.Internationalization.StringTable.ImportExport_ExportTitle, button: System.Windows.MessageBoxButton.OK, icon: System.Windows.MessageBoxImage.Information);
                bNothingToExport = true;
            }
        }

        /// <summary>
        /// Constructors only set the flag; closing happens here, once the window is loaded, and
        /// leaves the result false.
        /// </summary>
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            if (bNothingToExport)
            {
                bResult = false;
                Close();
            }
        }

        private void ExportFunctionLib_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
        }

        /// <summary>
        /// Lets the user pick the output file. It starts in the library folder with the file part
        /// of the current CompleteFileName, and a cancelled dialog leaves CompleteFileName
        /// unchanged.
        /// </summary>
        private void btnBrowse_Click(object sender, RoutedEventArgs e)
        {
            System.Windows.Forms.SaveFileDialog oSaveFileDialog = new System.Windows.Forms.SaveFileDialog();
            string strDefaultExtension = ConfigSuite.Internationalization.StringTable.ExportFunctionLibrary_DocumentExtension;
            oSaveFileDialog.Filter = string.Format("Exported Function Libraries (*.{0})|*.{0}", strDefaultExtension);
            oSaveFileDialog.DefaultExt = strDefaultExtension;
            oSaveFileDialog.FileName = System.IO.Path.GetFileName(CompleteFileName);
            oSaveFileDialog.InitialDirectory = Paths.FunctionLibraryPath;

            System.Windows.Forms.DialogResult result = oSaveFileDialog.ShowDialog();
            // Compares the name of the WinForms DialogResult value, so every result other than OK
            // returns here.
            if (result.ToString() != "OK")
            {
                return;
            }

            CompleteFileName = oSaveFileDialog.FileName;
        }

        /// <summary>
        /// Builds one "public class" block per view model whose IsClass is true. If there is none,
        /// it closes with a false result and no code.
        /// </summary>
        private void btnExport_Click(object sender, RoutedEventArgs e)
        {
            IEnumerable<ClassViewModel> oViewModelsSelected = from oClass in oChild.Cast<ClassViewModel>()
                                                              where oClass.IsClass == true
                                                              select oClass;

            if (oViewModelsSelected.Count() <= 0)
            {
                bResult = false;
                Close();
                return;
            }

            sbCodeToExport = new StringBuilder();
            FunctionLibraryEditor oEditor = new FunctionLibraryEditor();
            LogicalLibraryFactory oFactory = new LogicalLibraryFactory();

            foreach (ClassViewModel oVM in oViewModelsSelected)
            {
                // The class name is the last backslash-separated segment of the view model name,
                // so "Folder\Util" gives "Util".
                string strClassName = System.Linq.Enumerable.Last<string>(oVM.Name.Split(new[] { @"\" }, StringSplitOptions.None));

                sbCodeToExport.AppendLine(string.Format("public class {0}\n{{", strClassName));

                FunctionLibraryDocument oDocu = oEditor.CreateDocument(Paths.FunctionLibraryPath + oVM.Name) as FunctionLibraryDocument;

                LogicalLibraryCompiler oCompiler = oFactory.CreateLogicalLibraryCompiler() as LogicalLibraryCompiler;
                ILogicalUnit oUnit = oFactory.CreateUnit(oVM.Name, true);

                List<string> lstNotExportedFunction = new List<string>();

                // Processed once for the compiler unit, whose parsed method texts decide which
                // children are exported.
                oUnit.SourceCode = LogicalLibraryCompiler.FixToPublicStatic(oDocu.SourceCode, ref lstNotExportedFunction);
                oCompiler.Units.Add(oUnit);

                List<string> lstCurrentImportFunctions = new List<string>();

                // Processed a second time to get the text that method bodies are cut from, plus a
                // list of extra lines that are written right after the class header.
                string strText = LogicalLibraryCompiler.FixToPublicStatic(oDocu.SourceCode, ref lstCurrentImportFunctions);

                foreach (string strImport in lstCurrentImportFunctions)
                {
                    sbCodeToExport.AppendLine(strImport);
                }

                List<string> lstMethodsText = oCompiler.ParseMethodsText();

                for (int i = 0; i < oVM.Children.Count; i++)
                {
                    // Children are walked in display order, so methods are emitted in the order
                    // they were listed.
                    ClassViewModel oFunction = System.Linq.Enumerable.ElementAt<ClassViewModel>(oVM.Children, i);

                    // Any summary text is written first, so it comes right before the method text.
                    if (oFunction.Summary != "")
                    {
                        sbCodeToExport.Insert(sbCodeToExport.Length, oFunction.Summary);
                    }
                    // Children whose name is not among the freshly parsed method texts produce no
                    // method text.
                    if (!lstMethodsText.Contains(oFunction.Name))
                    {
                        continue;
                    }
                    // Imported functions have no body, so the import attribute and the signature
                    // are written. A trailing semicolon is added when missing, so "static extern
                    // int F(int a)" becomes "static extern int F(int a);".
                    if (oFunction.IsImported)
                    {
                        sbCodeToExport.AppendLine(oFunction.ImportDiretive);
                        if (oFunction.Name.EndsWith(";"))
                        {
                            sbCodeToExport.AppendLine(oFunction.Name);
                        }
                        else
                        {
                            sbCodeToExport.AppendLine(string.Format("{0}{1}", oFunction.Name, ";"));
                        }
                        sbCodeToExport.AppendLine("");
                        continue;
                    }

                    // The body is found from the first place the method text occurs in the
                    // processed source, and then from the first '{' after that.
                    int nPositionBeforeImport = strText.IndexOf(oFunction.Name, 0);
                    int nPosition = strText.IndexOf('{', nPositionBeforeImport);
                    int nParanthesisCount = 1;

                    // Brace matching: for "void F() { if (x) { y(); } }" the count goes 1, 2, 1, 0
                    // and stops on the last '}'. Scanning also stops at the end of the text.
                    while (nParanthesisCount > 0 && nPosition + 1 < strText.Length)
                    {
                        nPosition++;
                        if (strText[nPosition] == '{')
                            nParanthesisCount++;
                        else if (strText[nPosition] == '}')
                            nParanthesisCount--;
                    }

                    // The method is written from its signature up to and including the matching
                    // brace, but only when the braces balanced; otherwise that method is left out.
                    if (nParanthesisCount == 0)
                    {
                        sbCodeToExport.AppendLine(strText.Substring(nPositionBeforeImport, nPosition + 1 - nPositionBeforeImport));
                        sbCodeToExport.AppendLine("");
                    }
                }

                sbCodeToExport.AppendLine("}");
            }

            // The result becomes true only after every selected class block has been closed with
            // "}".
            bResult = true;
            Close();
        }

        /// <summary>
        /// Target path of the export, bound by the view. Null reads as an empty string, and setting
        /// it raises PropertyChanged so the bound text refreshes.
        /// </summary>
        public string CompleteFileName
        {
            get
            {
                return sFileName ?? "";
            }
            set
            {
                sFileName = value;
                SetChanged("CompleteFileName");
            }
        }

        /// <summary>
        /// The text built by the last export, or an empty string if no export has run.
        /// </summary>
        public string CodeToExport
        {
            get
            {
                return sbCodeToExport != null ? sbCodeToExport.ToString() : "";
            }
        }

        /// <summary>
        /// Reports bResult, so callers who use this type see whether export text was built rather
        /// than the WPF window result.
        /// </summary>
        public bool DialogResult
        {
            get
            {
                return bResult;
            }
        }

        /// <summary>
        /// Closes with a false result and leaves any earlier export text as it was.
        /// </summary>
        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            bResult = false;
            Close();
        }

        public event PropertyChangedEventHandler PropertyChanged;
       
        /// <summary>
        /// Raises PropertyChanged for the given property name and does nothing when there are no
        /// subscribers.
        /// </summary>
        public void SetChanged(string property)
        {
            if (PropertyChanged == null) return;

            PropertyChanged(this, new PropertyChangedEventArgs(property));
        }
    }
}
