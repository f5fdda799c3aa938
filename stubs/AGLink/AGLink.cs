// Stand-in for the ACCON-AGLink library (AGL4: S7-1200/1500 access over TCP/IP with symbolic addressing): only the
// members the Siemens-TIA driver (032) calls. No S7 traffic: each PLC is an in-memory device per address that keeps its
// tags' symbols and values, so a second connection to the same address sees what the first one wrote. A PLC starts with
// the tags the device file beside this assembly (AGLink.device) gives for its address, one per line
// "address;symbol path;system type[;value]", e.g. "127.0.0.1;PLC_1.Blocks.DB1.Counter;S7_Int;7". A symbol tree is
// reached through handles: every node of a path is a structure (its own type), each tag an item whose type is named by
// its system type. Symbol files (the driver's symbol cache, a TIA project) hold one "symbol path;system type" line per
// tag.
// Unreachable rule: a PLC whose address is not a loopback address (127.0.0.0/8, ::1 or "localhost") never answers
// PLCConnect; calls on a device, connection or handle that is not open return an error code GetErrorMsg explains.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Threading;

namespace Accon.AGLink
{
    public static class AGL4
    {
        private const int ErrorDeviceInUse = -1048570;
        private const int ErrorNoParameters = -1048571;
        private const int ErrorDeviceNotOpen = -1048572;
        private const int ErrorNoAnswer = -1048573;
        private const int ErrorNotConnected = -1048574;
        private const int ErrorInvalidHandle = -1048575;
        private const int ErrorSymbolFile = -1048576;
        private const int ErrorNoSuchTag = -1048577;
        private const int ErrorValueType = -1048578;
        private const int ErrorNoIndex = -1048579;

        private static readonly Dictionary<int, string> errorTexts = new Dictionary<int, string>
        {
            { ErrorDeviceInUse, "The device number is in use" },
            { ErrorNoParameters, "The device has no parameters" },
            { ErrorDeviceNotOpen, "The device is not open" },
            { ErrorNoAnswer, "The PLC does not answer" },
            { ErrorNotConnected, "No connection to the PLC" },
            { ErrorInvalidHandle, "Invalid symbol handle" },
            { ErrorSymbolFile, "The symbol file cannot be read or written" },
            { ErrorNoSuchTag, "The PLC holds no such tag" },
            { ErrorValueType, "The value does not fit the tag's type" },
            { ErrorNoIndex, "The symbol has no array index or dimension" },
        };

        private static readonly ConcurrentDictionary<int, Device> devices = new ConcurrentDictionary<int, Device>();
        private static readonly ConcurrentDictionary<int, Plc> connections = new ConcurrentDictionary<int, Plc>();
        private static readonly ConcurrentDictionary<IntPtr, Node> handles = new ConcurrentDictionary<IntPtr, Node>();
        private static readonly ConcurrentDictionary<SystemType, Node> types = new ConcurrentDictionary<SystemType, Node>();
        private static readonly ConcurrentDictionary<string, Plc> plcs = new ConcurrentDictionary<string, Plc>(StringComparer.OrdinalIgnoreCase);
        private static int lastConnection;
        private static long lastHandle;

        public enum HierarchyType
        {
            ITEM = 0,
            STRUCTURE = 1,
            ARRAY = 2
        }

        public enum SegmentType
        {
            NAME = 1,
            INDEX = 2
        }

        /// <summary>The S7 data types of the tags; structured types are numbers without a name here.</summary>
        public enum SystemType
        {
            S7_Bool = 1,
            S7_Byte,
            S7_Word,
            S7_DWord,
            S7_USInt,
            S7_UInt,
            S7_UDInt,
            S7_ULInt,
            S7_Int,
            S7_DInt,
            S7_LInt,
            S7_Real,
            S7_LReal,
            S7_Date,
            S7_Date_And_Time,
            S7_TDiag_Status
        }

        public enum SystemTypeState
        {
        }

        public enum TypeState
        {
        }

        public enum PermissionType
        {
        }

        public enum ValueType
        {
        }

        public enum ConnTypeEx
        {
            HMI,
            ES,
            Other,
            DL
        }

        public enum PLC_ClassEx
        {
            S7_1500
        }

