/*
 * Drives a Modbus TCP device over one socket. Connect opens it with a timeout, and Read and Write
 * reconnect on demand with the passed or stored configuration. Read groups items by area into
 * Memory planners, sends one request per planned range, fills a word or flag buffer and hands it
 * back to Memory to set item values; Write sends one or two requests per item. Each public method
 * that uses the socket holds lockObject, so transactions never interleave, and item outcomes go
 * out through ReadFinishEvent or WriteFinishEvent. I/O failures close the socket so the next call
 * reconnects.
 */
using System;
using System.Collections.Generic;
using System.Net.Sockets;

namespace SvDrivers
{
    // The Modbus TCP runtime (declared nowhere; written from the driver engine's contract, Memory's packet planner and
    // Converters). Reads are planned per area by Memory (function codes 1-4); writes use 5/15 for coils, 6 for a bit
    // in a holding register (read, change, write) and 16 for registers. Status codes and texts are those of Errors.
    public class Runtime
    {
        public delegate void ReadFinishHandler(DriverItem item);

        public delegate void WriteFinishHandler(DriverItem item);

        public delegate void SendLogHandler(int severity, string message);

        public event ReadFinishHandler ReadFinishEvent;

        public event WriteFinishHandler WriteFinishEvent;

        public event SendLogHandler SendLogEvent;

        /// <summary>
        /// Guards configuration, client, stream and transactionId; Monitor locks are re-entrant, so
        /// Read and Write can call Connect while already holding it.
        /// </summary>
        private readonly object lockObject = new object();
        private Configuration configuration;
        private TcpClient client;
        private NetworkStream stream;
        /// <summary>
        /// Incremented before each request, so the first frame carries 1; as a ushort it wraps back
        /// to 0 after 65535 in the default unchecked context.
        /// </summary>
        private ushort transactionId;

        public int Connect(Configuration config)
        {
            lock (lockObject)
            {
                // Stored before validation, so a later Read or Write with a null config retries
                // with these settings even when this attempt fails.
                configuration = config;
                Close();
                if (config == null || string.IsNullOrEmpty(config.Ip) || config.Port < 1 || config.Port > 65535)
                    return 1;
                try
                {
                    // Non-positive timeouts fall back to 1000 ms, used for the connect wait and
                    // for every later send and receive.
                    int timeout = config.Timeout > 0 ? config.Timeout : 1000;
                    client = new TcpClient();
                    // Wait returns false on timeout; a failed connect makes Wait throw an
                    // AggregateException instead, which is why the handler below logs the inner
                    // exception's message.
                    if (!client.ConnectAsync(config.Ip, config.Port).Wait(timeout))
                        throw new TimeoutException("no answer from " + config.Ip + ":" + config.Port);
                    client.ReceiveTimeout = timeout;
                    client.SendTimeout = timeout;
                    stream = client.GetStream();
                    SendLogEvent?.Invoke(4, "Modbus Driver - Connected to " + config.Ip + ":" + config.Port);
                    return 0;
                }
                catch (Exception ex)
                {
                    SendLogEvent?.Invoke(1, "Modbus Driver - Unexpected exception on connect: " + (ex.InnerException ?? ex).Message);
                    Close();
                    return 1;
                }
            }
        }

        public bool IsConnected()
        {
            // Not locked; client.Connected only reflects the last socket operation, so a dropped
            // device is noticed when a request fails and Close clears the fields.
            return client != null && client.Connected && stream != null;
        }

        public int Disconnect()
        {
            lock (lockObject)
            {
                Close();
            }
            return 0;
        }

        public string GetErrorInfo(int error)
        {
            // Codes missing from the table give null rather than throwing.
            return Errors.TableOfErrors.TryGetValue(error, out string text) ? text : null;
        }

