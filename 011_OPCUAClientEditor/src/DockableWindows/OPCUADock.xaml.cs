/*
 * Hosts an OPC UA view inside a dockable panel and forwards editor commands, undo and redo,
 * document access and highlighting to it. CreateView builds the view from a document, adds it to
 * the grid and wires the view's Loaded and property-selection events back out through this dock's
 * own Loaded and Selected events. Several members return quietly while no view exists, but
 * MenuCommand, UndoCount, RedoCount, Highlight, LateHighlight and getPropertyForDoc use the view
 * directly, so CreateView must run first. Dispose detaches and disposes the view, then clears the
 * field.
 */
using AvalonDock;
using Editors;
using System;
using System.Windows;
using System.Windows.Input;

namespace OPCUAClientEditor.DockableWindows
{
    public partial class OPCUADock : AvalonDock.DockableContent, IView, ISelectable, IDisposable, ITagsGridDock
    {
        /// <summary>
        /// Set only by CreateView and cleared by Dispose, so it is null before creation and after
        /// disposal.
        /// </summary>
        private OPCUAView m_oOPCUAView = null;
        /// <summary>
        /// Lets Dispose(bool) do its work only on the first call.
        /// </summary>
        private bool m_bisDisposed = false;
        public delegate void GotFocusHandler(OPCUAView oView);
        /// <summary>
        /// Static, so handlers added through any dock hear focus changes from every dock. It is
        /// raised only by the parameterless OnSelected, and only when Selected has a handler.
        /// </summary>
        public static event GotFocusHandler GotFocusEvent = null;

        public OPCUADock()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Returns this dock, not the inner view, so callers keep treating the dock as the IView.
        /// </summary>
        public IView CreateView(OPCUADocument oDocument)
        {
            m_oOPCUAView = new OPCUAView(oDocument);
            m_oOPCUAView.Loaded += new System.EventHandler(OPCUADock_Loaded);
            gridOPCUA.Children.Add(m_oOPCUAView);
            m_oOPCUAView.SelectDocPropertiesEvent += new OPCUAView.SelectDocPropertiesHandler(m_oOPCUAView_SelectDocPropertiesEvent);

            return this;
        }

        /// <summary>
        /// Raises this dock's Loaded event with this dock as the sender, in place of the inner
        /// view.
        /// </summary>
        void OPCUADock_Loaded(object sender, EventArgs e)
        {
            OnLoaded(this, e);

        }

        /// <summary>
        /// Passes the original sender and mouse arguments straight on to Selected.
        /// </summary>
        void DockOPCUA_MouseDown(object sender, MouseButtonEventArgs e)
        {
            if (Selected != null)
                Selected(sender, e);
        }

        #region ISelectable Members

        public System.Windows.FrameworkElement Container
        {
            get
            {
                if (m_oOPCUAView == null)
                    return null;
                return m_oOPCUAView.Container;
            }
        }
        #endregion
        #region ITagsGridDock Members

        /// <summary>
        /// Makes sure tag data is up to date
        /// </summary>
        public void UpdateData()
        {
            if (m_oOPCUAView == null)
                return;

            m_oOPCUAView.UpdateData();
        }

        public void MenuCommand(string cmd)
        {
            // Save and SaveAs first flush pending tag data through UpdateData, then let the view
            // save, then raise Saved. Any other command goes straight to the view with no flush
            // and no event.
            switch (cmd)
            {
                case "Save":
                case "SaveAs":
                    {
                        UpdateData();
                        m_oOPCUAView.MenuCommand(cmd);
                        OnSaved();
                        break;
                    }
                default:
                    {
                        m_oOPCUAView.MenuCommand(cmd);
                        break;
                    }
            }
        }

        public int UndoCount
        {
            get { return m_oOPCUAView.UndoCount; }
        }

        public int RedoCount
        {
            get { return m_oOPCUAView.RedoCount; }
        }

