/*
 * Reads and writes Omron PLC memory over FINS/TCP through one OmronPLC connection, which is kept
 * alongside the active Configuration, and returns integer codes whose text GetErrorInfo looks up.
 * Read sorts DriverItems into eleven per-register MemoryAreaReadHelper groups, reads each group in
 * one or more requests, and reports every item through ReadFinishEvent. Write checks each item's
 * register and, for AR, its range, then WriteDriverItem encodes the values into byte-swapped words
 * and sends them. Both paths reconnect with the stored configuration when the link is down, and
 * failures go through SetErrorCode, which sets Status, clears Values and raises the matching
 * finish event.
 */
using System;
using System.Collections.Generic;
using mcOMRON;
using SvObjects;

namespace DorvaRex
{
    public partial class Runtime
    {
        /// <summary>
        /// Set by Connect and cleared by CloseProtocolConnection. Read, Write and WriteDriverItem
        /// treat null as not configured (code 2), and they pass it back to Connect when
        /// reconnecting.
        /// </summary>
        private Configuration _configuration;
        /// <summary>
        /// Replaced on each successful Connect after the previous instance is closed, and set to
        /// null by CloseProtocolConnection.
        /// </summary>
        private OmronPLC fins;
        /// <summary>
        /// While true, unexpected exceptions during read or write are not sent to SendLogEvent. A
        /// successful Connect sets it false and a successful Disconnect sets it true.
        /// </summary>
        private bool _readException;
        /// <summary>
        /// Held only around fins.Read and fins.Write, so transfers from different threads do not
        /// interleave on the connection; encoding, decoding and event callbacks run outside it.
        /// </summary>
        private readonly object _lock = new object();

        //Events
        public event ReadFinishHandler ReadFinishEvent;
        public event WriteFinishHandler WriteFinishEvent;
        /// <summary>
        /// Receives a level and a message; each call in this class passes level 1.
        /// </summary>
        public event SendLogHandler SendLogEvent;

        /// <summary>
        /// Returns 0 on success, 1 for a null config, 14 when Type is not exactly "TCP/IP", 2 when
        /// the PLC connect fails and 10 on any exception. The config is stored before the type
        /// check, so a rejected type still replaces the stored configuration.
        /// </summary>
        public int Connect(Configuration config)
        {
            try
            {
                if (config == null)
                {
                    return 1;
                }

                _configuration = config;

                if (_configuration.Type != "TCP/IP")
                {
                    return 14;
                }

                //FINS
                if (fins != null)
                {
                    // Any earlier connection is closed before a new one replaces it.
                    fins.Close();
                }
                fins = new OmronPLC(TransportType.Tcp, _configuration.Ip, _configuration.Port, _configuration.Timeout);
                if (fins.Connect() == false)
                {
                    return 2;
                }

            }
            catch (Exception e)
            {
                SendLogEvent?.Invoke(1, "Omron-FINS - Unexpected exception on connect: " + e.Message);
                // After an exception both the connection and the stored configuration are dropped,
                // so later Read or Write calls return code 2 until Connect succeeds again.
                CloseProtocolConnection();
                return 10;
            }

            // Reset so that exceptions on the new connection are logged again.
            _readException = false;
            return 0;
            
        }

        public bool IsConnected()
        {
            if (fins == null)
            {
                return false;
            }
            return (fins.Connected);
        }

        public int Disconnect()
        {
            try
            {
                // Returns 13 if closing throws, otherwise 0.
                CloseProtocolConnection();
            }
            catch (Exception e)
            {
                _readException = false;
                SendLogEvent?.Invoke(1, "Omron-FINS - Unexpected exception on disconnect: " + e.Message);
                return 13;
            }

            _readException = true;
            return 0;
        }

        public string GetErrorInfo(int error)
        {
            // An unknown code gives null rather than a message.
            if (ErrorCodes.ErrorCatalog.ErrorMessages.ContainsKey(error))
            {
                if (ErrorCodes.ErrorCatalog.ErrorMessages.TryGetValue(error, out string value))
                {
                    return value;
                }
            }
            return null;
        }

