/*
 * Adapts the launcher window to a UI culture. It relabels the button in each row of the runtime
 * grid with localized text, sets font sizes (and a few widths and a margin) for each culture code,
 * selects the matching entry in the language combo box, and stores configuration values. The
 * culture-based methods take a culture string such as "fr-FR" and compare it exactly, so the
 * comparison is case-sensitive.
 */
using System;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;
using ConfigSuite.Configuration;
using ConfigSuite.Internationalization;
using Kernel;
using Kernel.Messages;
using WPFHelpers.MockHelper;

namespace Launcher
{
    /// <summary>
    /// Logique d'interaction pour MainWindow.xaml
    /// </summary>
    public partial class MainWindow : Window
    {
        /// <summary>
        /// Visits every row of Datagrid_Runtime and sets the button in column index 4 to
        /// StringTable.Launcher_Runtime_CreateShortcut. Rows where the cell, its presenter or a
        /// Button child cannot be found are skipped without error.
        /// </summary>
        public void Update_Language_Datagrid_Runtime()
        {
            // If the grid field is null, the method does nothing.
            if(Datagrid_Runtime != null)
            {
                for (int rowcount = 0; rowcount < Datagrid_Runtime.Items.Count; rowcount++)
                {
                    DataGridCell cell = Mock.GetCell(Datagrid_Runtime, rowcount, 4);
                    if (cell != null)
                    {
                        var content = cell.Content as ContentPresenter;
                        if (content != null)
                        {
                            // Applying the template and updating layout first builds the
                            // presenter's visual content, so FindVisualChild can find the button.
                            // Without this, a cell whose template has not been applied yet may
                            // yield no button.
                            content.ApplyTemplate();
                            content.UpdateLayout();
                            var button = Mock.FindVisualChild<Button>(content);
                            if(button != null) button.Content = StringTable.Launcher_Runtime_CreateShortcut;
                        }
                    }
                }
            }
        }


