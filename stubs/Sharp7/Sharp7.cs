// Stand-in for the Sharp7 S7 client: only the members the Siemens S7 classic driver (110) calls.
// No ISO-on-TCP traffic: each PLC is an in-memory device per IP address (inputs, outputs, flags, data blocks,
// timers, counters), so a second S7Client connected to the same address sees what the first one wrote.
// Unreachable rule: an address that is not a loopback address (127.0.0.0/8, ::1 or "localhost") makes
// ConnectTo/Connect return errTCPConnectionFailed; area calls on a client that is not connected return
// errTCPNotConnected.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Net;
using System.Text;

namespace Sharp7
{
    public class S7Client
    {
        public const ushort CONNTYPE_PG = 0x01;
        public const ushort CONNTYPE_OP = 0x02;
        public const ushort CONNTYPE_BASIC = 0x03;

        private const int errTCPConnectionFailed = 0x0002;
        private const int errTCPNotConnected = 0x0009;
        private const int errCliInvalidParams = 0x00200000;

        private string address;
        private Device device;

        public bool Connected => device != null;

        /// <summary>
        /// Rack, slot and connectionType are ignored in this stub, while Sharp7 uses them to
        /// address the CPU; only the address matters here.
        /// </summary>
        public int ConnectTo(string address, int rack, int slot, ushort connectionType)
        {
            this.address = address;
            return Connect();
        }

        /// <summary>
        /// Both TSAPs and connectionType are ignored in this stub, while Sharp7 sends the TSAPs in
        /// its ISO connection request; the address is only kept for a later Connect.
        /// </summary>
        public void SetConnectionParams(string address, ushort localTSAP, ushort remoteTSAP, ushort connectionType)
        {
            this.address = address;
        }

        public int Connect()
        {
            device = null;
            if (!IsReachable(address))
            {
                return errTCPConnectionFailed;
            }
            device = Device.For(HostKey(address));
            return 0;
        }

        public int Disconnect()
        {
            device = null;
            return 0;
        }

        public string ErrorText(int error)
        {
            switch (error)
            {
                case 0: return "OK";
                case errTCPConnectionFailed: return "TCP : Connection failed";
                case errTCPNotConnected: return "TCP : Not connected";
                case errCliInvalidParams: return "CLI : Invalid parameter";
                default: return "CLI : Unknown error (0x" + error.ToString("X") + ")";
            }
        }

        public int EBRead(int start, int size, byte[] buffer) => ReadBytes("PE", start, size, buffer);
        public int ABRead(int start, int size, byte[] buffer) => ReadBytes("PA", start, size, buffer);
        public int MBRead(int start, int size, byte[] buffer) => ReadBytes("MK", start, size, buffer);
        public int DBRead(int dbNumber, int start, int size, byte[] buffer) => ReadBytes("DB" + dbNumber, start, size, buffer);

        // The callers always pass false as the last argument; the stand-in gives it no meaning.
        public int EBWrite(int start, int size, byte[] buffer, bool flag) => WriteBytes("PE", start, size, buffer);
        public int ABWrite(int start, int size, byte[] buffer, bool flag) => WriteBytes("PA", start, size, buffer);
        public int MBWrite(int start, int size, byte[] buffer, bool flag) => WriteBytes("MK", start, size, buffer);
        public int DBWrite(int dbNumber, int start, int size, byte[] buffer, bool flag) => WriteBytes("DB" + dbNumber, start, size, buffer);

        public int TMRead(int start, int amount, ushort[] buffer) => ReadWords("TM", start, amount, buffer);
        public int CTRead(int start, int amount, ushort[] buffer) => ReadWords("CT", start, amount, buffer);
        public int TMWrite(int start, int amount, ushort[] buffer) => WriteWords("TM", start, amount, buffer);
        public int CTWrite(int start, int amount, ushort[] buffer) => WriteWords("CT", start, amount, buffer);

        private int ReadBytes(string area, int start, int size, byte[] buffer)
        {
            if (device == null)
            {
                return errTCPNotConnected;
            }
            if (buffer == null || start < 0 || size < 0 || size > buffer.Length)
            {
                return errCliInvalidParams;
            }
            device.Read(area, start, buffer, size);
            return 0;
        }

        private int WriteBytes(string area, int start, int size, byte[] buffer)
        {
            if (device == null)
            {
                return errTCPNotConnected;
            }
            if (buffer == null || start < 0 || size < 0 || size > buffer.Length)
            {
                return errCliInvalidParams;
            }
            device.Write(area, start, buffer, size);
            return 0;
        }

