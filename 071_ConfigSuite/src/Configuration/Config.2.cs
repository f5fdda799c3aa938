/*
 * Keeps application settings in an appsettings.json file beside the executing assembly and loads
 * it through Microsoft.Extensions.Configuration into a static root that every call shares. Reads
 * and writes initialize that root on demand. When the file is missing or fails to load, settings
 * are migrated from an older XML user.config under local application data, or built-in defaults
 * are written instead. A write updates the in-memory root and then rewrites the whole file as a
 * flat JSON object, keeping a temporary copy so a failed or unparseable write can be rolled back.
 * Save failures are appended to a daily dump file guarded by a named mutex.
 */
using System.Reflection;
using Microsoft.Extensions.Configuration;
using System.IO;
using System.Collections.Generic;
using System;
using System.Text;
using System.Threading;
using System.Xml;
using System.Linq;

namespace ConfigSuite.Configuration
{
    public class Config
    {
        /// <summary>
        /// Stays null until a build succeeds; the getter and setter retry initialization on every
        /// call while it is null.
        /// </summary>
        private static IConfigurationRoot configuration;
        /// <summary>
        /// Empty means not yet resolved; it is filled once with the assembly directory and then
        /// used as the base path for every settings file.
        /// </summary>
        private static string AssemblyPath = "";
        /// <summary>
        /// Re-entry guard for SaveConfigurationValues: while it is true, further save calls return
        /// without writing.
        /// </summary>
        private static bool SaveConfigurationRunnin;

        public static void InitializeConfiguration()
        {
            try
            {
                if (string.IsNullOrEmpty(AssemblyPath))
                    AssemblyPath = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);

                // An existing file is loaded directly; if building throws FormatException, the
                // handler below migrates and rebuilds, and a second failure there is swallowed,
                // leaving configuration null.
                if (File.Exists(AssemblyPath + "/appsettings.json"))
                    configuration = new ConfigurationBuilder().SetBasePath(AssemblyPath).AddJsonFile("appsettings.json").Build();
                else
                {
                    // MigrateOldConfig writes either migrated or default values first, so the
                    // build that follows has a file to load.
                    MigrateOldConfig();
                    configuration = new ConfigurationBuilder().SetBasePath(AssemblyPath).AddJsonFile("appsettings.json").Build();
                }
            }
            catch (FormatException) // need to convert prior config file into a new one
            {
                // Any exception here is swallowed, so configuration can stay null; reads then fall
                // back to defaults and writes are skipped.
                try
                {
                    MigrateOldConfig();
                    configuration = new ConfigurationBuilder().SetBasePath(AssemblyPath).AddJsonFile("appsettings.json").Build();
                }
                catch (Exception) {  }
            }
            catch (Exception) // bad json file, will be recreated by other function
            {
                // The broken file is deleted first, so the save finds nothing to back up and
                // restore, and writes fresh content. Exceptions thrown in this handler are not
                // caught.
                if (File.Exists(AssemblyPath + "/appsettings.json"))
                    File.Delete(AssemblyPath + "/appsettings.json");
                MigrateOldConfig();
                configuration = new ConfigurationBuilder().SetBasePath(AssemblyPath).AddJsonFile("appsettings.json").Build();
            }
        }

        /// <summary>
        /// This converts the prior config file into a new format
        /// </summary>
        private static void MigrateOldConfig()
        {
            // Backslash separators are used here, so these paths are built in Windows form.
            string localFolder = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData) + "\\Quamelin";

