/*
 * Pairs an alarm item wrapper with a list position, and removes the selected alarms from the alarm
 * view. Equality and hashing of IndexAlarmWrapper use only the reference identity of the wrapped
 * item, so the index plays no part in matching. Removal first checks that something is selected,
 * then asks for confirmation. It then deletes each item from both alarmItems and the virtualizing
 * ItemsSource inside one compound undo step and marks the document dirty.
 */
#region Using Directives

using System;
using System.Windows;
using System.Windows.Controls;
using AlarmsEditor.Controls;
using ConfigSuite.Internationalization;
using Editors;
using WPFHelpers.DataVirtualization;
using WPFHelpers.MockHelper;

#endregion

namespace AlarmsEditor
{
    public class IndexAlarmWrapper
    {
        #region Constructors

        public IndexAlarmWrapper(int nIndex)
        {
            Wrapper = null;
            Index = nIndex;
        }

        public IndexAlarmWrapper(AlarmItemWrapper oWrapper)
        {
            Wrapper = oWrapper;
            Index = -1;
        }

        public IndexAlarmWrapper(int nIndex, AlarmItemWrapper oWrapper)
        {
            Wrapper = oWrapper;
            Index = nIndex;
        }

        #endregion

        #region Override Functions

        /// <summary>
        /// Two instances are equal when they hold the same AlarmItemWrapper reference, whatever
        /// their Index; two null wrappers also compare equal.
        /// </summary>
        public override bool Equals(object obj)
        {
            var wrapper = obj as IndexAlarmWrapper;
            if (wrapper != null)
            {
                return (object)wrapper.Wrapper == (object)Wrapper;
            }
            return false;
        }

        public override int GetHashCode()
        {
            // The identity hash matches the reference comparison in Equals, and
            // RuntimeHelpers.GetHashCode returns 0 for a null Wrapper.
            return System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(Wrapper);
        }

        #endregion

        #region Private Variables

        private int mIndex;
        private AlarmItemWrapper mWrapper;

        #endregion

        #region Public Properties

        public int Index
        {
            get { return mIndex; }
            set
            {
                mIndex = value;
            }
        }

        public AlarmItemWrapper Wrapper
        {
            get { return mWrapper; }
            set
            {
                mWrapper = value;
            }
        }

        #endregion
    }

    public partial class AlarmView : ScrollViewer, IView, ISelectable, IDisposable
    {
        #region Private Functions

        private void RemoveSelectedAlarms()
        {
            var currentSelectedItems = AlarmsListBox.SelectedItems;
            var ItemsSource = AlarmsListBox.ItemsSource as VirtualizingCollection<AlarmItemWrapper>;
            // An empty selection only shows a warning, owned by the hosting window when the list
            // box has one.
            if (currentSelectedItems.Count <= 0)
            {
                if (Window.GetWindow(AlarmsListBox) != null)
                {
                    Mock.notification.Show(Window.GetWindow(AlarmsListBox), StringTable.Alarm_SelectOne,
                                           StringTable.Notification, MessageBoxButton.OK);
                }
                else
                {
                    Mock.notification.Show(StringTable.Alarm_SelectOne);
                }
                return;
            }
            // Only an explicit No cancels; any other dialog result goes on to remove the items.
            if (
                Mock.notification.Show(Window.GetWindow(AlarmsListBox), StringTable.RemoveAlarm_Confirm_Text,
                                       StringTable.RemoveAlarm_Confirm_Caption, MessageBoxButton.YesNo)
                == MessageBoxResult.No)
            {
                return;
            }
            if (ItemsSource != null)
            {
                // The compound block groups every removal below into a single undo step.
                undoHistory.BeginCompoundDo();
                for (int i = currentSelectedItems.Count - 1; i >= 0; --i)
                {
                    var oWrapper = currentSelectedItems[i] as DataWrapper<AlarmItemWrapper>;
                    // The position is looked up again for each item, so it already reflects the
                    // removals made earlier in this loop.
                    oWrapper.Index = alarmItems.IndexOf(oWrapper);
                    if (alarmItems.Count > oWrapper.Index)
                    {
                        alarmItems.RemoveAt(oWrapper.Index);
                    }
                    // If the position lies past the end of the virtualizing collection, its last
                    // element is removed instead, so it still shrinks by one. For example, with
                    // Count 3 and index 5, element 2 is removed.
                    if (ItemsSource.Count > oWrapper.Index)
                    {
                        ItemsSource.RemoveAt(oWrapper.Index);
                    }
                    else
                    {
                        ItemsSource.RemoveAt(ItemsSource.Count - 1);
                    }
                    // The memento keeps the item's position together with its wrapper in the undo
                    // history.
                    undoHistory.Do(new Mementos.ItemMemento(oWrapper.Index, oWrapper));
                }
                undoHistory.EndCompoundDo();
            }
            // The document is flagged dirty after confirmation even when ItemsSource is not a
            // VirtualizingCollection.
            document.IsDirty = true;
        }

        #endregion
    }
}
