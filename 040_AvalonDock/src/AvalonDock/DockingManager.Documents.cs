using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using Editors;

namespace AvalonDock
{
	/// <summary>The core control 
	/// <seealso cref="AvalonDock.DockingManager"/>" that will holds the panes
	/// Within this control you can create a DockablePane</summary>
	public partial class DockingManager : ContentControl, IDockingHost, IDisposable, INotifyPropertyChanged
	{
		#region DOCUMENT PROPERTIES

		/// <summary>
		/// Sent when a document is closing.
		/// </summary>
		public event EventHandler<CancelEventArgs> DocumentClosing
		{
			add
			{
				EventHandler<CancelEventArgs> oldEventHandler = documentClosing;
				EventHandler<CancelEventArgs> comparand;
				EventHandler<CancelEventArgs> newEventHandler;
				// Lock-free add: if another thread replaced the field between the read and the
				// swap, CompareExchange returns that newer list and the loop retries with it, so
				// no concurrent subscription is lost.
				do
				{
					comparand = oldEventHandler;
					newEventHandler = (EventHandler<CancelEventArgs>)Delegate.Combine(comparand, value);
					oldEventHandler = System.Threading.Interlocked.CompareExchange(ref documentClosing, newEventHandler, comparand);
				} while (!ReferenceEquals(oldEventHandler, comparand));
			}
			remove
			{
				EventHandler<CancelEventArgs> oldEventHandler = documentClosing;
				EventHandler<CancelEventArgs> comparand;
				EventHandler<CancelEventArgs> newEventHandler;
				// Same retry loop as add; removing a handler that is not subscribed leaves the
				// list unchanged.
				do
				{
					comparand = oldEventHandler;
					newEventHandler = (EventHandler<CancelEventArgs>)Delegate.Remove(comparand, value);
					oldEventHandler = System.Threading.Interlocked.CompareExchange(ref documentClosing, newEventHandler, comparand);
				} while (!ReferenceEquals(oldEventHandler, comparand));
			}
		}

		/// <summary>
		/// Sent when a document is closed.
		/// </summary>
		public event EventHandler DocumentClosed
		{
			add
			{
				EventHandler oldEventHandler = documentClosed;
				EventHandler comparand;
				EventHandler newEventHandler;
				do
				{
					comparand = oldEventHandler;
					newEventHandler = (EventHandler)Delegate.Combine(comparand, value);
					oldEventHandler = System.Threading.Interlocked.CompareExchange(ref documentClosed, newEventHandler, comparand);
				} while (!ReferenceEquals(oldEventHandler, comparand));
			}
			remove
			{
				EventHandler oldEventHandler = documentClosed;
				EventHandler comparand;
				EventHandler newEventHandler;
				do
				{
					comparand = oldEventHandler;
					newEventHandler = (EventHandler)Delegate.Remove(comparand, value);
					oldEventHandler = System.Threading.Interlocked.CompareExchange(ref documentClosed, newEventHandler, comparand);
				} while (!ReferenceEquals(oldEventHandler, comparand));
			}
		}

		/// <summary>
		/// Raises the <see cref="DocumentClosing"/> event unless the closing is already cancelled.
		/// </summary>
		/// <param name="e">The <see cref="CancelEventArgs"/> instance containing the event data.</param>
		protected virtual void OnDocumentClosing(CancelEventArgs e)
		{
			// A request that is already cancelled is not passed to handlers, so they only ever see
			// live close requests.
			if (documentClosing != null && !e.Cancel)
			{
				documentClosing(this, e);
			}
		}

		/// <summary>
		/// Raises the <see cref="DocumentClosed"/> event.
		/// </summary>
		protected virtual void OnDocumentClosed()
		{
			if (documentClosed != null)
			{
				documentClosed(this, EventArgs.Empty);
			}
		}

		internal void RaiseDocumentClosing(CancelEventArgs e)
		{
			OnDocumentClosing(e);
		}

		internal void RaiseDocumentClosed()
		{
			OnDocumentClosed();
		} 

		#endregion

		#region AD INTERNALS

		#region ACTIVE CONTENT EVENT