        /// <summary>Parameters of a TIA device over TCP/IP: one connection.</summary>
        public class S7tcpipTia
        {
            public S7tcpipTia1[] Conn = { new S7tcpipTia1() };
        }

        public class S7tcpipTia1
        {
            public ConnTypeEx ConnTypeEx;
            public string Address;
            public ushort PlcNr;
            public int TimeOut;
            public PLC_ClassEx PLCClassEx;
        }

        private sealed class Device
        {
            internal int Type;
            internal S7tcpipTia Parameters;
            internal bool Open;
        }

        /// <summary>One PLC: its tags by symbol path, with their types and values.</summary>
        private sealed class Plc
        {
            internal readonly Dictionary<string, (SystemType Type, object Value)> Tags = new Dictionary<string, (SystemType, object)>(StringComparer.OrdinalIgnoreCase);
        }

        private sealed class Node
        {
            internal string Name;
            internal string Path;
            internal SystemType Type;
            internal bool IsTag;
            internal Node Parent;
            internal IntPtr Handle;
            internal readonly List<Node> Children = new List<Node>();
        }

        /// <summary>The stand-in has no activation of its own: the key is not looked at and nothing is unlocked.</summary>
        public static int Activate(string key) => 0;

        public static int GetErrorMsg(int errNr, out string errorMsg)
        {
            errorMsg = errNr == 0 ? "No error" : errorTexts.TryGetValue(errNr, out string text) ? text : "Error " + errNr.ToString("x");
            return 0;
        }

        /// <summary>Gives the device number a type; a device number that is open is in use.</summary>
        public static int SetDevType(int devNr, int devType)
        {
            Device device = devices.GetOrAdd(devNr, _ => new Device());
            lock (device)
            {
                if (device.Open)
                    return ErrorDeviceInUse;
                device.Type = devType;
                return 0;
            }
        }

        public static int SetParas<T>(int devNr, int devType, T paras)
        {
            Device device = devices.GetOrAdd(devNr, _ => new Device());
            lock (device)
            {
                device.Type = devType;
                device.Parameters = paras as S7tcpipTia;
                return device.Parameters == null ? ErrorNoParameters : 0;
            }
        }

        public static int OpenDevice(int devNr)
        {
            if (!devices.TryGetValue(devNr, out Device device) || device.Parameters == null)
                return ErrorNoParameters;
            device.Open = true;
            return 0;
        }

        public static int DialUp(int devNr, int timeOut) => IsOpen(devNr) ? 0 : ErrorDeviceNotOpen;

        /// <summary>Connects to the PLC at the device's address; the connection number is returned in connNr.</summary>
        public static int PLCConnect(int devNr, int plcNr, out int connNr, int timeOut)
        {
            connNr = -1;
            if (!IsOpen(devNr))
                return ErrorDeviceNotOpen;
            string address = devices[devNr].Parameters.Conn[0].Address;
            if (!IsLoopback(address))
                return ErrorNoAnswer;
            connNr = Interlocked.Increment(ref lastConnection);
            connections[connNr] = plcs.GetOrAdd(Key(address), LoadPlc);
            return 0;
        }

        /// <summary>The in-memory PLC names itself by its address in place of an order number.</summary>
        public static int ReadMLFBNr(int connNr, out string mlfb, int timeOut)
        {
            mlfb = string.Empty;
            if (!connections.TryGetValue(connNr, out Plc plc))
                return ErrorNotConnected;
            mlfb = "in-memory PLC " + plcs.First(p => p.Value == plc).Key;
            return 0;
        }

        public static int PLCDisconnect(int connNr, int timeOut) => connections.TryRemove(connNr, out _) ? 0 : ErrorNotConnected;

        public static int ExitAdapter(int devNr, int timeOut) => IsOpen(devNr) ? 0 : ErrorDeviceNotOpen;

        public static int CloseDevice(int devNr)
        {
            if (!IsOpen(devNr))
                return ErrorDeviceNotOpen;
            devices[devNr].Open = false;
            return 0;
        }

