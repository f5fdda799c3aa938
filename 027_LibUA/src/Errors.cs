/*
 * Holds a single shared static table that maps numeric error codes to readable messages.
 */
using System.Collections.Generic;

namespace LibUA
{
    public class Errors
    {
        /// <summary>
        /// Codes 7 through 10 have no entry, so looking them up with the indexer throws
        /// KeyNotFoundException, while TryGetValue returns false.
        /// </summary>
        public static Dictionary<int, string> TableOfErrors = new Dictionary<int, string>()
        {
            {1, "Invalid node id to subscribe"},
            {2, "Invalid node id to read"},
            {3, "Error on subscribe"},
            {4, "It was not possible to create subscription"},
            {5, "Client not connected"},
            {6, "Unexpected error on read"},
            {11, "Error on write"},
            {12, "Invalid node id to write"},
            {13, "Unexpected error on write"}
        };
    }
}
