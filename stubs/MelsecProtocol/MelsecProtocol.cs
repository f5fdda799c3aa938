// Stand-in for the MelsecProtocol library (Mitsubishi MC protocol over TCP/UDP, 1E/3E/4E frames): only the
// members the Mitsubishi Melsec driver (103) calls. No MC frames: each PLC is an in-memory device per host:port
// holding one byte image per device type. Word devices (D, W, R, Z, T, C, SD, SW, TN, CN, SN) are addressed in
// words of two little-endian bytes; bit devices (X, Y, M, L, F, B, S, SM, SB, TS, CS, SC, ST) in bits packed
// sixteen to a word. A second McProtocolTcp/Udp on the same host:port sees what the first one wrote.
// Unreachable rule: a host that is not a loopback address (127.0.0.0/8, ::1 or "localhost"), or port 0:
// Open throws InvalidOperationException; ReadData/WriteData without an open PLC throw as well.
// The driver's three files spell VarType members in three ways; each spelling is declared, as aliases.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Net;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using MelsecProtocol.Mitsubishi;

namespace MelsecProtocol.Mitsubishi
{
    public enum McFrame
    {
        MC1E,
        MC3E,
        MC4E
    }

    public enum PlcDeviceType
    {
        Unknow = 0,
        X, Y, M, L, F, B, S, SM, SB, TS, CS, SC, ST,
        D, W, R, Z, T, C, SD, SW, TN, CN, SN,
        /// <summary>Marks "no such device type".</summary>
        Max
    }

    public enum VarType
    {
        Unknow = 0,
        Failure = Unknow,
        BIT,
        Bool = BIT,
        INT16,
        Int16 = INT16,
        Short = INT16,
        UINT16,
        UInt16 = UINT16,
        UShort = UINT16,
        INT32,
        Int32 = INT32,
        Int = INT32,
        UINT32,
        UInt32 = UINT32,
        UInt = UINT32,
        FLOAT,
        Float = FLOAT,
        STRING,
        String = STRING,
        BCD32
    }

    /// <summary>A connection to one PLC; McProtocolTcp and McProtocolUdp differ only in their transport.</summary>
    public abstract class McProtocolBase
    {
        private readonly string host;
        private readonly int port;
        internal Device Plc { get; private set; }

        protected McProtocolBase(string ip, int port, McFrame frame)
        {
            host = ip;
            this.port = port;
        }

        public void Open()
        {
            if (!IsReachable(host, port))
            {
                throw new InvalidOperationException($"No answer from the PLC at {host}:{port}.");
            }
            Plc = Device.For(HostKey(host) + ":" + port);
        }

        public void Close()
        {
            Plc = null;
        }

        /// <summary>"localhost" and 127.0.0.1 name the same device.</summary>
        private static string HostKey(string host) => string.Equals(host.Trim(), "localhost", StringComparison.OrdinalIgnoreCase) ? "127.0.0.1" : host.Trim();

        private static bool IsReachable(string host, int port)
        {
            if (port <= 0 || string.IsNullOrWhiteSpace(host))
            {
                return false;
            }
            host = host.Trim();
            if (string.Equals(host, "localhost", StringComparison.OrdinalIgnoreCase))
            {
                return true;
            }
            return IPAddress.TryParse(host, out IPAddress address) && IPAddress.IsLoopback(address);
        }
    }

    public class McProtocolTcp : McProtocolBase
    {
        public McProtocolTcp(string ip, int port, McFrame frame) : base(ip, port, frame) { }
    }

    public class McProtocolUdp : McProtocolBase
    {
        public McProtocolUdp(string ip, int port, McFrame frame) : base(ip, port, frame) { }
    }

    /// <summary>One PLC: a byte image per device type.</summary>
    internal sealed class Device
    {
        private static readonly ConcurrentDictionary<string, Device> devices = new ConcurrentDictionary<string, Device>(StringComparer.OrdinalIgnoreCase);
        private readonly Dictionary<PlcDeviceType, byte[]> images = new Dictionary<PlcDeviceType, byte[]>();

        internal static Device For(string key) => devices.GetOrAdd(key, _ => new Device());

        internal static bool IsBitDevice(PlcDeviceType type) => type >= PlcDeviceType.X && type <= PlcDeviceType.ST;

        internal void Read(PlcDeviceType type, int offset, byte[] target)
        {
            lock (images)
            {
                byte[] image = Image(type, offset + target.Length);
                Buffer.BlockCopy(image, offset, target, 0, target.Length);
            }
        }

        internal void Write(PlcDeviceType type, int offset, byte[] source)
        {
            lock (images)
            {
                byte[] image = Image(type, offset + source.Length);
                Buffer.BlockCopy(source, 0, image, offset, source.Length);
            }
        }

        private byte[] Image(PlcDeviceType type, int length)
        {
            if (!images.TryGetValue(type, out byte[] image) || image.Length < length)
            {
                byte[] grown = new byte[Math.Max(length, (image?.Length ?? 0) * 2)];
                if (image != null)
                {
                    Buffer.BlockCopy(image, 0, grown, 0, image.Length);
                }
                images[type] = image = grown;
            }
            return image;
        }
    }
}

namespace MelsecProtocol
{
    /// <summary>The PLC connection that every PLCData block uses.</summary>
    public static class PLCData
    {
        public static McProtocolBase PLC { get; set; }
    }

    /// <summary>
    /// A block of count elements of T from address on, kept as the raw bytes the PLC holds.
    /// For bool an element is one word of sixteen bits; on a bit device the address is a bit number.
    /// </summary>
    public class PLCData<T> where T : struct
    {
        private readonly PlcDeviceType deviceType;
        private readonly int address;

        public PLCData(PlcDeviceType deviceType, int address, int count)
        {
            if (deviceType == PlcDeviceType.Unknow || deviceType == PlcDeviceType.Max)
            {
                throw new ArgumentException("Unknown device type.", nameof(deviceType));
            }
            this.deviceType = deviceType;
            this.address = address;
            bytes = new byte[Math.Max(count, 0) * ElementSize];
        }

        public byte[] bytes;

        private static int ElementSize => typeof(T) == typeof(bool) ? 2 : Unsafe.SizeOf<T>();

        public T this[int index]
        {
            get => MemoryMarshal.Read<T>(bytes.AsSpan(index * ElementSize, Unsafe.SizeOf<T>()));
            set
            {
                T copy = value;
                MemoryMarshal.Write(bytes.AsSpan(index * ElementSize, Unsafe.SizeOf<T>()), in copy);
            }
        }

        public void ReadData()
        {
            Plc().Read(deviceType, Offset(), bytes);
        }

        public void WriteData()
        {
            Plc().Write(deviceType, Offset(), bytes);
        }

        private int Offset() => Device.IsBitDevice(deviceType) ? address / 8 : address * 2;

        private static Device Plc()
        {
            return PLCData.PLC?.Plc ?? throw new InvalidOperationException("The PLC connection is not open.");
        }
    }
}
