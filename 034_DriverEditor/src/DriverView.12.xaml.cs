/*
 * Records changes to the view's document as memento objects. Each method finds the document or
 * grid by its position in gridRows and copies the relevant current fields of m_oDocument. It then
 * passes the result to PushMemento, so rows are identified by index rather than by object
 * reference.
 */
using Kernel.Helpers.Drivers;
using System;
using System.Windows;
using System.Windows.Controls;
using Editors;
using DriverEditor.Objects.Properties;
using WPFHelpers.Collections;
using WPFHelpers.Controls;
using Kernel.Helpers;
using Newtonsoft.Json;
using DriverEditor.Objects;
using Microsoft.Win32;
using System.ComponentModel;
using App.StatusEdit;
using App.WriteTriggerEdit;
using App.WriteOnTagChangedEdit;

namespace DriverEditor
{
    /// <summary>
    /// Interaction logic for DriverView.xaml
    /// </summary>
    public partial class DriverView : ScrollViewer, IView, ISelectable, IDisposable, ICommunicationView, INotifyPropertyChanged
    {
        private void NotifyTriggerWrite()
        {
            // Captures the trigger, tag-changed and status-write settings together in one memento.
            var cmd = new WriteTriggerMemento(this.gridRows.IndexOf(this.Document), this.m_oDocument.IsTriggerWrite, this.m_oDocument.TriggerWrite, this.m_oDocument.IsTagChanged, this.m_oDocument.StatusWrite);
            this.PushMemento(cmd);
        }
        private void NotifyStatusWrite()
        {
            var cmd = new StatusMemento(this.gridRows.IndexOf(this.Document), this.m_oDocument.Status);
            this.PushMemento(cmd);
        }
        private void NotifyTagChanged()
        {
            // Records nothing while gridRows is not yet set.
            if (this.gridRows != null)
            {
                var cmd = new WriteOnTagChangedMemento(this.gridRows.IndexOf(this.Document), this.m_oDocument.WriteOnTagChangedInBlock);
                this.PushMemento(cmd);
            }
        }
        private void ProcessSelectedCells()
        {
            DataGridFix oDataGrid = GetTagsGrid();
            // Without a tags grid, no selection is recorded.
            if (oDataGrid != null)
            {
                int iGridIndex = this.gridRows.IndexOf(oDataGrid);
                // Pushes one memento per selected cell, so several cells in one row produce
                // several entries with the same item index.
                foreach (DataGridCellInfo oDataGridCell in oDataGrid.SelectedCells)
                {
                    int iIndex = FindItemIndex(oDataGrid, (IDriverItem)oDataGridCell.Item);
                    // Start and end index are both iIndex, so each entry covers a single row.
                    var cmd = new SelectedCellInfo(iGridIndex, iIndex, iIndex, this.Items[iIndex]);
                    this.PushMemento(cmd);
                }
            }
        }
        private void NotifyPropertyWrite(DriverDocumentProperty oProperty)
        {
            // A null property records nothing.
            if (oProperty != null)
            {
                int iDocumentIndex = this.gridRows.IndexOf(this.Document);
                // The property's position within PropsDocument, together with its current Value,
                // identifies what was written.
                int iPropertyIndex = this.m_oDocument.PropsDocument.IndexOf(oProperty);
                var cmd = new PropertyWriteInfo(iDocumentIndex, oProperty.Value, iPropertyIndex);
                this.PushMemento(cmd);
            }
        }
    }
}
