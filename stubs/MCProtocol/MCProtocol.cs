// Stand-in for the MCProtocol library (Mitsubishi MC protocol, FX5 CPU): only the members the Mitsubishi
// driver (069) calls. No MC frames: each PLC is an in-memory device per host:port with word devices (D, W, R...)
// and bit devices (X, Y, M...) kept by device letter and number, so a second FX5CPU on the same host:port sees
// what the first one wrote. X/Y numbers are octal, B/W/SB/SW hexadecimal, the others decimal.
// Unreachable rule: a host that is not a loopback address (127.0.0.0/8, ::1 or "localhost"), or port 0:
// Open returns false; Read/Write on a PLC that is not open throw InvalidOperationException.
// The driver spells two VarType members two ways (Unknown/None, String/Str); both are declared, as aliases.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Text;
using MCProtocol.Protocol;

namespace MCProtocol.Protocol
{
    public enum VarType
    {
        None = 0,
        Unknown = None,
        Bit,
        Word,
        UWord,
        DWord,
        UDWord,
        Float,
        Str,
        String = Str
    }
}

namespace MCProtocol
{
    public class FX5CPU
    {
        private readonly string host;
        private readonly int port;
        private Device device;

        public FX5CPU(string ip, int port)
        {
            host = ip;
            this.port = port;
        }

        public bool IsConnected => device != null;

        /// <summary>True while the PLC answers; the in-memory PLC answers whenever it is open.</summary>
        public bool IsAvailable => device != null;

        public bool Open()
        {
            device = IsReachable(host, port) ? Device.For(HostKey(host) + ":" + port) : null;
            return device != null;
        }

        public void Close()
        {
            device = null;
        }

        /// <summary>Reads length elements from deviceName: one value for length 1, else an array; Str gives 2 characters per word.</summary>
        public object Read(string deviceName, VarType varType, ushort length)
        {
            Device plc = Connected();
            (string letter, int number) = Parse(deviceName);
            int count = Math.Max((int)length, 1);
            switch (varType)
            {
                case VarType.Bit:
                    return Shape(Enumerable.Range(0, count).Select(i => plc.GetBit(letter, number + i)).ToArray());
                case VarType.Word:
                    return Shape(Enumerable.Range(0, count).Select(i => (short)plc.GetWord(letter, number + i)).ToArray());
                case VarType.UWord:
                    return Shape(Enumerable.Range(0, count).Select(i => plc.GetWord(letter, number + i)).ToArray());
                case VarType.DWord:
                    return Shape(Enumerable.Range(0, count).Select(i => (int)plc.GetDWord(letter, number + 2 * i)).ToArray());
                case VarType.UDWord:
                    return Shape(Enumerable.Range(0, count).Select(i => plc.GetDWord(letter, number + 2 * i)).ToArray());
                case VarType.Float:
                    return Shape(Enumerable.Range(0, count).Select(i => BitConverter.Int32BitsToSingle((int)plc.GetDWord(letter, number + 2 * i))).ToArray());
                case VarType.Str:
                    var bytes = new List<byte>();
                    for (int i = 0; i < count; i++)
                    {
                        ushort word = plc.GetWord(letter, number + i);
                        bytes.Add((byte)word);
                        bytes.Add((byte)(word >> 8));
                    }
                    return Encoding.ASCII.GetString(bytes.ToArray()).TrimEnd('\0');
                default:
                    return null;
            }
        }

