using System.Collections.Generic;
using System.Globalization;
using ConfigSuite.Invocation;
using ConfigSuite.ProjectSettings.Entities;
using Microsoft.Extensions.Configuration;

namespace ConfigSuite.ProjectSettings
{
    /// <summary>
    /// Provides access using singleton to all properties of ProjectSettings
    /// </summary>
    public abstract partial class ProjectSettingsHandler
    {
        #region "RuntimeLoggerSource"

        /// <summary>
        /// Returns if only tags are loggered
        /// </summary>
        public static bool RuntimeLoggerSourceTags
        {
            get
            {
                if (CurrentProjectSetting != null)
                    return CurrentProjectSetting.RuntimeLoggerSourceTags;
                return false;
            }
            set
            {
                // The setter dereferences the current settings without a null check, so assigning
                // before a project is loaded throws, even though the getter tolerates that case.
                if (value != CurrentProjectSetting.RuntimeLoggerSourceTags)
                {
                    CurrentProjectSetting.RuntimeLoggerSourceTags = value;
                    // Selecting tags-only clears the all-sources flag, so both cannot be on at
                    // once; clearing this flag does not turn the all-sources flag back on.
                    if (value)
                        RuntimeLoggerSourceAll = false;
                    // The settings are saved after the all-sources flag is cleared, so that change
                    // is written in the same save.
                    saveProjectSettings();
                }
            }
        }

        /// <summary>
        /// Returns the configured tags
        /// </summary>
        public static List<string> RuntimeLoggerSourceTagsConfigured
        {
            get
            {
                if (CurrentProjectSetting != null)
                    return CurrentProjectSetting.RuntimeLoggerSourceTagsConfigured;
                return new List<string>();
            }
            set
            {
                // If different then set
                if (value != CurrentProjectSetting.RuntimeLoggerSourceTagsConfigured)
                {
                    CurrentProjectSetting.RuntimeLoggerSourceTagsConfigured = value;
                    saveProjectSettings();
                }
            }
        }

        /// <summary>
        /// Returns the configured drivers
        /// </summary>
        public static Dictionary<string, List<string>> RuntimeLoggerSourceDriversConfigured
        {
            get
            {
                if (CurrentProjectSetting != null)
                    return CurrentProjectSetting.RuntimeLoggerSourceDriversConfigured;
                // Unlike the configured tags, no empty collection is returned when no project is
                // loaded; callers must handle null.
                return null;
            }
            set
            {
                // If different then set
                if (value != CurrentProjectSetting.RuntimeLoggerSourceDriversConfigured)
                {
                    CurrentProjectSetting.RuntimeLoggerSourceDriversConfigured = value;
                    saveProjectSettings();
                }
            }
        }
    
        /// <summary>
        /// Returns the configured RBs
        /// </summary>
        public static Dictionary<string, List<string>> RuntimeLoggerSourceRbsConfigured
        {
            get
            {
                if (CurrentProjectSetting != null)
                    return CurrentProjectSetting.RuntimeLoggerSourceRbsConfigured;
                return null;
            }
            set
            {
                // If different then set
                if (value != CurrentProjectSetting.RuntimeLoggerSourceRbsConfigured)
                {
                    CurrentProjectSetting.RuntimeLoggerSourceRbsConfigured = value;
                    saveProjectSettings();
                }
            }
        }

        #endregion

        #region "Logger"

        /// <summary>
        /// Returns if the events should be saved to disk
        /// </summary>
        public static bool SaveEventsToDisk
        {
            get
            {
                if (CurrentProjectSetting != null)
                    return CurrentProjectSetting.SaveEventsToDisk;
                return false;
            }
            set
            {
                // If Same then skip
                if (value == CurrentProjectSetting.SaveEventsToDisk)
                    return;

                // Store in config
                CurrentProjectSetting.SaveEventsToDisk = value;
                saveProjectSettings();
            }
        }

        #endregion

