/*
 * Keeps the driver tag grid in step with the user's scrolling and resizing, and manages a shared
 * refresh callback for the view. Handlers are added through RegisterRefreshEvent and removed
 * through UnregisterRefreshEvent, and the static RefreshGrid invokes whatever refreshDelegate
 * holds. For Bacnet and Mitsubishi drivers, OnScrollChanged treats scroll offsets as row indexes
 * and passes each newly visible row to InitializeRowComboBoxes, which fills the row's second combo
 * box from its first. A small modal window shows driver configuration text, with a size taken from
 * the clicked button's Tag for Modbus.
 */
using ConfigSuite;
using ConfigSuite.Internationalization;
using Editors;
using Kernel;
using Kernel.Helpers;
using Kernel.Helpers.Drivers;
using Kernel.Logic;
using Kernel.Messages;
using Memento;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Threading;
using OPCUAClientEditor;
using WPFHelpers.Collections;
using WPFHelpers.Controls;

namespace DriverEditor
{
    /// <summary>
    /// Interaction logic for DriverView.xaml
    /// </summary>
    public partial class DriverView : ScrollViewer, IView, ISelectable, IDisposable,
        ICommunicationView, System.ComponentModel.INotifyPropertyChanged
    {
        /// <summary>
        /// True whenever hasTagIntegration is set; otherwise the result follows allowEdit.
        /// </summary>
        public bool HasTagIntegration
        {
            get
            {
                if (!hasTagIntegration) return allowEdit;
                else
                    return true;
            }
        }

        public void RegisterRefreshEvent(Refresh handler)
        {
            // While the application is being validated no handler is registered, so RefreshGrid
            // will not reach this handler then.
            if (Kernel.Logic.LogicalCompiler.ValidatingApplication)
            {
                return;
            }
            // Any handler with the same method and target is removed before adding, so repeated registration
            // leaves one subscription, not several.
            if (refreshDelegate != null)
            {
                UnregisterRefreshEvent(handler);
                RefreshEvent += handler;
            }
            else
            {
                RefreshEvent += handler;
            }
        }

        public void UnregisterRefreshEvent(Refresh handler)
        {
            if (refreshDelegate != null)
            {
                // GetInvocationList returns a separate array, so removing handlers inside the loop
                // does not change the list being walked.
                System.Delegate[] dels = refreshDelegate.GetInvocationList();
                for (int i = 0; i < dels.Length; i++)
                {
                    System.Delegate del = dels[i];
                    // Handlers are matched by Method and Target, so a handler from another instance
                    // with the same method is kept.
                    if (del.Method == handler.Method && Equals(del.Target, handler.Target))
                    {
                        RefreshEvent -= (Refresh)del;
                    }
                }
            }
        }

        /// <summary>
        /// Static, so it invokes every handler currently held by refreshDelegate; it does nothing
        /// when none are registered.
        /// </summary>
        public static void RefreshGrid()
        {
            if (refreshDelegate != null)
                refreshDelegate();
        }

        /// <summary>
        /// Builds a modal window owned-centered with a wrapped text block; non-Modbus drivers get a
        /// 450-wide window with empty text.
        /// </summary>
        private void OpenConfigDialog(object sender, RoutedEventArgs e)
        {
            Window w = new Window();
            w.Icon = WPFHelpers.MockHelper.Mock.MainWindow.Icon;
            w.Title = StringTable.Driver_Configuration;
            Grid stack = new Grid();
            TextBlock txt = new TextBlock();
            string content = "";
            if (m_oDocument.Type != DriverTypes.Modbus)
            {
                w.Width = 450;
            }
            else if (sender is Button && (sender as Button).Tag != null && !string.IsNullOrEmpty((sender as Button).Tag.ToString()))
            {
                // The Tag must hold five parts: min width, width, min height, height, then the
                // text, e.g. "300|&|450|&|200|&|350|&|Help" gives a 450x350 window reading "Help".
                string[] options = (sender as Button).Tag.ToString().Split("|&|");
                // Any other number of parts leaves the default size and empty text; the four
                // numeric parts go through int.Parse.
                if (options.Length == 5)
                {
                    w.MinWidth = int.Parse(options[0]);
                    w.Width = int.Parse(options[1]);
                    w.MinHeight = int.Parse(options[2]);
                    w.Height = int.Parse(options[3]);
                    content = options[4];
                }
            }
            txt.Text = content;
            txt.TextWrapping = TextWrapping.Wrap;
            stack.Margin = new Thickness(15);
            stack.Children.Add(txt);
            w.Content = stack;
            w.WindowStartupLocation = WindowStartupLocation.CenterOwner;
            w.ShowDialog();
        }

        private void OnGridSizeChanged(object sender, SizeChangedEventArgs e)
        {
            // The grid is never narrower than 609: an ActualWidth of 500 gives 609, one of 800
            // gives 799.
            gridTags.Width = ((sender as Grid).ActualWidth < 610 ? 610 : (sender as Grid).ActualWidth) - 1;
        }

        /// <summary>
        /// Offsets and viewport height are used as row counts, and lastVerticalOffset is kept as a
        /// truncated int between calls.
        /// </summary>
        private void OnScrollChanged(object sender, ScrollChangedEventArgs e)
        {
            // Only these two driver types get rows filled on scroll, and any exception while
            // filling is swallowed so scrolling continues.
            if (m_oDocument?.DriverType == "Bacnet" || m_oDocument?.DriverType == "Mitsubishi")
            {
                try
                {
                    if (e.VerticalChange > 0)
                    {
                        //if we are moving down
                        if (e.VerticalOffset > lastVerticalOffset)
                        {
                            // Moving down fills each row that entered at the bottom. Each row
                            // index is the scrolled offset plus the viewport height. Example:
                            // lastVerticalOffset 10, new offset 13, viewport 20 fills rows 31, 32 and 33.
                            int offset = lastVerticalOffset + 1;
                            while (offset <= e.VerticalOffset)
                            {
                                InitializeRowComboBoxes((int)(offset + e.ViewportHeight));
                                offset++;
                            }
                            lastVerticalOffset = (int)e.VerticalOffset;
                        }
                    }
                    else if (e.VerticalChange < 0)
                    {
                        //if we are moving up
                        if (e.VerticalOffset < lastVerticalOffset)
                        {
                            // Moving up fills every row from the new offset through the old one
                            // inclusive; from 20 to 15, add runs 0 to 5 and fills rows 15 to 20.
                            int offset = lastVerticalOffset - (int)e.VerticalOffset;
                            int add = 0;
                            while (add <= offset)
                            {
                                InitializeRowComboBoxes(add + (int)e.VerticalOffset);
                                add++;
                            }
                            lastVerticalOffset = (int)e.VerticalOffset;
                        }
                    }
                }
                catch { }
            }
            // Runs for all driver types on any vertical scroll while driverItemList has items.
            if (e.VerticalChange != 0 && driverItemList.Count > 0)
            {
                // Triggers within 30 of the end: extent 500, viewport 20 and offset 451 give 471,
                // which is above 470, so FlushPendingItems is called.
                if (e.VerticalOffset + e.ViewportHeight > e.ExtentHeight - 30)
                {
                    FlushPendingItems();
                }
            }
        }

        /// <summary>
        /// Fills the dependent combo box of one row, identified by its item index, if that row is
        /// on screen and its dependent combo is still empty.
        /// </summary>
        private void InitializeRowComboBoxes(int start)
        {
            WPFHelpers.Controls.DataGridFix grid = GetGridTags();
            DataGridRow row;
            List<ComboBox> combos;
            ComboBox comboStorage;
            ComboBox comboType;
            int tag;

            if (grid == null)
            {
                return;
            }
            // ContainerFromIndex returns null for a row with no generated container, and such a
            // row is skipped.
            row = (DataGridRow)grid.ItemContainerGenerator.ContainerFromIndex(start);
            if (row != null)
            {
                combos = WPFHelpers.WPFHelper.FindAllVisualChild<ComboBox>(row);
                if (combos != null)
                {
                    // Rows must hold exactly two combo boxes: the first is the storage selector,
                    // the second the type selector.
                    if (combos.Count == 2)
                    {
                        comboStorage = combos[0];
                        comboType = combos[1];
                        if (comboStorage != null)
                        {
                            if (comboStorage.SelectedItem != null)
                            {
                                if (comboType != null)
                                {
                                    // A type combo that already has a source or items is left as
                                    // is, so revisiting a row does not refill it.
                                    if (comboType.ItemsSource == null || comboType.Items.Count == 0)
                                    {
                                        if (comboStorage.Tag != null)
                                        {
                                            if (int.TryParse(comboStorage.Tag.ToString(), out tag))
                                            {
                                                // The storage combo's Tag must parse as an integer,
                                                // and one more than it is passed on; a Tag of "3"
                                                // passes 4.
                                                ApplyDependentItemValue(comboStorage.SelectedItem.ToString(), row, row.Item as TagsGridDriverItem, tag + 1, true);
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }
    }
}
