/*
 * A dockable pane that hosts a ZentaDexView and forwards the editor interface calls to it.
 * CreateView must run first: it builds the view for a document, adds it to the gridSVFuncLib grid
 * and subscribes to the view's Loaded, Selected and SelectDocPropertiesEvent events, which the
 * pane raises again as its own events. Most members dereference the view field, so they need
 * CreateView before them and no Dispose after them. Disposal unhooks the handlers, disposes the
 * view and clears the field, and the disposed flag keeps the base disposal to a single run.
 */
using Editors;
using Kernel.Messages;
using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Windows;
using System.Windows.Input;
using System.Windows.Markup;

namespace ZentaDex.DockableWindows
{
    /// <summary>Interaction logic for ZentaDexDock.xaml</summary>
    public partial class ZentaDexDock : AvalonDock.DockableContent, IView, ISelectable, IDisposable, IComponentConnector
    {
        /// <summary>
        /// Set only by CreateView and cleared by Dispose; while it is null, every member that
        /// dereferences it throws a NullReferenceException.
        /// </summary>
        private ZentaDexView view;

        /// <summary>
        /// Keeps base.Dispose from running more than once across Dispose() and Dispose(bool).
        /// </summary>
        private bool disposed;

        /// <summary>
        /// Static, so subscribers hear from every ZentaDexDock instance; only the parameterless
        /// OnSelected raises it, passing the view.
        /// </summary>
        public static event GotFocusHandler GotFocusEvent;

        public ZentaDexDock()
            : base()
        {
            this.InitializeComponent();
        }

        #region IView Members

        /// <summary>
        /// Returns this pane rather than the new view, so callers keep working with the dock as the
        /// IView.
        /// </summary>
        public IView CreateView(ZentaDexDocument oDocument)
        {
            this.view = new ZentaDexView(oDocument);
            this.gridSVFuncLib.Children.Add(this.view);
            this.view.Loaded += this.view_Loaded;
            this.view.Selected += new MouseButtonEventHandler(this.view_Selected);
            this.view.SelectDocPropertiesEvent += new ZentaDexView.SelectDocPropertiesHandler(this.view_SelectDocProperties);

            return this;
        }

        private void view_Selected(object sender, MouseButtonEventArgs e)
        {
            // Passes the view, the event sender, as the selected object and drops the mouse
            // arguments.
            this.OnSelected(sender);
        }

        private void view_SelectDocProperties()
        {
            // Maps a document-properties request to the overload that sends the document's
            // property container and may raise GotFocusEvent.
            this.OnSelected();
        }
        private void view_Loaded(object sender, EventArgs e)
        {
            // Raises the event again with this pane as sender instead of the view.
            this.OnLoaded(this, e);
        }

        #endregion

        #region IView Members

        public FrameworkElement Container
        {
            get { return this; }
        }

        public void UpdateData()
        {
            this.view.UpdateData();
        }

        public void MenuCommand(string cmd)
        {
            this.view.MenuCommand(cmd);
        }

        /// <summary>
        /// Fixed at -1 rather than read from the view, although Undo and Redo forward to it.
        /// </summary>
        public int UndoCount
        {
            get { return -1; }
        }

        public int RedoCount
        {
            get { return -1; }
        }

        public IDocument Document
        {
            // The getter returns null when no view exists; the setter does no such check.
            get { return this.view == null ? null : this.view.Document; }
            set
            {
                this.view.Document = value;
            }
        }

        public void Undo()
        {
            this.view.Undo();
        }

        public void Redo()
        {
            this.view.Redo();
        }

        public void Highlight(EditorReference reference)
        {
            this.view.Highlight(reference);
        }

        #endregion

        #region IView Members
        /// <summary>
        /// Hides the inherited FrameworkElement Loaded event; view_Loaded raises it through
        /// OnLoaded.
        /// </summary>
        public new event EventHandler Loaded;

        public void OnLoaded(object sender, EventArgs e)
        {
            if (this.Loaded != null)
            {
                this.Loaded(sender, e);
            }
        }

        public EditorReference LateHighlight { get { return this.view.LateHighlight; } set { this.view.LateHighlight = value; } }

        public event EventHandler Saved;

        /// <summary>
        /// GotFocusEvent fires only when Selected has subscribers, because it sits inside that
        /// check.
        /// </summary>
        public void OnSelected()
        {
            if (this.Selected != null)
            {
                this.Selected(this.getPropertyForDoc(), null);
                if (GotFocusEvent != null)
                {
                    GotFocusEvent(this.view);
                }
            }
        }
        /// <summary>
        /// Unlike the parameterless overload, it forwards e to the view even when Selected has no
        /// subscribers, and it never raises GotFocusEvent.
        /// </summary>
        public void OnSelected(BoolEventArgs e)
        {
            if (this.Selected != null)
            {
                this.Selected(this.getPropertyForDoc(), null);
            }
            this.view.OnSelected(e);
        }

        #endregion
        #region ISelectable Members

        public event MouseButtonEventHandler Selected;

        public void OnSelected(object obj)
        {
            if (this.Selected != null)
            {
                this.Selected(obj, null);
            }
        }

        public void OnSaved()
        {
            if (this.Saved != null)
            {
                this.Saved(this, new EventArgs());
            }
        }

        public IPropertyContainer getPropertyForDoc() => this.view.getPropertyForDoc();

        #endregion

        /// <summary>
        /// When disposing is true, it hands off to the public Dispose, which tears down the view
        /// and disposes the base; otherwise it disposes only the base and sets the flag.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (!this.disposed)
            {
                if (disposing)
                {
                    this.Dispose();
                    return;
                }

                base.Dispose(disposing);
                this.disposed = true;
            }
        }

        #region IDisposable Members
        /// <summary>
        /// Repeated calls do nothing further: view teardown is skipped once the view is null, and
        /// base disposal is skipped once disposed is set.
        /// </summary>
        public override void Dispose()
        {
            if (this.view != null)
            {
                this.view.Loaded -= this.view_Loaded;
                // A new delegate for the same target and method compares equal, so this removes
                // the handler that CreateView added.
                this.view.SelectDocPropertiesEvent -= new ZentaDexView.SelectDocPropertiesHandler(this.view_SelectDocProperties);
                this.view.Selected -= new MouseButtonEventHandler(this.view_Selected);
                this.view.Dispose();
                this.view = null;
            }

            if (!this.disposed)
            {
                base.Dispose(true);
                this.disposed = true;
            }
        }

        #endregion

        public delegate void GotFocusHandler(object sender);
    }
}
