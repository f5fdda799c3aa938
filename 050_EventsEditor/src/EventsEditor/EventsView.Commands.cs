/*
 * Builds and drives the events editor view: it wraps each event of the loaded document in an
 * EventsWrapper, keeps the wrappers in m_lsItems, and exposes them to the GUI through a
 * VirtualizingCollection whose provider calls back into this view. Insert is used both while
 * filling the view and for adding a new event, and also records every wrapper in changedItems.
 * MenuCommand turns command strings into saves, imports, exports, inserts and removals. After a
 * save it clears the undo history unless the save was cancelled, and it raises Saved.
 */
using EventsEditor.Controls;
using Editors;
using IView = Editors.IView;
using Memento;
using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using WPFHelpers;
using WPFHelpers.DataVirtualization;
using ConfigSuite;
using System.ComponentModel;

namespace EventsEditor
{
	public partial class EventsView : ScrollViewer, IView, ISelectable, IDisposable
	{
		/// <summary>
		/// Reads everything from Document, and rebuilds the wrapper list, the change list and the
		/// DataContext from scratch.
		/// </summary>
		public void FillView(EventsDocument doc)
		{
			// initialize main document variables
			var header = FindResource("eventWrapper") as EventsHeaderWrapper;
			EventsWrapperItemProvider provider;

			// The header handlers are registered only at the end, so copying Enable here happens
			// before this view listens to the header.
			header.Enable = ((EventsDocument)Document).eventsList.EventsHeader.Enable;

			var events = ((EventsDocument)Document).eventsList._eventsSerialization;
			// Both lists are recreated, so the Insert calls below append from position zero and
			// each wrapper's Index equals its event's position.
			m_lsItems = new List<object>();
			this.changedItems = new List<object>();

			for (int i = 0; i < events.Count; ++i)
			{
				// Insert the item in order to create the GUI element out of it
				var item = events[i];
				Insert(item);
			}

			// initialize item collections
			m_listChangedEvents = new List<IndexEventsWrapper>(m_lsItems.Count);

			// initialize data and load them into the GUI
			for (int j = 0; j < m_lsItems.Count; j++)
			{
				// register a change entry for the item
				m_listChangedEvents.Add(new IndexEventsWrapper(j));

				// replace the item with its cached wrapper, if there is one
				if (wrapperCache.Count > 0 && wrapperCache.ContainsKey(j))
				{
					m_lsItems[j] = wrapperCache[j];
				}
			}

			// The provider gets the final item count plus the fetch, release and change callbacks,
			// so it must be built after the list is complete.
			provider = new EventsWrapperItemProvider(m_lsItems.Count, FetchWrappers, ReleaseWrappers, AddChangedWrapper, InsertChangedWrapper, RemoveChangedWrapper);
			DataContext = new VirtualizingCollection<EventsWrapper>(provider, 50, 5000);
			triggerItems.Add(m_lsItems);

			header.RegisterOnPropertyChanging(OnEnablePropertyChanging);
			header.RegisterOnPropertyChanged(OnEventPropertyChanged);
		}

		/// <summary>
		/// Inserts an event into the view
		/// </summary>
		/// <param name="newEvent">The event to wrap, or null to create a new one</param>
		/// <returns>The wrapper created for the event</returns>
		public EventsWrapper Insert(object newEvent)
		{
			VirtualizingCollection<EventsWrapper> collection;
			EventsWrapper wrapper;

			// A non-null event is only wrapped, while null creates a fresh event and appends it to
			// the document's serialization list.
			if (newEvent != null)
			{
				wrapper = new EventsWrapper(newEvent, this, true);
			}
			else
			{
				wrapper = new EventsWrapper(this);
				tagWrapper = wrapper.Wrapper as EventTagWrapper;
				((EventsDocument)Document).eventsList._eventsSerialization.Add(tagWrapper.Event);
			}

			m_lsItems.Add(wrapper);
			changedItems.Add(wrapper);
			// The wrapper was just appended, so IndexOf returns the last position, Count - 1.
			wrapper.Index = m_lsItems.IndexOf(wrapper);

			wrapper.RegisterOnCloneEvent(OnWrapperCloned);

			// When ItemsSource is null, the wrapper lives only in m_lsItems. A source of any other
			// type would make this cast throw.
			collection = (VirtualizingCollection<EventsWrapper>)TriggersList.ItemsSource;

			if (collection != null)
			{
				collection.ItemsProvider.InsertElement(wrapper.Index, wrapper);
			}

			wrapper.RegisterOnPropertyChanged(OnEventPropertyChanged);

			return wrapper;
		}

		public FrameworkElement Container
		{
			get { return this; }
		}

		public event EventHandler Saved
		{
			add
			{
				EventHandler current;
				EventHandler previous;
				EventHandler combined;

				// A lock-free update retries when another thread changed enableChangedHandler
				// between the read and the CompareExchange.
				current = enableChangedHandler;
				do
				{
					previous = current;
					combined = (EventHandler)Delegate.Combine(previous, value);
					current = Interlocked.CompareExchange(ref enableChangedHandler, combined, previous);
				} while (current != previous);
			}
			remove
			{
				EventHandler current;
				EventHandler previous;
				EventHandler combined;

				current = enableChangedHandler;

				do
				{
					previous = current;
					combined = (EventHandler)Delegate.Remove(previous, value);
					current = Interlocked.CompareExchange(ref enableChangedHandler, combined, previous);
				} while (current != previous);
			}
		}

		public void MenuCommand(string cmd)
		{
			// Save and SaveAll pass only changedItems, while SaveAs passes every item in
			// m_lsItems.
			if (cmd == "SaveAll")
			{					
				UpdateData();
				document.Save(Items, headerWrapper.HeaderProperties, changedItems, m_listChangedEvents);
				if (!((EventsDocument)Document).SaveCancel)
				{
					undoHistory.Clear();
				}

				// Saved is raised with null arguments whether or not the save was cancelled.
				if (enableChangedHandler != null)
				{
					enableChangedHandler(this, null);
				}
			}
			else if (cmd == "Save")
			{
				UpdateData();
				document.Save(Items, headerWrapper.HeaderProperties, changedItems, m_listChangedEvents);
				if (!((EventsDocument)Document).SaveCancel)
				{
					undoHistory.Clear();
				}

				if (enableChangedHandler != null)
				{
					enableChangedHandler(this, null);
				}
			}
			else if (cmd == "SaveAs")
			{
				UpdateData();
				document.SaveAs(Items, headerWrapper.HeaderProperties, m_lsItems, m_listChangedEvents);
				if (!((EventsDocument)Document).SaveCancel)
				{
					undoHistory.Clear();
				}

				if (enableChangedHandler != null)
				{
					enableChangedHandler(this, null);
				}
			}
			else if (cmd == "ImportTrigger")
			{
				ImportTrigger();
			}
			else if (cmd == "ExportTrigger")
			{
				ExportTrigger();
			}
			else if (cmd == "InsertEvent")
			{
				InsertEvent();
			}
			else if (cmd == "RemoveEvent")
			{
				RemoveEvent();
			}
		}

	}
}
