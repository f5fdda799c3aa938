/*
 * A dockable panel that hosts one OPCDAView, built by CreateView, and hands menu commands,
 * undo/redo, highlighting, renaming and document access on to it. It turns the view's Loaded and
 * document-properties events into its own Loaded and Selected events, and it raises Saved after a
 * Save or SaveAs command. The custom event accessors update their backing delegates with a
 * compare-and-swap loop. CreateView must run before members that use the view, and Dispose unhooks
 * the view's handlers, disposes the view and clears the reference.
 */
using Editors;
using OPCDAClientEditor;
using OPCDAClientEditor.DockableWindows;
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Threading;
using AvalonDock;
using Editors.Dialogs;
using Kernel.Messages;
using Kernel;
using System.Threading;
namespace OPCDAClientEditor.DockableWindows
{
    /// <summary>
    /// Interaction logic for OPCDock.xaml
    /// </summary>
    public partial class OPCDock : DockableContent, IView, ISelectable, IDisposable, ITagsGridDock
    {

        /// <summary>
        /// The hosted view. It is null until CreateView runs and null again after Dispose. Only the
        /// Document getter and Dispose check it for null; every other member that uses it assumes
        /// CreateView has already run.
        /// </summary>
        OPCDAView  m_oOPCDAView;

        public delegate void GotFocusHandler(OPCDAView oView);
        /// <summary>
        /// A static event shared by every OPCDock instance. OnSelected passes the raising dock's
        /// view, so one subscriber can tell which view was selected.
        /// </summary>
        public static event GotFocusHandler GotFocusEvent;

        
        public OPCDock()
        {
            InitializeComponent();
            
        }

        /// <summary>
        /// Adds the view to gridOPCDA and wires its properties-selection and Loaded events to this
        /// dock. It returns the dock itself as the IView, so callers go through the members below.
        /// </summary>
        public IView CreateView(OPCDADocument oDocument)
        {
            m_oOPCDAView = new OPCDAView(oDocument);
            m_oOPCDAView.SelectDocPropertiesEvent += new OPCDAView.SelectDocPropertiesHandler(
                m_oOPCDAView_SelectDocPropertiesEvent);
            m_oOPCDAView.Loaded += new RoutedEventHandler(MOPCDAViewMDIView_Loaded);
            gridOPCDA.Children.Add(m_oOPCDAView);
           
            return this;
           
        }
        /// <summary>
        /// Raises this dock's Loaded event when the view's WPF Loaded fires, with the dock as
        /// sender instead of the view.
        /// </summary>
        void MOPCDAViewMDIView_Loaded(object sender, RoutedEventArgs e)
        {
            this.OnLoaded(this, e);
        }
        public FrameworkElement Container
        {
            get
            {
                return m_oOPCDAView.Container;
            }
        }

        public void UpdateData()
        {
            Keyboard.Focus(m_oOPCDAView);
        }
        
        public void MenuCommand(string cmd)
        {
            // For Save and SaveAs, focus returns to the view before the view handles the command,
            // and Saved handlers run once it has written the document.
            bool save = cmd == "SaveAs" || cmd == "Save";
            if (save)
                UpdateData();
            m_oOPCDAView.MenuCommand(cmd);
            // OnSaved runs only after the view's MenuCommand returns, so Saved is not raised if
            // that call throws.
            if (save)
                OnSaved();
        }

        public int UndoCount
        {
            get
            {
                return m_oOPCDAView.UndoCount;
            }
        }

        public int RedoCount
        {
            get
            {
                return m_oOPCDAView.RedoCount;
            }
        }

        public IDocument Document
        {
            get
            {
                // The field is copied to a local, so the null check and the read use the same
                // reference. The getter returns null before CreateView and after Dispose, while
                // the setter has no such check.
                OPCDAView oOPCDAView = m_oOPCDAView;
                if(oOPCDAView != null)
                {
                    return oOPCDAView.Document;
                }
                return null;
            }

            set
            {
                m_oOPCDAView.Document = value;
            }
        }

