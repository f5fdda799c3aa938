/*
 * Exposes switches that choose which sources the runtime logger covers, as static properties
 * backed by the shared CurrentProjectSetting object. Each getter returns false while no project
 * setting is loaded and otherwise returns the stored flag. Each setter stores the flag and calls
 * saveProjectSettings only when the value actually changes. Switching a named source on also sets
 * RuntimeLoggerSourceAll to false, so picking one source replaces the catch-all choice.
 * RuntimeLoggerSourceAll is a plain static auto-property held outside CurrentProjectSetting.
 */
using ConfigSuite.MarkupGenerator;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.Configuration.Json;
using RuleBasedSystem.Config;

namespace ConfigSuite.ProjectSettings
{
    /// <summary>
    /// verwaltet die Projekteinstellungen ProjectSettings.json
    /// </summary>
    public abstract partial class ProjectSettingsHandler
    {
        /// <summary>
        /// RuntimeLoggerSourceAll
        /// </summary>
        public static bool RuntimeLoggerSourceAll { get; set; }

        /// <summary>
        /// RuntimeLoggerSourceService
        /// </summary>
        public static bool RuntimeLoggerSourceService
        {
            get
            {
                // With no project setting loaded, the flag reads as off, so the getter can be
                // called before any project is loaded.
                if (CurrentProjectSetting == null)
                {
                    return false;
                }
                return CurrentProjectSetting.RuntimeLoggerSourceService;
            }
            set
            {
                // The setter reads CurrentProjectSetting without the getter's null guard, so a
                // project setting must be loaded before assigning. Comparing first means assigning
                // the value already stored neither writes nor saves.
                if (value != CurrentProjectSetting.RuntimeLoggerSourceService)
                {
                    CurrentProjectSetting.RuntimeLoggerSourceService = value;
                    // Saving right after the change keeps the stored settings in step with the
                    // in-memory flag, with exactly one save per real change.
                    saveProjectSettings();

                    // Only switching on clears the catch-all flag. Example: with
                    // RuntimeLoggerSourceAll true, setting this to true makes All false. Setting
                    // it back to false leaves All false, because nothing here sets it to true
                    // again.
                    if (value == true)
                    {
                        RuntimeLoggerSourceAll = false;
                    }
                }
            }
        }

        /// <summary>
        /// RuntimeLoggerSourceOPCHDA
        /// </summary>
        public static bool RuntimeLoggerSourceOPCHDA
        {
            get
            {
                // Same guard as the other getters: a missing project setting yields false for this
                // source.
                if (CurrentProjectSetting == null)
                {
                    return false;
                }
                return CurrentProjectSetting.RuntimeLoggerSourceOPCHDA;
            }
            set
            {
                // Example: the stored flag is false and true is assigned. The values differ, so
                // the flag is stored, saved and All is cleared. Assigning true a second time
                // matches the stored value, and nothing happens.
                if (value != CurrentProjectSetting.RuntimeLoggerSourceOPCHDA)
                {
                    CurrentProjectSetting.RuntimeLoggerSourceOPCHDA = value;
                    saveProjectSettings();

                    if (value == true)
                    {
                        // Clearing happens after the save, and only on the false-to-true change
                        // filtered above.
                        RuntimeLoggerSourceAll = false;
                    }
                }
            }
        }

        /// <summary>
        /// RuntimeLoggerSourceReport
        /// </summary>
        public static bool RuntimeLoggerSourceReport
        {
            get
            {
                if (CurrentProjectSetting == null)
                {
                    return false;
                }
                return CurrentProjectSetting.RuntimeLoggerSourceReport;
            }
            set
            {
                // Assigning false to a flag that is already false ends here with no write and no
                // save.
                if (value != CurrentProjectSetting.RuntimeLoggerSourceReport)
                {
                    CurrentProjectSetting.RuntimeLoggerSourceReport = value;
                    saveProjectSettings();

                    if (value == true)
                    {
                        // Any one named source switched on is enough to turn the catch-all flag
                        // off, whatever other sources are set to.
                        RuntimeLoggerSourceAll = false;
                    }
                }
            }
        }

        /// <summary>
        /// RuntimeLoggerSourceRuleBasedSystem
        /// </summary>
        public static bool RuntimeLoggerSourceRuleBasedSystem
        {
            get
            {
                if (CurrentProjectSetting == null)
                {
                    return false;
                }
                return CurrentProjectSetting.RuntimeLoggerSourceRuleBasedSystem;
            }
            set
            {
                // Each source keeps its own flag, so several named sources can be on at once.
                // Turning this one on does not switch the others off.
                if (value != CurrentProjectSetting.RuntimeLoggerSourceRuleBasedSystem)
                {
                    CurrentProjectSetting.RuntimeLoggerSourceRuleBasedSystem = value;
                    saveProjectSettings();

                    if (value == true)
                    {
                        // Clearing RuntimeLoggerSourceAll only changes the static property. It
                        // does not touch CurrentProjectSetting.
                        RuntimeLoggerSourceAll = false;
                    }
                }
            }
        }

        /// <summary>
        /// RuntimeLoggerSourceRuleBasedSystemAdvanced
        /// </summary>
        public static bool RuntimeLoggerSourceRuleBasedSystemAdvanced
        {
            get
            {
                if (CurrentProjectSetting == null)
                {
                    return false;
                }
                return CurrentProjectSetting.RuntimeLoggerSourceRuleBasedSystemAdvanced;
            }
            set
            {
                // This flag is stored separately from RuntimeLoggerSourceRuleBasedSystem. Setting
                // one does not change the other.
                if (value != CurrentProjectSetting.RuntimeLoggerSourceRuleBasedSystemAdvanced)
                {
                    CurrentProjectSetting.RuntimeLoggerSourceRuleBasedSystemAdvanced = value;
                    saveProjectSettings();

                    if (value == true)
                    {
                        RuntimeLoggerSourceAll = false;
                    }
                }
            }
        }