        /// <summary>
        /// Gets the document that this view belongs to.
        /// </summary>
        public IDocument Document
        {
            get
            {
                // Reads the field once, so the null check and the property read use the same
                // reference.
                OPCUAView oView = m_oOPCUAView;
                if (oView == null)
                    return null;

                return oView.Document;
            }
            set
            {
                if (m_oOPCUAView == null)
                    return;
                m_oOPCUAView.Document = value;
            }
        }

        public void RenameOpenedTagsGrid()
        {
            if (m_oOPCUAView == null)
                return;

            m_oOPCUAView.RenameOpenedTagsGrid();
        }

        public void Undo()
        {
            if (m_oOPCUAView == null)
                return;
            m_oOPCUAView.Undo();
        }

        public void Redo()
        {
            if (m_oOPCUAView == null)
                return;
            m_oOPCUAView.Redo();
        }
        public void Highlight(Kernel.Messages.EditorReference reference)
        {
            // Gives the view logical focus within this dock before the referenced item is
            // highlighted.
            FocusManager.SetFocusedElement(this, m_oOPCUAView);
            m_oOPCUAView.Highlight(reference);
        }

        #endregion

        #region IView Members

        public event System.EventHandler Loaded = null;

        public void OnLoaded(object sender, System.EventArgs e)
        {
            if (Loaded != null)
                Loaded(sender, e);
        }

        /// <summary>
        // Expose some properties of the sub view
        /// </summary>
        public Kernel.Messages.EditorReference LateHighlight
        {
            get
            {
                return m_oOPCUAView.LateHighlight;
            }
            set
            {
                m_oOPCUAView.LateHighlight = value;
            }
        }
        #endregion
        #region IGridEditorDock Members

        public event EventHandler Saved = null;

        public event MouseButtonEventHandler Selected = null;

        public void OnSelected()
        {
            if (Selected != null)
            {
                // The sender is the document's property container and the arguments are null, so
                // Selected handlers must not rely on MouseButtonEventArgs here.
                Selected(getPropertyForDoc(), null);

                if (GotFocusEvent != null)
                    GotFocusEvent(m_oOPCUAView);
            }
        }

        public void OnSelected(BoolEventArgs e)
        {
            if (Selected != null)
            {
                Selected(getPropertyForDoc(), null);
                // Unlike the parameterless overload, this passes e on to the view and does not
                // raise GotFocusEvent.
                m_oOPCUAView.OnSelected(e);
            }
        }

        /// <summary>
        /// Selects  a certain object
        /// </summary>
        /// <param name="obj"></param>
        public void OnSelected(object obj)
        {
            // Sends the given object as the sender with null arguments, so handlers receive it as
            // the selected item.
            if (Selected != null)
                Selected(obj, null);
        }


        public void OnSaved()
        {
            if (Saved != null)
                Saved(this, new EventArgs());
        }

        public IPropertyContainer getPropertyForDoc()
        {
            return m_oOPCUAView.getPropertyForDoc();
        }

        #endregion

        /// <summary>
        /// Runs when the view raises SelectDocPropertiesEvent, and re-sends it as Selected with the
        /// document's property container and as GotFocusEvent.
        /// </summary>
        public void m_oOPCUAView_SelectDocPropertiesEvent()
        {
            OnSelected();
        }

        #region IDisposable Members

        protected override void Dispose(bool disposing)
        {
            // When disposing is true, the public Dispose runs first to release the view. The flag
            // is set after base disposal, so later calls do nothing.
            if (!m_bisDisposed)
            {
                if (disposing)
                    Dispose();
                base.Dispose(disposing);
                m_bisDisposed = true;
            }
        }

        public override void Dispose()
        {
            if (m_oOPCUAView != null)
            {
                // A new delegate for the same method compares equal, so this removes the handler
                // added in CreateView.
                this.m_oOPCUAView.Loaded -= new System.EventHandler(OPCUADock_Loaded);

                m_oOPCUAView.Dispose();
                // After this, the guarded members return without acting.
                m_oOPCUAView = null;
                base.Dispose(true);
            }
        }

        #endregion
    }


}
