using System;
using System.Runtime.InteropServices;
using Microsoft.Win32;
using ConfigSuite;

namespace Kernel.Helpers
{
    public class CrossPlataformHelper
    {
        public CrossPlataformHelper() : base()
        {
            // End of the method
        }

        /// <summary>
        /// Any forward slash marks the path as Unix-style, so a Windows path with mixed separators
        /// also returns true; a null path throws.
        /// </summary>
        public static bool IsUnixTypeOSPath(string strGivenPath)
        {
            if (strGivenPath.Contains('/')) return true;
            // End of the if
            
            return false;
        }

        /// <summary>
        /// This method is responsible for retain the Linux or Windows status
        /// </summary>  
        public static string GetRuntimeOperationalSystem(bool IsClient)
        {
            // Outside the runtime the OS is reported as an empty string rather than queried.
            if ( !ConfigSuite.RuntimeConfiguration.Program.IsRuntime ) return "";
            // End of the if
            
            if ( IsClient == true ) return Kernel.Clients.HelpersServiceClients.GetRuntimeOperationalSystem();
            // End of the if
                
            return RuntimeInformation.RuntimeIdentifier;
        }

        public static bool IsRuntimeWindows(bool IsClient)
        {
            // Outside the runtime this reports Windows, and IsRuntimeLinux also reports Linux, so
            // both can be true at once.
            if ( !ConfigSuite.RuntimeConfiguration.Program.IsRuntime )
            {
                return true;
            } // End of the if
            
            // A client asks the remote helper service, since the local OS may differ from the
            // service's.
            if ( IsClient == true ) return Kernel.Clients.HelpersServiceClients.IsRuntimeWindows();
            // End of the if
            
            return RuntimeInformation.IsOSPlatform(OSPlatform.Windows);
        }
        
        public static bool IsRuntimeLinux(bool IsClient)
        {
            // Same rule as IsRuntimeWindows: outside the runtime the answer is always true.
            switch (!ConfigSuite.RuntimeConfiguration.Program.IsRuntime)
            {
                case true:
                    return true;
                default: break;
            }
            
            if ( IsClient == true ) return Kernel.Clients.HelpersServiceClients.IsRuntimeLinux();
            // End of the if
            
            return RuntimeInformation.IsOSPlatform(OSPlatform.Linux);
        }
        
        
        /// <summary>
        /// Nothing shown here ever assigns this field, so GetInstance returns null unless it is set
        /// elsewhere.
        /// </summary>
        internal static CrossPlataformHelper instance;
        internal static bool IsInstanceNull()
        {
            return instance == null;
        }

        internal static CrossPlataformHelper GetInstance()
        {
            return instance;
        }
    } // End of CrossPlataformHelper
}
