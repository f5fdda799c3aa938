/*
 * Exposes boolean runtime-logger source switches on the LogWindow grid. Each one passes straight
 * through to a static setting on ProjectSettingsHandler, so the stored project settings hold the
 * state rather than the control. Every setter follows the same order: write the setting, read it
 * back, pass the names of affected properties to SetChanged, then invoke the shared
 * runtimeLoggerUpdate callback if one is set. Enabling a source also passes "SourceAll", while
 * disabling one does not. SourceOPC alone also toggles changeFlag and names "EnableOPC".
 */
using System.ComponentModel;
using WPFHelpers.Controls;
using ConfigSuite;
using ConfigSuite.ProjectSettings;

namespace OutputTabs
{
    public partial class LogWindow : DataGridFix, INotifyPropertyChanged
    {
        /// <summary>
        /// Static, so one callback is shared by every LogWindow instance; nothing here assigns it,
        /// and each setter skips the call while it is null.
        /// </summary>
        static UpdateRuntimeLoggerDelegate runtimeLoggerUpdate;

        /// <summary>
        /// Besides its own name, this setter reports "EnableOPC" on every assignment and copies the
        /// new state into changeFlag, which the other sources leave alone.
        /// </summary>
        public bool SourceOPC
        {
            get { return ProjectSettingsHandler.RuntimeLoggerSourceOPC; }
            set 
            {
                ProjectSettingsHandler.RuntimeLoggerSourceOPC = value;
                // The branch tests the value read back from ProjectSettingsHandler, not the
                // incoming value, so it follows whatever the setting actually holds after
                // assignment.
                if (ProjectSettingsHandler.RuntimeLoggerSourceOPC)
                {
                    // Example: assigning true leaves changeFlag true and names "SourceAll",
                    // "EnableOPC" and then "SourceOPC", in that order.
                    changeFlag = true;
                    SetChanged("SourceAll");
                    SetChanged("EnableOPC");
                }
                else
                {
                    // Assigning false names only "EnableOPC" and "SourceOPC"; "SourceAll" is not
                    // reported in this branch.
                    changeFlag = false;
                    SetChanged("EnableOPC");
                }
                SetChanged("SourceOPC");
                // The callback runs last, after the setting is stored and all names are reported,
                // so any handler that reads ProjectSettingsHandler sees the new value.
                if (runtimeLoggerUpdate != null) runtimeLoggerUpdate();
            } 
        }

        /// <summary>
        /// Follows the same write, read-back, notify and callback sequence as the remaining sources
        /// below, without changeFlag or "EnableOPC".
        /// </summary>
        public bool SourceOpcUaClient
        {
            get { return ProjectSettingsHandler.RuntimeLoggerSourceOpcUaClient; }
            set
            {
                ProjectSettingsHandler.RuntimeLoggerSourceOpcUaClient = value;
                if (ProjectSettingsHandler.RuntimeLoggerSourceOpcUaClient)
                {
                    // Only a true stored value adds "SourceAll"; for example, assigning false
                    // names just "SourceOpcUaClient" before the callback.
                    SetChanged("SourceAll");
                }
                SetChanged("SourceOpcUaClient");
                if (runtimeLoggerUpdate != null) runtimeLoggerUpdate();
            }
        }

        public bool SourceOpcUaServer
        {
            get { return ProjectSettingsHandler.RuntimeLoggerSourceOpcUaServer; }
            set
            {
                ProjectSettingsHandler.RuntimeLoggerSourceOpcUaServer = value;
                if (ProjectSettingsHandler.RuntimeLoggerSourceOpcUaServer)
                {
                    SetChanged("SourceAll");
                }
                SetChanged("SourceOpcUaServer");
                if (runtimeLoggerUpdate != null) runtimeLoggerUpdate();
            }
        }

        public bool SourceDatabase
        {
            get { return ProjectSettingsHandler.RuntimeLoggerSourceDatabase; }
            set
            {
                ProjectSettingsHandler.RuntimeLoggerSourceDatabase = value;
                if (ProjectSettingsHandler.RuntimeLoggerSourceDatabase)
                {
                    SetChanged("SourceAll");
                }
                SetChanged("SourceDatabase");
                if (runtimeLoggerUpdate != null) runtimeLoggerUpdate();
            }
        }

        /// <summary>
        /// Each source property maps one-to-one onto a RuntimeLoggerSource setting with the same
        /// suffix. Adding a new source means repeating this whole block, including the "SourceAll"
        /// report when it is enabled.
        /// </summary>
        public bool SourceVXL
        {
            get { return ProjectSettingsHandler.RuntimeLoggerSourceVXL; }
            set
            {
                ProjectSettingsHandler.RuntimeLoggerSourceVXL = value;
                if (ProjectSettingsHandler.RuntimeLoggerSourceVXL)
                {
                    SetChanged("SourceAll");
                }
                SetChanged("SourceVXL");
                if (runtimeLoggerUpdate != null) runtimeLoggerUpdate();
            }
        }

