/*
 * Hosts an AvalonEdit text editor that shows and edits the C# source of a function library
 * document. The constructor loads the document's elements, subscribes to its property changes and
 * adds an entry for this view to FunctionLibraryManager.CompiledFunctions. It then fills the
 * editor from SourceCode, sets up brace folding and applies a highlighting definition read from an
 * embedded resource. When the project opts in, that definition also highlights every type name
 * found in the numeric DLL. Entered text is copied back into the document, the validation border
 * follows the document's error state, and a mouse press activates the enclosing dock window.
 */
using AvalonDock;
using ConfigSuite;
using ConfigSuite.ProjectSettings;
using Editors;
using FunctionLibrary.DockableWindows;
using ICSharpCode.AvalonEdit;
using ICSharpCode.AvalonEdit.CodeCompletion;
using ICSharpCode.AvalonEdit.Folding;
using ICSharpCode.AvalonEdit.Highlighting;
using ICSharpCode.AvalonEdit.Highlighting.Xshd;
using Kernel.Helpers;
using Kernel.Messages;
using Microsoft.CodeAnalysis;
using Microsoft.CodeAnalysis.CSharp;
using Microsoft.CodeAnalysis.Emit;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Loader;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Threading;
using System.Xml;
using Threading;
using WPFHelpers.Utils;

namespace FunctionLibrary
{
    public partial class FunctionLibraryView : Grid, IView, ISelectable, IDisposable, INotifyPropertyChanged
    {
        #region properties  
        /// <summary>
        /// The document whose SourceCode the editor shows; UpdateCodeOnImport swaps it for another
        /// one.
        /// </summary>
        private FunctionLibraryDocument document;
        #endregion properties

        #region global variables
        private CompletionWindow completionWindow;       
        private FoldingManager foldingManager;
        private AbstractFoldingStrategy foldingStrategy;
        private bool? dialogResult = null;
        /// <summary>
        /// Static, so one value is shared by every view instance.
        /// </summary>
        public static bool IsSavingUserFunction = false;
        private DispatcherTimer foldingTimer;
        public CancellationTokenSource cancellationTokenSource;
        private DispatcherTimer menuCommandTimer;
        private static UpdateValidatingProgressBarHandler progressBarUpdater;
        private int loadState = -1;
        private MouseButtonEventHandler mouseUpHandler;
        private PropertyChangedEventHandler propertyChanged;
        private EditorReference editorReference;
        private EventHandler changeHandler;
        private FunctionLibDocProperty docProperty;
        private bool isCodeSyncing;
        private bool isDisposed;
        private bool isDirty;
        #endregion global variables

        #region events
        public delegate void SelectDocPropertiesHandler();
        /// <summary>
        /// Raised with no arguments after a mouse press has activated and selected the parent dock
        /// window.
        /// </summary>
        public event SelectDocPropertiesHandler SelectDocPropertiesEvent;
        #endregion events

