// Stand-in for the libplctag .NET wrapper: only the members the Allen-Bradley (051, 101) and Omron NJ/NX (055)
// drivers call. No CIP traffic: values live in memory per endpoint (Gateway + Path) and tag name, so a second
// Tag on the same endpoint and name sees what the first one wrote.
// Unreachable rule: a Gateway whose host is not a loopback address (127.0.0.0/8, ::1 or "localhost"), or that
// names port 0, fails Initialize/Read/Write with status ErrTimeout (the exception message is "ErrTimeout").
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using libplctag.DataTypes;

namespace libplctag
{
    public enum PlcType
    {
        ControlLogix,
        Plc5,
        Slc500,
        Micro800,
        Omron
    }

    public enum Protocol
    {
        ab_eip
    }

    public enum Status
    {
        Ok = 0,
        Pending = 1,
        ErrNotFound = -19,
        ErrTimeout = -32,
        ErrorTimeout = ErrTimeout
    }

    public class TagEventArgs : EventArgs
    {
        public TagEventArgs(Status status)
        {
            Status = status;
        }

        public Status Status { get; }
    }

    /// <summary>One controller (Gateway + Path) of the in-memory device: tag name to raw bytes.</summary>
    internal sealed class Device
    {
        private static readonly ConcurrentDictionary<string, Device> devices = new ConcurrentDictionary<string, Device>(StringComparer.OrdinalIgnoreCase);

        internal readonly Dictionary<string, DeviceTag> Tags = new Dictionary<string, DeviceTag>(StringComparer.OrdinalIgnoreCase);

        internal sealed class DeviceTag
        {
            internal byte[] Data;
            internal int ElementSize;
            internal int ElementCount;
        }

        internal static Device Open(string gateway, string path)
        {
            if (!IsReachable(gateway))
            {
                // This is a plain Exception with the status name as its message, whereas libplctag
                // reports failures with its own LibPlcTagException.
                throw new Exception(Status.ErrTimeout.ToString());
            }
            string host = gateway.Trim();
            if (host.StartsWith("localhost", StringComparison.OrdinalIgnoreCase))
            {
                host = "127.0.0.1" + host.Substring(9);
            }
            return devices.GetOrAdd(host + "|" + (path ?? "").Replace(" ", ""), _ => new Device());
        }

        private static bool IsReachable(string gateway)
        {
            if (string.IsNullOrWhiteSpace(gateway))
            {
                return false;
            }
            string host = gateway.Trim();
            int colon = host.LastIndexOf(':');
            if (colon > 0 && host.IndexOf(':') == colon)
            {
                if (!int.TryParse(host.Substring(colon + 1), out int port) || port == 0)
                {
                    return false;
                }
                host = host.Substring(0, colon);
            }
            if (string.Equals(host, "localhost", StringComparison.OrdinalIgnoreCase))
            {
                return true;
            }
            return IPAddress.TryParse(host.Trim('[', ']'), out IPAddress address) && IPAddress.IsLoopback(address);
        }

        /// <summary>Creates the tag with zeros on first use and widens it when a client asks for more bytes.</summary>
        internal byte[] Fetch(string name, int elementSize, int elementCount)
        {
            lock (Tags)
            {
                int size = elementSize * elementCount;
                if (!Tags.TryGetValue(name, out DeviceTag tag))
                {
                    tag = new DeviceTag { Data = new byte[size], ElementSize = elementSize, ElementCount = elementCount };
                    Tags.Add(name, tag);
                }
                else if (tag.Data.Length < size)
                {
                    Array.Resize(ref tag.Data, size);
                    tag.ElementSize = elementSize;
                    tag.ElementCount = elementCount;
                }
                return (byte[])tag.Data.Clone();
            }
        }

