using System.Collections.Generic;
using System.Linq;

namespace SvDrivers
{
    /// <summary>
    /// Maps driver error codes to messages. Code 21 is also the status value DriverItem uses for an
    /// unknown read error.
    /// </summary>
    public class Errors
    {
        /// <summary>
        /// Errors that can occur inside the driver
        /// </summary>
        /// <remarks>
        /// If unexpected exception come up, add in the documentation and increment in the list of errors.
        /// </remarks>
        public static Dictionary<int, string> TableOfErrors;

        /// <summary>
        /// Codes the runtime sets as item Status by name (keys of TableOfErrors).
        /// </summary>
        public enum Code
        {
            ConnError = 3
        }

        /// <summary>
        /// Runs once, before the first access to Errors, so the table is always filled before any
        /// lookup.
        /// </summary>
        static Errors()
        {
            // Codes must stay unique. The initializer calls Add, so a repeated key throws on first
            // use of the class.
            TableOfErrors = new Dictionary<int, string>()
            {
                {1, @"Unexpected exception on connect"},
                {2, @"Unexpected exception on disconnect"},
                {3, @"Unexpected exception on read"},
                {4, @"Unexpected exception on write"},
                {5, @"It wasn't possible to read the item from the document because it wasn't initialized correctly"},
                {6, @"Invalid value to write"},
                {11, @"Invalid parameters"},
                {12, @"The Address/HOST cannot be null or empty"},
                {21, "A null value in read was return from plc/api"}
            };
        }
    }

}
