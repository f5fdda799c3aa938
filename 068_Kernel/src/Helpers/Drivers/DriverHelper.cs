/*
 * Holds a shared map from PLC type name to integer code, built from the defaults in
 * Constants.PlcTypesDic.
 */
using System.Collections.Generic;


namespace Kernel.Helpers.Drivers
{
    /// <summary>
    /// Raccoglitore di moltissimi attributi e metodi di supporto alla comunicazione con i driver.
    /// </summary>
    public class DriverHelper
    {
        static Dictionary<string, int> _plcTypes;
        public static Dictionary<string, int> PlcTypes
        {
            get
            {
                // Built on first read as a copy, so later changes never alter the defaults.
                if (_plcTypes == null)
                {
                    _plcTypes = new Dictionary<string, int>(Constants.PlcTypesDic);
                }
                return _plcTypes;
            }
        }

        public static void UpdatePlcTypes(Dictionary<string, int> newValues)
        {
            // Each update starts again from the defaults, dropping entries added by any earlier
            // update.
            _plcTypes = new Dictionary<string, int>(Constants.PlcTypesDic);

            if (newValues != null)
            {
                foreach (var item in newValues)
                {
                    // Dictionary.Add throws if a key is already a default or repeats.
                    _plcTypes.Add(item.Key, item.Value);
                }
            }
        }



    }
}
