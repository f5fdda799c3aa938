/*
 * Reports the path style and the operating system the code runs on. When runtime configuration
 * says the program is in runtime mode, a caller flagged as client gets its answer from
 * HelpersServiceClients, and any other caller gets it from the local RuntimeInformation. Outside
 * runtime mode the methods return fixed defaults and consult neither source.
 */
using System;
using System.Runtime.InteropServices;
using ConfigSuite;
using Kernel.Clients;
using Kernel.Helpers;

namespace Kernel.Helpers
{
    public class CrossPlataformHelper
    {
        public static bool IsUnixTypeOSPath(string strGivenPath)
        {
            var ret = false;
            // Any forward slash counts, so a mixed path like "C:/dir" is treated as Unix style;
            // the path must not be null.
            if (strGivenPath.Contains("/"))
            {
                ret = true;
            }

            return ret;
        }

        public static string GetRuntimeOperationalSystem(bool IsClient)
        {
            if (RuntimeConfiguration.Program.IsRuntime)
            {
                if (IsClient)
                {
                    return HelpersServiceClients.GetRuntimeOperationalSystem();
                }

                return RuntimeInformation.RuntimeIdentifier;
            }

            // Outside runtime mode the result is an empty string.
            return "";
        }

        public static bool IsRuntimeWindows(bool IsClient)
        {
            if (!RuntimeConfiguration.Program.IsRuntime)
            {
                // Outside runtime mode, this method and IsRuntimeLinux both return true.
                return true;
            }

            if (IsClient)
            {
                return HelpersServiceClients.IsRuntimeWindows();
            }

            return RuntimeInformation.IsOSPlatform(OSPlatform.Windows);
        }

        public static bool IsRuntimeLinux(bool IsClient)
        {
            if (!RuntimeConfiguration.Program.IsRuntime)
            {
                return true;
            }

            if (IsClient)
            {
                return HelpersServiceClients.IsRuntimeLinux();
            }

            return RuntimeInformation.IsOSPlatform(OSPlatform.Linux);
        }
    }
}
