/*
 * A dockable panel that hosts one TunView and passes the editor's view interface through to it.
 * CreateView builds the TunView for a document, adds it to the grid and hooks its Loaded and
 * property-selection events. Most other members use m_oTunView without a null check, so CreateView
 * must run before them. Menu commands, undo and redo, highlighting and document access all go to
 * the view; the save commands save the document first and then raise Saved. Dispose unhooks the
 * view's events, disposes the view and clears the field.
 */
using System;
using AvalonDock;
using Kernel;
using Editors;
using Memento;
using System.Windows.Input;
using Kernel.Messages;

namespace TunnelingEditor.DockableWindows
{
    /// <summary>
    /// Interaction logic for TunnelingDock.xaml
    /// </summary>
    public partial class TunnelingDock : DockableContent, IView,ISelectable
    {       
        /// <summary>
        /// This is the view
        /// </summary>
        private TunView m_oTunView = null;

        /// <summary>
        /// Set at the end of Dispose(bool) so that its body runs only once.
        /// </summary>
        private bool disposed;

        /// <summary>
        /// Constructor
        /// </summary>
        public TunnelingDock()
        {
            // Required to initialize variables
            InitializeComponent();
        }

        #region public methods
        /// <summary>
        /// This method returns a tunnel view window
        /// </summary>
        /// <param name="oDocument">The document</param>
        /// <returns>The view</returns>
        public IView CreateView(TunDocument oDocument)
        {
            // The new view becomes the target of every call this dock forwards.
            m_oTunView = new TunView(oDocument);
            m_oTunView.Loaded += new System.Windows.RoutedEventHandler(this.OnTunViewLoaded);
            gridTunneling.Children.Add(m_oTunView);
            m_oTunView.SelectDocPropertiesEvent += new TunView.SelectDocPropertiesHandler(m_oTunView_SelectDocPropertiesEvent);

            // Returns the dock rather than the TunView, so callers subscribe to the Selected,
            // Saved and Loaded events that this class raises.
            return this;
        }
        #endregion

        #region IView Members
        /// <summary>
        /// Raised with the mouse arguments from OnViewSelected. OnSelected also raises it, with the
        /// document's property container as sender and null arguments.
        /// </summary>
        public event System.Windows.Input.MouseButtonEventHandler Selected;
        public event EventHandler Saved;
        /// <summary>
        /// Raised through OnLoaded when the inner TunView's routed Loaded event fires.
        /// </summary>
        public event EventHandler Loaded;
        /// <summary>
        /// Get the FrameworkElement of the View
        /// </summary>
        public System.Windows.FrameworkElement Container
        {
            get { return m_oTunView.Container; }          
        }

        public void UpdateData()
        {                        
            System.Windows.Input.Keyboard.Focus(m_oTunView);                
        }

        /// <summary>
        /// Undo and Redo tell the view about the command and then call its Undo or Redo. Save,
        /// SaveAs and SaveAll save the document, then tell the view, then raise Saved. Any other
        /// string, for example "Copy", is only passed to m_oTunView.MenuCommand.
        /// </summary>
        public void MenuCommand(string cmd)
        {
            if (cmd == "Undo")
            {
                m_oTunView.MenuCommand(cmd);
                m_oTunView.Undo();
            }
            else if(cmd =="Redo")
            {
                m_oTunView.MenuCommand(cmd);
                m_oTunView.Redo();
            }
            else if(cmd == "Save")
            {
                // The save comes before the view hears the command and before Saved is raised, so
                // listeners see the document already saved.
                Document.Save();
                m_oTunView.MenuCommand(cmd);
                if (Saved != null)
                {
                    Saved(this, new EventArgs());
                }
            }
            else if(cmd == "SaveAs")
            {
                Document.SaveAs();                
                m_oTunView.MenuCommand(cmd);
                if (Saved != null)
                {
                    Saved(this, new EventArgs());
                }
            }
            else if(cmd == "SaveAll")
            {
                // SaveAll saves only this dock's document, the same way as Save.
                Document.Save();                
                m_oTunView.MenuCommand(cmd);
                if(Saved != null)
                {
                    Saved(this, new EventArgs());
                }
            }
            else
            {
                m_oTunView.MenuCommand(cmd);
            }
        }