        /// <summary>The symbol tree of the PLC's tags.</summary>
        public static int Symbolic_LoadAGLinkSymbolsFromPLC(int connNr, ref IntPtr handle)
        {
            if (!connections.TryGetValue(connNr, out Plc plc))
                return ErrorNotConnected;
            lock (plc)
                handle = NewTree(plc.Tags.Select(t => (t.Key, t.Value.Type))).Handle;
            return 0;
        }

        /// <summary>A TIA project is read as a symbol file.</summary>
        public static int Symbolic_LoadTIAProjectSymbols(string path, ref IntPtr handle) => Symbolic_LoadAGLinkSymbolsFromFile(path, ref handle);

        public static int Symbolic_LoadAGLinkSymbolsFromFile(string path, ref IntPtr handle)
        {
            try
            {
                var tags = new List<(string, SystemType)>();
                foreach (string line in File.ReadAllLines(path))
                {
                    string[] fields = line.Split(';');
                    if (fields.Length >= 2 && Enum.TryParse(fields[1].Trim(), out SystemType type))
                        tags.Add((fields[0].Trim(), type));
                }
                handle = NewTree(tags).Handle;
                return 0;
            }
            catch (Exception ex) when (ex is IOException || ex is UnauthorizedAccessException || ex is ArgumentException)
            {
                return ErrorSymbolFile;
            }
        }

        public static int Symbolic_SaveAGLinkSymbolsToFile(IntPtr handle, string path)
        {
            if (!handles.TryGetValue(handle, out Node root))
                return ErrorInvalidHandle;
            try
            {
                File.WriteAllLines(path, Tags(root).Select(n => n.Path + ";" + n.Type));
                return 0;
            }
            catch (Exception ex) when (ex is IOException || ex is UnauthorizedAccessException || ex is ArgumentException)
            {
                return ErrorSymbolFile;
            }
        }

        /// <summary>Frees a handle and the nodes below it.</summary>
        public static int Symbolic_FreeHandle(IntPtr handle)
        {
            if (!handles.TryRemove(handle, out Node node))
                return ErrorInvalidHandle;
            foreach (Node child in node.Children)
                Symbolic_FreeHandle(child.Handle);
            return 0;
        }

        public static int Symbolic_GetName(IntPtr handle, ref string name)
        {
            if (!handles.TryGetValue(handle, out Node node))
                return ErrorInvalidHandle;
            name = node.Name;
            return 0;
        }

        /// <summary>A name that is not a plain identifier is put in double quotes (quotes in it doubled).</summary>
        public static int Symbolic_EscapeString(string name, ref string escaped, int maxChars, ref int length)
        {
            string text = name ?? string.Empty;
            if (text.Any(c => !char.IsLetterOrDigit(c) && c != '_'))
                text = "\"" + text.Replace("\"", "\"\"") + "\"";
            if (text.Length >= maxChars)
                return ErrorInvalidHandle;
            escaped = text;
            length = text.Length;
            return 0;
        }

        public static int Symbolic_GetChildCount(IntPtr handle, ref int count)
        {
            if (!handles.TryGetValue(handle, out Node node))
                return ErrorInvalidHandle;
            count = node.Children.Count;
            return 0;
        }

        public static int Symbolic_GetChild(IntPtr handle, int index, ref IntPtr child)
        {
            if (!handles.TryGetValue(handle, out Node node) || index < 0 || index >= node.Children.Count)
                return ErrorInvalidHandle;
            child = node.Children[index].Handle;
            return 0;
        }

        public static int Symbolic_GetHierarchyType(IntPtr handle, ref HierarchyType type)
        {
            if (!handles.TryGetValue(handle, out Node node))
                return ErrorInvalidHandle;
            type = node.IsTag ? HierarchyType.ITEM : HierarchyType.STRUCTURE;
            return 0;
        }

        public static int Symbolic_GetSystemType(IntPtr handle, ref SystemType type)
        {
            if (!handles.TryGetValue(handle, out Node node))
                return ErrorInvalidHandle;
            type = node.Type;
            return 0;
        }

        /// <summary>The system type of the structure the node is in.</summary>
        public static int Symbolic_GetSystemScope(IntPtr handle, ref SystemType scope)
        {
            if (!handles.TryGetValue(handle, out Node node))
                return ErrorInvalidHandle;
            scope = node.Parent?.Type ?? default;
            return 0;
        }