        public FunctionLibraryView(FunctionLibraryDocument document)
        {
            InitializeComponent();
            // Elements are loaded before the document is assigned and its SourceCode is read into
            // the editor below.
            document.LoadFunctionLibraryElements();

            Document = document;
            this.document.RegisterOnPropertyChanged(OnDocumentPropertyChanged);

            // The key is this view's hash code, giving one entry per view; the ContainsKey check
            // stops a second Add for a key that is already present.
            if (FunctionLibraryManager.CompiledFunctions.ContainsKey(GetHashCode()) != true)
                FunctionLibraryManager.CompiledFunctions.Add(GetHashCode(), new AwaitContinuation(null, true));

            textEditor.TextArea.PreviewKeyUp += OnEditorKeyDown;
            textEditor.TextArea.PreviewMouseUp += OnEditorMouseUp;

            // The text is loaded before folding is set up, so the first folding pass works on the
            // loaded source.
            textEditor.Text = this.document.SourceCode;

            this.foldingStrategy = new BraceFoldingStrategy();
            if (this.foldingStrategy != null)
            {
                // The folding manager is installed on the text area only when none exists yet, so
                // folds are computed against a single manager.
                if (this.foldingManager == null)
                    foldingManager = FoldingManager.Install(textEditor.TextArea);
                this.foldingStrategy.UpdateFoldings(this.foldingManager, textEditor.Document);
            }
            else if (this.foldingManager != null)
            {
                FoldingManager.Uninstall(this.foldingManager);
                this.foldingManager = null;
            }

            // Load xshd file from Assembly
            using (Stream s = typeof(FunctionLibraryView).Assembly.GetManifestResourceStream("FunctionLibrary.CustomHighlighting.xshd"))
            {
                if (s == null)
                    throw new InvalidOperationException("Could not find embedded resource");

                IHighlightingDefinition highlightingDefinition;
                using (XmlReader reader = new XmlTextReader(s))
                {
                    highlightingDefinition = HighlightingLoader.Load(reader, HighlightingManager.Instance);
                }

                // Registered with the global HighlightingManager under this name and the ".cool"
                // extension.
                HighlightingManager.Instance.RegisterHighlighting("Custom Highlighting", new string[] { ".cool" }, highlightingDefinition);

                // Each type name in the DLL becomes a whole-word alternative in one regex,
                // coloured like "class". For types Matrix and Vector, keywords builds to
                // "\bMatrix\b|\bVector\b|". The Substring call then drops the trailing bar, and
                // the result is wrapped as "(?:\bMatrix\b|\bVector\b)". With no types, Substring
                // is passed a length of -1 and throws.
                if (ProjectSettingsHandler.UseNumericDll)
                {
                    if (File.Exists(Paths.DotNumericsPath))
                    {
                        var assembly = Assembly.LoadFile(Paths.DotNumericsPath);

                        var highlightingRule = new HighlightingRule();
                        highlightingRule.Color = highlightingDefinition.GetNamedColor("class");

                        string keywords = "";
                        List<string> @namespaces = new List<string>();

                        foreach (Type type in assembly.GetTypes())
                        {
                            if (!@namespaces.Contains(type.Namespace))
                                @namespaces.Add(type.Namespace);

                            keywords = keywords + "\\b" + type.Name + "\\b|";
                        }

                        keywords = keywords.Substring(0, keywords.Length - 1);
                        keywords = "(?:" + keywords + ")";

                        highlightingRule.Regex = new Regex(keywords);
                        highlightingDefinition.MainRuleSet.Rules.Add(highlightingRule);
                    }
                }

                InitializeComponent();
                this.textEditor.SyntaxHighlighting = highlightingDefinition;

                // TextEntering goes to OnTextEntered, and TextEntered goes to OnTextEntered2,
                // which copies the editor text into the document.
                textEditor.TextArea.TextEntering += OnTextEntered;
                textEditor.TextArea.TextEntered += OnTextEntered2;
            }

            // Sets the initial border from the document's error state.
            UpdateValidationBorder(document.HasError);

            // Activate the dock window when the view is clicked.
            PreviewMouseDown += ActivateDockOnMouseDown;

            PopulateFunctionCombo(document);
        }

        /// <summary>
        /// Update the validation border according to the error state of the document.
        /// </summary>
        /// <param name="b"></param>
        private void UpdateValidationBorder(bool b)
        {
            // Passes !b, so the border shows as valid when the document has no error.
            void update()
            {
                Editors.Controls.Validation.TagsValidationRules.ValidateBorderScript(bValidationBorder, !b);
            }

            // Outside unit tests, the update runs synchronously on the auxiliary dispatcher when
            // one exists; otherwise it runs on the calling thread.
            if (UIHelper.AuxDispatcher != null && !ProjectSettingsHandler.IsUnitTest)
            {
                UIHelper.AuxDispatcher.Invoke(update);
                return;
            }

            update();
        }

        /// <summary>
        /// Update Document.
        /// </summary>
        /// <param name="oDocument"></param>
        public void UpdateCodeOnImport(FunctionLibraryDocument oDocument)
        {
            // The new document gets the same property-changed handler, and the editor's whole text
            // is replaced with its SourceCode.
            document = oDocument;
            document.RegisterOnPropertyChanged(OnDocumentPropertyChanged);
            textEditor.Document.Text = document.SourceCode;
        }

        /// <summary>
        /// Handler to update folding UI.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void UpdateFoldingsOnTick(object sender, EventArgs e)
        {
            // Recomputes folds for the current editor text using the manager installed in the
            // constructor.
            if (foldingStrategy != null)
                foldingStrategy.UpdateFoldings(foldingManager, textEditor.Document);
        }

        /// <summary>
        /// Update the document with the text of the editor.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnTextEntered2(object sender, TextCompositionEventArgs e)
        {
            // The full editor text is written back after each entered text composition, so
            // SourceCode follows typed input.
            document.SourceCode = textEditor.Text;
        }

        /// <summary>
        /// Set the document in focus
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ActivateDockOnMouseDown(object sender, MouseButtonEventArgs e)
        {
            // The view may sit directly inside a FunctionLibraryDock or inside a Grid that the
            // dock contains; any other parent leaves the handler with nothing to do.
            FunctionLibraryDock oParentWindow;
            if (Parent is Grid)
                oParentWindow = ((Grid)Parent).Parent as FunctionLibraryDock;
            else
                oParentWindow = Parent as FunctionLibraryDock;

            if (oParentWindow == null)
                return;

            // The dock is activated first and then selected as the current document in its
            // manager.
            oParentWindow.Activate();
            oParentWindow.Manager.SelectDocument(oParentWindow);

            // The event is only raised when at least one handler is attached.
            if (SelectDocPropertiesEvent == null)
                return;

            SelectDocPropertiesEvent();
        }
    }
}