        public int UndoCount
        {
            get
            {
                return m_oTunView.UndoCount;
            }
        }

        public int RedoCount
        {
            get
            {
                return m_oTunView.RedoCount;
            }
        }

        /// <summary>
        /// Get the doc
        /// </summary>
        public IDocument Document
        {
            get
            {
                // This getter is the only member that allows a missing view: it returns null
                // before CreateView has run and after Dispose.
                if (m_oTunView != null)
                    return m_oTunView.Document;

                return null;
            }
            set
            {
                m_oTunView.Document = value;
            }
        }

        /// <summary>
        /// this function update the tag From and tag To with the new name
        /// if the keyword p(Old Name) is a substring of those tags
        /// </summary>
        /// <param name="p">the old name</param>
        /// <param name="newName">the new name</param>
        public void updateFromTo(string p, string newName)
        {
            this.m_oTunView.updateFromTo(p, newName);
        }

        public void Undo()
        {
            this.m_oTunView.Undo();
        }

        public void Redo()
        {
            this.m_oTunView.Redo();
        }


        public void Highlight(EditorReference reference)
        {           
            // Moves focus to the view within this element's focus scope before the reference is
            // highlighted.
            System.Windows.Input.FocusManager.SetFocusedElement(this,m_oTunView);
            this.m_oTunView.Highlight(reference);

        }

        #endregion

        #region Private Methods
        /// <summary>
        /// Re-raises the inner view's routed Loaded event as this dock's Loaded, with the dock as
        /// sender.
        /// </summary>
        private void OnTunViewLoaded(object sender, System.Windows.RoutedEventArgs e)
        {
            OnLoaded(this, e);
        }

        /// <summary>
        /// Passes the sender and mouse arguments on unchanged.
        /// </summary>
        private void OnViewSelected(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            if (Selected != null)
            {
                Selected(sender, e);
            }
        }

        public void OnLoaded(object sender, EventArgs e)
        {
            if(Loaded != null)
            {
                Loaded(sender, e);
            }
        }
        #endregion

        #region IView Members


        public EditorReference LateHighlight
        {
            get
            {
                return this.m_oTunView.LateHighlight;
            }
            set
            {
                this.m_oTunView.LateHighlight = value;
            }
        }        

        #endregion

        #region ISelectable Members

        /// <summary>
        /// Listeners get the view's property container as sender and null arguments, so they can
        /// show the document's properties.
        /// </summary>
        public void OnSelected()
        {
            if (Selected != null)
            {
                Selected(getPropertyForDoc(),null);
            }
        }
        /// <summary>
        /// The BoolEventArgs value is ignored.
        /// </summary>
        public void OnSelected(BoolEventArgs e)
        {
            this.OnSelected();
        }
        #endregion

        public IPropertyContainer getPropertyForDoc()
        {
            return this.m_oTunView.getPropertyForDoc();
        }

        /// <summary>
        /// Handles the view's SelectDocPropertiesEvent. It is subscribed in CreateView and removed
        /// in Dispose.
        /// </summary>
        public void m_oTunView_SelectDocPropertiesEvent()
        {
            this.OnSelected();
        }

        #region IDisposable Members

        /// <summary>
        /// When disposing is true, the public Dispose runs first to release the view, then the base
        /// Dispose(disposing) runs. The flag then stops any repeat.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if(!disposed)
            {
                if (disposing)
                    Dispose();
                base.Dispose(disposing);
                disposed = true;
            }
        }
        /// <summary>
        /// Our custom dispose of the local objects
        /// </summary>
        public override void Dispose()
        {
            if (m_oTunView != null)
            {
                // Removing a newly built delegate works because delegates compare equal when their
                // target and method match.
                m_oTunView.Loaded -= new System.Windows.RoutedEventHandler(this.OnTunViewLoaded);
                m_oTunView.SelectDocPropertiesEvent -= new TunView.SelectDocPropertiesHandler(m_oTunView_SelectDocPropertiesEvent);
                m_oTunView.Dispose();

                // Clearing the field makes later Dispose calls skip this block and makes the
                // Document getter return null.
                m_oTunView = null;
            }

            base.Dispose(true);
        }

        #endregion
    }
}
