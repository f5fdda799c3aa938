/*
 * Hosts a history view inside a dockable WPF panel and exposes it to the editor framework through
 * its view and selection interfaces. CreateView must run first: it builds the inner view, wires it
 * to the document and places it in the grid, and most members then simply forward to that view.
 * Selecting the panel raises the instance Selected event and then the static GotFocusEvent. Save
 * notifications reach listeners through onSaved, and disposal releases the inner view before the
 * base panel.
 */
using System.Windows.Input;
using AvalonDock;
using System.Windows.Controls;
using System.Windows;
using Editors;
using Kernel.Messages;
using Kernel;

namespace HistoryEditor.DockableContent
{
    /// <summary>
    /// Interaction logic for HistoryDock.xaml
    /// </summary>
    public partial class HistoryDock : AvalonDock.DockableContent, IView, ISelectable
    {

        /// <summary>
        /// Handlers receive the inner HistoryView as sender, not the dock.
        /// </summary>
        public delegate void GotFocusHandler(object sender);

        /// <summary>
        /// Static, so one subscription hears focus changes from every HistoryDock instance.
        /// </summary>
        public static event GotFocusHandler GotFocusEvent;

        private HistoryView oHistoryView;

        private bool disposed;

        public HistoryDock()
        {
            InitializeComponent();
        }



        /// <summary>
        /// Subscribing FillView lets the document push content into the view whenever it raises
        /// FillViewEvent; returning this makes the dock itself the IView.
        /// </summary>
        public IView CreateView(HistoryDocument oDocument)
        {
            oHistoryView = new HistoryView(oDocument);

            oDocument.FillViewEvent += oHistoryView.FillView;

            gridHistory.Children.Add(oHistoryView);
            return this;
        }

        public HistoryView HistoryView
        {
            get { return oHistoryView; }
            set { oHistoryView = value; }
        }


        #region View Interface

        public FrameworkElement Container
        {
            get
            {
                return this;
            }
        }

        public IDocument Document
        {
            get
            {
                // Before CreateView, or after Dispose, there is no view, so null is returned
                // instead of throwing.
                if (oHistoryView == null)
                    return null;
                return oHistoryView.Document;
            }
            set
            {
                // The as-cast turns any document that is not a HistoryDocument into null.
                oHistoryView.Document = value as HistoryDocument;
            }
        }


        public void UpdateData()
        {
            oHistoryView.UpdateData();
        }

        public void UpdateView()
        {
            // A view refresh here only rebuilds the connection items.
            oHistoryView.UpdateConnectionItems();
        }

        public void MenuCommand(string cmd)
        {
            oHistoryView.MenuCommand(cmd);
        }

        public int UndoCount
        {
            get
            {
                return oHistoryView.UndoCount;
            }
        }

        public int RedoCount
        {
            get
            {
                return oHistoryView.RedoCount;
            }
        }

        public void Undo()
        {
            oHistoryView.Undo();
        }

        public void Redo()
        {
            oHistoryView.Redo();
        }

        public void Highlight(EditorReference reference)
        {
            oHistoryView.Highlight(reference);
        }

        /// <summary>
        /// Event called when ever something is saved
        /// </summary>
        public event System.EventHandler Saved;

        public EditorReference LateHighlight
        {
            get
            {
                return oHistoryView.LateHighlight;
            }
            set
            {
                oHistoryView.LateHighlight = value;
            }
        }

        #endregion

        #region ISelectable Members

        public void OnSelected()
        {
            // GotFocusEvent is raised only when Selected has at least one subscriber.
            if (Selected != null)
            {
                // The sender passed is the property container for the document, and the event
                // arguments are null.
                Selected(getPropertyForDoc(), null);
                if (GotFocusEvent != null)
                    GotFocusEvent(oHistoryView);
            }
        }

        /// <summary>
        /// The argument is ignored, so both overloads behave the same.
        /// </summary>
        public void OnSelected(BoolEventArgs e)
        {
            OnSelected();
        }


        public IPropertyContainer getPropertyForDoc()
        {
            return oHistoryView.getPropertyForDoc();
        }

        public event MouseButtonEventHandler Selected;

        #endregion

        /// <summary>
        /// Re-raises a save notification with the dock as sender, so listeners see the panel rather
        /// than the original source.
        /// </summary>
        public void onSaved(object sender, System.EventArgs args)
        {
            //fire the event if there are any listeners
            if (Saved != null)
                Saved(this, args);
        }

        #region IDisposable Members

        protected override void Dispose(bool disposing)
        {
            // The flag makes repeated calls return without doing anything.
            if (disposed)
                return;
            if (disposing)
                Dispose();
            base.Dispose(disposing);
            disposed = true;
        }

        public override void Dispose()
        {
            // After this, members that forward to the view have nothing to forward to.
            if (oHistoryView != null)
            {
                oHistoryView.Dispose();
                oHistoryView = null;
            }
            base.Dispose(true);
        }
        #endregion
    }
}
