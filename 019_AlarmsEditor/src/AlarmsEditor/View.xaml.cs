/*
 * Part of the alarm view that keeps undo and redo history for alarm rows and document settings.
 * Row wrappers raise property-changing events, which are sent by property name to handlers that
 * record the row's state before the edit. Property-changed events then mark the document dirty and
 * refresh the alarm list. Undo and Redo replay the history, and while a replay is running
 * ApplyMemento records nothing.
 */
using AlarmsEditor.Controls;
using AlarmsEditor.Mementos;
using Editors;
using System;
using System.ComponentModel;
using System.Windows.Controls;
using WPFHelpers.DataVirtualization;

namespace AlarmsEditor
{
    /// <summary>
    /// Interaction logic for AlarmView.xaml
    /// </summary>
    public partial class AlarmView : ScrollViewer, IView, ISelectable, IDisposable
    {
        public int UndoCount => undoHistory.UndoCount;
        public int RedoCount => undoHistory.RedoCount;

        public void Undo()
        {
            // When there is nothing to undo, the call does nothing: the dirty flag and the list
            // are left alone.
            if (undoHistory.CanUndo)
            {
                undoHistory.Undo();

                //pull the memento out unapply it and put it back with the ability to redo 
                undoHistory.ClearIsDirty(this.document);

                RefreshAlarmsList();
            }
        }

        public void Redo()
        {
            if (undoHistory.CanRedo)
            {
                //pull the memento out reapply it and put it back
                undoHistory.Redo();
                // After a redo the document always differs from what was reloaded, so it is marked
                // dirty outright.
                document.IsDirty = true;

                RefreshAlarmsList();
            }
        }
        
        private void ApplyMemento(AlarmsMemento m)
        {
            // Undo and Redo change row properties, and those changes raise the same events that
            // record mementos. Returning here keeps that replay from adding new history entries.
            if (undoHistory.InUndoRedo)
                return;

            undoHistory.Do(m);
            document.IsDirty = true;
        }

        internal void RecordItemChange(AlarmItemWrapper item)
        {
           // The index stays -1 if no loaded row has a matching Id.
           int index = -1;
           
           // Entries whose Data is null are skipped. Every entry is scanned, so the index of the
           // last match wins. For example, with loaded Ids 7 and 9 at positions 0 and 1, item Id 9
           // gives index 1.
           foreach (DataWrapper<AlarmItemWrapper> dataWrapper in Items)
            {
                if (dataWrapper.Data == null)
                    continue;
                
                if (dataWrapper.Data.Id == item.Id)
                    index = Items.IndexOf(dataWrapper);
            }

            AlarmItemWrapper tableRow = item;

            // The memento captures every editable field of the row, along with its tag
            // description, so one entry can restore the whole row.
            var m = new AlarmItemMemento(index, tableRow.Tag, tableRow.Hi, tableRow.HiHi, tableRow.Lo, tableRow.LoLo, tableRow.Deviation,
                tableRow.Freeze, tableRow.WatchDog, tableRow.True, tableRow.False,
                tableRow.NeverDeleteHistory, tableRow.Days, tableRow.Item.TagDescription);

            // This goes straight to the history, not through ApplyMemento. It therefore does not
            // check InUndoRedo and does not set the dirty flag.
            undoHistory.Do(m);
        }

        private void OnPropertyChanging(object sender, PropertyChangingEventArgs e)
        {         
            String propertyName = e.PropertyName;

            if (propertyName == null)
                return;

            int strLen = propertyName.Length;

            // Switching on the name's length first means each name is compared only with
            // candidates of the same length. For example, "HiHi" (4 characters) is checked against
            // four names. Names of lengths not listed are ignored.
            switch (strLen)
            {
                case 2:
                    if (e.PropertyName == "Hi")
                    {
                        NotifyHiChanged((AlarmItemWrapper)sender);
                    }
                    else if (e.PropertyName == "Lo")
                    {
                        NotifyLoChanged((AlarmItemWrapper)sender);
                    }
                    break;

                case 3:
                    if (propertyName == "Tag")
                    {
                        ReportAlarmSnapshot((AlarmItemWrapper)sender);
                    }
                    break;

                case 4:
                    if (propertyName == "True")
                    {
                        NotifyTrueChanged((AlarmItemWrapper)sender);
                    }
                    else if (propertyName == "HiHi")
                    {
                        NotifyHiHiChanged((AlarmItemWrapper)sender);
                    }
                    else if (propertyName == "LoLo")
                    {
                        NotifyLoLoChanged((AlarmItemWrapper)sender);
                    }
                    else if (propertyName == "Days")
                    {
                        NotifyDaysChanged((AlarmItemWrapper)sender);
                    }
                    break;

                case 5:
                    if (propertyName == "False")
                    {
                        NotifyFalseChanged((AlarmItemWrapper)sender);
                    }
                    break;

                case 6:
                    if (propertyName == "Freeze")
                    {
                        NotifyFreezeChanged((AlarmItemWrapper)sender);
                    }
                    break;

                case 8:
                    if (propertyName == "WatchDog")
                    {
                        NotifyWatchDogChanged((AlarmItemWrapper)sender);
                    }
                    break;

                case 9:
                    if (propertyName == "Deviation")
                    {
                        NotifyDeviationChanged((AlarmItemWrapper)sender);
                    }
                    break;

                case 18:
                    if (propertyName == "NeverDeleteHistory")
                    {
                        RecordItemIndex((AlarmItemWrapper)sender);
                    }
                    break;
            }
        }

        
        private void OnPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Changes to IsNumeric or IsBool only refresh the list and leave the dirty flag
            // untouched. Every other property marks the document dirty before refreshing.
            if (e.PropertyName.CompareTo("IsNumeric") == 0)
            {           
                RefreshAlarmsList();
                return;
            }
            else if (e.PropertyName.CompareTo("IsBool") == 0)
            {    
                RefreshAlarmsList();
                return;
            }

            document.IsDirty = true;
            RefreshAlarmsList();
        }

        internal void RecordItemIndex(AlarmItemWrapper row)
        {
            AlarmItemWrapper tableRow = row;

            // Only the row's Index and its NeverDeleteHistory value are stored.
            var h = new AlarmIndexState(row.Index, tableRow.NeverDeleteHistory);

            ApplyMemento(h);
            document.IsDirty = true;
        }

        internal void RecordConnection()
        {
            // The memento stores the selected item's position in connectionItems2 together with
            // the document's current DatabaseConnection.
            ApplyMemento(new ConnectionMemento(connectionItems2.IndexOf(cbConnItem), document.DatabaseConnection));
            document.IsDirty = true;
        }

        internal void RecordAlarmType()
        {
            // The alarm type's position is also looked up in connectionItems2, and it is paired
            // with the document's current AlarmType.
            ApplyMemento(new AlarmTypeMemento(connectionItems2.IndexOf(cbAlarmType), document.AlarmType));
            document.IsDirty = true;
        }
    }
}
