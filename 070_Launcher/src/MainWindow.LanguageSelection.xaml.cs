/*
 * Applies a new UI language when the language selection changes. It reads a culture name from the
 * selected item's Tag and sets it on the string table and on the current thread's UI and
 * formatting cultures. It saves a display name for that culture under the "Language" app setting.
 * It then reapplies font sizes and the header title, and copies every localized label, button
 * caption, grid column header and navigation caption from the string table. The culture is set
 * before any text is read, so every later StringTable read and the string.Format calls use the new
 * language.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Threading;
using System.Drawing;

using Color = System.Windows.Media.Color;
using ColorConverter = System.Windows.Media.ColorConverter;
using Point = System.Windows.Point;
using Rectangle = System.Windows.Shapes.Rectangle;

namespace Launcher
{
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class MainWindow : Window
    {

        /// <summary>
        /// The sender is cast to ComboBox, so attaching this handler to any other control type
        /// throws InvalidCastException here.
        /// </summary>
        private void OnLanguageSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // A null selection, such as after the items are cleared or the selection is reset,
            // returns early and leaves the current culture and all texts as they were.
            if (((ComboBox)sender).SelectedItem == null)
                return;

            // The selected item must be a FrameworkElement whose Tag holds a culture name such as
            // "fr-FR". A null Tag throws NullReferenceException, and another item type throws
            // InvalidCastException.
            string language = ((FrameworkElement)((sender as ComboBox).SelectedItem)).Tag.ToString();

            // An unknown culture name makes this constructor throw CultureNotFoundException before
            // any setting or text has changed.
            System.Globalization.CultureInfo Culture = new System.Globalization.CultureInfo(language);

            // The StringTable properties read further down are all read after this assignment, so
            // they return text for the new culture.
            ConfigSuite.Internationalization.StringTable.Culture = Culture;
            // CurrentUICulture governs resource lookups on this thread that pass no explicit
            // culture, and CurrentCulture governs number and date formatting, including the
            // string.Format calls below.
            System.Threading.Thread.CurrentThread.CurrentUICulture = Culture;
            System.Threading.Thread.CurrentThread.CurrentCulture = Culture;

            // Maps the culture name to the name stored in settings, so "de-DE" is saved as
            // "Deutsch". Any tag not listed here, for example "es-ES", is saved as "English",
            // while the cultures set above stay es-ES.
            switch (language)
            {
                case "pt-BR":
                    UpdateAppSettings("Language", "Português");
                    break;
                case "en-US":
                    UpdateAppSettings("Language", "English");
                    break;
                case "fr-FR":
                    UpdateAppSettings("Language", "Français");
                    break;
                case "de-DE":
                    UpdateAppSettings("Language", "Deutsch");
                    break;
                default:
                    UpdateAppSettings("Language", "English");
                    break;
            }

            // Called with the raw culture name, before any text is replaced.
            ApplyLanguageFontSizes(language);
            // Rebuilds the header title for the view currently held in atualWindow, so the title
            // also switches language.
            UpdateHeaderTitle(atualWindow);

            // Home page texts: Label controls take the string through Content, and TextBlock
            // controls through Text.
            lbl_Home1.Content = ConfigSuite.Internationalization.StringTable.Launcher_Home_Title1;
            lbl_Home2.Text = ConfigSuite.Internationalization.StringTable.Launcher_Home_Description1;
            lbl_Home3.Content = ConfigSuite.Internationalization.StringTable.Launcher_Home_Title3;
            lbl_Home4.Text = ConfigSuite.Internationalization.StringTable.Launcher_Home_Description3;
            btn_Home_Link1.Content = ConfigSuite.Internationalization.StringTable.Launcher_LearnMore;
            btn_Home_Link2.Content = ConfigSuite.Internationalization.StringTable.Launcher_LearnMore;
            // Designer page texts; lbl_Desing3 uses the same Subtitle2 key that lbl_Runtime3
            // reuses below.
            lbl_Desing1.Text = ConfigSuite.Internationalization.StringTable.Launcher_Designer_Subtitle1;
            lbl_Desing2.Text = ConfigSuite.Internationalization.StringTable.Launcher_Designer_Description;
            lbl_Desing3.Text = ConfigSuite.Internationalization.StringTable.Launcher_Designer_Subtitle2;

            // Designer grid column headers; the runtime grid below uses the same four keys in the
            // same order.
            DesingGridColumn1.Header = ConfigSuite.Internationalization.StringTable.Launcher_ProjectName;
            DesingGridColumn2.Header = ConfigSuite.Internationalization.StringTable.Launcher_Version;
            DesingGridColumn3.Header = ConfigSuite.Internationalization.StringTable.Launcher_LastUpdate;
            DesingGridColumn4.Header = ConfigSuite.Internationalization.StringTable.Launcher_ProjectPath;

            // Designer action texts and buttons; the startup button takes its text from the
            // Home_AddWindowsStartup key rather than a Launcher_ key.
            lbl_desc_Desing.Text = ConfigSuite.Internationalization.StringTable.Launcher_Button_Desc_Designer;
            btn_DesingBrowser.Content = ConfigSuite.Internationalization.StringTable.Launcher_Browser;
            btn_Template_Create.Content = ConfigSuite.Internationalization.StringTable.Launcher_Create;
            btn_Template_StartupWindows.Content = ConfigSuite.Internationalization.StringTable.Home_AddWindowsStartup;

            // Caption for the checkbox tied to running the viewer.
            cbkExecuteViewer.Content = ConfigSuite.Internationalization.StringTable.Launcher_Execute_Viewer;

            // Runtime page texts; lbl_Runtime3 shows the designer's Subtitle2 string, not a
            // runtime-specific one.
            btn_StartDemo.Content = ConfigSuite.Internationalization.StringTable.Launcher_StartDemo;
            lbl_Runtime1.Content = ConfigSuite.Internationalization.StringTable.Launcher_Runtime_Subtitle;
            lbl_Runtime2.Text = ConfigSuite.Internationalization.StringTable.Launcher_Runtime_Description;
            lbl_Runtime3.Text = ConfigSuite.Internationalization.StringTable.Launcher_Designer_Subtitle2;
            lbl_Runtime4.Text = ConfigSuite.Internationalization.StringTable.Launcher_Button_Desc_Runtime;

            // Headers must match the designer grid's so both project lists read alike in every
            // language.
            RuntimeGridColumn1.Header = ConfigSuite.Internationalization.StringTable.Launcher_ProjectName;
            RuntimeGridColumn2.Header = ConfigSuite.Internationalization.StringTable.Launcher_Version;
            RuntimeGridColumn3.Header = ConfigSuite.Internationalization.StringTable.Launcher_LastUpdate;
            RuntimeGridColumn4.Header = ConfigSuite.Internationalization.StringTable.Launcher_ProjectPath;

            // Viewer, redundancy, licensing, data-watcher, remote-tools and helper page texts, set
            // in the order the pages appear in the navigation list below.
            btn_RuntimeBrowser.Content = ConfigSuite.Internationalization.StringTable.Launcher_Browser;
            lbl_Viewer1.Text = ConfigSuite.Internationalization.StringTable.Launcher_Viewer_SubTitle;
            lbl_Viewer2.Text = ConfigSuite.Internationalization.StringTable.Launcher_Viewer_Description;
            lbl_Viewer3.Text = ConfigSuite.Internationalization.StringTable.Launcher_Button_Desc_Viewer;
            lbl_Redundancy1.Text = ConfigSuite.Internationalization.StringTable.Launcher_Redundancy_SubTitle;
            lbl_Redundancy2.Text = ConfigSuite.Internationalization.StringTable.Launcher_Redundancy_Description;
            lbl_Redundancy3.Text = ConfigSuite.Internationalization.StringTable.Launcher_Redundancy_SubTitle2;
            lbl_Redundancy4.Text = ConfigSuite.Internationalization.StringTable.Launcher_Redundancy_Description2;
            lbl_Redundancy5.Text = ConfigSuite.Internationalization.StringTable.Launcher_Button_Desc_Redundancy;
            lbl_Licensing1.Content = ConfigSuite.Internationalization.StringTable.Launcher_Licensing_Subtitle1;
            lbl_Licensing2.Text = ConfigSuite.Internationalization.StringTable.Launcher_Licensing_Description;
            lbl_Licensing3.Content = ConfigSuite.Internationalization.StringTable.Launcher_Licensing_Subtitle2;
            lbl_Licensing4.Text = ConfigSuite.Internationalization.StringTable.Launcher_Licensing_Description2;
            lbl_Licensing5.Content = ConfigSuite.Internationalization.StringTable.Launcher_Licensing_Subtitle3;
            lbl_Licensing6.Text = ConfigSuite.Internationalization.StringTable.Launcher_Licensing_Description3;
            lbl_Licensing7.Text = ConfigSuite.Internationalization.StringTable.Launcher_Button_Desc_Licensing;
            // These keys are spelled "DataWathcer"; they must match the StringTable property names
            // exactly or this will not compile.
            lbl_DataWatcher1.Text = ConfigSuite.Internationalization.StringTable.Launcher_DataWathcer_SubTitle;
            lbl_DataWatcher2.Text = ConfigSuite.Internationalization.StringTable.Launcher_DataWathcer_Description;
            lbl_DataWatcher3.Text = ConfigSuite.Internationalization.StringTable.Launcher_Button_Desc_DataWatcher;
            lbl_Remote1.Text = ConfigSuite.Internationalization.StringTable.Launcher_RemoteTools_SubTitle;
            lbl_Remote2.Text = ConfigSuite.Internationalization.StringTable.Launcher_RemoteTools_Description1;
            lbl_Remote3.Text = ConfigSuite.Internationalization.StringTable.Launcher_RemoteTools_Description2;
            lbl_Remote4.Text = ConfigSuite.Internationalization.StringTable.Launcher_RemoteTools_Description3;
            lbl_Remote5.Text = ConfigSuite.Internationalization.StringTable.Launcher_Button_Desc_RemoteTools;
            // Helper page pairs alternate between Label subtitles set through Content and
            // TextBlock descriptions set through Text.
            lbl_Helper1.Content = ConfigSuite.Internationalization.StringTable.Launcher_Helper_Subtitle1;
            lbl_Helper2.Text = ConfigSuite.Internationalization.StringTable.Launcher_Helper_Description1;
            lbl_Helper3.Content = ConfigSuite.Internationalization.StringTable.Launcher_Helper_Subtitle2;
            lbl_Helper4.Text = ConfigSuite.Internationalization.StringTable.Launcher_Helper_Description2;
            lbl_Helper5.Content = ConfigSuite.Internationalization.StringTable.Launcher_Helper_Subtitle3;
            lbl_Helper6.Text = ConfigSuite.Internationalization.StringTable.Launcher_Helper_Description3;
            lbl_Helper7.Content = ConfigSuite.Internationalization.StringTable.Launcher_Helper_Subtitle4;
            lbl_Helper8.Text = ConfigSuite.Internationalization.StringTable.Launcher_Helper_Description4;
            btn_Helper_Link1.Content = ConfigSuite.Internationalization.StringTable.Launcher_LearnMore;
            btn_Helper_Link2.Content = ConfigSuite.Internationalization.StringTable.Launcher_LearnMore;

            // The Licensing and Helper action buttons use the Launcher_Open key; the other six use
            // Launcher_Start.
            btn_Template_Viewer.Content = ConfigSuite.Internationalization.StringTable.Launcher_Start;
            btn_Template_Runtime.Content = ConfigSuite.Internationalization.StringTable.Launcher_Start;
            btn_Template_Designer.Content = ConfigSuite.Internationalization.StringTable.Launcher_Start;
            btn_Template_Redundancy.Content = ConfigSuite.Internationalization.StringTable.Launcher_Start;
            btn_Template_Licensing.Content = ConfigSuite.Internationalization.StringTable.Launcher_Open;
            btn_Template_DataWatcher.Content = ConfigSuite.Internationalization.StringTable.Launcher_Start;
            btn_Template_RemoteTools.Content = ConfigSuite.Internationalization.StringTable.Launcher_Start;
            btn_Template_Helper.Content = ConfigSuite.Internationalization.StringTable.Launcher_Open;

            // Navigation button captions are TextBlocks inside the buttons, so they are set
            // through Text rather than the buttons' Content.
            btn_Home_Texblock.Text = ConfigSuite.Internationalization.StringTable.Launcher_Home;
            btn_Designer_Texblock.Text = ConfigSuite.Internationalization.StringTable.Launcher_Designer;
            btn_Runtime_Texblock.Text = ConfigSuite.Internationalization.StringTable.Launcher_Runtime;
            btn_Viewer_Texblock.Text = ConfigSuite.Internationalization.StringTable.Launcher_Viewer;
            btn_Redundancy_Texblock.Text = ConfigSuite.Internationalization.StringTable.Launcher_Redundancy;
            btn_Licensing_Texblock.Text = ConfigSuite.Internationalization.StringTable.Launcher_Licensing;
            // The data-watcher caption comes from the Launcher_DataWatcher2 key, not a key named
            // Launcher_DataWatcher.
            btn_DataWatcher_Texblock.Text = ConfigSuite.Internationalization.StringTable.Launcher_DataWatcher2;
            btn_RemoteManagement_Texblock.Text = ConfigSuite.Internationalization.StringTable.Launcher_RemoteTools;
            btn_Helper_Texblock.Text = ConfigSuite.Internationalization.StringTable.Launcher_Helper;
            // The localized strings are format templates that take the suite version as their
            // argument. Formatting happens after CurrentCulture was set, so any culture-dependent
            // formatting follows the new language.
            lbl_VersionTitle.Content = string.Format(ConfigSuite.Internationalization.StringTable.Launcher_Home_Title2, ConfigSuite.Configuration.Version.PhiSuiteVersion);
            lbl_VersionDesc.Text = string.Format(ConfigSuite.Internationalization.StringTable.Launcher_Home_Description2, ConfigSuite.Configuration.Version.PhiSuiteVersion);

            // The runtime grid is refreshed last, once the thread and string table cultures both
            // hold the new language.
            Update_Language_Datagrid_Runtime();
        }
    }
}
