/*
 * Exposes parts of the current project settings as static properties. Getters return a new empty
 * object, or true for the read flag, when no project is loaded. Most setters write into
 * CurrentProjectSetting and then call saveProjectSettings, so each assignment is persisted at
 * once. The SearchHelper and SetTagsOnReadAsync setters do not save, and they ignore writes when
 * no project is loaded. GenerateWebInfoJson writes the web port and HTTPS flag into a script file
 * in a web folder.
 */
using ConfigSuite.ProjectSettings.Classes;
using ConfigSuite.Security;
using System;
using System.Collections.Generic;
using System.IO;
using System.Security.Cryptography;
#pragma warning disable CS8618

namespace ConfigSuite.ProjectSettings
{
    public abstract partial class ProjectSettingsHandler
    {
        public delegate void SendToRedundantHandler();

        public static SecuritySettings SecuritySettings
        {
            // The fallback object is created anew on each read, so edits made to it are not stored
            // anywhere.
            get => CurrentProjectSetting == null ? new SecuritySettings() : CurrentProjectSetting.SecuritySetting;
            // Requires a loaded project: with CurrentProjectSetting null, this assignment throws
            // before anything is saved.
            set
            {
                CurrentProjectSetting.SecuritySetting = value;
                saveProjectSettings();
            }
        }

        public static Dictionary<string, string> DicCacheWindows
        {
            get => CurrentProjectSetting == null
                ? new Dictionary<string, string>()
                : CurrentProjectSetting.DictionaryWindows;
            set
            {
                CurrentProjectSetting.DictionaryWindows = value;
                saveProjectSettings();
            }
        }


        public static RemoteToolsSetting RemoteToolsSetting
        {
            get => CurrentProjectSetting == null
                ? new RemoteToolsSetting()
                : CurrentProjectSetting.MyRemoteToolsSetting;
            set
            {
                CurrentProjectSetting.MyRemoteToolsSetting = value;
                saveProjectSettings();
            }
        }

        /// <summary>
        /// Retrieves the enum type definitions to use in the Alarms Configuration.
        /// </summary>
        public static List<string> AlarmEnumerationConfig
        {
            get => CurrentProjectSetting == null ? new List<string>() : CurrentProjectSetting.EnumerationStructSetting;
            set
            {
                CurrentProjectSetting.EnumerationStructSetting = value;
                saveProjectSettings();
            }
        }


        public static List<string> DriverStructureConfig
        {
            get => CurrentProjectSetting == null ? new List<string>() : CurrentProjectSetting.DriverStructureSetting;
            set
            {
                CurrentProjectSetting.DriverStructureSetting = value;
                saveProjectSettings();
            }
        }

        /// <summary>
        /// Computes a hash of the project settings storage file and stores it as the EPHC value.
        /// </summary>
        public static void UpdateEPHC()
        {
            string newHasher = null;

            // With no project loaded nothing is hashed, and EPHC is only assigned here, not saved.
            if (CurrentProjectSetting != null)
            {
                newHasher = GetFileHash(MD5.Create(), CurrentProjectSetting.FullStorageFilePath());
                CurrentProjectSetting.EPHC = newHasher;
            }
        }


        public static Dictionary<string, List<string>> SearchHelper
        {
            // Both a missing project and a stored null dictionary yield a new empty dictionary.
            get => CurrentProjectSetting != null
                       ? CurrentProjectSetting.SearchHelper ?? new Dictionary<string, List<string>>()
                       : new Dictionary<string, List<string>>();
            set
            {
                if (CurrentProjectSetting != null)
                    CurrentProjectSetting.SearchHelper = value;
            }
        }


        /// <summary>
        /// Flag to mark a tag when is read in an async request. Useful to know when a tag was read actively.
        /// </summary>
        public static bool SetTagsOnReadAsync
        {
            // Defaults to true when no project is loaded.
            get => CurrentProjectSetting == null ? true : CurrentProjectSetting.SetTagAvailabilityInOnRead;
            set
            {
                if (CurrentProjectSetting != null)
                    CurrentProjectSetting.SetTagAvailabilityInOnRead = value;
            }
        }


        public static void GenerateWebInfoJson(string webPath)
        {
            // Does nothing unless the path is non-empty and the directory already exists.
            if (!string.IsNullOrEmpty(webPath))
            {
                if (Directory.Exists(webPath))
                {
                    SaveConfigJs(webPath);
                }
            }
        }

        public static void SaveConfigJs(string webPath)
        {
            // Backslashes become forward slashes, so "C:\web" gives "C:/web/SVConfig.js".
            string filename = webPath.Replace("\\","/") + "/SVConfig.js";

            StreamWriter output = null;

            try
            {
                output = new StreamWriter(filename);
                // Lower-casing turns the bool into a JavaScript literal. For example, IsHttps true
                // and WebPort 8080 give "var isHttps = true;" and "var webPort = 8080;". WriteLine
                // adds one more line break after the trailing "\n".
                string newLine = "var isHttps = " + IsHttps.ToString().ToLower() + ";\n";
                newLine += "var webPort = " + WebPort.ToString() + ";\n";

                output.WriteLine(newLine);
                
            }
            catch
            {

            }
            finally
            {
                // The finally block releases the file even when writing fails. The null check
                // covers a failure in the constructor, and the empty catch means callers get no
                // error.
                output?.Close();
            }
        }

    }
}
