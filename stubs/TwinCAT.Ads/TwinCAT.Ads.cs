// Stand-in for the Beckhoff TwinCAT ADS libraries (TwinCAT.Ads, its TcpRouter and type system, PlcOpen types):
// only the members the TwinCAT-ADS driver (074) calls. No AMS/ADS traffic: each target (AMS Net ID + port) is an
// in-memory device that keeps a byte image per symbol name. Handles are made by name (index group 0xF005 reads and
// writes by handle), and the sum commands 0xF080 (read) and 0xF081 (write) work on those handles, so a second client
// on the same target sees what the first one wrote. A symbol comes into being when a handle is first made for it; the
// symbol loaders list the device's symbols with a type named from their size (BYTE, WORD, DWORD, LWORD, or an ARRAY OF
// BYTE), since the in-memory device keeps bytes, not PLC types.
// Unreachable rule: a target whose Net ID does not start with a loopback address (127.x.y.z), or port 0:
// Connect throws (message "TargetMachineNotFound"). The local router always starts and reports Connected.
using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Threading;
using System.Threading.Tasks;
using TwinCAT.Ads.Configuration;
using TwinCAT.Ads.TypeSystem;
using TwinCAT.TypeSystem;

namespace TwinCAT.Ads
{
    public enum AdsErrorCode
    {
        NoError = 0,
        TargetMachineNotFound = 7,
        DeviceInvalidGroup = 0x702,
        DeviceSymbolNotFound = 0x710
    }

    public class AmsNetId
    {
        private readonly byte[] octets;

        public AmsNetId(string netId)
        {
            string[] parts = (netId ?? "").Trim().Split('.');
            if (parts.Length != 6)
            {
                throw new FormatException($"'{netId}' is not an AMS Net ID (six numbers separated by dots).");
            }
            octets = parts.Select(p => byte.Parse(p)).ToArray();
        }

        /// <summary>The first four numbers read as an IPv4 address.</summary>
        internal bool IsLoopback => octets[0] == 127;

        public override string ToString() => string.Join(".", octets);
    }

    public class AmsAddress
    {
        public AmsAddress(AmsNetId netId, int port)
        {
            NetId = netId;
            Port = port;
        }

        internal AmsNetId NetId { get; }
        internal int Port { get; }
    }

    public class AdsStream : MemoryStream
    {
        public AdsStream(int length) : base(new byte[length], 0, length, true, true)
        {
        }
    }

    public class AdsBinaryReader : BinaryReader
    {
        public AdsBinaryReader(AdsStream stream) : base(stream)
        {
        }

        /// <summary>PLC TIME: milliseconds in four bytes.</summary>
        public TimeSpan ReadPlcTIME() => TimeSpan.FromMilliseconds(ReadUInt32());

        /// <summary>PLC DATE: seconds since 1970-01-01 in four bytes.</summary>
        public DateTime ReadPlcDATE() => DateTime.UnixEpoch.AddSeconds(ReadUInt32());
    }

    public class AdsBinaryWriter : BinaryWriter
    {
        public AdsBinaryWriter(AdsStream stream) : base(stream)
        {
        }

        public void WritePlcType(TimeSpan value) => Write((uint)value.TotalMilliseconds);

        public void WritePlcType(DateTime value) => Write((uint)(value - DateTime.UnixEpoch).TotalSeconds);
    }

    public class TcAdsSymbolInfo
    {
        internal TcAdsSymbolInfo(string name, string type, int size)
        {
            Name = name;
            Type = type;
            Size = size;
        }

        public string Name { get; }
        public string Type { get; }
        public int Size { get; }
    }

    /// <summary>The current client: Memory-based reads and writes.</summary>
    public class AdsClient : IDisposable
    {
        private Device device;

        public bool IsConnected => device != null;

        internal Device Target => device ?? throw new InvalidOperationException("The ADS client is not connected.");

        public void Connect(AmsAddress address)
        {
            device = Device.Open(address.NetId, address.Port);
        }

        public uint CreateVariableHandle(string symbolPath) => Target.CreateHandle(symbolPath);

        public void DeleteVariableHandle(uint handle) => Target.DeleteHandle(handle);

