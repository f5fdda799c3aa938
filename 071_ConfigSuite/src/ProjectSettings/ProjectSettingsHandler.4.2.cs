/*
 * Exposes static on/off switches for runtime logging sources, each stored on the shared
 * CurrentProjectSetting object and written out through saveProjectSettings after any change.
 * Getters report false when CurrentProjectSetting is null, but setters assume it is present. The
 * all-sources switch and the per-source switches exclude each other. Turning All on clears the
 * per-source flags it lists and nulls both dictionaries. Turning any per-source switch on turns
 * All off through the All setter. Setting a switch to its current value returns before anything is
 * saved.
 */
using System.Configuration;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.Configuration.Json;
using System.Collections.Generic;
using System.Linq;
using Config = System.Configuration.Configuration;

namespace ConfigSuite.ProjectSettings
{
    public abstract partial class ProjectSettingsHandler
    {
        /// <summary>
        /// Logs all messages from all loggers.
        /// </summary>
        public static bool RuntimeLoggerSourceAll
        {
            // The null-conditional lets callers query before a project setting exists; the answer
            // is then false.
            get => CurrentProjectSetting?.RuntimeLoggerSourceAll ?? false;
            set
            {
                // This early return also makes the per-source setters cheap: when they assign
                // false here while All is already false, nothing is rebuilt or saved.
                if (value == CurrentProjectSetting.RuntimeLoggerSourceAll) return;
                CurrentProjectSetting.RuntimeLoggerSourceAll = value;
                // Flags are cleared on CurrentProjectSetting directly rather than through the
                // static properties. Those setters would call back into this one and trigger a
                // save per flag.
                if (value)
                {
                    CurrentProjectSetting.RuntimeLoggerSourceAlarm = false;
                    CurrentProjectSetting.RuntimeLoggerSourcePeopleDataManager = false;
                    CurrentProjectSetting.RuntimeLoggerSourceDatabase = false;
                    CurrentProjectSetting.RuntimeLoggerSourceOutputSet1 = false;
                    CurrentProjectSetting.RuntimeLoggerSourceOutputSet2 = false;
                    CurrentProjectSetting.RuntimeLoggerSourceOutputSet3 = false;
                    CurrentProjectSetting.RuntimeLoggerSourceOutputSet4 = false;
                    CurrentProjectSetting.RuntimeLoggerSourceGraphics = false;
                    CurrentProjectSetting.RuntimeLoggerSourceOutputSet5 = false;
                    CurrentProjectSetting.RuntimeLoggerSourceOPC = false;
                    CurrentProjectSetting.RuntimeLoggerSourceOutputSet6 = false;
                    CurrentProjectSetting.RuntimeLoggerSourceOutputSet7 = false;
                    CurrentProjectSetting.RuntimeLoggerSourceOutputSet8 = false;
                    CurrentProjectSetting.CctvLoggingSource = false;
                    CurrentProjectSetting.GreenInfraLoggingSource = false;
                    CurrentProjectSetting.RuntimeLoggerSourceModule1 = false;
                    CurrentProjectSetting.RuntimeLoggerSourceModule2 = false;
                    CurrentProjectSetting.RuntimeLoggerSourceModule3 = false;
                    CurrentProjectSetting.RuntimeLoggerSourceModule4 = false;
                    CurrentProjectSetting.RuntimeLoggerSourceModule5 = false;
                    CurrentProjectSetting.RuntimeLoggerSourceModule6 = false;
                    CurrentProjectSetting.RuntimeLoggerSourceModule7 = false;
                    CurrentProjectSetting.RuntimeLoggerSourceModule8 = false;
                    CurrentProjectSetting.RuntimeLoggerSourceSecurity = false;
                    CurrentProjectSetting.RuntimeLoggerSourceModule9 = false;
                    CurrentProjectSetting.RuntimeLoggerSourceSystem = false;
                    CurrentProjectSetting.RuntimeLoggerSourceModule10 = false;
                    CurrentProjectSetting.RuntimeLoggerSourceModule11 = false;
                    CurrentProjectSetting.RuntimeLoggerSourceTunneling = false;
                    CurrentProjectSetting.RuntimeLoggerSourceModule12 = false;
                    CurrentProjectSetting.RuntimeLoggerSourceVXL = false;
                    CurrentProjectSetting.RuntimeLoggerSourceModule13 = false;
                    // While All is on, no per-source filters or config files are kept; both are
                    // null rather than empty.
                    CurrentProjectSetting.LoggingSourceFilters = null;
                    CurrentProjectSetting.RuntimeLogConfigFiles = null;
                }
                else
                {
                    // Turning All off starts from fresh empty dictionaries, so any earlier entries
                    // are discarded. Code that reads these must handle both null (All on) and
                    // empty (All off).
                    CurrentProjectSetting.LoggingSourceFilters = new Dictionary<string, List<string>>();
                    CurrentProjectSetting.RuntimeLogConfigFiles = new Dictionary<string, List<string>>();
                }
                // A single save covers the flag and every cleared field, so the persisted state
                // never shows All on alongside a per-source flag set by this path.
                saveProjectSettings();
            }
        }