        /// <summary>
        /// RuntimeLoggerSourceHistory
        /// </summary>
        public static bool RuntimeLoggerSourceHistory
        {
            get
            {
                if (CurrentProjectSetting == null)
                {
                    return false;
                }
                return CurrentProjectSetting.RuntimeLoggerSourceHistory;
            }
            set
            {
                // Same change check and save as the other sources. Only a differing value reaches
                // saveProjectSettings.
                if (value != CurrentProjectSetting.RuntimeLoggerSourceHistory)
                {
                    CurrentProjectSetting.RuntimeLoggerSourceHistory = value;
                    saveProjectSettings();

                    if (value == true)
                    {
                        RuntimeLoggerSourceAll = false;
                    }
                }
            }
        }

        /// <summary>
        /// RuntimeLoggerSourceRecipe
        /// </summary>
        public static bool RuntimeLoggerSourceRecipe
        {
            get
            {
                if (CurrentProjectSetting == null)
                {
                    return false;
                }
                return CurrentProjectSetting.RuntimeLoggerSourceRecipe;
            }
            set
            {
                // Equality check on the stored flag keeps repeated assignments of the same value
                // from triggering saves.
                if (value != CurrentProjectSetting.RuntimeLoggerSourceRecipe)
                {
                    CurrentProjectSetting.RuntimeLoggerSourceRecipe = value;
                    saveProjectSettings();

                    if (value == true)
                    {
                        RuntimeLoggerSourceAll = false;
                    }
                }
            }
        }

        /// <summary>
        /// RuntimeLoggerSourcePI
        /// </summary>
        public static bool RuntimeLoggerSourcePI
        {
            get
            {
                if (CurrentProjectSetting == null)
                {
                    return false;
                }
                return CurrentProjectSetting.RuntimeLoggerSourcePI;
            }
            set
            {
                // Turning this flag on does not set RuntimeLoggerSourcePIRead or
                // RuntimeLoggerSourcePIWrite. Each of the three is stored and saved on its own.
                if (value != CurrentProjectSetting.RuntimeLoggerSourcePI)
                {
                    CurrentProjectSetting.RuntimeLoggerSourcePI = value;
                    saveProjectSettings();

                    if (value == true)
                    {
                        RuntimeLoggerSourceAll = false;
                    }
                }
            }
        }

        /// <summary>
        /// RuntimeLoggerSourcePIRead
        /// </summary>
        public static bool RuntimeLoggerSourcePIRead
        {
            get
            {
                if (CurrentProjectSetting == null)
                {
                    return false;
                }
                return CurrentProjectSetting.RuntimeLoggerSourcePIRead;
            }
            set
            {
                // The read flag is compared and stored independently of RuntimeLoggerSourcePI and
                // RuntimeLoggerSourcePIWrite.
                if (value != CurrentProjectSetting.RuntimeLoggerSourcePIRead)
                {
                    CurrentProjectSetting.RuntimeLoggerSourcePIRead = value;
                    saveProjectSettings();

                    if (value == true)
                    {
                        RuntimeLoggerSourceAll = false;
                    }
                }
            }
        }

        /// <summary>
        /// RuntimeLoggerSourcePIWrite
        /// </summary>
        public static bool RuntimeLoggerSourcePIWrite
        {
            get
            {
                if (CurrentProjectSetting == null)
                {
                    return false;
                }
                return CurrentProjectSetting.RuntimeLoggerSourcePIWrite;
            }
            set
            {
                // Like its read counterpart, the write flag is only saved when its value changes.
                if (value != CurrentProjectSetting.RuntimeLoggerSourcePIWrite)
                {
                    CurrentProjectSetting.RuntimeLoggerSourcePIWrite = value;
                    saveProjectSettings();

                    if (value == true)
                    {
                        RuntimeLoggerSourceAll = false;
                    }
                }
            }
        }

        /// <summary>
        /// RuntimeLoggerSourceDriver
        /// </summary>
        public static bool RuntimeLoggerSourceDriver
        {
            get
            {
                if (CurrentProjectSetting == null)
                {
                    return false;
                }
                return CurrentProjectSetting.RuntimeLoggerSourceDriver;
            }
            set
            {
                // This setter only stores and saves the flag. Switching it on leaves
                // RuntimeLoggerSourceAll unchanged, unlike the other named sources.
                if (value != CurrentProjectSetting.RuntimeLoggerSourceDriver)
                {
                    CurrentProjectSetting.RuntimeLoggerSourceDriver = value;
                    saveProjectSettings();
                }
            }
        }

        /// <summary>
        /// RuntimeLoggerSourceDriverRead
        /// </summary>
        public static bool RuntimeLoggerSourceDriverRead
        {
            get
            {
                if (CurrentProjectSetting == null)
                {
                    return false;
                }
                return CurrentProjectSetting.RuntimeLoggerSourceDriverRead;
            }
            set
            {
                // RuntimeLoggerSourceDriverRead is stored independently of
                // RuntimeLoggerSourceDriver. Switching it on clears RuntimeLoggerSourceAll, while
                // switching Driver on does not.
                if (value != CurrentProjectSetting.RuntimeLoggerSourceDriverRead)
                {
                    CurrentProjectSetting.RuntimeLoggerSourceDriverRead = value;
                    saveProjectSettings();

                    if (value == true)
                    {
                        // Example: with All true and Driver already on, setting DriverRead to true
                        // is what turns All false.
                        RuntimeLoggerSourceAll = false;
                    }
                }
            }
        }
    }
}
