/*
 * Hosts a ZentaDexView inside a dockable pane and presents the pair to the editor framework as an
 * IView and selectable item. CreateView builds the view for a document, wires the view's selected,
 * loaded and document-properties events back to this pane, and places it in the gridSVFuncLib
 * grid. After that, most members simply forward to the view. Selection, load and save are
 * re-raised through instance events, and selection also raises a static focus event shared by
 * every dock. Dispose unhooks those handlers, disposes the view and then the base pane, at most
 * once.
 */
namespace ZentaDex.DockableWindows
{
    using System.Windows.Controls;
    using System.Windows.Input;
    using Editors;
    using Kernel.Messages;
    using System;
    using AvalonDock;
    using System.Threading;
    using System.Windows;
    

    public partial class ZentaDexDock : DockableContent, IView, Editors.ISelectable, IDisposable
    {
        
        /// <summary>
        /// Set by CreateView and cleared by Dispose. Members that dereference it without a null
        /// check need CreateView to have run first and Dispose not yet.
        /// </summary>
        private ZentaDexView libraryView;

        /// <summary>
        /// Static, so one handler list serves all docks: subscribers hear focus from any instance
        /// and stay referenced by the class until they are removed.
        /// </summary>
        public static event ZentaDexDock.GotFocusHandler GotFocusEvent
        {
            add
            {
                // Lock-free add: build a new combined delegate from the snapshot and store it only
                // if the field still holds that snapshot. If another thread changed it meanwhile,
                // CompareExchange returns the newer list and the loop retries, so no concurrent
                // subscription is lost.
                GotFocusHandler gotFocusHandler = gotFocusEvent;
                GotFocusHandler gotFocusHandler2;
                do
                {
                    gotFocusHandler2 = gotFocusHandler;
                    GotFocusHandler value2 = (GotFocusHandler)Delegate.Combine(gotFocusHandler2, value);
                    gotFocusHandler = Interlocked.CompareExchange(ref gotFocusEvent, value2, gotFocusHandler2);
                }
                while ((object)gotFocusHandler != gotFocusHandler2);
            }
            remove
            {
                // Same retry loop as add. Removing a handler that is not in the list yields the
                // list unchanged.
                GotFocusHandler gotFocusHandler = gotFocusEvent;
                GotFocusHandler gotFocusHandler2;
                do
                {
                    gotFocusHandler2 = gotFocusHandler;
                    GotFocusHandler value2 = (GotFocusHandler)Delegate.Remove(gotFocusHandler2, value);
                    gotFocusHandler = Interlocked.CompareExchange(ref gotFocusEvent, value2, gotFocusHandler2);
                }
                while ((object)gotFocusHandler != gotFocusHandler2);
            }
        }

        
        /// <summary>
        /// Backing store for GotFocusEvent, read directly by the parameterless OnSelected.
        /// </summary>
        private static ZentaDexDock.GotFocusHandler gotFocusEvent;

        public ZentaDexDock()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Handlers are attached before the view joins the grid, so its Loaded event reaches
        /// OnViewLoaded. Returns the dock itself rather than the inner view, so the framework's
        /// IView calls land on the forwarding members here.
        /// </summary>
        public IView CreateView(ZentaDexDocument oDocument)
        {
            libraryView = new ZentaDexView(oDocument);
            libraryView.Selected += new MouseButtonEventHandler(OnViewSelected);
            libraryView.Loaded += new System.EventHandler(OnViewLoaded);
            libraryView.SelectDocPropertiesEvent += new ZentaDexView.SelectDocPropertiesHandler(OnSelectDocProperties);
            gridSVFuncLib.Children.Add(libraryView);
            return this;
        }

        /// <summary>
        /// Sender is typed object, so this resolves to OnSelected(object) and re-raises Selected
        /// with the view's sender and null event args.
        /// </summary>
        private void OnViewSelected(object sender, MouseButtonEventArgs e)
        {
            this.OnSelected(sender);
        }

        /// <summary>
        /// Document-properties requests go through the parameterless OnSelected, which sends the
        /// document's property container and also fires the static focus event.
        /// </summary>
        private void OnSelectDocProperties()
        {
            this.OnSelected();
        }