        /// <summary>
        /// The backing delegate for Selected; null means no subscribers.
        /// </summary>
        private event System.Windows.Input.MouseButtonEventHandler m_oSelected = null;

        public event System.Windows.Input.MouseButtonEventHandler Selected
        {
            // The handler is added without a lock. The loop combines the handler with the delegate
            // it read, and CompareExchange stores the result only if the field still holds that
            // value. Otherwise CompareExchange returns the newer delegate and the loop retries
            // with it. For example, with A stored and two threads adding B and C, one swap stores
            // A+B, the other sees A+B instead of A and retries to store A+B+C.
            add { System.Windows.Input.MouseButtonEventHandler oSelected; System.Windows.Input.MouseButtonEventHandler oComparer; 
                oSelected = m_oSelected;
                do {
                    oComparer = oSelected;
                    oSelected = System.Threading.Interlocked.CompareExchange<System.Windows.Input.MouseButtonEventHandler>(ref m_oSelected, (System.Windows.Input.MouseButtonEventHandler)System.Delegate.Combine(oSelected, value), oComparer);
                } while (oSelected != oComparer);
            }

            // Uses the same loop with Delegate.Remove. Removing a handler that is not in the list
            // leaves the delegate unchanged, so the first exchange succeeds and the loop ends.
            remove { System.Windows.Input.MouseButtonEventHandler oSelected; System.Windows.Input.MouseButtonEventHandler oComparer; 
                oSelected = m_oSelected;
                do {
                    oComparer = oSelected;
                    oSelected = System.Threading.Interlocked.CompareExchange<System.Windows.Input.MouseButtonEventHandler>(ref m_oSelected, (System.Windows.Input.MouseButtonEventHandler)System.Delegate.Remove(oSelected, value), oComparer);
                } while (oSelected != oComparer);
            }

        }
        public void RenameOpenedTagsGrid()
        {
            m_oOPCDAView.RenameOpenedTagsGrid();
        }

       
        public void Undo()
        {
            m_oOPCDAView.Undo();
        }

        public void Redo()
        {
            m_oOPCDAView.Redo();
        }
        private EditorReference m_oLateHighlight;
        /// <summary>
        /// Only stores the reference; setting it does not call Highlight.
        /// </summary>
        public EditorReference LateHighlight
        {
            get { return m_oLateHighlight; }
            set { m_oLateHighlight = value; }
        }
        

        public void Highlight(EditorReference reference)
        {
            m_oOPCDAView.Highlight(reference);
            // SetFocusedElement gives the view logical focus within this dock's focus scope, which
            // is not necessarily keyboard focus.
            FocusManager.SetFocusedElement(this, m_oOPCDAView);
        }

        private EventHandler m_oLoadedEventHandler;

        public event EventHandler Loaded
        {
            // Uses the same compare-and-swap add and remove as Selected.
            add { System.EventHandler oLoaded; System.EventHandler oComparer; 

                oLoaded = m_oLoadedEventHandler;
                do
                {
                    oComparer = oLoaded;
                    oLoaded = System.Threading.Interlocked.CompareExchange<System.EventHandler>(ref m_oLoadedEventHandler, (System.EventHandler)System.Delegate.Combine(oLoaded, value), oComparer);


                } while (oLoaded != oComparer);
 
            }

            remove {
                System.EventHandler oLoaded; System.EventHandler oComparer; 

                oLoaded = m_oLoadedEventHandler;
                do
                {
                    oComparer = oLoaded;
                    oLoaded = System.Threading.Interlocked.CompareExchange<System.EventHandler>(ref m_oLoadedEventHandler, (System.EventHandler)System.Delegate.Remove(oLoaded, value), oComparer);

                } while (oLoaded != oComparer);
            }
        }

