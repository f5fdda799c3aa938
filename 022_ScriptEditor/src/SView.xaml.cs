using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using AvalonDock;
using ConfigSuite.Internationalization;
using Editors;
using Kernel.Messages;
using ScriptEditor.DockableWindows;

namespace ScriptEditor
{
    /// <summary>
    /// The view of a service script (SDocument) in its ScriptDock: a code editor of the script's Logic above which the
    /// document's validation result is shown. The first commit has the dock but no view; this one follows the other
    /// editors' views (FunctionLibraryView, ZentaDexView) with the members ScriptDock uses.
    /// </summary>
    public partial class SView : Grid, IView, ISelectable, IDisposable
    {
        public delegate void SelectDocPropertiesHandler();

        private SDocument document;
        private GenericDocProperty docProperty;
        private bool disposed;

        public event SelectDocPropertiesHandler SelectDocPropertiesEvent;
        public event MouseButtonEventHandler Selected;
        public event EventHandler Saved;

        public SView(SDocument document)
        {
            InitializeComponent();
            Document = document;
            textEditor.Text = this.document.Logic ?? "";
            PreviewMouseDown += OnPreviewMouseDown;
            UpdateValidationResult();
        }

        /// <summary>
        /// True while the view shows that the script does not compile (ScriptDock keeps the document's HasError
        /// equal to it).
        /// </summary>
        public bool HasErrorMsg
        {
            get { return !string.IsNullOrEmpty(txtValidationResult.Text); }
        }

        public IDocument Document
        {
            get { return document; }
            set { document = value as SDocument; }
        }

        public FrameworkElement Container
        {
            get { return this; }
        }

        /// <summary>
        /// A reference to highlight once the editor has its text (set by the host before the view is shown).
        /// </summary>
        public EditorReference LateHighlight { get; set; }

        public int UndoCount
        {
            get { return textEditor.CanUndo ? 1 : 0; }
        }

        public int RedoCount
        {
            get { return textEditor.CanRedo ? 1 : 0; }
        }

        public void UpdateData()
        {
            Keyboard.Focus(this);
        }

        public void MenuCommand(string cmd)
        {
            switch (cmd)
            {
                case "Save":
                case "SaveAll":
                    StoreLogic();
                    document.Save();
                    UpdateValidationResult();
                    Saved?.Invoke(this, EventArgs.Empty);
                    break;
                case "SaveAs":
                    StoreLogic();
                    document.SaveAs();
                    UpdateValidationResult();
                    Saved?.Invoke(this, EventArgs.Empty);
                    break;
                case "Undo":
                    Undo();
                    break;
                case "Redo":
                    Redo();
                    break;
            }
        }

        public void Undo()
        {
            textEditor.Undo();
        }

        public void Redo()
        {
            textEditor.Redo();
        }

        /// <summary>
        /// Selects the line, column and length of a script reference (a compile message of the script).
        /// </summary>
        public void Highlight(EditorReference reference)
        {
            ScriptEditorReference script = reference as ScriptEditorReference;
            if (script == null || script.Line <= 0)
                return;
            var lines = textEditor.Document.Lines;
            if (script.Line > lines.Count)
                return;
            var line = lines[script.Line - 1];
            int start = line.Offset + Math.Max(0, script.Column - 1);
            textEditor.Select(start, Math.Max(0, script.Length));
            textEditor.ScrollToLine(script.Line);
        }

        public IPropertyContainer getPropertyForDoc()
        {
            if (docProperty == null)
                docProperty = new GenericDocProperty(document);
            return docProperty;
        }

        /// <summary>
        /// The edited text goes into the document when the editor loses the focus (and before a save).
        /// </summary>
        private void OnEditorLostFocus(object sender, RoutedEventArgs e)
        {
            StoreLogic();
        }

        private void StoreLogic()
        {
            if (document == null || string.Equals(document.Logic ?? "", textEditor.Text))
                return;
            document.Logic = textEditor.Text;
            document.IsDirty = true;
        }

        private void UpdateValidationResult()
        {
            txtValidationResult.Text = document != null && document.ValidationResult == false ? StringTable.Script_Wrong : "";
        }

        /// <summary>
        /// A click in the view activates its dock and shows the document's properties.
        /// </summary>
        private void OnPreviewMouseDown(object sender, MouseButtonEventArgs e)
        {
            ScriptDock dock = (Parent is Grid ? ((Grid)Parent).Parent : Parent) as ScriptDock;
            if (dock == null)
                return;
            dock.Activate();
            if (dock.Manager != null)
                dock.Manager.SelectDocument(dock);
            SelectDocPropertiesEvent?.Invoke();
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            if (disposed)
                return;
            if (disposing)
            {
                PreviewMouseDown -= OnPreviewMouseDown;
                document = null;
            }
            disposed = true;
        }
    }
}