        internal void Store(string name, byte[] data, int elementSize, int elementCount)
        {
            lock (Tags)
            {
                if (!Tags.TryGetValue(name, out DeviceTag tag))
                {
                    tag = new DeviceTag { ElementSize = elementSize, ElementCount = elementCount };
                    Tags.Add(name, tag);
                }
                if (tag.Data == null || tag.Data.Length <= data.Length)
                {
                    tag.Data = (byte[])data.Clone();
                }
                else
                {
                    Buffer.BlockCopy(data, 0, tag.Data, 0, data.Length);
                }
            }
        }

        internal int SizeOf(string name)
        {
            lock (Tags)
            {
                return Tags.TryGetValue(name, out DeviceTag tag) ? tag.Data.Length : -1;
            }
        }
    }

    public class Tag : IDisposable
    {
        private readonly object sync = new object();
        private Device device;
        private byte[] buffer = new byte[0];
        private Status status = Status.Ok;
        private bool dirty;
        private Timer readTimer;
        private Timer writeTimer;

        public event EventHandler<TagEventArgs> ReadCompleted;
        public event EventHandler<TagEventArgs> WriteCompleted;

        public string Name { get; set; }
        public string Gateway { get; set; }
        public string Path { get; set; }
        public PlcType? PlcType { get; set; }
        public Protocol? Protocol { get; set; }
        public int? ElementSize { get; set; }
        public int? ElementCount { get; set; }
        /// <summary>
        /// Timeout is never read here: every operation finishes or fails at once. libplctag waits
        /// up to this long for the controller before reporting a timeout.
        /// </summary>
        public TimeSpan Timeout { get; set; } = TimeSpan.FromSeconds(5);
        public TimeSpan? AutoSyncReadInterval { get; set; }
        public TimeSpan? AutoSyncWriteInterval { get; set; }
        public bool? AllowPacking { get; set; }
        public bool? AllowFieldResize { get; set; }
        public bool? StringIsCounted { get; set; }
        public bool? StringIsFixedLength { get; set; }
        public bool? StringIsZeroTerminated { get; set; }
        public uint? StringCountWordBytes { get; set; }
        public uint? StringPadBytes { get; set; }

        public bool IsInitialized { get; private set; }

        public void Initialize()
        {
            if (IsInitialized)
            {
                return;
            }
            try
            {
                device = Device.Open(Gateway, Path);
            }
            catch
            {
                status = Status.ErrTimeout;
                throw;
            }

            int count = ElementCount ?? 1;
            int size = ElementSize ?? 0;
            if (size == 0)
            {
                int known = device.SizeOf(Name);
                size = known > 0 ? Math.Max(1, known / count) : 4;
            }
            lock (sync)
            {
                buffer = device.Fetch(Name, size, count);
            }
            IsInitialized = true;
            status = Status.Ok;

            if (AutoSyncReadInterval.HasValue)
            {
                readTimer = new Timer(_ => AutoRead(), null, AutoSyncReadInterval.Value, AutoSyncReadInterval.Value);
            }
            if (AutoSyncWriteInterval.HasValue)
            {
                writeTimer = new Timer(_ => AutoWrite(), null, AutoSyncWriteInterval.Value, AutoSyncWriteInterval.Value);
            }
        }

        public Status GetStatus()
        {
            return status;
        }

        public void Read()
        {
            Initialize();
            lock (sync)
            {
                byte[] data = device.Fetch(Name, 1, buffer.Length);
                buffer = data.Length == buffer.Length || AllowFieldResize == true ? data : Fit(data, buffer.Length);
            }
            status = Status.Ok;
            ReadCompleted?.Invoke(this, new TagEventArgs(status));
        }

        /// <summary>
        /// The read is finished before the task is returned, so the task is already completed or
        /// faulted, whereas libplctag's task completes when the controller answers.
        /// </summary>
        public Task ReadAsync()
        {
            try
            {
                Read();
                return Task.CompletedTask;
            }
            catch (Exception e)
            {
                ReadCompleted?.Invoke(this, new TagEventArgs(status));
                return Task.FromException(e);
            }
        }

