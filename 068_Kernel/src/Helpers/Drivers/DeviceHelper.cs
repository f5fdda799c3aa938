/*
 * Picks the first free device folder name for a new channel. The server type selects a root
 * folder; driver channels use a subfolder named by the driver type. Numbered names are then tried
 * in order until one has no existing directory.
 */
using System.IO;
using static System.Collections.Specialized.BitVector32;
using System.Buffers;
using ConfigSuite.Internationalization;


namespace Kernel.Helpers.Drivers
{
    /// <summary>
    /// Classe helper per facilitare l'implementazione dei driver.
    /// </summary>
    public abstract class DeviceHelper
    {
        #region public methods

        /// <summary>
        /// Calcola il nome del canale successivo nella lista (
        /// </summary>
        /// <param name="serverType"></param>
        /// <param name="driverType"></param>
        /// <returns><see cref="string.Empty"/> se non è disponibile alcun nome libero</returns>
        public static string GetNextChannelName(ServerType serverType, string driverType)
        {
            string deviceName;
            string result = "";
            string path = "";

            // Database, OpcUA and OpcDA map to fixed roots; Driver and any other value fall to the
            // driver path combined with driverType.
            switch (serverType)
            {
                case ServerType.Database:
                    path = Paths.DatabasePath;
                    break;
                case ServerType.OpcUA:
                    path = Paths.OPCUAClientPath;
                    break;
                case ServerType.OpcDA:
                    path = Paths.OPCDAClientPath;
                    break;
                case ServerType.Driver:
                default:
                    path = Path.Combine(Paths.DriverPath, driverType);
                    break;
            }


            // Tries suffixes 1 to 9999 only; if all of them exist, result keeps its initial empty
            // string.
            int i = 1;
            while (i < 10000)
            {
                // The name is the localized device label followed by the number: if folders with
                // suffixes 1 and 2 exist, the loop returns the label with 3.
                deviceName = StringTable.StudioTreeView_Device + i.ToString();

                if (Directory.Exists(Path.Combine(path, deviceName)))
                {
                    i++;
                    continue;
                }

                result = deviceName;
                break;
            }

            return result;
        }

        #endregion
    }
}
