/*
 * Exposes the settings of the currently loaded project as static properties, each one reading and
 * writing a field of CurrentProjectSetting. Every getter falls back to a fixed default when no
 * project setting is loaded, so callers can read values before a project is opened. Every setter
 * compares the incoming value with the stored one and calls saveProjectSettings only when they
 * differ, so assigning an unchanged value causes no save. Setters read CurrentProjectSetting
 * without a null check, so a project setting must be loaded before any property is assigned.
 */
using System.Collections.Generic;
using System.DirectoryServices;
using System.Security.Cryptography;
using ConfigSuite.ProjectSettings;
using Microsoft.VisualBasic.FileIO;

namespace ConfigSuite.ProjectSettings
{
    public abstract partial class ProjectSettingsHandler
    {
        /// <summary>
        /// String properties compare with the C# string inequality operator, which compares by
        /// value and is case-sensitive. Assigning null where "" is stored, or the reverse, counts
        /// as a change and triggers a save.
        /// </summary>
        public static string PHISuiteVersion
        {
            get
            {
                if (CurrentProjectSetting is null)
                {
                    return "";
                }
                return CurrentProjectSetting.PHISuiteVersion;
            }
            set
            {
                if (value != CurrentProjectSetting.PHISuiteVersion)
                {
                    CurrentProjectSetting.PHISuiteVersion = value;
                    saveProjectSettings();
                }
            }
        }

        public static string RedundancyProjectPath
        {
            get
            {
                if (CurrentProjectSetting is null)
                {
                    return "";
                }
                return CurrentProjectSetting.RedundancyProjectPath;
            }
            set
            {
                if (value != CurrentProjectSetting.RedundancyProjectPath)
                {
                    CurrentProjectSetting.RedundancyProjectPath = value;
                    saveProjectSettings();
                }
            }
        }

        public static string RedundancyLoggerPath
        {
            get
            {
                if (CurrentProjectSetting is null)
                {
                    return "";
                }
                return CurrentProjectSetting.RedundancyLoggerPath;
            }
            set
            {
                if (value != CurrentProjectSetting.RedundancyLoggerPath)
                {
                    CurrentProjectSetting.RedundancyLoggerPath = value;
                    saveProjectSettings();
                }
            }
        }

        /// <summary>
        /// Exposes the project's stored dictionary instance itself, so changes made through this
        /// property are not automatically saved.
        /// </summary>
        public static Dictionary<string, string> ScriptReferences
        {
            get
            {
                if (CurrentProjectSetting is null)
                {
                    // A fresh empty dictionary is returned on each call when no project is loaded,
                    // so entries added to it are not stored anywhere.
                    return new Dictionary<string, string>();
                }
                return CurrentProjectSetting.ScriptReferences;
            }
            set
            {
                // The inequality is a reference comparison, so only assigning a different
                // dictionary instance saves. Adding, removing or editing entries in the dictionary
                // returned by the getter changes the stored object but does not call
                // saveProjectSettings.
                if (value != CurrentProjectSetting.ScriptReferences)
                {
                    CurrentProjectSetting.ScriptReferences = value;
                    saveProjectSettings();
                }
            }
        }

        public static bool IsHttps
        {
            get
            {
                if (CurrentProjectSetting is null)
                {
                    return false;
                }
                return CurrentProjectSetting.IsHttps;
            }
            set
            {
                if (value != CurrentProjectSetting.IsHttps)
                {
                    CurrentProjectSetting.IsHttps = value;
                    saveProjectSettings();
                }
            }
        }

        /// <summary>
        /// Holds a plain integer with 0 as the default when no project is loaded; nothing in this
        /// property checks which values are allowed.
        /// </summary>
        public static int CertType
        {
            get
            {
                if (CurrentProjectSetting is null)
                {
                    return 0;
                }
                return CurrentProjectSetting.CertType;
            }
            set
            {
                if (value != CurrentProjectSetting.CertType)
                {
                    CurrentProjectSetting.CertType = value;
                    saveProjectSettings();
                }
            }
        }

        public static string PathPfx
        {
            get
            {
                if (CurrentProjectSetting is null)
                {
                    return "";
                }
                return CurrentProjectSetting.PathPfx;
            }
            set
            {
                if (value != CurrentProjectSetting.PathPfx)
                {
                    CurrentProjectSetting.PathPfx = value;
                    saveProjectSettings();
                }
            }
        }

        /// <summary>
        /// Stored and saved through the same path as the other string settings, with no
        /// transformation applied here.
        /// </summary>
        public static string PathPfxPassword
        {
            get
            {
                if (CurrentProjectSetting is null)
                {
                    return "";
                }
                return CurrentProjectSetting.PathPfxPassword;
            }
            set
            {
                if (value != CurrentProjectSetting.PathPfxPassword)
                {
                    CurrentProjectSetting.PathPfxPassword = value;
                    saveProjectSettings();
                }
            }
        }