        public bool SourceGraphics
        {
            get { return ProjectSettingsHandler.RuntimeLoggerSourceGraphics; }
            set
            {
                ProjectSettingsHandler.RuntimeLoggerSourceGraphics = value;
                if (ProjectSettingsHandler.RuntimeLoggerSourceGraphics)
                {
                    SetChanged("SourceAll");
                }
                SetChanged("SourceGraphics");
                if (runtimeLoggerUpdate != null) runtimeLoggerUpdate();
            }
        }

        public bool SourceSecurity
        {
            get { return ProjectSettingsHandler.RuntimeLoggerSourceSecurity; }
            set
            {
                ProjectSettingsHandler.RuntimeLoggerSourceSecurity = value;
                if (ProjectSettingsHandler.RuntimeLoggerSourceSecurity)
                {
                    SetChanged("SourceAll");
                }
                SetChanged("SourceSecurity");
                if (runtimeLoggerUpdate != null) runtimeLoggerUpdate();
            }
        }

        public bool SourceTunneling
        {
            get { return ProjectSettingsHandler.RuntimeLoggerSourceTunneling; }
            set
            {
                ProjectSettingsHandler.RuntimeLoggerSourceTunneling = value;
                if (ProjectSettingsHandler.RuntimeLoggerSourceTunneling)
                {
                    SetChanged("SourceAll");
                }
                SetChanged("SourceTunneling");
                if (runtimeLoggerUpdate != null) runtimeLoggerUpdate();
            }
        }

        public bool SourceAlarm
        {
            get { return ProjectSettingsHandler.RuntimeLoggerSourceAlarm; }
            set
            {
                ProjectSettingsHandler.RuntimeLoggerSourceAlarm = value;
                if (ProjectSettingsHandler.RuntimeLoggerSourceAlarm)
                {
                    SetChanged("SourceAll");
                }
                SetChanged("SourceAlarm");
                if (runtimeLoggerUpdate != null) runtimeLoggerUpdate();
            }
        }

        /// <summary>
        /// The names passed to SetChanged are plain strings that must match the property names
        /// exactly; the compiler does not check them.
        /// </summary>
        public bool SourceSystem
        {
            get { return ProjectSettingsHandler.RuntimeLoggerSourceSystem; }
            set
            {
                ProjectSettingsHandler.RuntimeLoggerSourceSystem = value;
                if (ProjectSettingsHandler.RuntimeLoggerSourceSystem)
                {
                    SetChanged("SourceAll");
                }
                SetChanged("SourceSystem");
                if (runtimeLoggerUpdate != null) runtimeLoggerUpdate();
            }
        }

        public bool SourceService
        {
            get { return ProjectSettingsHandler.RuntimeLoggerSourceService; }
            set
            {
                ProjectSettingsHandler.RuntimeLoggerSourceService = value;
                if (ProjectSettingsHandler.RuntimeLoggerSourceService)
                {
                    SetChanged("SourceAll");
                }
                SetChanged("SourceService");

                if (runtimeLoggerUpdate != null) runtimeLoggerUpdate();
            }
        }

        /// <summary>
        /// The getter keeps no cached copy; each read returns the current ProjectSettingsHandler
        /// value.
        /// </summary>
        public bool SourceOPCHDA
        {
            get { return ProjectSettingsHandler.RuntimeLoggerSourceOPCHDA; }
            set 
            {
                ProjectSettingsHandler.RuntimeLoggerSourceOPCHDA = value;
                if (ProjectSettingsHandler.RuntimeLoggerSourceOPCHDA)
                {
                    SetChanged("SourceAll");
                }
                SetChanged("SourceOPCHDA");
                if (runtimeLoggerUpdate != null) runtimeLoggerUpdate();
            }
        }

        public bool SourceReport
        {
            get { return ProjectSettingsHandler.RuntimeLoggerSourceReport; }
            set 
            {
                ProjectSettingsHandler.RuntimeLoggerSourceReport = value;
                if (ProjectSettingsHandler.RuntimeLoggerSourceReport)
                {
                    SetChanged("SourceAll");
                }
                SetChanged("SourceReport");
                if (runtimeLoggerUpdate != null) runtimeLoggerUpdate();
            }
        }

        /// <summary>
        /// Assigning the same value twice still writes the setting, reports the names and calls the
        /// callback again, since no setter compares against the previous value.
        /// </summary>
        public bool SourceRuleBasedSystem
        {
            get { return ProjectSettingsHandler.RuntimeLoggerSourceRuleBasedSystem; }
            set
            {
                ProjectSettingsHandler.RuntimeLoggerSourceRuleBasedSystem = value;
                if (ProjectSettingsHandler.RuntimeLoggerSourceRuleBasedSystem)
                {
                    SetChanged("SourceAll");
                }
                SetChanged("SourceRuleBasedSystem");
                // Because of the null check, these setters also work before any callback has been
                // assigned.
                if (runtimeLoggerUpdate != null) runtimeLoggerUpdate();
            }
        }
    }
}
