/*
 * Handles the database view's query buttons: an advanced-settings dialog plus adding, renaming and
 * deleting queries. Every dialog is shown through Mock.notification: the window and its owner are
 * set on it first, and the name typed into a name dialog is read back from its
 * nameDlgReturnedName. Each query change is applied to the document, recorded as an undo memento,
 * and followed by reloading the query combo box from SettingsForCombo. Rename and delete wrap
 * their steps in one compound undo entry.
 */
using ConfigSuite.Internationalization;
using ConfigSuite.ProjectSettings;
using Editors;
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using WPFHelpers.Dialogs;
using WPFHelpers.MockHelper;

namespace DatabaseEditor
{
    public partial class DBView : ScrollViewer, ICommunicationView, INotifyPropertyChanged
    {
        /// <summary>
        /// Shows DBAdvanced modally, centred on the main window; the using block disposes it once
        /// the dialog closes.
        /// </summary>
        private void ShowAdvancedDialog(object sender, RoutedEventArgs e)
        {
            using (DBAdvanced dbAdvancedDlg = new DBAdvanced(document))
            {
                dbAdvancedDlg.WindowStartupLocation = WindowStartupLocation.CenterOwner;
                // GenericShowDialog shows whatever genericWindow and genericWOwner hold, so both
                // must be assigned before the call.
                Mock.notification.genericWindow = dbAdvancedDlg;
                Mock.notification.genericWOwner = Mock.MainWindow;
                Mock.notification.GenericShowDialog();
            }
        }

        private void AddQueryClick(object sender, RoutedEventArgs e)
        {
            int addIndex = 0;
            NameDialog nDialog = new NameDialog();
            Mock.notification.genericWindow = nDialog;
            Mock.notification.genericWOwner = Mock.MainWindow;
            // Continues only when the name was accepted; the entered name is then taken from
            // Mock.notification.
            if (nDialog.AskName())
            {
                DBQuery newQuery = new DBQuery(document);
                newQuery.Name = Mock.notification.nameDlgReturnedName;

                // Exact, case-sensitive match against existing query names. On a clash the error
                // is shown, this dialog is disposed and the handler calls itself to ask again; the
                // return stops this call from adding the query, and each retry adds one stack
                // level.
                foreach (string name in document.Queries.Keys)
                    if (name == newQuery.Name)
                    {
                        CustomMessageBox.Show(Window.GetWindow(this), String.Format(StringTable.AddTag_InvalidQuery_Error, newQuery.Name, document.Name), StringTable.Notification);
                        nDialog.Dispose();
                        AddQueryClick(sender, e);
                        return;
                    }

                document.AddQuery(newQuery);

                // The value gridItems.Add returns is stored in the memento as the query's index.
                addIndex = gridItems.Add(newQuery);
                RecordMemento(new QueryAddedEdit(addIndex, newQuery));
                queries.Add(currentQuery);
                cbNameQuery.ItemsSource = SettingsForCombo.QueriesForCombo;

                // A new query with any tables gets its first table as the default.
                if (newQuery.Tables.Count() > 0)
                    newQuery.Table = newQuery.Tables.First();

                SelectedQuery = newQuery;
                if (document.Queries.Count > 0)
                {
                    // Delete and Rename are enabled together, and only when both are currently
                    // disabled.
                    if (!DeleteButton.IsEnabled && !RenameButton.IsEnabled)
                    {
                        DeleteButton.IsEnabled = true;
                        RenameButton.IsEnabled = true;
                    }
                }
            }
            // Reached after both acceptance and cancel, so the dialog is always disposed here.
            nDialog.Dispose();
        }

        private void RenameQueryClick(object sender, RoutedEventArgs e)
        {
            // Without a selected query there is nothing to rename, so the user is told to select
            // one.
            if (currentQuery == null)
            {
                Mock.notification.Show(Window.GetWindow(this), StringTable.DBSelectQuery);
                return;
            }

            NameDialog nDialog = new NameDialog();
            DBQuery renamedQuery = currentQuery;
            nDialog.setText(renamedQuery.Name);
            Mock.notification.genericWindow = nDialog;
            Mock.notification.genericWOwner = Mock.MainWindow;

            if (nDialog.AskName())
            {
                DBQuery query = new DBQuery(document);
                query = currentQuery;
                string oldName = currentQuery.Name;
                int oldIndex = 0;

                // The old name is still a key in Queries, so keeping the same name counts as a
                // clash. The retry is skipped in unit tests so a test does not reopen the dialog.
                foreach (string name in document.Queries.Keys)
                    if (name == Mock.notification.nameDlgReturnedName)
                    {
                        CustomMessageBox.Show(Window.GetWindow(this), String.Format(StringTable.AddTag_InvalidQuery_Error, Mock.notification.nameDlgReturnedName, document.Name), StringTable.Notification);
                        nDialog.Dispose();
                        if (!ProjectSettingsHandler.IsUnitTest)
                        {
                            RenameQueryClick(sender, e);
                        }
                        return;
                    }

                oldIndex = gridItems.Add(renamedQuery);
                // The memento, removal, rename and tag renaming become a single undo step.
                this.undoHistory.BeginCompoundDo();

                RecordMemento(new QueryRenamedEdit(oldIndex, query, renamedQuery.Name, Mock.notification.nameDlgReturnedName));
                document.RemoveQuery(currentQuery);
                document.RenameQuery(query, Mock.notification.nameDlgReturnedName);
                // Clearing ItemsSource before reassigning forces the combo box to reload even if
                // the same collection is returned.
                cbNameQuery.ItemsSource = null;
                cbNameQuery.ItemsSource = SettingsForCombo.QueriesForCombo;
                SelectedQuery = query;
                // oldName was captured before the rename, so tag items still pointing at the old
                // name can be found.
                RenameTagItems(oldName, Mock.notification.nameDlgReturnedName);

                this.undoHistory.EndCompoundDo();
            }
            nDialog.Dispose();
        }

        private void DeleteQueryClick(object sender, RoutedEventArgs e)
        {
            string deletedQueryName = null;
            int oldIndex = 0;
            if (currentQuery != null)
            {
                // Deletion only proceeds when the user answers Yes.
                if (Mock.notification.Show(Window.GetWindow(this), StringTable.DBView_DeleteQuery_Confirm_Text, StringTable.StudioTreeView_Delete_Confirm_Caption, MessageBoxButton.YesNo) == MessageBoxResult.Yes)
                {
                    oldIndex = gridItems.Add(currentQuery);
                    this.undoHistory.BeginCompoundDo();
                    RecordMemento(new QueryDeletedEdit(oldIndex, currentQuery));
                    // The name is kept before removal so UpdateTagsGridItems can act on it
                    // afterwards.
                    deletedQueryName = currentQuery.Name;
                    this.document.RemoveQuery(currentQuery);
                    // Selection moves to the first remaining query in Queries' value order, or to
                    // null when none remain.
                    if (document.Queries.Count > 0)
                        SelectedQuery = document.Queries.Values.ToArray()[0];
                    else
                        SelectedQuery = null;
                    this.queries.Add(currentQuery);
                    cbNameQuery.ItemsSource = SettingsForCombo.QueriesForCombo;
                    UpdateTagsGridItems(deletedQueryName);
                    this.undoHistory.EndCompoundDo();

                    // After the last query is removed, Delete and Rename are disabled together.
                    if (document.Queries.Count == 0 && DeleteButton.IsEnabled && RenameButton.IsEnabled)
                    {
                        DeleteButton.IsEnabled = false;
                        RenameButton.IsEnabled = false;
                    }
                }
            }
        }
    }
}
