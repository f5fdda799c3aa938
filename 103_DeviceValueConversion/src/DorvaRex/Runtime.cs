/*
 * Runs one MC-protocol PLC connection for a host that passes in lists of DriverItem tags to read
 * or write, and reports each item's result through its Status and a finish event. Connect checks
 * the configuration, builds a TCP or UDP client for the chosen frame, opens it and publishes it in
 * the shared PLCData.PLC slot. Disconnect and ReleasePlc close that client and clear the stored
 * configuration. Read and Write reconnect from the stored configuration when needed, then hand
 * each item to ReadItem or WriteItem, which parse address, device name and type and move data
 * through PLCData<T> buffers under syncRoot. Results reach the host through SetItemError or the
 * success paths, and SendLogEvent carries progress text throughout.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using DeviceValueConversion;
using MelsecProtocol;
using MelsecProtocol.Mitsubishi;

namespace SvDrivers
{
    /// <summary>
    /// Each Runtime has its own configuration, flags and lock, but the client it opens lives in
    /// PLCData.PLC, which is reached through the type rather than an instance. Instances therefore
    /// share one connection while each one locks only against itself.
    /// </summary>
    public class Runtime
    {
        public Runtime()
        {
            syncRoot = new object();
        }

        /// <summary>
        /// Created once in the constructor and never replaced. It serializes the PLC exchanges of
        /// ReadItem and WriteItem on this instance, so the read, modify and write-back of a word
        /// during a bit write cannot interleave with another read or write made through the same
        /// Runtime.
        /// </summary>
        private object syncRoot;

        /// <summary>
        /// Raised for a read item after its Status and Values are set: Status 0 with data on
        /// success, or an error status with Values set to null when the event comes through
        /// SetItemError.
        /// </summary>
        public delegate void ReadFinishHandler(DriverItem item);
        
        /// <summary>
        /// Set only by a Connect call that passes validation, and kept for the reconnects in Read
        /// and Write. ReleasePlc clears it, and so does any Connect that throws, after which Read
        /// and Write return 2 instead of trying to reconnect.
        /// </summary>
        private Configuration configuration;
        /// <summary>
        /// Set by Disconnect. While it is true, non-timeout exceptions in ReadItem and WriteItem
        /// are reported on the item as 13 or 14. While it is false, such exceptions are swallowed
        /// and the item gets no status and no event. Only a failing Disconnect puts it back to
        /// false.
        /// </summary>
        private bool disconnectRequested;
        /// <summary>
        /// Becomes true only after a successful Open in Connect and false only in Disconnect.
        /// IsConnected also requires the shared slot to be non-null, so a slot emptied by
        /// ReleasePlc reads as disconnected even if this flag is still true.
        /// </summary>
        private bool connected;
        

        // Delegates
        public event ReadFinishHandler ReadFinishEvent;

        /// <summary>
        /// Raised for a written item either after Status is set to 0 or, through SetItemError, with
        /// an error status and Values cleared.
        /// </summary>
        public delegate void WriteFinishHandler(DriverItem item);
        
        public event WriteFinishHandler WriteFinishEvent;

        /// <summary>
        /// Every call in this class passes severity 1 or 4, and the detailed progress and byte-dump
        /// lines all go out at 4.
        /// </summary>
        public delegate void SendLogHandler(int severity, string message);
        
        public event SendLogHandler SendLogEvent;

        /// <summary>
        /// Returns 0 once the new client is open and published. It returns 1 when config is null,
        /// when the port is outside 1 to 65535, or when Ip does not split into four dot-separated
        /// parts; these cases leave configuration and the shared slot untouched. It returns 10 when
        /// anything throws.
        /// </summary>
        public int Connect(Configuration config)
        {
            // PLCData.PLC is one slot for the whole process: the PLC is opened aside and takes the slot only once open,
            // so a failed connect leaves the PLC another document opened in place.
            var plc = PLCData.PLC;
            try
            {
                if (SendLogEvent != null)
                {
                    SendLogEvent(4, "Driver Mitsubish-Melsec - v1.1b");
                }

                if (SendLogEvent != null)
                {
                    SendLogEvent(4, $"Driver Mitsubish-Melsec CONNECT() - connect start");
                }

                if (config != null)
                {
                    if (config.Port >= 1 && config.Port <= 65535)
                    {
                        // Only the number of parts is counted and the parts are not parsed as
                        // numbers. A value with three dots passes, one with two dots returns 1,
                        // and a null Ip throws into the catch, which returns 10.
                        if (config.Ip.Split('.').Length == 4)
                        {
                            // Stored before the open, so the catch can decide whether to drop it.
                            // Read and Write later reconnect using this stored object.
                            configuration = config;

                            if (SendLogEvent != null)
                            {
                                SendLogEvent(4, $"Driver Mitsubish-Melsec CONNECT() - connecting at {config.Ip}:{config.Port}");
                            }

                            // Type and Frame are compared with exact, case-sensitive string
                            // equality. A Type other than "TCP/IP" or "UDP", or a Frame other than
                            // the three listed, builds no new client. In that case plc keeps the
                            // value read from the shared slot, and that object, or null, is what
                            // reaches Open.
                            if (configuration.Type == "TCP/IP")
                            {
                                if (configuration.Frame == "MC1E")
                                {
                                    plc = new McProtocolTcp(configuration.Ip, configuration.Port, McFrame.MC1E);
                                }
                                else if (configuration.Frame == "MC3E")
                                {
                                    plc = new McProtocolTcp(configuration.Ip, configuration.Port, McFrame.MC3E);
                                }
                                else if (configuration.Frame == "MC4E")
                                {
                                    plc = new McProtocolTcp(configuration.Ip, configuration.Port, McFrame.MC4E);
                                }

                                if (SendLogEvent != null)
                                {
                                    SendLogEvent(4, $"Driver Mitsubish-Melsec CONNECT() - PLCData.PLC TCP sucess");
                                }
                            }
                            else if (configuration.Type == "UDP")
                            {
                                if (configuration.Frame == "MC1E")
                                {
                                    plc = new McProtocolUdp(configuration.Ip, configuration.Port, McFrame.MC1E);
                                }
                                else if (configuration.Frame == "MC3E")
                                {
                                    plc = new McProtocolUdp(configuration.Ip, configuration.Port, McFrame.MC3E);
                                }
                                else if (configuration.Frame == "MC4E")
                                {
                                    plc = new McProtocolUdp(configuration.Ip, configuration.Port, McFrame.MC4E);
                                }

                                if (SendLogEvent != null)
                                {
                                    SendLogEvent(4, $"Driver Mitsubish-Melsec CONNECT() - PLCData.PLC UDP sucess");
                                }
                            }

                            // The connected flag is set only after Open returns. If Open throws,
                            // connected keeps its earlier value and this attempt's PLC is released.
                            plc.Open();
                            PLCData.PLC = plc;
                            connected = true;

                            if (SendLogEvent != null)
                            {
                                SendLogEvent(4, $"Driver Mitsubish-Melsec CONNECT() - Connected!");
                            }

                            return 0; // Connected 
                        }
                        else
                        {
                            if (SendLogEvent != null)
                            {
                                SendLogEvent(1, "Driver Mitsubish-Melsec CONNECT() - Params error");
                            }
                            return 1; // Params config is null or incomplete
                        }
                    }
                    else
                    {
                        if (SendLogEvent != null)
                        {
                            SendLogEvent(1, "Driver Mitsubish-Melsec CONNECT() - Params error");
                        }
                        return 1; // Params config is null or incomplete
                    }
                }
                else
                {
                    if (SendLogEvent != null)
                    {
                        SendLogEvent(1, "Driver Mitsubish-Melsec CONNECT() - Params error");
                    }
                    return 1; // Params config is null or incomplete
                }
            }
            catch (Exception ex)
            {
                if (SendLogEvent != null)
                {
                    SendLogEvent(1, "Driver Mitsubish-Melsec CONNECT() - exception on connect: " + ex.Message);
                }
                
                // plc differs from the slot only when this attempt built a new client that was not
                // yet published. That client is closed and configuration dropped, and the slot is
                // left as it was. Otherwise plc is the slot's own object, or both are null, and
                // ReleasePlc closes it, empties the slot and clears configuration. Either way
                // configuration ends up null, so Read and Write stop reconnecting.
                if (plc != PLCData.PLC)
                {
                    plc?.Close();
                    configuration = null;
                }
                else
                    ReleasePlc();
                return 10; // Connection exception
            }

        }

        /// <summary>
        /// Reports the connected flag, but gives false whenever the shared slot is empty, for
        /// example after ReleasePlc has run, whatever the flag still holds.
        /// </summary>
        public bool IsConnected()
        {
            if (PLCData.PLC != null)
            {
                return connected;
            }

            return false;
        }

        /// <summary>
        /// Returns 0 after closing and clearing the shared client and the stored configuration, or
        /// 11 if closing throws. The flags change before the close, so a throwing close still
        /// leaves connected false, while disconnectRequested is put back to false in the catch.
        /// </summary>
        public int Disconnect()
        {
            try
            {
                if (SendLogEvent != null)
                {
                    SendLogEvent(4, $"Driver Mitsubish-Melsec Disconnect() - Disconnecting");
                }
                
                disconnectRequested = true;
                connected = false;

                ReleasePlc();
                
                if (SendLogEvent != null)
                {
                    SendLogEvent(4, $"Driver Mitsubish-Melsec Disconnect() - Disconnected");
                }
                
                return 0; // Disconnected
            }
            catch (Exception ex)
            {
                disconnectRequested = false;

                if (SendLogEvent != null)
                {
                    SendLogEvent(1, "Driver Mitsubish-Melsec Disconnect() - Exception on disconnect" + ex.Message);
                }
                
                return 11; // Exception while disconnecting
            }
        }

        /// <summary>
        /// Closes whatever client the shared slot holds, including one published by another
        /// instance, then empties the slot. Clearing configuration as well means a later Read or
        /// Write takes its null master/config branch and returns 2 rather than reconnecting.
        /// </summary>
        private void ReleasePlc()
        {
            if (PLCData.PLC != null)
            {
                PLCData.PLC.Close();
                PLCData.PLC = null;
            }

            //restore to default values
            if (configuration != null)
            {
                configuration = null;
            }
        }

        /// <summary>
        /// Works from the stored configuration. A null or empty list returns 0 and raises no event.
        /// With no client or configuration stored, it returns 2 and each non-null item is marked 2.
        /// A failed reconnect returns 10 with each non-null item marked 10. Otherwise it returns 0
        /// after the items are processed, whatever their individual statuses.
        /// </summary>
        public int Read(Configuration config, List<DriverItem> items)
        {
            if (SendLogEvent != null)
            {
                SendLogEvent(4, "Driver Mitsubish-Melsec READ() - start");
            }

            if (items != null && items.Count >= 1)
            {
                if (PLCData.PLC != null && configuration != null)
                {
                    // When the flag is false, Connect builds and opens a new client from the
                    // stored configuration. If that fails, Connect also clears configuration, so
                    // the next call returns 2 here instead of retrying.
                    if (!IsConnected())
                    {
                        if (Connect(configuration) != 0)
                        {
                            if (SendLogEvent != null)
                            {
                                SendLogEvent(4, "Driver Mitsubish-Melsec READ() - error connection");
                            }
                            items.ForEach(i => SetItemError(i, 10, true));
                            return 10;
                        }
                    }
                    
                    // Items are read one after another. ReadItem catches its own exceptions, so a
                    // failing item does not stop the rest of the list.
                    items.ForEach(i => ReadItemLogged(i));
                    
                    if (SendLogEvent != null)
                    {
                        SendLogEvent(4, "Driver Mitsubish-Melsec READ() - end");
                    }
                    
                    return 0;
                }
                else
                {
                    if (SendLogEvent != null)
                    {
                        SendLogEvent(4, "Driver Mitsubish-Melsec READ() - null master/config");
                    }
                    items.ForEach(i => SetItemError(i, 2, true));

                    return 2;
                }

            }
            else
            {
                if (SendLogEvent != null)
                {
                    SendLogEvent(4, "Driver Mitsubish-Melsec READ() - Empty/null list");
                }
                return 0;
            }
        }

        /// <summary>
        /// Wraps ReadItem in before and after log lines. A null entry is passed to SetItemError,
        /// which ignores null, so it produces only the log line and no status or ReadFinishEvent.
        /// </summary>
        private void ReadItemLogged(DriverItem i)
        {
            if (i != null)
            {
                if (SendLogEvent != null)
                {
                    SendLogEvent(4, $"Driver Mitsubish-Melsec READ() => READITEM - ANTES - item:{i.IoName}{i.Address}");
                }
                
                ReadItem(i);

                if (SendLogEvent != null)
                {
                    SendLogEvent(4, $"Driver Mitsubish-Melsec READ() => READITEM - DEPOIS - item:{i.IoName}{i.Address}");
                }
            }
            else
            {
                if (SendLogEvent != null)
                {
                    SendLogEvent(4, "Driver Mitsubish-Melsec READ() - null item");
                }
                
                SetItemError(i, 13, true);
            }
        }

        /// <summary>
        /// Mirrors Read with isRead false, so every error report raises WriteFinishEvent. It
        /// returns 0 for a null or empty list, 2 when no client or configuration is stored, 10 when
        /// reconnecting fails, and otherwise 0 once every item has been tried.
        /// </summary>
        public int Write(Configuration config, List<DriverItem> items)
        {
            
            if (SendLogEvent != null)
            {
                SendLogEvent(4, "Driver Mitsubish-Melsec WRITE() - start");
            }
            

            if (items != null && items.Count >= 1)
            {
                if (PLCData.PLC != null && configuration != null)
                {
                    
                    if (!IsConnected())
                    {
                        if (Connect(configuration) != 0)
                        {
                            if (SendLogEvent != null)
                            {
                                SendLogEvent(1, "Driver Mitsubish-Melsec Error conn");
                            }
                            items.ForEach(i => SetItemError(i, 10, false));
                            return 10;
                        }
                    }
                    
                    
                    items.ForEach(i => WriteItemLogged(i));

                    if (SendLogEvent != null)
                    {
                        SendLogEvent(4, "Driver Mitsubish-Melsec WRITE() - end");
                    }
                    
                    return 0;
                }
                else
                {
                    if (SendLogEvent != null)
                    {
                        SendLogEvent(1, "Driver Mitsubish-Melsec null master/config");
                    }
                    items.ForEach(i => SetItemError(i, 2, false));

                    return 2;
                }

            }
            else
            {
                if (SendLogEvent != null)
                {
                    SendLogEvent(1, "Driver Mitsubish-Melsec Empty/null write list");
                }
                return 0;
            }

        }

        /// <summary>
        /// Writes one item and reports it either with Status 0 and WriteFinishEvent or with an
        /// error status. An Address of the form "word.bit" takes the single-bit path whatever the
        /// item's Type; a plain address is written according to Type. The numeric types index
        /// i.Values up to i.Length entries, and the bit and string paths read i.Values[0]; a
        /// shorter list throws into the catch.
        /// </summary>
        private void WriteItem(DriverItem i)
        {
            try
            {
                if (SendLogEvent != null)
                {
                    SendLogEvent(4, $"Driver Mitsubish-Melsec Start write {i.IoName}{i.Address}");
                }

                // o[0] is the start address and o[1], when present, the bit number. Both are
                // parsed as decimal integers, and only a split into exactly two parts selects the
                // bit path.
                var o = i.Address.Split('.');
                string devicename = i.IoName;
                int length = i.Length;
                VarType u = PlcValueConverter.ParseVarType(i.Type);
                PlcDeviceType lstType = PlcValueConverter.ParseDeviceType(devicename);

                if (SendLogEvent != null)
                {
                    SendLogEvent(4, "devtype: " + lstType.ToString());
                }

                if (o.Length == 2)
                {
                    // Parsed before the lock is taken. A non-numeric bit part throws
                    // FormatException, which is not a timeout, so it is reported only while
                    // disconnectRequested is true.
                    int bitNumber = Int32.Parse(o[1]);

                    lock (syncRoot)
                    {
                        // Reads one word starting at o[0], changes one bit and writes the word
                        // back, all under the lock, so no other access through this instance lands
                        // between the read and the write.
                        PLCData<bool> lst = new PLCData<bool>(lstType, Int32.Parse(o[0]), 1);
                        lst.ReadData();

                        // An empty reply gives status 3 and nothing is written. bytes[0] and
                        // bytes[1] are used below, so the reply must hold at least two bytes or
                        // BitConverter throws into the catch.
                        if (lst.bytes.Length == 0)
                        {
                            if (SendLogEvent != null)
                            {
                                SendLogEvent(4, "Driver Mitsubish-Melsec WRITEITEM() - Read was null");
                            }

                            SetItemError(i, 3, false);
                            return;
                        }

                        if (SendLogEvent != null)
                        {
                            SendLogEvent(4, " =============   Bytes received   ================= ");
                        }

                        for (int st = 0; st < lst.bytes.Length; st++)
                        {
                            if (SendLogEvent != null)
                            {
                                SendLogEvent(4, "position[" + st + "]: " + lst.bytes[st] + " --- ");
                            }
                        }

                        // Convert.ToBoolean treats a non-zero number as true and accepts the
                        // strings "True" and "False" in any case; any other text throws into the
                        // catch.
                        bool state = Convert.ToBoolean(i.Values[0]);
                        // BitConverter joins bytes 0 and 1 in the machine's byte order. On a
                        // little-endian machine, the bytes 0x05 and 0x00 give 5.
                        int aux = BitConverter.ToUInt16(lst.bytes, 0);

                        if (SendLogEvent != null)
                        {
                            SendLogEvent(4, "aux before: " + aux);
                        }

                        if (SendLogEvent != null)
                        {
                            SendLogEvent(4, "byte0 before: " + lst.bytes[0]);
                        }

                        if (SendLogEvent != null)
                        {
                            SendLogEvent(4, "byte1 before: " + lst.bytes[1]);
                        }

                        // Example: with aux 5 and bitNumber 3, setting gives 5 | 8 = 13. Clearing
                        // bit 2 instead gives 5 & ~4 = 1.
                        if (state)
                        {
                            aux |= 1 << bitNumber;
                        }
                        else
                        {
                            aux &= ~(1 << bitNumber);
                        }

                        if (SendLogEvent != null)
                        {
                            SendLogEvent(4, "aux after: " + aux);
                        }

                        // GetBytes on an int yields four bytes and only the low two are copied
                        // back, so a bitNumber from 16 to 31 leaves the written word unchanged.
                        Array.Copy(BitConverter.GetBytes(aux), 0, lst.bytes, 0, 2);

                        if (SendLogEvent != null)
                        {
                            SendLogEvent(4, "byte0 before: " + lst.bytes[0]);
                        }

                        if (SendLogEvent != null)
                        {
                            SendLogEvent(4, "byte1 before: " + lst.bytes[1]);
                        }

                        lst.WriteData();
                    }
                }
                else
                {
                    if (SendLogEvent != null)
                    {
                        SendLogEvent(4, "Driver Mitsubish-Melsec start convert");
                    }

                    // v is only null-checked and logged here; each Type branch below converts
                    // i.Values element by element on its own. A null result gives status 5 and
                    // nothing is written.
                    object v = PlcValueConverter.ConvertListToValue(i.Values, u);

                    if (SendLogEvent != null)
                    {
                        SendLogEvent(4, "Driver Mitsubish-Melsec end convert");
                    }

                    if (v == null)
                    {
                        if (SendLogEvent != null)
                        {
                            SendLogEvent(1, $"Driver Mitsubish-Melsec convert error return null");
                        }

                        SetItemError(i, 5, false);
                        return;
                    }

                    if (SendLogEvent != null)
                    {
                        SendLogEvent(4, $"Driver Mitsubish-Melsec deviceName:{devicename} Type:{u.ToString()} length:{length} toWrite:{v.ToString()}");
                    }

                    lock (syncRoot)
                    {
                        if (u == VarType.BIT)
                        {
                            // For devices other than X and Y, the address splits into a 16-bit
                            // word and a bit within it. Address 37 gives modAdd 5 and iniAdd 32,
                            // so one word starting at 32 is read and bit 5 of it is changed.
                            int iniAdd = Convert.ToInt32(o[0]);
                            int modAdd = iniAdd % 16;
                            int byteNumber = 0;
                            int wordNumber = 1;
                            iniAdd -= modAdd;

                            // For X and Y, the last decimal digit selects a bit within a byte and
                            // must be 0 to 7; 8 or 9 gives status 4. The remaining digits count
                            // bytes from device address 0. Address 25 gives modAdd 5 and
                            // byteNumber 2, so bit 5 of byte 2 is changed.
                            if (lstType == PlcDeviceType.X || lstType == PlcDeviceType.Y)
                            {
                                iniAdd = Convert.ToInt32(o[0]);
                                modAdd = Math.Abs(iniAdd) % 10;

                                if (modAdd > 7)
                                {
                                    if (SendLogEvent != null)
                                    {
                                        SendLogEvent(4, "Driver Mitsubish-Melsec - READITEM() - Address out of the range");
                                    }

                                    SetItemError(i, 4, false);
                                    return;
                                }

                                if (SendLogEvent != null)
                                {
                                    SendLogEvent(4, "Driver Mitsubish-Melsec - Address in the range");
                                }

                                iniAdd -= modAdd;
                                byteNumber = iniAdd / 10;
                                // The number of words that covers byteNumber at two bytes per
                                // word: byte 1 needs one word, bytes 2 and 3 need two, and byte 10
                                // (address 107) needs six.
                                wordNumber = byteNumber / 2 + 1;
                                // Starting the read at address 0 lets byteNumber index straight
                                // into the returned bytes.
                                iniAdd = 0;

                                if (SendLogEvent != null)
                                {
                                    SendLogEvent(4, "byteNumber: " + byteNumber);
                                }

                                if (SendLogEvent != null)
                                {
                                    SendLogEvent(4, "wordNumber: " + wordNumber);
                                }
                            }

                            if (SendLogEvent != null)
                            {
                                SendLogEvent(4, "devtype: " + lstType.ToString());
                            }

                            if (SendLogEvent != null)
                            {
                                SendLogEvent(4, "modAdd: " + modAdd);
                            }

                            if (SendLogEvent != null)
                            {
                                SendLogEvent(4, "iniAdd: " + iniAdd);
                            }

                            PLCData<bool> lst = new PLCData<bool>(lstType, iniAdd, wordNumber == 0 ? 1 : wordNumber);
                            lst.ReadData();

                            if (SendLogEvent != null)
                            {
                                SendLogEvent(4, " =============   Bytes received   ================= ");
                            }

                            for (int st = 0; st < lst.bytes.Length; st++)
                            {
                                if (SendLogEvent != null)
                                {
                                    SendLogEvent(4, "position[" + st + "]: " + lst.bytes[st] + " --- ");
                                }
                            }

                            bool state = Convert.ToBoolean(i.Values[0]);

                            // X and Y change a single byte at byteNumber. Other devices change bit
                            // modAdd in the first word, which for a non-negative address is 0 to
                            // 15 and so stays inside the two bytes copied back.
                            if (lstType == PlcDeviceType.X || lstType == PlcDeviceType.Y)
                            {
                                int aux = lst.bytes[byteNumber];

                                if (state)
                                {
                                    aux |= 1 << modAdd;
                                }
                                else
                                {
                                    aux &= ~(1 << modAdd);
                                }

                                lst.bytes[byteNumber] = (byte)aux;
                            }
                            else
                            {
                                int aux = BitConverter.ToUInt16(lst.bytes, 0);

                                if (SendLogEvent != null)
                                {
                                    SendLogEvent(4, "aux before: " + aux);
                                }

                                if (SendLogEvent != null)
                                {
                                    SendLogEvent(4, "byte0 before: " + lst.bytes[0]);
                                }

                                if (SendLogEvent != null)
                                {
                                    SendLogEvent(4, "byte1 before: " + lst.bytes[1]);
                                }

                                if (state)
                                {
                                    aux |= 1 << modAdd;
                                }
                                else
                                {
                                    aux &= ~(1 << modAdd);
                                }

                                if (SendLogEvent != null)
                                {
                                    SendLogEvent(4, "aux after: " + aux);
                                }

                                Array.Copy(BitConverter.GetBytes(aux), 0, lst.bytes, 0, 2);

                                if (SendLogEvent != null)
                                {
                                    SendLogEvent(4, "byte0 before: " + lst.bytes[0]);
                                }

                                if (SendLogEvent != null)
                                {
                                    SendLogEvent(4, "byte1 before: " + lst.bytes[1]);
                                }
                            }

                            // WriteData is called on the whole buffer that was read. For X and Y
                            // that buffer spans every word from address 0 up to the target byte,
                            // so those words are written back with the values just read.
                            lst.WriteData();
                        }
                        else if (u == VarType.INT32)
                        {
                            // Each numeric branch sizes its buffer as i.Length elements from the
                            // start address and fills it from i.Values by index. Convert throws on
                            // a value that does not fit, such as 70000 for INT16, and that
                            // exception goes to the catch.
                            PLCData<int> lst = new PLCData<int>(lstType, Convert.ToInt32(o[0]), i.Length);
                            for (int st = 0; st < i.Length; st++)
                            {
                                lst[st] = Convert.ToInt32(i.Values[st]);
                            }
                            lst.WriteData();
                        }
                        else if (u == VarType.UINT32)
                        {
                            PLCData<uint> lst = new PLCData<uint>(lstType, Convert.ToInt32(o[0]), i.Length);
                            for (int st = 0; st < i.Length; st++)
                            {
                                lst[st] = Convert.ToUInt32(i.Values[st]);
                            }
                            lst.WriteData();
                        }
                        else if (u == VarType.INT16)
                        {
                            PLCData<short> lst = new PLCData<short>(lstType, Convert.ToInt32(o[0]), i.Length);
                            for (int st = 0; st < i.Length; st++)
                            {
                                short x = Convert.ToInt16(i.Values[st]);
                                lst[st] = x;
                                if (SendLogEvent != null)
                                {
                                    SendLogEvent(4, $"short: {x}");
                                }
                            }
                            lst.WriteData();

                        }
                        else if (u == VarType.UINT16)
                        {
                            PLCData<ushort> lst = new PLCData<ushort>(lstType, Convert.ToInt32(o[0]), i.Length);
                            for (int ust = 0; ust < i.Length; ust++)
                            {
                                lst[ust] = Convert.ToUInt16(i.Values[ust]);
                            }
                            lst.WriteData();

                        }
                        else if (u == VarType.FLOAT)
                        {
                            PLCData<float> lst_ = new PLCData<float>(lstType, Convert.ToInt32(o[0]), i.Length);
                            for (int st = 0; st < i.Length; st++)
                            {
                                lst_[st] = Convert.ToSingle(i.Values[st]);
                            }
                            lst_.WriteData();

                        }
                        else if (u == VarType.STRING)
                        {
                            // Two characters share a word, so the word count is i.Length divided
                            // by two, rounded up: a Length of 5 gives 3 words.
                            PLCData<char> dstX = new PLCData<char>(lstType, Convert.ToInt32(o[0]), i.Length / 2 + i.Length % 2);
                            string text = i.Values[0].ToString();

                            if ((text.Length % 2) == 1)
                            {
                                // This read feeds only the log lines that follow; its bytes are
                                // replaced immediately afterwards.
                                dstX.ReadData();

                                for (int st = 0; st < dstX.bytes.Length; st++)
                                {
                                    if (SendLogEvent != null)
                                    {
                                        SendLogEvent(4, "position[" + st + "]: " + dstX.bytes[st] + " --- ");
                                    }
                                }

                                // An odd-length text is cut or padded as follows. Length 4 with
                                // "ABCDE": the text is longer and Length is even, so "ABCD" is
                                // sent. Length 5 with "ABCDEFG": "ABCDE" plus a space, six bytes.
                                // Length 6 with "ABC": shorter, so "ABC " is sent, four bytes.
                                if (text.Length > i.Length && i.Length % 2 == 0)
                                {
                                    // The bytes are UTF-8, so a non-ASCII character takes more
                                    // than one byte, and the byte count can differ from the
                                    // character count.
                                    dstX.bytes = Encoding.UTF8.GetBytes(text.Substring(0, i.Length));
                                }
                                else if (text.Length >= i.Length)
                                {
                                    dstX.bytes = Encoding.UTF8.GetBytes(text.Substring(0, i.Length) + " ");
                                }
                                else
                                {
                                    dstX.bytes = Encoding.UTF8.GetBytes(text + " ");
                                }
                            }
                            else
                            {
                                // An even-length text is cut to exactly i.Length characters with
                                // no padding. Substring throws when the text is shorter, for
                                // example "AB" with a Length of 4, and the item then goes to the
                                // catch.
                                dstX.bytes = Encoding.UTF8.GetBytes(text.Substring(0, i.Length));
                            }

                            for (int st = 0; st < dstX.bytes.Length; st++)
                            {
                                if (SendLogEvent != null)
                                {
                                    SendLogEvent(4, "position[" + st + "]: " + dstX.bytes[st] + " --- ");
                                }
                            }

                            dstX.WriteData();
                        }
                    }
                }

                if (SendLogEvent != null)
                {
                    SendLogEvent(4, $"Driver Mitsubish-Melsec Write sucess {i.IoName}{i.Address}");
                }

                // Reached by every path that neither returned early nor threw. Status is set
                // before WriteFinishEvent fires, so handlers see 0.
                i.Status = 0;

                if (WriteFinishEvent != null)
                {
                    WriteFinishEvent(i);
                }
            }
            catch (Exception ex)
            {
                // A TimeoutException gives status 24. Any other exception is reported as 14 only
                // while disconnectRequested is true; otherwise the item keeps its earlier Status
                // and Values and no WriteFinishEvent is raised for it.
                if (ex is TimeoutException)
                {
                    if (SendLogEvent != null)
                    {
                        SendLogEvent(1, "Driver Mitsubish-Melsec MelsecProtocol - Timeout Exception exception on write:");
                    }
                    
                    SetItemError(i, 24, false);
                    
                }
                else if (disconnectRequested)
                {
                    if (SendLogEvent != null)
                    {
                        SendLogEvent(1, "Driver Mitsubish-Melsec MelsecProtocol - Exception on write: " + ex.Message);
                    }
                    
                    SetItemError(i, 14, false);
                }
            }
        }

        /// <summary>
        /// Looks the code up in Errors.TableOfErrors and returns its text, or null when the code
        /// has no entry.
        /// </summary>
        public string GetErrorInfo(int error)
        {

            if (Errors.TableOfErrors.ContainsKey(error))
            {
                string tipoErro;

                if (Errors.TableOfErrors.TryGetValue(error, out tipoErro))
                {
                    return tipoErro;
                }
                else
                {
                    return null;
                }
            }
            else
            {
                return null;
            }

        }

        /// <summary>
        /// Central error report. It sets the status and drops Values so that no stale data travels
        /// with an error, then raises the finish event chosen by isRead. A null item is ignored, so
        /// null list entries get no event at all.
        /// </summary>
        private void SetItemError(DriverItem i, int status, bool isRead)
        {
            if (i != null)
            {
                i.Status = status;
                i.Values = null;
                if (isRead)
                {
                    if (ReadFinishEvent != null)
                    {
                        ReadFinishEvent(i);
                    }
                }
                else
                {
                    if (WriteFinishEvent != null)
                    {
                        WriteFinishEvent(i);
                    }
                }
            }
        }
        
        /// <summary>
        /// Reads one item into i.Values and raises ReadFinishEvent. A device type of Max, or a Type
        /// of BCD32, ends with status 3 before any PLC access. BIT yields one bool. The numeric
        /// types yield arrays that ToWordValues turns into Values, or into a bit selection of the
        /// first word when the address has a bit part. STRING stores a single string and reports it
        /// at once.
        /// </summary>
        private void ReadItem(DriverItem i)
        {
            try
            {
                if (SendLogEvent != null)
                {
                    SendLogEvent(4, $"Driver Mitsubish-Melsec READITEM() - Start read {i.IoName}{i.Address}");
                }

                var o = i.Address.Split('.');
                string devicename = i.IoName;
                int length = i.Length;
                PlcDeviceType lstType = PlcValueConverter.ParseDeviceType(devicename);
                VarType u = PlcValueConverter.ParseVarType(i.Type);

                if (lstType == PlcDeviceType.Max)
                {
                    if (SendLogEvent != null)
                    {
                        SendLogEvent(4, "Driver Mitsubish-Melsec READITEM() - Type error");
                    }

                    SetItemError(i, 3, true);
                    return;
                }

                if (u == VarType.BCD32)
                {
                    if (SendLogEvent != null)
                    {
                        SendLogEvent(4, "Driver Mitsubish-Melsec READITEM() - Type error");
                    }

                    SetItemError(i, 3, true);
                    return;
                }

                object v = null;

                lock (syncRoot)
                {
                    if (u == VarType.BIT)
                    {
                        // Uses the same address split as the bit write. Address 37 reads the word
                        // at 32 and tests bit 5. For X and Y, address 25 reads two words from
                        // address 0 and tests bit 5 of byte 2, while a last digit of 8 or 9 gives
                        // status 4.
                        int iniAdd = Convert.ToInt32(o[0]);
                        int modAdd = iniAdd % 16;
                        int byteNumber = 0;
                        int wordNumber = 1;
                        iniAdd -= modAdd;

                        if (lstType == PlcDeviceType.X || lstType == PlcDeviceType.Y)
                        {
                            iniAdd = Convert.ToInt32(o[0]);
                            modAdd = Math.Abs(iniAdd) % 10;

                            if (modAdd > 7)
                            {
                                if (SendLogEvent != null)
                                {
                                    SendLogEvent(4, "Driver Mitsubish-Melsec - READITEM() - Address out of the range");
                                }

                                SetItemError(i, 4, true);
                                return;
                            }

                            if (SendLogEvent != null)
                            {
                                SendLogEvent(4, "Driver Mitsubish-Melsec - Address in the range");
                            }

                            iniAdd -= modAdd;
                            byteNumber = iniAdd / 10;
                            wordNumber = byteNumber / 2 + 1;
                            iniAdd = 0;

                            if (SendLogEvent != null)
                            {
                                SendLogEvent(4, $"byteNumber: {byteNumber}");
                            }

                            if (SendLogEvent != null)
                            {
                                SendLogEvent(4, $"wordNumber: {wordNumber}");
                            }
                        }

                        if (SendLogEvent != null)
                        {
                            SendLogEvent(4, "devtype: " + lstType.ToString());
                        }

                        if (SendLogEvent != null)
                        {
                            SendLogEvent(4, "modAdd: " + modAdd);
                        }

                        if (SendLogEvent != null)
                        {
                            SendLogEvent(4, "iniAdd: " + iniAdd);
                        }

                        PLCData<bool> lst = new PLCData<bool>(lstType, iniAdd, wordNumber != 0 ? wordNumber : 1);
                        lst.ReadData();

                        if (SendLogEvent != null)
                        {
                            SendLogEvent(4, " =============   Bytes received   ================= ");
                        }

                        for (int st = 0; st < lst.bytes.Length; st++)
                        {
                            if (SendLogEvent != null)
                            {
                                SendLogEvent(4, "position[" + st + "]: " + lst.bytes[st] + " --- ");
                            }
                        }

                        bool bit;
                        if (lstType == PlcDeviceType.X || lstType == PlcDeviceType.Y)
                        {
                            bit = ((lst.bytes[byteNumber] >> modAdd) & 1) != 0;
                        }
                        else
                        {
                            // ToInt16 is signed, but with modAdd from 0 to 15, the shift followed
                            // by a mask of 1 still isolates the chosen bit. The bytes 0x20 and
                            // 0x00 with modAdd 5 give 32 >> 5 = 1, which reads as true.
                            bit = ((BitConverter.ToInt16(lst.bytes, 0) >> modAdd) & 1) != 0;
                        }

                        v = bit;
                    }
                    else if (u == VarType.INT32)
                    {
                        PLCData<int> lst = new PLCData<int>(lstType, Convert.ToInt32(o[0]), i.Length);
                        lst.ReadData();
                        // The element count comes from the reply length, not from i.Length:
                        // bytes.Length / 4 values read at offsets 0, 4, 8 and so on. Eight bytes
                        // give two ints, and any trailing bytes short of four are dropped.
                        v = Enumerable.Range(0, lst.bytes.Length / 4).Select(st => BitConverter.ToInt32(lst.bytes, st * 4)).ToArray();
                    }
                    else if (u == VarType.UINT32)
                    {
                        PLCData<uint> lst = new PLCData<uint>(lstType, Convert.ToInt32(o[0]), i.Length);
                        lst.ReadData();
                        v = Enumerable.Range(0, lst.bytes.Length / 4).Select(st => BitConverter.ToUInt32(lst.bytes, st * 4)).ToArray();
                    }
                    else if (u == VarType.INT16)
                    {
                        PLCData<short> lst = new PLCData<short>(lstType, Convert.ToInt32(o[0]), i.Length);
                        lst.ReadData();
                        // Works as above with two bytes per value: six bytes give three shorts, at
                        // offsets 0, 2 and 4.
                        v = Enumerable.Range(0, lst.bytes.Length / 2).Select(st => BitConverter.ToInt16(lst.bytes, st * 2)).ToArray();
                    }
                    else if (u == VarType.UINT16)
                    {
                        PLCData<ushort> lst = new PLCData<ushort>(lstType, Convert.ToInt32(o[0]), i.Length);
                        lst.ReadData();
                        v = Enumerable.Range(0, lst.bytes.Length / 2).Select(st => BitConverter.ToUInt16(lst.bytes, st * 2)).ToArray();
                    }
                    else if (u == VarType.FLOAT)
                    {
                        PLCData<float> lst = new PLCData<float>(lstType, Convert.ToInt32(o[0]), i.Length);
                        lst.ReadData();
                        v = Enumerable.Range(0, lst.bytes.Length / 4).Select(st => BitConverter.ToSingle(lst.bytes, st * 4)).ToArray();
                    }
                    else if (u == VarType.STRING)
                    {
                        // Reads i.Length rounded up to whole words, but decodes only the first
                        // i.Length bytes as UTF-8. A Length of 5 reads 3 words (6 bytes) and
                        // decodes 5 of them. A reply shorter than i.Length bytes makes GetString
                        // throw into the catch.
                        PLCData<char> dst = new PLCData<char>(lstType, Convert.ToInt32(o[0]), i.Length / 2 + i.Length % 2);
                        dst.ReadData();

                        for (int st = 0; st < dst.bytes.Length; st++)
                        {
                            if (SendLogEvent != null)
                            {
                                SendLogEvent(4, "position[" + st + "]: " + Encoding.UTF8.GetString(dst.bytes, st, 1) + " --- ");
                            }
                        }

                        List<object> values = new List<object>();
                        v = Encoding.UTF8.GetString(dst.bytes, 0, i.Length);
                        values.Add(v);

                        if (SendLogEvent != null)
                        {
                            SendLogEvent(4, "Driver Mitsubish-Melsec - String : " + values[0]?.ToString());
                        }

                        i.Values = values;
                        i.Status = 0;

                        if (ReadFinishEvent != null)
                        {
                            ReadFinishEvent(i);
                        }

                        // Returns here because the string is already stored and reported; the word
                        // conversion below applies only to BIT and numeric results.
                        return;
                    }
                }

                // v stays null only when Type matched none of the branches above, and that case
                // ends with status 3.
                if (v != null)
                {
                    if (SendLogEvent != null)
                    {
                        SendLogEvent(4, $"Driver Mitsubish-Melsec - values: {v.ToString()} length:{length}");
                    }

                    // A bit part on a non-BIT type selects bits from the converted words. A BIT
                    // item ignores the bit part, because its own address math has already picked
                    // the bit.
                    if (o.Length == 2 && u != VarType.BIT)
                    {
                        int bitPosition = Int32.Parse(o[1]);

                        if (SendLogEvent != null)
                        {
                            SendLogEvent(4, "Address Lenght > 1. Address : " + i.Address + " bit position:" + bitPosition);
                        }

                        // The whole array is converted, but only words[0] is passed to
                        // GetBitValues, so a multi-word item with a bit address yields bits of its
                        // first word only.
                        var words = PlcValueConverter.ToWordValues(v);

                        if (SendLogEvent != null)
                        {
                            SendLogEvent(4, "Address Lenght > 1. Address : " + i.Address + " lstLenght:" + words.Count);
                        }

                        i.Values = PlcValueConverter.GetBitValues(words[0], bitPosition);
                    }
                    else
                    {
                        if (SendLogEvent != null)
                        {
                            SendLogEvent(4, "Address Lenght = 1. Address : " + i.Address);
                        }

                        i.Values = PlcValueConverter.ToWordValues(v);
                    }

                    // A null first value is reported as status 7 instead of success.
                    if (i.Values[0] == null || i.Values == null)
                    {
                        if (SendLogEvent != null)
                        {
                            SendLogEvent(4, "Driver Mitsubish-Melsec READITEM() - Read with error return null");
                        }

                        SetItemError(i, 7, true);
                    }
                    else
                    {
                        if (SendLogEvent != null)
                        {
                            SendLogEvent(4, $"Driver Mitsubish-Melsec READITEM() - calling read finish");
                        }

                        // Status is set to 0 before the event fires, so handlers see the final
                        // state along with the new Values.
                        i.Status = 0;

                        if (ReadFinishEvent != null)
                        {
                            ReadFinishEvent(i);
                        }

                        if (SendLogEvent != null)
                        {
                            SendLogEvent(4, $"Driver Mitsubish-Melsec READITEM() - Sucess read {i.IoName}{i.Address}");
                        }
                    }
                }
                else
                {
                    if (SendLogEvent != null)
                    {
                        SendLogEvent(4, "Driver Mitsubish-Melsec READITEM() - Read was null");
                    }

                    SetItemError(i, 3, true);
                }

            }
            catch (Exception ex)
            {
                // A TimeoutException gives 23. Other exceptions give 13 only while
                // disconnectRequested is true; otherwise the item's Status and Values stay as they
                // were and ReadFinishEvent is not raised.
                if (ex is TimeoutException)
                {
                    if (SendLogEvent != null)
                    {
                        SendLogEvent(1, "Driver Mitsubish-Melsec READITEM() - MeslsecProtocol - Timeout Exception exception on read:");
                    }
                    
                    SetItemError(i, 23, true);
                }
                else if (disconnectRequested)
                {
                    if (SendLogEvent != null)
                    {
                        SendLogEvent(1, "Driver Mitsubish-Melsec READITEM() - MeslsecProtocol - Exception on read: " + ex.Message);
                    }
                    
                    SetItemError(i, 13, true);
                }
            }


        }

        /// <summary>
        /// Write counterpart of ReadItemLogged: it logs around WriteItem, and a null entry only
        /// logs, because SetItemError ignores a null item and so status 15 is never stored.
        /// </summary>
        private void WriteItemLogged(DriverItem i)
        {
            if (i != null)
            {
                if (SendLogEvent != null)
                {
                    SendLogEvent(4, $"Driver Mitsubish-Melsec WRITE() => WRITEITEM() - item not null START");
                }
                
                WriteItem(i);

                if (SendLogEvent != null)
                {
                    SendLogEvent(4, $"Driver Mitsubish-Melsec WRITE() => WRITEITEM() - item not null END");
                }
            }
            else
            {
                if (SendLogEvent != null)
                {
                    SendLogEvent(1, "Driver Mitsubish-Melsec item NULL");
                }
                
                SetItemError(i, 15, false);
            }
        }
    }
}