        /// <summary>
        /// fr-FR, pt-BR and de-DE each have their own sizes. Any other value, including "en-US",
        /// null or "fr-fr" in lower case, falls through to the last branch.
        /// </summary>
        private void ApplyLanguageFontSizes(string i)
        {
            if(i == "fr-FR")
            {
                btn_Home_Link1.FontSize = 11;
                btn_Home_Link2.FontSize = 11;
                btn_StartDemo.FontSize = 15;

                btn_DesingBrowser.FontSize = 15;
                btn_Template_Designer.FontSize = 15;
                btn_Template_Runtime.FontSize = 15;
                btn_Template_StartupWindows.FontSize = 15;
                btn_RuntimeBrowser.FontSize = 15;
                btn_Template_StartupWindows.FontSize = 15;
                btn_Template_Viewer.FontSize = 15;
                btn_Template_Redundancy.FontSize = 15;
                btn_Template_DataWatcher.FontSize = 15;
                btn_Template_RemoteTools.FontSize = 15;
                btn_Helper_Link1.FontSize = 11;
                btn_Helper_Link2.FontSize = 11;

                cbkExecuteViewer.FontSize = 11;
                lbl_Viewer3.FontSize = 11;
                lbl_Redundancy5.FontSize = 12;
            }
            else if (i == "pt-BR")
            {
                btn_Home_Link1.FontSize = 12;
                btn_Home_Link2.FontSize = 12;
                btn_StartDemo.FontSize = 13;

                btn_DesingBrowser.FontSize = 18;
                btn_Template_Designer.FontSize = 18;
                btn_Template_Runtime.FontSize = 18;
                btn_Template_StartupWindows.FontSize = 13;
                btn_RuntimeBrowser.FontSize = 18;
                btn_Template_StartupWindows.FontSize = 13;
                btn_Template_Viewer.FontSize = 18;
                btn_Template_Redundancy.FontSize = 18;
                btn_Template_DataWatcher.FontSize = 18;
                btn_Template_RemoteTools.FontSize = 18;
                btn_Helper_Link1.FontSize = 12;
                btn_Helper_Link2.FontSize = 12;

                cbkExecuteViewer.FontSize = 12;
                lbl_Viewer3.FontSize = 10;
                lbl_Redundancy5.FontSize = 12;
            }
            else if (i == "de-DE")
            {
                btn_Home_Link1.FontSize = 12;
                btn_Home_Link2.FontSize = 10;
                btn_StartDemo.FontSize = 13;

                btn_DesingBrowser.FontSize = 15;
                btn_Template_Designer.FontSize = 15;
                btn_Template_Runtime.FontSize = 15;
                btn_Template_StartupWindows.FontSize = 13;
                btn_RuntimeBrowser.FontSize = 15;
                btn_Template_StartupWindows.FontSize = 13;
                btn_Template_Viewer.FontSize = 15;
                btn_Template_Redundancy.FontSize = 15;
                btn_Template_DataWatcher.FontSize = 15;
                btn_Template_RemoteTools.FontSize = 15;
                btn_Helper_Link1.FontSize = 16;
                btn_Helper_Link2.FontSize = 16;

                cbkExecuteViewer.FontSize = 11;
                lbl_Viewer3.FontSize = 11;
                lbl_Redundancy5.FontSize = 12;
                // Only the de-DE branch and the last branch set this margin. After fr-FR or pt-BR
                // it keeps its previous value: going from de-DE to fr-FR leaves the top margin at
                // -10.
                lbl_Redundancy3.Margin = new Thickness(0, -10, 0, 0);
        }
            else
            {
                btn_Home_Link1.FontSize = 22;
                btn_Home_Link2.FontSize = 16;
                btn_StartDemo.FontSize = 18;

                btn_DesingBrowser.FontSize = 18;
                btn_Template_Designer.FontSize = 18;
                btn_Template_Runtime.FontSize = 18;
                btn_Template_StartupWindows.FontSize = 15;
                btn_RuntimeBrowser.FontSize = 18;
                btn_Template_StartupWindows.FontSize = 15;
                btn_Template_Viewer.FontSize = 18;
                btn_Template_Redundancy.FontSize = 18;
                btn_Template_DataWatcher.FontSize = 18;
                btn_Template_RemoteTools.FontSize = 18;
                btn_Helper_Link1.FontSize = 16;
                btn_Helper_Link2.FontSize = 16;

                cbkExecuteViewer.FontSize = 13;
                lbl_Viewer3.FontSize = 11;
                lbl_Redundancy5.FontSize = 12;
                lbl_Redundancy3.Margin = new Thickness(0, 0, 0, 0);
            }

            // The two home-link widths are set only for pt-BR. Every other culture leaves them at
            // whatever width they had, so switching from pt-BR to another language keeps the
            // widths 110 and 100.
            if(i == "pt-BR")
            {
                btn_Home_Link1.Width = 110;
                btn_Home_Link2.Width = 100;
            }
        }

        /// <summary>
        /// Maps a culture code to a fixed combo index: fr-FR to 0, pt-BR to 1, de-DE to 2 and en-US
        /// to 3. This depends on the order of the combo's items. Items[3] throws if the combo has
        /// fewer than four items, and an unknown code leaves the selection unchanged.
        /// </summary>
        private void SelectLanguageComboItem(String i)
        {
            if (i == "fr-FR") this.LanguageComboBox.SelectedItem = LanguageComboBox.Items[0];
            else if (i == "pt-BR") this.LanguageComboBox.SelectedItem = LanguageComboBox.Items[1];
            else if (i == "de-DE") this.LanguageComboBox.SelectedItem = LanguageComboBox.Items[2];
            else if (i == "en-US") this.LanguageComboBox.SelectedItem = LanguageComboBox.Items[3];
        }


        /// <summary>
        /// Writes the value through Config first and then calls InitializeConfiguration, so the
        /// re-initialisation runs after the new value is set.
        /// </summary>
        public void UpdateAppSettings(string key, string value)
        {
            Config.SetConfigurationValue(key, value);
            Config.InitializeConfiguration();
        }
    }
}
