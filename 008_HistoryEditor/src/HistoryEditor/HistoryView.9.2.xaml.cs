namespace HistoryEditor
{
    using System;
    using System.Collections;
    using System.ComponentModel;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Controls.Primitives;
    using Editors;
    using HistoryEditor.Mementos;
    using Memento;
    using WPFHelpers.Controls;

    /// <summary>
    /// Interaction logic for HistoryView.xaml
    /// </summary>
    public partial class HistoryView : ScrollViewer
    {
        // -----------------------------------------------------------------------------------------------
        //
        // History Memento Items
        //
        // -----------------------------------------------------------------------------------------------

        #region Property Change Tracking

        /// <summary>
        /// Dispatches a changing property of a history item to its tracking handler
        /// </summary>
        /// <param name="c">The HistoryItem object whose property is changing</param>
        /// <param name="d">The property changing arguments</param>
        private void OnHistoryPropertyChanging(object c, PropertyChangingEventArgs d)
        {
            // This runs on PropertyChanging, before the new value is stored, so each handler reads
            // the old value and that is what undo restores. Property names not listed here are
            // ignored and leave no undo entry.
            switch (d.PropertyName)
            {
                case "Enable":
                    RecordEnableChange();
                    break;
                case "TagName":
                    RecordTagNameChange((HistoryItem)c);
                    break;
                case "Trigger":
                    TrackTagPickerTrigger();
                    break;
                case "TableName":
                    TrackTableName();
                    break;
                case "TableType":
                    TrackTableType();
                    break;
                case "IsTrigger":
                    TrackTriggerState((HistoryItem)c);
                    break;
                case "DaysToKeep":
                    RecordDaysToKeepChange((HistoryItem)c);
                    break;
                case "SaveToDisk":
                    RecordSaveToDiskChange((HistoryItem)c);
                    break;
                case "HistoryType":
                    TrackHistoryType((HistoryItem)c);
                    break;
                case "StoreQuality":
                    TrackStoreQuality();
                    break;
                case "TimeFrequency":
                    RecordTimeFrequencyChange((HistoryItem)c);
                    break;
                case "TsFormatIndex":
                    TrackTsFormatIndex((HistoryItem)c);
                    break;
                case "IsOnTagChanged":
                    TrackTagChanged((HistoryItem)c);
                    break;
                case "IsTimeFrequency":
                    TrackTimeFrequency((HistoryItem)c);
                    break;
                case "SaveTsFormatted":
                    TrackSaveTsFormat(c as HistoryItem);
                    break;
                case "TagChangeDeadBand":
                    RecordTagDeadBandChange((HistoryItem)c);
                    break;
                case "TsFormatTypeIndex":
                    TrackTsFormatType((HistoryItem)c);
                    break;
                case "DatabaseConnection":
                    TrackDatabaseConnection((HistoryItem)c);
                    break;
                case "NeverDeleteHistory":
                    RecordNeverDeleteChange((HistoryItem)c);
                    break;
            }
        }

        #endregion

        #region Memento Operations

        /// <summary>
        /// Storage for Memento object for Undo/Redo
        /// </summary>
        /// <param name="c">The HistoryMemento object to store</param>
        private void ExecuteMemento(HistoryMemento c)
        {
            // Do not create undo/redo command if we are in the middle of an undo command
            if (!sCokdah8upe.InUndoRedo)
            {
                // Entries made while an undo or redo is being applied are skipped, so replaying a
                // step does not push a new entry or mark the document dirty through this path.
                sCokdah8upe.Do((IMemento<ArrayList>)c);
                document.IsDirty = true;
            }
        }

        /// <summary>
        /// Records an undo/redo entry for the tag name of the specified HistoryItem object
        /// </summary>
        /// <param name="c">The HistoryItem object containing the property item</param>
        internal void RecordTagNameChange(HistoryItem c)
        {
            // The row is passed as its position in HistoryItems together with the grid's index in
            // controlList, so the undo entry is tied to a position in the grid rather than to the
            // object.
            int tableRow = HistoryItems.IndexOf(c);
            ExecuteMemento(new TagNameChanges.TagNameChange(controlList.IndexOf(dgHistoryItems), tableRow, c.TagName));
        }

        /// <summary>
        /// Records an undo/redo entry for the never delete history setting
        /// </summary>
        /// <param name="c">The HistoryItem object containing the property item</param>
        internal void RecordNeverDeleteChange(HistoryItem c)
        {
            // These setting entries use the index of document.DefaultItem as their control,
            // whichever HistoryItem raised the change, so they always undo against the default
            // settings control.
            ExecuteMemento(new NeverDeleteChanges.NeverDeleteChange(controlList.IndexOf(document.DefaultItem), c.NeverDeleteHistory));
        }

        /// <summary>
        /// Records an undo/redo entry for the save to disk setting
        /// </summary>
        /// <param name="c">The HistoryItem object containing the property item</param>
        internal void RecordSaveToDiskChange(HistoryItem c)
        {
            ExecuteMemento(new SaveToDiskChanges.SaveToDiskChange(controlList.IndexOf(document.DefaultItem), c.SaveToDisk));
        }

        /// <summary>
        /// Records an undo/redo entry for the days to keep setting
        /// </summary>
        /// <param name="c">The HistoryItem object containing the property item</param>
        internal void RecordDaysToKeepChange(HistoryItem c)
        {
            ExecuteMemento(new DaysToKeepChanges.DaysToKeepChange(controlList.IndexOf(document.DefaultItem), c.DaysToKeep));
        }

        /// <summary>
        /// Records an undo/redo entry for the time frequency setting
        /// </summary>
        /// <param name="c">The HistoryItem object containing the property item</param>
        internal void RecordTimeFrequencyChange(HistoryItem c)
        {
            ExecuteMemento(new TimeFrequencyChanges.TimeFrequencyChange(controlList.IndexOf(document.DefaultItem), c.TimeFrequency));
        }

        /// <summary>
        /// Records an undo/redo entry for the tag change dead band of the specified HistoryItem object
        /// </summary>
        /// <param name="c">The HistoryItem object containing the property item</param>
        internal void RecordTagDeadBandChange(HistoryItem c)
        {
            // This follows the same row-and-grid scheme as the tag name entry, so the dead band is
            // restored to whatever item sits at this row.
            int tableRow = HistoryItems.IndexOf(c);
            ExecuteMemento(new TagDeadBandChanges.TagDeadBandChange(controlList.IndexOf(dgHistoryItems), tableRow, c.TagChangeDeadBand));
        }

        /// <summary>
        /// Records an undo/redo entry for the enable control
        /// </summary>
        internal void RecordEnableChange()
        {
            // The value comes from Document.Enable rather than from the item that raised the
            // change, because "Enable" is dispatched with no item and belongs to EnableControl.
            ExecuteMemento(new EnableChanges.EnableChange(controlList.IndexOf(EnableControl), Document.Enable));
        }

        #endregion
    }
}
