/*
 * Lets the user view, add, edit, remove, import and export alarm enumerations, then save them back
 * to the project settings. The constructor deserializes the stored entries into two parallel
 * lists: the enumeration objects, and their names bound to the list box. Every add, remove and
 * edit keeps the two lists aligned by index. A dictionary records each loaded enumeration's hash
 * code with its name at load time, so saving can rename tag references for edited entries and
 * clear them for removed ones. A needSave flag is set by any change and cleared on save, and it
 * drives the save prompt when the window closes.
 */
using ConfigSuite.Internationalization;
using ConfigSuite.ProjectSettings;
using Kernel.Alarm;
using Kernel.Tag;
using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Markup;

namespace WPFHelpers.Dialogs
{
    /// <summary>
    /// Interaction logic for AlarmsConfigDialog.xaml
    /// </summary>
    public partial class AlarmsConfigDialog : Window, IComponentConnector, IDisposable
    {

        /// <summary>
        /// Enumeration objects in the same order as the names in collection, so index i in one list
        /// always refers to index i in the other.
        /// </summary>
        private List<AlarmEnumeration> listAlarmsEnumeration;
        /// <summary>
        /// Names shown in the list box; this is also the set that new, imported and edited names
        /// are checked against for duplicates.
        /// </summary>
        private ObservableCollection<string> collection = null;
        /// <summary>
        /// Maps the hash code of each enumeration loaded from settings, or of its edited
        /// replacement, to the name it had at load. Entries are only rekeyed; none are added for
        /// new items or removed for deleted ones.
        /// </summary>
        private Dictionary<long, string> keyValuePairs = null;
        /// <summary>
        /// True once anything has changed since load or the last save; the Closing handler checks
        /// it to decide whether to prompt.
        /// </summary>
        private bool needSave = false;
        /// <summary>
        /// Makes a second call to Dispose do nothing.
        /// </summary>
        private bool disposedValue;

        public AlarmsConfigDialog()
        {
            keyValuePairs = new Dictionary<long, string>();
            listAlarmsEnumeration = new List<AlarmEnumeration>();
            InitializeComponent();
            Closing += AlarmsConfigDialog_Closing;
            collection = new ObservableCollection<string>();

            //populate list
            foreach (var item in ProjectSettingsHandler.AlarmEnumerationConfig)
            {
                // Entries that fail to deserialize are skipped silently and never reach either
                // list.
                var ae = AlarmEnumeration.Deserialize(item);
                if (ae == null) continue;

                collection.Add(ae.Name);
                // Only the first enumeration with a given hash code is recorded; a later one with
                // the same code gets no original name kept.
                if (!keyValuePairs.ContainsKey(ae.GetHashCode()))
                    keyValuePairs.Add(ae.GetHashCode(), ae.Name);
                listAlarmsEnumeration.Add(ae);
            }
            lbItens.ItemsSource = collection;

            // Called with null arguments to set the detail panel's initial state; nothing is
            // selected yet, so the panel collapses.
            lbItens_SelectionChanged(null, null);

        }

        private void btnAddAlarmEnumeration_Click(object sender, RoutedEventArgs e)
        {
            var dlg = new AlarmConfigDlg(new AlarmEnumeration()) { Owner = this, WindowStartupLocation = WindowStartupLocation.CenterScreen };
            // The child dialog calls back into CanAddAlarmEnumerationName to reject names already
            // in the list.
            dlg.RegisterCanAddAlarmEnumerationName(CanAddAlarmEnumerationName);

            // When the dialog is cancelled, nothing is added and the callback is unregistered
            // before returning.
            if (dlg.ShowDialog() != true)
            {
                dlg.UnregisterCanAddAlarmEnumerationNameEvent(CanAddAlarmEnumerationName);
                return;
            }

            // New entries get no dictionary record, so saving updates no tags for them.
            collection.Add(dlg.AlarmEnumeration.Name);
            listAlarmsEnumeration.Add(dlg.AlarmEnumeration);
            needSave = true;
            dlg.UnregisterCanAddAlarmEnumerationNameEvent(CanAddAlarmEnumerationName);

        }

        private void btnRemoveAlarmEnumeration_Click(object sender, RoutedEventArgs e)
        {
            int index = lbItens.SelectedIndex;
            if (index < 0) return;
            // Removing by the same index from both lists keeps them aligned. The dictionary entry
            // stays, so on save this enumeration's old name has no match and its tags are cleared.
            listAlarmsEnumeration.RemoveAt(index);
            collection.RemoveAt(index);
            needSave = true;
        }

