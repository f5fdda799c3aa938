/*
 * Keeps an undo history for the database editor view. DocPropertyChanging receives a
 * property-changing notification from the document or its settings, picks a memento type by
 * property name, and builds it from the value currently held. Each memento also stores the index
 * in gridItems of the control or settings object it belongs to. Every builder ends in
 * RecordMemento, which pushes the entry onto undoHistory only when no undo or redo is running.
 * PushQueryTypeMemento and the public path and status builders can also be called directly.
 */
using System;
using System.ComponentModel;
using System.Windows.Controls;
using WPFHelpers.Controls;
using Editors;
using Editors.Controls;
using ConfigSuite;
using WPFHelpers;
using System.Windows;
using System.Collections;
using Memento;
namespace DatabaseEditor
{
    /// <summary>
    /// DBView.xaml
    /// </summary>
    public partial class DBView : ScrollViewer, INotifyPropertyChanged, ICommunicationView
    {
        #region Event Related Methods
        /// <summary>
        /// Matches the property name exactly and case-sensitively, since string.Compare returns 0
        /// only for equal strings. A name with no branch records nothing. Because this handles a
        /// changing notification, the mementos should capture the value in place before the change.
        /// </summary>
        public void DocPropertyChanging(object sender, PropertyChangingEventArgs e)
        {
            if (string.Compare(e.PropertyName, "ConnectionItem") == 0)
            {
                ConnectionItemMemento();
                return;
            }

            if (string.Compare(e.PropertyName, "ConnectionString") == 0)
            {
                OnConnectionStringChanging();
                
            }
            else if (string.Compare(e.PropertyName, "TimeOut") == 0)
            {
                TimeOutMemento();
            }
            else if(string.Compare(e.PropertyName, "RetryInterval") == 0)
            {
                OnRetryIntervalChanging();
            }
            else if (string.Compare(e.PropertyName, "VarName") == 0)
            {
                VarNameMemento();
                return;
            }
            else if (string.Compare(e.PropertyName, "VarIncrement") == 0)
            {
                VarIncrementMemento();
                return;
            }
            else if (string.Compare(e.PropertyName, "Enable") == 0)
            {
                OnBoolChanging();

            }
            else if (string.Compare(e.PropertyName, "Action") == 0)
            {
                ActionMemento();

            }
            else if (string.Compare(e.PropertyName, "ColumnPrefix") == 0)
            {
                // Unlike the other branches, the current prefix is read here and passed in as an
                // argument rather than read inside the builder.
                OnColumnPrefixChanging(Settings.ColumnPrefix);
            }
            else if (string.Compare(e.PropertyName, "ColumnSuffix") == 0)
            {
                ColumnSuffixMemento();

            }
            else if (string.Compare(e.PropertyName, "DBFilePath") == 0)
            {
                DBFilePathMemento();
            }
            else if (string.Compare(e.PropertyName, "RelativePath") == 0)
            {
                IsRelativePathMemento();
            }
            else if (string.Compare(e.PropertyName, "Status") == 0)
            {
                // "Status", "StatusRead" and "StatusWrite" all go to the same builder, which
                // snapshots all three flags together.
                StatusMemento();
            }
            else if (string.Compare(e.PropertyName, "StatusRead") == 0)
            {
                StatusMemento();
            }
            else if (string.Compare(e.PropertyName, "StatusWrite") == 0)
            {
                StatusMemento();
            }
            else if (string.Compare(e.PropertyName, "SupportMS") == 0)
            {
                SupportMSMemento();
            }
        }

        private void ConnectionItemMemento()
        {
            // The index from gridItems tells the memento which control to restore; the second
            // argument is the value it restores.
            IMemento<ArrayList> c = new ConnectionItemMementos.ConnectionItemEntry(gridItems.IndexOf(cbConnectionItem), document.ConnectionItem);
            RecordMemento(c);
        }

        private void OnConnectionStringChanging()
        {
            IMemento<ArrayList> c = new ConnectionStringMementos.ConnectionStringEntry( gridItems.IndexOf(m_oTextBoxConnString), document.ConnectionString );
            RecordMemento(c);
        }

        private void TimeOutMemento()
        {
            // The numeric timeout is stored as text, matching a text-box value memento.
            IMemento<ArrayList> c = new TextBoxValueMementos.TextBoxValueMemento(gridItems.IndexOf(m_oTextBoxTimeout), document.TimeOut.ToString());
            RecordMemento(c);
        }

