/*
 * Holds the redundancy settings. ReadConfigFile loads the port and both paths from
 * RedundancyConfig.json, next to the executing assembly, into static fields, and the properties
 * serve them. A path property falls back to RedundancyHelper when its field is empty.
 * ReadConfigFile must run before the paths are read, or the file's values are not used.
 */
using Kernel.Helpers;
using Newtonsoft.Json.Linq;
using System;
using System.IO;
using System.Reflection;

namespace SharedRunTimeLibrary.Helpers
{
    public class RedundancyConfigHelper
    {
        private static int port = 9002;

        private static bool portFromFile = false;

        private static string loggerPath = "";

        private static string projectsPath = "";

        public static int Port
        {
            get
            {
                // Unless the file gave a port, parses RedundancyHelper.RedundancyPort and stores it in port;
                // Int32.Parse throws on a null or non-numeric string.
                if (!portFromFile)
                {
                    port = Int32.Parse(RedundancyHelper.RedundancyPort);
                }
                return port;
            }
        }

        /// <summary>
        /// An empty path falls back to RedundancyHelper, whether it was never read or was given as
        /// "" in the file.
        /// </summary>
        public static string RedundancyLoggerPath => string.IsNullOrEmpty(loggerPath)? RedundancyHelper.RedundancyLoggerPath: loggerPath;

        public static string RedundancyProjectsPath => string.IsNullOrEmpty(projectsPath)? RedundancyHelper.RedundancyProjectsPath: projectsPath;

        public static void ReadConfigFile()
        {
            Assembly executingAssembly = Assembly.GetExecutingAssembly();
            if (executingAssembly != null)
            {
                string text = Path.GetDirectoryName(executingAssembly.Location);
                if (!string.IsNullOrEmpty(text))
                {
                    string text2 = Path.Combine(text, "RedundancyConfig.json");
                    // If the file is missing, all three fields keep their current values.
                    if (File.Exists(text2))
                    {
                        // If the file is malformed JSON or can't be read, the error is swallowed
                        // and the fields stay unchanged.
                        try
                        {
                            JObject jObject = JObject.Parse(File.ReadAllText(text2));
                            if (jObject != null)
                            {
                                // Keys match case-insensitively, so "port" is also accepted.
                                JToken value = jObject.GetValue("Port", StringComparison.CurrentCultureIgnoreCase);
                                int result;
                                if (value != null)
                                {
                                    // A value that is present but not an integer, such as "abc",
                                    // resets port to 9002.
                                    port = int.TryParse(value.ToString(), out result) ? result : 9002;
                                    portFromFile = true;
                                }
                                JToken value2 = jObject.GetValue("RedundancyProjectsPath", StringComparison.CurrentCultureIgnoreCase);
                                if (value2 != null)
                                {
                                    projectsPath = value2.ToString();
                                }
                                JToken value3 = jObject.GetValue("RedundancyLoggerPath", StringComparison.CurrentCultureIgnoreCase);
                                if (value3 != null)
                                {
                                    loggerPath = value3.ToString();
                                }
                            }
                        }
                        catch
                        {
                        }
                    }
                }
            }
        }
    }
}