        public int Read(Configuration config, List<DriverItem> items)
        {
            lock (lockObject)
            {
                if (!IsConnected() && Connect(config ?? configuration) != 0)
                {
                    // Every item still gets its read event, with status 1, so callers are never
                    // left waiting.
                    Finish(items, 1, true);
                    return 1;
                }
                var areas = new Dictionary<string, Memory>();
                foreach (DriverItem item in items)
                {
                    // Lower-casing makes area names case-insensitive and makes items that differ
                    // only in case share one Memory.
                    string io = (item.Io ?? "").ToLower();
                    if (FunctionOfArea(io) == 0)
                    {
                        // Items of an unknown area get status 2 at once and are left out of every
                        // request.
                        Finish(new List<DriverItem> { item }, 2, true);
                        continue;
                    }
                    if (!areas.TryGetValue(io, out Memory memory))
                        areas[io] = memory = new Memory(io.EndsWith("register") ? 125 : 2000, 0);
                    memory.Add(item);
                }
                int result = 0;
                foreach (KeyValuePair<string, Memory> area in areas)
                {
                    Memory memory = area.Value;
                    bool bits = !area.Key.EndsWith("register");
                    try
                    {
                        memory.Sort();
                        int start = memory.GetBufferStart();
                        var words = new ushort[memory.GetBufferLength()];
                        var flags = new bool[memory.GetBufferLength()];
                        while (memory.ItemsCount() > 0 && memory.ReadNext())
                        {
                            int from = memory.GetReadBufferStart();
                            int count = memory.GetReadBufferLength();
                            // Request puts the function code in front of the answer, so byte 1 is
                            // the byte count and data starts at byte 2, as indexed below.
                            byte[] answer = Request(FunctionOfArea(area.Key), BuildRange(from, count));
                            // A value lands at index from + 1 - start; for example from 9 with
                            // start 10 writes index 0. Values beyond the buffer end are dropped by
                            // the loop condition.
                            for (int i = 0; i < count && from + 1 - start + i < words.Length; i++)
                            {
                                if (bits)
                                    flags[from + 1 - start + i] = (answer[2 + i / 8] & (1 << (i % 8))) != 0;
                                else
                                    words[from + 1 - start + i] = (ushort)((answer[2 + 2 * i] << 8) | answer[3 + 2 * i]);
                            }
                        }
                        if (memory.ItemsCount() > 0)
                        {
                            if (bits)
                                memory.SetItemsValue(flags);
                            else
                                memory.SetItemsValue(words, (config ?? configuration)?.ByteSwap);
                        }
                        // Status -1 leaves each item's status as it stands and only raises the
                        // read events.
                        Finish(memory.GetItems(), -1, true);
                    }
                    catch (Exception ex)
                    {
                        SendLogEvent?.Invoke(1, "Modbus Driver - Unexpected exception on read: " + ex.Message);
                        // Only transport failures drop the socket; a Modbus exception answer keeps
                        // the connection for the remaining areas.
                        if (ex is System.IO.IOException || ex is SocketException || ex is ObjectDisposedException)
                            Close();
                        Finish(memory.GetItems(), 2, true);
                        // One failing area does not stop the others; the method returns 2 if any
                        // area failed.
                        result = 2;
                    }
                    // Runs on success and failure alike, so the items Memory keeps apart are
                    // reported in both cases.
                    Finish(memory.GetErrorItems(), -1, true);
                }
                return result;
            }
        }

        public int Write(Configuration config, List<DriverItem> items)
        {
            lock (lockObject)
            {
                if (!IsConnected() && Connect(config ?? configuration) != 0)
                {
                    Finish(items, 1, false);
                    return 1;
                }
                int result = 0;
                foreach (DriverItem item in items)
                {
                    try
                    {
                        string io = (item.Io ?? "").ToLower();
                        string[] parts = (item.Address ?? "").Split('.');
                        // Addresses are 1-based in items and 0-based on the wire: "10.3" becomes
                        // address 9 with bit 3, and a non-numeric address throws and ends as
                        // status 3.
                        int address = int.Parse(parts[0]) - 1;
                        if (io == "coilstatus")
                        {
                            bool[] flags = Converters.ConvertValuesToBoolArray(item.Values);
                            // A single coil uses function 5, where 0xFF00 means on and 0 means
                            // off.
                            if (flags.Length == 1)
                                Request(5, BuildRange(address, flags[0] ? 0xFF00 : 0));
                            else
                                Request(15, Concat(BuildRange(address, flags.Length), PackBits(flags)));
                        }
                        else if (io == "holdingregister")
                        {
                            if ((item.Type ?? "").ToLower() == "bit")
                            {
                                byte[] answer = Request(3, BuildRange(address, 1));
                                ushort full = (ushort)((answer[2] << 8) | answer[3]);
                                // Without a dot the first bit (0) is changed.
                                int bit = parts.Length > 1 ? int.Parse(parts[1]) : 0;
                                // The new word is built from the value just read, so the other 15
                                // bits are written back unchanged.
                                Request(6, BuildRange(address, Converters.ConvertValuesToUShortBit(item.Values, full, bit)));
                            }
                            else
                            {
                                ushort[] words = Converters.ConvertValuesToUshortArray(item.Values, item.Length, item.Type, (config ?? configuration)?.ByteSwap);
                                // The write payload is a byte count then big-endian words; two
                                // words give a 5-byte array with data[0] = 4.
                                var data = new byte[1 + 2 * words.Length];
                                data[0] = (byte)(2 * words.Length);
                                for (int i = 0; i < words.Length; i++)
                                {
                                    data[1 + 2 * i] = (byte)(words[i] >> 8);
                                    data[2 + 2 * i] = (byte)words[i];
                                }
                                Request(16, Concat(BuildRange(address, words.Length), data));
                            }
                        }
                        else
                        {
                            throw new InvalidOperationException("area " + item.Io + " is read-only");
                        }
                        item.Status = 0;
                    }
                    catch (Exception ex)
                    {
                        SendLogEvent?.Invoke(1, "Modbus Driver - Unexpected exception on write: " + ex.Message);
                        if (ex is System.IO.IOException || ex is SocketException || ex is ObjectDisposedException)
                            Close();
                        // Any failure, including a read-only area, marks only this item, and the
                        // loop continues with the next one.
                        item.Status = 3;
                        result = 3;
                    }
                    WriteFinishEvent?.Invoke(item);
                }
                return result;
            }
        }

