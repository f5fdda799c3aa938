/*
 * Holds three redundancy settings (port, logger path, projects path) that ReadConfigFile can
 * override from a RedundancyConfig.json file next to the executing assembly. Each property falls
 * back to Kernel.Helpers.RedundancyHelper when no usable override is set. ReadConfigFile must run
 * before the properties are read for file values to take effect.
 */
using System;
using System.Reflection;
using System.IO;
using Newtonsoft.Json.Linq;

namespace SharedRunTimeLibrary.Helpers
{
    public class RedundancyConfigHelper
    {
        /// <summary>
        /// Starts at 9002, so the Kernel fallback in Port is reached only when the config file sets
        /// Port to 0.
        /// </summary>
        private static int _port = 9002;

        public static int Port
        {
            get
            {
                // Example: a file value of "0" leaves _port at 0, so this parses the Kernel port
                // string and caches it in _port for later reads.
                if (_port == default(int))
                    _port = int.Parse(Kernel.Helpers.RedundancyHelper.RedundancyPort);
                return _port;
            }
        }

        private static string redundancyLoggerPath = "";
        public static string RedundancyLoggerPath
        {
            get
            {
                // An empty value, including an empty string from the file, returns the Kernel path
                // on every read without caching it.
                if (string.IsNullOrEmpty(redundancyLoggerPath))
                    return Kernel.Helpers.RedundancyHelper.RedundancyLoggerPath;
                return redundancyLoggerPath;
            }
        }

        private static string redundancyProjectsPath = "";
        public static string RedundancyProjectsPath
        {
            get
            {
                if (string.IsNullOrEmpty(redundancyProjectsPath))
                    return Kernel.Helpers.RedundancyHelper.RedundancyProjectsPath;
                return redundancyProjectsPath;
            }
        }

        public static void ReadConfigFile()
        {
            // Any failure, such as an unreadable file or invalid JSON, is swallowed by the empty
            // catch, keeping whatever values were already set.
            try
            {
                var assembly = Assembly.GetExecutingAssembly();
                string directoryPath = null;
                if (assembly != null)
                {
                    directoryPath = Path.GetDirectoryName(assembly.Location);
                    if (!string.IsNullOrEmpty(directoryPath))
                    {
                        var filePath = Path.Combine(directoryPath, "RedundancyConfig.json");
                        // A missing file leaves all three settings unchanged.
                        if (File.Exists(filePath))
                        {
                            var jObject = JObject.Parse(File.ReadAllText(filePath));
                            JToken jToken = null;
                            if (jObject != null)
                            {
                                // Keys are matched ignoring case, so "port" or "PORT" also match.
                                jToken = jObject.GetValue("Port", StringComparison.CurrentCultureIgnoreCase);
                                if (jToken != null)
                                {
                                    // TryParse writes 0 into _port on failure, so it is reset to
                                    // 9002; for example "abc" yields 9002, not the Kernel
                                    // fallback.
                                    if (!int.TryParse(jToken.ToString(), out _port))
                                    {
                                        _port = 9002;
                                    }
                                }

                                var loggerpath = jObject.GetValue(@"RedundancyLoggerPath", StringComparison.CurrentCultureIgnoreCase);
                                if (loggerpath != null)
                                {
                                    redundancyLoggerPath = loggerpath.ToString();
                                }

                                var projectsPath = jObject.GetValue(@"RedundancyProjectsPath", StringComparison.CurrentCultureIgnoreCase);
                                if (projectsPath != null)
                                {
                                    redundancyProjectsPath = projectsPath.ToString();
                                }
                            }
                        }
                    }
                }
            }
            catch
            {
            }
        }
    }
}
