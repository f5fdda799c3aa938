/*
 * Hosts a script editing view inside a dockable pane and forwards editor operations (undo, redo,
 * highlighting, menu commands, document access) to it. CreateView builds the view for a document,
 * subscribes to its load and property-selection events, adds it to the grid and reconciles the
 * document's error flag with the view's error message. Selection is reported through the instance
 * Selected event and the static GotFocusEvent. Dispose unsubscribes from the view and releases it;
 * most members use the view without a null check, so CreateView must run first and they must not
 * be used after Dispose.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Editors;
using Kernel.Messages;

using AvalonDock;

namespace ScriptEditor.DockableWindows
{
    /// <summary>
    /// Interaction logic for ScriptDock.xaml
    /// </summary>
    public partial class ScriptDock : DockableContent, IView, ISelectable, IDisposable
    {
        /// <summary>
        /// The single view created by CreateView; null before that call and after Dispose.
        /// </summary>
        private SView m_oSView;
        public delegate void GotFocusHandler(SView sender);
        /// <summary>
        /// Static, so one subscriber hears focus changes from every ScriptDock instance; OnSelected
        /// raises it with the view as argument.
        /// </summary>
        public static event GotFocusHandler GotFocusEvent;
        /// <summary>
        /// Backing store for the Selected event; ScriptDock_Selected and OnSelected invoke it
        /// directly.
        /// </summary>
        private MouseButtonEventHandler m_eSelected;
        public event EventHandler Loaded;
        public event EventHandler Saved;

        public ScriptDock()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Error flag reconciliation: a document flagged with an error whose view shows no message
        /// has the flag cleared and returns early; an unflagged document whose view shows a message
        /// gets flagged. When both agree, the flag is left unchanged.
        /// </summary>
        public IView CreateView(SDocument oDocument)
        {
            m_oSView = new SView(oDocument);
            m_oSView.Loaded += new RoutedEventHandler(SView_Loaded);
            m_oSView.SelectDocPropertiesEvent += new SView.SelectDocPropertiesHandler(m_oSView_SelectDocPropertiesEvent);
            gridScript.Children.Add(m_oSView);
            if (((SDocument)m_oSView.Document).HasError == true)
            {
                if (m_oSView.HasErrorMsg == false)
                {
                    ((SDocument)m_oSView.Document).HasError = false;
                    return this;
                }
            }
            if (((SDocument)m_oSView.Document).HasError == false && m_oSView.HasErrorMsg == true)
            {
                // don't allow doc to be save if the view has an error message. Let the user do something.
                ((SDocument)m_oSView.Document).HasError = true;
            }
            return this;
        }

        /// <summary>
        /// Re-raises the view's WPF Loaded event as this pane's Loaded event, with this pane as
        /// sender.
        /// </summary>
        private void SView_Loaded(object sender, RoutedEventArgs e)
        {
            OnLoaded(this, e);
        }

        /// <summary>
        /// Passes the original sender and mouse arguments unchanged to Selected subscribers.
        /// </summary>
        private void ScriptDock_Selected(object sender, MouseButtonEventArgs e)
        {
            if(m_eSelected != null)
            {
                m_eSelected(sender, e);
            }
        }

        public System.Windows.FrameworkElement Container
        {
            get
            {
                return m_oSView.Container;
            }
        }

        public void UpdateData()
        {
            Keyboard.Focus(m_oSView);
        }

        /// <summary>
        /// The view handles the command first; Saved then fires for "Save" or "SaveAs" whatever the
        /// outcome, since the view's call returns nothing to check.
        /// </summary>
        public void MenuCommand(string cmd)
        {
            m_oSView.MenuCommand(cmd);
            {
                if (cmd == "Save" || cmd == "SaveAs")
                {
                    if(Saved != null)
                    {
                        Saved((object)this, new EventArgs());
                    }
                }
            }
        }

        public int UndoCount
        {
            get
            {
                return m_oSView.UndoCount;
            }
        }

        public int RedoCount
        {
            get
            {
                return m_oSView.RedoCount;
            }
        }

        /// <summary>
        /// The getter tolerates a missing view and returns null; the setter does not.
        /// </summary>
        public Editors.IDocument Document
        {
            get
            {
                if (m_oSView != null)
                {
                    return m_oSView.Document;
                }
                return null;
            }
            set
            {
                m_oSView.Document = value;
            }
        }
        /// <summary>
        /// Each accessor reads the current delegate, builds the combined or reduced list, and
        /// installs it with CompareExchange only if the field still holds what was read; otherwise
        /// it retries, so concurrent add and remove calls cannot lose each other's change.
        /// </summary>
        public event MouseButtonEventHandler Selected
        {
            add
            {
                MouseButtonEventHandler m_oHandler = m_eSelected;
                MouseButtonEventHandler m_oNewHandler;
                do
                {
                    m_oHandler = m_eSelected;
                    m_oNewHandler = (MouseButtonEventHandler)Delegate.Combine(m_oHandler, value);
                } while (System.Threading.Interlocked.CompareExchange(ref m_eSelected, m_oNewHandler, m_oHandler) != m_oHandler);
            }
            remove
            {
                MouseButtonEventHandler m_oHandler = m_eSelected;
                MouseButtonEventHandler m_oNewHandler;
                do
                {
                    m_oHandler = m_eSelected;
                    m_oNewHandler = (MouseButtonEventHandler)Delegate.Remove(m_oHandler, value);
                } while (System.Threading.Interlocked.CompareExchange(ref m_eSelected, m_oNewHandler, m_oHandler) != m_oHandler);
            }
        }

        public void Undo()
        {
            m_oSView.Undo();
        }

        public void Redo()
        {
            m_oSView.Redo();
        }

        public void Highlight(Kernel.Messages.EditorReference reference)
        {
            m_oSView.Highlight(reference);
        }
        public void OnLoaded(object sender, EventArgs e)
        {
            if (Loaded != null)
            {
                Loaded(sender, e);
            }
        }

        public Kernel.Messages.EditorReference LateHighlight
        {
            get
            {
                return m_oSView.LateHighlight;
            }
            set
            {
                m_oSView.LateHighlight = value;
            }
        }

        public void OnSelected()
        {
            if (m_eSelected != null)
            {
                // Here the sender is the document's property container and the arguments are null,
                // unlike ScriptDock_Selected, so handlers must not rely on the event arguments.
                m_eSelected((object)this.getPropertyForDoc(), null);
            }
            if (GotFocusEvent != null)
            {
                GotFocusEvent(m_oSView);
            }
        }

        /// <summary>
        /// The argument is ignored.
        /// </summary>
        public void OnSelected(Editors.BoolEventArgs e)
        {
            OnSelected();
        }

        public Editors.IPropertyContainer getPropertyForDoc()
        {
            return m_oSView.getPropertyForDoc();
        }

        /// <summary>
        /// Called when the view asks for its document properties, so Selected subscribers receive
        /// the property container.
        /// </summary>
        public void m_oSView_SelectDocPropertiesEvent()
        {
            OnSelected();
        }

        bool disposed = false;

        /// <summary>
        /// A true argument delegates to the public Dispose, which also calls base.Dispose(true);
        /// false goes straight to the base. The flag turns later calls to this overload into
        /// no-ops.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Check to see if Dispose has already been called.
            if (!this.disposed)
            {
                // If disposing equals true, dispose all managed 
                // and unmanaged resources.
                if (disposing)
                {
                    this.Dispose();
                }
                else
                {
                    base.Dispose(disposing);
                }
                // Note disposing has been done.
                disposed = true;
            }
        }
        public override void  Dispose()
        {
            if (m_oSView != null)
            {
                // Fresh delegates for the same instance method compare equal, so these lines
                // remove the handlers added in CreateView.
                m_oSView.Loaded -= new RoutedEventHandler(SView_Loaded);
                m_oSView.SelectDocPropertiesEvent -= new SView.SelectDocPropertiesHandler(m_oSView_SelectDocPropertiesEvent);
                m_oSView.Dispose();
                // Clearing the field makes a repeated Dispose skip this block.
                m_oSView = null;
            }

            base.Dispose(true);
        }
        
    }
}
