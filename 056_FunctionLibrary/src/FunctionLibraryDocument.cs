using System;
using System.Diagnostics;
using System.ComponentModel;
using Editors;
using Kernel.Engine;
using Kernel.Exceptions;
using Kernel.Logic;
using System.Runtime.Serialization;
using System.Collections.Generic;
using System.Linq;
using Microsoft.CodeAnalysis.CSharp.Syntax;
#if !LINUX
using System.Windows;
#endif
using System.IO;
#if !LINUX
using System.Windows.Forms;
using System.Windows.Documents;
using WPFHelpers;
#endif
using Microsoft.CodeAnalysis;
#if !LINUX
using ICSharpCode.AvalonEdit;
#endif
using Kernel.Helpers;
using ConfigSuite;
using ConfigSuite.ProjectSettings;
using ConfigSuite.Internationalization;
#if !LINUX
using WPFHelpers.Utils;
using System.Windows.Media.Imaging;
#endif
using Kernel.Messages;
using Kernel;
using Editors.Controls.Validation;
#if !LINUX
using WPFHelpers.MockHelper;
#endif

namespace FunctionLibrary
{
    /// <summary>
    /// Represents the information of a library document.
    /// </summary>
    [DataContract(Name = "FunctionLibraryDocument", Namespace = "FunctionLibrary")]
    [KnownType(typeof(LogicalLibraryUnit))]
    public class FunctionLibraryDocument : AbstractDocument
    {
      
        /// <summary>
        /// librarieFactory variable
        /// </summary>
        private static LogicalLibraryFactory librarieFactory = new LogicalLibraryFactory();
    
        /// <summary>
        /// ILogicalCompiler object definition.
        /// </summary>
        private ILogicalCompiler compiler;
        /// <summary>
        /// Source code variable.
        /// </summary>
        [DataMember(Name = "SourceCode")]
        private string sourceCode;
        /// <summary>
        /// logicalUnit variable.
        /// </summary>
        [DataMember(Name = "LogicalUnit")]
        private LogicalLibraryUnit logicalUnit;
        /// <summary>
        /// Indicates if source code is correct or incorrect.
        /// </summary>
        [DataMember(Name = "HasError")]
        private bool hasError;
        /// <summary>
        /// The list of available library elements.
        /// </summary>
        private List<FunctionLibraryElement> functionLibraryElements;
        /// <summary>
        /// Used to trigger the recompilation of all FunctionLibraryDocuments.
        /// </summary>
        public static bool DocumentsCompiled = false;

        /// <summary>
        /// Default library constructor.
        /// </summary>
        public FunctionLibraryDocument()
            : base()
        {
            // Source starts as an empty string, so setting it to "" right after construction
            // raises no change.
            sourceCode = "";
            functionLibraryElements = new List<FunctionLibraryElement>();
        }

        /// <summary>
        /// Gets or sets the source code for the library.
        /// </summary>
        public string SourceCode
        {
            get
            {
                return sourceCode;
            }
            set
            {
                // Assigning the same value does nothing: the unit is not touched and no change is
                // raised.
                if (sourceCode != value)
                {
                    sourceCode = value;
                
                    if (!string.IsNullOrEmpty(sourceCode))
                    {
                        // The unit is created once, when source first becomes non-empty. Later
                        // non-empty values reuse it.
                        if (logicalUnit == null)
                        {
                            LogicalLibraryFactory factory = new LogicalLibraryFactory();
                            logicalUnit = factory.CreateUnit(Name, true) as LogicalLibraryUnit;
                        }
                    }
                    else
                    {
                        // Setting null or an empty string disposes the unit and drops it.
                        if (logicalUnit != null)
                        {
                            logicalUnit.Dispose();
                            logicalUnit = null;
                        }
                    }
                    // The change is raised only after the unit matches the new source.
                    SetChanged("SourceCode");
                }
            }
        }

        /// <summary>
        /// Gets or sets the logical unit for the library.
        /// </summary>
        public LogicalLibraryUnit LogicalUnit
        {
            get
            {
                return logicalUnit;
            }
            set
            {
                logicalUnit = value;
            }
        }

