/*
 * Keeps application settings in an appsettings.json file next to the executing assembly and loads
 * them through Microsoft.Extensions.Configuration into one static root shared by every caller. On
 * first use, a missing or unparsable file is rebuilt from a fixed set of defaults, overlaid with
 * values from the newest per-user XML settings file under local application data. Reads fall back
 * to those defaults, while writes change the in-memory root and then rewrite the whole JSON file
 * from all of its keys. Each rewrite makes a backup, writes the file, re-parses it and restores
 * the backup when writing or parsing fails. Failures are appended to a daily dump file under a
 * named mutex.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Xml;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.Configuration.Json;
using System.IO;
using System.Reflection;
using System.Threading;

namespace ConfigSuite.Configuration
{
    public class Config
    {
        /// <summary>
        /// Stays null until a build in InitializeConfiguration succeeds, which is why
        /// GetConfigurationValue and SetConfigurationValue check it before each access.
        /// </summary>
        static IConfigurationRoot configuration;                
        /// <summary>
        /// An empty value means the directory has not been resolved yet; it is filled once from the
        /// assembly location and then reused by every file operation.
        /// </summary>
        static String baseDirectory = "";
        /// <summary>
        /// While true, nested or repeated WriteSettings calls return at once without writing, so
        /// the restore and parse steps cannot re-enter themselves.
        /// </summary>
        private static bool isWriting = false;

        private static IConfigurationRoot ConfigurationRoot
        {
            get { return configuration; }
            set { configuration = value; }
        }

        /// <summary>
        /// Has three paths: the normal build, a rebuild after a FormatException from invalid JSON
        /// that returns with the root left null if it fails again, and a delete-and-rebuild after
        /// any other exception whose own failure propagates to the caller.
        /// </summary>
        public static void InitializeConfiguration() {
            try
            {
                if (String.IsNullOrEmpty(baseDirectory)) baseDirectory = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
                // AddJsonFile is not marked optional, so a missing file would throw; the file is
                // created first to avoid that.
                if (!File.Exists(baseDirectory + @"/appsettings.json")) ImportUserSettings();
                configuration = new ConfigurationBuilder()
                .SetBasePath(baseDirectory)
                .AddJsonFile("appsettings.json")
                .Build();

            } catch (System.FormatException)
            {
                try
                {
                    ImportUserSettings();

                    configuration = new ConfigurationBuilder()
                    .SetBasePath(baseDirectory)
                    .AddJsonFile("appsettings.json")
                    .Build();
                }
                catch (Exception) { return; }
            } catch (Exception)
            {
                // Removes the file that failed to load, so the rebuild below starts from
                // regenerated content.
                if (File.Exists(baseDirectory + @"/appsettings.json")) File.Delete(baseDirectory + @"/appsettings.json");
                ImportUserSettings();

                configuration = new ConfigurationBuilder()
                .SetBasePath(baseDirectory)
                .AddJsonFile("appsettings.json")
                .Build();
            }            
        }

        /// <summary>
        /// Produces a full settings file: the defaults, overlaid with the newest user.config if one
        /// exists. When the settings folder is absent, only the defaults are written.
        /// </summary>
        private static void ImportUserSettings() {
            string appSettingsDir = System.Environment.GetFolderPath(System.Environment.SpecialFolder.LocalApplicationData) + @"\Quamelin";
            if (!Directory.Exists(appSettingsDir))
            {
                WriteSettings(GetDefaultSettings());
                return;
            }

            String latestDir = null;
            DateTime lastAccess = new DateTime();
            var dirs = Directory.GetDirectories(appSettingsDir, "Suite.exe_Url*");
            // Keeps the matching folder with the latest LastAccessTime. The start value is the
            // default DateTime, so any real timestamp wins, and on a tie the folder found first is
            // kept.
            foreach (var dir in dirs) //Look for folder with latest configuration file
            {
                var dirInfo = new DirectoryInfo(dir);
                if (dirInfo.LastAccessTime > lastAccess)
                {
                    lastAccess = dirInfo.LastAccessTime;
                    latestDir = dir;
                }
            }

            Dictionary<string, string> dict = GetDefaultSettings();

            if (latestDir != null)
            {
                String configfile = latestDir + @"\1.0.0.0\user.config";
                if (File.Exists(configfile))
                {
                    //Read configuration file
                    XmlDocument doc = new XmlDocument();
                    doc.Load(configfile);
                    XmlNodeList custlist = doc.GetElementsByTagName("setting");

                    // Each setting element gives its first attribute as the key and its first
                    // child's text as the value, so one named TimeFormat with child text 24H
                    // replaces 12H. Elements without attributes or children are skipped.
                    foreach (XmlNode node in custlist)
                    {
                        if (node.Attributes.Count > 0)
                        {
                            if (node.Attributes[0].Value != null)
                            {
                                if (node.FirstChild != null)
                                {
                                    if (dict.ContainsKey(node.Attributes[0].Value))
                                    {
                                        dict[node.Attributes[0].Value] = node.FirstChild.InnerText;
                                    } else
                                    {
                                        dict.Add(node.Attributes[0].Value, node.FirstChild.InnerText);
                                    }
                                }

                            }
                        }
                    }
                }
            }

            WriteSettings(dict);
        }

        /// <summary>
        /// Returns a new dictionary on each call, so callers can change it freely.
        /// </summary>
        private static Dictionary<String, String> GetDefaultSettings() {
            return new Dictionary<String, String>
            {
                 { "TimeFormat", "12H" },
                 { "SplashPos", "0,0" },
                 { "SkinValue", "0" },
                 { "Separator", @"/" },
                 { "RecentItems", "" },
                 { "LastProjectDirOpened", "" },
                 { "LastProject", "" },
                 { "LastDownloadedDemo", "" },
                 { "DateFormat", "MM DD YYYY" },
                 { "LicenseType", "Softkey" }
            };
        }

        /// <summary>
        /// Looks in the loaded root first, then in the defaults, and otherwise returns null. For
        /// example, DateFormat missing from the file yields MM DD YYYY, while a key found in
        /// neither yields null.
        /// </summary>
        public static string GetConfigurationValue(string key)
        {
            string value = null;

            if (ConfigurationRoot == null)
                InitializeConfiguration();

            if (ConfigurationRoot != null)
                value = ConfigurationRoot[key];

            if (value != null)
                return value;

            Dictionary<String, String> dict = GetDefaultSettings();
            if (dict.ContainsKey(key)) { return dict[key]; } else return value;
        }

        /// <summary>
        /// Returns silently if initialization left no root, and any exception during the update or
        /// write is swallowed.
        /// </summary>
        public static void SetConfigurationValue(string key, string value)
        {
            if (ConfigurationRoot == null)
                InitializeConfiguration();

            if (ConfigurationRoot == null)
                return;

            try
            {
                ConfigurationRoot[key] = value;

                // Snapshots every key the root holds after the change, so the rewritten file
                // carries all current values, not just this one.
                var dict = ConfigurationRoot.AsEnumerable().ToList();
                Dictionary<string, string> dict2 = new Dictionary<String, String>();
                foreach (var v in dict)
                {
                    dict2.Add(v.Key, v.Value);
                }
                WriteSettings(dict2);
            }                         
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// The order is: back up to appsettings_cloned.json, write the file, then in finally
        /// re-parse, restore the backup if parsing fails, delete the backup and clear the flag.
        /// </summary>
        private static void WriteSettings(Dictionary<string, string> dict)
        {
            if (isWriting) return;
            isWriting = true;

            try
            {
                // A backup exists only if the file already existed, so the first creation has
                // nothing to restore.
                if (File.Exists(Path.Combine(baseDirectory, "appsettings.json")))
                    File.Copy(Path.Combine(baseDirectory, "appsettings.json"), Path.Combine(baseDirectory, "appsettings_cloned.json"), true);     

                // Opens in overwrite mode, so the file is replaced entirely by the dictionary
                // contents, with null values written as empty strings.
                using (StreamWriter writer = new StreamWriter(Path.Combine(baseDirectory, "appsettings.json")))
                {
                    writer.WriteLine("{");
                    foreach (var elem in dict)
                    {
                        // Backslashes, quotes, tabs and line breaks are escaped, so C:\Data is written as "C:\\Data". Every
                        // entry ends with a comma, the last one included, which the JSON
                        // configuration provider accepts.
                        writer.WriteLine("\t\"" + elem.Key + "\": \"" + (elem.Value ?? "").Replace("\\", "\\\\").Replace("\"", "\\\"").Replace("\r", "\\r").Replace("\n", "\\n").Replace("\t", "\\t") + "\",");
                    }
                    writer.WriteLine("}");
                }
            } catch (UnauthorizedAccessException e)
            {
                // Access errors are only logged; the backup is not copied back here, though the
                // parse check in finally still runs.
                WriteDump(e);
            } catch (Exception e)
            {
                // For any other failure, the backup is restored before logging, so a partly
                // written file does not remain.
                if (File.Exists(Path.Combine(baseDirectory, "appsettings_cloned.json")))
                    File.Copy(Path.Combine(baseDirectory, "appsettings_cloned.json"), Path.Combine(baseDirectory, "appsettings.json"), true);
                WriteDump(e);
            }
            finally
            {
                try
                {
                    // Built only to test that the new file parses. The result is discarded, and
                    // the static root is not replaced.
                    new ConfigurationBuilder()
                    .SetBasePath(baseDirectory)
                    .AddJsonFile("appsettings.json")
                    .Build();
                }
                catch (System.Exception)
                {
                    if (File.Exists(Path.Combine(baseDirectory, "appsettings_cloned.json")))
                        File.Copy(Path.Combine(baseDirectory, "appsettings_cloned.json"), Path.Combine(baseDirectory, "appsettings.json"), true);
                }



                // The backup is removed on every path, so it exists only for the duration of a
                // write.
                if (File.Exists(baseDirectory + @"/appsettings_cloned.json"))
                    File.Delete(baseDirectory + @"/appsettings_cloned.json");
                isWriting = false;
            }
        }

        /// <summary>
        /// Appends one exception record to a daily file in a hidden DumpFiles folder beside the
        /// assembly. If the folder cannot be created, it gives up without logging.
        /// </summary>
        private static void WriteDump(Exception e)
        {
            string dumpDirectory = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + Path.DirectorySeparatorChar + "DumpFiles";
            DateTime now = DateTime.Now;

            if (!Directory.Exists(dumpDirectory))
            {
                try
                {
                    Directory.CreateDirectory(dumpDirectory).Attributes = FileAttributes.Hidden | FileAttributes.Directory;
                } catch
                {
                    return;
                }
            }

            Mutex mutex = null;
            StreamWriter dumpfile = null;
            bool ownsMutex = false;
            try
            {
                bool createdNew = false;
                // The named mutex serializes appends across processes. When it is created new with
                // initial ownership, the caller already holds it; otherwise WaitOne acquires it.
                // ownsMutex is set only after acquisition, so finally releases only a mutex
                // actually held.
                mutex = new Mutex(true, "DUMP_MUTEX",out createdNew);
                if (!createdNew) mutex.WaitOne();
                ownsMutex = true;

                // Uses one file per calendar day, named from the current date in yyyyMMdd form,
                // and opens it for appending.
                dumpfile = new StreamWriter(Path.Combine(dumpDirectory, $"SuiteDump_{now:yyyyMMdd}.dump"), true);

                StringBuilder error = new StringBuilder();
                // Each record holds a timestamped header, the version, the inner exception if any,
                // the message, the stack trace, a footer line and a blank separator line.
                error.AppendLine(string.Format("-------------------------------\t{0:yyyy/MM/dd - HH:mm:ss}\t-------------------------------", now));
                error.AppendLine("\tVersion: " + Version.PhiSuiteVersion);
                error.AppendLine("\t" + (e.InnerException == null ? "" : e.InnerException.ToString()));
                error.AppendLine("\t" + e.Message);
                error.AppendLine("\t" + e.StackTrace);
                error.AppendLine("-------------------------------------------------------------------------------------");
                error.AppendLine(string.Empty);

                dumpfile.WriteLine(error.ToString());
                dumpfile.Close();
                dumpfile.Dispose();
                dumpfile = null;
            }
            catch
            {
                // Any logging failure only closes the file; nothing is rethrown, so writing a dump
                // never raises to the caller.
                if (dumpfile != null)
                {
                    dumpfile.Close();
                    dumpfile.Dispose();
                    dumpfile = null;
                }
            }
            finally
            {
                if (mutex != null)
                {
                    if (ownsMutex) mutex.ReleaseMutex();
                    mutex.Dispose();
                    mutex = null;
                }
            }
        }
    }
}