        private void btnEditAlarmEnumeration_Click(object sender, RoutedEventArgs e)
        {
            int index = lbItens.SelectedIndex;
            if (lbItens.SelectedItem == null || index < 0) return;
            // The object is found by name, while the replacement goes in at the selected index;
            // the two agree as long as names are unique.
            var ae = listAlarmsEnumeration.FirstOrDefault(a => a.Name == lbItens.SelectedItem.ToString());
            if (ae == null) return;
            var dlg = new AlarmConfigDlg(ae) { Owner = this, WindowStartupLocation = WindowStartupLocation.CenterScreen };
            dlg.RegisterCanAddAlarmEnumerationName(CanAddAlarmEnumerationName);
            var result = dlg.ShowDialog();
            dlg.UnregisterCanAddAlarmEnumerationNameEvent(CanAddAlarmEnumerationName);
            // A null or false result leaves the lists, the dictionary and needSave untouched.
            if (result == null) return;
            if (result.Value)
            {
                collection[index] = dlg.AlarmEnumeration.Name;
                listAlarmsEnumeration[index] = dlg.AlarmEnumeration;
                needSave = true;
                // Moves the original name to the new object's hash code so SaveChanges_Click still
                // recognises this entry. For example, loaded as "A" and renamed to "B" gives
                // UpdateAlarmEnumeration("A", "B").
                if (keyValuePairs.TryGetValue(ae.GetHashCode(), out string k))
                {
                    keyValuePairs.Remove(ae.GetHashCode());
                    keyValuePairs.Add(dlg.AlarmEnumeration.GetHashCode(), k);
                }
            }
        }