        /// <summary>
        /// Gets a value indicating whether exists errors in SourceCode property.
        /// </summary>
        public bool HasError
        {
            get
            {
                return hasError;
            }
            set
            {
                // The change is raised only when the value actually differs.
                if (hasError!= value)
                {
                    hasError = value;
                    SetChanged("HasError");
                }
            }
        }
        /// <summary>
        /// Get library methods names.
        /// </summary>
        public override List<string> GetUserFunctionName()
        {
            List<string> listMethods = new List<string>();
            foreach (FunctionLibraryElement item in FunctionLibraryElements)
            {
                listMethods.Add(item.FunctionName);
            }
            return listMethods;
        }

        /// <summary>
        /// Gets functionLibraryElements list.
        /// </summary>
        public List<FunctionLibraryElement> FunctionLibraryElements
        {
            get
            {
                // DataContract deserialization does not run the constructor, and Dispose sets this
                // field to null, so the list is created here whenever it is missing.
                if (functionLibraryElements == null)
                { //Whenever there are no functions, this is null this may cause bugs.
                    functionLibraryElements = new List<FunctionLibraryElement>();
                }
                return functionLibraryElements;
            }
        }

        /// <summary>
        /// Loads library elements.
        /// </summary>
        public void LoadFunctionLibraryElements()
        {
            List<string> result = null;
            List<string> OriginalStringSecundario = null;
            LogicalLibraryCompiler loCompiler = null;
            try
            {
                // The list is cleared or created so that repeated loads do not pile up entries.
                if (functionLibraryElements == null)
                {
                    functionLibraryElements = new List<FunctionLibraryElement>(); //To avoid repetitions
                }
                else
                {
                    functionLibraryElements.Clear();
                }
                loCompiler = new LogicalLibraryCompiler();
                ILogicalUnit unit = librarieFactory.CreateUnit(Name, true);
                OriginalStringSecundario = new List<string>();
                // Comments are removed before parsing, and a null SourceCode is parsed as an empty
                // string.
                String source = (!(SourceCode is null) ? TagsValidationRules.TakeCommentsOut(SourceCode) : "");
                // FixToPublicStatic fills OriginalStringSecundario through the ref list. This
                // method does not use those lines any further, unlike LoadCompiler.
                source = LogicalLibraryCompiler.FixToPublicStatic(source, ref OriginalStringSecundario);// Inserts public keywords in methods
                unit.SourceCode = source;
                loCompiler.Units.Add(unit);
                // With "public" and "static" removed and the text trimmed, "INTEGER
                // D.A2WORD(REAL)" has its first space at 7 and '(' at 16. Substring(7, 9) trimmed
                // gives "D.A2WORD".
                result = loCompiler.ParseMethodsText(); //HERE we get the list of strings like this: "public static INTEGER D.A2WORD(REAL)"
                if (result != null)
                {
                    foreach (string text in result)
                    {
                        FunctionLibraryElement element = new FunctionLibraryElement();
                        //Look for function's name:
                        var str = text.Replace("public", "").Replace("static", "").Trim();
                        element.Signature = str;
                        // DllImport entries get a Signature but are never added to the list.
                        if (!str.Contains("DllImport"))
                        {
                            element.FunctionName = str;
                            if (str.Contains(" "))
                            {
                                // The name is taken only when '(' comes after the first space,
                                // which keeps the Substring length from going negative. Otherwise
                                // FunctionName stays the whole string.
                                if (str.Contains("(") && str.IndexOf("(") - str.IndexOf(" ") >= 0)
                                {
                                    element.FunctionName = str.Substring(str.IndexOf(" "), (str.IndexOf("(") - str.IndexOf(" "))).Trim();
                                }
                            }
                            else if (str.IndexOf("(") >= 0)
                            {
                                element.FunctionName = str.Substring(0, str.IndexOf("(")).Trim();
                            }
                            //Add to list: 
                            this.functionLibraryElements.Add(element);
                        }


                    }
                }
            }
            catch (UserFunctionParseException)
            {
            }
            finally
            {
                if (OriginalStringSecundario != null)
                {
                    OriginalStringSecundario.Clear();
                    OriginalStringSecundario = null;
                }
                if (loCompiler != null)
                {
                    ((IDisposable)loCompiler).Dispose();
                }
                if (result != null)
                {
                    result.Clear();
                    result = null;
                }
            }
        }

