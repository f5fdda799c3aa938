/*
 * Feeds queued driver items into the displayed collection in batches and ties each document
 * property's connection flag to whether its control is shown. FlushPendingItems moves up to 200
 * items from the pending list into driverItems on each call, under a lock on that list. The call
 * that drains the list also calls AddNewItem(true). SetDriverKeyProperties walks a three-level
 * panel layout and matches each control to a property by the name that follows the "ctrl" prefix.
 */
namespace DriverEditor
{
    using System.Collections.Generic;
    using System.Diagnostics.CodeAnalysis;
    using System.Threading;
    using System.Windows;
    using System.Windows.Controls;
    using global::DriverEditor.Helpers;
    using global::DriverEditor.Objects;
    using global::DriverEditor.Objects.Properties;
    using Editors;
    using Kernel.Helpers.Drivers;
    using WPFHelpers.Collections;

    /// <summary>
    /// Interaction logic for DriverView.xaml.
    /// </summary>
    public partial class DriverView : ScrollViewer
    {
        #region Private Methods
        /// <summary>
        /// Moves the pending driver items into the displayed collection, at most 200 at a time.
        /// </summary>
        private void FlushPendingItems()
        {
            if (driverItemList == null)
            {
                return;
            }

            // The lock is taken on this captured reference, so Exit releases the same object even
            // if the field is reassigned meanwhile.
            List<IDriverItem> l_Lock = driverItemList;
            bool n_Gate = false;

            try
            {
                // n_Gate becomes true only once the lock is held, so the finally block exits only
                // a lock that was actually taken.
                Monitor.Enter(l_Lock, ref n_Gate);
                if (driverItemList.Count > 0)
                {
                    // Example: 450 pending items take three calls, moving 200, then 200, then 50.
                    // Exactly 200 items go through the else branch in one call.
                    if (driverItemList.Count > 200)
                    {
                        for (int i = 0; i < 200; i++)
                        {
                            driverItems.Add(driverItemList[i]);
                        }

                        driverItemList.RemoveRange(0, 200);
                    }
                    else
                    {
                        for (int i = 0; i < driverItemList.Count; i++)
                        {
                            driverItems.Add(driverItemList[i]);
                        }

                        driverItemList.Clear();
                        // Runs only on the call that empties the pending list.
                        AddNewItem(true);
                    }
                }
            }
            finally
            {
                if (n_Gate)
                {
                    Monitor.Exit(l_Lock);
                }
            }
        }
        #endregion

        #region Public Methods
        /// <summary>
        /// Enables the connection of each document property whose control is visible.
        /// </summary>
        public void SetDriverKeyProperties()
        {
            // Every child at each of these three levels must be of the cast type, or the loop
            // throws InvalidCastException.
            foreach (StackPanel l_row in gInfo.Children)
            {
                foreach (StackPanel l_c in l_row.Children)
                {
                    foreach (Control l_ctrl in l_c.Children)
                    {
                        foreach (DriverDocumentProperty l_p in m_oDocument.PropsDocument)
                        {
                            // Drops the first four characters of the control name whatever they
                            // are; a name shorter than four characters throws.
                            if (l_ctrl.Name.Substring("ctrl".Length) == l_p.Name)
                            {
                                l_p.ConnectionEnabled = l_ctrl.Visibility == Visibility.Visible;
                                // Only the first property with a matching name is updated.
                                break;
                            }
                        }
                    }
                }
            }
        }
        #endregion
    }
}
