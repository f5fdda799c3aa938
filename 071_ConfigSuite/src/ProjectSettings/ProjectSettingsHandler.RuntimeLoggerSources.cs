namespace ConfigSuite.ProjectSettings
{
    public abstract partial class ProjectSettingsHandler
    {
        /// <summary>
        /// Debugging. Activates all log entries. Writes a lot of data to the log. 
        /// Writes to the visual studio Debug Output window.
        /// Slows performance.
        /// </summary>
        public static bool RuntimeLoggerSourceAll
        {
            get;

            // The catch-all flag lives only in this static field. It is never read from or written
            // to CurrentProjectSetting, so it is not saved with the project, and its getter
            // answers even when no project is loaded.
            set {
                // Turning this on does not switch off any specific source. The coupling goes one
                // way: the specific setters clear this flag, and nothing in this file sets it back
                // to true.
                field = value;
            }
        }
        /// <summary>
        /// Debugging. Activates several log entries about auto configuration of report parser and recipe parser. 
        /// Writes a lot of data to the log. 
        /// Writes to the visual studio Debug Output window.
        /// Slows performance.
        /// </summary>
        public static bool RuntimeLoggerSourceReport
        {
            get
            {
                // With no project loaded, every project-backed switch reads as off. Each getter
                // below uses the same check.
                if (CurrentProjectSetting is null)
                {
                    return false;
                }

                return CurrentProjectSetting.RuntimeLoggerSourceReport;
            }
            set
            {
                // A setter expects a loaded project, because this comparison reads
                // CurrentProjectSetting without the null check the getter makes. Assigning the
                // value already held returns here, so RuntimeLoggerSourceAll is left as it is and
                // nothing is saved.
                if (value == CurrentProjectSetting.RuntimeLoggerSourceReport)
                {
                    return;
                }

                // Only switching a source on clears the catch-all flag. Switching it off leaves
                // the catch-all flag alone. Example: All is true and Report goes from false to
                // true, so All becomes false and Report true is saved. If All is set to true again
                // and Report is then set to true once more, the early return above skips this step
                // and All stays true.
                if (value)
                {
                    RuntimeLoggerSourceAll = false;
                }

                CurrentProjectSetting.RuntimeLoggerSourceReport = value;
                // Every real change saves the project settings, so toggling several sources in a
                // row saves once per toggle.
                saveProjectSettings();
            }
        }
        /// <summary>
        /// Debugging. Activates several log entries about rule based system.
        /// Writes a lot of data to the log. 
        /// Writes to the visual studio Debug Output window.
        /// Slows performance.
        /// </summary>
        public static bool RuntimeLoggerSourceRuleBasedSystem
        {
            get
            {
                if (CurrentProjectSetting is null)
                {
                    return false;
                }

                return CurrentProjectSetting.RuntimeLoggerSourceRuleBasedSystem;
            }
            set
            {
                if (value == CurrentProjectSetting.RuntimeLoggerSourceRuleBasedSystem)
                {
                    return;
                }

                if (value)
                {
                    RuntimeLoggerSourceAll = false;
                }

                CurrentProjectSetting.RuntimeLoggerSourceRuleBasedSystem = value;
                saveProjectSettings();
            }
        }
        /// <summary>
        /// Debugging. Activates several log entries about rule based system advanced mode.
        /// Writes a lot of data to the log. 
        /// Writes to the visual studio Debug Output window.
        /// Slows performance.
        /// </summary>
        public static bool RuntimeLoggerSourceRuleBasedSystemAdvanced
        {
            get
            {
                if (CurrentProjectSetting is null)
                {
                    return false;
                }

                return CurrentProjectSetting.RuntimeLoggerSourceRuleBasedSystemAdvanced;
            }
            set
            {
                if (value == CurrentProjectSetting.RuntimeLoggerSourceRuleBasedSystemAdvanced)
                {
                    return;
                }

                if (value)
                {
                    RuntimeLoggerSourceAll = false;
                }

                CurrentProjectSetting.RuntimeLoggerSourceRuleBasedSystemAdvanced = value;

                saveProjectSettings();
            }
        }
        /// <summary>
        /// Debugging. Activates several log entries about history cycle.
        /// Writes a lot of data to the log. 
        /// Writes to the visual studio Debug Output window.
        /// Slows performance. Note: most of the time, the device/recipe/report history cycle goes so fast that the log will not have
        /// useful information about it
        /// </summary>
        public static bool RuntimeLoggerSourceHistory
        {
            get
            {
                if (CurrentProjectSetting is null)
                {
                    return false;
                }

                return CurrentProjectSetting.RuntimeLoggerSourceHistory;
            }
            set
            {
                if (value == CurrentProjectSetting.RuntimeLoggerSourceHistory)
                {
                    return;
                }

                if (value)
                {
                    RuntimeLoggerSourceAll = false;
                }

                CurrentProjectSetting.RuntimeLoggerSourceHistory = value;
                saveProjectSettings();
            }
        }
        /// <summary>
        /// Debugging. Activates several log entries about recipe.
        /// Writes a lot of data to the log. 
        /// Writes to the visual studio Debug Output window.
        /// Slows performance.
        /// </summary>
        public static bool RuntimeLoggerSourceRecipe
        {
            get
            {
                if (CurrentProjectSetting is null)
                {
                    return false;
                }

                return CurrentProjectSetting.RuntimeLoggerSourceRecipe;
            }
            set
            {
                if (value == CurrentProjectSetting.RuntimeLoggerSourceRecipe)
                {
                    return;
                }

                if (value)
                {
                    RuntimeLoggerSourceAll = false;
                }

                CurrentProjectSetting.RuntimeLoggerSourceRecipe = value;
                saveProjectSettings();
            }
        }
        /// <summary>
        /// Debugging. Activates several log entries about Parameter Infrastructure.
        /// Writes a lot of data to the log. 
        /// Writes to the visual studio Debug Output window.
        /// Slows performance.
        /// </summary>
        public static bool RuntimeLoggerSourcePI
        {
            get
            {
                if (CurrentProjectSetting is null)
                {
                    return false;
                }

                return CurrentProjectSetting.RuntimeLoggerSourcePI;
            }
            set
            {
                if (value == CurrentProjectSetting.RuntimeLoggerSourcePI)
                {
                    return;
                }

                if (value)
                {
                    RuntimeLoggerSourceAll = false;
                }

                CurrentProjectSetting.RuntimeLoggerSourcePI = value;
                saveProjectSettings();
            }
        }
        /// <summary>
        /// Debugging. Activates several log entries about Parameter Infrastructure Read Stream.
        /// Writes a lot of data to the log. 
        /// Writes to the visual studio Debug Output window.
        /// Slows performance.
        /// </summary>
        public static bool RuntimeLoggerSourcePIRead
        {
            get
            {
                if (CurrentProjectSetting is null)
                {
                    return false;
                }

                return CurrentProjectSetting.RuntimeLoggerSourcePIRead;
            }
            set
            {
                if (value == CurrentProjectSetting.RuntimeLoggerSourcePIRead)
                {
                    return;
                }

                if (value)
                {
                    RuntimeLoggerSourceAll = false;
                }

                CurrentProjectSetting.RuntimeLoggerSourcePIRead = value;
                saveProjectSettings();
            }
        }
        /// <summary>
        /// Debugging. Activates several log entries about Parameter Infrastructure Write Stream.
        /// Writes a lot of data to the log. 
        /// Writes to the visual studio Debug Output window.
        /// Slows performance.
        /// </summary>
        public static bool RuntimeLoggerSourcePIWrite
        {
            get
            {
                if (CurrentProjectSetting is null)
                {
                    return false;
                }

                return CurrentProjectSetting.RuntimeLoggerSourcePIWrite;
            }
            set
            {
                if (value == CurrentProjectSetting.RuntimeLoggerSourcePIWrite)
                {
                    return;
                }

                if (value)
                {
                    RuntimeLoggerSourceAll = false;
                }

                CurrentProjectSetting.RuntimeLoggerSourcePIWrite = value;
                saveProjectSettings();
            }
        }
        /// <summary>
        /// Debugging. Activates several log entries about Driver.
        /// Writes a lot of data to the log. 
        /// Writes to the visual studio Debug Output window.
        /// Slows performance.
        /// </summary>
        public static bool RuntimeLoggerSourceDriver
        {
            get
            {
                if (CurrentProjectSetting is null)
                {
                    return false;
                }

                return CurrentProjectSetting.RuntimeLoggerSourceDriver;
            }
            // A project must be loaded here too, since the comparison reads CurrentProjectSetting
            // directly.
            set
            {
                if (value == CurrentProjectSetting.RuntimeLoggerSourceDriver)
                {
                    return;
                }

                // Like the other specific sources, turning Driver on clears
                // RuntimeLoggerSourceAll. Driver Read, Driver Write and
                // Driver Protocol Analyzer clear it as well.
                if (value)
                {
                    RuntimeLoggerSourceAll = false;
                }

                CurrentProjectSetting.RuntimeLoggerSourceDriver = value;
                saveProjectSettings();
            }
        }
        /// <summary>
        /// Debugging. Activates several log entries about Driver Read messages.
        /// Writes a lot of data to the log. 
        /// Writes to the visual studio Debug Output window.
        /// Slows performance.
        /// </summary>
        public static bool RuntimeLoggerSourceDriverRead
        {
            get
            {
                if (CurrentProjectSetting is null)
                {
                    return false;
                }

                return CurrentProjectSetting.RuntimeLoggerSourceDriverRead;
            }
            set
            {
                if (value == CurrentProjectSetting.RuntimeLoggerSourceDriverRead)
                {
                    return;
                }

                if (value)
                {
                    RuntimeLoggerSourceAll = false;
                }

                CurrentProjectSetting.RuntimeLoggerSourceDriverRead = value;
                saveProjectSettings();
            }
        }
        /// <summary>
        /// Debugging. Activates several log entries about Driver Write messages.
        /// Writes a lot of data to the log. 
        /// Writes to the visual studio Debug Output window.
        /// Slows performance.
        /// </summary>
        public static bool RuntimeLoggerSourceDriverWrite
        {
            get
            {
                if (CurrentProjectSetting is null)
                {
                    return false;
                }

                return CurrentProjectSetting.RuntimeLoggerSourceDriverWrite;
            }
            set
            {
                if (value == CurrentProjectSetting.RuntimeLoggerSourceDriverWrite)
                {
                    return;
                }

                if (value)
                {
                    RuntimeLoggerSourceAll = false;
                }

                CurrentProjectSetting.RuntimeLoggerSourceDriverWrite = value;
                saveProjectSettings();
            }
        }
        /// <summary>
        /// Debugging. Activates several log entries about Driver Protocol Analyzer.
        /// Writes a lot of data to the log. 
        /// Writes to the visual studio Debug Output window.
        /// Slows performance.
        /// </summary>
        public static bool RuntimeLoggerSourceDriverProtocolAnalyzer
        {
            get
            {
                if (CurrentProjectSetting is null)
                {
                    return false;
                }

                return CurrentProjectSetting.RuntimeLoggerSourceDriverProtocolAnalyzer;
            }
            set
            {
                if (value == CurrentProjectSetting.RuntimeLoggerSourceDriverProtocolAnalyzer)
                {
                    return;
                }

                if (value)
                {
                    RuntimeLoggerSourceAll = false;
                }

                CurrentProjectSetting.RuntimeLoggerSourceDriverProtocolAnalyzer = value;
                saveProjectSettings();
            }
        }
        /// <summary>
        /// Debugging. Activates several log entries about OPC Read messages.
        /// Writes a lot of data to the log. 
        /// Writes to the visual studio Debug Output window.
        /// Slows performance.
        /// </summary>
        public static bool RuntimeLoggerSourceOPCRead
        {
            get
            {
                if (CurrentProjectSetting is null)
                {
                    return false;
                }

                return CurrentProjectSetting.RuntimeLoggerSourceOPCRead;
            }
            set
            {
                if (value == CurrentProjectSetting.RuntimeLoggerSourceOPCRead)
                {
                    return;
                }

                if (value)
                {
                    RuntimeLoggerSourceAll = false;
                }

                CurrentProjectSetting.RuntimeLoggerSourceOPCRead = value;
                saveProjectSettings();
            }
        }
        /// <summary>
        /// Debugging. Activates several log entries about OPC Write messages.
        /// Writes a lot of data to the log. 
        /// Writes to the visual studio Debug Output window.
        /// Slows performance.
        /// </summary>
        public static bool RuntimeLoggerSourceOPCWrite
        {
            get
            {
                if (CurrentProjectSetting is null)
                {
                    return false;
                }

                return CurrentProjectSetting.RuntimeLoggerSourceOPCWrite;
            }
            set
            {
                if (value == CurrentProjectSetting.RuntimeLoggerSourceOPCWrite)
                {
                    return;
                }

                if (value)
                {
                    RuntimeLoggerSourceAll = false;
                }

                CurrentProjectSetting.RuntimeLoggerSourceOPCWrite = value;
                saveProjectSettings();
            }
        }
        /// <summary>
        /// Debugging. Activates log messages about if the OPC is enabled. Remember! Both the driver's OPC and the Recipe Suite Platform OPC are
        /// hooked up to this setting, so they are both enabled or disabled for debug logging at the same time.
        /// Writes a lot of data to the log. 
        /// Writes to the visual studio Debug Output window.
        /// Slows performance.
        /// </summary>
        public static bool RuntimeLoggerEnableOPC
        {
            get
            {
                if (CurrentProjectSetting is null)
                {
                    return false;
                }

                return CurrentProjectSetting.RuntimeLoggerEnableOPC;
            }
            // The OPC enable switch follows the same rule as the source switches: turning it on
            // clears the catch-all flag, and an unchanged value returns without saving.
            set
            {
                if (value == CurrentProjectSetting.RuntimeLoggerEnableOPC)
                {
                    return;
                }

                if (value)
                {
                    RuntimeLoggerSourceAll = false;
                }

                CurrentProjectSetting.RuntimeLoggerEnableOPC = value;
                saveProjectSettings();
            }
        }
        /// <summary>
        /// Debugging. Activates several log entries about Machine learning.
        /// Writes a lot of data to the log. 
        /// Writes to the visual studio Debug Output window.
        /// Slows performance.
        /// </summary>
        public static bool RuntimeLoggerSourceMachineLearning
        {
            get
            {
                if (CurrentProjectSetting is null)
                {
                    return false;
                }

                return CurrentProjectSetting.RuntimeLoggerSourceMachineLearning;
            }
            set
            {
                if (value == CurrentProjectSetting.RuntimeLoggerSourceMachineLearning)
                {
                    return;
                }

                if (value)
                {
                    RuntimeLoggerSourceAll = false;
                }

                CurrentProjectSetting.RuntimeLoggerSourceMachineLearning = value;

                saveProjectSettings();
            }
        }
        /// <summary>
        /// Debugging. Activates several log entries about DataExchange.
        /// Writes a lot of data to the log. 
        /// Writes to the visual studio Debug Output window.
        /// Slows performance.
        /// </summary>
        public static bool RuntimeLoggerSourceDataExchange
        {
            get
            {
                if (CurrentProjectSetting is null)
                {
                    return false;
                }

                return CurrentProjectSetting.RuntimeLoggerSourceDataExchange;
            }
            set
            {
                if (value == CurrentProjectSetting.RuntimeLoggerSourceDataExchange)
                {
                    return;
                }

                if (value)
                {
                    RuntimeLoggerSourceAll = false;
                }

                CurrentProjectSetting.RuntimeLoggerSourceDataExchange = value;
                saveProjectSettings();
            }
        }

        /// <summary>
        /// Each source setter follows the same pattern: store the flag, turn off log-everything
        /// only when enabling, then save.
        /// </summary>
        public static bool RuntimeLoggerSourceOPC
        {
            get => CurrentProjectSetting?.RuntimeLoggerSourceOPC ?? false;
            set
            {
                // Re-enabling a source that is already on skips everything. Because of that,
                // log-everything is not touched.
                if (value == CurrentProjectSetting.RuntimeLoggerSourceOPC) return;
                CurrentProjectSetting.RuntimeLoggerSourceOPC = value;
                // If log-everything is already off, the early return in its setter keeps the
                // existing filter collections. Only the first source enabled after log-everything
                // causes a reset to empty collections. Disabling a source never turns
                // log-everything back on, so every flag can be false at once.
                if (value) RuntimeLoggerSourceAll = false;
                saveProjectSettings();
            }
        }

        public static bool RuntimeLoggerSourceDatabase
        {
            get => CurrentProjectSetting?.RuntimeLoggerSourceDatabase ?? false;
            set
            {
                if (value == CurrentProjectSetting.RuntimeLoggerSourceDatabase) return;
                CurrentProjectSetting.RuntimeLoggerSourceDatabase = value;
                if (value) RuntimeLoggerSourceAll = false;
                saveProjectSettings();
            }
        }

        public static bool RuntimeLoggerSourceVXL
        {
            get => CurrentProjectSetting?.RuntimeLoggerSourceVXL ?? false;
            set
            {
                if (value == CurrentProjectSetting.RuntimeLoggerSourceVXL) return;
                CurrentProjectSetting.RuntimeLoggerSourceVXL = value;
                if (value) RuntimeLoggerSourceAll = false;
                saveProjectSettings();
            }
        }

        public static bool RuntimeLoggerSourceGraphics
        {
            get => CurrentProjectSetting?.RuntimeLoggerSourceGraphics ?? false;
            set
            {
                if (value == CurrentProjectSetting.RuntimeLoggerSourceGraphics) return;

                CurrentProjectSetting.RuntimeLoggerSourceGraphics = value;
                if (value) RuntimeLoggerSourceAll = false;
                saveProjectSettings();
            }
        }

        public static bool RuntimeLoggerSourceSecurity
        {
            get => CurrentProjectSetting?.RuntimeLoggerSourceSecurity ?? false;
            set
            {
                if (value == CurrentProjectSetting.RuntimeLoggerSourceSecurity) return;

                CurrentProjectSetting.RuntimeLoggerSourceSecurity = value;
                if (value) RuntimeLoggerSourceAll = false;
                saveProjectSettings();
            }
        }

        public static bool RuntimeLoggerSourceTunneling
        {
            get => CurrentProjectSetting?.RuntimeLoggerSourceTunneling ?? false;
            set
            {
                if (value == CurrentProjectSetting.RuntimeLoggerSourceTunneling) return;

                CurrentProjectSetting.RuntimeLoggerSourceTunneling = value;
                if (value) RuntimeLoggerSourceAll = false;
                saveProjectSettings();
            }
        }

        public static bool RuntimeLoggerSourceAlarm
        {
            get => CurrentProjectSetting?.RuntimeLoggerSourceAlarm ?? false;
            set
            {
                if (value == CurrentProjectSetting.RuntimeLoggerSourceAlarm) return;

                CurrentProjectSetting.RuntimeLoggerSourceAlarm = value;
                if (value) RuntimeLoggerSourceAll = false;
                saveProjectSettings();
            }
        }

        public static bool RuntimeLoggerSourceSystem
        {
            get => CurrentProjectSetting?.RuntimeLoggerSourceSystem ?? false;
            set
            {
                if (value == CurrentProjectSetting.RuntimeLoggerSourceSystem) return;

                CurrentProjectSetting.RuntimeLoggerSourceSystem = value;
                if (value) RuntimeLoggerSourceAll = false;
                saveProjectSettings();
            }
        }

        public static bool RuntimeLoggerSourceService
        {
            get => CurrentProjectSetting?.RuntimeLoggerSourceService ?? false;
            set
            {
                if (value == CurrentProjectSetting.RuntimeLoggerSourceService) return;

                CurrentProjectSetting.RuntimeLoggerSourceService = value;
                if (value) RuntimeLoggerSourceAll = false;
                saveProjectSettings();
            }
        }

        public static bool RuntimeLoggerSourceOPCHDA
        {
            get => CurrentProjectSetting?.RuntimeLoggerSourceOPCHDA ?? false;
            set
            {
                if (value == CurrentProjectSetting.RuntimeLoggerSourceOPCHDA) return;

                CurrentProjectSetting.RuntimeLoggerSourceOPCHDA = value;
                if (value) RuntimeLoggerSourceAll = false;
                saveProjectSettings();
            }
        }
    }
}