        /// <summary>
        /// Loads the compiler objects and the library elements.
        /// </summary>
        public void LoadCompilerObjects()
        {
            // In unit tests the compiler is loaded directly on the calling thread.
            if (ConfigSuite.ProjectSettings.ProjectSettingsHandler.IsUnitTest) {
                LoadCompiler();
                return;
            }
            // Invoke runs LoadCompiler synchronously on the auxiliary dispatcher. When
            // AuxDispatcher is null, nothing is loaded and the element list is left as it was.
#if !LINUX
            if (WPFHelpers.Utils.UIHelper.AuxDispatcher != null) WPFHelpers.Utils.UIHelper.AuxDispatcher.Invoke(new Action(LoadCompiler));
#else
            LoadCompiler();
#endif
        }

        private void LoadCompiler() {
            List<string> OriginalString= null;
            List<string> result = null;
            ILogicalUnit logicalUnit;
            string source;
            try
            {
                // Existing entries are kept and parsed ones are added after them. OnSerializing
                // puts in a fresh list before calling here.
                if (functionLibraryElements == null)
                {
                    functionLibraryElements = new List<FunctionLibraryElement>();
                }
                if (compiler != null)
                {
                    ((IDisposable)compiler).Dispose();
                }
                compiler = librarieFactory.CreateLogicalLibraryCompiler();
                logicalUnit = librarieFactory.CreateUnit(Name, true);
                OriginalString = new List<string>();
                // Comments are not removed here, unlike LoadFunctionLibraryElements.
                source = (SourceCode != null ? SourceCode : "");
                source = LogicalLibraryCompiler.FixToPublicStatic(source, ref OriginalString);// Inserts public keywords in methods
                // Walks the collected lines from last to first and puts each one in front, so they
                // end up at the top in their original order. For ["a","b"], "b\r\n" is added first
                // and "a\r\n" second, giving "a\r\nb\r\n" + source.
                for (int i = OriginalString.Count - 1; i >= 0; i--)
                {
                    source = OriginalString[i] + "\r\n" + source;
                }
                
                logicalUnit.SourceCode = source;
                compiler.Units.Add(logicalUnit);
                compiler.Name = Name;
                compiler.Path = Folder;
                result = (compiler as LogicalLibraryCompiler).ParseMethods();
                if (result != null)
                {
                    foreach (string text in result)
                    {
                        FunctionLibraryElement element = new FunctionLibraryElement();
                        element.Signature = text;
                        // Each parsed entry must have a space and, after it, a '('. The function
                        // name is the text between them.
                        element.FunctionName = text.Substring(text.IndexOf(" "), (text.IndexOf("(") - text.IndexOf(" "))).Trim();
                        //Add to list: 
                        this.functionLibraryElements.Add(element);
                    }
                }
            }
            catch (UserFunctionParseException eexc)
            {
                // A parse error is only logged at Debug level, pointing at the wrong word. It is
                // not rethrown, so elements added before it stay in the list.
                Logger.Log(ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.Debug, new MessageData(eexc.Message, this.Name, eexc, new FunctionLibraryEditorReference(eexc.wrongWord, FullNameDocument, -1, eexc.isLast)));
            }
            finally
            {
                if (result != null)
                {
                    result.Clear();
                    result = null;
                }
                if (OriginalString != null)
                {
                    OriginalString.Clear();
                    OriginalString = null;
                }
            }
            
        }

        /// <summary>
        /// Reloads the library elements before serialization.
        /// </summary>
        /// <param name="context">The serialization context.</param>
        [OnSerializing]
        private void OnSerializing(StreamingContext context)
        {
            // LoadCompiler adds to the list it finds, so the list is replaced first and the reload
            // starts from empty.
            functionLibraryElements = new List<FunctionLibraryElement>();
            LoadCompilerObjects();
        }