        public static string PathCrt
        {
            get
            {
                if (CurrentProjectSetting is null)
                {
                    return "";
                }

                return CurrentProjectSetting.PathCrt;
            }
            set
            {
                if (value != CurrentProjectSetting.PathCrt)
                {
                    CurrentProjectSetting.PathCrt = value;
                    saveProjectSettings();
                }
            }
        }

        public static string PathKey
        {
            get
            {
                if (CurrentProjectSetting is null)
                {
                    return "";
                }
                return CurrentProjectSetting.PathKey;
            }
            set
            {
                if (value != CurrentProjectSetting.PathKey)
                {
                    CurrentProjectSetting.PathKey = value;
                    saveProjectSettings();
                }
            }
        }

        public static int WebPort
        {
            get
            {
                if (CurrentProjectSetting is null)
                {
                    // With no project loaded, the port comes from the shared
                    // SmartViewPorts.WebPort value rather than a literal, so it follows whatever
                    // that value holds at the time of the call.
                    return ConfigSuite.Configuration.SmartViewPorts.WebPort;
                }
                return CurrentProjectSetting.WebPort;
            }
            set
            {
                if (value != CurrentProjectSetting.WebPort)
                {
                    CurrentProjectSetting.WebPort = value;
                    saveProjectSettings();
                }
            }
        }

        public static bool SaveDumpFiles
        {
            get
            {
                if (CurrentProjectSetting is null)
                {
                    return true;
                }
                return CurrentProjectSetting.SaveDumpFiles;
            }
            set
            {
                if (value != CurrentProjectSetting.SaveDumpFiles)
                {
                    CurrentProjectSetting.SaveDumpFiles = value;
                    saveProjectSettings();
                }
            }
        }

        /// <summary>
        /// Defaults to 1 only when no project is loaded. A stored 0 or negative value is returned
        /// unchanged, unlike NumberOfEngineeringLogFilesToKeep below.
        /// </summary>
        public static int DaysToKeepDumpFiles
        {
            get
            {
                if (CurrentProjectSetting is null)
                {
                    return 1;
                }
                return CurrentProjectSetting.DaysToKeepDumpFiles;
            }
            set
            {
                if (value != CurrentProjectSetting.DaysToKeepDumpFiles)
                {
                    CurrentProjectSetting.DaysToKeepDumpFiles = value;
                    saveProjectSettings();
                }
            }
        }

        public static bool SaveEngineeringLogFiles
        {
            get
            {
                if (CurrentProjectSetting is null)
                {
                    return true;
                }
                return CurrentProjectSetting.SaveEngineeringLogFiles;
            }
            set
            {
                if (value != CurrentProjectSetting.SaveEngineeringLogFiles)
                {
                    CurrentProjectSetting.SaveEngineeringLogFiles = value;
                    saveProjectSettings();
                }
            }
        }

        public static int NumberOfEngineeringLogFilesToKeep
        {
            get
            {
                // Any stored count of 0 or below is reported as 1, so readers always see at least
                // one file to keep. For example, a stored 0 or -3 both read back as 1, while a
                // stored 5 reads back as 5.
                if (CurrentProjectSetting is null || CurrentProjectSetting.NumberOfEngineeringLogFilesToKeep <= 0)
                {
                    return 1;
                }

                return CurrentProjectSetting.NumberOfEngineeringLogFilesToKeep;
            }
            set
            {
                // The comparison uses the raw stored count, not the clamped value the getter
                // returns. If 0 is stored, the getter reports 1, yet assigning 1 still counts as a
                // change and saves 1. Assigning 0 again does nothing, and the getter keeps
                // reporting 1.
                if (value != CurrentProjectSetting.NumberOfEngineeringLogFilesToKeep)
                {
                    CurrentProjectSetting.NumberOfEngineeringLogFilesToKeep = value;
                    saveProjectSettings();
                }
            }
        }

        public static bool KioskMode
        {
            // Same pattern as the other getters, written as a conditional expression: false when
            // no project is loaded, otherwise the stored flag.
            get => (CurrentProjectSetting != null ? CurrentProjectSetting.KioskMode : false);
            set
            {
                if (value != CurrentProjectSetting.KioskMode)
                {
                    CurrentProjectSetting.KioskMode = value;
                    saveProjectSettings();
                }
            }
        }

        public static string KioskLanguage
        {
            // Returns "" when no project is loaded. The setter follows the same compare-then-save
            // rule as the other string settings.
            get => (CurrentProjectSetting != null ? CurrentProjectSetting.KioskLanguage : "");
            set
            {
                if (value != CurrentProjectSetting.KioskLanguage)
                {
                    CurrentProjectSetting.KioskLanguage = value;
                    saveProjectSettings();
                }
            }
        }
    }
}
