/*
 * Replays query undo and redo steps, turns tags-grid edits into undo mementos, and exposes undo
 * counts and the document property container to the host. It also sends navigation references to a
 * grid row or a status field, and reads the database file path out of the connection string. Each
 * query change updates the document, refreshes the query combo and then sets SelectedQuery. Grid
 * events record a memento only when no cell is being edited, but they mark the document dirty on
 * every call.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using Kernel;
using WPFHelpers;
using WPFHelpers.Controls;
using ConfigSuite;
using Editors;
using Editors.Controls;
using DatabaseEditor.Objects.Properties;

namespace DatabaseEditor
{
    /*
     * part of DBView responsible for GUI
     */
    public partial class DBView : ScrollViewer, ICommunicationView
    {
        #region GettersSetters

        /// <summary>
        /// changeType picks the branch. 0 undoes an added query, 1 restores a deleted one, 2
        /// applies the old name kept by a rename edit, and 3 applies a new name from a
        /// NameProvider. Any other value does nothing. Each cast goes through object, so a change
        /// of the wrong type throws InvalidCastException.
        /// </summary>
        private void ApplyQueryChange(int changeType, MementoBase change)
        {
            if (changeType == 0)
            {
                QueryAddedEdit addedEdit = (QueryAddedEdit)(object)change;

                // After the document changes, ItemsSource is cleared and then set again. Assigning
                // the same collection reference would not make WPF re-read the list.
                document.RemoveQuery((DBQuery)addedEdit.Query());
                /*uiSelector.*/
                cbNameQuery.ItemsSource = null;
                /*uiSelector.*/
                cbNameQuery.ItemsSource = SettingsForCombo.QueriesForCombo;

                // The selection moves to the last entry of queries before currentQuery is removed
                // from that list.
                SelectedQuery = queries[queries.Count - 1];
                queries.Remove(currentQuery);
            }
            else if (changeType == 1)
            {
                QueryDeletedEdit deletedEdit = (QueryDeletedEdit)(object)change;

                // currentQuery goes back into queries before the document gets the query and the
                // selection is set to it.
                queries.Add(currentQuery);
                document.AddQuery((DBQuery)deletedEdit.Query());

                /*uiSelector.*/
                cbNameQuery.ItemsSource = null;
                /*uiSelector.*/
                cbNameQuery.ItemsSource = SettingsForCombo.QueriesForCombo;

                SelectedQuery = (DBQuery)deletedEdit.Query();
            }
            else if (changeType == 2)
            {
                QueryRenamedEdit renamedEdit = (QueryRenamedEdit)(object)change;
                // Undoing a rename restores the old name, so the value applied here is OldName.
                string newValue = renamedEdit.OldName();
                DBQuery query = currentQuery;
                // The current name is captured before renaming so that RenameTagItems can map tag
                // items from it to the applied name.
                string oldValue = query.Name;

                // The query is taken out of the document before RenameQuery is called with the
                // same object.
                document.RemoveQuery(currentQuery);
                document.RenameQuery(query, newValue);

                /*uiSelector.*/
                cbNameQuery.ItemsSource = null;
                /*uiSelector.*/
                cbNameQuery.ItemsSource = SettingsForCombo.QueriesForCombo;

                SelectedQuery = query;
                RenameTagItems(oldValue, newValue);
            }
            else if (changeType == 3)
            {
                NameProvider nameProvider = (NameProvider)(object)change;
                // Same steps as the rename undo, but the name applied comes from NewName.
                string newValue = nameProvider.NewName();
                DBQuery query = currentQuery;
                string oldValue = query.Name;

                document.RemoveQuery(currentQuery);
                document.RenameQuery(query, newValue);

                /*uiSelector.*/
                cbNameQuery.ItemsSource = null;
                /*uiSelector.*/
                cbNameQuery.ItemsSource = SettingsForCombo.QueriesForCombo;

                SelectedQuery = query;
                RenameTagItems(oldValue, newValue);
            }
        }

        private void OnTagsGridChanged(object sender, RoutedEventArgs e)
        {
            #region tg

            TagsGrid grid = (TagsGrid)sender;
            TGChangedRoutedEventArgs args = (TGChangedRoutedEventArgs)e;
            // The positions of the tags list and the updated-items list in gridItems are stored in
            // each memento, so a later undo can find those lists by index.
            int listIndex = gridItems.IndexOf(TGrid.oTagsList);
            int updatedIndex = gridItems.IndexOf(TGrid.UpdatedItems);

            // While a cell is being edited no memento is recorded; the change is captured once
            // editing ends.
            if (!grid.IsEditingCell)
            {
                switch (args.Action)
                {
                    case TGAction.New:
                        {
                            // A new row is recorded at EditingIndex.
                            Memento.Controls.TagsGridInsertMemento memento = new Memento.Controls.TagsGridInsertMemento(listIndex, updatedIndex, TGrid.EditingIndex, false);
                            RecordMemento(memento);
                        }
                        break;

                    case TGAction.Replaced:
                        {
                            // A replacement keeps the old tag and item so undo can put them back.
                            Memento.Controls.TagsGridReplaceMemento memento = new Memento.Controls.TagsGridReplaceMemento(listIndex, updatedIndex, TGrid.EditingIndex, TGrid.ItemOldValue.Tag, TGrid.ItemOldValue.Item);
                            RecordMemento(memento);
                        }
                        break;

                    default:
                        {
                            // Any action other than New or Replaced is treated as a removal,
                            // recorded at SelectedIndex with the whole old value.
                            Memento.Controls.TagsGridRemoveMemento memento = new Memento.Controls.TagsGridRemoveMemento(listIndex, updatedIndex, TGrid.SelectedIndex, TGrid.ItemOldValue, false);
                            RecordMemento(memento);
                        }
                        break;
                }
            }

            // The document is marked dirty even when no memento was recorded.
            Document.IsDirty = true;
            #endregion
        }

        #endregion
        #region CommunicationInterface

        public int UndoCount
        {
            get { return undoHistory.UndoCount; }
        }

        public int RedoCount
        {
            get { return undoHistory.RedoCount; }
        }

        /// <summary>
        /// The property container is created on first request and the same instance is returned
        /// afterwards.
        /// </summary>
        public IPropertyContainer getPropertyForDoc()
        {
            if (databaseDocProperty == null)
            {
                databaseDocProperty = new DatabaseDocProperty((DBDocument)Document);
            }

            return databaseDocProperty;
        }

        public bool DeleteTGCommunication()
        {
            // A snapshot of the tag list is taken so that both saves use the same items after the
            // grid's list changes.
            List<TagsListItem> tagItems = new List<TagsListItem>(TGrid.oTagsList);

            // If the first save fails, the method returns false and nothing is deleted.
            if (!TGrid.SaveDocuments(Document.Editor.Container, false, tagItems, true))
            {
                return false;
            }

            TGrid.DeleteTGCommunication();
            // The second save runs with the flag set to true once the communication is deleted.
            TGrid.SaveDocuments(Document.Editor.Container, true, tagItems, true);
            return true;
        }

        #endregion

        private void OnBrowseClick(object sender, RoutedEventArgs e)
        {
            // The hosting window is found by walking up the visual tree from the button.
            Window mainWindow = WPFHelper.GetVisualParent<Window>(sender as Visual);
            if (mainWindow == null)
            {
                // start up for Editor.exe (create dbview - just for testing purpouse of controls)
                mainWindow = WPFHelpers.MockHelper.Mock.MainWindow;
            }

            TGRoutedEventArgs args = (TGRoutedEventArgs)e;
            // The chosen item is written back into the event args for the grid to read.
            args.NewItem = document.BrowseItem(mainWindow, args.CurrentItem);
        }

        #region navig

        /// <summary>
        /// The setter only stores the reference; nothing in this code applies it.
        /// </summary>
        public Kernel.Messages.EditorReference LateHighlight
        {
            get { return editorReference; }
            set
            {
                /*reference.*/
                editorReference = value;
            }
        }

        public void Highlight(Kernel.Messages.EditorReference reference)
        {
            // Cells are cleared first so that earlier highlights do not stay selected.
            TGrid.UnselectAllCells();

            if (reference is Kernel.Messages.TagEditorReference)
            {
                TGrid.TagsGrid_Highlight(((Kernel.Messages.TagEditorReference)reference).m_sName);

                #region Zero selectedIndex check

                // The scroll runs only when SelectedIndex points inside Items, which covers -1
                // when no tag name matched.
                if (TGrid.SelectedIndex >= 0 && TGrid.Items.Count > TGrid.SelectedIndex)
                {
                    TGrid.ScrollIntoView(TGrid.Items[TGrid.SelectedIndex]);
                }

                #endregion
            }
            else if (reference is Kernel.Messages.DataBaseEditorReference)
            {
                // The reference info string picks the target, and a string that matches no branch
                // does nothing. Status fields get focus with their text selected so the user can
                // overwrite it at once.
                if (reference.GetReferenceInfo() == "Enable")
                {
                    // Logical focus in this scope goes to the expression box before the control
                    // gives keyboard focus to it.
                    FocusManager.SetFocusedElement(this, (PhiTextBox)(object)BControl.expContent());
                    BControl.FocusTagExpression();
                }
                else if (reference.GetReferenceInfo() == "Status")
                {
                    tpStatus.GetTextObj().Focus();
                    tpStatus.GetTextObj().SelectAll();
                }
                else if (reference.GetReferenceInfo() == "StatusRead")
                {
                    tpStatusRead.GetTextObj().Focus();
                    tpStatusRead.GetTextObj().SelectAll();
                }
                else if (reference.GetReferenceInfo() == "StatusWrite")
                {
                    tpStatusWrite.GetTextObj().Focus();
                    tpStatusWrite.GetTextObj().SelectAll();
                }
                else if (reference.GetReferenceInfo() == "Tags List")
                {
                    TGrid.TagsGrid_Highlight(((Kernel.Messages.DataBaseEditorReference)reference).TagName);
                    if (TGrid.SelectedIndex >= 0 && TGrid.Items.Count > TGrid.SelectedIndex)
                    {
                        TGrid.ScrollIntoView(TGrid.Items[TGrid.SelectedIndex]);
                    }
                }
            }
        }

        #endregion

        #region update

        public void RenameOpenedTagsGrid()
        {
            // The grid is regrouped under the document's current full name.
            TGrid.ForceUpdateGroup(document.FullName);
        }

        /// <summary>
        /// For "Provider=X;Data Source=\"db.mdb\"", the second part matches, so the prefix is
        /// removed and the quotes are stripped, leaving db.mdb.
        /// </summary>
        public void UpdateDBPath()
        {
            if (Settings != null)
            {
                if (Settings.ConnectionString != null)
                {
                    string[] splitBySemiColon = Settings.ConnectionString.Split(';');
                    for (int i = 0; i < splitBySemiColon.Length; i++)
                    {
                        #region Access path

                        // The match is case-sensitive and needs no leading space, so a part like "
                        // Data Source=" after "; " is skipped. Only the first match is used.
                        if (splitBySemiColon[i].StartsWith("Data Source="))
                        {
                            Settings.DBFilePath = splitBySemiColon[i].Replace("Data Source=", "").Replace("\"", "");

                            #region Uncheck relative path
                            // The relative-path checkbox is cleared because the path is taken
                            // exactly as written in the connection string.
                            m_oRelative.IsChecked = false;
                            #endregion

                            break;
                        }

                        #endregion
                    }
                }
            }
        }

        #endregion
    }
}
