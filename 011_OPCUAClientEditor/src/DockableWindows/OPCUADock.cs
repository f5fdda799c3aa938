/*
 * Hosts an OPCUAView inside a dockable pane and forwards commands, undo/redo, highlighting and
 * document access to it, while raising its own Loaded, Selected and Saved events to the editor
 * shell. CreateView must run first: it builds the view, wires the view's Loaded and
 * document-properties events back to this dock, and places the view in gridOPCUA. Only Container
 * and Document read tolerate a missing view; the other members dereference it directly.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using OPCUAClientEditor;
using Kernel.Messages;
using Kernel;
using Editors;
using AvalonDock;
namespace OPCUAClientEditor.DockableWindows
{
	/// <summary>
	/// Interaction logic for OPCUADock.xaml
	/// </summary>
	public partial class OPCUADock : DockableContent, IView, ISelectable, ITagsGridDock
	{
		public delegate void GotFocusHandler(object sender);
		/// <summary>
		/// Static, so every subscriber hears focus from any OPCUADock instance; it is raised only
		/// by the parameterless OnSelected.
		/// </summary>
		public static event GotFocusHandler GotFocusEvent;
		protected OPCUAView m_oOPCUAView;
		private bool m_bDisposed;

		public OPCUADock()
		{
			InitializeComponent();

			
		}

		/// <summary>
		/// Returns this dock, not the inner view, so callers work through the dock's IView members.
		/// </summary>
		public IView CreateView(OPCUADocument oDocument)
		{
			m_oOPCUAView = new OPCUAView(oDocument);
			m_oOPCUAView.Loaded += new System.EventHandler(this.OPCUADock_Loaded);
			m_oOPCUAView.SelectDocPropertiesEvent += new OPCUAView.SelectDocPropertiesHandler(this.m_oOPCUAView_SelectDocPropertiesEvent);
			this.gridOPCUA.Children.Add(m_oOPCUAView);
			return this;
		}


		private void OPCUADock_Loaded(object sender, System.EventArgs e)
		{
			this.OnLoaded(this, e);
		}

		private void m_oOPCUAView_Selected(object sender, System.Windows.Input.MouseButtonEventArgs e)
		{
			if (Selected != null)
				Selected(sender, e);
		}

		/// <summary>
		/// Returns null until CreateView has run, or after Dispose has cleared the view.
		/// </summary>
		public FrameworkElement Container
		{
			get
			{

				if (m_oOPCUAView == null)
				{
					return null;
				}
				else
				{
					return m_oOPCUAView.Container;
				}
			}
		}

		public void UpdateData()
		{
			m_oOPCUAView.UpdateData();
		}
		/// <summary>
		/// Save and SaveAs call UpdateData before passing the command to the view, then raise
		/// Saved; every other command goes straight to the view with no event.
		/// </summary>
		public void MenuCommand(string cmd)
		{
			switch (cmd)
			{
				case "Save":
				case "SaveAs":
					UpdateData();
					m_oOPCUAView.MenuCommand(cmd);
					OnSaved();
					break;
				default:
					m_oOPCUAView.MenuCommand(cmd);
					break;
			}
		}
		public int UndoCount
		{
			get
			{
				return m_oOPCUAView.UndoCount;
			}
		}
		public int RedoCount
		{
			get
			{
				return m_oOPCUAView.RedoCount;
			}
		}
		public IDocument Document
		{
			get
			{
				if (m_oOPCUAView == null)
				{
					return null;
				}
				else
				{
					return m_oOPCUAView.Document;
				}
			}
			set
			{
				m_oOPCUAView.Document = value;
			}
		}

		public void RenameOpenedTagsGrid()
		{
			m_oOPCUAView.RenameOpenedTagsGrid();
		}
		public void Undo()
		{
			m_oOPCUAView.Undo();
		}
		public void Redo()
		{
			m_oOPCUAView.Redo();
		}
		public void Highlight(EditorReference reference)
		{
			FocusManager.SetFocusedElement(this, this.m_oOPCUAView);
			m_oOPCUAView.Highlight(reference);
		}

		public event EventHandler Loaded;
		public void OnLoaded(object sender, EventArgs e)
		{
			if (Loaded != null)
				Loaded.Invoke(sender, e);
		}
		// m_oOPCUAView.LateHighlight returns an EditorReference
		public EditorReference LateHighlight
		{
			get
			{
				return this.m_oOPCUAView.LateHighlight;
			}

			set
			{
				m_oOPCUAView.LateHighlight = value;
			}
		}

		public event EventHandler Saved;
		/// <summary>
		/// Sends the view's document property container as the sender with null event args;
		/// GotFocusEvent fires only if Selected has at least one subscriber.
		/// </summary>
		public void OnSelected()
		{
			if (Selected != null)
			{
				Selected(m_oOPCUAView.getPropertyForDoc(), null);
				if (GotFocusEvent != null)
				{
					GotFocusEvent(this.m_oOPCUAView);
				}
			}
		}

		/// <summary>
		/// Unlike the parameterless overload, forwards e to the view instead of raising
		/// GotFocusEvent.
		/// </summary>
		public void OnSelected(BoolEventArgs e)
		{
			if (Selected != null)
			{
				Selected(m_oOPCUAView.getPropertyForDoc(), null);
				m_oOPCUAView.OnSelected(e);
			}
		}
		public event System.Windows.Input.MouseButtonEventHandler Selected;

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
			return m_oOPCUAView.getPropertyForDoc();
		}


		/// <summary>
		/// Routes the view's request through the interface so the parameterless OnSelected overload
		/// runs.
		/// </summary>
		public void m_oOPCUAView_SelectDocPropertiesEvent()
		{
			Editors.ISelectable oSelectable = (Editors.ISelectable)this;
			oSelectable.OnSelected();
		}

		protected override void Dispose(bool disposing)
		{

			// The flag stops a second call from disposing the base again.
			if (this.m_bDisposed)
			{
				return;
			}

			if (disposing)
			{
				this.Dispose();
			}

			base.Dispose(disposing);
			this.m_bDisposed = true;
		}

		/// <summary>
		/// Perform the actual unsubscribe from events and clean up, set reference to null
		/// </summary>
		public override void Dispose()
		{
			// Unhooks Loaded, disposes the view and clears the field, so a later call skips this
			// block.
			if (this.m_oOPCUAView != null)
			{
				this.m_oOPCUAView.Loaded -= new System.EventHandler(this.OPCUADock_Loaded);
				this.m_oOPCUAView.Dispose();
				this.m_oOPCUAView = null;
			}

			base.Dispose(true);
		}
	}
}