        public int ReadWrite(uint indexGroup, uint indexOffset, Memory<byte> readBuffer, ReadOnlyMemory<byte> writeBuffer)
        {
            byte[] reply = Target.ReadWrite(indexGroup, indexOffset, writeBuffer.ToArray(), readBuffer.Length);
            reply.AsSpan(0, Math.Min(reply.Length, readBuffer.Length)).CopyTo(readBuffer.Span);
            return Math.Min(reply.Length, readBuffer.Length);
        }

        public bool Disconnect()
        {
            bool was = device != null;
            device = null;
            return was;
        }

        public void Close() => Disconnect();

        public void Dispose() => Disconnect();
    }

    /// <summary>The older client: stream-based reads and writes.</summary>
    public class TcAdsClient : IDisposable
    {
        private readonly AdsClient inner = new AdsClient();

        public bool IsConnected => inner.IsConnected;

        public void Connect(string netId, int port) => inner.Connect(new AmsAddress(new AmsNetId(netId), port));

        public int CreateVariableHandle(string variableName) => (int)inner.CreateVariableHandle(variableName);

        public void DeleteVariableHandle(int variableHandle) => inner.DeleteVariableHandle((uint)variableHandle);

        public int ReadWrite(long indexGroup, long indexOffset, AdsStream rdDataStream, AdsStream wrDataStream)
        {
            byte[] reply = inner.Target.ReadWrite((uint)indexGroup, (uint)indexOffset, wrDataStream.ToArray(), (int)rdDataStream.Length);
            rdDataStream.Position = 0;
            rdDataStream.Write(reply, 0, Math.Min(reply.Length, (int)rdDataStream.Length));
            rdDataStream.Position = 0;
            return Math.Min(reply.Length, (int)rdDataStream.Length);
        }

        public IEnumerable<TcAdsSymbolInfo> CreateSymbolInfoLoader()
        {
            return inner.Target.Symbols().Select(s => new TcAdsSymbolInfo(s.Key, Device.TypeNameFor(s.Value.Length), s.Value.Length)).ToList();
        }

        public bool Disconnect() => inner.Disconnect();

        public void Close() => inner.Close();

        public void Dispose() => inner.Dispose();
    }

    /// <summary>One ADS target of the in-memory device.</summary>
    internal sealed class Device
    {
        private const uint ValueByHandle = 0xF005;
        private const uint SumRead = 0xF080;
        private const uint SumWrite = 0xF081;

        private static readonly ConcurrentDictionary<string, Device> devices = new ConcurrentDictionary<string, Device>();
        private readonly Dictionary<string, byte[]> symbols = new Dictionary<string, byte[]>(StringComparer.OrdinalIgnoreCase);
        private readonly Dictionary<uint, string> handles = new Dictionary<uint, string>();
        private uint nextHandle = 1;

        internal static Device Open(AmsNetId netId, int port)
        {
            if (port <= 0 || !netId.IsLoopback)
            {
                throw new InvalidOperationException(AdsErrorCode.TargetMachineNotFound.ToString());
            }
            return devices.GetOrAdd(netId + ":" + port, _ => new Device());
        }

        internal static string TypeNameFor(int size)
        {
            switch (size)
            {
                case 1: return "BYTE";
                case 2: return "WORD";
                case 4: return "DWORD";
                case 8: return "LWORD";
                default: return $"ARRAY [0..{Math.Max(size, 1) - 1}] OF BYTE";
            }
        }

        internal List<KeyValuePair<string, byte[]>> Symbols()
        {
            lock (symbols)
            {
                return symbols.ToList();
            }
        }

        internal uint CreateHandle(string name)
        {
            lock (symbols)
            {
                if (!symbols.ContainsKey(name))
                {
                    // A name the target does not know gets a new, empty symbol here. TwinCAT
                    // instead refuses a handle for a symbol the PLC does not have, with the error
                    // DeviceSymbolNotFound.
                    symbols[name] = new byte[0];
                }
                uint handle = nextHandle++;
                handles[handle] = name;
                return handle;
            }
        }

