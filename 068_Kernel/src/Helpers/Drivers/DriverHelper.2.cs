using System.Collections.Generic;

namespace Kernel.Helpers.Drivers
{
    /// <summary>
    /// Utility methods for the configuration driver data.
    /// </summary>
    public class DriverHelper
    {
        private static Dictionary<string, int> _plcTypes;
        /// <summary>
        /// Collection of known PLC Types.
        /// </summary>
        public static Dictionary<string, int> PlcTypes
        {
            get
            {
                // Built lazily from a copy of Constants.PlcTypesDic, so additions never alter the
                // constant table.
                if (_plcTypes == null)
                {
                    // Reading PlcTypes before any update gives only the built-in types.
                    _plcTypes = new Dictionary<string, int>(Constants.PlcTypesDic);
                }
                return _plcTypes;
            }
        }

        /// <summary>
        /// Update the collection of known PLC Types.
        /// </summary>
        /// <param name="newValues">New collection of known PLC Types.</param>
        public static void UpdatePlcTypes(Dictionary<string, int> newValues)
        {
            // Add the internal know PLC Types
            _plcTypes = new Dictionary<string, int>(Constants.PlcTypesDic);
            // Append the extra know PLC Types
            if (newValues != null)
            {
                // Each call starts again from the built-in types, so extras from an earlier call
                // are dropped; null simply restores the defaults.
                foreach (var item in newValues)
                {
                    // Add throws on a key already present, including a built-in type name, leaving
                    // the list partly filled.
                    _plcTypes.Add(item.Key, item.Value);
                }
            }
        }
    }
}
