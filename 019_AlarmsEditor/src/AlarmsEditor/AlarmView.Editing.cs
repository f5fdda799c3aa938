/*
 * Loads an alarm document into the list view, routes menu commands, looks for tag name clashes and
 * selects newly inserted alarms. FillView fills alarmItems through Insert, pairs each entry with
 * an IndexAlarmWrapper by position, and binds a virtualizing collection whose provider calls back
 * into the wrapper methods. Undo and redo track an ArrayList holding that collection and two combo
 * boxes. The save commands flush edits with UpdateData, pass Items, alarmItems and alarmWrappers
 * to the document, clear the undo history and raise changedHandler. Every menu command ends by
 * calling PushOriginalData and refreshing the list box.
 */
using System;
using System.ComponentModel;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

using Editors;
using Memento;
using WPFHelpers.Controls;
using WPFHelpers;
using WPFHelpers.DataVirtualization;
using AlarmsEditor.Controls;

using Kernel.Tag;
using Kernel;

namespace AlarmsEditor
{
    /// <summary>
    /// Interaction logic for AlarmView.xaml
    /// </summary>
    public partial class AlarmView : System.Windows.Controls.ScrollViewer, IView, ISelectable, IDisposable
    {
        /// <summary>
        /// Initialize controls and insert content into the view controls (Alarms, etc).
        /// </summary>
        /// <param name="doc"></param>
        public void FillView(ADocument doc)
        {
            document = doc;

            // The list is recreated here, so the loop starts from an empty list and anything left
            // from an earlier FillView call is dropped.
            alarmItems = new List<object>();
            foreach (var item in doc.Alarms)
            {
                Insert(item);
            }

            // Wrappers hold only a position: three alarms give wrappers 0, 1 and 2, with capacity
            // preset to the alarm count.
            alarmWrappers = new List<IndexAlarmWrapper>(alarmItems.Count);
            for (var i = 0; i < alarmItems.Count; i++)
            {
                alarmWrappers.Add(new IndexAlarmWrapper(i));
            }

            AlarmWrapperItemProvider listItemsProvider;

            // Initialize the virtualized listbox for the Alarm list
            listItemsProvider = new AlarmWrapperItemProvider(alarmItems.Count, GetWrappersInRange, DetachWrappers, AddWrapper, InsertWrapper, RemoveWrapperAt);
            // Items reads the collection back from this DataContext, so it has to be set before
            // Items is added to connectionItems2 below.
            AlarmsListBox.DataContext = new VirtualizingCollection<AlarmItemWrapper>(listItemsProvider, 5, 5000);

            // The list is created before the history so that UndoRedoHistory gets this same
            // instance, which is then filled with the tracked controls.
            connectionItems2 = new ArrayList();

            // set undo/redo
            undoHistory = new UndoRedoHistory<ArrayList>(connectionItems2);

            connectionItems2.Add(Items);
            connectionItems2.Add(cbAlarmType);
            connectionItems2.Add(cbConnItem);

            // PushOriginalData has an empty body in this class.
            PushOriginalData();
        }

        /// <summary>
        /// Throws InvalidCastException if DataContext holds some other type, and returns null
        /// before FillView has set it.
        /// </summary>
        public VirtualizingCollection<AlarmItemWrapper> Items
        {
            get
            {
                return (VirtualizingCollection<AlarmItemWrapper>)AlarmsListBox.DataContext;
            }
        }

        /// <summary>
        /// Returns the view's own wrapper list, not a copy, so changes made by callers reach the
        /// view.
        /// </summary>
        public List<IndexAlarmWrapper> ListChangedAlarms
        {
            get
            {
                return alarmWrappers;
            }
        }

        public void UpdateConnectionItems()
        {
            cbConnItem.ItemsSource = document.ConnectionItems;
            cbConnItem.SelectedItem = document.DatabaseConnection;
        }

        /// <summary>
        /// Handles the changing event rather than the changed one, so RecordConnection and
        /// RecordAlarmType run before the new value is in place; names must match exactly.
        /// </summary>
        private void HandleDocumentPropertyChanging(object sender, PropertyChangingEventArgs e)
        {
            if (e.PropertyName.Equals("DatabaseConnection"))
                RecordConnection();
            else if (e.PropertyName.Equals("AlarmType"))
                RecordAlarmType();
        }