        internal void DeleteHandle(uint handle)
        {
            lock (symbols)
            {
                handles.Remove(handle);
            }
        }

        /// <summary>Answers one ADS ReadWrite request; the reply is at most readLength bytes.</summary>
        internal byte[] ReadWrite(uint indexGroup, uint indexOffset, byte[] request, int readLength)
        {
            lock (symbols)
            {
                var reply = new MemoryStream();
                var writer = new BinaryWriter(reply);
                var reader = new BinaryReader(new MemoryStream(request));
                int count = (int)indexOffset;
                switch (indexGroup)
                {
                    case SumRead:
                    {
                        var entries = ReadEntries(reader, count);
                        var data = new MemoryStream();
                        foreach (var (group, handle, length) in entries)
                        {
                            AdsErrorCode error = Read(group, handle, length, out byte[] value);
                            writer.Write((int)error);
                            data.Write(value, 0, value.Length);
                        }
                        data.WriteTo(reply);
                        break;
                    }
                    case SumWrite:
                    {
                        var entries = ReadEntries(reader, count);
                        foreach (var (group, handle, length) in entries)
                        {
                            byte[] value = reader.ReadBytes(length);
                            writer.Write((int)Write(group, handle, value));
                        }
                        break;
                    }
                    case ValueByHandle:
                    {
                        if (request.Length > 0)
                        {
                            // This path drops the error codes that Write and Read return. A handle
                            // that was never made or was already deleted therefore gets a
                            // zero-filled reply of readLength bytes. The library's
                            // AdsClient.ReadWrite reports an ADS error in that case.
                            Write(indexGroup, indexOffset, request);
                        }
                        Read(indexGroup, indexOffset, readLength, out byte[] value);
                        writer.Write(value);
                        break;
                    }
                    default:
                        // An index group other than the three handled here throws
                        // InvalidOperationException in this stub. The library's
                        // AdsClient.ReadWrite signals ADS errors with an AdsErrorException.
                        throw new InvalidOperationException(AdsErrorCode.DeviceInvalidGroup.ToString());
                }
                writer.Flush();
                return reply.ToArray();
            }
        }

        private static List<(uint, uint, int)> ReadEntries(BinaryReader reader, int count)
        {
            var entries = new List<(uint, uint, int)>();
            for (int i = 0; i < count; i++)
            {
                entries.Add((reader.ReadUInt32(), reader.ReadUInt32(), reader.ReadInt32()));
            }
            return entries;
        }

        private AdsErrorCode Read(uint group, uint handle, int length, out byte[] value)
        {
            value = new byte[Math.Max(length, 0)];
            if (group != ValueByHandle)
            {
                return AdsErrorCode.DeviceInvalidGroup;
            }
            if (!handles.TryGetValue(handle, out string name))
            {
                return AdsErrorCode.DeviceSymbolNotFound;
            }
            byte[] stored = symbols[name];
            if (stored.Length < value.Length)
            {
                Array.Resize(ref stored, value.Length);
                symbols[name] = stored;
            }
            Buffer.BlockCopy(stored, 0, value, 0, value.Length);
            return AdsErrorCode.NoError;
        }

        private AdsErrorCode Write(uint group, uint handle, byte[] value)
        {
            if (group != ValueByHandle)
            {
                return AdsErrorCode.DeviceInvalidGroup;
            }
            if (!handles.TryGetValue(handle, out string name))
            {
                return AdsErrorCode.DeviceSymbolNotFound;
            }
            byte[] stored = symbols[name];
            if (stored.Length < value.Length)
            {
                Array.Resize(ref stored, value.Length);
                symbols[name] = stored;
            }
            Buffer.BlockCopy(value, 0, stored, 0, value.Length);
            return AdsErrorCode.NoError;
        }
    }
}

namespace TwinCAT.Ads.Configuration
{
    public class Route
    {
        public Route(string name, AmsNetId netId, IPAddress[] addresses)
        {
            Name = name;
            NetId = netId;
            Addresses = addresses;
        }

        internal string Name { get; }
        internal AmsNetId NetId { get; }
        internal IPAddress[] Addresses { get; }
    }
}