        private void OnRetryIntervalChanging()
        {
            // Uses the copy variant of the text-box memento rather than the one used for TimeOut.
            IMemento<ArrayList> c = new TextBoxValueCopyMementos.TextBoxValueCopyMemento(gridItems.IndexOf(m_oTextBoxRetryInterval), document.RetryInterval.ToString());
            RecordMemento(c);
        }

        private void OnColumnPrefixChanging( string ColumnPrefix )
        {
            IMemento<ArrayList> c = new ColumnPrefixMementos.ColumnPrefixEntry(gridItems.IndexOf(Settings), ColumnPrefix );
            RecordMemento(c);
        }
        private void ColumnSuffixMemento()
        {
            IMemento<ArrayList> c = new ColumnSuffixMementos.ColumnSuffixEntry(gridItems.IndexOf(Settings), Settings.ColumnSuffix );
            RecordMemento(c);
        }

        private void VarNameMemento()
        {
            IMemento<ArrayList> c = new VarNameMementos.VarNameEntry(gridItems.IndexOf(Settings), Settings.VarName);
            RecordMemento(c);
        }

        private void VarIncrementMemento()
        {
            IMemento<ArrayList> c = new VarIncrementMementos.VarIncrementEntry(gridItems.IndexOf(Settings), Settings.VarIncrement);
            RecordMemento(c);
        }

        private void ActionMemento()
        {
            // The Action enum is cast to int so it can be restored as a combo box selection index.
            IMemento<ArrayList> c = new ComboBoxSelectionMementos.ComboBoxSelectionMemento(gridItems.IndexOf(m_oComboboxActions), (int)document.Action);
            RecordMemento(c);
        }

        private void SupportMSMemento()
        {
            IMemento<ArrayList> c = new SupportMSMementos.SupportMSEntry(gridItems.IndexOf(Settings), Settings.SupportMS);
            RecordMemento(c);
        }

        public void IsRelativePathMemento()
        {
            // Captures the relative-path flag together with the file path, so undoing this
            // restores both values in one step.
            IMemento<ArrayList> c = new DocumentPathMementos.DocumentPathMemento(gridItems.IndexOf(Settings), Settings.IsRelativePath, Settings.DBFilePath);
            RecordMemento(c);
        }

        public void DBFilePathMemento()
        {
            IMemento<ArrayList> c = new DocumentFileMementos.DocumentFileMemento(gridItems.IndexOf(Settings), Settings.DBFilePath);
            RecordMemento(c);
        }

        public void StatusMemento()
        {
            // Saves the three status flags in one entry, so undoing a change to any one of them
            // restores all three.
            IMemento<ArrayList> c = new DocumentStatusMementos.DocumentStatusMemento(gridItems.IndexOf(Settings), Settings.Status, Settings.StatusRead, Settings.StatusWrite);
            RecordMemento(c);
        }

        private void QueryMemento()
        {
            // Captures currentQuery as the text of the query-name combo box, keyed by that combo
            // box's index.
            IMemento<ArrayList> c = new ComboBoxTextMementos.ComboBoxTextMemento(gridItems.IndexOf(cbNameQuery), currentQuery);
            RecordMemento(c);
        }

        private void OnBoolChanging()
        {
            // The document's Enable flag is saved against the BControl control.
            IMemento<ArrayList> c = new BoolControlMementos.BoolControlExpressionMemento(gridItems.IndexOf(BControl), document.Enable);
            RecordMemento(c);
        }

        private void RecordMemento(IMemento<ArrayList> memento)
        {
            // Undo and redo themselves set properties and raise the same notifications. Without
            // this check, each restore would push a new entry and change the history it is walking
            // through.
            if (!undoHistory.InUndoRedo)
            {
                undoHistory.Do(memento);
                // Runs only after an entry has actually been recorded, so changes made during undo
                // or redo never reach this call.
                undoHistory.ClearIsDirty(document);
            }
        }

        public void PushQueryTypeMemento(DBQuery oDBQuery)
        {
            // Saves the query type and all four config columns of this query together, keyed by
            // the query's own position in gridItems.
            IMemento<ArrayList> c = new QueryConfigMementos.QueryConfigMemento(gridItems.IndexOf(oDBQuery), oDBQuery.QueryType, oDBQuery.ConfigColumn1, oDBQuery.ConfigColumn2, oDBQuery.ConfigColumn3, oDBQuery.ConfigColumn4);
            RecordMemento(c);
        }


        #endregion
    }
}