        private void HandleAlarmTypePropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName.Equals("AlarmType"))
            {
                // Alarm type index 0 hides both the connection combo box and its label; any other
                // index shows them.
                cbConnItem.Visibility = cbAlarmType.SelectedIndex == 0 ? Visibility.Hidden : Visibility.Visible;
                lbConnItem.Visibility = cbAlarmType.SelectedIndex == 0 ? Visibility.Hidden : Visibility.Visible;
            }
        }

        /// <summary>
        /// Unknown commands fall to default but still pass through PushOriginalData and the refresh
        /// at the end.
        /// </summary>
        public void MenuCommand(string cmd)
        {
            switch (cmd)
            {
                case "Undo":
                    Undo();
                    break;
                case "Redo":
                    Redo();
                    break;
                case "Save":
                    if (CanSave())
                    {
                        // Edits are flushed before the document gets the collections, and the
                        // history is cleared only after saving, so steps made before the save can
                        // no longer be undone.
                        UpdateData();
                        document.Save(Items, alarmItems, alarmWrappers);
                        undoHistory.Clear();
                        changedHandler?.Invoke(AlarmsListBox, null);
                    }
                    break;
                case "SaveAs":
                    if (CanSave())
                    {
                        UpdateData();
                        document.SaveAs(Items, alarmItems, alarmWrappers);
                        undoHistory.Clear();
                        changedHandler?.Invoke(AlarmsListBox, null);
                    }
                    break;
                case "SaveAll":
                    if (CanSave())
                    {
                        UpdateData();
                        // SaveAll takes the same steps as Save and saves only this view's
                        // document.
                        document.Save(Items, alarmItems, alarmWrappers);
                        undoHistory.Clear();
                        changedHandler?.Invoke(AlarmsListBox, null);
                    }
                    break;
                case "InsertAlarm":
                    InsertAlarm();
                    break;
                case "RemoveAlarm":
                    RemoveAlarm();
                    break;
                case "ImportAlarm":
                    ImportAlarm();
                    break;
                case "ExportAlarm":
                    ExportAlarm();
                    break;
                default:
                    break;
            }

            // Runs after every command, including failed saves and unknown names.
            PushOriginalData();
            AlarmsListBox.Items.Refresh();
        }

        /// <summary>
        /// Always true, so every save branch in MenuCommand always runs.
        /// </summary>
        public bool CanSave()
        {
            return true;
        }

        /// <summary>
        /// Returns the list of tags with errors
        /// </summary>
        public List<string> FindError(string lh, string item, List<ITag> tagsList, ref List<string> tagsWithErrors)
        {
            // aux stays null, and allItems empty, unless the enumerator's first entry for "@" + lh
            // has no error.
            ITypeString aux = null;
            List<ITag> allItems = new List<ITag>();

            /* ----------------------------------------------------------------------------------------------------------------
             * Find all items of lh register
             *  ---------------------------------------------------------------------------------------------------------------
             *  Obs: The Left Hand side register (lh) has an indirect address, so it's necessary to find all connected items
             *  in accord with the register's index.
             *  
             * Examples:
             * 
             * 1. [D0/D1] BIT_A    --> it's necessary to find all the tags in D0 --> {[0/0] tag1; [0/1] tag2; ... [0/15] tag16}
             * 2. [D1/D0] BIT_B    --> it's necessary to find all the tags in D1 --> {[1/0] tag1; [1/1] tag2; ... [1/15] tag16}
             * 
             * In this example is needed to find the next tags:
             * 
             *      [0/0] tag1; [0/1] tag2; ... [0/15] tag16; 
             *      [1/0] tag1; [1/1] tag2; ... [1/15] tag16
             *      
             
             * ---------------------------------------------------------------------------------------------------------------- */
            GeneralTagEnumerator e = new GeneralTagEnumerator("@" + lh, null);
            // Only the first enumerated entry is examined.
            if (e.MoveNext())
            {
                if (e.Current.ErrorCode.Key == EnumTagStringErrors.NoError)
                    aux = e.FindTag(e.Current); //get the tag Vector
            }
            e.Dispose();
            e = null;

            // Get all the tags from the Vector
            if (aux is ITag)
                TagManager.GetAllITags(aux, allItems);
            else if (aux is AbstractVector)
                TagManager.GetAllITags(aux, allItems);
            else if (aux is TagManager)
                TagManager.GetAllITags(aux, allItems);


            // Find a lh error in the tag grid
            for (int j = 0; j < tagsList.Count; j++)
            {
                // Names are compared by short name, so a tag named "GROUP/D0" matches lh "D0";
                // tname equals lh here, so both adds put in the same string, once.
                string tname = GetTagShortName((tagsList[j].Value.Tag as AbstractTag).Name.ValueString);
                if (tname == lh)
                {
                    if (!tagsWithErrors.Contains(lh)) tagsWithErrors.Add(lh);
                    if (!tagsWithErrors.Contains(tname)) tagsWithErrors.Add(tname);
                }
            }

            // Find a lh error in the alarm grid
            for (int j = 0; j < allItems.Count; j++)
            {
                // A tag under lh's vector whose short name equals item marks item as an error.
                string tname = GetTagShortName((allItems[j].Value.Tag as AbstractTag).Name.ValueString);
                if (tname == item)
                {
                    if (!tagsWithErrors.Contains(item)) tagsWithErrors.Add(item);
                    if (!tagsWithErrors.Contains(tname)) tagsWithErrors.Add(tname);
                }
            }


            // Check ambiguity
            foreach (ITag tg in tagsList)
            {
                // Any short name present in both lists marks both item and lh; the check costs
                // tagsList.Count times allItems.Count comparisons.
                foreach (ITag tg1 in allItems)
                {
                    string taga = GetTagShortName((tg.Value.Tag as AbstractTag).Name.ValueString);
                    string tagb = GetTagShortName((tg1.Value.Tag as AbstractTag).Name.ValueString);
                    if (taga == tagb)
                    {
                        if (!tagsWithErrors.Contains(item)) tagsWithErrors.Add(item);
                        if (!tagsWithErrors.Contains(lh)) tagsWithErrors.Add(lh);
                    }

                }

            }
            // Check ambiguity
            if (item == lh)
            {
                if (!tagsWithErrors.Contains(item)) tagsWithErrors.Add(item);

                if (!tagsWithErrors.Contains(lh)) tagsWithErrors.Add(lh);
            }

            // The same list passed by ref is returned; the Contains checks keep it free of
            // duplicates added by this method.
            return tagsWithErrors;
        }

        /// <summary>
        /// Get all items name from others database documents
        /// </summary>
        /// <param name="docName"></param>
        public List<string> GetAllAlarmItemsName(string docName)
        {
            List<string> nameList = new List<string>();
            // Every document is loaded anew on each call.
            var documents = new AEditor().LoadAllDocuments();

            foreach (var d in documents)
            {
                ADocument d1 = d as ADocument;

                // Entries that are not ADocument, and the document named docName, are skipped.
                if (d1 == null || d1.FullName == docName)
                    continue;

                foreach (AlarmItem i in d1.Alarms)
                {
                    // Empty tags are skipped; names are upper-cased and duplicates are kept.
                    if (!string.IsNullOrEmpty(i.Tag))
                        nameList.Add(i.Tag.ToUpper());
                }
            }

            return nameList;
        }

        /// <summary>
        /// Returns the text after the last '/', so "A/B/C" gives "C"; text without a slash is
        /// returned unchanged; a non-string argument throws at the cast.
        /// </summary>
        private static string GetTagShortName(object tag)
        {
            if (((string)tag).Contains('/'))
                return ((string)tag).Split('/').Last();
            else
                return (string)tag;
        }

        private void PushOriginalData()
        {
        }

        private void InsertAlarm()
        {
            var item = Insert();

            // The clone handler is attached only to alarms inserted through this path.
            item.OnCloneAlarm += new CloneAlarmDelegate(HandleCloneAlarm);

            // The flag is raised only for the SetSelectedItem call and lowered right after it.
            item.InUndoRedo = true;
            SetSelectedItem(item);
            item.InUndoRedo = false;

            // The memento is recorded after the new item is selected, then the document is marked
            // dirty.
            undoHistory.Do(new Mementos.ArrayListMemento());

            document.IsDirty = true;
        }

        public void SetSelectedItem(AlarmItemWrapper item)
        {
            int index = item.Index;

            // A negative Index means the position is not yet known; it is found and then cached on
            // the item.
            if (index < 0)
            {
                // Cloned items are looked up among the wrappers, which depends on how
                // IndexAlarmWrapper compares; others by their raw object in alarmItems. IndexOf
                // gives -1 when nothing matches.
                if (item.IsCloned)
                    index = alarmWrappers.IndexOf(new IndexAlarmWrapper(item));
                else
                    index = alarmItems.IndexOf((AlarmItemWrapper)item.GetRawTagObject());

                item.Index = index;
            }

            var p = new DataWrapper<AlarmItemWrapper>(index);
            // Get index of inserted item
            AlarmsListBox.SelectedIndex = index;

            try
            {
                // UnselectAll clears the SelectedIndex set just above; selection comes back
                // through the row's IsSelected below.
                AlarmsListBox.UnselectAll();
                AlarmsListBox.ScrollIntoView(p);
                // Forcing a layout pass after scrolling lets the container for the index be
                // generated before it is looked up.
                AlarmsListBox.UpdateLayout();

                ListBoxItem ui = (ListBoxItem)WPFHelpers.MockHelper.Mock.ContainerFromIndex(AlarmsListBox.ItemContainerGenerator, index, true);

                ui.IsSelected = true;
                // The first PhiTextBox in the row gets focus with its text selected, so typing
                // replaces it at once.
                var tb = WPFHelpers.MockHelper.Mock.FindVisualChild<PhiTextBox>(WPFHelpers.MockHelper.Mock.FindVisualChild<ContentPresenter>(ui));
                tb.Focus();
                tb.SelectAll();
            }
            catch (Exception)
            { }
        }
    }
}