        #region "Display"

        /// <summary>
        /// Returns the number of decimals to show for values in the UI
        /// </summary>
        public static int Decimals
        {
            get
            {
                if (CurrentProjectSetting != null)
                    return CurrentProjectSetting.Decimals;
                // Two decimals are shown when no project settings are loaded.
                return 2;
            }
            set
            {
                // If Same then skip
                if (value == CurrentProjectSetting.Decimals)
                    return;

                // Store in config
                CurrentProjectSetting.Decimals = value;
                // This is the only setter here that passes false to the save call; the decimal
                // count is written with that flag while all other settings use the default.
                saveProjectSettings(false);
            }
        }

        /// <summary>
        /// Returns if the numeric dll should be used
        /// </summary>
        public static bool UseNumericDll
        {
            get
            {
                // The getter always returns false, whatever value the setter has stored.
                return false;
            }
            set
            {
                // If Same then skip
                if (value == CurrentProjectSetting.UseNumericDll)
                    return;

                // Store in config
                CurrentProjectSetting.UseNumericDll = value;

                // Save in Config file
                saveProjectSettings();
            }
        }

        #endregion

        #region "Security"

        /// <summary>
        /// Returns the cache password
        /// </summary>
        public static string SecurityOff
        {
            get
            {
                if (CurrentProjectSetting != null)
                    return CurrentProjectSetting.SecurityOff;
                return "";
            }
            set
            {
                // If different then store
                if (value != CurrentProjectSetting.SecurityOff)
                {
                    CurrentProjectSetting.SecurityOff = value;
                    // The stored hash is cleared whenever the value changes, so it no longer
                    // stands for an older value.
                    CurrentProjectSetting.SecurityOffHash = null;
                    // Save
                    saveProjectSettings();
                }
            }
        }

        #endregion

        #region "Export"

        /// <summary>
        /// Returns the export separator
        /// </summary>
        public static string ExportSeparator
        {
            get
            {
                if (CurrentProjectSetting != null)
                {
                    if (string.IsNullOrEmpty(CurrentProjectSetting.ExportSeparator))
                    {
                        // An empty or null separator is replaced by the current culture's list
                        // separator and persisted, so this getter writes to the settings store on
                        // first read. Example: under a culture whose list separator is ";", the
                        // first read stores ";" and every later read returns it without saving.
                        CurrentProjectSetting.ExportSeparator = CultureInfo.CurrentCulture.TextInfo.ListSeparator;
                        saveProjectSettings();
                    }
                    return CurrentProjectSetting.ExportSeparator;
                }
                return "";
            }
            set
            {
                // Null is ignored rather than stored; an empty string is accepted here, but the
                // getter will then overwrite it with the culture's list separator on the next
                // read.
                if (value == null)
                    return;
                // If nothing changed then return
                if (value == CurrentProjectSetting.ExportSeparator)
                    return;
                // update config
                CurrentProjectSetting.ExportSeparator = value;
                saveProjectSettings();
            }
        }

        #endregion

        #region "Connection"

        
        /// <summary>
        /// Returns the configured port
        /// </summary>
        public static int? Port
        {
            get
            {
                // Without loaded settings the port reads as 80; with settings it can still be null
                // if none was stored.
                if (CurrentProjectSetting == null)
                    return 80;
                return CurrentProjectSetting.Port;
            }
            set
            {
                if (value != CurrentProjectSetting.Port)
                {
                    CurrentProjectSetting.Port = value;
                    saveProjectSettings();
                }
            }
        }

        /// <summary>
        /// Returns the configured refresh rate of clients to the server
        /// </summary>
        public static int RefreshRate
        {
            get
            {
                if (CurrentProjectSetting != null)
                    return CurrentProjectSetting.RefreshRate ?? 100;
                return 100;
            }
            set
            {
                // If the value is the same then do nothing
                if (CurrentProjectSetting != null)
                {
                    // Comparing to a nullable stored value means a first assignment of 100 onto
                    // null is still saved, even though the getter already reported 100.
                    if (value == CurrentProjectSetting.RefreshRate)
                        return;
                    CurrentProjectSetting.RefreshRate = value;
                    saveProjectSettings();
                }
            }
        }
        
