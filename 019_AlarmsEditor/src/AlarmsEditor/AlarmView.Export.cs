using System;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using AlarmsEditor.Controls;
using ConfigSuite.Internationalization;
using ConfigSuite.ProjectSettings;
using Kernel.Helpers;
using Kernel.Messages;
using Microsoft.Win32;
using WPFHelpers.DataVirtualization;
using WPFHelpers.MockHelper;

namespace AlarmsEditor
{
    public partial class AlarmView : ScrollViewer
    {
        public delegate void SelectDocPropertiesHandler();

        /// <summary>
        /// Writes the document's alarms in the form ImportAlarm reads: a version line, the storage line (type and
        /// connection), a header, then one row per alarm: never-delete flag, days, tag and the alarm fields (joined with
        /// '-' when the column separator is '|', else with '|').
        /// </summary>
        private void ExportAlarm()
        {
            try
            {
                string separator = ProjectSettingsHandler.ExportSeparator;
                string fieldSeparator = separator == "|" ? "-" : "|";
                FileDialog dialog = new SaveFileDialog();
                dialog.Filter = string.Format(StringTable.ImportExport_BrowseFilter + "|*.csv");
                dialog.InitialDirectory = Paths.AlarmsPath;
                if (dialog.ShowDialog() != true)
                {
                    return;
                }

                using (StreamWriter writer = new StreamWriter(new FileStream(dialog.FileName, FileMode.Create, FileAccess.Write)))
                {
                    writer.WriteLine("Version" + separator + ConfigSuite.Configuration.Version.PhiSuiteVersion);
                    writer.WriteLine(document.AlarmType == 1
                        ? StringTable.History_Database + separator + document.DatabaseConnection
                        : StringTable.History_Owner);
                    writer.WriteLine("NeverDeleteHistory" + separator + "Days" + separator + "Tag" + separator + "Fields");
                    foreach (AlarmItem alarm in document.Alarms)
                    {
                        if (!string.IsNullOrEmpty(alarm.Tag))
                        {
                            writer.WriteLine(alarm.NeverDeleteHistory + separator + alarm.Days + separator + alarm.Tag + separator +
                                             alarm.Fields.ToString().Replace(", ", fieldSeparator));
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Log(LogLevel.MessageSeverity.Error,
                    new MessageData(string.Format(StringTable.Export_Message, ex.Message), Document.Name, ex));
            }
        }

        /// <summary>
        /// Lays the alarm list out again after a key press, an import, an undo or redo, or a change of a row. The item
        /// containers stay, so the editor being typed in keeps its focus; added and removed rows reach the list through
        /// its collection.
        /// </summary>
        private void RefreshAlarmsList()
        {
            AlarmsListBox.UpdateLayout();
        }
    }

    /// <summary>
    /// The row an imported line is matched with: the rows whose tag equals the imported tag (ignoring case).
    /// </summary>
    internal sealed class ImportClosure
    {
        internal AlarmItem TargetItem;

        internal bool MatchesDataTag(object row)
        {
            return Matches(row);
        }

        internal bool MatchesElementTag(object row)
        {
            return Matches(row);
        }

        private bool Matches(object row)
        {
            string tag = (row as DataWrapper<AlarmItemWrapper>)?.Data?.Tag;
            return tag != null && tag.ToUpper() == TargetItem.Tag.ToUpper();
        }
    }

    /// <summary>
    /// The filter of the visible elements of an alarm row, made once and kept.
    /// </summary>
    internal sealed class ConverterCache
    {
        internal static readonly ConverterCache Default = new ConverterCache();

        internal static Func<UIElement, bool> IsVisibleElement;

        internal bool FilterElement(UIElement element)
        {
            return Mock.GetElementIsVisible(element);
        }
    }
}