        /// <summary>
        /// Subscribes the document to the engine.
        /// </summary>
        /// <param name="eng">The engine instance.</param>
        /// <param name="activate">If activates or desactivates the memory.</param>
        public override void Subscribe(IEngine eng, bool activate)
        {
            base.Subscribe(eng, activate);        
            if (activate)
            {
                LoadCompilerObjects();
            }
        }

#if !LINUX
        /// <summary>
        /// Save library to xml file specified in save dialog.
        /// </summary>
        public override void SaveAs()
        {
            
                SaveFileDialog dlg;
                try
                {
                    dlg = new SaveFileDialog();

                    dlg.FileName = Name; // Default file name
                    dlg.DefaultExt = "." + Editor.Extention; // Default file extension
                    dlg.Filter = Editor.Name + " document (*." + Editor.Extention + ") | *." + Editor.Extention; // Filter files by extension
                    dlg.InitialDirectory = Kernel.Helpers.Paths.GetFolderFromPath(Path);
                    dlg.FilterIndex = 0;
                    // FileOk runs before the dialog closes. Setting e.Cancel there keeps the
                    // dialog open so the user can pick another name.
                    dlg.FileOk += dlg_FileOk;
                    // Process save file dialog box results
                    try
                    {
                        if (dlg.ShowDialog() == DialogResult.OK)
                        {
                            // WinForms stores DefaultExt without its leading dot, so this equals
                            // "flb" when the editor extension is flb.
                            if (dlg.DefaultExt == "flb" && ExistDocument(dlg))
                            {
                                WPFHelpers.MockHelper.Mock.notification.Show(ProjectSettingsHandler.IsUnitTest ? null : System.Windows.Application.Current.MainWindow,
                                    string.Format(StringTable.Invalid_DocumentName_Text, Kernel.Helpers.Paths.GetNameFromPath(dlg.FileName)),
                                    StringTable.Invalid_DocumentName,
                                    MessageBoxButton.OK,
                                    MessageBoxImage.Error);
                                // Sets the field directly, so no HasError change notification is
                                // raised and Path stays unchanged.
                                hasError = true;
                            }
                            else
                            {
                                // Path takes the new file name before CannotSave is checked, so it
                                // changes even when the save is then skipped.
                                Path = dlg.FileName;
                                if (!CannotSave())
                                {       
                                    // HasFile has to be set before Save. The rename notification
                                    // follows once the file is written.
                                    HasFile = true;
                                    Save();
                                    OnRenameDocument(Name);
                                }
                            }
                        }
                        else
                        {
                            saveCancel = true;
                        }
                    }
                    catch (System.Exception ex)
                    {
                        //Can occurs this representation when you try to save the document chanching his extention
                        // ".flb" for other in the dlg.FileName string
                        WPFHelpers.MockHelper.Mock.notification.Show(ProjectSettingsHandler.IsUnitTest ? null : System.Windows.Application.Current.MainWindow, ex.Message, StringTable.Warning, MessageBoxButton.OK, MessageBoxImage.Error);
                    }
                }
                catch (System.IO.PathTooLongException)
                {
                    // Only exceptions thrown while the dialog is being set up reach here. The
                    // inner catch takes everything thrown while showing it or saving.
                    WPFHelpers.MockHelper.Mock.notification.Show(ProjectSettingsHandler.IsUnitTest? null:  System.Windows.Application.Current.MainWindow, StringTable.SaveFile_PathTooLong, StringTable.SaveFile_InvalidDirectory_Caption);
                }
            
        }

        /// <summary>
        /// finds out if the document was found by his name
        /// </summary>
        /// <param name="dlg">The save file dialog with the chosen file name.</param>
        /// <returns>True if a service file with the same name exists.</returns>
        public bool ExistDocument(System.Windows.Forms.SaveFileDialog dlg)
        {

            bool exist = false;
            string name = Kernel.Helpers.Paths.GetNameFromPath(dlg.FileName);
            // When the editor extension is not flb, no files are checked and the result is false.
            if (base.Editor.Extention =="flb")
            for (int i = 0; i < Paths.GetFiles(Paths.ServicePath, "*").Length; i++)
            {
                FileInfo arc = new FileInfo(Kernel.Helpers.Paths.GetFiles(Kernel.Helpers.Paths.ServicePath, "*")[i]);
                // Compares, ignoring case, the part of each service file name before its first
                // dot. "ABC.x.y" is compared as "ABC".
                if (arc.Name.Substring(0, arc.Name.IndexOf(".")).ToUpper() == name.ToUpper())
                {
                    exist = true;
                    break;
                }
            }
            return exist;

        }