namespace TwinCAT.Ads.TcpRouter
{
    public enum RouterStatus
    {
        Stopped,
        Connected,
        TimeOut
    }

    public class RouterStatusChangedEventArgs : EventArgs
    {
        public RouterStatusChangedEventArgs(RouterStatus status)
        {
            RouterStatus = status;
        }

        public RouterStatus RouterStatus { get; }
    }

    /// <summary>The local AMS router: it only keeps its routes, since the in-memory targets need no forwarding.</summary>
    public class AmsTcpIpRouter
    {
        private readonly List<Route> routes = new List<Route>();

        public AmsTcpIpRouter(AmsNetId localNetId)
        {
            LocalNetId = localNetId;
        }

        internal AmsNetId LocalNetId { get; }

        public event EventHandler<RouterStatusChangedEventArgs> RouterStatusChanged;

        public void AddRoute(Route route)
        {
            lock (routes)
            {
                routes.Add(route);
            }
        }

        public Task StartAsync(CancellationToken cancel)
        {
            cancel.ThrowIfCancellationRequested();
            // StartAsync reports Connected at once and returns an already completed task. The
            // library's router task keeps running until the token is cancelled.
            RouterStatusChanged?.Invoke(this, new RouterStatusChangedEventArgs(RouterStatus.Connected));
            return Task.CompletedTask;
        }

        public void Stop()
        {
            RouterStatusChanged?.Invoke(this, new RouterStatusChangedEventArgs(RouterStatus.Stopped));
        }
    }
}

namespace TwinCAT.TypeSystem
{
    public enum SymbolsLoadMode
    {
        Flat,
        VirtualTree
    }

    public interface IDataType
    {
        string Name { get; }
    }

    public interface IMember
    {
        string InstanceName { get; }
        IDataType DataType { get; }
    }

    public interface ISymbol
    {
        string InstanceName { get; }
        string InstancePath { get; }
        string TypeName { get; }
        IDataType DataType { get; }
        IReadOnlyCollection<ISymbol> SubSymbols { get; }
    }

    public interface ISymbolLoader
    {
        IReadOnlyCollection<ISymbol> Symbols { get; }
    }
}

namespace TwinCAT.Ads.TypeSystem
{
    public class SymbolLoaderSettings
    {
        public SymbolLoaderSettings(SymbolsLoadMode mode)
        {
            Mode = mode;
        }

        internal SymbolsLoadMode Mode { get; }
    }

    public interface IAdsSymbolLoader : ISymbolLoader
    {
    }

    public static class SymbolLoaderFactory
    {
        public static ISymbolLoader Create(AdsClient connection, SymbolLoaderSettings settings)
        {
            return new Loader(connection.Target, settings.Mode);
        }

        private sealed class Loader : IAdsSymbolLoader
        {
            private readonly Device device;
            private readonly SymbolsLoadMode mode;

            internal Loader(Device device, SymbolsLoadMode mode)
            {
                this.device = device;
                this.mode = mode;
            }

            /// <summary>Flat lists array elements beside their array; VirtualTree keeps them only as sub-symbols.</summary>
            public IReadOnlyCollection<ISymbol> Symbols
            {
                get
                {
                    var result = new List<ISymbol>();
                    foreach (var pair in device.Symbols())
                    {
                        var symbol = new Symbol(pair.Key, Device.TypeNameFor(pair.Value.Length), pair.Value.Length);
                        result.Add(symbol);
                        if (mode == SymbolsLoadMode.Flat)
                        {
                            result.AddRange(symbol.SubSymbols);
                        }
                    }
                    return result;
                }
            }
        }
    }

    public class DataType : IDataType
    {
        internal DataType(string name)
        {
            Name = name;
        }

        public string Name { get; }
        public string FullName => Name;
    }

    /// <summary>Lengths and lower bounds of an array's dimensions.</summary>
    public class DimensionCollection
    {
        private readonly int[] lengths;

        internal DimensionCollection(int[] lowerBounds, int[] lengths)
        {
            LowerBounds = lowerBounds;
            this.lengths = lengths;
        }

        public int[] LowerBounds { get; }

        public int[] GetDimensionLengths() => (int[])lengths.Clone();
    }

