/*
 * Handles the database view's menu commands: it saves the grid's pending changes to the document
 * and its data source, and steps undo and redo through the view's history. A save validates
 * through TGrid first, then saves the document, then writes the captured updated rows to the host
 * set from the connection string, with the grid's update event detached. Undo and Redo both hold
 * the document's _isUndoRedo flag for the whole operation. Each replays a query-level change,
 * taken from inside a compound memento when needed, and then resyncs the Delete and Rename
 * buttons.
 */
using System.Linq;

namespace DatabaseEditor
{
    public partial class DBView : System.Windows.Controls.ScrollViewer, Editors.ICommunicationView, System.ComponentModel.INotifyPropertyChanged
    {
        public void MenuCommand(string cmd)
        {
            if (cmd == "Save" || cmd == "SaveAll" || cmd == "SaveAs")
            {
                // The document is saved only when this first call, made with false, succeeds and
                // the grid reports no error; the second call, made with true, follows a successful
                // save.
                if (TGrid.SaveDocuments(Document.Editor.Container, false) && TGrid.HasError == false)
                {
                    // Copied into a list before the document is saved, so SaveGrid receives the
                    // rows updated before saving.
                    var ToUpdate = TGrid.UpdatedItems.ToList();

                    if (cmd == "SaveAs")
                    {
                        Document.SaveAs();
                    }
                    else
                    {
                        Document.Save();
                    }

                    // If the document reports a cancelled save, nothing is written to the grid's
                    // host and the undo history is kept.
                    if (((DBDocument)Document).SaveCancel == false)
                    {
                        // The static handler is removed before ordering is turned off and the grid
                        // is saved, and re-added after SaveGrid, so UpdateGrid stays unsubscribed
                        // during the write.
                        Editors.Controls.TagsGrid.UpdateViewEvent -= TGrid.UpdateGrid;
                        TGrid.CanOrderCollection = false;
                        TGrid.ForceUpdateGroup(document.FullName);

                        // HostName is set from the document's connection string before SaveGrid
                        // runs.
                        TGrid.HostName = ((DBDocument)Document).ConnectionString;
                        TGrid.SaveGrid(ToUpdate);
                        Editors.Controls.TagsGrid.UpdateViewEvent += TGrid.UpdateGrid;

                        if (TGrid.TGCellChanged)
                        {
                            // IsDirty is cleared only when the grid recorded a cell change.
                            Document.IsDirty = false;
                        }
                        // After a successful save, undo can no longer step back past this point.
                        undoHistory.Clear();
                        TGrid.SaveDocuments(Document.Editor.Container, true);
                    }
                }

                if (cmd == "SaveAll")
                {
                    // Runs for SaveAll even when validation failed or the save was cancelled.
                    RefreshGridIfClean();
                }
            }
            else if (cmd == "Undo")
            {
                Undo();
            }
            else if (cmd == "Redo")
            {
                Redo();
            }
        }

        public void Undo()
        {
            if (undoHistory.CanUndo == false)
            {
                return;
            }
            // Marks the following query changes as coming from history, and stays set until the
            // end of the method.
            document._isUndoRedo = true;

            var memento = undoHistory.PeekUndo();

            // The first add, delete or rename entry found from index 0 becomes the memento to
            // replay; if there is none, the compound matches no case below, and only
            // undoHistory.Undo acts.
            if (memento.GetType() == typeof(Memento.CompoundMemento<System.Collections.ArrayList>))
            {
                var compound = (Memento.CompoundMemento<System.Collections.ArrayList>)memento;
                int i = 0;
                while (i < compound.Size)
                {
                    var m = compound.PeekAt(i);
                    if (m.GetType() == typeof(QueryAddedEdit)
                        || m.GetType() == typeof(QueryDeletedEdit)
                        || m.GetType() == typeof(QueryRenamedEdit))
                    {
                        memento = m;
                        break;
                    }
                    i++;
                }
            }

            // The memento is peeked before it is undone, so the type checks below use the entry
            // being undone.
            undoHistory.Undo();

            if (memento.GetType() == typeof(QueryAddedEdit))
            {
                // The change codes are 0 for an added query, 1 for a deleted one and 2 for a
                // rename.
                ApplyQueryChange(0, (MementoBase)memento);
            }
            else if (memento.GetType() == typeof(QueryDeletedEdit))
            {
                ApplyQueryChange(1, (MementoBase)memento);
            }
            else if (memento.GetType() == typeof(QueryRenamedEdit))
            {
                ApplyQueryChange(2, (MementoBase)memento);
            }

            undoHistory.ClearIsDirty(document);

            // The buttons change only when both are in the opposite state; for example, the last
            // query being removed turns both off.
            if (document.Queries.Count > 0)
            {
                if (DeleteButton.IsEnabled == false && RenameButton.IsEnabled == false)
                {
                    DeleteButton.IsEnabled = true;
                    RenameButton.IsEnabled = true;
                }
            }
            else if (DeleteButton.IsEnabled && RenameButton.IsEnabled)
            {
                DeleteButton.IsEnabled = false;
                RenameButton.IsEnabled = false;
            }

            document._isUndoRedo = false;
        }

        public void Redo()
        {
            if (undoHistory.CanRedo == false)
            {
                return;
            }
            document._isUndoRedo = true;

            var memento = undoHistory.PeekRedo();

            if (memento.GetType() == typeof(Memento.CompoundMemento<System.Collections.ArrayList>))
            {
                var compound = (Memento.CompoundMemento<System.Collections.ArrayList>)memento;
                int i = 0;
                while (i < compound.Size)
                {
                    var m = compound.PeekAt(i);
                    // In Redo, a NameProvider entry is matched here in the place of
                    // QueryRenamedEdit, and it is replayed with code 3.
                    if (m.GetType() == typeof(QueryAddedEdit)
                        || m.GetType() == typeof(QueryDeletedEdit)
                        || m.GetType() == typeof(NameProvider))
                    {
                        memento = m;
                        break;
                    }
                    i++;
                }
            }

            undoHistory.Redo();

            if (memento.GetType() == typeof(QueryAddedEdit))
            {
                ApplyQueryChange(0, (MementoBase)memento);
            }
            else if (memento.GetType() == typeof(QueryDeletedEdit))
            {
                ApplyQueryChange(1, (MementoBase)memento);
            }
            else if (memento.GetType() == typeof(NameProvider))
            {
                ApplyQueryChange(3, (MementoBase)memento);
            }

            // Redo always marks the document dirty, while Undo leaves that choice to
            // undoHistory.ClearIsDirty.
            document.IsDirty = true;

            if (document.Queries.Count > 0)
            {
                if (DeleteButton.IsEnabled == false && RenameButton.IsEnabled == false)
                {
                    DeleteButton.IsEnabled = true;
                    RenameButton.IsEnabled = true;
                }
            }
            else if (DeleteButton.IsEnabled && RenameButton.IsEnabled)
            {
                DeleteButton.IsEnabled = false;
                RenameButton.IsEnabled = false;
            }

            document._isUndoRedo = false;
        }
    }
}