		/// <summary>
		/// Registers a handler that is called when a new document (<see cref="DocumentContent"/>) is selected/activated.
		/// </summary>
		public void RegisterOnDocumentSelected(EventHandler handler)
		{
			if (documentSelected == null)
			{
				OnDocumentSelected += handler;
				return;
			}

			// Earlier registrations of the same method are removed first, so repeated calls leave
			// one subscription instead of stacking duplicates.
			UnregisterOnDocumentSelected(handler);
			OnDocumentSelected += handler;
		}

		/// <summary>
		/// Unregisters OnDocumentSelected event.
		/// </summary>
		/// <param name="handler">The handler.</param>
		public void UnregisterOnDocumentSelected(EventHandler handler)
		{
			if (documentSelected != null)
			{
				Delegate[] dels = documentSelected.GetInvocationList();

				for (int i = 0; i < dels.Length; i++)
				{
					Delegate currentDelegate = dels[i];
					// Matching is by method only, not target, so delegates bound to the same
					// method on other instances are removed too.
					if (currentDelegate.Method == handler.Method)
					{
						OnDocumentSelected -= (EventHandler)currentDelegate;
					}

				}
			}
		}


		/// <summary>
		/// Notifies that a new <see cref="DocumentContent"/> is selected/activated.
		/// </summary>
		public void SelectDocument(ManagedContent document)
		{
			// Nothing changes and no event fires unless the document is both the active document
			// and the active content.
			if (document.IsActiveDocument &&
				document.IsActiveContent)
			{
				ActiveContent = document;
				if (documentSelected != null)
					documentSelected(document, new EventArgs());
			}
		}

		public void SelectDocument(ManagedContent document, bool tabClicked)
		{
			// The event fires before ActiveContent is updated, so handlers still see the previous
			// content and the first flag is true only when the selection actually changes.
			if(documentSelected!=null)
			documentSelected(document, new BoolEventArgs(ActiveContent != document, tabClicked));

			ActiveContent = document;
		}

		private void OnLayoutChanged(object sender, EventArgs e)
		{
			RaiseActiveContentChanged();
		}

		private void AddDockableContent(DockableContent cont)
		{
			// Hidden content is not moved to the front of the ordering.
			if (cont.State != DockableContentState.Hidden)
				DockableContents.BringToFront(cont);
		}

		private void UpdateDockableContent(DockableContent cont)
		{
			if (cont.State != DockableContentState.Hidden)
			{
				DockableContents.Refresh(cont);
				return;
			}

			// Hidden content is refreshed only when it is a view with no document or with an
			// AbstractDocument; other hidden content is left as it is.
			var view = cont as IView;
			if (view != null)
			{
				if (view.Document == null || view.Document is AbstractDocument)
				{
					DockableContents.Refresh(cont);
				}
			}
		}

		private void AddDocument(DocumentContent cont)
		{
			Documents.BringToFront(cont);
		}

		private void SyncFlowDirection(FloatingWindow win)
		{
			win.FlowDirection = this.FlowDirection;
		}

		private void OnContentsChanged(object sender, EventArgs e)
		{
			RaiseActiveContentChanged();
		}

		/// <summary>
		/// Checks if DocumentContent <paramref name="content"/> is in a different manager
		/// </summary>
		/// <param name="content">Content to check</param>
		/// <returns>True if the content has no pane yet or belongs to another manager, and false when it already belongs to this manager</returns>
		private bool NeedsDocumentContentMove(DocumentContent content)
		{
			// Content with no pane yet is treated as foreign, so it is always moved in.
			if (content.ContainerPane == null)
				return true;

			return content.ContainerPane.GetManager() != this;
		}

		/// <summary>
		/// Adds a new DocumentContent to the manager
		/// </summary>
		/// <param name="content">the content to be added</param>
		private void AddToMainDocumentPane(DocumentContent content)
		{
			MainDocumentPane.Items.Add(content.GetUIElementForDocumentPane());
		}

		/// <summary>
		/// Checks if DockableContent <paramref name="content"/> is in a different manager
		/// </summary>
		/// <param name="content">Content to check</param>
		/// <returns>True if the content has no pane yet or belongs to another manager, and false when it already belongs to this manager</returns>
		private bool IsForeignDockableContent(DockableContent content)
		{
			if (content.ContainerPane == null)
				return true;

			return content.ContainerPane.GetManager() != this;
		}

		private void HideDockableContent(DockableContent content)
		{
			Hide(content);
		}

		#endregion


		#endregion
	}
}