        /// <summary>
        /// Like ReadAsync, the write to the in-memory device happens before the task is returned,
        /// whereas libplctag completes the task when the controller answers.
        /// </summary>
        public Task WriteAsync()
        {
            try
            {
                Initialize();
                Flush();
                return Task.CompletedTask;
            }
            catch (Exception e)
            {
                WriteCompleted?.Invoke(this, new TagEventArgs(status));
                return Task.FromException(e);
            }
        }

        /// <summary>Operations here complete before they return, so there is never one in flight to cancel.</summary>
        public void Abort()
        {
        }

        /// <summary>
        /// Only the auto-sync timers stop; the values stay on the in-memory device for other tags.
        /// libplctag destroys its native tag here.
        /// </summary>
        public void Dispose()
        {
            readTimer?.Dispose();
            writeTimer?.Dispose();
            readTimer = null;
            writeTimer = null;
        }

        public int GetSize()
        {
            lock (sync)
            {
                return buffer.Length;
            }
        }

        public byte[] GetBuffer()
        {
            lock (sync)
            {
                return (byte[])buffer.Clone();
            }
        }

        public bool GetBit(int offset)
        {
            lock (sync)
            {
                return (Get(offset / 8, 1)[0] & (1 << (offset % 8))) != 0;
            }
        }

        public void SetBit(int offset, bool value)
        {
            lock (sync)
            {
                byte b = Get(offset / 8, 1)[0];
                b = value ? (byte)(b | (1 << (offset % 8))) : (byte)(b & ~(1 << (offset % 8)));
                Set(offset / 8, new[] { b });
            }
        }

        public sbyte GetInt8(int offset) { lock (sync) { return (sbyte)Get(offset, 1)[0]; } }
        public void SetInt8(int offset, sbyte value) { lock (sync) { Set(offset, new[] { (byte)value }); } }
        public byte GetUInt8(int offset) { lock (sync) { return Get(offset, 1)[0]; } }
        public void SetUInt8(int offset, byte value) { lock (sync) { Set(offset, new[] { value }); } }
        public short GetInt16(int offset) { lock (sync) { return BitConverter.ToInt16(Get(offset, 2), 0); } }
        public void SetInt16(int offset, short value) { lock (sync) { Set(offset, BitConverter.GetBytes(value)); } }
        public ushort GetUInt16(int offset) { lock (sync) { return BitConverter.ToUInt16(Get(offset, 2), 0); } }
        public void SetUInt16(int offset, ushort value) { lock (sync) { Set(offset, BitConverter.GetBytes(value)); } }
        public int GetInt32(int offset) { lock (sync) { return BitConverter.ToInt32(Get(offset, 4), 0); } }
        public void SetInt32(int offset, int value) { lock (sync) { Set(offset, BitConverter.GetBytes(value)); } }
        public uint GetUInt32(int offset) { lock (sync) { return BitConverter.ToUInt32(Get(offset, 4), 0); } }
        public void SetUInt32(int offset, uint value) { lock (sync) { Set(offset, BitConverter.GetBytes(value)); } }
        public long GetInt64(int offset) { lock (sync) { return BitConverter.ToInt64(Get(offset, 8), 0); } }
        public void SetInt64(int offset, long value) { lock (sync) { Set(offset, BitConverter.GetBytes(value)); } }
        public ulong GetUInt64(int offset) { lock (sync) { return BitConverter.ToUInt64(Get(offset, 8), 0); } }
        public void SetUInt64(int offset, ulong value) { lock (sync) { Set(offset, BitConverter.GetBytes(value)); } }
        public float GetFloat32(int offset) { lock (sync) { return BitConverter.ToSingle(Get(offset, 4), 0); } }
        public void SetFloat32(int offset, float value) { lock (sync) { Set(offset, BitConverter.GetBytes(value)); } }
        public double GetFloat64(int offset) { lock (sync) { return BitConverter.ToDouble(Get(offset, 8), 0); } }
        public void SetFloat64(int offset, double value) { lock (sync) { Set(offset, BitConverter.GetBytes(value)); } }