        private void CloseProtocolConnection()
        {
            // The configuration is cleared before Close runs, so if Close throws, the driver
            // already counts as unconfigured while fins stays set; Disconnect turns that exception
            // into code 13.
            _configuration = null;
            if (fins != null)
            {
                fins.Close();
                fins = null;
            }
        }

        public int Read(Configuration config, List<DriverItem> items)
        {
            // An empty list returns 0 without checking or touching the connection.
            if (items.Count < 1)
            {
                return 0;
            }

            // A missing connection, configuration or transport fails every item with code 2 and
            // raises a read event for each.
            if (fins == null || _configuration == null || fins._finsCmd.Transport == null)
            {
                items.ForEach(m =>
                {
                    SetErrorCode(m, 2, true);
                });
                return 2;
            }

            if (IsConnected() == false)
            {
                // Reconnection uses the stored configuration, not the config argument. If Connect
                // throws, the stored configuration is cleared as well.
                if (Connect(_configuration) != 0)
                {
                    items.ForEach(m =>
                    {
                        SetErrorCode(m, 10, true);
                    });
                    return 10; 
                }
            }
            // One helper per supported register, indexed in the same order as the cases below;
            // adding a register needs both a new slot and a new case.
            MemoryAreaReadHelper[] memoryAreaRead = new MemoryAreaReadHelper[11]; 
            for (int i = 0; i < memoryAreaRead.Length; i++)
            {
                memoryAreaRead[i] = new MemoryAreaReadHelper();
            }
            foreach (var item in items)
            {
                switch (item.Register)
                {
                    case "AR(Auxiliary)":
                        memoryAreaRead[0].Add(item);
                        break;
                    case "CIO(I/O)":
                        memoryAreaRead[1].Add(item);
                        break;
                    case "C(Counter Flag)":
                        memoryAreaRead[2].Add(item);
                        break;
                    case "C_PV(Counter PV)":
                        memoryAreaRead[3].Add(item);
                        break;
                    case "DM(Data Memory)":
                        memoryAreaRead[4].Add(item);
                        break;
                    case "HR(Holding)":
                        memoryAreaRead[5].Add(item);
                        break;
                    case "T(Timer Flag)":
                        memoryAreaRead[6].Add(item);
                        break;
                    case "T_PV(Timer PV)":
                        memoryAreaRead[7].Add(item);
                        break;
                    case "TK(Task Status)":
                        memoryAreaRead[8].Add(item);
                        break;
                    case "TK(Task Flag)":
                        memoryAreaRead[9].Add(item);
                        break;
                    case "WR(Work)":
                        memoryAreaRead[10].Add(item);
                        break;
                    default:
                        // An unknown register fails only that item with code 3, and grouping
                        // carries on with the rest.
                        SetErrorCode(item, 3, true);
                        break;
                }
            }
            // Empty groups return at once inside ReadMemoryAreaBlock, so only registers that have
            // items cost a request. Read returns 0 even when items fail; per-item results arrive
            // only through Status and the events.
            foreach (var memoryAreaReadHelper in memoryAreaRead)
            {
                ReadMemoryAreaBlock(memoryAreaReadHelper);
            }
            return 0;
        }

        //Divides the reading of a continuous memoryArea into blocks of a pre-defined size
        private void ReadMemoryAreaBlock(MemoryAreaReadHelper m)
        {
            if(m.ItemsCount() <= 0)
            {
                return;
            }
            // CheckCount runs before any request. The helper itself is read first, then each extra
            // helper from GetOverItems for indexes 0 to GetOverItemsCount minus one, each as its
            // own request.
            m.CheckCount();
            ReadMemoryArea(m);
            int MessageIndex = 0;
            int overItemsCount = m.GetOverItemsCount();
            while (MessageIndex < overItemsCount)
            {
                ReadMemoryArea(m.GetOverItems(MessageIndex));
                MessageIndex++;
            }

        }