        /// <summary>
        /// Returns the configured refresh rate of dotnet native httpclients (eg. webviewers)
        /// </summary>
        public static int RefreshRateWeb
        {
            get
            {
                if (CurrentProjectSetting != null)
                    return CurrentProjectSetting.RefreshRateWeb ?? 500;
                return 500;
            }
            set
            {
                // If the value is the same then do nothing
                if (CurrentProjectSetting != null)
                {
                    if (value == CurrentProjectSetting.RefreshRateWeb)
                        return;
                    CurrentProjectSetting.RefreshRateWeb = value;
                    saveProjectSettings();
                }
            }
        }

        /// <summary>
        /// Returns the configured timeout of the web viewers
        /// </summary>
        public static int TimeoutWebViewer
        {
            get
            {
                if (CurrentProjectSetting != null)
                    return CurrentProjectSetting.TimeoutWebViewer ?? 60;
                return 60;
            }
            set
            {
                // If the value is the same then do nothing
                if (CurrentProjectSetting != null)
                {
                    if (value == CurrentProjectSetting.TimeoutWebViewer)
                        return;
                    CurrentProjectSetting.TimeoutWebViewer = value;
                    saveProjectSettings();
                }
            }
        }
        #endregion

        #region "Service"

        /// <summary>
        /// Returns the service type
        /// </summary>
        public static int? ServiceType
        {
            get
            {
                // With no settings loaded the service type reads as 0, but a loaded project may
                // still return null.
                if (CurrentProjectSetting == null)
                    return 0;
                return CurrentProjectSetting.ServiceType;
            }
            set
            {
                if (value != CurrentProjectSetting.ServiceType)
                {
                    CurrentProjectSetting.ServiceType = value;
                    saveProjectSettings();
                }
            }
        }

        #endregion

        #region "TagServer"
        /// <summary>
        /// Returns if the tagserver is one in the application or is external
        /// </summary>
        public static bool? IsLocalTagServer
        {
            get
            {
                // With no settings loaded the tag server is reported as local; a loaded project
                // may still return null.
                if (CurrentProjectSetting == null)
                    return true;
                return CurrentProjectSetting.IsLocalTagServer;
            }
            set
            {
                if (value != CurrentProjectSetting.IsLocalTagServer)
                {
                    CurrentProjectSetting.IsLocalTagServer = value;
                    saveProjectSettings();
                }
            }
        }
        #endregion

        #region "Redundancy"
        /// <summary>
        /// Returns if the redundancy is activated
        /// </summary>
        public static bool IsAppRedundant
        {
            get
            {
                if (CurrentProjectSetting != null)
                    return CurrentProjectSetting.IsAppRedundant;
                return false;
            }
            set
            {
                // If different then store
                if (value != CurrentProjectSetting.IsAppRedundant)
                {
                    CurrentProjectSetting.IsAppRedundant = value;
                    // Save Redundant
                    saveProjectSettings();
                }
            }
        }
        
        #endregion
        
        #region Wrong IP Settings

        /// <summary>
        /// Returns if there are wrong IPs configured for redundancy
        /// </summary>
        public static bool RedundancyWrongIps
        {
            get
            {
                if (CurrentProjectSetting != null)
                    return CurrentProjectSetting.RedundancyWrongIps;
                return false;
            }
            set
            {
                // Only the in-memory value changes; unlike every other setter here, this flag is
                // never written to the settings store, so it does not survive a reload.
                if (CurrentProjectSetting.RedundancyWrongIps != value)
                {
                    CurrentProjectSetting.RedundancyWrongIps = value;
                }
            }
        }

        #endregion
    }
}