        /// <summary>A string is a little-endian length word (StringCountWordBytes, 4 by default) and then its bytes.</summary>
        public string GetString(int offset)
        {
            lock (sync)
            {
                // Only StringCountWordBytes shapes the layout in this stub; StringIsCounted,
                // StringIsFixedLength, StringIsZeroTerminated and StringPadBytes are kept but
                // never read, whereas libplctag lays strings out by them.
                int countBytes = (int)(StringCountWordBytes ?? 4);
                byte[] count = Get(offset, countBytes);
                int length = 0;
                for (int i = countBytes - 1; i >= 0; i--)
                {
                    length = (length << 8) | count[i];
                }
                length = Math.Max(0, Math.Min(length, buffer.Length - offset - countBytes));
                return Encoding.ASCII.GetString(buffer, offset + countBytes, length);
            }
        }

        public void SetString(int offset, string value)
        {
            lock (sync)
            {
                int countBytes = (int)(StringCountWordBytes ?? 4);
                byte[] text = Encoding.ASCII.GetBytes(value ?? "");
                byte[] data = new byte[countBytes + text.Length];
                for (int i = 0; i < countBytes; i++)
                {
                    data[i] = (byte)(text.Length >> (8 * i));
                }
                Buffer.BlockCopy(text, 0, data, countBytes, text.Length);
                Set(offset, data);
            }
        }

        private byte[] Get(int offset, int length)
        {
            if (offset < 0 || offset + length > buffer.Length)
            {
                throw new ArgumentOutOfRangeException(nameof(offset), $"Offset {offset} + {length} is outside the {buffer.Length}-byte buffer of tag '{Name}'.");
            }
            byte[] result = new byte[length];
            Buffer.BlockCopy(buffer, offset, result, 0, length);
            return result;
        }

        private void Set(int offset, byte[] data)
        {
            if (offset < 0)
            {
                throw new ArgumentOutOfRangeException(nameof(offset));
            }
            // A set past the end grows the buffer here, whereas libplctag refuses an offset beyond
            // the tag's size with an out-of-bounds error.
            if (offset + data.Length > buffer.Length)
            {
                Array.Resize(ref buffer, offset + data.Length);
            }
            Buffer.BlockCopy(data, 0, buffer, offset, data.Length);
            dirty = true;
        }

        private static byte[] Fit(byte[] data, int length)
        {
            byte[] result = new byte[length];
            Buffer.BlockCopy(data, 0, result, 0, Math.Min(length, data.Length));
            return result;
        }

        private void Flush()
        {
            lock (sync)
            {
                device.Store(Name, buffer, ElementSize ?? 1, ElementCount ?? 1);
                dirty = false;
            }
            status = Status.Ok;
            WriteCompleted?.Invoke(this, new TagEventArgs(status));
        }

        private void AutoRead()
        {
            try
            {
                Read();
            }
            catch
            {
            }
        }

        private void AutoWrite()
        {
            if (dirty)
            {
                Flush();
            }
        }
    }

    /// <summary>A tag whose bytes are decoded by a mapper (tag list, UDT template, string).</summary>
    public class Tag<M, T> : IDisposable where M : new()
    {
        public string Name { get; set; }
        public string Gateway { get; set; }
        public string Path { get; set; }
        public PlcType? PlcType { get; set; }
        public Protocol? Protocol { get; set; }
        public TimeSpan Timeout { get; set; } = TimeSpan.FromSeconds(5);
        public T Value { get; set; }

        public void Read()
        {
            Device device = Device.Open(Gateway, Path);
            Value = ((IPlcMapper<T>)new M()).Decode(device, Name);
        }

        public void Dispose()
        {
        }
    }

    internal interface IPlcMapper<T>
    {
        T Decode(Device device, string name);
    }
}

namespace libplctag.DataTypes
{
    public class TagInfo
    {
        public string Name { get; internal set; }
        public ushort Type { get; internal set; }
        public uint[] Dimensions { get; internal set; }
    }