        /// <summary>A tag's type is a node named by its system type (S7_Int); a structure is its own type.</summary>
        public static int Symbolic_GetType(IntPtr handle, ref IntPtr type)
        {
            if (!handles.TryGetValue(handle, out Node node))
                return ErrorInvalidHandle;
            type = node.IsTag ? types.GetOrAdd(node.Type, t => Register(new Node { Name = t.ToString(), Path = t.ToString(), Type = t })).Handle : handle;
            return 0;
        }

        public static int Symbolic_GetSegmentType(IntPtr handle, ref SegmentType type)
        {
            if (!handles.ContainsKey(handle))
                return ErrorInvalidHandle;
            type = SegmentType.NAME;
            return 0;
        }

        public static int Symbolic_GetValueType(IntPtr handle, ref ValueType type) => handles.ContainsKey(handle) ? 0 : ErrorInvalidHandle;

        public static int Symbolic_GetPermissionType(IntPtr handle, ref PermissionType type) => handles.ContainsKey(handle) ? 0 : ErrorInvalidHandle;

        /// <summary>No symbol of the in-memory PLCs is an array: no dimensions, elements or indices.</summary>
        public static int Symbolic_GetArrayDimensionCount(IntPtr handle, ref int count)
        {
            if (!handles.ContainsKey(handle))
                return ErrorInvalidHandle;
            count = 0;
            return 0;
        }

        public static int Symbolic_GetArrayDimension(IntPtr handle, int dimension, ref int lower, ref int upper) => ErrorNoIndex;

        public static int Symbolic_GetArrayElementCount(IntPtr handle, ref int count)
        {
            if (!handles.ContainsKey(handle))
                return ErrorInvalidHandle;
            count = 0;
            return 0;
        }

        public static int Symbolic_Expand(IntPtr handle, int depth) => handles.ContainsKey(handle) ? 0 : ErrorInvalidHandle;

        public static int Symbolic_GetIndexSize(IntPtr handle, ref uint size)
        {
            if (!handles.ContainsKey(handle))
                return ErrorInvalidHandle;
            size = 0;
            return 0;
        }

        public static int Symbolic_GetIndex(IntPtr handle, int position, ref int index) => ErrorNoIndex;

        public static int Symbolic_GetLinearIndex(IntPtr handle, ref uint index) => ErrorNoIndex;

        /// <summary>The in-memory PLCs hold no string tags.</summary>
        public static int Symbolic_GetMaxStringSize(IntPtr handle, ref int size)
        {
            if (!handles.ContainsKey(handle))
                return ErrorInvalidHandle;
            size = 0;
            return 0;
        }

        /// <summary>Reads the tag a symbol handle names from the PLC of the connection.</summary>
        public static int Symbolic_ReadValue(int connNr, IntPtr handle, ref object value, int timeOut)
        {
            if (!connections.TryGetValue(connNr, out Plc plc))
                return ErrorNotConnected;
            if (!handles.TryGetValue(handle, out Node node))
                return ErrorInvalidHandle;
            lock (plc)
            {
                if (!node.IsTag || !plc.Tags.TryGetValue(node.Path, out var tag))
                    return ErrorNoSuchTag;
                value = tag.Value;
                return 0;
            }
        }

        /// <summary>Writes the tag a symbol handle names in the PLC of the connection, as the tag's type.</summary>
        public static int Symbolic_WriteValue(int connNr, IntPtr handle, object value, int timeOut)
        {
            if (!connections.TryGetValue(connNr, out Plc plc))
                return ErrorNotConnected;
            if (!handles.TryGetValue(handle, out Node node))
                return ErrorInvalidHandle;
            lock (plc)
            {
                if (!node.IsTag || !plc.Tags.TryGetValue(node.Path, out var tag))
                    return ErrorNoSuchTag;
                if (!TryConvert(value, tag.Type, out object typed))
                    return ErrorValueType;
                plc.Tags[node.Path] = (tag.Type, typed);
                return 0;
            }
        }

        private static bool IsOpen(int devNr) => devices.TryGetValue(devNr, out Device device) && device.Open;

