/*
 * A WPF grid view that shows an OPC HDA document's items in a virtualized list and edits them with
 * undo support. FillView copies the document's server, remote PC, trigger, action and enable
 * settings into the "opcHDAWrapper" resource. It then snapshots the serialized items into toSelect
 * and builds one index wrapper per item. A provider wired to the fetch, unload and change
 * callbacks feeds a new VirtualizingCollection. Insert adds wrappers to that collection, while
 * InsertOPCItem and RemoveOPCItem pair those list changes with undo mementos.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;
using System.Windows.Media;
using ConfigSuite.Internationalization;
using Editors;
using Editors.Controls;
using Memento;
using OPCHDAClientEditor.Controls;
using OPCHDAClientEditor.OPCHDAKernel;
using WPFHelpers.Controls;
using WPFHelpers.DataVirtualization;
using WPFHelpers.Dialogs;

namespace OPCHDAClientEditor;

public partial class OPCHDAView : Grid, IView, ISelectable, IDisposable, ICommunicationView, INotifyPropertyChanged
{
		public void FillView(OPCHDADocument doc, bool saving = false)
		{
			List<IndexOPCHDAItemWrapper> list = new List<IndexOPCHDAItemWrapper>();
			// Unless saving, items whose Index is -1 are set aside because indexedItems is
			// replaced below; they are re-inserted once the new collection exists.
			if (!saving && indexedItems != null && indexedItems.Count != 0)
			{
				foreach (IndexOPCHDAItemWrapper item in indexedItems)
				{
					if (item.Index == -1)
					{
						list.Add(item);
					}
				}
			}
			// The ItemsSource is detached here and a fresh collection is assigned only after the
			// provider is built.
			OPCHDAList.ItemsSource = null;
			boundItems.Clear();
			OPCHDAWrapper oPCHDAWrapper = FindResource("opcHDAWrapper") as OPCHDAWrapper;
			oPCHDAWrapper.Server = ((OPCHDADocument)Document).contract.OPCHDASerialization.Server;
			// When the document has no RemotePC, the wrapper's RemotePC is left unchanged and the
			// text box shows "localhost". A name other than localhost switches the wrapper's
			// foreground to black.
			if (!string.IsNullOrEmpty(((OPCHDADocument)Document).contract.OPCHDASerialization.RemotePC))
			{
				oPCHDAWrapper.RemotePC = ((OPCHDADocument)Document).contract.OPCHDASerialization.RemotePC;
				if (!string.IsNullOrEmpty(oPCHDAWrapper.RemotePC))
				{
					if (!oPCHDAWrapper.RemotePC.Equals("localhost", StringComparison.CurrentCultureIgnoreCase))
					{
						oPCHDAWrapper.Foreground = Brushes.Black;
					}
				}
			}
			else
			{
				((TagAutoCompleteBox)m_oTextBoxRemotePC).Text = "localhost";
			}
			oPCHDAWrapper.Trigger = ((OPCHDADocument)Document).contract.OPCHDASerialization.Trigger;
			oPCHDAWrapper.Action = ((OPCHDADocument)Document).contract.OPCHDASerialization.Action;
			oPCHDAWrapper.Enable = ((OPCHDADocument)Document).contract.OPCHDASerialization.Enable;
			lastRemotePC = oPCHDAWrapper.RemotePC;
			toSelect.Clear();
			foreach (OPCHDAItemProperties itemProperties in ((OPCHDADocument)Document).contract.OPCHDASerialization.ItemsList)
			{
				toSelect.Add(itemProperties);
			}
			// There is one index wrapper per serialized item, numbered from zero; for example,
			// three items get indices 0, 1 and 2.
			indexedItems = new List<IndexOPCHDAItemWrapper>(toSelect.Count);
			for (int i = 0; i < toSelect.Count; i++)
			{
				indexedItems.Add(new IndexOPCHDAItemWrapper(i));
			}
			OPCHDAItemWrapperProvider provider = new OPCHDAItemWrapperProvider(toSelect.Count, new FetchRangeDelegate(GetItemRange), new UnloadPageDelegate(ReplaceClonedItems), new AddChangedHDAItemDelegate(AddIndexedItem), new InsertChangedHDAItemDelegate(MoveItemToIndex), new RemoveChangedHDAItemDelegate(UnindexItem));
			OPCHDAList.ItemsSource = new VirtualizingCollection<OPCHDAItemWrapper>(provider, 100, 5000);
			// The handler is registered after the settings are copied, so those assignments are
			// not reported to OnDocumentPropertyChanging.
			oPCHDAWrapper.RegisterOnPropertyChanging(new PropertyChangingEventHandler(OnDocumentPropertyChanging));
			if (!saving && list.Count > 0)
			{
				foreach (IndexOPCHDAItemWrapper item in list)
				{
					Insert(item);
				}
			}
		}

		public void Insert(object newItem)
		{
			DateTime time = new DateTimeConfig().DateTime;
			OPCHDAItemWrapper val;
			if (newItem != null)
			{
				// An IndexOPCHDAItemWrapper brings its existing wrapper and Index. Any other
				// object is wrapped fresh at index 0 with the clone handler attached. This branch
				// returns without timestamps or selection.
				int index = 0;
				if (newItem is IndexOPCHDAItemWrapper)
				{
					val = ((IndexOPCHDAItemWrapper)newItem).Wrapper;
					index = val.Index;
				}
				else
				{
					val = new OPCHDAItemWrapper(this, newItem, false);
					val.OnCloneHDAItem += new CloneHDAItemDelegate(OPCItemWrapper_OnCloneHDAItem);
				}
				VirtualizingCollection<OPCHDAItemWrapper> val2 = OPCHDAList.ItemsSource as VirtualizingCollection<OPCHDAItemWrapper>;
				if (val2 != null)
				{
					val2.Add(new DataWrapper<OPCHDAItemWrapper>(index, val));
				}
				return;
			}
			// A null item creates a blank wrapper at index 0, and its ItemObject is read and
			// discarded.
			val = new OPCHDAItemWrapper(this);
			val.OnCloneHDAItem += new CloneHDAItemDelegate(OPCItemWrapper_OnCloneHDAItem);
			_ = val.ItemObject;
			VirtualizingCollection<OPCHDAItemWrapper> val3 = OPCHDAList.ItemsSource as VirtualizingCollection<OPCHDAItemWrapper>;
			if (val3 != null)
			{
				val3.Add(new DataWrapper<OPCHDAItemWrapper>(0, val));
			}
			// InUndoRedo is set before each timestamp assignment and cleared afterwards. This
			// gives start and end the same DateTimeConfig time while the undo history is flagged.
			InUndoRedo = true;
			val.StartTimeDate = time;
			InUndoRedo = true;
			val.EndTimeDate = time;
			InUndoRedo = false;
			SetSelectedItem(val);
		}

		public bool InUndoRedo
		{
			get
			{
				return undoHistory.InUndoRedo;
			}
			set
			{
				undoHistory.InUndoRedo = value;
			}
		}

		public FrameworkElement Container => this;

		/// <summary>
		/// Handlers added to Saved and Loaded are ignored, so subscribers are never called.
		/// </summary>
		public event EventHandler Saved
		{
			add
			{
			}
			remove
			{
			}
		}

		public event EventHandler Loaded
		{
			add
			{
			}
			remove
			{
			}
		}

		private void InsertOPCItem()
		{
			// The document is marked dirty before the blank item is added, and the memento records
			// the list's position in localItems afterwards.
			m_OPCHDADocument.IsDirty = true;
			Insert(null);
			// The memento stores the list's position in localItems.
			undoHistory.Do((IMemento<ArrayList>)new AddItemUndo.AddItemMemento(localItems.IndexOf(OPCHDAList)));
		}

		private void RemoveOPCItem()
		{
			// A No answer cancels, and any other result proceeds.
			if (CustomMessageBox.Show(Window.GetWindow(this), StringTable.RemoveOPCHA_Confirm_Text, StringTable.RemoveTag_Confirm_Caption, MessageBoxButton.YesNo) == MessageBoxResult.No)
			{
				return;
			}
			IList selectedItems = OPCHDAList.SelectedItems;
			VirtualizingCollection<OPCHDAItemWrapper> val = OPCHDAList.ItemsSource as VirtualizingCollection<OPCHDAItemWrapper>;
			if (val == null)
			{
				return;
			}
			// Each pass takes SelectedItems[0] and pushes a memento holding its position and index
			// before removing it. The pass repeats while the selection is non-empty.
			while (selectedItems.Count > 0)
			{
				DataWrapper<OPCHDAItemWrapper> tag = selectedItems[0] as DataWrapper<OPCHDAItemWrapper>;
				InsertItemUndo.InsertItemMemento memento = new InsertItemUndo.InsertItemMemento(localItems.IndexOf(OPCHDAList), tag.Index, tag);
				PushOPCHDAMemento(memento);
				val.RemoveAt(tag.Index);
				Document.IsDirty = true;
			}
		}

		public IDocument Document
		{
			get
			{
				return m_OPCHDADocument;
			}
			// Assigning anything that is not an OPCHDADocument sets the field to null.
			set
			{
				m_OPCHDADocument = value as OPCHDADocument;
			}
		}
}
