/*
 * Keeps the driver's tag grid in step with editing. It exposes the hosting document and container,
 * and refuses to end a cell edit while the cell's tag picker reports an error. It turns a
 * single-cell selection into an immediate edit, and activates the enclosing dock on a mouse press.
 * It loads a document by building the grid from the document's full name. The isLoading flag is
 * checked and set by the selection handler.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Editors;

using Kernel.Helpers.Drivers;
using WPFHelpers;
using WPFHelpers.Controls;
using OPCUAClientEditor;
using DatabaseEditor;
using WPFHelpers.Collections;
using DriverEditor.DockableWindows;

namespace DriverEditor
{
    /// <summary>
    /// Логика взаимодействия для DriverView.xaml
    /// </summary>
    public partial class DriverView : ScrollViewer, IView, ISelectable, IDisposable, ICommunicationView, System.ComponentModel.INotifyPropertyChanged
    {
        public Editors.IDocument Document
        {
            get { return m_oDocument; }
            // The setter casts with "as", so a document that is not a DriverDocument leaves the
            // field null.
            set { m_oDocument = value as DriverDocument; }
        }

        public FrameworkElement Container
        {
            get { return this; }
        }

        private void OnCellEditEnding(object sender, DataGridCellEditEndingEventArgs e)
        {
            DataGridFix m_GridCells = GetGridTags();
            if (m_GridCells == null) return;

            // The row is located through currentItem, not through e.Row.
            int l_iRowIndex = m_GridCells.Items.IndexOf(currentItem);
            DataGridCell cell = MockHelper.Mock.GetCell(m_GridCells, l_iRowIndex, e.Column.DisplayIndex);
            if (cell == null) return;

            System.Windows.Controls.ContentPresenter l_oContent = cell.Content as System.Windows.Controls.ContentPresenter;
            Editors.Controls.TagPicker l_oTagPicker;

            l_oTagPicker = WPFHelper.FindVisualChild<Editors.Controls.TagPicker>(l_oContent);
            if (e.Row.Item is IDriverItem && l_oTagPicker != null)
            {
                // A non-empty error message keeps the cell in edit mode and cancels the commit, so
                // invalid tag input cannot leave the cell; the template and layout are refreshed
                // so the editor stays shown.
                if (!string.IsNullOrEmpty(l_oTagPicker.ErrorMessage))
                {
                    cell.IsEditing = true;
                    l_oContent.ApplyTemplate();
                    l_oContent.UpdateLayout();
                    e.Cancel = true;
                }
            }
        }

        private void ActivateDockedWindow(object sender, MouseButtonEventArgs e)
        {
            DriverDock l_oDock = default;

            // The dock is either the direct parent or the parent of an enclosing Grid; any other
            // layout leaves it null and nothing happens.
            l_oDock = Parent is System.Windows.Controls.Grid ?
                ((System.Windows.Controls.Grid)Parent).Parent as DriverDock : Parent as DriverDock;

            if (l_oDock != null)
            {
                l_oDock.Activate();
                l_oDock.Manager.SelectDocument(l_oDock);

                // The properties callback runs only after the dock has been activated and
                // selected.
                if (docPropertiesCallback != null) docPropertiesCallback();
            }
        }

        private void OnSelectedCellsChanged(object sender, SelectedCellsChangedEventArgs e)
        {
            DataGridCellInfo l_SelectedCell;
            DataGridCell l_oSelectedDataGridCell;
            DataGridFix l_GridCells;

            if (isLoading) return;

            // Only a selection that adds exactly one cell opens the editor; selecting several
            // cells at once starts no edit.
            if (e.AddedCells != null && e.AddedCells.Count == 1)
            {
                l_SelectedCell = e.AddedCells[0];

                if (l_SelectedCell.Column != null)
                {
                    l_GridCells = GetGridTags();

                    l_oSelectedDataGridCell = MockHelper.Mock.GetCell(l_GridCells,
                        SelectedRow(l_GridCells, (IDriverItem)l_SelectedCell.Item),
                            l_SelectedCell.Column.DisplayIndex);

                    if (!l_oSelectedDataGridCell.IsEditing)
                    {
                        // While BeginCellEdit runs, the flag makes any selection change it raises
                        // return at the top of this handler.
                        isLoading = true;
                        BeginCellEdit(l_oSelectedDataGridCell, true, null);
                        isLoading = false;
                    }

                    return;
                }
            }
        }

        public void UpdateData()
        {
            // Refreshing the data here only moves keyboard focus to the view.
            Keyboard.Focus(this);
        }

        private void LoadDocument(DriverDocument document)
        {
            InitializeGrid(document.FullNameDocument);
        }
    }
}