    public class UdtFieldInfo
    {
        public string Name { get; internal set; }
        public ushort Type { get; internal set; }
    }

    public class UdtInfo
    {
        public string Name { get; internal set; }
        public UdtFieldInfo[] Fields { get; internal set; }
    }

    /// <summary>"@tags" lists the controller tags of the device, "Program:P.@tags" those of program P.</summary>
    public class TagInfoPlcMapper : IPlcMapper<TagInfo[]>
    {
        TagInfo[] IPlcMapper<TagInfo[]>.Decode(Device device, string name)
        {
            string scope = name.EndsWith("@tags", StringComparison.OrdinalIgnoreCase) ? name.Substring(0, name.Length - 5) : "";
            var result = new List<TagInfo>();
            var programs = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
            lock (device.Tags)
            {
                foreach (var pair in device.Tags)
                {
                    string tagName = pair.Key;
                    if (scope.Length > 0)
                    {
                        if (!tagName.StartsWith(scope, StringComparison.OrdinalIgnoreCase))
                        {
                            continue;
                        }
                        tagName = tagName.Substring(scope.Length);
                    }
                    else if (tagName.StartsWith("Program:", StringComparison.OrdinalIgnoreCase))
                    {
                        int dot = tagName.IndexOf('.');
                        string program = dot > 0 ? tagName.Substring(0, dot) : tagName;
                        if (programs.Add(program))
                        {
                            result.Add(new TagInfo { Name = program, Type = 0, Dimensions = new uint[3] });
                        }
                        continue;
                    }
                    if (tagName.Contains('.') || tagName.Contains('['))
                    {
                        continue;
                    }
                    Device.DeviceTag tag = pair.Value;
                    uint count = (uint)Math.Max(1, tag.Data.Length / Math.Max(1, tag.ElementSize));
                    result.Add(new TagInfo
                    {
                        Name = tagName,
                        Type = AtomicTypeCode(tag.ElementSize),
                        Dimensions = new uint[] { count > 1 ? count : 0, 0, 0 }
                    });
                }
            }
            return result.ToArray();
        }

        // CIP atomic type codes by element size: SINT, INT, DINT, LINT.
        private static ushort AtomicTypeCode(int elementSize)
        {
            switch (elementSize)
            {
                case 1: return 0xC2;
                case 2: return 0xC3;
                case 8: return 0xC5;
                default: return 0xC4;
            }
        }
    }

    /// <summary>The in-memory device holds atomic tags only, so it has no UDT template to give back.</summary>
    public class UdtInfoPlcMapper : IPlcMapper<UdtInfo>
    {
        UdtInfo IPlcMapper<UdtInfo>.Decode(Device device, string name)
        {
            throw new Exception(Status.ErrNotFound.ToString());
        }
    }

    public class StringPlcMapper : IPlcMapper<string>
    {
        string IPlcMapper<string>.Decode(Device device, string name)
        {
            var tag = new Tag { Name = name, ElementSize = 1, ElementCount = Math.Max(4, device.SizeOf(name)) };
            tag.Read();
            return tag.GetString(0);
        }
    }
}

namespace libplctag.DataTypes.Simple
{
    // The drivers import this namespace but use none of its types; this keeps the namespace present.
    internal static class NamespaceAnchor
    {
    }
}

namespace libplctag.NativeImport
{
#pragma warning disable CS8981 // the callers name the class in lower case
    public static class plctag
    {
        /// <summary>There is no native library to unpack; the flag is only kept.</summary>
        public static bool ForceExtractLibrary { get; set; } = true;

        /// <summary>
        /// Gives the Status name, such as ErrTimeout for -32, or "Unknown error" and the code. The
        /// native plc_tag_decode_error gives its own names, such as PLCTAG_ERR_TIMEOUT.
        /// </summary>
        public static string plc_tag_decode_error(int code)
        {
            return Enum.IsDefined(typeof(Status), code) ? ((Status)code).ToString() : "Unknown error " + code;
        }
    }
#pragma warning restore CS8981
}