        /// <summary>
        /// Re-raises with the dock as sender, so Loaded subscribers see the pane rather than the
        /// inner view.
        /// </summary>
        private void OnViewLoaded(object sender, EventArgs e)
        {
            this.OnLoaded(this, e);
        }

        public FrameworkElement Container
        {
            get
            {
                return this;
            }
        }

        public void UpdateData()
        {
            libraryView.UpdateData();
        }

        public void MenuCommand(string cmd)
        {
            libraryView.MenuCommand(cmd);
        }

        /// <summary>
        /// Fixed at -1 whatever the view holds, while Undo and Redo still forward to the view.
        /// </summary>
        public int UndoCount
        {
            get
            {
                return -1;
            }
        }

        public int RedoCount
        {
            get
            {
                return -1;
            }
        }

        /// <summary>
        /// The getter tolerates a missing view and returns null; the setter has no such check and
        /// needs the view to exist.
        /// </summary>
        public IDocument Document
        {
            get
            {
                ZentaDexView view = this.libraryView;
                if (view != null)
                {
                    return view.Document;
                }
                return null;
            }
            set
            {
                libraryView.Document = value;
            }
        }

        public void Undo()
        {
            libraryView.Undo();
        }

        public void Redo()
        {
            libraryView.Redo();
        }

        public void Highlight(EditorReference reference)
        {
            libraryView.Highlight(reference);
        }

        /// <summary>
        /// Same compare-and-swap subscription loop as GotFocusEvent, but on a per-instance field.
        /// </summary>
        public event System.EventHandler Loaded
        {
            add
            {
                System.EventHandler eventHandler = loadedEvent;
                System.EventHandler eventHandler2;
                do
                {
                    eventHandler2 = eventHandler;
                    System.EventHandler value2 = (System.EventHandler)System.Delegate.Combine(eventHandler2, value);
                    eventHandler = System.Threading.Interlocked.CompareExchange<System.EventHandler>(ref loadedEvent, value2, eventHandler2);
                }
                while (eventHandler != eventHandler2);
            }
            remove
            {
                System.EventHandler eventHandler = loadedEvent;
                System.EventHandler eventHandler2;
                do
                {
                    eventHandler2 = eventHandler;
                    System.EventHandler value2 = (System.EventHandler)System.Delegate.Remove(eventHandler2, value);
                    eventHandler = System.Threading.Interlocked.CompareExchange<System.EventHandler>(ref loadedEvent, value2, eventHandler2);
                }
                while (eventHandler != eventHandler2);
            }
        }

        private System.EventHandler loadedEvent;

        /// <summary>
        /// Public, so outside code can raise Loaded with any sender; OnViewLoaded uses it with the
        /// dock as sender.
        /// </summary>
        public void OnLoaded(object sender, System.EventArgs e)
        {
            if (this.loadedEvent != null)
            {
                this.loadedEvent(sender, e);
            }
        }

        /// <summary>
        /// Reads and writes go straight to the view and need it to exist.
        /// </summary>
        public EditorReference LateHighlight
        {
            get
            {
                return this.libraryView.LateHighlight;
            }
            set
            {
                libraryView.LateHighlight = value;
            }
        }

        public event System.EventHandler Saved
        {
            add
            {
                System.EventHandler eventHandler = savedEvent;
                System.EventHandler eventHandler2;
                do
                {
                    eventHandler2 = eventHandler;
                    System.EventHandler value2 = (System.EventHandler)System.Delegate.Combine(eventHandler2, value);
                    eventHandler = System.Threading.Interlocked.CompareExchange<System.EventHandler>(ref savedEvent, value2, eventHandler2);
                }
                while (eventHandler != eventHandler2);
            }
            remove
            {
                System.EventHandler eventHandler = savedEvent;
                System.EventHandler eventHandler2;
                do
                {
                    eventHandler2 = eventHandler;
                    System.EventHandler value2 = (System.EventHandler)System.Delegate.Remove(eventHandler2, value);
                    eventHandler = System.Threading.Interlocked.CompareExchange<System.EventHandler>(ref savedEvent, value2, eventHandler2);
                }
                while (eventHandler != eventHandler2);
            }
        }

        private System.EventHandler savedEvent;