        // Timers and counters are one 16-bit word each, kept big-endian in their area.
        private int ReadWords(string area, int start, int amount, ushort[] buffer)
        {
            if (device == null)
            {
                return errTCPNotConnected;
            }
            if (buffer == null || start < 0 || amount < 0)
            {
                return errCliInvalidParams;
            }
            int count = Math.Min(amount, buffer.Length);
            byte[] raw = new byte[count * 2];
            device.Read(area, start * 2, raw, raw.Length);
            for (int i = 0; i < count; i++)
            {
                buffer[i] = (ushort)((raw[i * 2] << 8) | raw[i * 2 + 1]);
            }
            return 0;
        }

        private int WriteWords(string area, int start, int amount, ushort[] buffer)
        {
            if (device == null)
            {
                return errTCPNotConnected;
            }
            if (buffer == null || start < 0 || amount < 0)
            {
                return errCliInvalidParams;
            }
            int count = Math.Min(amount, buffer.Length);
            byte[] raw = new byte[count * 2];
            for (int i = 0; i < count; i++)
            {
                raw[i * 2] = (byte)(buffer[i] >> 8);
                raw[i * 2 + 1] = (byte)buffer[i];
            }
            device.Write(area, start * 2, raw, raw.Length);
            return 0;
        }

        /// <summary>"localhost" and 127.0.0.1 name the same device.</summary>
        private static string HostKey(string host) => string.Equals(host.Trim(), "localhost", StringComparison.OrdinalIgnoreCase) ? "127.0.0.1" : host.Trim();

        private static bool IsReachable(string address)
        {
            if (string.IsNullOrWhiteSpace(address))
            {
                return false;
            }
            string host = address.Trim();
            if (string.Equals(host, "localhost", StringComparison.OrdinalIgnoreCase))
            {
                return true;
            }
            return IPAddress.TryParse(host, out IPAddress ip) && IPAddress.IsLoopback(ip);
        }

        /// <summary>One PLC of the in-memory device: its areas grow as they are written.</summary>
        private sealed class Device
        {
            private static readonly ConcurrentDictionary<string, Device> devices = new ConcurrentDictionary<string, Device>(StringComparer.OrdinalIgnoreCase);
            private readonly Dictionary<string, byte[]> areas = new Dictionary<string, byte[]>();

            internal static Device For(string address) => devices.GetOrAdd(address, _ => new Device());

            internal void Read(string area, int start, byte[] buffer, int size)
            {
                lock (areas)
                {
                    Array.Clear(buffer, 0, size);
                    // An area that was never written reads as zeros and the call returns 0 in this
                    // stub, where a real PLC answers a read of a data block that does not exist
                    // with an error.
                    if (areas.TryGetValue(area, out byte[] data) && start < data.Length)
                    {
                        Buffer.BlockCopy(data, start, buffer, 0, Math.Min(size, data.Length - start));
                    }
                }
            }

            internal void Write(string area, int start, byte[] buffer, int size)
            {
                lock (areas)
                {
                    if (!areas.TryGetValue(area, out byte[] data))
                    {
                        data = new byte[0];
                    }
                    if (data.Length < start + size)
                    {
                        Array.Resize(ref data, start + size);
                    }
                    Buffer.BlockCopy(buffer, 0, data, start, size);
                    areas[area] = data;
                }
            }
        }
    }

    /// <summary>S7 data encodings: big-endian numbers, S7 STRING, DATE and BCD counters.</summary>
    public static class S7
    {
        private static readonly DateTime DateBase = new DateTime(1990, 1, 1);

        /// <summary>Size in bytes of an S7 word-length code (1 bit, 2 byte, 3 char, 4 word, 5 int, 6 dword, 7 dint, 8 real, 28 counter, 29 timer).</summary>
        public static int DataSizeByte(int wordLength)
        {
            switch (wordLength)
            {
                case 1: return 1;
                case 2: return 1;
                case 3: return 1;
                case 4: return 2;
                case 5: return 2;
                case 6: return 4;
                case 7: return 4;
                case 8: return 4;
                case 28: return 2;
                case 29: return 2;
                default: return 0;
            }
        }

        public static bool GetBitAt(byte[] buffer, int pos, int bit) => (buffer[pos] & (1 << (bit & 7))) != 0;

        public static void SetBitAt(ref byte[] buffer, int pos, int bit, bool value)
        {
            if (value)
            {
                buffer[pos] = (byte)(buffer[pos] | (1 << (bit & 7)));
            }
            else
            {
                buffer[pos] = (byte)(buffer[pos] & ~(1 << (bit & 7)));
            }
        }

