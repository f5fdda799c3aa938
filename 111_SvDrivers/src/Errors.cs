/*
 * Maps numeric error codes to fixed messages in one shared static dictionary.
 */
using System.Collections.Generic;

namespace SvDrivers
{
    public class Errors
    {
        /// <summary>
        /// Looking up an unlisted code such as 6 with the indexer throws KeyNotFoundException,
        /// while TryGetValue returns false; the field is not readonly, so the table itself can be
        /// replaced.
        /// </summary>
        public static Dictionary<int, string> TableOfErrors = new Dictionary<int, string>()
        {
            { 1, "Unexpected exception on connect" },
            { 2, "Unexpected exception on disconnect" },
            { 3, "Unexpected exception on read" },
            { 4, "Unexpected exception on write" },
            { 5, "Unexpected exception on send trap" },
            { 11, "Invalid parameter" },
            { 12, "The IP/HOST cannot be null or empty" },
            { 13, "All the ports must be between 1 and 65535" },
            { 14, "Driver did not initialize correctly" },
            { 21, "Oid cannot be null or empty" },
            { 22, "Invalid value to trap type" },
        };
    }
}