        /// <summary>
        /// Selected handlers receive the document's property container as sender and null args, so
        /// they must not read the MouseButtonEventArgs. Focus listeners then get the inner view,
        /// not the dock.
        /// </summary>
        public void OnSelected()
        {
            if (this.selectedEvent != null)
            {
                selectedEvent(this.getPropertyForDoc(), null);
            }
            if (gotFocusEvent != null)
            {
                gotFocusEvent(libraryView);
            }
        }

        /// <summary>
        /// Raises Selected like the parameterless overload but skips the static focus event and
        /// instead passes e on to the view.
        /// </summary>
        public void OnSelected(Editors.BoolEventArgs e)
        {
            if (this.selectedEvent != null)
            {
                selectedEvent(this.getPropertyForDoc(), null);
            }
            libraryView.OnSelected(e);
        }

        public event System.Windows.Input.MouseButtonEventHandler Selected
        {
            add
            {
                MouseButtonEventHandler MouseButtonEventHandler = selectedEvent;
                MouseButtonEventHandler MouseButtonEventHandler2;
                do
                {
                    MouseButtonEventHandler2 = MouseButtonEventHandler;
                    MouseButtonEventHandler value2 = (MouseButtonEventHandler)System.Delegate.Combine(MouseButtonEventHandler2, value);
                    MouseButtonEventHandler = System.Threading.Interlocked.CompareExchange<MouseButtonEventHandler>(ref selectedEvent, value2, MouseButtonEventHandler2);
                }
                while ((object)MouseButtonEventHandler != MouseButtonEventHandler2);
            }
            remove
            {
                MouseButtonEventHandler MouseButtonEventHandler = selectedEvent;
                MouseButtonEventHandler MouseButtonEventHandler2;
                do
                {
                    MouseButtonEventHandler2 = MouseButtonEventHandler;
                    MouseButtonEventHandler value2 = (MouseButtonEventHandler)System.Delegate.Remove(MouseButtonEventHandler2, value);
                    MouseButtonEventHandler = System.Threading.Interlocked.CompareExchange<MouseButtonEventHandler>(ref selectedEvent, value2, MouseButtonEventHandler2);
                }
                while ((object)MouseButtonEventHandler != MouseButtonEventHandler2);
            }
        }

        private MouseButtonEventHandler selectedEvent;

        /// <summary>
        /// Plain relay: the given object becomes the sender and the args are null.
        /// </summary>
        public void OnSelected(object obj)
        {
            if (this.selectedEvent != null)
            {
                selectedEvent(obj, null);
            }
        }

        /// <summary>
        /// Raises Saved with the dock as sender and fresh empty args.
        /// </summary>
        public void OnSaved()
        {
            if (this.savedEvent != null)
            {
                this.savedEvent(this, new System.EventArgs());
            }
        }

        /// <summary>
        /// Delegates to the view; the OnSelected overloads use the result as the sender for
        /// Selected.
        /// </summary>
        public IPropertyContainer getPropertyForDoc()
        {
            return libraryView.getPropertyForDoc();
        }

        private bool disposed = false;

        /// <summary>
        /// The flag makes repeat calls no-ops. Disposing goes through the Dispose override below.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (!disposed)
            {
                if (disposing)
                {
                    // Virtual dispatch reaches the override below, which disposes the view, calls
                    // base.Dispose(true) and sets the flag. Returning here keeps the base from
                    // being disposed a second time.
                    this.Dispose();
                    return;
                }
                // Non-disposing path: only the base is released and the view is left untouched.
                base.Dispose(disposing);
                disposed = true;
            }
        }

        /// <summary>
        /// Repeat calls do nothing: the view is nulled after its first disposal and the flag guards
        /// the base call.
        /// </summary>
        public override void Dispose()
        {
            if (libraryView != null)
            {
                // Each new delegate equals the one added in CreateView because delegate equality
                // compares target and method, so these removals detach the original handlers.
                libraryView.Loaded -= new System.EventHandler(OnViewLoaded);
                libraryView.SelectDocPropertiesEvent -= new ZentaDexView.SelectDocPropertiesHandler(OnSelectDocProperties);
                this.libraryView.Selected -= new MouseButtonEventHandler(OnViewSelected);
                libraryView.Dispose();
                libraryView = null;
            }
            if (!disposed)
            {
                // Skipped when Dispose(false) already ran, so the base is disposed at most once.
                base.Dispose(true);
                disposed = true;
            }
        }
    }
}
