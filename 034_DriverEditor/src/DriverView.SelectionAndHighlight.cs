/*
 * Handles selection and highlighting for the driver view. The Saved and Selected events update
 * their backing delegates atomically in their add and remove accessors. OnSelected raises Selected
 * with the document's property container, which is created on first use. Highlight moves focus or
 * grid selection to match an editor reference: it either focuses one of the pickers or the
 * expression control, chosen by the reference info text, or finds the matching row in the tag grid
 * by tag name. Before a tag reference is matched, any selected cells are cleared through
 * DeselectCells.
 */
using Editors;
using Kernel;
using Kernel.Messages;
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;
using System.Windows.Input;
using Kernel.Helpers;
using WPFHelpers.MockHelper;
using WPFHelpers.Controls;
using DriverEditor.Objects.Properties;
using WPFHelpers.Collections;
using Editors.Controls;
using System.Collections.Generic;
using System.Linq;
using Kernel.Helpers.Drivers;

namespace DriverEditor
{
    /// <summary>
    /// Interaktionslogik für DriverView.xaml
    /// </summary>
    public partial class DriverView : ScrollViewer, IView, ISelectable, IDisposable, ICommunicationView, INotifyPropertyChanged
    {
        #region Member Properties (fields)

        /// <summary>
        /// Fired when the displayed document was saved.
        /// </summary>
        public event EventHandler Saved
        {
            add
            {
                // The accessor reads the current delegate, builds a combined one, and stores it
                // only if the field still holds the value it read. If another thread changed the
                // field in the meantime, the loop retries with the newer value, so concurrent
                // subscriptions are not lost.
                EventHandler obj = savedHandler;
                EventHandler comparand;
                do
                {
                    comparand = obj;
                    obj = System.Threading.Interlocked.CompareExchange(ref savedHandler, (EventHandler)System.Delegate.Combine(comparand, value), comparand);
                }
                while (obj != comparand);
            }
            remove
            {
                // This mirrors add but uses Delegate.Remove. Removing a handler that is not
                // subscribed leaves the invocation list unchanged.
                EventHandler obj = savedHandler;
                EventHandler comparand;
                do
                {
                    comparand = obj;
                    obj = System.Threading.Interlocked.CompareExchange(ref savedHandler, (EventHandler)System.Delegate.Remove(comparand, value), comparand);
                }
                while (obj != comparand);
            }
        }

        /// <summary>
        /// This is a plain get and set over editorReference; assigning it does no other work.
        /// </summary>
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

        public void OnSelected()
        {
            // Nothing is raised when there are no subscribers. The sender is the document's
            // property container and the event args are null, so handlers must not dereference the
            // args.
            if(mouseButtonHandler != null)
            {
                mouseButtonHandler(getPropertyForDoc(), null);
            }
        }

        public void OnSelected(BoolEventArgs e)
        {
            
        }

        public IPropertyContainer getPropertyForDoc()
        {
            // The container is created once and then reused, even if Document changes later.
            // Document must be a DriverDocument, otherwise the cast throws.
            if (docProperty == null)
            {
                docProperty = new DriverDocProperty((DriverDocument)Document);
            }
            return docProperty;
        }

        /// <summary>
        /// Fired when the view was selected.
        /// </summary>
        public event MouseButtonEventHandler Selected
        {
            add
            {
                // This uses the same compare-exchange retry loop as Saved, applied to
                // mouseButtonHandler.
                MouseButtonEventHandler obj = mouseButtonHandler;
                MouseButtonEventHandler comparand;
                do
                {
                    comparand = obj;
                    obj = System.Threading.Interlocked.CompareExchange(ref mouseButtonHandler, (MouseButtonEventHandler)System.Delegate.Combine(comparand, value), comparand);
                }
                while (obj != comparand);
            }
            remove
            {
                MouseButtonEventHandler obj = mouseButtonHandler;
                MouseButtonEventHandler comparand;
                do
                {
                    comparand = obj;
                    obj = System.Threading.Interlocked.CompareExchange(ref mouseButtonHandler, (MouseButtonEventHandler)System.Delegate.Remove(comparand, value), comparand);
                }
                while (obj != comparand);
            }
        }

        #endregion Member Properties (fields)

        #region Member Functions (methods)

        /// <summary>
        /// Selects a specific area in the view.
        /// </summary>
        /// <param name="reference">Area which should be selected.</param>
        public void Highlight(EditorReference reference)
        {
            // A null grid means there is nothing to highlight, so the method returns before
            // reading the reference.
            var dtg = GetGridTags();

            if (dtg == null)
            {
                return;
            }

            // A value of -1 means no row matched, and SelectedIndex is then left untouched.
            int index = -1;

            if(reference is DriverEditorReference)
            {
                // The order of these checks matters. "StatusRead" and "StatusWrite" are tested
                // before "Status" because Contains("Status") would also match them; for example,
                // info containing "StatusWrite" reaches tpStatusWrite rather than tpStatus.
                if(reference.GetReferenceInfo().Contains("Enable"))
                {
                    // The expression text box becomes the logical focus within this view before
                    // the control focuses its tag expression.
                    FocusManager.SetFocusedElement(this, (PhiTextBox)this.BControl.expContent());
                    this.BControl.FocusTagExpression();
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
                    // When no keyword matches, the grid items are scanned in order and i tracks
                    // each item's position. If the third item's Tag equals the reference's Tag,
                    // the scan stops with index 2.
                    int i = 0;
                    foreach (var item in dtg.Items)
                    {
                        if ((item as IDriverItem).Tag == (reference as DriverEditorReference).Tag)
                        {
                            index = i;
                            break;
                        }
                        else
                        {
                            i++;
                        }
                    }
                }
            }
            else if( reference is TagEditorReference)
            {
                // Only tag references clear the existing cell selection before a row is selected.
                if (dtg.SelectedCells.Count > 0)
                {
                    DeselectCells();
                }

                int i = 0;
                foreach (var item in dtg.Items)
                {
                    // For tag references, the item's Tag is compared against the reference's
                    // m_sName rather than a Tag field.
                    if ((item as IDriverItem).Tag == (reference as TagEditorReference).m_sName)
                    {
                        index = i;
                        break;
                    }
                    else
                    {
                        i++;
                    }
                }
            }

            if (index > -1)
            {
                // Setting SelectedIndex selects the row found by either scan.
                dtg.SelectedIndex = index;
            }
        }

        private void DeselectCells()
        {
            var dtg = GetGridTags(); 

            if (dtg != null)
            {
                foreach (DataGridCellInfo i in dtg.SelectedCells)
                {
                    // Cells in collapsed columns are skipped.
                    if (i.Column.Visibility != Visibility.Collapsed)
                    {
                        // ContainerFromItem returns null for rows that have not been generated,
                        // for example rows scrolled out of a virtualized grid, and those cells are
                        // skipped.
                        DataGridRow row = dtg.ItemContainerGenerator.ContainerFromItem(i.Item) as DataGridRow;
                        if (row == null)
                        {
                            continue;
                        }
                        // The row index and the column's display index locate the cell through
                        // Mock.GetCell. If no cell is found, it is skipped.
                        int current_index = GetRowIndex(row);
                        DataGridCell cell = Mock.GetCell(dtg, current_index, i.Column.DisplayIndex);

                        if (cell != null)
                        {
                            cell.IsSelected = false;
                        }
                    }
                }
            }
        }

        #endregion Member Functions (methods)


    }
}
