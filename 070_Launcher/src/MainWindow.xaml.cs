/*
 * Drives the launcher's main window, where a column of navigation buttons switches between nine
 * overlaid panels and a header label names the one shown. The constructor fills the version texts,
 * loads the recent paths list and preselects its first entry for both the designer and runtime
 * search boxes. Each button click hides every panel, shows the one tied to that button, and
 * refreshes the recent list grid for the home, designer and runtime panels. The click handler then
 * records the button name and passes it to UpdateHeaderTitle, which picks the localized header
 * text from that name.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System;
using System.Linq;
using ConfigSuite.Internationalization;
using ConfigSuite;
using System.Windows.Threading;
using System.IO.Compression;
using WPFHelpers;
using System.Windows.Controls.Primitives;

namespace Launcher
{
    /// <summary>
    /// Lógica interna para MainWindow.xaml
    /// </summary>
    public partial class MainWindow : Window
    {

        #region Global Variables

        /// <summary>
        /// Path currently chosen for the designer; the runtime panel copies this reference each
        /// time it is opened.
        /// </summary>
        public DesingPaths actualPath = new DesingPaths();
        public DesingPaths runtimePath = new DesingPaths();
        /// <summary>
        /// Recent paths as returned by LoadRecentPaths; the constructor takes its first entry as
        /// the default selection.
        /// </summary>
        public List<DesingPaths> listPaths = new List<DesingPaths>();

        /// <summary>
        /// Name of the last clicked navigation button; stays empty until the first click.
        /// </summary>
        public string atualWindow = "";
        string titleValue;

        /// <summary>
        /// Title of Dialog window
        /// </summary>
        public string WindowTitle
        {
            get { return titleValue; }
            set { titleValue = value; }
        }

        #endregion

        #region Initialize Components
              
        public MainWindow()
        {
            InitializeComponent();

            // Set before DataContext so that the first binding pass already reads the final title;
            // the property raises no change notification.
            WindowTitle = "QUAMELIN® SmartView " + ConfigSuite.Configuration.Version.PhiSuiteVersion + " Launcher";

            // Bindings in the window markup resolve against this instance's public members.
            DataContext = this;

            lbl_VersionTitle.Content = string.Format(ConfigSuite.Internationalization.StringTable.Launcher_Home_Title2, ConfigSuite.Configuration.Version.PhiSuiteVersion);
            lbl_VersionDesc.Text = string.Format(ConfigSuite.Internationalization.StringTable.Launcher_Home_Description2, ConfigSuite.Configuration.Version.PhiSuiteVersion);

            listPaths = LoadRecentPaths();

            if (listPaths.Count > 0)
            {
                // Both fields receive the same first entry, so until the runtime panel is reopened
                // they refer to one object.
                actualPath = listPaths.First();
                runtimePath = listPaths.First();

                // An entry with an empty CompletePath leaves the search box blank rather than
                // showing its PathName.
                if (actualPath != null && !string.IsNullOrEmpty(actualPath.CompletePath))
                    Textbox_Search.Text = actualPath.PathName;

                if (runtimePath != null)
                {
                    if (!string.IsNullOrEmpty(runtimePath.CompletePath))
                        Textbox_Search2.Text = runtimePath.PathName;
                }
            }

            // Selects the combo entry matching the configured culture name.
            SelectLanguageComboItem(ConfigSuite.Configuration.Environment.LanguageSetting.Culture.Name);
        }

        #endregion

        #region Event Handlers

        /// <summary>
        /// Shared handler for all navigation buttons; it tells them apart by comparing the sender's
        /// Name with each known button's Name, so a button with a name matching none of them hides
        /// every panel and falls back to the home header.
        /// </summary>
        void OnNavigationButtonClick(object sender, RoutedEventArgs e)
        {
            if (((Button)sender).Name != null)
            {
                // All panels are hidden first so that at most one of them is visible after the
                // click.
                HomePattern.Visibility = Visibility.Hidden;
                DesingPattern.Visibility = Visibility.Hidden;
                RuntimePattern.Visibility = Visibility.Hidden;
                ViewerPattern.Visibility = Visibility.Hidden;
                RedundancyPattern.Visibility = Visibility.Hidden;
                LicensingPattern.Visibility = Visibility.Hidden;
                DataWatcherPattern.Visibility = Visibility.Hidden;
                RemoteToolsPattern.Visibility = Visibility.Hidden;
                HelperPattern.Visibility = Visibility.Hidden;

                if (((Button)sender).Name == btn_Home.Name)
                {
                    RefreshRecentList(Datagrid_Desing);
                    HomePattern.Visibility = Visibility.Visible;
                }
                else if (((Button)sender).Name == btn_Designer.Name)
                {
                    RefreshRecentList(Datagrid_Desing);
                    DesingPattern.Visibility = Visibility.Visible;
                }
                else if (((Button)sender).Name == btn_Runtime.Name)
                {
                    // Re-syncs the runtime selection with the designer's current path each time
                    // the runtime panel is shown, replacing any earlier runtime choice.
                    runtimePath = actualPath;
                    RefreshRecentList(Datagrid_Runtime);
                    RuntimePattern.Visibility = Visibility.Visible;
                    Update_Language_Datagrid_Runtime();
                }
                else if (((Button)sender).Name == btn_Viewer.Name)
                {
                    ViewerPattern.Visibility = Visibility.Visible;
                }
                else if (((Button)sender).Name == btn_Redundancy.Name)
                {
                    RedundancyPattern.Visibility = Visibility.Visible;
                }
                else if (((Button)sender).Name == btn_Licensing.Name)
                {
                    LicensingPattern.Visibility = Visibility.Visible;
                }
                else if (((Button)sender).Name == btn_DataWatcher.Name)
                {
                    DataWatcherPattern.Visibility = Visibility.Visible;
                }
                else if (((Button)sender).Name == btn_RemoteManagement.Name)
                {
                    RemoteToolsPattern.Visibility = Visibility.Visible;
                }
                else if (((Button)sender).Name == btn_Helper.Name)
                {
                    HelperPattern.Visibility = Visibility.Visible;
                }
            }
            else 
            {
                ((ContentControl)lbl_Title_Home).Content = ConfigSuite.Internationalization.StringTable.Launcher_Home_Title;
            }

            // Reached on both branches; a null name here falls through to the default home header
            // in UpdateHeaderTitle.
            atualWindow = ((Button)sender).Name;
            UpdateHeaderTitle(atualWindow);
        }

        /// <summary>
        /// Maps a button name to its header text by literal string comparison, so these literals
        /// must match the names given in the markup; any other value, including null or btn_Home,
        /// gives the home title.
        /// </summary>
        private void UpdateHeaderTitle(string buttonName)
        {
            if (buttonName == "btn_Designer")
                ((ContentControl)lbl_Title_Home).Content = ConfigSuite.Internationalization.StringTable.Launcher_Designer;
            else if (buttonName == "btn_Runtime")
                ((ContentControl)lbl_Title_Home).Content = ConfigSuite.Internationalization.StringTable.Launcher_Runtime;
            else if (buttonName == "btn_Viewer")
                ((ContentControl)lbl_Title_Home).Content = ConfigSuite.Internationalization.StringTable.Launcher_Viewer;
            else if (buttonName == "btn_Redundancy")
                ((ContentControl)lbl_Title_Home).Content = ConfigSuite.Internationalization.StringTable.Launcher_Redundancy;
            else if (buttonName == "btn_Licensing")
                ((ContentControl)lbl_Title_Home).Content = ConfigSuite.Internationalization.StringTable.Launcher_Licensing;
            else if (buttonName == "btn_DataWatcher")
                ((ContentControl)lbl_Title_Home).Content = ConfigSuite.Internationalization.StringTable.Launcher_DataWatcher;
            else if (buttonName == "btn_RemoteManagement")
                ((ContentControl)lbl_Title_Home).Content = ConfigSuite.Internationalization.StringTable.Launcher_RemoteTools2;
            else if (buttonName == "btn_Helper")
                ((ContentControl)lbl_Title_Home).Content = ConfigSuite.Internationalization.StringTable.Launcher_Helper;
            else
                ((ContentControl)lbl_Title_Home).Content = ConfigSuite.Internationalization.StringTable.Launcher_Home_Title;
        }
        #endregion
    }
}
