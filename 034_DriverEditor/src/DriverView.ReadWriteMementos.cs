/*
 * Takes snapshots of the driver document's current settings (read-only flag, read and write
 * trigger settings, status, a single property value) and of the selected tag grid cells, wraps
 * each in a memento object and passes it to PushMemento. Each memento is keyed by the position of
 * its document or grid in documentIndexes, so later use of the memento depends on that lookup
 * resolving to the same object.
 */
using Editors;
using WPFHelpers.Controls;
using DriverEditor.Objects.Properties;
using Kernel.Helpers.Drivers;
using System;
using System.ComponentModel;
using System.Windows.Controls;
using WPFHelpers;
using App.CellEdit;
using App.PropertyEdit;
using App.ReadOnlyEdit;
using App.ReadTriggerEdit;
using App.StatusEdit;
using App.WriteTriggerEdit;

namespace DriverEditor
{
    public partial class DriverView : ScrollViewer, IView, ISelectable, IDisposable, ICommunicationView, INotifyPropertyChanged
    {
        public void PushReadOnlyOnScreenMemento()
        {
            var oMemento = new ReadOnlyOnScreenMemento(documentIndexes.IndexOf(Document), m_oDocument.ReadOnlyOnScreen);

            PushMemento(oMemento);
        }

        private void PushTriggerReadMemento()
        {
            // Captures every read-trigger setting together, including the delayed-first-read and
            // refresh-time flags and their values, so they are kept as one consistent set.
            var oMemento =
                new ReadTriggerMemento
                (
                    documentIndexes.IndexOf(Document), 
                    m_oDocument.IsTriggerRead, 
                    m_oDocument.TriggerRead, 
                    m_oDocument.IsRefreshTimeRead,
                    m_oDocument.RefreshTime,
                    m_oDocument.IsFirstReadDelayed,
                    m_oDocument.FirstReadDelay,
                    m_oDocument.StatusRead
                );

            PushMemento(oMemento);
        }

        private void PushTriggerWriteMemento()
        {
            var oMemento =
                new WriteTriggerMemento
                (
                    documentIndexes.IndexOf(Document),
                    m_oDocument.IsTriggerWrite,
                    m_oDocument.TriggerWrite,
                    m_oDocument.IsTagChanged,
                    m_oDocument.StatusWrite
                );

            PushMemento(oMemento);
        }

        private void PushStatusMemento()
        {
            var oMemento = new StatusMemento(documentIndexes.IndexOf(Document), m_oDocument.Status);

            PushMemento(oMemento);
        }

        private void ApplySelectedCells()
        {
            var oGrid = GetGridTags();

            // Without a tags grid, no selection is recorded.
            if (oGrid == null) return;

            var iGridIndex = documentIndexes.IndexOf(oGrid);

            // One memento is pushed per selected cell, so three cells on the same row give three
            // mementos for that row.
            foreach (DataGridCellInfo oItem in oGrid.SelectedCells)
            {
                var iRowIndex = SelectedRow(oGrid, (IDriverItem) oItem.Item);

                // Start and end row are both iRowIndex, so each memento covers exactly one row,
                // and Items is indexed with the row position found in the grid.
                var oMemento = 
                    new CellSelectionMemento
                    (
                        iGridIndex,
                        iRowIndex,
                        iRowIndex,
                        Items[iRowIndex]
                    );

                PushMemento(oMemento);
            }
        }

        private void PushPropertyMemento(DriverDocumentProperty oProp)
        {
            // A null property pushes nothing.
            if (oProp == null) return;
            
            var iIndex = documentIndexes.IndexOf(Document);
            // The row is the property's position in PropsDocument, stored alongside its current
            // value.
            var iRowIndex = m_oDocument.PropsDocument.IndexOf(oProp);

            var oMemento = new PropertyMemento(iIndex, oProp.Value, iRowIndex);

            PushMemento(oMemento);
        }
    }
}
