/*
 * Exposes whether the runtime logger takes every source as a static property over the shared
 * CurrentProjectSetting object. Reading falls back to true when no project setting is loaded.
 * Writing a new value keeps the all-sources switch and the per-source choices from holding at
 * once. Turning it on clears each per-source flag and drops the filter collections, while turning
 * it off gives them fresh empty collections. Each real change is then persisted through
 * saveProjectSettings.
 */
using System.Collections.Generic;
using System.Xml.Serialization;
using ConfigSuite.Databaseconfiguration;
using ConfigSuite.GenericInterfaces.ProgramConfigurationGenericInterface.Interface;
using ConfigSuite.Logging;
using ConfigSuite.Security;
using ConfigSuite.UserGroup;
using ConfigSuite.Utilities;
using OtpNet;
using ConfigurationManager = System.Configuration.ConfigurationManager;

namespace ConfigSuite.ProjectSettings
{
    /// <summary>
    /// Class to set/get/save/load specific ProjectSettings set by the user.
    /// </summary>
    public abstract partial class ProjectSettingsHandler
    {
        /// <summary>
        /// Being static, every caller reads and writes the same CurrentProjectSetting instance, so
        /// a change here is seen everywhere at once.
        /// </summary>
        public static bool RuntimeLoggerSourceAll
        {
            get
            {
                // The null-conditional with ?? yields true when CurrentProjectSetting is null, so
                // with nothing loaded all sources count as logged.
                return CurrentProjectSetting?.RuntimeLoggerSourceAll ?? true;
            }
            set
            {
                // Returning early on an unchanged value skips both the reset of the per-source
                // state and the save, so assigning true twice does no extra work.
                if (value == CurrentProjectSetting.RuntimeLoggerSourceAll) return;
                CurrentProjectSetting.RuntimeLoggerSourceAll = value;
                // With all sources on, the individual flags are cleared so they do not stay behind
                // as a partial selection beside the switch.
                if (value)
                {
                    CurrentProjectSetting.RuntimeLoggerSourceAlarm = false;
                    CurrentProjectSetting.RuntimeLoggerSourceExtra1 = false;
                    CurrentProjectSetting.RuntimeLoggerSourceDatabase = false;
                    CurrentProjectSetting.RuntimeLoggerSourceExtra2 = false;
                    CurrentProjectSetting.RuntimeLoggerSourceExtra3 = false;
                    CurrentProjectSetting.RuntimeLoggerSourceExtra4 = false;
                    CurrentProjectSetting.RuntimeLoggerSourceExtra5 = false;
                    CurrentProjectSetting.RuntimeLoggerSourceGraphics = false;
                    CurrentProjectSetting.RuntimeLoggerSourceExtra6 = false;
                    CurrentProjectSetting.RuntimeLoggerSourceOPC = false;
                    CurrentProjectSetting.RuntimeLoggerSourceExtra7 = false;
                    CurrentProjectSetting.RuntimeLoggerSourceExtra8 = false;
                    CurrentProjectSetting.RuntimeLoggerSourceOPCHDA = false;
                    CurrentProjectSetting.RuntimeLoggerSourceExtra9 = false;
                    CurrentProjectSetting.RuntimeLoggerSourceExtra10 = false;
                    CurrentProjectSetting.RuntimeLoggerSourceExtra11 = false;
                    CurrentProjectSetting.RuntimeLoggerSourceExtra12 = false;
                    CurrentProjectSetting.RuntimeLoggerSourceExtra13 = false;
                    CurrentProjectSetting.RuntimeLoggerSourceExtra14 = false;
                    CurrentProjectSetting.RuntimeLoggerSourceExtra15 = false;
                    CurrentProjectSetting.RuntimeLoggerSourceExtra16 = false;
                    CurrentProjectSetting.RuntimeLoggerSourceExtra17 = false;
                    CurrentProjectSetting.RuntimeLoggerSourceExtra18 = false;
                    CurrentProjectSetting.RuntimeLoggerSourceSecurity = false;
                    CurrentProjectSetting.RuntimeLoggerSourceService = false;
                    CurrentProjectSetting.RuntimeLoggerSourceSystem = false;
                    CurrentProjectSetting.RuntimeLoggerSourceExtra19 = false;
                    CurrentProjectSetting.RuntimeLoggerSourceExtra20 = false;
                    CurrentProjectSetting.RuntimeLoggerSourceTunneling = false;
                    CurrentProjectSetting.RuntimeLoggerSourceExtra21 = false;
                    CurrentProjectSetting.RuntimeLoggerSourceVXL = false;
                    CurrentProjectSetting.RuntimeLoggerSourceExtra22 = false;
                    CurrentProjectSetting.RuntimeLoggerSourceExtra23 = false;
                    CurrentProjectSetting.RuntimeLoggerSourceExtra24 = false;
                    // The collections are set to null rather than emptied, so while all sources
                    // are logged there are no source or method filters at all.
                    CurrentProjectSetting.RuntimeLoggerSourceDictionary = null;
                    CurrentProjectSetting.RuntimeLoggerMethodDictionary = null;
                    CurrentProjectSetting.RuntimeLoggerSourceList = null;
                }
                else
                {
                    // Turning the switch off replaces the collections with new empty ones, so they
                    // are non-null but hold no source or method entries.
                    CurrentProjectSetting.RuntimeLoggerSourceDictionary = new Dictionary<string, List<string>>();
                    CurrentProjectSetting.RuntimeLoggerMethodDictionary = new Dictionary<string, List<string>>();
                    CurrentProjectSetting.RuntimeLoggerSourceList = new List<string>();
                }
                // Saving comes last, after the flags and collections have been updated, so the
                // stored settings hold the finished state for this change.
                saveProjectSettings();
            }
        }

    }
}