            if (Directory.Exists(localFolder))
            {
                string directoryPath = null;
                DateTime lastWriteTime = default(DateTime);

                // Keeps the matching folder with the latest last-access time; starting from the
                // default DateTime lets the first folder win unless a later one is newer. The path
                // kept is the fixed subfolder beneath that folder.
                string[] directories = Directory.GetDirectories(localFolder, "Suite.exe_Url*");
                foreach (string directoryName in directories)
                {
                    string folderPath = directoryName + "\\1.0.0.0";
                    DirectoryInfo directoryInfo = new DirectoryInfo(directoryName);
                    if (directoryInfo.LastAccessTime > lastWriteTime)
                    {
                        directoryPath = folderPath;
                        lastWriteTime = directoryInfo.LastAccessTime;
                    }
                }

                // If no folder matched, directoryPath stays null, and the check below skips
                // migration.
                string exePath = directoryPath + "\\user.config";
                
                if (directoryPath != null && File.Exists(exePath))
                {
                    // Starting from the defaults means keys missing from the old file keep their
                    // default value, while keys found only in the old file are added.
                    Dictionary<string, string> configVals = GetBlankConfigSchema();

                    XmlDocument xmlConfigDoc = new XmlDocument();
                    xmlConfigDoc.Load(exePath);

                    foreach (XmlNode setting in xmlConfigDoc.GetElementsByTagName("setting"))
                    {
                        // The first attribute is taken as the setting name and the first child's
                        // inner text as its value; for example, a Separator setting whose child
                        // holds "-" replaces the default "/".
                        if (setting.Attributes.Count > 0 && setting.Attributes[0].Value != null && setting.FirstChild != null)
                        {
                            if (configVals.ContainsKey(setting.Attributes[0].Value))
                                configVals[setting.Attributes[0].Value] = setting.FirstChild.InnerText;
                            else
                                configVals.Add(setting.Attributes[0].Value, setting.FirstChild.InnerText);
                        }
                    }

                    SaveConfigurationValues(configVals);

                    // Returning here skips the default-only save below.
                    return;
                }
            }