        /// <summary>
        /// Validates the chosen file name before saving.
        /// </summary>
        /// <param name="param">object</param>
        /// <param name="e">CancelEventArgs</param>
        private void dlg_FileOk(object param, System.ComponentModel.CancelEventArgs e)
        {

                Kernel.Helpers.ReservedWords rw = new Kernel.Helpers.ReservedWords();
                SaveFileDialog dlg = (SaveFileDialog)param;
                Dictionary<ReservedWordsErrors, System.Collections.Generic.List<string>> words = null;
                List<string> documents = null;
                try
                {
                    documents = new List<string>();
                    // The reserved words are this library's own function names, stored under the
                    // Object category.
                    words = UpdateReservedWords();
                    if (words != null)
                    {
                        rw.UpdateReservedWords(words);
                    }
                    string name = Paths.GetNameFromPath(dlg.FileName);
                    string folderProject = Paths.ProjectPath;
                    bool isValid = rw.IsValid(name, false);
                    bool isValidNumber = rw.ValidNumber(name);
                    // Every check below runs on its own and adds to e.Cancel. One bad name can
                    // therefore show several messages.
                    if (!isValid || !isValidNumber)
                    {
                        // Errors other than KeyWord and Object cancel the dialog without a
                        // message.
                        if (rw.Error == ReservedWordsErrors.KeyWords)
                        {
                            WPFHelpers.MockHelper.Mock.notification.Show(ProjectSettingsHandler.IsUnitTest ? null : System.Windows.Application.Current.MainWindow,
                                                                    string.Format(StringTable.SaveFile_InvalidKeyWord, name),
                                                                    StringTable.Invalid_DocumentName,
                                                                    MessageBoxButton.OK,
                                                                    MessageBoxImage.Error);
                        }
                        else if (rw.Error == ReservedWordsErrors.ObjectsName)
                        {
                            WPFHelpers.MockHelper.Mock.notification.Show(ProjectSettingsHandler.IsUnitTest ? null : System.Windows.Application.Current.MainWindow,
                                                                    string.Format(StringTable.SaveFile_InvalidKeyWord_Object, name),
                                                                    StringTable.Invalid_DocumentName,
                                                                    MessageBoxButton.OK,
                                                                    MessageBoxImage.Error);
                        }
                        e.Cancel = true;
                    }

                    if (!Kernel.Helpers.RegularExpressions.ValidPathSintax.IsMatch(name))
                    {
                        WPFHelpers.MockHelper.Mock.notification.Show(ProjectSettingsHandler.IsUnitTest ? null : System.Windows.Application.Current.MainWindow, string.Format(StringTable.Invalid_DocumentName_Text, name),
                                                               ConfigSuite.Internationalization.StringTable.Invalid_DocumentName, MessageBoxButton.OK, MessageBoxImage.Error);
                        e.Cancel = true;
                    }

                    if (Editor.Extention =="flb")  //  A ".flb" file exists, then checking if exists a file ".gra" file with the same name. 
                    {
                        string[] items = Kernel.Helpers.Paths.GetFiles(Kernel.Helpers.Paths.GraphicsPath, "*gra");
                        for (int cont = 0; cont < items.Length; cont++)
                        {
                            // This .gra name comparison is case sensitive, unlike the duplicate
                            // document check below.
                            if (Kernel.Helpers.Paths.GetNameFromPath(items[cont]) == name)
                            {
                                WPFHelpers.MockHelper.Mock.notification.Show(ProjectSettingsHandler.IsUnitTest ? null : System.Windows.Application.Current.MainWindow,
                                    string.Format(StringTable.Invalid_DocumentName_Text, name),
                                    StringTable.Invalid_DocumentName,
                                    MessageBoxButton.OK, 
                                    MessageBoxImage.Error);
                                e.Cancel = true;
                            }
                        }

                        // Contains, not StartsWith: the path passes if the editor folder followed
                        // by a backslash appears anywhere in it.
                        if (!dlg.FileName.Contains(base.Editor.Path + "\\"))
                        {
                            WPFHelpers.MockHelper.Mock.notification.Show(ProjectSettingsHandler.IsUnitTest ? null : System.Windows.Application.Current.MainWindow, string.Format(StringTable.SaveFile_InvalidDirectory, base.Editor.Path),
                                                                        StringTable.SaveFile_InvalidDirectory_Caption,
                                                                        MessageBoxButton.OK,
                                                                        MessageBoxImage.Error);
                            e.Cancel = true;
                        }

                        Paths.GetDocuments(folderProject, documents, "*." + Extension);
                        foreach (string nameDocument in documents)
                        {
                            // The length test is a quick filter before the case-insensitive
                            // comparison with every project document of this extension.
                            if (nameDocument.Length == name.Length && nameDocument.ToUpper().CompareTo(name.ToUpper()) == 0)
                            {
                                // When the auxiliary dispatcher exists, the warning is shown
                                // through it.
                                if (WPFHelpers.Utils.UIHelper.AuxDispatcher != null)
                                {
                                    WPFHelpers.Utils.UIHelper.AuxDispatcher.Invoke(new Action(
                                        () => WPFHelpers.MockHelper.Mock.notification.Show(ProjectSettingsHandler.IsUnitTest ? null : System.Windows.Application.Current.MainWindow, string.Format(StringTable.Duplicate_Name, nameDocument), StringTable.Warning, MessageBoxButton.OK)));
                                }
                                else
                                {
                                    WPFHelpers.MockHelper.Mock.notification.Show(ProjectSettingsHandler.IsUnitTest ? null : System.Windows.Application.Current.MainWindow, string.Format(StringTable.Duplicate_Name, nameDocument), StringTable.Warning, MessageBoxButton.OK);
                                }
                                e.Cancel = true;
                            }
                        }
                    }
                }
                finally
                {
                    if (words != null)
                    {
                        words.Clear();
                        words = null;
                    }
                    if (documents != null)
                    {
                        documents.Clear();
                        documents = null;
                    }
                }
        }
#endif

      

