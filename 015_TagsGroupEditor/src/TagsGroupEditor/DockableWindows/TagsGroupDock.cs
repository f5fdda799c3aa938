/*
 * Hosts a TagsGroupView inside a dockable pane and exposes it through the editor interfaces IView,
 * ISelectable and IDisposable. CreateView must be called first: it builds the view for a document,
 * puts it in the gridTagsGroup grid and re-raises the view's Loaded event as this pane's Loaded.
 * Undo, redo, highlighting, document access and menu commands are then passed to the view, and the
 * pane raises Saved and Selected for its listeners. Dispose releases the view and clears the
 * field, after which the null-checked members do nothing.
 */
using System;
using Editors;
using AvalonDock;
using TagsGroupEditor;
using Kernel.Messages;
using System.Windows.Input;
using TagsGroupEditor.DockableWindows;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

namespace TagsGroupEditor.DockableWindows
{
    /// <summary>
    /// Interaction logic for TagsGroupDock.xaml
    /// </summary>
    public partial class TagsGroupDock : DockableContent, IView, ISelectable, IDisposable
    {
        #region Fields
        private TagsGroupView _oContent;
        #endregion

        #region Constructors
        public TagsGroupDock()
        {
            InitializeComponent();
        }
        #endregion

        #region Properties
        /// <summary>
        /// Returns the dock rather than the view, so callers reach the view only through the pane's
        /// members.
        /// </summary>
        public IView CreateView(TagsGroupDocument oDocument)
        {
            _oContent = new TagsGroupView(oDocument);
            gridTagsGroup.Children.Add(_oContent);
            // The sender is replaced with this, so subscribers see the pane rather than the inner
            // view.
            _oContent.Loaded += (sender, args) => OnLoaded(this, args);
            return this;
        }

        public FrameworkElement Container
        {
            get
            {
                return _oContent.Container;
            }
        }

        #endregion

        #region Public methods
        public void UpdateData()
        {
            Keyboard.Focus(_oContent);
        }
        public void MenuCommand(string cmd)
        {
            // The field is read once into a local so the null check and the call use the same
            // reference; Undo, Redo, Highlight and several getters below do the same.
            TagsGroupView oContent = _oContent;
            if (oContent != null)
                oContent.MenuCommand(cmd);
            // Saved is raised once the view has written the document.
            EventHandler saved = Saved;
            // Only the three save commands raise Saved, after the view has handled them; a command
            // such as "Undo" is forwarded but raises nothing.
            if (saved != null && (cmd == "Save" || cmd == "SaveAs" || cmd == "SaveAll"))
                saved(this, new EventArgs());
        }
        #endregion

        #region Event Handlers

        private void OnViewSelected(object sender, MouseButtonEventArgs e)
        {
            // Copying the handler first keeps the null test and the call on the same delegate
            // list.
            MouseButtonEventHandler selected = Selected;
            if (selected != null)
                selected(sender, e);
        }

        private void DockTagsGroup_PreviewKeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {
            if (_oContent == null)
                return;
            // Modifiers must equal Control exactly, so Ctrl+Shift+V falls through unhandled;
            // setting Handled stops the key from being routed on to child controls.
            if (Keyboard.Modifiers == ModifierKeys.Control && e.Key == Key.V)
            {
                _oContent.Paste();
                e.Handled = true;
            }
            else if (Keyboard.Modifiers == ModifierKeys.Control && e.Key == Key.A)
            {
                _oContent.SelectAll();
                _oContent.FocusOnGrid();
                e.Handled = true;
            }
        }

        #endregion

        #region Implementation of IView

        public void Undo()
        {
            TagsGroupView oContent = _oContent;
            if (oContent == null)
                return;
            oContent.Undo();
        }
        public void Redo()
        {
            TagsGroupView oContent = _oContent;
            if (oContent == null)
                return;
            oContent.Redo();
        }
        public void Highlight(Kernel.Messages.EditorReference reference)
        {
            TagsGroupView oContent = _oContent;
            if (oContent == null)
                return;
            oContent.Highlight(reference);
        }
        public int UndoCount
        {
            get
            {
                return _oContent.UndoCount;
            }
        }
        public int RedoCount
        {
            get
            {
                return _oContent.RedoCount;
            }
        }
        public IDocument Document
        {
            get
            {
                TagsGroupView oContent = _oContent;
                return oContent == null ? (IDocument)null : oContent.Document;
            }
            set
            {
                _oContent.Document = value;
            }
        }

        public EditorReference LateHighlight
        {
            get
            {
                TagsGroupView oContent = _oContent;
                return oContent == null ? (EditorReference)null : oContent.LateHighlight;
            }
            set
            {
                _oContent.LateHighlight = value;
            }
        }

        public event EventHandler Saved;
        public event MouseButtonEventHandler Selected;
        public event EventHandler Loaded;
        public void OnLoaded(object sender, EventArgs e)
        {
            EventHandler loaded = Loaded;
            if (loaded == null)
                return;
            loaded(sender, e);
        }

        public void OnSelected()
        {
            MouseButtonEventHandler selected = Selected;
            if (selected != null)
                selected(getPropertyForDoc(), null);
        }

        /// <summary>
        /// The BoolEventArgs value is ignored; this overload acts like the parameterless one.
        /// </summary>
        public void OnSelected(BoolEventArgs e)
        {
            OnSelected();
        }
        #endregion

        #region Disposable Implementation

        bool _isDisposed = false;
        public IPropertyContainer getPropertyForDoc()
        {
            return _oContent.getPropertyForDoc();
        }

        /// <summary>
        /// The flag turns repeated calls to this overload into no-ops. With disposing true it goes
        /// through the public Dispose, which disposes the view before base.Dispose(true); with
        /// false only the base runs.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (!_isDisposed)
            {
                if (disposing)
                    Dispose();
                else
                    base.Dispose(disposing);
                _isDisposed = true;
            }
        }

        public override void Dispose()
        {
            // Clearing the field makes a second call skip the view and turns the null-checked
            // members into no-ops.
            if (_oContent != null)
            {
                _oContent.Dispose();
                _oContent = null;
            }

            base.Dispose(true);
        }
        #endregion
    }
}
