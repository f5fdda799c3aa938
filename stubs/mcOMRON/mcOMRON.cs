// Stand-in for the mcOMRON FINS library: only the members the Omron FINS driver (060, both copies) calls.
// No FINS frames: each PLC is an in-memory device per host:port holding its memory areas as FINS sends them
// (big-endian words; flag areas one byte per element), so a second OmronPLC on the same host:port sees what
// the first one wrote. Bit areas address the words of their word area (CIOBit bit 3 of word 10 is bit 3 of CIO 10).
// Unreachable rule: a host that is not a loopback address (127.0.0.0/8, ::1 or "localhost"), or port 0:
// Connect returns false and LastError starts with "A connection attempt failed".
// The two driver copies spell the enum members differently; both spellings are declared, as aliases.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Net;

namespace mcOMRON
{
    public enum TransportType
    {
        Tcp = 0,
        TCP_IP = Tcp
    }

    public enum MemoryArea
    {
        None = 0,
        CIO,
        Work,
        Holding,
        Auxiliary,
        DataMemory,
        TimerCounterFlag,
        TimerCounterPV,
        TaskFlag,
        TaskStatus,
        CIOBit,
        WorkBit,
        HoldingBit,
        AuxiliaryBit,
        DataMemoryBit,

        NONE = None,
        WORK = Work,
        HOLDING = Holding,
        AUXILIARY = Auxiliary,
        DATAMEMORY = DataMemory,
        TIMERFLAG = TimerCounterFlag,
        COUNTERFLAG = TimerCounterFlag,
        TIMERPV = TimerCounterPV,
        COUNTERPV = TimerCounterPV,
        TASKFLAG = TaskFlag,
        TASKSTATUS = TaskStatus,
        CIOBIT = CIOBit,
        WORKBIT = WorkBit,
        HOLDINGBIT = HoldingBit,
        AUXILIARYBIT = AuxiliaryBit,
        DATAMEMORYBIT = DataMemoryBit
    }

    /// <summary>The command layer of a PLC connection; Transport is null until Connect succeeds.</summary>
    public sealed class FinsCommand
    {
        public object Transport { get; internal set; }
    }

    public class OmronPLC
    {
        private readonly string host;
        private readonly int port;
        private Device device;

        public FinsCommand _finsCmd = new FinsCommand();

        public OmronPLC(TransportType transport, string ip, int port, int timeout)
        {
            host = ip;
            this.port = port;
        }

        public bool Connected => device != null;

        public string LastError { get; private set; } = "";

        public bool Connect()
        {
            if (!IsReachable(host, port))
            {
                LastError = $"A connection attempt failed: {host}:{port} did not respond.";
                return false;
            }
            device = Device.For(HostKey(host) + ":" + port);
            _finsCmd.Transport = device;
            LastError = "";
            return true;
        }

        public void Close()
        {
            device = null;
            _finsCmd.Transport = null;
        }

        /// <summary>Reads count elements from start: two bytes per word, one byte per flag or per bit.</summary>
        public bool Read(MemoryArea area, ushort start, ref byte[] data, int count)
        {
            if (!Ready(area))
            {
                return false;
            }
            int bytes = Math.Min(count * Device.ElementBytes(area), data.Length);
            device.Read(area, start, 0, data, bytes);
            return true;
        }

        /// <summary>Writes count elements from start (and, in bit areas, from bit offset of that word).</summary>
        public bool Write(MemoryArea area, ushort start, byte offset, ref byte[] data, int count)
        {
            if (!Ready(area))
            {
                return false;
            }
            int bytes = Math.Min(count * Device.ElementBytes(area), data.Length);
            device.Write(area, start, offset, data, bytes);
            return true;
        }