        /// <summary>
        /// Logs only messages from OPC Foundation classes.
        /// </summary>
        public static bool RuntimeLoggerSourceOPC
        {
            // Same pattern as the other sources: the getter falls back to false without a project
            // setting.
            get => CurrentProjectSetting?.RuntimeLoggerSourceOPC ?? false;
            set
            {
                if (value == CurrentProjectSetting.RuntimeLoggerSourceOPC)
                    return;
                CurrentProjectSetting.RuntimeLoggerSourceOPC = value;
                // Example: with All true, setting OPC true stores the flag and then runs the All
                // setter. That setter sees a change, creates empty dictionaries and saves, and
                // this setter then saves again, so two saves occur. Setting OPC false leaves All
                // untouched.
                if (value)
                    RuntimeLoggerSourceAll = false;
                saveProjectSettings();
            }
        }

        /// <summary>
        /// Logs only messages from database.
        /// </summary>
        public static bool RuntimeLoggerSourceDatabase
        {
            get => CurrentProjectSetting?.RuntimeLoggerSourceDatabase ?? false;
            set
            {
                // The inverted check has the same effect as the early returns elsewhere: an
                // unchanged value skips the save.
                if (value != CurrentProjectSetting.RuntimeLoggerSourceDatabase)
                {
                    CurrentProjectSetting.RuntimeLoggerSourceDatabase = value;
                    if (value)
                        RuntimeLoggerSourceAll = false;
                    saveProjectSettings();
                }
            }
        }

        /// <summary>
        /// Logs only messages from the project.
        /// </summary>
        public static bool RuntimeLoggerSourceVXL
        {
            // Enabling this source follows the same exclusion rule, switching All off first.
            get => CurrentProjectSetting?.RuntimeLoggerSourceVXL ?? false;
            set
            {
                if (value == CurrentProjectSetting.RuntimeLoggerSourceVXL)
                    return;
                CurrentProjectSetting.RuntimeLoggerSourceVXL = value;
                if (value)
                    RuntimeLoggerSourceAll = false;
                saveProjectSettings();
            }
        }

        /// <summary>
        /// Logs only messages from about graphics.
        /// </summary>
        public static bool RuntimeLoggerSourceGraphics
        {
            // Identical flow for graphics: store the flag, force All off if enabling, then
            // persist.
            get => CurrentProjectSetting?.RuntimeLoggerSourceGraphics ?? false;
            set
            {
                if (value == CurrentProjectSetting.RuntimeLoggerSourceGraphics)
                    return;
                CurrentProjectSetting.RuntimeLoggerSourceGraphics = value;
                if (value)
                    RuntimeLoggerSourceAll = false;
                saveProjectSettings();
            }
        }

        /// <summary>
        /// Logs only messages from security.
        /// </summary>
        public static bool RuntimeLoggerSourceSecurity
        {
            // Disabling security logging never re-enables All; All changes only when this is
            // turned on.
            get => CurrentProjectSetting?.RuntimeLoggerSourceSecurity ?? false;
            set
            {
                //save the setting and diable all others if seetings is true
                if (value == CurrentProjectSetting.RuntimeLoggerSourceSecurity)
                    return;
                CurrentProjectSetting.RuntimeLoggerSourceSecurity = value;
                if (value)
                    RuntimeLoggerSourceAll = false;
                saveProjectSettings();
            }
        }

        /// <summary>
        /// Logs only messages from tunneling and bridges.
        /// </summary>
        public static bool RuntimeLoggerSourceTunneling
        {
            // Tunneling uses the nested-if form but keeps the same order: store, clear All on
            // enable, save.
            get => CurrentProjectSetting?.RuntimeLoggerSourceTunneling ?? false;
            set
            {
                if (value != CurrentProjectSetting.RuntimeLoggerSourceTunneling)
                {
                    CurrentProjectSetting.RuntimeLoggerSourceTunneling = value;
                    if (value)
                        RuntimeLoggerSourceAll = false;
                    saveProjectSettings();
                }
            }
        }

        /// <summary>
        /// Logs only messages from the alarm engine.
        /// </summary>
        public static bool RuntimeLoggerSourceAlarm
        {
            // The alarm flag is also among those the All setter clears directly, so enabling All
            // later resets it without calling this setter.
            get => CurrentProjectSetting?.RuntimeLoggerSourceAlarm ?? false;
            set
            {
                if (value != CurrentProjectSetting.RuntimeLoggerSourceAlarm)
                {
                    CurrentProjectSetting.RuntimeLoggerSourceAlarm = value;
                    if (value)
                        RuntimeLoggerSourceAll = false;
                    saveProjectSettings();
                }
            }
        }

        /// <summary>
        /// System-source switch with the same rules: false without a project setting, All forced
        /// off when enabled, saved only on change.
        /// </summary>
        public static bool RuntimeLoggerSourceSystem
        {
            get => CurrentProjectSetting?.RuntimeLoggerSourceSystem ?? false;
            set
            {
                // Returning here keeps a repeated assignment from rewriting the settings file.
                if (value == CurrentProjectSetting.RuntimeLoggerSourceSystem)
                    return;
                CurrentProjectSetting.RuntimeLoggerSourceSystem = value;
                // Order matters: the flag is stored before All is cleared, so the save made inside
                // the All setter already includes it.
                if (value)
                    RuntimeLoggerSourceAll = false;
                saveProjectSettings();
            }
        }
    }
}
