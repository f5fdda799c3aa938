/*
 * Hosts one DBView inside a dockable pane and forwards editor commands, undo and redo,
 * highlighting and document access to it. CreateView must run first: it builds the view for a
 * document, adds it to the grid, and subscribes to the view's Loaded and property-selection
 * events, which come back out as this dock's Loaded and Selected events. Save and SaveAs move
 * keyboard focus into the view before running and raise Saved afterwards. Dispose unhooks both
 * subscriptions, disposes the view and clears the field, so members that read the view without a
 * null check need CreateView first and throw after Dispose.
 */
using System;
using AvalonDock;
using System.Windows.Controls;
using Editors;
using Kernel.Messages;
using Kernel;
using System.Windows;
using System.Windows.Input;

namespace DatabaseEditor.DockableWindows
{
    public partial class DatabaseDock : DockableContent, IView, Editors.ISelectable, IDisposable, ITagsGridDock
    {
        /// <summary>
        /// The only hosted view; it is null before CreateView and again after Dispose.
        /// </summary>
        private DBView m_oDBView;

        public new delegate void GotFocusHandler(DBView view);
        /// <summary>
        /// Static, so one subscriber list is shared by every dock instance; each raise carries the
        /// view of the dock that was selected.
        /// </summary>
        public static event GotFocusHandler GotFocusEvent;
        public event MouseButtonEventHandler Selected;
        /// <summary>
        /// Hides the inherited Loaded event; it is raised through OnLoaded when the inner view has
        /// loaded.
        /// </summary>
        public new event EventHandler Loaded;
        public new event EventHandler Saved;

        /// <summary>
        /// Constructor
        /// </summary>
        public DatabaseDock()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Returns the dock itself as the IView, so callers work through the dock, which forwards
        /// to the view.
        /// </summary>
        public IView CreateView(DBDocument oDocument)
        {
            m_oDBView = new DBView(oDocument);
            m_oDBView.SelectDocPropertiesEvent += new DBView.SelectDocPropertiesHandler(m_oDBView_SelectDocPropertiesEvent);

            gridDatabase.Children.Add(m_oDBView);
            m_oDBView.Loaded += OnViewLoaded;

            return this;
        }

        public void UpdateView()
        {
            if (m_oDBView != null)
            {
                m_oDBView.UpdateConnectionItems();
            }
        }

        void OnViewLoaded(object sender, RoutedEventArgs e)
        {
            // Passes the dock as sender rather than the view, so Loaded subscribers receive the
            // dock.
            OnLoaded(this, e);
        }

        public FrameworkElement Container
        {
            get
            {
                return m_oDBView.Container;
            }
        }

        #region IView Members

        public void UpdateData()
        {
            if (m_oDBView != null)
            {
                // Moving keyboard focus into the view is all this does; Save and SaveAs call it
                // before running the command.
                Keyboard.Focus(m_oDBView);
            }
        }

        public void MenuCommand(string cmd)
        {
            switch (cmd)
            {
                // Save and SaveAs share one path: focus, run in the view, then raise Saved. Any
                // other command goes straight to the view and raises nothing.
                case "Save":
                    UpdateData();
                    m_oDBView.MenuCommand(cmd);
                    OnSaved();
                    return;
                case "SaveAs":
                    UpdateData();
                    m_oDBView.MenuCommand(cmd);
                    OnSaved();
                    return;
                default:
                    m_oDBView.MenuCommand(cmd);
                    break;
            }
        }

        public int UndoCount
        {
            get
            {
                return m_oDBView.UndoCount;
            }
        }

        public int RedoCount
        {
            get
            {
                return m_oDBView.RedoCount;
            }
        }

        public IDocument Document
        {
            get
            {
                // With no view, the getter returns null and the setter discards the value.
                return m_oDBView == null ? null : m_oDBView.Document;
            }
            set
            {
                if (m_oDBView != null)
                {
                    m_oDBView.Document = value;
                }
            }
        }

        #endregion

        #region ISelectable Members

        /// <summary>
        /// Called when this instance is selected.
        /// </summary>
        public void OnSelected()
        {
            // GotFocusEvent is nested inside this check, so it fires only while Selected has a
            // subscriber. Selected's sender is the view's property container, not the dock, and
            // its args are null.
            if (Selected != null)
            {
                //Make the command pane show the correct stuff
                Selected(this.getPropertyForDoc(), null);

                if (GotFocusEvent != null)
                {
                    GotFocusEvent(m_oDBView);
                }
            }
        }

        #endregion

        #region ITagsGridDock Members

        public void RenameOpenedTagsGrid()
        {
            if (m_oDBView != null)
                m_oDBView.RenameOpenedTagsGrid();
        }

        #endregion

        #region IView Members


        public void Undo()
        {
            if (m_oDBView != null)
                m_oDBView.Undo();
        }

        public void Redo()
        {
            if (m_oDBView != null)
                m_oDBView.Redo();
        }

        #endregion

        #region IView Members


        public void Highlight(EditorReference reference)
        {
            // Gives the view logical focus within this dock's focus scope before it highlights the
            // reference.
            System.Windows.Input.FocusManager.SetFocusedElement(this, m_oDBView);
            m_oDBView.Highlight(reference);
        }

        #endregion

        #region ILateHighlight Members

        public EditorReference LateHighlight
        {
            get
            {
                return m_oDBView.LateHighlight;
            }
            set
            {
                m_oDBView.LateHighlight = value;
            }
        }

        #endregion

        #region ISaveLoadEvents Members

        #region Event Dispatchers

        public void OnLoaded(object sender, EventArgs e)
        {
            if (Loaded != null)
            {
                Loaded(sender, e);
            }
        }

        /// <summary>
        /// When Selected has subscribers, it is raised here and again inside OnSelected(), so each
        /// call to this overload notifies them twice.
        /// </summary>
        public void OnSelected(Editors.BoolEventArgs e)
        {
            if (Selected != null)
            {
                //Make the command pane show the correct stuff
                Selected(this.getPropertyForDoc(), null);
            }

            OnSelected();
        }

        public void OnSaved()
        {
            if (Saved != null)
            {
                Saved(this, new EventArgs());
            }
        }

        #endregion

        #endregion

        #region ISelectable Members


        public IPropertyContainer getPropertyForDoc()
        {
            return m_oDBView.getPropertyForDoc();
        }

        /// <summary>
        /// Turns the view's property-selection event into this dock's selection notifications.
        /// </summary>
        public void m_oDBView_SelectDocPropertiesEvent()
        {
            this.OnSelected();
        }

        #endregion

        /// <summary>
        /// With disposing true, this delegates to the public Dispose, which releases the view and
        /// calls base.Dispose(true). With false, only the base runs. The flag makes any later call
        /// return at once.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposed) return;

            if (disposing)
            {
                this.Dispose();
            }
            else
            {
                base.Dispose(disposing);
            }
            disposed = true;
        }

        bool disposed = false;
        public override void Dispose()
        {
            if (m_oDBView != null)
            {
                // Handlers are removed before the view is disposed, so the released view keeps no
                // delegates that point back to this dock.
                this.m_oDBView.Loaded -= OnViewLoaded;
                this.m_oDBView.SelectDocPropertiesEvent -= m_oDBView_SelectDocPropertiesEvent;

                m_oDBView.Dispose();
                m_oDBView = null;
            }
            base.Dispose(true);
        }
    }
}