        /// <summary>
        /// Reads a JSON file with one enumeration per line and validates every non-blank line
        /// before changing anything, then appends only the entries whose names are new.
        /// </summary>
        [SuppressMessage("Maintainability", "CA1508:Avoid dead conditional code", Justification = "<Pending>")]
        private void btnImport_Click(object sender, RoutedEventArgs e)
        {
            var op = new OpenFileDialog();
            op.Filter = string.Format(StringTable.Filter_Json
                + "|*.json");
            op.InitialDirectory = Kernel.Helpers.Paths.AlarmsPath;

            Nullable<bool> showDialog = op.ShowDialog();
            if (showDialog != true)
                return;

            //tenta validar arquivo tudo ou nada
            // se algum item válido seja importado
            try
            {
                var objectOrigin = new List<AlarmEnumeration>();
                foreach (var line in File.ReadLines(op.FileName))
                {
                    if (string.IsNullOrWhiteSpace(line)) continue;
                    AlarmEnumeration ae = null;
                    // One bad line aborts the whole import with the invalid-format message, so the
                    // lists are never partly updated.
                    if (!AlarmJsonHelper.TryDeserializeImport(line, out ae))
                    {
                        ShowImportErrorMessage(); //Mensagem invalid format
                        return;
                    }
                    objectOrigin.Add(ae);
                }

                // A file holding only blank lines is rejected the same way.
                if (objectOrigin.Count == 0)
                {
                    ShowImportErrorMessage();
                    return;
                }

                bool imported = false;
                foreach (var item in objectOrigin)
                {
                    // Names already present are skipped. This includes a repeated name within the
                    // same file, because the first occurrence was just added to collection.
                    if (collection.Contains(item.Name)) continue;

                    collection.Add(item.Name);
                    // Null items and items with empty values are dropped before the enumeration is
                    // stored.
                    item.Items = item.Items.Where(config => config != null && !config.IsEmptyValue()).ToList();
                    listAlarmsEnumeration.Add(item);
                    imported = true;
                }
                // Flags unsaved changes only when at least one entry was actually added.
                needSave |= imported;

            }
            catch (Exception ex)
            {
                // Any exception from reading or deserializing is reported with the file name and
                // the exception message.
                CustomMessageBox.Show(this, string.Format(StringTable.Import_Failed, op.FileName, ex.Message),
                            StringTable.Import_ErrorCaption, MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }

        private void ShowImportErrorMessage()
        {
            CustomMessageBox.Show(this, StringTable.AlarmsConfigDialog_Import_InvalidFormat,
                                StringTable.Import_ErrorCaption, MessageBoxButton.OK, MessageBoxImage.Error);
        }

        private void btnExport_Click(object sender, RoutedEventArgs e)
        {
            var op = new SaveFileDialog();


            op.InitialDirectory = Kernel.Helpers.Paths.AlarmsPath;

            op.Filter = String.Format("json files (*.json)|*.json");

            Nullable<bool> showDialog = op.ShowDialog();
            if (showDialog != true)
                return;

            try
            {
                // FileMode.Create overwrites an existing file. Each enumeration is written as one
                // serialized line, the same one-per-line layout the import reads.
                using (FileStream fileStream = new FileStream(op.FileName, FileMode.Create, FileAccess.Write))
                {
                    using (StreamWriter strWriter = new StreamWriter(fileStream))
                    {
                        foreach (var ae in listAlarmsEnumeration)
                            strWriter.WriteLine(ae.Serialize());
                    }
                }
            }
            catch (Exception ex) when (ex is IOException || ex is UnauthorizedAccessException)
            {
                // Only I/O and access errors are caught here; any other exception propagates.
                CustomMessageBox.Show(this, ex.Message,
                            StringTable.Notification, MessageBoxButton.OK, MessageBoxImage.Error);
            }

        }

        //check for name, can't duplicate
        public bool CanAddAlarmEnumerationName(string newName)
        {
            // Uses the default string comparison, so a name differing only in letter case counts
            // as new.
            return !collection.Contains(newName);
        }

        private void lbItens_KeyDown(object sender, KeyEventArgs e)
        {
            // The Delete key removes the selected entry through the same path as the remove
            // button.
            if (e.Key == Key.Delete)
            {
                btnRemoveAlarmEnumeration_Click(sender, null);
            }
        }

        private void lbItens_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            // A double-click opens the edit dialog for the selected entry.
            btnEditAlarmEnumeration_Click(sender, null);
        }
        private void lbItens_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        {
            // Returns while the grid element is not yet assigned.
            if (gPropGrid == null) return;

            if (lbItens.SelectedItem == null)
            {
                gPropGrid.Visibility = Visibility.Collapsed;
                return;
            }
            else
                gPropGrid.Visibility = Visibility.Visible;

            // Clears the values of the previous selection before rebuilding the list.
            spValues.Children.Clear();

            var name = lbItens.SelectedItem.ToString();
            tbName.Text = name;
            var alarmEnumeration = listAlarmsEnumeration.FirstOrDefault(a => a.Name == name);
            if (alarmEnumeration == null)
                return;
            foreach (var item in alarmEnumeration.Items)
            {
                // Items with a null or empty Value are not shown.
                if (string.IsNullOrEmpty(item.Value))
                    continue;
                var txt = new TextBlock();
                txt.Text = item.GetLabelInfo();
                spValues.Children.Add(txt);
            }
        }
        private void SaveChanges_Click(object sender, RoutedEventArgs e)
        {
            var listOfEnumerations = new List<string>();
            //save line by line foreach list
            foreach (var item in listAlarmsEnumeration)
            {
                var st = item.Serialize();
                listOfEnumerations.Add(st);
            }

            // For each recorded original name, tags are pointed at the current name if an
            // enumeration with the recorded hash code still exists; otherwise they are given an
            // empty name.
            foreach (var dictionary in keyValuePairs)
            {
                var alarmEnumeration = listAlarmsEnumeration.FirstOrDefault(ae => ae.GetHashCode() == dictionary.Key);
                if (alarmEnumeration != null)
                {
                    //Update all tags

                    TagManager.UpdateAlarmEnumeration(dictionary.Value, alarmEnumeration.Name);
                }
                else
                {
                    //remove all tags from this alarm enumeration
                    TagManager.UpdateAlarmEnumeration(dictionary.Value, "");
                }
            }





            ProjectSettingsHandler.AlarmEnumerationConfig = listOfEnumerations;
            // Cleared before DialogResult is set, since setting it closes the window and the
            // Closing handler would otherwise prompt again.
            needSave = false;
            DialogResult = true;

        }

        private void Cancel_Click(object sender, RoutedEventArgs e)
        {
            DialogResult = false;
        }

        private void AlarmsConfigDialog_Closing(object sender, CancelEventArgs e)
        {
            // Yes saves and No closes without saving; this handler never cancels the close.
            if (needSave)
            {
                var result = WPFHelpers.MockHelper.Mock.notification.Show(this, StringTable.SaveChanges_Dlg,
                    StringTable.Notification, MessageBoxButton.YesNo, MessageBoxImage.Question);
                if (result == MessageBoxResult.Yes)
                {
                    SaveChanges_Click(null, null);
                    return;
                }
            }
        }

        public void Dispose()
        {
            // Não altere este código. Coloque o código de limpeza no método 'Dispose(bool disposing)'
            Dispose(disposing: true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            if (!disposedValue)
            {
                if (disposing)
                {
                    // Detaches the closing handler, disposes each enumeration, then clears and
                    // drops both lists.
                    Closing -= AlarmsConfigDialog_Closing;

                    if (listAlarmsEnumeration != null)
                    {
                        foreach (var l in listAlarmsEnumeration)
                            l.Dispose();

                        listAlarmsEnumeration.Clear();
                        listAlarmsEnumeration = null;
                    }

                    if (collection != null)
                    {
                        collection.Clear();
                        collection = null;
                    }
                }


                disposedValue = true;
            }
        }
    }
}
