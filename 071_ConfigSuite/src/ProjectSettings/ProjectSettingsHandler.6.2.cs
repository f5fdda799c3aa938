/*
 * Exposes a set of static on/off switches for runtime logging sources, each reading from and
 * writing to the shared CurrentProjectSetting object. Every getter reports false while
 * CurrentProjectSetting is null. Every setter first compares the new value with the stored one and
 * returns at once when they match. Otherwise it writes the value, assigns false to
 * RuntimeLoggerSourceAll when the value is true, and then calls saveProjectSettings. Turning any
 * single source on therefore turns RuntimeLoggerSourceAll off, while turning a source off leaves
 * RuntimeLoggerSourceAll as it was.
 */
namespace ConfigSuite.ProjectSettings
{
    public abstract partial class ProjectSettingsHandler
    {
        /// <summary>
        /// Defines if Logging of WriteDriver is enabled or not.
        /// </summary>
        public static bool RuntimeLoggerSourceDriverWrite
        {
            get
            {
                // With no project settings loaded there is nothing to read, so the source reports
                // as disabled instead of dereferencing null.
                if (CurrentProjectSetting == null) return false;

                return CurrentProjectSetting.getRuntimeLoggerSourceDriverWrite();
            }
            set
            {
                // Assigning the value already stored returns here, so neither
                // RuntimeLoggerSourceAll nor the saved settings are touched; for example, setting
                // true while the flag is already true leaves RuntimeLoggerSourceAll unchanged.
                if (value == CurrentProjectSetting.getRuntimeLoggerSourceDriverWrite()) return;

                // The flag is written before RuntimeLoggerSourceAll is cleared and before saving,
                // so the save below picks up the new value.
                CurrentProjectSetting.setRuntimeLoggerSourceDriverWriteEnabled(value);

                // Only enabling affects RuntimeLoggerSourceAll: going from false to true writes
                // the flag, assigns false to RuntimeLoggerSourceAll and saves, while going from
                // true to false just writes and saves.
                if (value == true)
                {
                    RuntimeLoggerSourceAll = false;
                }

                // Saving comes last so it runs after both the flag and RuntimeLoggerSourceAll have
                // been assigned.
                saveProjectSettings();
            }
        }

        /// <summary>
        /// Defines if Logging of the Driver Protocol Analyzer is enabled or not.
        /// </summary>
        public static bool RuntimeLoggerSourceDriverProtocolAnalyzer
        {
            get
            {
                // The same null guard as the other sources: with no current project the analyzer
                // source reads as off.
                if (CurrentProjectSetting == null) return false;

                return CurrentProjectSetting.getRuntimeLoggerSourceDriverProtocolAnalyzerEnabled();
            }
            set
            {
                // The comparison uses the same getter as the property's get accessor, so a no-op
                // assignment skips both the RuntimeLoggerSourceAll update and the save.
                if (value == CurrentProjectSetting.getRuntimeLoggerSourceDriverProtocolAnalyzerEnabled()) return;

                CurrentProjectSetting.setRuntimeLoggerSourceDriverProtocolAnalyzer(value);

                if (value == true)
                {
                    RuntimeLoggerSourceAll = false;
                }

                saveProjectSettings();
            }
        }

        /// <summary>
        /// Defines if Logging of OPC Read is enabled or not.
        /// </summary>
        public static bool RuntimeLoggerSourceOPCRead
        {
            get
            {
                // Reads as false until a project's settings are available.
                if (CurrentProjectSetting == null) return false;

                return CurrentProjectSetting.getRuntimeLoggerSourceOPCReadEnabled();
            }
            set
            {
                // An unchanged value ends the setter here, so repeated assignments do not trigger
                // repeated saves.
                if (value == CurrentProjectSetting.getRuntimeLoggerSourceOPCReadEnabled()) return;

                CurrentProjectSetting.setRuntimeLoggerSourceOPCReadEnabled(value);

                if (value == true)
                {
                    RuntimeLoggerSourceAll = false;
                }

                saveProjectSettings();
            }
        }

        /// <summary>
        /// Defines if Logging of OPC Write is enabled or not.
        /// </summary>
        public static bool RuntimeLoggerSourceOPCWrite
        {
            get
            {
                if (CurrentProjectSetting == null) return false;

                return CurrentProjectSetting.getRuntimeLoggerSourceOPCWriteEnabled();
            }
            set
            {
                if (value == CurrentProjectSetting.getRuntimeLoggerSourceOPCWriteEnabled()) return;

                CurrentProjectSetting.setRuntimeLoggerSourceOPCWriteEnabled(value);

                // The same rule as the sources above, written as a single line: enabling clears
                // RuntimeLoggerSourceAll, disabling leaves it alone.
                if (value) RuntimeLoggerSourceAll = false;

                saveProjectSettings();
            }
        }

        /// <summary>
        /// Defines if OPC Logging is enabled or not.
        /// </summary>
        public static bool RuntimeLoggerEnableOPC
        {
            get
            {
                if (CurrentProjectSetting == null) return false;

                return CurrentProjectSetting.getRuntimeLoggerEnableOPC();
            }
            set
            {
                if (value == CurrentProjectSetting.getRuntimeLoggerEnableOPC()) return;

                CurrentProjectSetting.setRuntimeLoggerEnableOPC(value);

                // Although this switch covers OPC as a whole rather than one source, enabling it
                // clears RuntimeLoggerSourceAll in the same way as the per-source switches.
                if (value) RuntimeLoggerSourceAll = false;

                saveProjectSettings();
            }
        }

