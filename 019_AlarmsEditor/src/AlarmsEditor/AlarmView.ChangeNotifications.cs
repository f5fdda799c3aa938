/*
 * Turns edits made on single alarm rows into memento objects, applies each one through
 * ApplyMemento and marks the owning document dirty, and it also drives selection and highlighting
 * in the alarms list box. Each Notify method builds a change record from the wrapper's Index and
 * one field value. ReportAlarmSnapshot instead captures all thresholds and flags at once and finds
 * the row by Id. Highlight and the selection handler both unwrap DataWrapper entries and skip
 * those whose Data is null.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using AlarmsEditor.Controls;
using Kernel.Messages;
using WPFHelpers;
using WPFHelpers.DataVirtualization;
using Editors;
using Kernel;
using AlarmsEditor.Mementos;

namespace AlarmsEditor
{
	public partial class AlarmView : ScrollViewer, IView, ISelectable, IDisposable
	{
		public EditorReference LateHighlight
		{
			get { return editorReference; }
			set
			{
				editorReference = value;
			}
		}

		internal void ReportAlarmSnapshot(AlarmItemWrapper obj)
		{
			// Index stays -1 when no row's Data matches the Id; the loop does not break, so the
			// last matching row wins, and IndexOf scans the list again.
			int index = -1;
			foreach (var dw in Items)
			{
				if (dw.Data != null && dw.Data.Id == obj.Id)
				{
					index = Items.IndexOf(dw);
				}
			}
			// Unlike the single-field changes, the snapshot records every threshold and flag, so
			// one memento covers all of the row's values.
			AlarmSnapshot nfi = new AlarmSnapshot(index, obj.Tag, obj.Hi, obj.HiHi, obj.Lo, obj.LoLo, obj.Deviation,obj.Freeze, obj.WatchDog, obj.True, obj.False);
			ApplyMemento(nfi);
			document.IsDirty = true;
		}

		internal void NotifyDaysChanged(AlarmItemWrapper obj)
		{
			// Takes the row position from the wrapper's own Index instead of searching Items by Id
			// as ReportAlarmSnapshot does.
			DaysChange updateRequest = new DaysChange(obj.Index, obj.Days);
			ApplyMemento(updateRequest);
			document.IsDirty = true;
		}

		internal void NotifyHiChanged(AlarmItemWrapper obj)
		{
			HiChange updateRequest = new HiChange(obj.Index, obj.Hi);
			ApplyMemento(updateRequest);
			document.IsDirty = true;
		}

		internal void NotifyHiHiChanged(AlarmItemWrapper obj)
		{
			HiHiChange updateRequest = new HiHiChange(obj.Index, obj.HiHi);
			ApplyMemento(updateRequest);
			document.IsDirty = true;
		}

		internal void NotifyLoChanged(AlarmItemWrapper obj)
		{
			LoChange updateRequest = new LoChange(obj.Index, obj.Lo);
			ApplyMemento(updateRequest);

			document.IsDirty = true;
		}

		internal void NotifyLoLoChanged(AlarmItemWrapper obj)
		{
			LoLoChange updateRequest = new LoLoChange(obj.Index, obj.LoLo);
			ApplyMemento(updateRequest);
			document.IsDirty = true;
		}

		internal void NotifyDeviationChanged(AlarmItemWrapper obj)
		{
			DeviationChange updateRequest = new DeviationChange(obj.Index, obj.Deviation);
			ApplyMemento(updateRequest);
			document.IsDirty = true;
		}

		internal void NotifyFreezeChanged(AlarmItemWrapper obj)
		{
			FreezeChange updateRequest = new FreezeChange(obj.Index, obj.Freeze);
			ApplyMemento(updateRequest);
			document.IsDirty = true;
		}

		internal void NotifyWatchDogChanged(AlarmItemWrapper obj)
		{
			WatchDogChange updateRequest = new WatchDogChange(obj.Index, obj.WatchDog);
			ApplyMemento(updateRequest);
			document.IsDirty = true;
		}

		internal void NotifyTrueChanged(AlarmItemWrapper obj)
		{
			TrueChange updateRequest = new TrueChange(obj.Index, obj.True);
			ApplyMemento(updateRequest);
			document.IsDirty = true;
		}

		internal void NotifyFalseChanged(AlarmItemWrapper obj)
		{
			FalseChange updateRequest = new FalseChange(obj.Index, obj.False);
			ApplyMemento(updateRequest);
			document.IsDirty = true;
		}

		public void Highlight(EditorReference reference)
		{
			// Clearing first means that if no Id matches, the list ends with nothing selected.
			AlarmsListBox.SelectedItem = null;
			foreach (DataWrapper<AlarmItemWrapper> alarmItem in Items)
			{
				if (alarmItem.Data == null)
					continue;
				Guid id = alarmItem.Data.Id;
				// The cast throws InvalidCastException if the reference is not an
				// AlarmEditorReference.
				if (id.Equals(((AlarmEditorReference)reference).m_sAlarmId))
				{
					AlarmsListBox.SelectedItem = alarmItem;
					AlarmsListBox.ScrollIntoView(alarmItem);
					return;
				}
			}
		}

		private void OnAlarmsSelectionChanged(object sender, SelectionChangedEventArgs e)
		{
			ListBox listBox = sender as ListBox;
			if (listBox == null)
				return;
			AlarmItemWrapper alarmItemWrapper = null;
			if (listBox.SelectedItem != null)
			{
				// SelectedItem may be either the bare wrapper or its DataWrapper container, so
				// both shapes are unwrapped.
				if (listBox.SelectedItem is AlarmItemWrapper)
					alarmItemWrapper = listBox.SelectedItem as AlarmItemWrapper;
				else
					alarmItemWrapper = ((DataWrapper<AlarmItemWrapper>)listBox.SelectedItem).Data;
			}
			// When the selection is cleared or Data is null, OnSelected is skipped and the event
			// is left unhandled.
			if (alarmItemWrapper == null)
				return;
			OnSelected(alarmItemWrapper.ItemObject);
			if (e != null)
				e.Handled = true;
		}
	}
}
