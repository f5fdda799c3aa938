/*
 * Hosts a VXLView inside a dockable pane and exposes it to the editor framework through IView and
 * related interfaces. CreateView must run first: it builds the view, subscribes to its Loaded and
 * SelectDocPropertiesEvent events, puts it in gridVXL, and hands back the dock itself. Most
 * members then forward calls to that view. The view's own events are re-raised as the dock's
 * Loaded and Selected events. Dispose removes those subscriptions and releases the view.
 */
using Editors;
using Kernel.Messages;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace VXLEditor.DockableWindows
{
    /// <summary>
    /// Interaction logic for VXLDock.xaml
    /// </summary>
    public partial class VXLDock : AvalonDock.DockableContent, IView, ISelectable, IDisposable, ITagsGridDock
    {
        public VXLDock()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Set only by CreateView and cleared by Dispose. Most members use it without a null check,
        /// so they need CreateView to have run.
        /// </summary>
        private VXLView m_oVXLView;


        /// <summary>
        /// Creates the internal document view
        /// </summary>
        /// <returns><see cref="Editors.IView"/> interface for upper usage</returns>
        public IView CreateView(VXLDocument oDocument)
        {
            // A second call replaces the field, but the earlier view stays in gridVXL and keeps
            // its subscriptions.
            m_oVXLView = new VXLView(oDocument);
            m_oVXLView.SelectDocPropertiesEvent += new VXLView.SelectDocPropertiesHandler(m_oVXLView_SelectDocPropertiesEvent);
            m_oVXLView.Loaded += new RoutedEventHandler(OnMainPageLoaded);
            gridVXL.Children.Add(m_oVXLView);
            // Returns the dock rather than the inner view, so callers use this wrapper's events
            // and save handling.
            return this;
        }

        private void OnMainPageLoaded(object sender, RoutedEventArgs e)
        {
            // Passes the dock, not the view, as sender, and passes the routed args through
            // unchanged.
            OnLoaded(this, e);
        }
        public event MouseButtonEventHandler Selected;
        /// <summary>
        /// Re-raises to Selected subscribers with the original sender and mouse args.
        /// </summary>
        private void OnViewPortChanged(object sender, MouseButtonEventArgs e)
        {
            if (Selected != null)
                Selected(sender, e);
        }

        /// <summary>
        /// IView property giving the editor&#8217;s container
        /// </summary>
        public FrameworkElement Container
        {
            get
            {
                return m_oVXLView.Container;
            }
        }

        public void UpdateData()
        {
            // Moving keyboard focus to the view lets the view take in any pending edits before a
            // save reads them.
            System.Windows.Input.Keyboard.Focus(m_oVXLView);
        }

        /// <summary>
        /// Sends a command inside the view
        /// </summary>
        public void MenuCommand(string cmd)
        {
            switch (cmd)
            {
                case "Save":
                case "SaveAs":
                    // Must be forwarded first so that the save process can access the properties of the Doc
                    UpdateData();
                    m_oVXLView.MenuCommand(cmd);
                    // Saved is raised only after the view's MenuCommand returns. It follows Save
                    // and SaveAs only, never other commands.
                    OnSaved();
                    break;
                default:
                    m_oVXLView.MenuCommand(cmd);
                    break;
            }
        }

        public int UndoCount { get { return m_oVXLView.UndoCount; } }
        public int RedoCount { get { return m_oVXLView.RedoCount; } }

        /// <summary>
        /// Represents the Document of the view&#8217;s content.
        /// </summary>
        public IDocument Document
        {
            get
            {
                // The null-conditional means this returns null before CreateView. The setter has
                // no such guard.
                return m_oVXLView?.Document;
            }
            set
            {
                this.m_oVXLView.Document = value;
            }
        }

        public void RenameOpenedTagsGrid()
        {
            m_oVXLView.RenameOpenedTagsGrid();
        }

        public void Undo()
        {
            m_oVXLView.Undo();
        }
        public void Redo()
        {
            m_oVXLView.Redo();
        }
        #region "Highlight"
        private EditorReference m_oReference;

        /// <summary>
        /// Only stores the reference. Nothing in this class applies it; Highlight takes its own
        /// argument.
        /// </summary>
        public EditorReference LateHighlight
        {
            get
            {
                return this.m_oReference;
            }
            set
            {
                this.m_oReference = value;
            }
        }

        /// <summary>
        /// Highlights the given reference (ie highlights and flashes the selected element)
        /// </summary>
        public void Highlight(EditorReference reference)
        {
            m_oVXLView.Highlight(reference);
            // Sets logical focus within this dock's focus scope so the highlighted view becomes
            // the focused element.
            FocusManager.SetFocusedElement(this, m_oVXLView);
        }
        #endregion

        /// <summary>
        /// Triggered when the view has been loaded
        /// </summary>
        public new event EventHandler Loaded;
        public void OnLoaded(object sender, EventArgs e)
        {
            if (Loaded != null)
                Loaded(sender, e);
        }

        /// <summary>
        /// Triggered after a save command was forwarded to the view
        /// </summary>
        public event EventHandler Saved;
        public void OnSaved()
        {
            if (Saved != null)
                Saved(this, new EventArgs());
        }

        public void OnSelected()
        {
            // Sends the document's property container as the sender with null event args, unlike
            // the mouse-driven path.
            if (Selected != null)
                Selected(getPropertyForDoc(), null);
        }
        /// <summary>
        /// The argument is ignored.
        /// </summary>
        public void OnSelected(BoolEventArgs e)
        {
            OnSelected();
        }

        public IPropertyContainer getPropertyForDoc()
        {
            return m_oVXLView.getPropertyForDoc();
        }

        public void m_oVXLView_SelectDocPropertiesEvent()
        {
            OnSelected();
        }

        private bool disposedValue = false; // To detect redundant calls

        protected override void Dispose(bool disposing)
        {
            if (!this.disposedValue)
            {
                if (disposing)
                {
                    // With disposing true, all cleanup goes through the public Dispose, which also
                    // calls base.Dispose(true).
                    Dispose();
                }
                else
                {
                    base.Dispose(disposing);
                }
                this.disposedValue = true;
            }
        }

        #region IDisposable Support
        public override void Dispose()
        {
            // Removing handlers with new delegate instances works because delegates compare equal
            // by target and method. The null check makes a second call skip this block.
            if (m_oVXLView != null)
            {
                m_oVXLView.Loaded -= new RoutedEventHandler(OnMainPageLoaded);
                m_oVXLView.SelectDocPropertiesEvent -= new VXLView.SelectDocPropertiesHandler(m_oVXLView_SelectDocPropertiesEvent);
                m_oVXLView.Dispose();
                m_oVXLView = null;
            }
            base.Dispose(true);
        }
        #endregion
    }

}
