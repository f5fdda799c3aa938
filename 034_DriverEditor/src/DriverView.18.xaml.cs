/*
 * Holds several handlers of the driver editor view. For generic drivers it opens a modal window
 * sized and filled from the clicked button's Tag, and it keeps the tags grid at a minimum width.
 * It also manages the static refreshHandler delegate that RefreshGrid invokes. For Bacnet and
 * Mitsubishi drivers, scrolling refills the combo boxes of rows that come into view, and for any
 * driver, scrolling near the bottom loads pending items.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using ConfigSuite.Internationalization;
using Editors;
using Kernel.Helpers;
using Kernel.Helpers.Drivers;
using Kernel.Logic;
using WPFHelpers;
using WPFHelpers.MockHelper;
using Window = System.Windows.Window;

namespace DriverEditor
{
    public partial class DriverView : ScrollViewer, IView, ISelectable, IDisposable, ICommunicationView, INotifyPropertyChanged
    {
        private void ShowConfigurationWindow(object sender, RoutedEventArgs e)
        {
            var parameters = "";
            var contextMenu = new Window();
            var mainGrid = new Grid() { Margin = new Thickness(15) };
            var txbBlock = new TextBlock();
            txbBlock.TextWrapping = TextWrapping.Wrap;

            if (m_oDocument.Type == DriverTypes.Generic)
            {
                if (sender is Button)
                {
                    if (((Button)sender).Tag != null && !string.IsNullOrEmpty(((Button)sender).Tag.ToString()))
                    {
                        // The Tag holds five fields separated by "|&|": min width, width, min
                        // height, height and the text to show. For example,
                        // "300|&|400|&|200|&|250|&|Text" gives MinWidth 300, Width 400, MinHeight
                        // 200, Height 250. With any other field count the window keeps its default
                        // size and shows empty text; a non-numeric size field makes int.Parse
                        // throw.
                        var finalTag = ((Button)sender).Tag.ToString().Split("|&|");
                        if (finalTag.Length == 5)
                        {
                            contextMenu.MinWidth = int.Parse(finalTag[0]);
                            contextMenu.Width = int.Parse(finalTag[1]);
                            contextMenu.MinHeight = int.Parse(finalTag[2]);
                            contextMenu.Height = int.Parse(finalTag[3]);
                            parameters = finalTag[4];
                        }
                    }
                }
            }
            else
            {
                // Non-generic drivers get a fixed 450-unit width and an empty text, since
                // parameters stays "".
                contextMenu.Width = 450;
            }

            txbBlock.Text = parameters;
            contextMenu.Icon = Mock.MainWindow.Icon;
            contextMenu.WindowStartupLocation = WindowStartupLocation.CenterOwner;
            contextMenu.Title = StringTable.Driver_Configuration;
            mainGrid.Children.Add(txbBlock);
            contextMenu.Content = mainGrid;
            contextMenu.ShowDialog();

        }

        private void OnGridSizeChanged(object sender, SizeChangedEventArgs e)
        {
            // Clamps the tags grid to at least 610, minus one. An ActualWidth of 500 gives 609,
            // and 800 gives 799.
            this.gridTags.Width = (((Grid)sender).ActualWidth < 610 ? 610 : ((Grid)sender).ActualWidth) - 1;
        }

        public void RegisterRefreshEvent(Refresh handler)
        {
            // Handlers are not registered while the application is being validated.
            if (LogicalCompiler.ValidatingApplication)
                return;

            if (refreshHandler == null)
                RefreshEvent += handler;
            else
            {
                // Any delegate with the same method is removed first, so repeated registration
                // leaves one entry per method.
                UnregisterRefreshEvent(handler);
                RefreshEvent += handler;
            }
        }
        public void UnregisterRefreshEvent(Refresh handler)
        {
            if(refreshHandler != null)
            {
                // GetInvocationList returns an array, so removing delegates inside the loop does
                // not disturb the iteration. Matching is by Method only, so a delegate with the
                // same method on another target is removed too.
                foreach (var del in refreshHandler.GetInvocationList())
                {
                    if (del.Method == handler.Method)
                    {
                        RefreshEvent -= ((Refresh)del);
                    }
                }
            }

        }
        public static void RefreshGrid()
        {
            if (refreshHandler != null)
            {
                refreshHandler();
            }
                
        }

        private void OnScrollChanged(object sender, ScrollChangedEventArgs e)
        {
            // The offsets are used directly as row indexes, and lastRowCount remembers the offset
            // last handled.
            if (m_oDocument?.DriverType == "Bacnet" || m_oDocument?.DriverType == "Mitsubishi")
            {
                try
                {
                    if (e.VerticalChange > 0)
                    {
                        //we are scrolling down
                        if (e.VerticalOffset > lastRowCount)
                        {
                            // Scrolling down from lastRowCount 10 to offset 13 with a viewport
                            // height of 20 refreshes rows 31, 32 and 33, the rows newly entering
                            // at the bottom.
                            for (var intNewRow = lastRowCount + 1;
                                intNewRow <= e.VerticalOffset;
                                intNewRow++)
                            {
                                RefreshRowComboBoxes((int)(intNewRow + e.ViewportHeight));
                            }
                            lastRowCount = (int)e.VerticalOffset;
                        }
                    }
                    else if (e.VerticalChange < 0)
                    {
                        //we are scrolling UP
                        if (e.VerticalOffset < lastRowCount)
                        {
                            // Scrolling up from 13 to 10 gives rowCount 3 and refreshes rows 10
                            // through 13, the rows now at the top.
                            var rowCount = lastRowCount - (int)e.VerticalOffset;
                            for (var intNewCol = 0;
                                intNewCol <= rowCount;
                                intNewCol++)
                            {
                                RefreshRowComboBoxes(intNewCol + (int)e.VerticalOffset);
                            }
                            lastRowCount = (int)e.VerticalOffset;
                        }
                    }
                }
                catch {}
            }

            //refresh only if vertical scroll changed
            if (e.VerticalChange != 0 && pendingItems2.Count > 0)
            {
                //lazy loading: when scroll bar reaches bottom
                if (e.VerticalOffset + e.ViewportHeight > e.ExtentHeight - 30)
                {
                    FillDisplayedItems();
                }
            }
        }
        private void RefreshRowComboBoxes(int rowIndex)
        {
            var grid = GetTagsGrid();
            if (grid == null)
                return;

            // Returns null for rows whose container has not been generated, which are skipped.
            var child = (DataGridRow)grid.ItemContainerGenerator.ContainerFromIndex(rowIndex);
            if (child == null)
                return;

            var comboBoxes = WPFHelper.FindAllVisualChild<ComboBox>(child);
            // A row is handled only when it holds exactly two combo boxes: the variable type first
            // and the address second.
            if (comboBoxes == null || comboBoxes.Count != 2)
                return;

            var variableType = comboBoxes[0];
            var variableTypeAddress = comboBoxes[1];
            if (variableType == null || variableType.SelectedItem == null || variableTypeAddress == null)
                return;

            // An address combo that already has items needs no refill.
            if (variableTypeAddress.ItemsSource != null && variableTypeAddress.Items.Count != 0)
                return;

            // The type combo's Tag must parse as an int; that value plus one is passed on to
            // ApplyTemplateItems.
            if (variableType.Tag != null && int.TryParse(variableType.Tag.ToString(), out var index))
            {
                ApplyTemplateItems(variableType.SelectedItem.ToString(), child,
                    child.Item as TagsGridDriverItem, index + 1, true);
            }
        }

        public bool HasTagIntegration
        {
            get
            {
                // True when either hasTagIntegration or integrationActive is set.
                if (hasTagIntegration)
                    return true;
                return integrationActive;
            }
        }
    }
}