        /// <summary>
        /// Raises Loaded with whatever sender it is given; the view's Loaded handler passes the
        /// dock.
        /// </summary>
        public void OnLoaded(object sender, EventArgs e)
        {
            if (m_oLoadedEventHandler != null)
            {
                m_oLoadedEventHandler(sender,e);
            }
        }

        private EventHandler m_oDocChangedEventHandler;
        public event EventHandler Saved
        {
            add { System.EventHandler oDocChanged; System.EventHandler oComparer; 
                oDocChanged = m_oDocChangedEventHandler;
                do
                {
                    oComparer = oDocChanged;
                    oDocChanged = System.Threading.Interlocked.CompareExchange<System.EventHandler>(ref m_oDocChangedEventHandler, (System.EventHandler)System.Delegate.Combine(oDocChanged, value), oComparer);
                } while (oDocChanged != oComparer);
            }

            remove { System.EventHandler oDocChanged; System.EventHandler oComparer; 
                oDocChanged = m_oDocChangedEventHandler;
                do
                {
                    oComparer = oDocChanged;
                    oDocChanged = System.Threading.Interlocked.CompareExchange<System.EventHandler>(ref m_oDocChangedEventHandler, (System.EventHandler)System.Delegate.Remove(oDocChanged, value), oComparer);
                } while (oDocChanged != oComparer);
            }

        }

        /// <summary>
        /// The static GotFocusEvent fires first with the view. Then Selected fires with the
        /// document's property container as sender and null event args, so Selected subscribers
        /// must handle null args.
        /// </summary>
        public void OnSelected()
        {
            if (GotFocusEvent != null)
            {
                GotFocusEvent(m_oOPCDAView);
            }
            if (m_oSelected != null)
            {
                m_oSelected(this.getPropertyForDoc(), null);
            }
        }
        /// <summary>
        /// Ignores e and behaves like the parameterless overload.
        /// </summary>
        public void OnSelected(BoolEventArgs e)
        {
            OnSelected();
        }
        /// <summary>
        /// Passes the dock as sender with empty EventArgs.
        /// </summary>
        public void OnSaved()
        {
            if (m_oDocChangedEventHandler != null)
            {
                this.m_oDocChangedEventHandler(this, new EventArgs());
            }
        }


     

        
        

        public IPropertyContainer getPropertyForDoc()
        {
           
            return m_oOPCDAView.getPropertyForDoc();
        }

        /// <summary>
        /// Subscribed to the view's SelectDocPropertiesEvent in CreateView, so selecting properties
        /// in the view raises GotFocusEvent and Selected on this dock.
        /// </summary>
        public void m_oOPCDAView_SelectDocPropertiesEvent()
        {
            OnSelected();

        }

        /// <summary>
        /// Set only at the end of Dispose(bool), so later Dispose(bool) calls return at once; the
        /// public Dispose() does not check it.
        /// </summary>
        private bool disposed = false;
      
        

        /// <summary>
        /// When disposing is true, the public Dispose() runs first; it tears down the view and
        /// calls base.Dispose(true). This method then calls base.Dispose(disposing) and marks the
        /// instance disposed.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposed)
                return;

            if (disposing)
            {
                Dispose();
            }

            // If disposing is false, 
            // only the following code is executed. 

            // Call Dispose in the base class.
            base.Dispose(disposing);
            disposed = true;


        }
       
        public override void Dispose()
        {
            if (m_oOPCDAView != null)
            {
                // Removal works with new delegate instances because delegates are equal when their
                // target and method are equal.
                m_oOPCDAView.SelectDocPropertiesEvent -= new OPCDAView.SelectDocPropertiesHandler(
                    m_oOPCDAView_SelectDocPropertiesEvent);
                m_oOPCDAView.Loaded-= new RoutedEventHandler(MOPCDAViewMDIView_Loaded);
                m_oOPCDAView.Dispose();
                // Clearing the field makes a second call skip straight to base.Dispose(true).
                m_oOPCDAView = null;
                
            }
            base.Dispose(true);
        }
        
         
       
       
    }
}