        /// <summary>
        /// Only the Object key is filled. Function names are added once each, in list order.
        /// </summary>
        public override Dictionary<ReservedWordsErrors, List<string>> UpdateReservedWords()
        {
            Dictionary<ReservedWordsErrors, System.Collections.Generic.List<string>> words = new Dictionary<ReservedWordsErrors, List<string>>();
            words.Add(ReservedWordsErrors.ObjectsName, new System.Collections.Generic.List<string>());
            // Reads through the property, so the list is created here when missing.
            foreach (FunctionLibraryElement val2 in FunctionLibraryElements)
            {
                if (!words[ReservedWordsErrors.ObjectsName].Contains(val2.FunctionName))
                {
                    words[ReservedWordsErrors.ObjectsName].Add(val2.FunctionName);
                }
            }
            return words;
        }
        /// <summary>
        /// Rebuilds the outline entries. The existing list is cleared, parsed elements are added to
        /// it, and the whole list is returned.
        /// </summary>
        public override IList<object> getLogicalObjects()
        {
            List<string> original = null;
            List<string> parsed = null;
            List<object> result = new List<object>();

            try
            {
                if (functionLibraryElements == null)
                {
                    functionLibraryElements = new List<FunctionLibraryElement>(); //To avoid repetitions
                }
                else
                {
                    functionLibraryElements.Clear();
                }
                if (compiler != null)
                {
                    ((IDisposable)compiler).Dispose();
                }
                compiler = librarieFactory.CreateLogicalLibraryCompiler();
                ILogicalUnit unit = librarieFactory.CreateUnit(Name, true);
                original = new List<string>();
                // With a null SourceCode the unit keeps whatever source it was created with.
                if (SourceCode != null)
                {
                    unit.SourceCode = LogicalLibraryCompiler.FixToPublicStatic(SourceCode, ref original);// Inserts public keywords in methods
                }
                compiler.Units.Add(unit);
                compiler.Name = Name;
                compiler.Path = Folder;

                parsed = (compiler as LogicalLibraryCompiler).ParseMethodsText();
                if (parsed != null)
                {
                    foreach (string text in parsed)
                    {
                        FunctionLibraryElement element = new FunctionLibraryElement();
                        //Look for function's name:
                        var str = text.Replace("public", "").Replace("static", "").Trim();
                        element.Signature = str;
                        if (!str.Contains("DllImport"))
                        {
                            // When '(' comes after the first space, the name is the text between
                            // them. Otherwise it is everything before '('.
                            if (str.Contains(" ") && str.IndexOf("(") > str.IndexOf(" "))
                            {
                                element.FunctionName = str.Substring(str.IndexOf(" "), (str.IndexOf("(") - str.IndexOf(" "))).Trim();
                            }
                            else
                            {
                                element.FunctionName = str.Substring(0, str.IndexOf("(")).Trim();
                            }
                            //Add to list: 
                            this.functionLibraryElements.Add(element);
                        }
                    }
                }
                #region To show in the outline depending on functions that are in the source code
                if (functionLibraryElements != null)
                {
                    foreach (FunctionLibraryElement item in functionLibraryElements)
                    {
                        result.Add(item);
                    }
                }
                #endregion
                return result;
            }
            catch (UserFunctionParseException)
            {

                // The result is filled only after parsing ends, so a parse error returns an empty
                // list.
                return result;
            }
            finally
            {
                if (parsed != null)
                {
                    parsed.Clear();
                    parsed = null;
                }
                if (original != null)
                {
                    original.Clear();
                    original = null;
                }
            }
           
           
        }
        public override string  getLogicalObjectDescription(object logicalObject)
        {
            FunctionLibraryElement logObject = logicalObject as FunctionLibraryElement;
            if (logObject != null)
            {
                return logObject.Signature;
            }
            return logicalObject.ToString();
        }

#if !LINUX
        public override BitmapImage getLogicalObjectIcon(object logicalObject)
        {
            // Every logical object gets the same library icon. The argument is not used.
            return WPFHelpers.Res.LoadBmpPackedImage("/FLib.ico", "FunctionLibrary");   //FunctionLibrary.Resources.FLib.ico
        }