        private bool Ready(MemoryArea area)
        {
            if (device == null)
            {
                LastError = "Receiving error: not connected.";
                return false;
            }
            if (area == MemoryArea.None)
            {
                LastError = "Invalid memory area.";
                return false;
            }
            return true;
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

        /// <summary>One PLC: per area a byte image (words big-endian, flag areas one byte per element).</summary>
        private sealed class Device
        {
            private static readonly ConcurrentDictionary<string, Device> devices = new ConcurrentDictionary<string, Device>(StringComparer.OrdinalIgnoreCase);
            private readonly Dictionary<MemoryArea, byte[]> areas = new Dictionary<MemoryArea, byte[]>();

            internal static Device For(string key) => devices.GetOrAdd(key, _ => new Device());

            internal static int ElementBytes(MemoryArea area) => IsWordArea(area) ? 2 : 1;

            private static bool IsWordArea(MemoryArea area)
            {
                switch (area)
                {
                    case MemoryArea.CIO:
                    case MemoryArea.Work:
                    case MemoryArea.Holding:
                    case MemoryArea.Auxiliary:
                    case MemoryArea.DataMemory:
                    case MemoryArea.TimerCounterPV:
                        return true;
                    default:
                        return false;
                }
            }

            private static MemoryArea WordAreaOf(MemoryArea area)
            {
                switch (area)
                {
                    case MemoryArea.CIOBit: return MemoryArea.CIO;
                    case MemoryArea.WorkBit: return MemoryArea.Work;
                    case MemoryArea.HoldingBit: return MemoryArea.Holding;
                    case MemoryArea.AuxiliaryBit: return MemoryArea.Auxiliary;
                    case MemoryArea.DataMemoryBit: return MemoryArea.DataMemory;
                    default: return MemoryArea.None;
                }
            }

            internal void Read(MemoryArea area, int start, int bit, byte[] data, int bytes)
            {
                lock (areas)
                {
                    MemoryArea words = WordAreaOf(area);
                    for (int i = 0; i < bytes; i++)
                    {
                        if (words != MemoryArea.None)
                        {
                            int position = bit + i;
                            data[i] = (byte)(GetBit(words, start + position / 16, position % 16) ? 1 : 0);
                        }
                        else
                        {
                            data[i] = Image(area, start * ElementBytes(area) + i)[start * ElementBytes(area) + i];
                        }
                    }
                }
            }

            internal void Write(MemoryArea area, int start, int bit, byte[] data, int bytes)
            {
                lock (areas)
                {
                    MemoryArea words = WordAreaOf(area);
                    for (int i = 0; i < bytes; i++)
                    {
                        if (words != MemoryArea.None)
                        {
                            int position = bit + i;
                            SetBit(words, start + position / 16, position % 16, data[i] != 0);
                        }
                        else
                        {
                            Image(area, start * ElementBytes(area) + i)[start * ElementBytes(area) + i] = data[i];
                        }
                    }
                }
            }

            private bool GetBit(MemoryArea area, int word, int bit)
            {
                byte[] image = Image(area, word * 2 + 1);
                int value = (image[word * 2] << 8) | image[word * 2 + 1];
                return (value & (1 << bit)) != 0;
            }

            private void SetBit(MemoryArea area, int word, int bit, bool on)
            {
                byte[] image = Image(area, word * 2 + 1);
                int value = (image[word * 2] << 8) | image[word * 2 + 1];
                value = on ? value | (1 << bit) : value & ~(1 << bit);
                image[word * 2] = (byte)(value >> 8);
                image[word * 2 + 1] = (byte)value;
            }

            /// <summary>The area's image, grown to hold index.</summary>
            private byte[] Image(MemoryArea area, int index)
            {
                if (!areas.TryGetValue(area, out byte[] image) || image.Length <= index)
                {
                    byte[] grown = new byte[Math.Max(index + 1, (image?.Length ?? 0) * 2)];
                    if (image != null)
                    {
                        Buffer.BlockCopy(image, 0, grown, 0, image.Length);
                    }
                    areas[area] = image = grown;
                }
                return image;
            }
        }
    }
}