        //Reads a memory area 
        private void ReadMemoryArea(MemoryAreaReadHelper m)
        {
            if (m == null)
            {
                SetErrorCode(m, 1, true);
                return;
            }
            object lockObject = _lock;
            try
            {
                string memoryArea = m.GetMemoryArea();
                var memory = Helper.ConvertStringToMemoryArea(memoryArea);
                //Falhou a conversão para Enum
                if (memory == default(MemoryArea))
                {
                    SetErrorCode(m, 7, true);
                    return;
                }

                // Runs before GetCount and GetReadStart, so the count and start come from the
                // adjusted range.
                m.AjustFinalIndex();
                ushort count = m.GetCount();
                ushort address = m.GetReadStart();

                byte[] bytes;
                // Five area names match here: the three Flag areas and both TK areas. They get one
                // byte per element, and other areas get two bytes per word; a count of 10 gives 10
                // bytes or 20 bytes.
                if (memoryArea.Contains("Flag") || memoryArea.Contains("TK"))
                {
                    bytes = new byte[count];
                }
                else
                {
                    bytes = new byte[count * 2];
                }

                // Both counter areas, flag and PV, shift the start address by 32768 before the
                // request, the same as WriteDriverItem does for writes.
                if (memoryArea.Contains("Counter"))
                {
                    address += 32768;
                }

                lock (lockObject)
                {
                    // A failed read gives code 4 to every item in the helper, including the ones
                    // it set aside as errors.
                    if (!fins.Read(memory, address, ref bytes, count))
                    {
                        SetErrorCode(m, 4, true);
                        return;
                    }
                }
                // Values are decoded into the items before any success event fires, so handlers
                // see the new data.
                m.SetItemValues(bytes);
                foreach (var item in m.GetItems())
                {
                    item.Status = 0;
                    ReadFinishEvent?.Invoke(item);
                }
                // Items the helper set aside keep their own Status, but their Values are cleared
                // and a read event is raised for each.
                foreach (var errorItem in m.GetErrorItems())
                {
                    SetErrorCode(errorItem, errorItem.Status, true);
                }
               
            }
            catch (Exception e)
            {
                // Timeouts map to 23 and overflows to 33 without logging; any other exception is
                // logged unless _readException is set, and then maps to 11 for the whole group.
                if (e is TimeoutException)
                {
                    SetErrorCode(m, 23, true);
                    return;
                }
                if (e is OverflowException)
                {
                    SetErrorCode(m, 33, true);
                    return;
                }
                if (_readException == false)
                {
                    SendLogEvent?.Invoke(1,
                        "Omron-FINS - Unexpected exception on read: " + e.Message);
                }
                SetErrorCode(m, 11, true);
            }

        }
        public int Write(Configuration config, List<DriverItem> items)
        {
            // Each item's Values list is captured by index at entry and assigned back to the same
            // item just before it is written.
            List<List<object>> Values = new List<List<object>>();
            if(items != null)
            {
                items.ForEach(item =>
                {
                    Values.Add(item.Values);
                });
            }
            else
            { 
                // A null list returns 0 without raising any event.
                return 0; 
            }

            if (items.Count < 1)
            {
                return 0;
            }

            // Same precondition as Read, but failures raise write events (read flag false).
            if (fins == null || _configuration == null || fins._finsCmd.Transport == null)
            {
                items.ForEach(item =>
                {
                    SetErrorCode(item, 2, false);
                });
                return 2;
            }

            if (IsConnected() == false)
            {
                if (Connect(_configuration) != 0)
                {
                    items.ForEach(item =>
                    {
                        SetErrorCode(item, 10, false);
                    });
                    return 10; 
                }
            }

            // Items are handled one at a time, so a failure in one does not stop the others. Write
            // returns 0 whenever this loop is reached, and per-item results come through Status
            // and WriteFinishEvent.
            for(int i = 0; i < items.Count; i++)
            {
                switch (items[i].Register)
                {
                    // Word-writable registers go straight to WriteDriverItem. Flag and task
                    // registers fall through to the default case and get code 8.
                    case "CIO(I/O)":
                    case "WR(Work)":
                    case "C_PV(Counter PV)":
                    case "DM(Data Memory)":
                    case "HR(Holding)":
                    case "T_PV(Timer PV)":
                        items[i].Values = Values[i];
                        WriteDriverItem(items[i]);
                        break;

                    case "AR(Auxiliary)":
                        ushort startOffset;
                        // The word part before any '.' must parse as a ushort, otherwise the item
                        // gets code 9.
                        if (!ushort.TryParse(items[i].Address.Split('.')[0], out startOffset))
                        {
                            SetErrorCode(items[i], 9, false);
                            break;
                        }
                        // The sum is computed as an int, so a large start plus Length cannot wrap
                        // around as a ushort would.
                        int endOffset = startOffset + items[i].Length;
                        // AR writes are accepted only when start is 448 or more and start plus
                        // length is below 960. Start 450 with Length 4 gives 454 and is written;
                        // start 100 is rejected with code 9.
                        if (startOffset > 447 && endOffset < 960)
                        {
                            items[i].Values = Values[i];
                            WriteDriverItem(items[i]);
                        }
                        else
                        {
                            SetErrorCode(items[i], 9, false);
                        }
                        break;

                    default:
                        SetErrorCode(items[i], 8, false);
                        break;
                }
            }
            return 0;
        }