        public override Uri getLogicalObjectIconUri(object logicalObject)
        {
            
            return WPFHelpers.Res.GetBmpPackedImageUri("/FLib.ico", "FunctionLibrary");         //FunctionLibrary.Resources.FLib.ico
        }
#endif

        /// <summary>
        /// Performs validation on source code.
        /// </summary>
        /// <param name="errors">List with the errors generated in the validation.</param>
        /// <param name="detailedValition">Whether a detailed validation is requested.</param>
        /// <returns>True if the code source is valid, false otherwise.</returns>
        public override bool Validate(ref List<MessageData> errors, bool detailedValition)
        {
            bool result = true;
            LogicalLibraryCompiler cloneCompiler;

            #region Byte Code Generation
            LogicalLibraryFactory llf = new LogicalLibraryFactory();
            cloneCompiler = (LogicalLibraryCompiler)llf.CreateLogicalLibraryCompiler();
            // Validation compiles into a fresh compiler that does not write a DLL.
            cloneCompiler.GenerateDll = false;
            List<IDocument> documentos = new List<IDocument>();
            documentos.Add(this);
            // A single document gives exactly one group, keyed by its Name.
            IList<IGrouping<string, IDocument>> documentGroups = documentos.GroupBy(oItem => oItem.Name, oItem => oItem).ToList();
            #endregion

            #region Reference Resolver
            // Every document of the editor, grouped by name, is passed as the catalog for
            // resolving references.
            IList<IGrouping<string,IDocument>> catalog = Editor.LoadAllDocuments().GroupBy(oItem => oItem.Name, oItem => oItem).ToList();
            #endregion

            // LogMessages is static. It is cleared so that errors holds only this run's messages.
            FunctionLibraryManager.LogMessages.Clear();
            if (documentGroups != null && documentGroups.Count > 0)
            {
                var parent = this;
                // Compile runs first, as an argument, and its result goes to Validate along with
                // the same compiler.
                result = FunctionLibraryManager.Validate(ref parent, documentGroups[0].ElementAt(0).Name, cloneCompiler, FunctionLibraryManager.Compile(ref parent, documentGroups[0], false, cloneCompiler), false, documentGroups[0].ElementAt(0).Name, catalog);
            }
            // Messages are added even when no group was built, in which case result stays true.
            errors.AddRange(FunctionLibraryManager.LogMessages);
            ((IDisposable)cloneCompiler).Dispose();

            return result;
        }

        /// <summary>
        /// Compiles the function libraries.
        /// </summary>
        /// <param name="isRuntime">Whether the build is done for the runtime.</param>
        /// <returns>Always true.</returns>
        public override bool BuildDll(bool isRuntime = false)
        {
            FunctionLibraryDocument parent = this;
            // docHashCode identifies this document during CompileAll and goes back to 0 once it
            // returns.
            FunctionLibraryManager.docHashCode = parent.GetHashCode();
            FunctionLibraryManager.CompileAll(ref parent, (FunctionLibraryEditor)Editor);
            FunctionLibraryManager.docHashCode = 0;
            // DocumentsCompiled is set only while the application is being validated.
            if (LogicalCompiler.ValidatingApplication) DocumentsCompiled = true;
            return true;
        }

        public override EditorReference GetEditorReference()
        {
            return new FunctionLibraryEditorReference("", FullNameDocument, 1, false);
        }

