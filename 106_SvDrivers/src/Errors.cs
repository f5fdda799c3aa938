/*
 * Holds the text for each numeric error code of the MQTT driver in one static table, with codes
 * grouped by tens: unexpected exceptions per operation, configuration and connection checks, topic
 * checks, and publish acknowledgement.
 */
using System.Collections.Generic;

namespace SvDrivers
{
    /// <summary>
    /// Texts of the codes Runtime returns and sets as item Status (GetErrorInfo).
    /// </summary>
    public class Errors
    {
        /// <summary>
        /// Keys are sparse, so codes such as 0 or 6 have no entry; 0 is the good status and needs
        /// no text.
        /// </summary>
        public static Dictionary<int, string> TableOfErrors = new Dictionary<int, string>()
        {
            { 1, "Unexpected exception on connect" },
            { 2, "Unexpected exception on disconnect" },
            { 3, "Unexpected exception on read" },
            { 4, "Unexpected exception on write" },
            { 5, "Unexpected exception on message publish received" },
            { 11, "Invalid configuration" },
            { 12, "The IP/HOST cannot be null or empty" },
            { 13, "The port must be between 1 and 65535" },
            { 14, "Driver is not connected" },
            { 21, "Topic cannot be null or empty" },
            { 22, "Topic cannot contain the wildcards '#' or '+'" },
            { 23, "Topic length must be between 1 and 65535" },
            { 31, "Publish not acknowledged by the broker" },
        };
    }
}
