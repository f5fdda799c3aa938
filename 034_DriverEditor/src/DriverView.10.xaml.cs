/*
 * Lets a driver view match editor references to its trigger, status or enable controls or to a row
 * of its tag grid, and moves focus and selection there. It also provides a thread-safe Saved event
 * and lazily builds the property container passed to selection listeners. Highlight finds the grid
 * through GetTagsGrid and, for tag references, first calls ClearCellSelection to clear the grid's
 * selected cells.
 */
using System;
using System.ComponentModel;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using Editors;
using Kernel.Helpers.Drivers;
using Kernel.Messages;
using WPFHelpers.Controls;
using WPFHelpers.MockHelper;

namespace DriverEditor
{
    public partial class DriverView : ScrollViewer, IView, ISelectable, IDisposable, ICommunicationView, INotifyPropertyChanged
    {
        public event EventHandler Saved
        {
            // Lock-free subscribe: a combined delegate is built from a snapshot of f7webYM4lS and
            // swapped in only if the field still holds that snapshot; otherwise the loop retries
            // with the value another thread stored.
            add
            {
                EventHandler value2;
                EventHandler eventHandler = f7webYM4lS;
                do
                {
                    value2 = eventHandler;
                    EventHandler value3 = (EventHandler)Delegate.Combine(value2, value);
                    eventHandler = Interlocked.CompareExchange(ref f7webYM4lS, value3, value2);
                }
                while ((object)eventHandler != value2);
            }
            // Mirrors add, using Delegate.Remove under the same compare-exchange retry, so
            // concurrent unsubscribes are not lost.
            remove
            {
                EventHandler value2;
                EventHandler eventHandler = f7webYM4lS;
                do
                {
                    value2 = eventHandler;
                    EventHandler value3 = (EventHandler)Delegate.Remove(value2, value);
                    eventHandler = Interlocked.CompareExchange(ref f7webYM4lS, value3, value2);
                }
                while ((object)eventHandler != value2);
            }
        }

        public EditorReference LateHighlight
        {
            get
            {
                return editorReference;
            }
            set
            {
                editorReference = value;
            }
        }

        /// <summary>
        /// Does nothing if there is no tag grid. Driver references are matched by their info text,
        /// and tag references by name against each row's Tag.
        /// </summary>
        public void Highlight(EditorReference reference)
        {
            DataGridFix dataGridFix = GetTagsGrid();
            if (dataGridFix == null)
            {
                return;
            }
            // Stays -1 when the reference names a control or no row matches, and in that case the
            // grid selection is left unchanged.
            int num = -1;
            if (reference is DriverEditorReference)
            {
                // The checks run in this order because they are substring tests: "StatusRead" and
                // "StatusWrite" come before "Status", so info such as "StatusWrite" focuses
                // tpStatusWrite and not tpStatus. Info that contains "Enable" is matched first,
                // whatever else it contains.
                if (reference.GetReferenceInfo().Contains("Enable"))
                {
                    FocusManager.SetFocusedElement(this, (IInputElement)BControl.expContent());
                    BControl.FocusTagExpression();
                }
                else if (reference.GetReferenceInfo().Contains("TriggerRead"))
                {
                    TagPickerTriggerRead.GetTextObj().Focus();
                    TagPickerTriggerRead.GetTextObj().SelectAll();
                }
                else if (reference.GetReferenceInfo().Contains("TriggerWrite"))
                {
                    TagPickerTriggerWrite.GetTextObj().Focus();
                    TagPickerTriggerWrite.GetTextObj().SelectAll();
                }
                else if (reference.GetReferenceInfo().Contains("StatusRead"))
                {
                    tpStatusRead.GetTextObj().Focus();
                    tpStatusRead.GetTextObj().SelectAll();
                }
                else if (reference.GetReferenceInfo().Contains("StatusWrite"))
                {
                    tpStatusWrite.GetTextObj().Focus();
                    tpStatusWrite.GetTextObj().SelectAll();
                }
                else if (reference.GetReferenceInfo().Contains("Status"))
                {
                    tpStatus.GetTextObj().Focus();
                    tpStatus.GetTextObj().SelectAll();
                }
                else
                {
                    // When the info names no control, the first row whose Tag equals the
                    // reference's Tag is picked. For example, a match on the third row gives num =
                    // 2.
                    int num2 = 0;
                    foreach (IDriverItem item in ((ItemsControl)dataGridFix).Items)
                    {
                        if (item.Tag == ((DriverEditorReference)reference).Tag)
                        {
                            num = num2;
                            break;
                        }
                        num2++;
                    }
                }
            }
            else if (reference is TagEditorReference)
            {
                // Cell selections are cleared before the row is selected, so that earlier cell
                // highlights do not remain alongside the new row.
                if (((System.Windows.Controls.DataGrid)dataGridFix).SelectedCells.Count > 0)
                {
                    ClearCellSelection();
                }
                int num2 = 0;
                foreach (IDriverItem item in ((ItemsControl)dataGridFix).Items)
                {
                    if (item.Tag == ((TagEditorReference)reference).m_sName)
                    {
                        num = num2;
                        break;
                    }
                    num2++;
                }
            }
            if (num > -1)
            {
                ((Selector)dataGridFix).SelectedIndex = num;
            }
        }

        /// <summary>
        /// Deselects each visible selected cell through its realised row container.
        /// </summary>
        private void ClearCellSelection()
        {
            var _dg = GetTagsGrid();
            if (_dg == null)
            {
                return;
            }
            foreach (var dataGridCellInfo in ((System.Windows.Controls.DataGrid)_dg).SelectedCells)
            {
                // Cells in collapsed columns are skipped because they have no cell on screen to
                // deselect.
                if (dataGridCellInfo.Column.Visibility == Visibility.Collapsed)
                {
                    continue;
                }
                DataGridRow dataGridRow = (DataGridRow)((ItemsControl)_dg).ItemContainerGenerator.ContainerFromItem(dataGridCellInfo.Item);
                // ContainerFromItem returns null for rows that have no generated container, such
                // as virtualised rows scrolled out of view, so those cells are left as they are.
                if (dataGridRow == null)
                {
                    continue;
                }
                int num = GetRowIndex(dataGridRow);
                DataGridCell cell = Mock.GetCell((System.Windows.Controls.DataGrid)_dg, num, dataGridCellInfo.Column.DisplayIndex);
                if (cell != null)
                {
                    cell.IsSelected = false;
                }
            }
        }

        /// <summary>
        /// Sends the document's property container as the sender with null event args. Nothing is
        /// raised when no handler is set.
        /// </summary>
        public void OnSelected()
        {
            if (selectedHandler != null)
            {
                selectedHandler(getPropertyForDoc(), null);
            }
        }

        public void OnSelected(BoolEventArgs e)
        {
        }

        /// <summary>
        /// Builds the container on the first call and returns the same cached instance after that.
        /// The cast through object throws if Document is not a DriverDocument.
        /// </summary>
        public IPropertyContainer getPropertyForDoc()
        {
            if (docProperty == null)
            {
                docProperty = new global::DriverEditor.Objects.Properties.DriverDocProperty((DriverDocument)(object)Document);
            }
            return docProperty;
        }
    }
}
