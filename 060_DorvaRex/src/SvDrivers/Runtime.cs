/*
 * Drives a PLC through the mcOMRON library's OmronPLC client. Connect builds a TCP/IP client from
 * a Configuration, and Read and Write take lists of DriverItem. Each item's outcome goes back
 * through ReadFinishEvent or WriteFinishEvent, with Status 0 on success or a numeric error code.
 * Read sorts items into one MemoryAreaReadHelper per register name and reads each group as a
 * block, while Write checks each item's register and address and then encodes its values into word
 * bytes. Both hold _LockObject while talking to the PLC and reconnect on demand with the stored
 * _Configuration, which Close clears.
 */
using mcOMRON;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading.Tasks;

namespace SvDrivers
{
    public partial class Runtime
    {
        #region "Properties"
        /// <summary>
        /// Set by Connect and cleared by Close. Read, Write and WriteArea refuse with code 2 while
        /// it is null, and it is the value they pass back to Connect to reconnect.
        /// </summary>
        private Configuration _Configuration;
        /// <summary>
        /// The live client. Each TCP/IP Connect closes and replaces it, and Close sets it to null.
        /// </summary>
        private OmronPLC? _Plc;
        /// <summary>
        /// Checked only in the generic exception handlers of ReadArea and WriteArea, to decide
        /// whether the exception is logged.
        /// </summary>
        private bool ForceClose;
        #endregion

        #region "Object"
        /// <summary>
        /// Serialises the PLC traffic of Read and Write. Connect, Disconnect and IsConnected take
        /// no lock of their own.
        /// </summary>
        private readonly object _LockObject = new object();
        #endregion

        #region "Events"
        // Read finish event
        public event ReadFinishHandler ReadFinishEvent;

        // Write finish event
        public event WriteFinishHandler WriteFinishEvent;

        // Send Log event
        public event SendLogHandler SendLogEvent;
        #endregion

        // Driver Constructor
        public Runtime()
        {
        }

        // Connect to PLC
        public int Connect(Configuration config)
        {
            try
            {
                // Returns 1 without touching the current client or the stored configuration.
                if (config == null)
                {
                    // No configuration received
                    return 1;
                }

                // Logged before the type is checked, so it also appears for configurations that
                // end with code 14.
                SendLogEvent?.Invoke(LoggerLevel.Info, "Omron-FINS - v1.3");

                // Stored before the type check, so an unsupported type still replaces the
                // configuration used for later reconnects.
                _Configuration = config;

                switch (_Configuration.Type)
                {
                    case "TCP/IP":
                        {
                            // Closes any earlier client first, so a second Connect does not leave
                            // the old connection open.
                            _Plc?.Close();
                            _Plc = new OmronPLC(TransportType.TCP_IP, _Configuration.Ip, _Configuration.Port, _Configuration.Timeout);
                            // The new client's Connect decides the result: true gives 0 and clears
                            // ForceClose, so read and write exceptions are logged again.
                            if (_Plc.Connect())
                            {
                                ForceClose = false;
                                SendLogEvent?.Invoke(LoggerLevel.Info, "Omron-FINS - Connected");
                                return 0;
                            }
                            // On a refused connection, Disconnect runs Close, which nulls both
                            // _Plc and _Configuration. Later Read or Write calls then fail with
                            // code 2 instead of retrying, until Connect is called again.
                            Disconnect();
                            return 2;
                        }
                    // Only the exact string "TCP/IP" is handled; any other Type, including other
                    // case or spacing, returns 14.
                    default:
                        return 14;
                }
            }
            catch (Exception ex)
            {
                SendLogEvent?.Invoke(LoggerLevel.Exception, "Omron-FINS - Unexpected exception on connect: " + ex.Message);
                // Close drops the client and the configuration, leaving the same state as a
                // refused connection.
                Close();
                return 10;
            }
        }

        // Check if connected
        public bool IsConnected()
        {
            // False when no client exists, as before the first Connect or after any Close.
            if (_Plc is null)
                return false;

            return _Plc.Connected;
        }

