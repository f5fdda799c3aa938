/*
 * Public surface of the tunneling editor view: save-time checks, undo and redo, group filters,
 * selection and editing state, the attached document and change notification. Save warns about
 * incomplete rows and clears the undo history unless the document's save was cancelled. Undo and
 * Redo mark the document as replaying history, then reapply the From/GroupFrom/To/GroupTo filter
 * and call EnsureTrailingRow. The group setters store an empty string for "no group" and refilter
 * only when the stored value actually changes.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Markup;
using Editors;
using Kernel;
using Kernel.Helpers;
using Kernel.Messages;
using Memento;
using WPFHelpers;
using ConfigSuite.Internationalization;

namespace TunnelingEditor
{
    public partial class TunView : ScrollViewer, INotifyPropertyChanged, IComponentConnector
    {
        #region Public
        /// <summary>
        /// Logs one warning per offending row and never blocks the save itself; the document's
        /// SaveCancel flag alone decides whether history is cleared.
        /// </summary>
        public void Save()
        {
            foreach (TunItem tunItem in Settings.Items)
            {
                // Compares each row's position with the last index, so the final row gets its own
                // rule: it warns if either tag is filled, and it is skipped otherwise.
                if (Settings.Items.IndexOf(tunItem) == Settings.Items.Count - 1)
                {
                    if (!string.IsNullOrEmpty(tunItem.TagLeft) || !string.IsNullOrEmpty(tunItem.TagRight))
                    {
                        Logger.Log(ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.Warning,
                                   new MessageData(StringTable.InvalidItem, Document.FullNameDocument, ((TunDocument)Document).GetEditorReference()));
                    }
                    continue;
                }
                // Rows whose direction is None are not checked for tags at all.
                if (tunItem.Direction == TunDirection.None)
                    continue;
                if (string.IsNullOrEmpty(tunItem.TagLeft) || string.IsNullOrEmpty(tunItem.TagRight))
                {
                    Logger.Log(ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.Warning,
                               new MessageData(StringTable.InvalidItem, Document.FullNameDocument, ((TunDocument)Document).GetEditorReference()));
                }
            }
            // A cancelled save keeps the undo history, so the user can still undo edits that were
            // never written.
            if (!((TunDocument)Document).SaveCancel)
            {
                undoHistory.Clear();
            }
        }

        public void Undo()
        {
            if (!undoHistory.CanUndo)
                return;
            // InUndoRedo is raised only while the history replays and is lowered again afterwards.
            document.InUndoRedo = true;
            undoHistory.Undo();
            document.InUndoRedo = false;
            // After an undo the dirty state is derived from the history against Settings, whereas
            // Redo below sets IsDirty to true unconditionally.
            undoHistory.ClearIsDirty(Settings);
            // Restored rows may not match the active editor and group filter, so the filter is
            // reapplied with the current four values.
            document.Filter(From, GroupFrom, To, GroupTo);
            EnsureTrailingRow(false);
        }

        public void Redo()
        {
            if (!undoHistory.CanRedo)
                return;
            document.InUndoRedo = true;
            undoHistory.Redo();
            document.InUndoRedo = false;
            document.IsDirty = true;
            document.Filter(From, GroupFrom, To, GroupTo);
            EnsureTrailingRow(false);
        }

        public bool CanModifyGroups
        {
            get { return canModifyGroups; }
            set
            {
                // Only the field changes here; no PropertyChanged is raised for this property.
                if (canModifyGroups != value)
                {
                    canModifyGroups = value;
                }
            }
        }

        public IList<string> FromGroups
        {
            get
            {
                // For example, with editor groups "A" and "B" this yields [AllEditor_Name, "A",
                // "B"]; with no From editor it yields an empty list.
                return From == null ? new List<string>() : new List<string> { StringTable.AllEditor_Name }.Concat(From.Groups).ToList();
            }
            // Assignments are ignored; the getter always rebuilds the list from the editor's groups.
            set { }
        }

        public IList<string> ToGroups
        {
            // Built like FromGroups but from the To editor; assignments are ignored.
            get { return To == null ? new List<string>() : new List<string> { StringTable.AllEditor_Name }.Concat(To.Groups).ToList(); }
            set { }
        }

        public string GroupFrom
        {
            get { return groupFilterFrom; }
            set
            {
                var update = false;
                // A null value, or a from editor that is the "all" editor, stores an empty string.
                // groupFilterFrom must already be non-null, because Equals is called on it.
                if (value == null || fromEditor == FindEditorByName(StringTable.AllEditor_Name))
                {
                    update = !groupFilterFrom.Equals("");
                    groupFilterFrom = "";
                }
                else
                {
                    update = !groupFilterFrom.Equals(value);
                    groupFilterFrom = value;
                }

                if (update)
                {
                    // The filter is applied before the notification here, while GroupTo raises the
                    // notification first and filters afterwards.
                    Settings.Filter(From, GroupFrom, To, GroupTo);
                    RaisePropertyChanged("GroupFrom");
                }
            }
        }

        public string GroupTo
        {
            get { return groupFilterTo; }
            set
            {
                var update = false;
                // The same rules as GroupFrom apply, using the to editor; groupFilterTo must be
                // non-null before this setter runs.
                if (value == null || toEditor == FindEditorByName(StringTable.AllEditor_Name))
                {
                    update = !groupFilterTo.Equals("");
                    groupFilterTo = "";
                }
                else
                {
                    update = !groupFilterTo.Equals(value);
                    groupFilterTo = value;
                }

                if (update)
                {
                    RaisePropertyChanged("GroupTo");
                    Settings.Filter(From, GroupFrom, To, GroupTo);
                }
            }
        }

        public TunItem SelectedTunItem
        {
            // Returns null when the selection, or the grid's current item it falls back to, is not
            // a TunItem.
            get { return SelectedItem as TunItem; }
            set
            {
                selectedItem = value;
            }
        }

        public object SelectedItem
        {
            get
            {
            	// With no explicit selection, the data grid's current item is returned instead.
            	if (selectedItem == null)
            		return dgTunItem.CurrentItem;
            	return selectedItem;
            }
            set
            {
                // Values that are not TunItem are stored as null, which makes the getter fall back
                // to the grid's current item.
                selectedItem = value as TunItem;
            }
        }

        public TunItem EditingItem
        {
            get { return editingItem; }
            set
            {
                editingItem = value;
            }
        }

        public TunItem OldEditingItem
        {
            get { return oldEditingItem; }
            set
            {
            	oldEditingItem = value;
            }
        }
        #endregion Getter / Setter

        #region IContent_Members
        public FrameworkElement Container
        {
            get { return (FrameworkElement)this; }
        }

        public IDocument Document
        {
            get
            {
                return document;
            }
            set
            {
                // Any document that is not a TunDocument is stored as null.
                document = value as TunDocument;
            }
        }

        public void UpdateData()
        {
            // Only moves keyboard focus to this view; no data is reloaded.
            Keyboard.Focus(this);
        }

        #endregion IContent_Members

        #region IPropertyChanged_Members
        public event PropertyChangedEventHandler PropertyChanged
        {
            add
            {
                PropertyChangedEventHandler oldValue = propertyChanged;
                PropertyChangedEventHandler newValue = (PropertyChangedEventHandler)Delegate.Combine(oldValue, value);
            	// Lock-free subscribe: if another thread replaced the field between the read and
            	// the exchange, the loop re-reads the field and combines again until the swap
            	// succeeds.
            	while(oldValue != Interlocked.CompareExchange(ref propertyChanged, newValue, oldValue))
                {
                    oldValue = propertyChanged;
                    newValue = (PropertyChangedEventHandler)Delegate.Combine(oldValue, value);
                }
            }
            remove
            {
                PropertyChangedEventHandler oldValue = propertyChanged;
                PropertyChangedEventHandler newValue = (PropertyChangedEventHandler)Delegate.Remove(oldValue, value);
                // The same compare-and-swap retry as in add, using Delegate.Remove.
                while(oldValue != Interlocked.CompareExchange(ref propertyChanged, newValue, oldValue))
                {
                    oldValue = propertyChanged;
                    newValue = (PropertyChangedEventHandler)Delegate.Remove(oldValue, value);
                }
            }
        }

        private void RaisePropertyChanged(String item)
        {
            PropertyChangedEventArgs propertyChangedEventArgs = new PropertyChangedEventArgs(item);
            // Copying the field to a local keeps the null check and the call on the same delegate,
            // even if a handler unsubscribes in between.
            PropertyChangedEventHandler handler = propertyChanged;
        	if(handler != null)
            {
                handler(this, propertyChangedEventArgs);
            }
        }
        #endregion IPropertyChanged_Members

        #region LateHighlightProperty

        public EditorReference LateHighlight
        {
            // The reference is only stored and returned here.
            get { return editorReference; }
            set
            {
                editorReference = value;
            }
        }

        #endregion
    }
}