        /// <summary>
        /// Repeats the configuration and connection checks. Codes: 2 unconfigured, 5 empty
        /// register, 10 reconnect failed, 4 bad address or bit, 8 unknown bit area, 36 bit out of
        /// range, 12 unknown type or unexpected exception, 6 PLC write refused.
        /// </summary>
        private void WriteDriverItem(DriverItem m)
        {
            if (m == null)
            {
                return;
            }

            if (fins == null || _configuration == null || fins._finsCmd.Transport == null)
            {
                SetErrorCode(m, 2, false);
                return;
            }

            if (string.IsNullOrEmpty(m.Register))
            {
                SetErrorCode(m, 5, false);
                return;
            }

            if (IsConnected() == false)
            {
                if (Connect(_configuration) != 0)
                {
                    SetErrorCode(m, 10, false);
                    return;
                }
            }

            object lockObject = _lock;
            try
            {
                string register = m.Register;
                byte[] bytes = null;
                string Type = m.Type;
                // A dot selects a bit write: "100.5" splits into word 100 and bit 5. An address
                // with more than one dot is still a bit write, but its bit stays 0.
                bool hasBit = m.Address.Contains(".");
                int num = m.Length;
                int numOfWords = Helper.GetNumOfWords(Type);
                string[] array = m.Address.Split('.');

                if (!ushort.TryParse(array[0], out ushort address))
                {
                    SetErrorCode(m, 4, false);
                    return;
                }

                byte bit = 0;
                if (array.Length == 2)
                {
                    if (!byte.TryParse(array[1], out bit))
                    {
                        SetErrorCode(m, 4, false);
                        return;
                    }
                }

                // The word count is Length times the words per value from Helper.GetNumOfWords.
                // For Float with Length 3, if that returns 2, num2 is 6 and the word buffers below
                // hold 12 bytes.
                ushort num2 = (ushort)(num * numOfWords);
                MemoryArea memory;

                if (hasBit)
                {
                    memory = Helper.ConvertStringToMemoryAreaBit(register);
                    if (memory == default(MemoryArea))
                    {
                        SetErrorCode(m, 8, false);
                        return;
                    }

                    // The bit limit is the value's size in bits. For a Word type bit 16 is
                    // rejected with code 36, while for a DWord type bit 16 is accepted.
                    int length;
                    if (Type == "Float" || Type.Contains("DWord"))
                    {
                        length = 32;
                    }
                    else if (Type == "Double" || Type.Contains("LWord"))
                    {
                        length = 64;
                    }
                    else
                    {
                        length = 16;
                    }

                    if (bit >= length)
                    {
                        SetErrorCode(m, 36, false);
                        return;
                    }

                    // A bit number past the first word moves the address forward by whole words.
                    // Bits 16..31 add 1, 32..47 add 2, and 48 or above add 3. For example, "100.20"
                    // writes bit 4 at word 101.
                    if (bit > 47)
                    {
                        address += 3;
                    }
                    else if (bit > 31)
                    {
                        address += 2;
                    }
                    else if (bit > 15)
                    {
                        address += 1;
                    }
                    // After the word shift the bit is reduced to 0..15; bit 50 becomes address
                    // plus 3, bit 2.
                    bit = (byte)(bit % 16);

                    // A bit write sends one bool. BitConverter.GetBytes(bool) yields a single
                    // byte, so the odd length skips the byte swap below.
                    bytes = BitConverter.GetBytes(Helper.ConvertListToThisType<bool>(m.Values));
                }
                else
                {
                    memory = Helper.ConvertStringToMemoryArea(register);
                    // On the word path a null Type is rejected with code 12 before the switch.
                    if (Type == null)
                    {
                        SetErrorCode(m, 12, false);
                        return;
                    }

                    switch (Type)
                    {
                        // Each case converts Values to its element type and copies the first
                        // Length elements back to back at valueBytes.Length times the index, into
                        // a buffer of 2 times num2 bytes.
                        case "Float":
                        {
                            float[] data = Helper.ConvertListToThisTypeArray<float>(m.Values);
                            bytes = new byte[2 * num2];
                            for (int i = 0; i < num; i++)
                            {
                                byte[] valueBytes = BitConverter.GetBytes(data[i]);
                                Array.Copy(valueBytes, 0, bytes, valueBytes.Length * i, valueBytes.Length);
                            }
                            break;
                        }
                        case "Double":
                        {
                            double[] data = Helper.ConvertListToThisTypeArray<double>(m.Values);
                            bytes = new byte[2 * num2];
                            for (int i = 0; i < num; i++)
                            {
                                byte[] valueBytes = BitConverter.GetBytes(data[i]);
                                Array.Copy(valueBytes, 0, bytes, valueBytes.Length * i, valueBytes.Length);
                            }
                            break;
                        }
                        case "Signed Word":
                        {
                            short[] data = Helper.ConvertListToThisTypeArray<short>(m.Values);
                            bytes = new byte[2 * num2];
                            for (int i = 0; i < num; i++)
                            {
                                byte[] valueBytes = BitConverter.GetBytes(data[i]);
                                Array.Copy(valueBytes, 0, bytes, valueBytes.Length * i, valueBytes.Length);
                            }
                            break;
                        }
                        case "Unsigned Word":
                        {
                            ushort[] data = Helper.ConvertListToThisTypeArray<ushort>(m.Values);
                            bytes = new byte[2 * num2];
                            for (int i = 0; i < num; i++)
                            {
                                byte[] valueBytes = BitConverter.GetBytes(data[i]);
                                Array.Copy(valueBytes, 0, bytes, valueBytes.Length * i, valueBytes.Length);
                            }
                            break;
                        }
                        case "Signed DWord":
                        {
                            int[] data = Helper.ConvertListToThisTypeArray<int>(m.Values);
                            bytes = new byte[2 * num2];
                            for (int i = 0; i < num; i++)
                            {
                                byte[] valueBytes = BitConverter.GetBytes(data[i]);
                                Array.Copy(valueBytes, 0, bytes, valueBytes.Length * i, valueBytes.Length);
                            }
                            break;
                        }
                        case "Signed LWord":
                        {
                            long[] data = Helper.ConvertListToThisTypeArray<long>(m.Values);
                            bytes = new byte[2 * num2];
                            for (int i = 0; i < num; i++)
                            {
                                byte[] valueBytes = BitConverter.GetBytes(data[i]);
                                Array.Copy(valueBytes, 0, bytes, valueBytes.Length * i, valueBytes.Length);
                            }
                            break;
                        }
                        case "Unsigned DWord":
                        {
                            uint[] data = Helper.ConvertListToThisTypeArray<uint>(m.Values);
                            bytes = new byte[2 * num2];
                            for (int i = 0; i < num; i++)
                            {
                                byte[] valueBytes = BitConverter.GetBytes(data[i]);
                                Array.Copy(valueBytes, 0, bytes, valueBytes.Length * i, valueBytes.Length);
                            }
                            break;
                        }
                        case "Unsigned LWord":
                        {
                            ulong[] data = Helper.ConvertListToThisTypeArray<ulong>(m.Values);
                            bytes = new byte[2 * num2];
                            for (int i = 0; i < num; i++)
                            {
                                byte[] valueBytes = BitConverter.GetBytes(data[i]);
                                Array.Copy(valueBytes, 0, bytes, valueBytes.Length * i, valueBytes.Length);
                            }
                            break;
                        }
                        default:
                            SetErrorCode(m, 12, false);
                            return;
                    }
                }

                // Swaps the two bytes of every 16-bit word. On a little-endian host, ushort 0x1234
                // comes out of BitConverter as 34 12 and is sent as 12 34; a float's b0 b1 b2 b3
                // becomes b1 b0 b3 b2, with the low word still first.
                if (bytes.Length % 2 == 0)
                {
                    for (int i = 0; i < bytes.Length / 2; i++)
                    {
                        Array.Reverse(bytes, i * 2, 2);
                    }
                }

                // Counter registers use the same 32768 address shift as reads.
                if (register.Contains("Counter"))
                {
                    address += 32768;
                }

                lock (lockObject)
                {
                    // Word writes pass bit 0, and bit writes pass the bit within the addressed word with num2 words.
                    if (!fins.Write(memory, address, bit, ref bytes, num2))
                    {
                        SetErrorCode(m, 6, false);
                        return;
                    }
                }
                // Success is reported only after the PLC accepts the write.
                m.Status = 0;
                WriteFinishEvent?.Invoke(m);
            }
            catch (Exception e)
            {
                // Timeouts map to 24 and overflows to 34 without logging; other exceptions are
                // logged unless _readException is set, and then map to 12.
                if (e is TimeoutException)
                {
                    SetErrorCode(m, 24, false);
                    return;
                }
                if (e is OverflowException)
                {
                    SetErrorCode(m, 34, false);
                    return;
                }
                if (_readException == false)
                {
                    SendLogEvent?.Invoke(1, "Omron-FINS - Unexpected exception on write: " + e.Message);
                }
                SetErrorCode(m, 12, false);
            }
        }

        //updates item state and fires callback with event result on each item callback
        private void SetErrorCode(DriverItem m, int Error, bool read)
        {
            if (m == null)
            {
                return;
            }
            m.Status = Error;
            m.Values = null;
            if (!read)
            {
                if(WriteFinishEvent != null)
                {
                    WriteFinishEvent.Invoke(m);
                    return;
                }
                return;
            }
            if(ReadFinishEvent != null)
            {
                ReadFinishEvent.Invoke(m);
            }
        }

        /// <summary>
        /// Applies the same code to the helper's normal items and to its error items, and raises
        /// one event for each.
        /// </summary>
        private void SetErrorCode(MemoryAreaReadHelper m, int Error, bool read)
        {
            foreach (var item in m.GetItems())
            {
                SetErrorCode(item, Error, read);
            }
            foreach (var errorItem in m.GetErrorItems())
            {
                SetErrorCode(errorItem, Error, read);
            }
        }
    }
}
