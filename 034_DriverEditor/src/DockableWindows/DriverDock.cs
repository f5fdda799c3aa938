/*
 * A dockable panel that hosts one DriverView and passes the editor operations (menu commands, undo
 * and redo, highlighting, data updates) through to it. CreateView must run first: it builds the
 * view for a document, puts it in gridDriver and subscribes to the view's document-properties
 * event. Most members use driverView without a null check, so they fail before CreateView or after
 * Dispose. Selection raises Selected with the document's property container, and on one path also
 * the static GotFocusEvent.
 */
using AvalonDock;
using Editors;
using System;
using System.Windows.Controls;
using System.Windows;
using System.Windows.Input;
using System.Xml.Serialization;
using Kernel;
using Kernel.Messages;

namespace DriverEditor.DockableWindows
{
	public partial class DriverDock : DockableContent, IView, ISelectable
	{
		DriverView driverView;
		public delegate void GotFocusHandler(DriverView editor);
		/// <summary>
		/// Being static, this event is shared by every DriverDock instance, so a handler hears
		/// focus from all of them.
		/// </summary>
		public static event GotFocusHandler GotFocusEvent;		
		
		public DriverDock()
		{
			InitializeComponent();
		}

		#region IView Members
		public IView CreateView(DriverDocument oDocument)
		{
			driverView = new DriverView(oDocument);
			driverView.SelectDocPropertiesEvent +=new DriverView.SelectDocPropertiesHandler(driverView_SelectDocPropertiesEvent);
			gridDriver.Children.Add(driverView);
			return this;
		}

		public IDocument Document
		{
			get {return driverView == null ? null : driverView.Document;}
			// Unlike the getter, this setter does not check driverView for null.
			set {driverView.Document = value;}
		}

		public System.Windows.FrameworkElement Container 
		{
			get {return driverView == null ? null : driverView.Container;}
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
			switch(cmd)
			{
				case "Save":
				case "SaveAs":
					// The view's data is updated before its save command runs, and Saved is raised
					// only after that command returns.
					UpdateData();
					driverView.MenuCommand(cmd);
					OnSaved();
					break;
				default:
					driverView.MenuCommand(cmd);
					break;
			}

		}

		public int UndoCount { get{ return driverView.UndoCount; } }
		public int RedoCount { get{ return driverView.RedoCount; } }
		public void Undo() { driverView.Undo(); }
		public void Redo() { driverView.Redo(); }

		public void Highlight(EditorReference reference)
		{
			FocusManager.SetFocusedElement(this, driverView);
			driverView.Highlight(reference);
		}

		public event System.EventHandler Loaded;

		public void OnLoaded(object sender, EventArgs e)
		{
			if(Loaded != null)
				Loaded(sender, e);
		}

		//This works in combination with the 'Highlight' function.
		//The Highlight function will happen immediately at startup, when you do not yet want to highlight all.
		//If you later add a view in a tab item, but already call highlight before activating the tab, 
		//then the wrong item can get highlighted.
		//This can be avoided by saving the editorreference in 'LateHighlight'
		public EditorReference LateHighlight
		{
			get { return driverView.LateHighlight; }
			set { driverView.LateHighlight = value; }
		}
		#endregion

		#region IEditor Members

		public event System.EventHandler Saved;
		private bool disposed;

		private void driverView_SelectDocPropertiesEvent()
		{
			OnSelected();
		}

		public void OnSelected()
		{
			if (Selected != null)
			{
				// GotFocusEvent is raised only inside this check, so it stays silent when nothing
				// subscribes to Selected.
				Selected(getPropertyForDoc(), null);
				if (GotFocusEvent != null) GotFocusEvent(driverView);
			}
		}
		
		public void OnSelected(BoolEventArgs e)
		{
            // Unlike the parameterless overload, this one never raises GotFocusEvent and always
            // forwards e to the view.
            if (Selected != null) Selected(getPropertyForDoc(), null);
            driverView.OnSelected(e);
		}
		
		public event System.Windows.Input.MouseButtonEventHandler Selected;

		public void OnSelected(object obj)
		{
			if(Selected != null) Selected(obj,null);
		}

		public void OnSaved()
		{
			if(Saved != null) 
				Saved(this, new EventArgs());
		}

		public IPropertyContainer getPropertyForDoc()
		{
			return driverView.getPropertyForDoc();
		}

		#endregion

		protected override void Dispose(bool disposing)
		{
			if(!disposed)
			{
				if(disposing)
				{
					// With disposing true, the public Dispose releases the view before the base
					// class disposes. The disposed flag turns later calls into no-ops.
					Dispose();
				}
				base.Dispose (disposing);
				disposed = true;			
			}
		}


		public override void Dispose()
		{
			if (driverView != null)
			{
				// A new delegate instance still removes the handler, because delegate removal
				// matches on target and method.
				driverView.SelectDocPropertiesEvent -= new DriverView.SelectDocPropertiesHandler(driverView_SelectDocPropertiesEvent);
				driverView.Dispose();
				// Once this is null, Document and Container return null, and a second Dispose
				// skips this block.
				driverView = null;
			}
			base.Dispose(true);
		}		
	}
}