        /// <summary>
        /// Defines if Logging of Trigger is enabled or not.
        /// </summary>
        public static bool RuntimeLoggerSourceTrigger
        {
            get
            {
                if (CurrentProjectSetting == null) return false;

                return CurrentProjectSetting.getRuntimeLoggerSourceTriggerEnabled();
            }
            set
            {
                if (value == CurrentProjectSetting.getRuntimeLoggerSourceTriggerEnabled()) return;

                CurrentProjectSetting.setRuntimeLoggerSourceTriggerEnabled(value);

                // Turning the trigger source on assigns false to RuntimeLoggerSourceAll before the
                // settings are saved.
                if (value) RuntimeLoggerSourceAll = false;

                saveProjectSettings();
            }
        }

        /// <summary>
        /// Defines if Logging of Viewer is enabled or not.
        /// </summary>
        public static bool RuntimeLoggerSourceViewer
        {
            get
            {
                if (CurrentProjectSetting == null) return false;

                return CurrentProjectSetting.getRuntimeLoggerSourceViewer();
            }
            set
            {
                if (value == CurrentProjectSetting.getRuntimeLoggerSourceViewer()) return;

                CurrentProjectSetting.setRuntimeLoggerSourceViewer(value);

                // As with the other sources, only a change from false to true clears
                // RuntimeLoggerSourceAll.
                if (value) RuntimeLoggerSourceAll = false;

                saveProjectSettings();
            }
        }

        /// <summary>
        /// Defines if Logging of Web is enabled or not.
        /// </summary>
        public static bool RuntimeLoggerSourceWeb
        {
            get
            {
                if (CurrentProjectSetting == null) return false;

                return CurrentProjectSetting.getRuntimeLoggerSourceWeb();
            }
            set
            {
                if (value == CurrentProjectSetting.getRuntimeLoggerSourceWeb()) return;

                CurrentProjectSetting.setRuntimeLoggerSourceWeb(value);

                // Enabling the web source clears RuntimeLoggerSourceAll; disabling it does not set
                // RuntimeLoggerSourceAll back to true.
                if (value) RuntimeLoggerSourceAll = false;

                saveProjectSettings();
            }
        }

        /// <summary>
        /// Defines if Logging of OpcUaClient is enabled or not.
        /// </summary>
        public static bool RuntimeLoggerSourceOpcUaClient
        {
            get
            {
                if (CurrentProjectSetting == null) return false;

                return CurrentProjectSetting.getRuntimeLoggerSourceOpcUaClient();
            }
            set
            {
                if (value == CurrentProjectSetting.getRuntimeLoggerSourceOpcUaClient()) return;

                CurrentProjectSetting.setRuntimeLoggerSourceOpcUaClient(value);

                // Enabling the client source clears RuntimeLoggerSourceAll before saving.
                if (value) RuntimeLoggerSourceAll = false;

                saveProjectSettings();
            }
        }

        /// <summary>
        /// Defines if Logging of OpcUaServer is enabled or not.
        /// </summary>
        public static bool RuntimeLoggerSourceOpcUaServer
        {
            get
            {
                if (CurrentProjectSetting == null) return false;

                return CurrentProjectSetting.getRuntimeLoggerSourceOpcUaServer();
            }
            set
            {
                if (value == CurrentProjectSetting.getRuntimeLoggerSourceOpcUaServer()) return;

                CurrentProjectSetting.setRuntimeLoggerSourceOpcUaServer(value);

                // Enabling the server source clears RuntimeLoggerSourceAll, just as the client
                // source above does.
                if (value) RuntimeLoggerSourceAll = false;

                saveProjectSettings();
            }
        }

        /// <summary>
        /// Defines if Logging of UserMessage is enabled or not.
        /// </summary>
        public static bool RuntimeLoggerSourceUserMessage
        {
            get
            {
                if (CurrentProjectSetting == null) return false;

                return CurrentProjectSetting.getRuntimeLoggerSourceUserMessage();
            }
            set
            {
                if (value == CurrentProjectSetting.getRuntimeLoggerSourceUserMessage()) return;

                CurrentProjectSetting.setRuntimeLoggerSourceUserMessage(value);

                // Turning user message logging on assigns false to RuntimeLoggerSourceAll.
                if (value) RuntimeLoggerSourceAll = false;

                saveProjectSettings();
            }
        }

        /// <summary>
        /// Defines if Logging of Audit is enabled or not.
        /// </summary>
        public static bool RuntimeLoggerSourceAudit
        {
            get
            {
                if (CurrentProjectSetting == null) return false;

                return CurrentProjectSetting.getRuntimeLoggerSourceAudit();
            }
            set
            {
                if (value == CurrentProjectSetting.getRuntimeLoggerSourceAudit()) return;

                CurrentProjectSetting.setRuntimeLoggerSourceAudit(value);

                // Enabling the audit source clears RuntimeLoggerSourceAll, the same as every other
                // switch in this class.
                if (value) RuntimeLoggerSourceAll = false;

                // Each changed switch calls saveProjectSettings separately, so changing several
                // sources in a row results in one save per changed value.
                saveProjectSettings();
            }
        }
    }
}