        // Disconnect from PLC
        public int Disconnect()
        {
            SendLogEvent?.Invoke(LoggerLevel.Info, "Omron-FINS - Disconnecting");
            // ForceClose stays true after a successful close, until Close throws or a Connect
            // succeeds. While it is set, generic read and write exceptions are not logged.
            ForceClose = true;
            try
            {
                Close();
            }
            catch (Exception ex)
            {
                // Cleared again when Close throws, so later read and write exceptions are logged.
                ForceClose = false;
                SendLogEvent?.Invoke(LoggerLevel.Exception, "Omron-FINS - Unexpected exception on disconnect: " + ex.Message);
            }
            // Returns 0 whether or not Close threw; a failure shows only in the log.
            return 0;
        }

        // Get error info
        public string? GetErrorInfo(int error)
        {
            // Any code without an entry in OmronFinsErrors.ErrorMessageCatalog.ErrorMessages
            // yields null rather than a generic message.
            if (OmronFinsErrors.ErrorMessageCatalog.ErrorMessages.ContainsKey(error))
            {
                if (OmronFinsErrors.ErrorMessageCatalog.ErrorMessages.TryGetValue(error, out var message))
                {
                    return message;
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

        // Class dispose
        private void Close()
        {
            // Reached from Disconnect and from Connect's exception handler. It logs "Disposed"
            // every time, even when nothing was open.
            SendLogEvent?.Invoke(LoggerLevel.Info, "Omron-FINS - Disposed");

            // Clear configuration
            if (_Configuration != null)
            {
                // set properties null
                _Configuration = null;
            }

            // Disconnect from PLC
            if (_Plc is not null)
            {
                // The client is closed before the reference is dropped. The null then makes
                // IsConnected false and makes the client checks in Read and Write fail with code
                // 2.
                _Plc.Close();
                _Plc = null;
            }
        }

        // Read elements
        public int Read(Configuration? config, List<DriverItem> items)
        {
            // An empty list returns 0 without logging, locking or raising any event.
            if (items.Count < 1)
                return 0;

            SendLogEvent?.Invoke(LoggerLevel.Info, "Omron-FINS - Read start");

            // The whole sort-and-read pass runs under the lock, so a concurrent Write waits until
            // every group has been read and reported.
            lock (_LockObject)
            {
                //Check client
                if (_Plc is null || _Configuration is null || _Plc._finsCmd.Transport is null)
                {
                    // Fail
                    items.ForEach(m => _Fail(m, 2, true));
                    // return
                    return 2;
                }

                // A lost connection is retried once with the stored configuration. If that fails,
                // Close has already run inside Connect, and every item is reported with 10.
                if (!IsConnected())
                {
                    if (Connect(_Configuration) != 0)
                    {
                        // Fail
                        items.ForEach(m => _Fail(m, 10, true));
                        // return
                        return 10;
                    }
                }

                // Memory areas
                var memoryAreas = new[]
                {
                    new MemoryAreaReadHelper(), // AR
                    new MemoryAreaReadHelper(), // CIO
                    new MemoryAreaReadHelper(), // C
                    new MemoryAreaReadHelper(), // C_PV
                    new MemoryAreaReadHelper(), // DM
                    new MemoryAreaReadHelper(), // HR
                    new MemoryAreaReadHelper(), // T
                    new MemoryAreaReadHelper(), // T_PV
                    new MemoryAreaReadHelper(), // TK
                    new MemoryAreaReadHelper(), // TK Flag
                    new MemoryAreaReadHelper(), // WR
                };

                // Each item goes to the helper whose comment names its exact Register string. An
                // unrecognised string fails that item at once with 3, and the remaining items are
                // still read.
                foreach (var x in items)
                {
                    switch (x.Register)
                    {
                        case "AR(Auxiliary)":
                            memoryAreas[0].Add(x);
                            break;
                        case "CIO(I/O)":
                            memoryAreas[1].Add(x);
                            break;
                        case "C(Counter Flag)":
                            memoryAreas[2].Add(x);
                            break;
                        case "C_PV(Counter PV)":
                            memoryAreas[3].Add(x);
                            break;
                        case "DM(Data Memory)":
                            memoryAreas[4].Add(x);
                            break;
                        case "HR(Holding)":
                            memoryAreas[5].Add(x);
                            break;
                        case "T(Timer Flag)":
                            memoryAreas[6].Add(x);
                            break;
                        case "T_PV(Timer PV)":
                            memoryAreas[7].Add(x);
                            break;
                        case "TK(Task Status)":
                            memoryAreas[8].Add(x);
                            break;
                        case "TK(Task Flag)":
                            memoryAreas[9].Add(x);
                            break;
                        case "WR(Work)":
                            memoryAreas[10].Add(x);
                            break;
                        default:
                            _Fail(x, 3, true);
                            break;
                    }
                }

                // loop read
                foreach (var memoryArea in memoryAreas)
                {
                    // Groups are read in array order, AR first and WR last; ReadAreaGroup skips
                    // groups with no items.
                    ReadAreaGroup(memoryArea);
                }
            }

            // Returns 0 even when items failed; per-item results reach callers only through the
            // events.
            SendLogEvent?.Invoke(LoggerLevel.Info, "Omron-FINS - Read finish");

            // return
            return 0;
        }

        // Read memory area and its overflow areas
        private void ReadAreaGroup(MemoryAreaReadHelper memoryAreaReadHelper)
        {
            // Reads the base helper first, then each helper from GetOverItems in index order, as
            // many as GetOverItemsCount reports.
            if (memoryAreaReadHelper.ItemsCount() > 0)
            {
                // CheckCount runs before the base read and before GetOverItemsCount, so whatever
                // it adjusts is in place for both.
                memoryAreaReadHelper.CheckCount();

                ReadArea(memoryAreaReadHelper);

                int overCount = memoryAreaReadHelper.GetOverItemsCount();
                // A negative count skips the loop, and zero reads nothing extra either.
                if (overCount > -1)
                {
                    for (int i = 0; i < overCount; i++)
                    {
                        ReadArea(memoryAreaReadHelper.GetOverItems(i));
                    }
                }
            }
        }

        /// <summary>
        /// Reads one contiguous block for a helper and reports every item in it through
        /// ReadFinishEvent. Items either get status 0 after SetItemValues fills them from the
        /// buffer, or an error code through _Fail.
        /// </summary>
        private void ReadArea(MemoryAreaReadHelper memoryAreaReadHelper)
        {
            // _Fail ignores a null helper, so a null here returns with no events at all.
            if (memoryAreaReadHelper == null)
            {
                _Fail(memoryAreaReadHelper, 1, true);
                return;
            }

            try
            {
                // get memory area
                mcOMRON.MemoryArea memoryArea = Helper.ConvertStringToMemoryArea(memoryAreaReadHelper.GetMemoryArea());

                // The enum's default value counts as no match for the area name, and the whole
                // group fails with 7.
                if (memoryArea == default)
                {
                    _Fail(memoryAreaReadHelper, 7, true);
                    return;
                }

                // AjustFinalIndex runs before GetCount and GetReadStart, so the count and start
                // they return include its adjustment.
                memoryAreaReadHelper.AjustFinalIndex();

                // Prepare buffers
                ushort count = memoryAreaReadHelper.GetCount();

                // get start
                ushort readStart = memoryAreaReadHelper.GetReadStart();

                string register = memoryAreaReadHelper.GetMemoryArea();

                byte[] OutputData;
                // Area names containing "Flag" or "TK" get one byte per element, and all others
                // get two. For a count of 10, a DM block needs 20 bytes and a timer-flag block 10.
                if (register.Contains("Flag") || register.Contains("TK"))
                    OutputData = new byte[count];
                else
                    OutputData = new byte[count * 2];

                // Counter areas are addressed 32768 above the item start, so counter 5 is
                // requested at 32773; WriteArea applies the same shift.
                if (memoryAreaReadHelper.GetMemoryArea().Contains("Counter"))
                    readStart += 32768;

                // read Memory Area and fill buffers
                if (_Plc.Read(memoryArea, readStart, ref OutputData, (int)count))
                {
                    // Fill items
                    memoryAreaReadHelper.SetItemValues(OutputData);

                    // Every item in GetItems is reported as a success once SetItemValues has run.
                    foreach (var x in memoryAreaReadHelper.GetItems())
                    {
                        // Success
                        x.Status = 0;
                        // event
                        ReadFinishEvent?.Invoke(x);
                    }

                    // Items the helper marked while filling keep the Status it gave them; _Fail
                    // re-reports that code and nulls their values.
                    foreach (var x in memoryAreaReadHelper.GetErrorItems())
                    {
                        _Fail(x, x.Status, true);
                    }
                }
                else if (!_Plc.Connected)
                {
                    // A failed read with the client disconnected fails the group with 4 and keeps
                    // the client, so the next Read can reconnect.
                    _Fail(memoryAreaReadHelper, 4, true);
                }
                else
                {
                    SendLogEvent?.Invoke(LoggerLevel.Exception, "Omron-FINS - Read Last Error: " + _Plc.LastError);

                    // problem was with connection
                    if (_Plc.LastError.Contains("A connection attempt failed") || _Plc.LastError.Contains("Receiving error"))
                    {
                        // The two LastError texts are matched as substrings. A match drops the
                        // client through Disconnect, which also clears the configuration, so the
                        // next Read fails with 2 rather than reconnecting.
                        Disconnect();
                        _Fail(memoryAreaReadHelper, 22, true);
                    }
                    // problem was with configuration
                    else
                    {
                        // Any other LastError text fails the group with 4 and keeps the
                        // connection.
                        _Fail(memoryAreaReadHelper, 4, true);
                    }
                }
            }
            catch (TimeoutException)
            {
                // Timeout, overflow and other exceptions map to 23, 33 and 11. Every item of the
                // group gets the code, including items the helper had already marked as errors.
                _Fail(memoryAreaReadHelper, 23, true);
            }
            catch (OverflowException)
            {
                _Fail(memoryAreaReadHelper, 33, true);
            }
            catch (Exception ex)
            {
                if (!ForceClose)
                {
                    SendLogEvent?.Invoke(LoggerLevel.Exception, "Omron-FINS - Unexpected exception on read: " + ex.Message);
                }
                _Fail(memoryAreaReadHelper, 11, true);
            }
        }

        #region Write
        // Write elements
        public int Write(Configuration? config, List<DriverItem> items)
        {
            // Takes each item's Values list before any write, so writeValues[i] lines up with
            // items[i]; the list is assigned back to the item just before WriteArea.
            var writeValues = new List<List<object>>();

            SendLogEvent?.Invoke(LoggerLevel.Info, "Omron-FINS - Write start");

            if (items != null)
            {
                items.ForEach(item => { writeValues.Add(item.Values); });
            }
            else
            {
                // A null list returns 0, though the start message has already been logged.
                return 0;
            }

            if (items.Count < 1)
            {
                return 0;
            }

            //Check client
            if (_Plc is null || _Configuration is null || _Plc._finsCmd.Transport is null)
            {
                // Fail
                items.ForEach(m => _Fail(m, 2, false));
                // return
                return 2;
            }

            // Client availability is checked before taking the lock, while the connection check
            // and every write happen inside it.
            lock (_LockObject)
            {
                // As in Read, a failed reconnect reports every item with 10, and Connect's failure
                // path has already cleared _Plc and _Configuration.
                if (!IsConnected())
                {
                    if (Connect(_Configuration) != 0)
                    {
                        // Fail
                        items.ForEach(m => _Fail(m, 10, false));
                        // return
                        return 10;
                    }
                }

                // Check address
                for (int i = 0; i < items.Count; i++)
                {
                    // Word registers go straight to WriteArea, and AR needs a range check first.
                    // Flag, task and any other register names are refused with 8.
                    switch (items[i].Register)
                    {
                        case "CIO(I/O)":
                        case "WR(Work)":
                        case "C_PV(Counter PV)":
                        case "DM(Data Memory)":
                        case "HR(Holding)":
                        case "T_PV(Timer PV)":
                            {
                                items[i].Values = writeValues[i];
                                // write
                                WriteArea(items[i]);
                                continue;
                            }
                        case "AR(Auxiliary)":
                            {
                                // Only the part before a dot is parsed, so "500.3" checks word
                                // 500. A start that is non-numeric or outside ushort fails with 9.
                                ushort start;
                                // check if start can parse
                                if (!ushort.TryParse(items[i].Address.Split('.')[0], out start))
                                {
                                    _Fail(items[i], 9, false);
                                    continue;
                                }

                                // calculate end of writting
                                int end = start + items[i].Length;

                                // start and end must lie in the writable range (448 - 959)
                                if (start > 447 && end < 960)
                                {
                                    items[i].Values = writeValues[i];
                                    // write
                                    WriteArea(items[i]);
                                    continue;
                                }

                                // Reached when start is 447 or less, or start plus Length is 960
                                // or more. For example, start 500 with Length 10 gives 510 and is
                                // written, while start 950 with Length 10 gives 960 and fails with
                                // 9.
                                _Fail(items[i], 9, false);
                                continue;
                            }
                        default:
                            _Fail(items[i], 8, false);
                            continue;
                    }
                }
            }

            // Done
            SendLogEvent?.Invoke(LoggerLevel.Info, "Omron-FINS - Write finish");

            // return
            return 0;
        }

        // Write value
        private void WriteArea(DriverItem item)
        {
            // A null item returns silently with no event, unlike every other failure here.
            if (item == null)
                return;

            //Check client
            if (_Plc is null || _Configuration is null || _Plc._finsCmd.Transport is null)
            {
                // Checked again per item, because an earlier item's connection failure may have
                // run Disconnect and cleared the client.
                _Fail(item, 2, false);
                return;
            }

            // Check register
            if (string.IsNullOrEmpty(item.Register))
            {
                _Fail(item, 5, false);
                return;
            }

            // Retries the connection per item. A failure reports 10 for this item only, and the
            // caller moves on to the next item.
            if (!IsConnected())
            {
                if (Connect(_Configuration) != 0)
                {
                    _Fail(item, 10, false);
                    return;
                }
            }

            try
            {
                string register = item.Register;

                // get type
                string type = item.Type;

                // get address
                string address = item.Address;

                // Any dot makes this a bit address, with the text after the dot as the bit offset.
                bool isBit = address.Contains(".");

                // get lenght
                int length = item.Length;

                // get num of words
                int numOfWords = Helper.GetNumOfWords(type);

                // get start from
                string[] addressArray = address.Split('.');

                ushort start;
                // Address text that does not parse as a ushort word number fails with 4.
                if (!ushort.TryParse(addressArray[0], out start))
                {
                    _Fail(item, 4, false);
                    return;
                }

                byte offset = 0;
                // Only an address with exactly one dot reads an offset. With more dots the offset
                // stays 0, but isBit is still true.
                if (addressArray.Length == 2)
                {
                    // The offset must fit a byte, so "100.300" fails with 4.
                    if (!byte.TryParse(addressArray[1], out offset))
                    {
                        _Fail(item, 4, false);
                        return;
                    }
                }

                // total words to write
                ushort words = (ushort)(length * numOfWords);

                // words is length times GetNumOfWords(type) and is the count passed to _Plc.Write,
                // except for strings, which recompute it below.
                mcOMRON.MemoryArea memoryArea;

                byte[] InputData;

                // get bit or word memory area
                if (isBit)
                {
                    // get bit memory area
                    memoryArea = Helper.ConvertStringToMemoryAreaBit(register);

                    // A bit write on a register with no bit area fails with 8 before any data is
                    // built.
                    if (memoryArea == default)
                    {
                        _Fail(item, 8, false);
                        return;
                    }

                    // bits of type
                    int bits;
                    // The type's width limits the offset: 32 bits for Float and DWord types, 64
                    // for Double and LWord types, and 16 for everything else.
                    if (type == "Float" || type.Contains("DWord"))
                        bits = 32;
                    else if (type == "Double" || type.Contains("LWord"))
                        bits = 64;
                    else
                        bits = 16;

                    // For example, offset 16 on a Signed Word fails with 36, while offset 16 on a
                    // Signed DWord passes.
                    if (offset >= bits)
                    {
                        _Fail(item, 36, false);
                        return;
                    }

                    // move start to word of bit
                    if (offset > 47)
                        start += 3;
                    else if (offset > 31)
                        start += 2;
                    else if (offset > 15)
                        start++;
                    // Start moves by whole words, and the offset becomes the bit within that word.
                    // "100.20" on a DWord writes word 101, bit 4; "100.50" on an LWord writes word
                    // 103, bit 2.
                    offset = (byte)(offset % 16);

                    // Convert object values to BIT
                    InputData = BitConverter.GetBytes(Helper.ConvertListToThisType<bool>(item.Values));
                }
                else
                {
                    // get memory area
                    memoryArea = Helper.ConvertStringToMemoryArea(register);

                    // set Input Data according to type
                    if (type == "Signed Word")
                    {
                        // convert
                        short[] values = Helper.ConvertListToThisTypeArray<short>(item.Values);
                        // New data size
                        InputData = new byte[(2 * words)];
                        // Write values
                        for (int i = 0; i < length; i++)
                        {
                            // value
                            short v = values[i];
                            // Copy to array
                            Array.Copy(BitConverter.GetBytes(v), 0, InputData, BitConverter.GetBytes(v).Length * i, BitConverter.GetBytes(v).Length);
                        }
                    }
                    else if (type == "Unsigned Word")
                    {
                        // convert
                        ushort[] values = Helper.ConvertListToThisTypeArray<ushort>(item.Values);
                        // New data size
                        InputData = new byte[(2 * words)];
                        // Write values
                        for (int i = 0; i < length; i++)
                        {
                            // value
                            ushort v = values[i];
                            // Copy to array
                            Array.Copy(BitConverter.GetBytes(v), 0, InputData, BitConverter.GetBytes(v).Length * i, BitConverter.GetBytes(v).Length);
                        }
                    }
                    else if (type == "Signed DWord")
                    {
                        // convert
                        int[] values = Helper.ConvertListToThisTypeArray<int>(item.Values);
                        // New data size
                        InputData = new byte[(2 * words)];
                        // Write values
                        for (int i = 0; i < length; i++)
                        {
                            // value
                            int v = values[i];
                            // Copy to array
                            Array.Copy(BitConverter.GetBytes(v), 0, InputData, BitConverter.GetBytes(v).Length * i, BitConverter.GetBytes(v).Length);
                        }
                    }
                    else if (type == "Unsigned DWord")
                    {
                        // convert
                        uint[] values = Helper.ConvertListToThisTypeArray<uint>(item.Values);
                        // New data size
                        InputData = new byte[(2 * words)];
                        // Write values
                        for (int i = 0; i < length; i++)
                        {
                            // value
                            uint v = values[i];
                            // Copy to array
                            Array.Copy(BitConverter.GetBytes(v), 0, InputData, BitConverter.GetBytes(v).Length * i, BitConverter.GetBytes(v).Length);
                        }
                    }
                    else if (type == "Signed LWord")
                    {
                        // convert
                        long[] values = Helper.ConvertListToThisTypeArray<long>(item.Values);
                        // New data size
                        InputData = new byte[(2 * words)];
                        // Write values
                        for (int i = 0; i < length; i++)
                        {
                            // value
                            long v = values[i];
                            // Copy to array
                            Array.Copy(BitConverter.GetBytes(v), 0, InputData, BitConverter.GetBytes(v).Length * i, BitConverter.GetBytes(v).Length);
                        }
                    }
                    else if (type == "Unsigned LWord")
                    {
                        // convert
                        ulong[] values = Helper.ConvertListToThisTypeArray<ulong>(item.Values);
                        // New data size
                        InputData = new byte[(2 * words)];
                        // Write values
                        for (int i = 0; i < length; i++)
                        {
                            // value
                            ulong v = values[i];
                            // Copy to array
                            Array.Copy(BitConverter.GetBytes(v), 0, InputData, BitConverter.GetBytes(v).Length * i, BitConverter.GetBytes(v).Length);
                        }
                    }
                    else if (type == "Float")
                    {
                        // convert
                        float[] values = Helper.ConvertListToThisTypeArray<float>(item.Values);
                        // New data size
                        InputData = new byte[(2 * words)];
                        // Write values
                        for (int i = 0; i < length; i++)
                        {
                            // value
                            float v = values[i];
                            // Copy to array
                            Array.Copy(BitConverter.GetBytes(v), 0, InputData, BitConverter.GetBytes(v).Length * i, BitConverter.GetBytes(v).Length);
                        }
                    }
                    else if (type == "Double")
                    {
                        // convert
                        double[] values = Helper.ConvertListToThisTypeArray<double>(item.Values);
                        // New data size
                        InputData = new byte[(2 * words)];
                        // Write values
                        for (int i = 0; i < length; i++)
                        {
                            // value
                            double v = values[i];
                            // Copy to array
                            Array.Copy(BitConverter.GetBytes(v), 0, InputData, BitConverter.GetBytes(v).Length * i, BitConverter.GetBytes(v).Length);
                        }
                    }
                    else if (type == "String")
                    {
                        // Convert objext = value
                        string? res = item.Values[0].ToString();
                        // Real new coil size
                        ushort length16 = (ushort)(words + (words % 2));
                        // Chec if we do not write more then items vale length
                        if (res.Length > words)
                        {
                            // reduce string
                            res = res.Substring(0, words);
                        }
                        // Create data object from real length
                        InputData = new byte[length16];
                        //
                        var buff = Encoding.UTF8.GetBytes(res);
                        // The string is cut to words characters, and the buffer is words rounded
                        // up to an even byte count. With words 5, "ABCDEFG" becomes "ABCDE" in a
                        // 6-byte buffer ending in a zero byte, and 3 words are sent. Math.Min
                        // drops any UTF-8 bytes beyond the buffer.
                        Array.Copy(buff, InputData, Math.Min(buff.Length, InputData.Length));
                        //
                        words = (ushort)(length16 / 2);
                    }
                    else
                    {
                        // Any type name not matched exactly, including differences in case, fails
                        // with 12 before anything is sent.
                        _Fail(item, 12, false);
                        return;
                    }
                }

                // swap bytes of each word
                if (type != "String" && InputData.Length % 2 == 0)
                {
                    // Strings and odd-length buffers, such as the single byte BitConverter gives
                    // for a bool, are sent as built. Every other buffer has each 2-byte pair
                    // reversed.
                    for (int i = 0; i < InputData.Length / 2; i++)
                    {
                        // On a little-endian host, BitConverter lays out the Signed DWord
                        // 0x11223344 as 44 33 22 11, and it is sent as 33 44 11 22: each word high
                        // byte first, low word first.
                        Array.Reverse(InputData, i * 2, 2);
                    }
                }

                // The same 32768 counter shift as in ReadArea, applied after any bit-word move of
                // start.
                if (register.Contains("Counter"))
                    start += 32768;

                // Bit writes pass the offset computed above; word writes pass offset 0.
                if (_Plc.Write(memoryArea, start, offset, ref InputData, (int)words))
                {
                    // Update status
                    item.Status = 0;
                    // Event
                    WriteFinishEvent?.Invoke(item);
                }
                else if (!_Plc.Connected)
                {
                    // A failed write while disconnected reports 6 and keeps the client, so the
                    // next item can reconnect.
                    _Fail(item, 6, false);
                }
                else
                {
                    SendLogEvent?.Invoke(LoggerLevel.Exception, "Omron-FINS - Write Last Error: " + _Plc.LastError);

                    // problem was with connection
                    if (_Plc.LastError.Contains("A connection attempt failed") || _Plc.LastError.Contains("Receiving error"))
                    {
                        // A connection-text match drops the client and configuration through
                        // Disconnect. Every later item in the same Write call then fails with 2 at
                        // WriteArea's client check.
                        Disconnect();
                        _Fail(item, 21, false);
                    }
                    // problem was with configuration
                    else
                    {
                        _Fail(item, 6, false);
                    }
                }
            }
            catch (TimeoutException)
            {
                // Timeout and overflow exceptions map to 24 and 34.
                _Fail(item, 24, false);
            }
            catch (OverflowException)
            {
                _Fail(item, 34, false);
            }
            catch (Exception ex)
            {
                // While ForceClose is set, the log line is skipped, but the item still fails
                // with 12.
                if (!ForceClose)
                {
                    SendLogEvent?.Invoke(LoggerLevel.Exception, "Omron-FINS - Unexpected exception on write: " + ex.Message);
                }
                _Fail(item, 12, false);
            }
        }
        #endregion

        #region Fails
        // Fail for item
        private void _Fail(DriverItem m, int n, bool o)
        {
            // A null item is ignored, so no event fires for it.
            if (m == null)
                return;

            // set everything null
            m.Values = null;
            // Values are cleared before the code is set, so handlers never see old values beside
            // an error code. The bool picks ReadFinishEvent when true and WriteFinishEvent when
            // false.
            m.Status = n;

            // event
            if (o)
                ReadFinishEvent?.Invoke(m);
            else
                WriteFinishEvent?.Invoke(m);
        }

        // Fail for groups
        private void _Fail(MemoryAreaReadHelper m, int n, bool o)
        {
            // Applies the same code to every item and every error item in the helper, overwriting
            // any Status an error item already had.
            if (m == null)
                return;

            //
            foreach (var x in m.GetItems())
                _Fail(x, n, o);
            //
            foreach (var x in m.GetErrorItems())
                _Fail(x, n, o);
        }
        #endregion
    }
}