        private static string Key(string address)
        {
            string host = (address ?? string.Empty).Trim();
            return string.Equals(host, "localhost", StringComparison.OrdinalIgnoreCase) ? "127.0.0.1" : host;
        }

        private static bool IsLoopback(string address)
        {
            string host = (address ?? string.Empty).Trim();
            return string.Equals(host, "localhost", StringComparison.OrdinalIgnoreCase)
                || IPAddress.TryParse(host.Trim('[', ']'), out IPAddress ip) && IPAddress.IsLoopback(ip);
        }

        /// <summary>A PLC with the tags the device file gives for its address.</summary>
        private static Plc LoadPlc(string address)
        {
            var plc = new Plc();
            string path = Path.Combine(Path.GetDirectoryName(typeof(AGL4).Assembly.Location) ?? string.Empty, "AGLink.device");
            if (!File.Exists(path))
                return plc;
            foreach (string line in File.ReadAllLines(path))
            {
                string[] fields = line.Split(';');
                if (fields.Length < 3 || Key(fields[0]) != address || !Enum.TryParse(fields[2].Trim(), out SystemType type))
                    continue;
                TryConvert(fields.Length > 3 ? fields[3].Trim() : null, type, out object value);
                plc.Tags[fields[1].Trim()] = (type, value);
            }
            return plc;
        }

        /// <summary>The value as the .NET type of the system type; no value gives the type's default.</summary>
        private static bool TryConvert(object value, SystemType type, out object typed)
        {
            Type target;
            switch (type)
            {
                case SystemType.S7_Bool: target = typeof(bool); break;
                case SystemType.S7_Byte:
                case SystemType.S7_USInt: target = typeof(byte); break;
                case SystemType.S7_Word:
                case SystemType.S7_UInt: target = typeof(ushort); break;
                case SystemType.S7_DWord:
                case SystemType.S7_UDInt: target = typeof(uint); break;
                case SystemType.S7_ULInt: target = typeof(ulong); break;
                case SystemType.S7_Int: target = typeof(short); break;
                case SystemType.S7_DInt: target = typeof(int); break;
                case SystemType.S7_LInt: target = typeof(long); break;
                case SystemType.S7_Real: target = typeof(float); break;
                case SystemType.S7_LReal: target = typeof(double); break;
                case SystemType.S7_Date:
                case SystemType.S7_Date_And_Time: target = typeof(DateTime); break;
                default: target = typeof(string); break;
            }
            typed = target == typeof(string) ? string.Empty : Activator.CreateInstance(target);
            if (value == null)
                return true;
            try
            {
                typed = Convert.ChangeType(value, target, CultureInfo.InvariantCulture);
                return true;
            }
            catch (Exception ex) when (ex is FormatException || ex is InvalidCastException || ex is OverflowException)
            {
                return false;
            }
        }

        /// <summary>A tree of the symbol paths: a root without a name, a structure per path part and an item per tag.</summary>
        private static Node NewTree(IEnumerable<(string Path, SystemType Type)> tags)
        {
            Node root = Register(new Node { Name = string.Empty, Path = string.Empty, Type = default });
            foreach (var (path, type) in tags.OrderBy(t => t.Path, StringComparer.Ordinal))
            {
                Node parent = root;
                string[] parts = path.Split('.');
                for (int i = 0; i < parts.Length; i++)
                {
                    Node child = parent.Children.FirstOrDefault(c => c.Name == parts[i] && !c.IsTag);
                    if (child == null || i == parts.Length - 1)
                    {
                        child = Register(new Node { Name = parts[i], Path = string.Join(".", parts, 0, i + 1), Parent = parent, IsTag = i == parts.Length - 1, Type = i == parts.Length - 1 ? type : default });
                        parent.Children.Add(child);
                    }
                    parent = child;
                }
            }
            return root;
        }

        private static Node Register(Node node)
        {
            node.Handle = new IntPtr(Interlocked.Increment(ref lastHandle));
            handles[node.Handle] = node;
            return node;
        }

        private static IEnumerable<Node> Tags(Node node) => node.IsTag ? new[] { node } : node.Children.SelectMany(Tags);
    }
}
