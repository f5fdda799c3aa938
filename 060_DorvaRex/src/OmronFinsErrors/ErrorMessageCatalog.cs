/*
 * Maps numeric driver error codes to English message text through a single static dictionary keyed
 * by int. Codes fall into groups: 1 to 14 for configuration, I/O, address and unexpected-exception
 * errors, 21 to 24 for disconnection and timeouts, and 33 to 36 for overflow and bit-position
 * errors.
 */
using System.Collections.Generic;

namespace OmronFinsErrors
{
    /// <summary>
    /// Being internal, the catalog is only reachable from code in the same assembly.
    /// </summary>
    internal class ErrorMessageCatalog
    {
        /// <summary>
        /// Keys have gaps, so looking up an unlisted code such as 15 with the indexer throws
        /// KeyNotFoundException, while TryGetValue returns false instead.
        /// </summary>
        public static Dictionary<int, string> ErrorMessages = new Dictionary<int, string>() {
        { 1, "Invalid configuration parameter(s)"},
        { 2, "Driver did not initialize correctly"},
        { 3, "Invalid I/O param for read"},
        { 4, "Invalid address param for read"},
        { 5, "Invalid I/O param for write"},
        { 6, "Invalid address param for write or it is a type conversion error (tag doesn't not respect the selected I/O of Omron-FINS)"},
        { 7, "You can not read in this I/O, this I/O was not implemente or no exist"},
        { 8, "You can not write in this I/O(memory area)" },
        { 9, "You can not write in this address of AR(Auxiliary), only 448 at 959" },
        { 10, "Unexpected exception on connect" },
        { 11, "Unexpected exception on read" },
        { 12, "Unexpected exception on write" },
        { 13, "Unexpected exception on disconnection" },
        { 14, "Unexpected exception, connection type isn't exist or isn't implemented" },
        { 21, "The server is disconnected, so it can't write" },
        { 22, "The server is disconnected, so it can't read" },
        { 23, "Timeout at Read" },
        { 24, "Timeout at Write" },
        { 33, "Overflow range of type chosen to read" },
        { 34, "Overflow range of type chosen to write" },
        { 35, "Invalid bit address position param for read" },
        { 36, "Invalid bit address position param for write" }
        };
    }
}