    public class ArrayType : DataType
    {
        internal ArrayType(string name, IDataType elementType, DimensionCollection dimensions) : base(name)
        {
            ElementType = elementType;
            Dimensions = dimensions;
        }

        public IDataType ElementType { get; }
        public DimensionCollection Dimensions { get; }
        public int DimensionCount => Dimensions.LowerBounds.Length;
        public int ElementCount => Dimensions.GetDimensionLengths().Aggregate(1, (a, b) => a * b);
    }

    public class Member : IMember
    {
        internal Member(string instanceName, IDataType dataType)
        {
            InstanceName = instanceName;
            DataType = dataType;
        }

        public string InstanceName { get; }
        public IDataType DataType { get; }
    }

    public class StructType : DataType
    {
        internal StructType(string name, IReadOnlyList<IMember> members) : base(name)
        {
            Members = members;
        }

        public IReadOnlyList<IMember> Members { get; }
    }

    public class Symbol : ISymbol
    {
        private readonly List<ISymbol> subSymbols = new List<ISymbol>();

        internal Symbol(string instancePath, string typeName, int size)
        {
            InstancePath = instancePath;
            InstanceName = instancePath.Substring(instancePath.LastIndexOf('.') + 1);
            TypeName = typeName;
            if (size > 8 || size == 3 || size > 4 && size < 8)
            {
                var element = new DataType("BYTE");
                DataType = new ArrayType(typeName, element, new DimensionCollection(new[] { 0 }, new[] { size }));
                for (int i = 0; i < size; i++)
                {
                    subSymbols.Add(new Symbol(instancePath + "[" + i + "]", "BYTE", 1));
                }
            }
            else
            {
                DataType = new DataType(typeName);
            }
        }

        public string InstanceName { get; }
        public string InstancePath { get; }
        public string TypeName { get; }
        public IDataType DataType { get; }
        public IReadOnlyCollection<ISymbol> SubSymbols => subSymbols;
    }
}

namespace TwinCAT.PlcOpen
{
    /// <summary>Base of PLC TIME values: milliseconds in four bytes.</summary>
    public abstract class TimeBase
    {
        public const int MarshalSize = 4;
    }

    /// <summary>Base of PLC DATE values: seconds since 1970-01-01 in four bytes.</summary>
    public abstract class DateBase
    {
        public const int MarshalSize = 4;
    }

    public class TIME : TimeBase
    {
        internal TIME(TimeSpan time)
        {
            Time = time;
        }

        public TimeSpan Time { get; }
    }

    public class DATE : DateBase
    {
        internal DATE(DateTime date)
        {
            Date = date;
        }

        public DateTime Date { get; }
    }

    /// <summary>Converts PLC TIME and DATE values to and from their bytes (little-endian).</summary>
    public class PrimitiveTypeMarshaler
    {
        public static PrimitiveTypeMarshaler Default { get; } = new PrimitiveTypeMarshaler();

        public int Marshal(TimeSpan value, Span<byte> destination)
        {
            BitConverter.TryWriteBytes(destination, (uint)value.TotalMilliseconds);
            return TimeBase.MarshalSize;
        }

        public int Marshal(DateTime value, Span<byte> destination)
        {
            BitConverter.TryWriteBytes(destination, (uint)(value - DateTime.UnixEpoch).TotalSeconds);
            return DateBase.MarshalSize;
        }

        public int Unmarshal<T>(ReadOnlySpan<byte> source, out T value)
        {
            uint raw = BitConverter.ToUInt32(source);
            object result;
            if (typeof(T) == typeof(TIME))
            {
                result = new TIME(TimeSpan.FromMilliseconds(raw));
            }
            else if (typeof(T) == typeof(DATE))
            {
                result = new DATE(DateTime.UnixEpoch.AddSeconds(raw));
            }
            else
            {
                // This stub handles only TIME and DATE. Any other T throws, unlike the library's
                // marshaler, which also converts other primitive PLC types.
                throw new NotSupportedException($"No PLC layout for {typeof(T).Name}.");
            }
            value = (T)result;
            return 4;
        }
    }
}
