/*
 * Hosts a single DriverView inside a dockable pane and passes the IView contract through to it.
 * CreateView builds the view for a document, adds it to gridDriver and subscribes to its request
 * to show document properties. After that, document access, undo and redo, highlighting, menu
 * commands and property lookup all go to that view, while selection, load and save are raised as
 * this pane's own events. Some members return early when there is no view, but others, such as
 * RefreshGrid, UndoCount and getPropertyForDoc, need CreateView to have run first. Dispose
 * unsubscribes from the view and releases it.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Input;
using Editors;

namespace DriverEditor.DockableWindows
{
    /// <summary>
    /// Interaction logic for DriverDock.xaml
    /// </summary>
    public partial class DriverDock : AvalonDock.DockableContent, IView
    {
        public DriverDock()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Returns the pane itself rather than the inner view, so callers keep the dock as their
        /// IView.
        /// </summary>
        public IView CreateView(DriverDocument oDocument)
        {			
			driverView = new DriverView(oDocument);
			driverView.SelectDocPropertiesEvent += new DriverView.SelectDocPropertiesHandler(onSelect);
			gridDriver.Children.Add(driverView);
			return this;
		}

		void onSelect()
		{
			OnSelected();
		}

        public IDocument Document
        {
            get
            {
				if(driverView == null)
					return null;
                return driverView.Document;
            }
            set
            {
				if(driverView == null)
					return;
                driverView.Document = value;
            }
        }

        void dockDriver_Loaded(object sender, System.EventArgs e)
        {
            OnLoaded(this, e);
        }

        public FrameworkElement Container
        {
            get
            {
                if (driverView == null)
                    return null;
                return driverView.Container;
            }
        }
        public void RefreshGrid()
        {
			driverView.InitializeGrid(driverView.Document.FullNameDocument);
        }
        public void UpdateData()
        {
            driverView.UpdateData();
        }

        public void MenuCommand(string cmd)
        {
            // Edits are pushed into the document before the view runs the command, so a save
            // writes current data. Saved is raised only for "Save" or "SaveAs", and only after the
            // view's command returns.
            if (cmd == "Save" || cmd == "SaveAs")
                UpdateData();
            driverView.MenuCommand(cmd);
            if (cmd == "Save")
                OnSaved();
            else if (cmd == "SaveAs")
                OnSaved();
        }

        public int UndoCount
        {
            get
            {
                return driverView.UndoCount;
            }
        }

        public int RedoCount
        {
            get
            {
                return driverView.RedoCount;
            }
        }

        public void Undo()
        {
            if (driverView == null)
                return;
            driverView.Undo();
        }

        public void Redo()
        {
            if (driverView == null)
                return;
            driverView.Redo();
        }

        public void Highlight(Kernel.Messages.EditorReference reference)
        {
			// Moves logical focus within this pane to the inner view, then passes the reference on
			// for highlighting.
			FocusManager.SetFocusedElement(this, driverView);
            if (driverView != null)
                driverView.Highlight(reference);
        }

        public event EventHandler Loaded;

        public void OnLoaded(object sender, EventArgs e)
        {
            if (Loaded != null)
                Loaded(sender, e);
        }

        public Kernel.Messages.EditorReference LateHighlight
        {
            get
            {
                return driverView.LateHighlight;
            }
            set
            {
                if (driverView == null)
                    return;
                driverView.LateHighlight = value;
            }
        }

        public event EventHandler Saved;


		DriverView driverView = null;

		/// <summary>
		/// Static, so one handler list is shared by every DriverDock, and each handler receives the
		/// view that was selected.
		/// </summary>
		public static event GotFocusHandler GotFocusEvent;		
		/// <summary>
		/// Reached through onSelect when the view asks for its document properties. Static
		/// subscribers are told first, then Selected fires with the document's property container
		/// as sender and null arguments.
		/// </summary>
		public void OnSelected()
		{
			if(GotFocusEvent != null)
				GotFocusEvent(driverView);

			if (Selected != null)
				Selected(getPropertyForDoc(), null);
		}

		/// <summary>
		/// The arguments go to the view before listeners receive the property container.
		/// </summary>
		public void OnSelected(BoolEventArgs e)
		{
			driverView.OnSelected(e);
			if (Selected != null)
				Selected(getPropertyForDoc(), null);
		}

		public event MouseButtonEventHandler Selected;

		public void OnSelected(object obj)
		{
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
			return driverView.getPropertyForDoc();
        }


        /// <summary>
        /// Managed cleanup goes through the public Dispose below before the base implementation
        /// runs.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Makes handler removal and view disposal happen only once, although base.Dispose and
        /// SuppressFinalize run on every call.
        /// </summary>
        private bool disposed = false; // To detect redundant calls

        public override void Dispose()
        {
            if (!disposed)
            {
                if(driverView != null)
                    driverView.SelectDocPropertiesEvent -= new DriverView.SelectDocPropertiesHandler(onSelect);
                if (driverView != null)
                {
                    driverView.Dispose();
                    // Clearing the field makes the guarded members return null or do nothing after
                    // disposal.
                    driverView = null;
                }
                disposed = true;
            }
            base.Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