        public override List<MessageData> GetTagReferences(string searchEntry, bool isCaseSensitive, bool isMatchWholeWord, bool replace, string newName)
        {
            List<MessageData> list = new List<MessageData>();
            //Do NOT search in constants, go away
            if ((string.IsNullOrEmpty (searchEntry))|| searchEntry.Contains('@') || (searchEntry.Contains('.') && !searchEntry.Contains(FullNameDocument)))
            {
                return list;
            }
            SearchTags(searchEntry, "", list, GetEditorReference(), isCaseSensitive, isMatchWholeWord);

            return list;
        }

     
        public override void SearchTags(string searchEntry, string property, List<MessageData> list, EditorReference ed, bool isCaseSensitive, 
                                        bool isMatchWholeWord, int line = -1, int column = -1, int rowGroup = -1, int tableLine = -1,
                                        int tableColumn = -1, int Inline = -1, int TableCellInline = -1)
        {
            // Elements are loaded only when the list is missing or empty. If loading finds none,
            // there is nothing to search.
            if (functionLibraryElements == null || functionLibraryElements.Count == 0)
            {
                LoadFunctionLibraryElements();
                if (functionLibraryElements.Count == 0) return;
            }
            foreach (FunctionLibraryElement libraryElement in functionLibraryElements)
            {
                bool searchInAllSentence = true;
                string searchEntryCopy = searchEntry.ToLower();
                // A dotted entry is matched only by its function part, not by the document name.
                if (searchEntry.Contains('.'))
                {
                    searchInAllSentence = false;
                }
                if (searchInAllSentence)
                {
                    // Token [1] of the signature is the name after the return type. "INTEGER
                    // D.A2WORD(REAL)" gives "d.a2word(real)". The first hit adds one reference for
                    // the whole document and ends the search.
                    if (searchEntry.Trim().ToLower() == this.Name.ToLower() || SignatureNameToken(libraryElement.Signature).StartsWith(searchEntry.ToLower()))
                    {
                        list.Add(CreateTagReference(this.Name, new FunctionLibraryEditorReference(libraryElement.Signature)));
                        return;
                    }
                }
                else
                {
                    // Drops everything from '(' on and everything up to the first '.'.
                    // "Lib.Func(x)" becomes "func".
                    searchEntryCopy = searchEntryCopy.Trim();
                    if (searchEntryCopy.Contains('('))
                    {
                        searchEntryCopy = searchEntryCopy.Remove(searchEntryCopy.IndexOf('('));
                    }
                    if (searchEntryCopy.Contains('.'))
                    {
                        searchEntryCopy = searchEntryCopy.Substring(searchEntryCopy.IndexOf('.')+1);
                    }
                    if (SignatureNameToken(libraryElement.Signature).StartsWith(searchEntryCopy.ToLower()))
                    {
                        // Every matching element is added. There is no early return on this path.
                        list.Add(CreateTagReference(libraryElement.Signature, libraryElement.GetEditorReference()));
                    }

                }
            }

        }

        /// <summary>
        /// Returns the lower-case name token of a signature: the second word, or the first when
        /// there is no space.
        /// </summary>
        private static string SignatureNameToken(string signature)
        {
            string[] parts = signature.ToLower().Split(' ');
            return parts.Length > 1 ? parts[1] : parts[0];
        }

        private bool disposed = false;

        /// <summary>
        /// Frees resources in used by the document.
        /// </summary>
        /// <param name="disposing">
        /// True if the method is invoked from user code.
        /// False if the method is invoked from the finalizer.
        /// </param>
        protected override void Dispose(bool disposing)
        {
            // The guard makes repeated Dispose calls do nothing.
            if (!disposed)
            {
                if (disposing)
                {
                    sourceCode = null;

                    if (compiler != null)
                    {
                        ((IDisposable)compiler).Dispose();
                        compiler = null;
                    }

                    #region functionLibraryElements to delete, in a separate foreach loop
                    if (functionLibraryElements != null)
                    {
                        // Each element is disposed before the list is cleared and dropped.
                        for (int i = 0; i < functionLibraryElements.Count; i++)
                        {
                            functionLibraryElements[i].Dispose();
                            functionLibraryElements[i] = null;
                        }
                        functionLibraryElements.Clear();
                        functionLibraryElements = null;
                    }
                    #endregion
                }

                // The base cleanup runs once, after this document's own resources are released.
                base.Dispose(disposing);
                disposed = true;
            }
        }
       
    }
    
}
