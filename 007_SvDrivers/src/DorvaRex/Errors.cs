/*
 * Maps each Error code, cast to int, to the message text for that code. The static constructor
 * builds the table once, so it is filled before TableOfErrors is first read.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace DorvaRex;

/// <summary>
/// Error class aka controleerror
/// </summary>
public class Errors
{
    /// <summary>
    /// The field is public and writable, so any caller can add, replace or remove entries. Reading
    /// a code that is missing from the table with the indexer throws KeyNotFoundException.
    /// </summary>
    public static Dictionary<int, string> TableOfErrors;

    static Errors()
    {
        TableOfErrors = new Dictionary<int, string>
        {
            { (int)Error.ERROR_CANT_CONNECT, "Unexpected exception on connect" },
            { (int)Error.ERROR_CANT_DISCONNECT, "Unexpected exception on disconnect" },
            { (int)Error.ERROR_CANT_READ, "Unexpected exception on read" },
            { (int)Error.ERROR_CANT_WRITE, "Unexpected exception on write" },
            { (int)Error.ERROR_SERVER_NOT_AVAILABLE, "No server available" },
            { (int)Error.ERROR_INVALID_PARAMETER, "Invalid parameter" },
            { (int)Error.ERROR_PARAMETER_NOT_IN_RANGE, "The Port must be between 1 and 65535" },
            { (int)Error.ERROR_DRIVER_NOT_INIT, "Driver did not initialize correctly" },
            { (int)Error.ERROR_ACCESS_DENIED, "Access denied, this item isn't writable" },
            { (int)Error.ERROR_UNKNOWN, "Could not find the specified device" },
            {(int)Error.ERROR_XML_PARSE, "Could not write because there was an error at parsing the xml"},
            {(int)Error.ERROR_PRIORITY, "Write Priority needs a value between 0 and 16"}
        };
    }
}