        public static int GetSIntAt(byte[] buffer, int pos) => (sbyte)buffer[pos];
        public static void SetSIntAt(byte[] buffer, int pos, int value) => buffer[pos] = (byte)Math.Max(sbyte.MinValue, Math.Min(sbyte.MaxValue, value));
        public static byte GetUSIntAt(byte[] buffer, int pos) => buffer[pos];
        public static void SetUSIntAt(byte[] buffer, int pos, byte value) => buffer[pos] = value;

        public static short GetIntAt(byte[] buffer, int pos) => (short)((buffer[pos] << 8) | buffer[pos + 1]);
        public static void SetIntAt(byte[] buffer, int pos, short value) => SetWordAt(buffer, pos, (ushort)value);
        public static void SetUIntAt(byte[] buffer, int pos, ushort value) => SetWordAt(buffer, pos, value);
        public static ushort GetWordAt(byte[] buffer, int pos) => (ushort)((buffer[pos] << 8) | buffer[pos + 1]);

        public static void SetWordAt(byte[] buffer, int pos, ushort value)
        {
            buffer[pos] = (byte)(value >> 8);
            buffer[pos + 1] = (byte)value;
        }

        public static int GetDIntAt(byte[] buffer, int pos) => (int)GetDWordAt(buffer, pos);
        public static void SetDIntAt(byte[] buffer, int pos, int value) => SetDWordAt(buffer, pos, (uint)value);
        public static uint GetUDIntAt(byte[] buffer, int pos) => GetDWordAt(buffer, pos);

        public static uint GetDWordAt(byte[] buffer, int pos)
        {
            return ((uint)buffer[pos] << 24) | ((uint)buffer[pos + 1] << 16) | ((uint)buffer[pos + 2] << 8) | buffer[pos + 3];
        }

        public static void SetDWordAt(byte[] buffer, int pos, uint value)
        {
            buffer[pos] = (byte)(value >> 24);
            buffer[pos + 1] = (byte)(value >> 16);
            buffer[pos + 2] = (byte)(value >> 8);
            buffer[pos + 3] = (byte)value;
        }

        public static float GetRealAt(byte[] buffer, int pos) => BitConverter.Int32BitsToSingle((int)GetDWordAt(buffer, pos));
        public static void SetRealAt(byte[] buffer, int pos, float value) => SetDWordAt(buffer, pos, (uint)BitConverter.SingleToInt32Bits(value));

        public static double GetLRealAt(byte[] buffer, int pos)
        {
            ulong bits = ((ulong)GetDWordAt(buffer, pos) << 32) | GetDWordAt(buffer, pos + 4);
            return BitConverter.Int64BitsToDouble((long)bits);
        }

        public static void SetLRealAt(byte[] buffer, int pos, double value)
        {
            ulong bits = (ulong)BitConverter.DoubleToInt64Bits(value);
            SetDWordAt(buffer, pos, (uint)(bits >> 32));
            SetDWordAt(buffer, pos + 4, (uint)bits);
        }

        /// <summary>DATE: days since 1990-01-01 in one word.</summary>
        public static DateTime GetDateAt(byte[] buffer, int pos) => DateBase.AddDays(GetIntAt(buffer, pos));
        public static void SetDateAt(byte[] buffer, int pos, DateTime value) => SetIntAt(buffer, pos, (short)(value.Date - DateBase).TotalDays);

        /// <summary>S7 STRING: maximum length byte, current length byte, then the characters.</summary>
        public static int GetStringLength(byte[] buffer, int pos) => buffer[pos + 1];

        public static string GetStringAt(byte[] buffer, int pos)
        {
            int length = Math.Min(buffer[pos + 1], buffer.Length - pos - 2);
            return Encoding.UTF8.GetString(buffer, pos + 2, Math.Max(0, length));
        }

        public static void SetStringAt(byte[] buffer, int pos, int maxLength, string value)
        {
            byte[] text = Encoding.UTF8.GetBytes(value ?? "");
            int length = Math.Min(Math.Min(text.Length, maxLength), buffer.Length - pos - 2);
            buffer[pos] = (byte)maxLength;
            buffer[pos + 1] = (byte)length;
            Buffer.BlockCopy(text, 0, buffer, pos + 2, length);
        }

        /// <summary>A counter word holds its value as three BCD digits.</summary>
        public static int GetCounterAt(ushort[] buffer, int index)
        {
            int word = buffer[index];
            return ((word >> 8) & 0x0F) * 100 + ((word >> 4) & 0x0F) * 10 + (word & 0x0F);
        }

        public static void SetCounterAt(ushort[] buffer, int index, int value)
        {
            value = Math.Max(0, Math.Min(999, value));
            buffer[index] = (ushort)(((value / 100) << 8) | (((value / 10) % 10) << 4) | (value % 10));
        }
    }
}
