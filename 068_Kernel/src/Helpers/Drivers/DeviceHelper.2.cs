/*
 * Finds the first unused channel folder name for a server type by appending a counter to a
 * localized device label and checking the file system for a matching directory.
 */
using ConfigSuite.Internationalization;

using System;
using System.IO;

namespace Kernel.Helpers.Drivers
{
    public abstract class DeviceHelper
    {
        public static string GetNextChannelName(ServerType serverType, string driverType)
        {
            string serverName = string.Empty;
            int count = 1;
            string channelName = String.Empty;
            string path = String.Empty;

            switch (serverType)
            {
                case ServerType.Driver:
                default:
                    // Driver and any unlisted server type look in a subfolder named by driverType
                    // inside the driver path.
                    path = Path.Combine(Paths.DriverPath, driverType);
                    break;
                case ServerType.OpcDA:
                    path = Paths.OPCDAClientPath;
                    break;
                case ServerType.Database:
                    path = Paths.DatabasePath;
                    break;
                case ServerType.OpcUA:
                    path = Paths.OPCUAClientPath;
                    break;
            }

            // Counts run from 1 to 9999. If folders for 1 and 2 exist, the label followed by 3 is
            // returned, and if all are taken the result stays empty.
            while (count < 10000)
            {
                channelName = StringTable.StudioTreeView_Device + count.ToString();
                if (!Directory.Exists(Path.Combine(path, channelName)))
                {
                    serverName = channelName;
                    break;
                }
                count = count + 1;
            }

            return serverName;
        }
    }
}