            // Reached when no old folder or user.config exists, so a new user gets the defaults.
            SaveConfigurationValues(GetBlankConfigSchema());
        }

        /// <summary>
        /// When starting from scratch - no prior config file, new users. This prepopulates and sets up the configuration file with smart defaults.
        /// </summary>
        private static Dictionary<string, string> GetBlankConfigSchema()
        {
            // A new dictionary is built on each call, so callers can change it without affecting
            // later calls or the getter's fallback.
            return new Dictionary<string, string>()
            {
                {"TimeFormat", "12H" },
                {"SplashPos", "0,0" },
                {"SkinValue", "0" },
                {"Separator", "/" },
                {"RecentItems", ""},
                {"LastProjectDirOpened", "" },
                {"LastProject", "" },
                {"LastDownloadedDemo", "" },
                {"DateFormat", "MM DD YYYY" },
                {"LicenseType", "Softkey"}
            };
        }

        public static string GetConfigurationValue(string key)
        {
            string val = null;
            if (configuration == null)
            {
                // attempts to load the config file first.. if that fails, then checks for the oldschool config values and tries to migrate those next
                InitializeConfiguration();
            }

            if (configuration != null)
                val = configuration[key];

            // A key that is absent from the file, or a root that failed to load, falls back to the
            // built-in default; a key with no default returns null.
            if (val == null)
            {
                Dictionary<string, string> configVals = GetBlankConfigSchema();
                if (configVals.ContainsKey(key))
                    return configVals[key];
            }

            return val;
        }

        public static void SetConfigurationValue(string key, string value)
        {
            if (configuration == null)
                InitializeConfiguration();

            if (configuration != null)
            {
                try
                {
                    // The new value is set in memory first, and AsEnumerable then flattens every
                    // loaded key, so the whole file is rewritten with the change included. Any
                    // exception is swallowed.
                    configuration[key] = value;
                    var items = configuration.AsEnumerable().ToList();

                    Dictionary<string, string> list = new Dictionary<string, string>();
                    foreach (var item in items)
                        list.Add(item.Key, item.Value);

                    SaveConfigurationValues(list);
                }
                catch (Exception) {  }
            }
        }
        

        private static void SaveConfigurationValues(Dictionary<string, string> items)
        {
            // A nested or concurrent call that arrives while a save is running is dropped, not
            // queued.
            if (SaveConfigurationRunnin == true)
                return;

            SaveConfigurationRunnin = true;

            // The backup overwrites any earlier copy and is the source for both rollbacks below.
            if (File.Exists(Path.Combine(AssemblyPath, "appsettings.json")))
                File.Copy(Path.Combine(AssemblyPath, "appsettings.json"), Path.Combine(AssemblyPath, "appsettings_cloned.json"), true);

            try
            {
                using (StreamWriter configFile = new StreamWriter(Path.Combine(AssemblyPath, "appsettings.json")))
                {
                    configFile.WriteLine("{");
                    // Values are escaped for backslash, quote, CR and LF, so C:\a is written as
                    // C:\\a; a null value is written as an empty string.
                    foreach (var item in items)
                        configFile.WriteLine("\t\"" + item.Key + "\": \"" + (item.Value ?? "").Replace("\\", "\\\\").Replace("\"", "\\\"").Replace("\r", "\\r").Replace("\n", "\\n") + "\",");
                    configFile.WriteLine("}");
                }
                // The finally block still runs after this return, so every successful write is
                // validated.
                return;
            }
            catch (UnauthorizedAccessException uex)
            {
                // Access-denied failures are only logged; the backup is not restored on this path.
                CreateDumpFile(uex);
            }
            catch (Exception ex)
            {
                // Any other write failure restores the backup before logging.
                if (File.Exists(Path.Combine(AssemblyPath, "appsettings_cloned.json")))
                    File.Copy(Path.Combine(AssemblyPath, "appsettings_cloned.json"), Path.Combine(AssemblyPath, "appsettings.json"), true);
                CreateDumpFile(ex);
            }
            finally
            {
                try
                {
                    // A trial build checks that the file just written parses, and a failure
                    // restores the backup. The built root is discarded, so the static
                    // configuration is not refreshed here.
                    new ConfigurationBuilder().SetBasePath(AssemblyPath).AddJsonFile("appsettings.json").Build();
                }
                catch (Exception)
                {
                    if (File.Exists(Path.Combine(AssemblyPath, "appsettings_cloned.json")))
                        File.Copy(Path.Combine(AssemblyPath, "appsettings_cloned.json"), Path.Combine(AssemblyPath, "appsettings.json"), true);
                }
                // The backup is removed on every path, and the guard is cleared so later saves can
                // run.
                if (File.Exists(AssemblyPath + "/appsettings_cloned.json"))
                    File.Delete(AssemblyPath + "/appsettings_cloned.json");
                SaveConfigurationRunnin = false;
            }
        }

        /// <summary>
        /// Any failure while writing the report is swallowed, so logging never throws back into the
        /// save.
        /// </summary>
        private static void CreateDumpFile(object exception)
        {
            try
            {
                bool createdMutex = false;
                bool ownsMutex = false;
                // Dumps go to a DumpFiles folder beside the assembly, which is created hidden on
                // first use.
                string appDataDir = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + Path.DirectorySeparatorChar + "DumpFiles";

                if (!Directory.Exists(appDataDir))
                {
                    DirectoryInfo desktopDir = Directory.CreateDirectory(appDataDir);
                    desktopDir.Attributes = FileAttributes.Hidden | FileAttributes.Directory;
                }

                DateTime time = DateTime.Now;
                StreamWriter streamWriter = null;
                Mutex mutex = null;

                StringBuilder stringBuilder = new StringBuilder();
                stringBuilder.AppendLine(string.Format("-------------------------------\t{0:yyyy/MM/dd - HH:mm:ss}\t-------------------------------", time));
                stringBuilder.AppendLine("\tVersion: " + Version.PhiSuiteVersion);
                // Arguments that are not exceptions produce only the header and footer lines.
                if (exception is Exception exc)
                {
                    stringBuilder.AppendLine("\t" + exc.Message);
                    stringBuilder.AppendLine("\t" + exc.StackTrace);
                    stringBuilder.AppendLine("\t" + exc.InnerException?.ToString());
                }

                stringBuilder.AppendLine(string.Format("-------------------------------------------------------------------------------------"));
                stringBuilder.AppendLine("");

                try
                {
                    // The named mutex serializes appends across processes. Requesting initial
                    // ownership gives it immediately to the creator; otherwise WaitOne blocks
                    // until the holder releases it.
                    mutex = new Mutex(true, "DUMP_MUTEX", out createdMutex);
                    if (!createdMutex)
                        mutex.WaitOne();
                    ownsMutex = true;

                    // There is one dump file per day. The writer is opened in append mode.
                    streamWriter = new StreamWriter(Path.Combine(appDataDir, string.Format("SuiteDump_{0:yyyyMMdd}.dump", time)), true);
                    // The writer was opened in append mode on a file named by day, so reports from
                    // the same day share one file.
                    streamWriter.WriteLine(stringBuilder.ToString());
                    streamWriter.Close();
                    streamWriter.Dispose();
                    streamWriter = null;
                }
                catch
                {
                    if (streamWriter != null)
                    {
                        streamWriter.Close();
                        streamWriter.Dispose();
                        streamWriter = null;
                    }
                }
                finally
                {
                    if (mutex != null)
                    {
                        // The mutex is released only after it was acquired, because ReleaseMutex
                        // throws when called by a thread that does not own it.
                        if (ownsMutex)
                            mutex.ReleaseMutex();

                        mutex.Dispose();
                        mutex = null;

                    }
                }
            }
            catch { }
        }
    }
}
