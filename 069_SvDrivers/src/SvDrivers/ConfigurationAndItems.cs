/*
 * Holds plain data objects for a driver: connection settings in Configuration, per-point
 * read/write data in DriverItem, and a static table in Errors that maps integer error codes to
 * English messages.
 */
using System;
using System.Collections.Generic;
using System.Net.Sockets;
using System.Threading;
using Microsoft.Win32;

namespace SvDrivers
{
    /// <summary>
    /// All settings start as null or zero because nothing is set in a constructor.
    /// </summary>
    public class Configuration
    {
        string _Type;
        string _Ip;
        int _Port;
        int _Timeout;
        public string Type { get => _Type; set { _Type = value; } }
        public string Ip { get => _Ip; set { _Ip = value; } }
        public int Port { get => _Port; set { _Port = value; } }
        public int Timeout { get => _Timeout; set { _Timeout = value; } }
        // MC frame of the MELSEC driver (103): "MC1E", "MC3E" or "MC4E".
        public string Frame { get; set; }
    }

    /// <summary>
    /// Each instance describes one point by I/O name, address, data type and element count.
    /// </summary>
    public class DriverItem
    {
        string _Io;
        string _Address;
        string _Type;
        ushort _Length;
        /// <summary>
        /// This list has no initializer, so it stays null until a list is assigned.
        /// </summary>
        List<object> _Values;
        int _Status;
        public string IoName { get => _Io; set { _Io = value; } }
        public string Address { get => _Address; set { _Address = value; } }
        public string Type { get => _Type; set { _Type = value; } }
        /// <summary>
        /// As a ushort, the count ranges from 0 to 65535.
        /// </summary>
        public ushort Length { get => _Length; set { _Length = value; } }
        public List<object> Values { get => _Values; set { _Values = value; } }
        public int Status { get => _Status; set { _Status = value; } }

    }

    public class Errors
    {
        /// <summary>
        /// The codes are not contiguous (9, 12 and 16 to 20 have no entry), so reading one of those
        /// through the indexer throws KeyNotFoundException, while TryGetValue returns false. The
        /// one static instance is shared by all code in the process.
        /// </summary>
        public static Dictionary<int, string> TableOfErrors = new Dictionary<int, string>
    {
        { 1, "Invalid configuration parameter(s)" },
        { 2, "Driver did not initialize correctly" },
        { 3, "Invalid I/O param for read" },
        { 4, "Invalid address param for read" },
        { 5, "Invalid I/O param for write" },
        { 6, "Invalid address param for write" },
        { 7, "You can not read, no implemented or no exist this I/O" },
        { 8, "You can not write in this I/O" },
        { 10, "Unexpected exception on connect" },
        { 11, "Unexpected exception on disconnection" },
        { 13, "Unexpected exception on read" },
        { 14, "Unexpected exception on write" },
        { 15, "Unexpected exception, connection type isn't exist or isn't implemented" },
        { 21, "The server is disconnected, so it can't write" },
        { 22, "The server is disconnected, so it can't read" },
        { 23, "Timeout at Read" },
        { 24, "Timeout at Write" }
    };
    }
}
