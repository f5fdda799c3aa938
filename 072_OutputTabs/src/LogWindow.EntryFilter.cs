/*
 * Decides, entry by entry, whether a log row is shown in the window, and closes the filter menus.
 * ShouldShowEntry rejects anything that is not a LogDataSet. It then lets SourceAll admit an entry
 * when ShouldShowLog also agrees. Otherwise it matches the entry's Source text against a fixed
 * list of names, each tied to its own Source flag: a matched name whose flag is set defers to
 * ShouldShowLog, and a matched name whose flag is cleared yields false. CloseFilterMenus is an
 * event handler that collapses the filter submenu and the window's context menu.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using WPFHelpers.Utils;

namespace OutputTabs
{
    /// <summary>
    /// Interaction logic for LogWindow.xaml
    /// </summary>
    public partial class LogWindow : WPFHelpers.Controls.DataGridFix
    {
        /// <summary>
        /// Takes a plain object so any row can be passed in, and returns true only when the row is
        /// a LogDataSet that passes both the source check and ShouldShowLog, or has a source name
        /// outside the list below.
        /// </summary>
        private bool ShouldShowEntry(object e)
        {
            LogDataSet item;
            // The is-test is false for null as well as for other types, so both are hidden rather
            // than cast.
            if (!(e is LogDataSet)) return false;
            item = (LogDataSet)e;

            // When SourceAll is set but ShouldShowLog rejects the item, control does not return
            // here but falls into the per-source checks, so a matched source whose own flag is
            // also set calls ShouldShowLog a second time.
            if (SourceAll && ShouldShowLog(item)) return true;

            // Names are compared with ==, which is exact and case-sensitive, so a source such as
            // "system" matches none of these branches and ends up in the final else.
            if ((item.Source == "System"))
            {
                if (SourceSystem) return ShouldShowLog(item);
            }
            else
            if ((item.Source == "Tunneling"))
            {
                if (SourceTunneling) return ShouldShowLog(item);
            }
            else
            if ((item.Source == "Driver"))
            {
                if (SourceDriver) return ShouldShowLog(item);
            }
            else
            if ((item.Source == "DriverRead"))
            {
                if (SourceDriverRead) return ShouldShowLog(item);
            }
            else
            if ((item.Source == "DriverWrite"))
            {
                if (SourceDriverWrite) return ShouldShowLog(item);
            }
            else
            if ((item.Source == "Service"))
            {
                if (SourceService) return ShouldShowLog(item);
            }
            else
            if ((item.Source == "Report"))
            {
                if (SourceReport) return ShouldShowLog(item);
            }
            else
            if ((item.Source == "Rule Based System"))
            {
                if (SourceRuleBasedSystem) return ShouldShowLog(item);
            }
            else
            if ((item.Source == "History"))
            {
                if (SourceHistory) return ShouldShowLog(item);
            }
            else
            if ((item.Source == "Recipe"))
            {
                if (SourceRecipe) return ShouldShowLog(item);
            }
            else
            if ((item.Source == "PI"))
            {
                if (SourcePI) return ShouldShowLog(item);
            }
            else
            if ((item.Source == "PIRead"))
            {
                if (SourcePIRead) return ShouldShowLog(item);
            }
            else
            if ((item.Source == "PIWrite"))
            {
                if (SourcePIWrite) return ShouldShowLog(item);
            }
            else
            if ((item.Source == "DriverProtocolAnalyzer"))
            {
                if (SourceDriverProtocolAnalyzer) return ShouldShowLog(item);
            }
            else
            if ((item.Source == "OPC DA Read"))
            {
                if (SourceOPCRead) return ShouldShowLog(item);
            }
            else
            if ((item.Source == "OPC DA Write"))
            {
                if (SourceOPCWrite) return ShouldShowLog(item);
            }
            else
            if ((item.Source == "Trigger"))
            {
                if (SourceTrigger) return ShouldShowLog(item);
            }
            else
            if ((item.Source == "User Message"))
            {
                if (SourceUserMessage) return ShouldShowLog(item);
            }
            else
            if ((item.Source == "Security"))
            {
                if (SourceSecurity) return ShouldShowLog(item);
            }
            else
            if ((item.Source == "Audit"))
            {
                if (SourceAudit) return ShouldShowLog(item);
            }
            else
            if ((item.Source == "Tags"))
            {
                if (SourceTags) return ShouldShowLog(item);
            }
            else
            if ((item.Source == "Viewer"))
            {
                if (SourceViewer) return ShouldShowLog(item);
            }
            else
            if ((item.Source == "Web"))
            {
                if (SourceWeb) return ShouldShowLog(item);
            }
            else
            if ((item.Source == "Database"))
            {
                if (SourceDatabase) return ShouldShowLog(item);
            }
            else
            if ((item.Source == "Graphics"))
            {
                if (SourceGraphics) return ShouldShowLog(item);
            }
            else
            if ((item.Source == "Alarms"))
            {
                if (SourceAlarm) return ShouldShowLog(item);
            }
            else
            if ((item.Source == "OPC HDA Client"))
            {
                if (SourceOPCHDA) return ShouldShowLog(item);
            }
            else
            if ((item.Source == "OPC Client"))
            {
                if (SourceOPC) return ShouldShowLog(item);
            }
            else
            if ((item.Source == "OPC UA Client"))
            {
                if (SourceOpcUaClient) return ShouldShowLog(item);
            }
            else
            if ((item.Source == "OPC UA Server"))
            {
                if (SourceOpcUaServer) return ShouldShowLog(item);
            }
            else
            if ((item.Source == "VXL"))
            {
                if (SourceVXL) return ShouldShowLog(item);
            }
            else
            {
                // Sources missing from the list are always shown, without consulting ShouldShowLog
                // or any flag; for example an entry whose Source is "Custom" stays visible even
                // when every Source flag is false.
                return true;
            }
            // Reached only when the Source matched a listed name whose flag is cleared; for
            // example Source "PIRead" with SourcePIRead false gives false here, whatever SourceAll
            // says, since SourceAll alone could only have returned true above.
            return false;
        }

        /// <summary>
        /// The sender and event arguments are ignored, so the same handler can be attached to any
        /// event with the EventHandler shape.
        /// </summary>
        private void CloseFilterMenus(object sender, System.EventArgs e)
        {
            System.Windows.Data.CollectionViewSource.GetDefaultView(logEntries);

            // The filter submenu is closed before its parent context menu, leaving both menus shut
            // once the handler returns.
            this.menuItemFilter.IsSubmenuOpen = false;
            this.ContextMenu.IsOpen = false;
        }
    }
}
