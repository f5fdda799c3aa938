/*
 * Drives selection in the item list, property-change notification, document dirty marking and
 * browsing of a server's items into a Windows Forms tree hosted next to each list item.
 * SetSelectedItem resolves an unknown index before selecting and scrolling. Subscriptions to
 * PropertyChanged are stored in changeNotifier with a lock-free loop, and SetChanged raises it.
 * host_GotFocus fills hostsByItem, the item-to-host map that BrowseButton_Click reads for the
 * selected item. If no host was mapped for that item, the lookup throws and the click handler's
 * catch disconnects.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.Loader;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Forms;
using System.Windows.Forms.Integration;
using ConfigSuite.Internationalization;
using ConfigSuite.ProjectSettings;
using Editors;
using Kernel.Helpers;
using Kernel.Messages;
using Kernel.Tag;
using Memento;
using OPCHDAClientEditor.Controls;

namespace OPCHDAClientEditor
{
    /// <summary>
    /// OPCHDAView.xaml 的交互逻辑
    /// </summary>
    public partial class OPCHDAView : Grid, IView, ISelectable, IDisposable, ICommunicationView, System.ComponentModel.INotifyPropertyChanged
    {
        /// <summary>
        /// An Index below zero means the position is unknown. Cloned items are searched in
        /// indexedItems through an IndexOPCHDAItemWrapper, and other items in toSelect. The result
        /// is stored back on the item so later calls skip the search. A failed search leaves -1,
        /// which clears the selection.
        /// </summary>
        public void SetSelectedItem(OPCHDAItemWrapper item)
        {
            int index = item.Index;

            if (index < 0)
            {
                if (item.IsCloned)
                {
                    index = indexedItems!.IndexOf(new IndexOPCHDAItemWrapper(item));
                }
                else
                {
                    index = toSelect!.IndexOf(item);
                }
                item.Index = index;
            }

            // The wrapper carries only the index and is what ScrollIntoView receives.
            var wrapper = new WPFHelpers.DataVirtualization.DataWrapper<OPCHDAItemWrapper?>(index);

            OPCHDAList.SelectedIndex = index;

            try
            {
                // Layout is updated first so the list has current containers before it scrolls.
                // Failures here are swallowed, and the selection set above stays in place.
                OPCHDAList.UpdateLayout();
                OPCHDAList.ScrollIntoView(wrapper);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Clears the list selection unless the event reports that the view itself changed.
        /// </summary>
        public void OnSelected(BoolEventArgs e)
        {
            if (e.ViewChanged)
            {
                return;
            }

            OPCHDAList.SelectedIndex = -1;
        }

        public event System.ComponentModel.PropertyChangedEventHandler? PropertyChanged
        {
            add
            {
                System.ComponentModel.PropertyChangedEventHandler? current = changeNotifier;
                System.ComponentModel.PropertyChangedEventHandler? previous;
                // Reads the current delegate, combines it with the new handler and swaps it in
                // only if the field still holds what was read. If another thread changed it
                // meanwhile, the loop retries with the newer value, so no concurrent subscription
                // is lost.
                do
                {
                    previous = current;
                    var combined = (System.ComponentModel.PropertyChangedEventHandler?)Delegate.Combine(previous, value);
                    current = System.Threading.Interlocked.CompareExchange(ref changeNotifier, combined, previous);
                }
                while ((object?)current != previous);
            }
            remove
            {
                System.ComponentModel.PropertyChangedEventHandler? current = changeNotifier;
                System.ComponentModel.PropertyChangedEventHandler? previous;
                // Same compare-and-swap retry as add, using Delegate.Remove instead of Combine.
                do
                {
                    previous = current;
                    var reduced = (System.ComponentModel.PropertyChangedEventHandler?)Delegate.Remove(previous, value);
                    current = System.Threading.Interlocked.CompareExchange(ref changeNotifier, reduced, previous);
                }
                while ((object?)current != previous);
            }
        }

        /// <summary>
        /// Raises PropertyChanged with the given name, and does nothing when there are no
        /// subscribers.
        /// </summary>
        public void SetChanged(string prop)
        {
            changeNotifier?.Invoke(
                this,
                new System.ComponentModel.PropertyChangedEventArgs(prop)
            );
        }

        /// <summary>
        /// Every property change except Servers and Foreground marks the document as having unsaved
        /// changes.
        /// </summary>
        void opcHDAWrapper_PropertyChanged(object? sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "Servers" || e.PropertyName == "Foreground")
                return;

            m_OPCHDADocument!.IsDirty = true;
        }

        public void OnUpdateView(ITag oTag, string? oldGroup)
        {
            updateViewHandler?.Invoke(oTag, oldGroup);
        }

        public static void RefreshGrid()
        {
            refreshHandler?.Invoke();
        }

        #region Change PropertyGrid

        /// <summary>
        /// Connects to the wrapper's RemotePC and Server. A non-empty error string is logged
        /// against this document and ends the click. A null result from Browse leaves the host
        /// hidden. Any exception releases the browse resources and disconnects.
        /// </summary>
        void BrowseButton_Click(object a, RoutedEventArgs e)
        {
            e.Handled = true;
            try
            {
                string error = dllHelper.Connect(wrapper!.RemotePC!, wrapper.Server!);
                if (!string.IsNullOrEmpty(error))
                {
                    string txtError = string.Format(
                        StringTable.OPCHDAEditor_BrowseItemError,
                        error
                    );
                    Logger.Log(
                        ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.Error,
                        new MessageData(txtError, Document!.FullNameDocument)
                    );
                    return;
                }
                WindowsFormsHost host = hostsByItem![((OPCHDAList.SelectedItem as WPFHelpers.DataVirtualization.DataWrapper<OPCHDAItemWrapper>)!).Data];
                if (null == dllHelper.Browse(host.Child as System.Windows.Forms.TreeView))
                {
                    return;
                }
                host.Visibility = Visibility.Visible;
                host.Focus();
            }
            catch
            {
                dllHelper.DisposeBrowse();
                dllHelper.Disconnect();
            }
        }

        /// <summary>
        /// When the wrapper's Action differs from lastAction and an item is selected, the action is
        /// recorded and the map is cleared, so hosts from the previous action are not reused.
        /// </summary>
        void host_GotFocus(object a, RoutedEventArgs e)
        {
            if (lastAction != wrapper!.Action.ToString() && OPCHDAList.SelectedItem != null)
            {
                lastAction = wrapper.Action.ToString();
                hostsByItem!.Clear();
            }
            e.Handled = true;
            if (OPCHDAList.SelectedItem == null)
            {
                return;
            }
            // If the selected item has no host yet, it is mapped to the host that got focus.
            if (!hostsByItem!.ContainsKey(((OPCHDAList.SelectedItem as WPFHelpers.DataVirtualization.DataWrapper<OPCHDAItemWrapper>)!).Data))
            {
                hostsByItem.Add(((OPCHDAList.SelectedItem as WPFHelpers.DataVirtualization.DataWrapper<OPCHDAItemWrapper>)!).Data, (a as WindowsFormsHost)!);
                return;
            }
            // Otherwise the list is scanned. The first unmapped item whose ItemHda equals that of
            // the host's DataContext item is mapped to this host, and the scan stops there.
            IEnumerator enumera = ((IEnumerable)OPCHDAList.Items).GetEnumerator();
            WPFHelpers.DataVirtualization.DataWrapper<OPCHDAItemWrapper> HDAItemGroup;
            try
            {
                while (enumera.MoveNext())
                {
                    HDAItemGroup = (WPFHelpers.DataVirtualization.DataWrapper<OPCHDAItemWrapper>)enumera.Current;
                    if (hostsByItem.ContainsKey(HDAItemGroup.Data))
                    {
                        continue;
                    }
                    if (HDAItemGroup.Data.ItemHda == ((a as WindowsFormsHost)!.DataContext as WPFHelpers.DataVirtualization.DataWrapper<OPCHDAItemWrapper>)!.Data.ItemHda)
                    {
                        hostsByItem.Add(HDAItemGroup.Data, (a as WindowsFormsHost)!);
                        break;
                    }
                }
            }
            finally
            {
                (enumera as IDisposable)?.Dispose();
            }
        }

        #endregion
    }
}