        /// <summary>Writes a value (or an array of length values) from deviceName on; false for a type that has no layout.</summary>
        public bool Write(string deviceName, VarType varType, ushort length, object value)
        {
            Device plc = Connected();
            (string letter, int number) = Parse(deviceName);
            Array values = value as Array ?? new[] { value };
            switch (varType)
            {
                case VarType.Bit:
                    for (int i = 0; i < values.Length; i++)
                    {
                        plc.SetBit(letter, number + i, Convert.ToBoolean(values.GetValue(i)));
                    }
                    return true;
                case VarType.Word:
                case VarType.UWord:
                    for (int i = 0; i < values.Length; i++)
                    {
                        plc.SetWord(letter, number + i, unchecked((ushort)Convert.ToInt64(values.GetValue(i))));
                    }
                    return true;
                case VarType.DWord:
                case VarType.UDWord:
                    for (int i = 0; i < values.Length; i++)
                    {
                        plc.SetDWord(letter, number + 2 * i, unchecked((uint)Convert.ToInt64(values.GetValue(i))));
                    }
                    return true;
                case VarType.Float:
                    for (int i = 0; i < values.Length; i++)
                    {
                        plc.SetDWord(letter, number + 2 * i, (uint)BitConverter.SingleToInt32Bits(Convert.ToSingle(values.GetValue(i))));
                    }
                    return true;
                case VarType.Str:
                    byte[] text = Encoding.ASCII.GetBytes(Convert.ToString(value) ?? "");
                    int words = Math.Max((int)length, (text.Length + 1) / 2);
                    for (int i = 0; i < words; i++)
                    {
                        byte low = 2 * i < text.Length ? text[2 * i] : (byte)0;
                        byte high = 2 * i + 1 < text.Length ? text[2 * i + 1] : (byte)0;
                        plc.SetWord(letter, number + i, (ushort)(low | (high << 8)));
                    }
                    return true;
                default:
                    return false;
            }
        }

        private Device Connected()
        {
            return device ?? throw new InvalidOperationException("The PLC connection is not open.");
        }

        private static object Shape<T>(T[] values) => values.Length == 1 ? (object)values[0] : values;

        private static (string, int) Parse(string deviceName)
        {
            string name = (deviceName ?? "").Trim().ToUpperInvariant();
            int split = 0;
            while (split < name.Length && char.IsLetter(name[split]))
            {
                split++;
            }
            string letter = name.Substring(0, split);
            string digits = name.Substring(split);
            if (letter.Length == 0 || digits.Length == 0)
            {
                throw new ArgumentException($"'{deviceName}' is not a device name.", nameof(deviceName));
            }
            int radix = letter == "X" || letter == "Y" ? 8 : letter == "B" || letter == "W" || letter == "SB" || letter == "SW" ? 16 : 10;
            return (letter, Convert.ToInt32(digits, radix));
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

        /// <summary>One PLC: words and bits by device letter and number (a double word is two words, low word first).</summary>
        private sealed class Device
        {
            private static readonly ConcurrentDictionary<string, Device> devices = new ConcurrentDictionary<string, Device>(StringComparer.OrdinalIgnoreCase);
            private readonly Dictionary<(string, int), ushort> words = new Dictionary<(string, int), ushort>();
            private readonly Dictionary<(string, int), bool> bits = new Dictionary<(string, int), bool>();

            internal static Device For(string key) => devices.GetOrAdd(key, _ => new Device());

            internal bool GetBit(string letter, int number)
            {
                lock (bits)
                {
                    return bits.TryGetValue((letter, number), out bool on) && on;
                }
            }

            internal void SetBit(string letter, int number, bool on)
            {
                lock (bits)
                {
                    bits[(letter, number)] = on;
                }
            }

            internal ushort GetWord(string letter, int number)
            {
                lock (words)
                {
                    return words.TryGetValue((letter, number), out ushort value) ? value : (ushort)0;
                }
            }

            internal void SetWord(string letter, int number, ushort value)
            {
                lock (words)
                {
                    words[(letter, number)] = value;
                }
            }

            internal uint GetDWord(string letter, int number) => GetWord(letter, number) | ((uint)GetWord(letter, number + 1) << 16);

            internal void SetDWord(string letter, int number, uint value)
            {
                SetWord(letter, number, (ushort)value);
                SetWord(letter, number + 1, (ushort)(value >> 16));
            }
        }
    }
}