        /// <summary>
        /// Returns the Modbus read function code for a lower-cased area name, or 0 when the name is
        /// unknown.
        /// </summary>
        private static int FunctionOfArea(string io)
        {
            switch (io)
            {
                case "coilstatus": return 1;
                case "inputstatus": return 2;
                case "holdingregister": return 3;
                case "inputregister": return 4;
                default: return 0;
            }
        }

        /// <summary>
        /// A negative status leaves item statuses untouched; read selects which event is raised for
        /// each item.
        /// </summary>
        private void Finish(List<DriverItem> items, int status, bool read)
        {
            foreach (DriverItem item in items)
            {
                if (status >= 0)
                    item.Status = status;
                if (read)
                    ReadFinishEvent?.Invoke(item);
                else
                    WriteFinishEvent?.Invoke(item);
            }
        }

        /// <summary>
        /// Encodes two 16-bit big-endian values, such as address and count or address and value;
        /// bits above 16 are lost.
        /// </summary>
        private static byte[] BuildRange(int first, int second)
        {
            return new[] { (byte)(first >> 8), (byte)first, (byte)(second >> 8), (byte)second };
        }

        private static byte[] Concat(byte[] a, byte[] b)
        {
            var all = new byte[a.Length + b.Length];
            a.CopyTo(all, 0);
            b.CopyTo(all, a.Length);
            return all;
        }

        private static byte[] PackBits(bool[] flags)
        {
            // One byte-count byte, then the flags packed least significant bit first: 10 flags
            // need 2 data bytes, so data[0] = 2.
            var data = new byte[1 + (flags.Length + 7) / 8];
            data[0] = (byte)(data.Length - 1);
            for (int i = 0; i < flags.Length; i++)
                if (flags[i])
                    data[1 + i / 8] |= (byte)(1 << (i % 8));
            return data;
        }

        // One Modbus TCP transaction: MBAP header (transaction, protocol 0, length, unit) and the PDU; returns the
        // answer's PDU data after the function code, or throws on a Modbus exception answer.
        private byte[] Request(int function, byte[] data)
        {
            ushort id = ++transactionId;
            // The MBAP length counts the unit byte, the function byte and the data; bytes 2 and 3
            // stay zero as the protocol id.
            int length = 2 + data.Length;
            var frame = new byte[6 + length];
            frame[0] = (byte)(id >> 8);
            frame[1] = (byte)id;
            frame[4] = (byte)(length >> 8);
            frame[5] = (byte)length;
            // Uses the configuration stored by Connect; the cast keeps only the low 8 bits of
            // SlaveId.
            frame[6] = (byte)configuration.SlaveId;
            frame[7] = (byte)function;
            data.CopyTo(frame, 8);
            stream.Write(frame, 0, frame.Length);
            byte[] header = ReadExactly(7);
            // The 7-byte header ends with the unit byte, which the length includes, so one is
            // subtracted to get the PDU size.
            int rest = ((header[4] << 8) | header[5]) - 1;
            byte[] pdu = ReadExactly(rest);
            // A set high bit in the returned function code marks an exception answer, whose next
            // byte is the exception code.
            if ((pdu[0] & 0x80) != 0)
                throw new InvalidOperationException("Modbus exception " + pdu[1] + " on function " + function);
            var answer = new byte[pdu.Length - 1];
            Array.Copy(pdu, 1, answer, 0, answer.Length);
            return function <= 4 ? Concat(new byte[] { (byte)function }, answer) : answer;
        }

        private byte[] ReadExactly(int count)
        {
            var buffer = new byte[count];
            int done = 0;
            while (done < count)
            {
                // NetworkStream.Read may return fewer bytes than asked, so it loops; a receive
                // timeout surfaces as an IOException, which the callers treat as a lost
                // connection.
                int n = stream.Read(buffer, done, count - done);
                if (n <= 0)
                    throw new System.IO.IOException("connection closed by the device");
                done += n;
            }
            return buffer;
        }

        private void Close()
        {
            // Dispose errors are ignored; nulling the fields is what makes IsConnected false and
            // triggers a reconnect on the next call.
            try { stream?.Dispose(); client?.Dispose(); } catch { }
            stream = null;
            client = null;
        }
    }
}
