/*
 * Keeps the view's indexed item list in step with the set of bound items, and handles tag
 * communication removal, first-time server loading, expander selection and disposal. Moving an
 * item into the index takes it out of boundItems, and unindexing puts it back without making a
 * duplicate. Tag removal handles each item first, then saves the queued tag managers and raises
 * the queued view updates, and clears both queues.
 */
using Editors;
using Editors.Controls;
using Kernel.Tag;
using Memento;
using OPCHDAClientEditor.Controls;
using OPCHDAClientEditor.OPCHDAKernel;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Forms;
using System.Windows.Input;
using MessageBox = System.Windows.MessageBox;
using System.Linq;
using System.Net.NetworkInformation;
using WPFHelpers.DataVirtualization;

namespace OPCHDAClientEditor
{
    /// <summary>
    /// Логика взаимодействия для OPCHDAView.xaml
    /// </summary>
    public partial class OPCHDAView : Grid, IView, ICommunicationView
    {
        /// <summary>
        /// Positions in items map to indexedItems starting at startIndex. For example, startIndex 5
        /// and index 2 replace entry 7. Cloned items that fall past the end of indexedItems are
        /// skipped.
        /// </summary>
        private void ReplaceClonedItems(int startIndex, IList<OPCHDAItemWrapper> items)
        {
            for (int index = 0; index < items.Count; index++)
            {
                OPCHDAItemWrapper item = items[index];
                if (item == null)
                {
                    continue;
                }

                // Every non-null item is unsubscribed, even one that is not cloned or is out of
                // range.
                items[index].PropertyChanged -= OnDocumentPropertyChanged;
                if (item.IsCloned && startIndex + index < indexedItems.Count)
                {
                    indexedItems[startIndex + index].Wrapper = item;
                }
            }
        }

        public bool DeleteTGCommunication()
        {
            foreach (var item in (Document as OPCHDADocument).contract.OPCHDASerialization.ItemsList)
            {
                if (string.IsNullOrEmpty(item.Tag))
                {
                    continue;
                }

                // Items with a null or empty Tag are skipped before this call.
                RemoveComm(item);
            }

            foreach (KeyValuePair<string, TagManager> managerEntry in managersToSave)
            {
                TagManager manager = managerEntry.Value;
                // Each save holds a lock on its manager object.
                lock (manager)
                {
                    managerEntry.Value.Save();
                }
            }

            // Cleared after saving so that a later call starts with an empty queue.
            managersToSave.Clear();

            foreach (KeyValuePair<ITypeString, string> viewEntry in tagsToUpdateView)
            {
                Editors.Controls.ViewUpdater.OnUpdateView(viewEntry.Key, viewEntry.Value);
            }

            tagsToUpdateView.Clear();
            // This code path always reports success.
            return true;
        }

        private void AddIndexedItem(OPCHDAItemWrapper item)
        {
            indexedItems.Add(new IndexOPCHDAItemWrapper(item));
        }

        private void MoveItemToIndex(int index, OPCHDAItemWrapper item)
        {
            indexedItems.Insert(index, new IndexOPCHDAItemWrapper(index, item));
            boundItems.Remove(item);
        }

        /// <summary>
        /// The entry at index is removed whether or not it wraps this item.
        /// </summary>
        private void UnindexItem(int index, OPCHDAItemWrapper item)
        {
            indexedItems.RemoveAt(index);
            if (!boundItems.Contains(item))
            {
                boundItems.Add(item);
            }
        }

        private void FinishInitializing(object sender, System.Windows.Input.MouseEventArgs e)
        {
            if (!wrapper.IsInitializing)
            {
                return;
            }

            Cursor = System.Windows.Input.Cursors.Wait;
            // The flag is cleared before servers are updated, so later mouse events return early.
            wrapper.IsInitializing = false;
            wrapper.UpdateServers();

            Cursor = System.Windows.Input.Cursors.Arrow;
        }

        private void OnExpanderSelected(object sender, System.Windows.RoutedEventArgs e)
        {
            if (!(sender is Expander))
            {
                return;
            }

            // The expander's Tag is expected to hold its ListBoxItem container.
            if (!(((Expander)sender).Tag is ListBoxItem))
            {
                return;
            }

            // If the content is not in the list, IndexOf gives -1, and the selection is cleared.
            OPCHDAList.SelectedIndex = OPCHDAList.Items.IndexOf(((ListBoxItem)((Expander)sender).Tag).Content);
        }

        public void Dispose()
        {
            Dispose(true);
            // Finalization is suppressed only after Dispose(true) returns.
            GC.SuppressFinalize(this);
        }
    }
}
