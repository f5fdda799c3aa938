/*
 * Drives a Siemens S7 PLC through a Sharp7 S7Client. Connect(config) stores the configuration and
 * opens a fresh client. Read then groups DriverItems by memory area and data block, and fetches
 * each group's address span in one request. Write sends items one at a time, each spanning only
 * its own bytes. Results reach listeners per item through ReadFinishEvent and WriteFinishEvent
 * with a Status code, and log lines go to SendLogEvent. The s7Client field is shared state: it is
 * replaced on each connection, set to null on disconnect, and used as the lock for read and write
 * traffic.
 */
using System;
using System.Collections.Generic;

namespace SvDrivers { public class Runtime {

    //===============================================================================

    public enum DataTypes {
        /// <summary>
        /// Memory areas an item can address, with fixed numeric values. DBRead and DBWrite map each
        /// area to a Sharp7 call, and SpecialFlags maps to no call.
        /// </summary>
        Flags      = 0,
        SpecialFlags      = 1,
        Timers     = 2,
        Counters   = 3,
        Inputs     = 4,
        Outputs    = 5,
        DataBlocks = 6
    }

    //===============================================================================

    public delegate void ReadFinishHandler(DriverItem item);
    /// <summary>
    /// Both finish handlers receive the DriverItem that was passed in, with its Values and Status
    /// already updated.
    /// </summary>
    public delegate void WriteFinishHandler(DriverItem item);
    /// <summary>
    /// In this class severity is 1 for errors and 4 for informational messages.
    /// </summary>
    public delegate void SendLogHandler(int severity, string message);

    //===============================================================================

    public event ReadFinishHandler ReadFinishEvent;
    /// <summary>
    /// Raised once per written item: with Status 0 on success, or with Values null and a nonzero
    /// Status on failure.
    /// </summary>
    public event WriteFinishHandler WriteFinishEvent;
    public event SendLogHandler SendLogEvent;

    /// <summary>
    /// Recreated by every connection attempt and set to null on disconnect. Reads and writes lock
    /// on it, so access to the PLC is serialized per client.
    /// </summary>
    private Sharp7.S7Client s7Client;
    /// <summary>
    /// Kept by Connect(config) and read by the private Connect. DisconnectWithoutMsg clears it, so
    /// a new Connect(config) is needed after any disconnect.
    /// </summary>
    private Configuration defaultConfig;

    //===============================================================================

    public int Connect(Configuration config) {
        // Returns 0 on success, 1 when config is null, 2 when the address field cannot be parsed,
        // 10 on an unexpected exception, or otherwise the Sharp7 error code from the connection
        // attempt.
        int error = -1;
        try {
            if (SendLogEvent != null) {
                SendLogEvent(4,$"Driver Siemens - v1.1");
            }

            if (config != null) {
                // Stored before connecting because the private Connect takes all its settings from
                // defaultConfig.
                defaultConfig = config;

                // Efetua a conexão com o CLP
                error = Connect();

                // Apresenta mensagem de erro
                if (error != 0) {
                    // The private Connect creates s7Client before parsing anything, so it is not
                    // null here even when parsing failed.
                    string strerror = s7Client.ErrorText(error);
                    if (SendLogEvent != null) {
                        SendLogEvent(1,$"Driver Siemens - Error on connect: {strerror}");
                    }
                }
                else {
                    if (SendLogEvent != null) {
                        SendLogEvent(4,$"Driver Siemens - Connected");
                    }
                }
            }
            else
                error = 1;
        }
        catch (Exception ex) {
            if (SendLogEvent != null) {
                SendLogEvent(1,$"Driver Siemens - Unexpected exception on connect: {ex.Message}");
            }

            // Drops any half-open client and clears defaultConfig, so no settings survive a failed
            // connect.
            DisconnectWithoutMsg();
            error = 10;
        }
        return (error);
    }

    //===============================================================================

    private int Connect() {
        // Serializes connection attempts; string literals are interned, so this lock is shared by
        // every Runtime instance in the process.
        lock ("Connect") {
            try {
                // A new client is created on every attempt, after the old instance is
                // disconnected.
                if (s7Client != null && s7Client.Connected) {
                    s7Client.Disconnect();
                }
                s7Client = new Sharp7.S7Client();

                int error = -1;

                // Any model other than S7_200 connects by rack and slot, while S7_200 connects by
                // local and remote TSAP. Both read the same comma-separated IP field.
                if (defaultConfig.Model != "S7_200") {
                    if (! string.IsNullOrEmpty(defaultConfig.IP)) {
                        // Divide em Tokens
                        string[] paramTokens = defaultConfig.IP.Split(',');
                        // At least three tokens are needed: host, rack, slot. For example, a value
                        // ending in ",0,2" gives rack 0 and slot 2, and tokens past the third are
                        // ignored.
                        if (paramTokens.Length >= 3) {
                            string strip = paramTokens[0];
                            int rack, slot;

                            // Rack
                            if (int.TryParse(paramTokens[1], out rack)) {
                                // Slot
                                if (int.TryParse(paramTokens[2], out slot)) {
                                    // The configured connection type is converted to the Sharp7
                                    // numeric value before ConnectTo uses it.
                                    ushort connectionType = Helper.ConvertConnectionType(defaultConfig.TypeConnection);
                                    error = s7Client.ConnectTo(strip,rack,slot,connectionType);
                                }
                                else
                                    error = 2; // 2 = SLOT invalid
                            }
                            else
                                error = 2; // 2 = RACK invalid
                        }
                        else
                            error = 2; // 2 = STRING invalid
                    }
                    else
                        error = 2; // 2 = IP Address empty
                }
                else {
                    // In this branch the second and third tokens must parse as ushort (0 to 65535)
                    // and serve as the local and remote TSAP.
                    ushort localTSAP, remoteTSAP;
                    string ipAdds;
                    if (!string.IsNullOrEmpty(defaultConfig.IP)) {
                        string[] ipTokens = defaultConfig.IP.Split(',');
                        if (ipTokens.Length >= 3) {
                            ipAdds = ipTokens[0];
                            // LocalTSAP
                            if (ushort.TryParse(ipTokens[1], out localTSAP)) {
                                // RemoteTSAP
                                if (ushort.TryParse(ipTokens[2], out remoteTSAP)) {
                                    ushort connectionType = Helper.ConvertConnectionType(defaultConfig.TypeConnection);
                                    // SetConnectionParams only stores the parameters; the
                                    // parameterless Connect on the next line opens the link.
                                    s7Client.SetConnectionParams(ipAdds, localTSAP, remoteTSAP, connectionType);
                                    error = s7Client.Connect();
                                }
                                else
                                    error = 2; // 2 = REMOTE TSAP invalid
                            }
                            else
                                error = 2; // 2 = LOCAL TSAP invalid
                        }
                        else
                            error = 2; // 2 = STRING invalid
                    }
                    else error = 2; // 2 = IP Address empty
                }
                // Every branch above assigns error, so the initial -1 never leaves this method.
                // All parse failures share code 2.
                return (error);
            }
            catch (Exception ex) {
                if (SendLogEvent != null) {
                    SendLogEvent(1,$"Driver Siemens - Unexpected exception on connect: {ex.Message}");
                }
            }
            // Reached only after an exception, which is logged and turned into code 10.
            return (10);
        }
    }

    //===============================================================================

    public bool IsConnected() {
        // A null client returns false without logging. A client that exists but is not connected
        // logs at severity 4 and then returns false.
        if (s7Client != null) {
            if (s7Client.Connected) {
                return (s7Client.Connected);
            }
            else {
                if (SendLogEvent != null) {
                    SendLogEvent(4,$"Driver Siemens - Not Connected");
                }
            }
        }

        return false;
    }

    //===============================================================================

    public int Disconnect() {
        // Returns 0 after closing, or 11 if closing throws. In both cases the exception is caught
        // and does not propagate.
        try {
            if (SendLogEvent != null) {
                SendLogEvent(4,$"Driver Siemens - Disconnecting");
            }

            DisconnectWithoutMsg();

            if (SendLogEvent != null) {
                SendLogEvent(4,$"Driver Siemens - Disconnected");
            }
        }
        catch (Exception ex) {
            if (SendLogEvent != null) {
                SendLogEvent(1,$"Driver Siemens - Unexpected exception on disconnect: {ex.Message}");
            }

            return 11;
        }
        return 0;
    }

    //===============================================================================

    private void DisconnectWithoutMsg() {
        // Disconnect is sent only to a live connection, but the reference is dropped either way so
        // the next Connect builds a new client.
        if (s7Client != null) {
            if (s7Client.Connected) {
                s7Client.Disconnect();
            }

            s7Client = null;
        }

        if (defaultConfig != null)
            defaultConfig = null;
    }

    //===============================================================================

    public string GetErrorInfo(int error) {
        // Returns null for codes that are not in Errors.TableOfErrors.
        if (Errors.TableOfErrors.ContainsKey(error)) {
            return Errors.TableOfErrors[error];
        }
        return null;
    }

    //===============================================================================

    public int Read(Configuration config, List<DriverItem> items) {
        // Always returns 0. Whether each item succeeded is reported only through ReadFinishEvent
        // and the item's Status.
        if (SendLogEvent != null) {
            SendLogEvent(4,$"Driver Siemens - Read init");
        }

        // Separa os Itens por tipo de dado
        var sortedItems = Helper.SeparateByDataTypes(items);
        foreach (var sortItem in sortedItems) {
            DataTypes datatype = sortItem.Key;
            // Data block items are split further by block number, since each block needs its own
            // request.
            if (datatype == DataTypes.DataBlocks) {
                // Prepara os itens de datablock
                var list = Helper.PrepareItemsDatablock(sortItem.Value);
                foreach (var preparedData in list) {
                    int dbNumber = preparedData.Key;
                    var itemsDatablock = preparedData.Value;

                    AtualizaVarsCLP(dbNumber, datatype, itemsDatablock);
                }
            }
            else {
                // Prepara itens Siemenes
                int offset = 0;
                // SpecialFlags items are prepared with offset 2 and all other areas with offset 1.
                if (datatype == DataTypes.SpecialFlags)
                    offset = 2;
                else offset = 1;

                var itemsSiemenes = Helper.PrepareSiemenesItems(sortItem.Value, offset);
                // Outside data blocks the block number argument is -1; DBRead uses it only in the
                // DataBlocks case.
                AtualizaVarsCLP(-1, datatype, itemsSiemenes);
            }
        }
        if (SendLogEvent != null) {
            SendLogEvent(4,$"Driver Siemens - Read finish");
        }
        return 0;
    }

    //===============================================================================

    private void AtualizaVarsCLP(int dbNumber, DataTypes dataType, Dictionary<DriverItem, string> siemensItems) {
        // Works in two passes. The first finds the lowest start and highest end address of all
        // items. The second reads that whole span in one request and slices each item's value out
        // of it.
        try {
            // Calcula minimo e maximo endereco
            int minAddress = -1;
            int maxAddress = -1;

            foreach (var siemensItem in siemensItems) {
                // These slots start as nulls. If the string header read below fails, the int casts
                // that follow throw, and the catch marks every item with status 14.
                object[] addressInfos = new object[3];

                string address = siemensItem.Value;
                DriverItem driverItem = siemensItem.Key;

                // Exceção para Strings:
                if (driverItem.DataType?.ToUpper() == "STRING") {
                    byte[] dataBuffer = new byte[2];
                    int startString = Helper.GetStartFromAddress(address);
                    if (s7Client != null) {
                        lock (s7Client) {
                            if (DBRead(dbNumber, startString, 2, dataBuffer, null, dataType) == 0) {
                                int lengthString = Sharp7.S7.GetStringLength(dataBuffer, 0);
                                addressInfos = new object[] { lengthString + 2, startString, -1 };
                            }
                        }
                    }
                }
                else addressInfos = Helper.GetAddressInfo(address, driverItem.DataType);

                // Slots 0 and 1 hold length and start. For example, items at start 4 with length 2
                // and at start 10 with length 4 give minAddress 4 and maxAddress 14, so size is
                // 10.
                int lenValue = (int)addressInfos[0];
                int startValue = (int)addressInfos[1];
                int endValue = startValue + lenValue;

                // Min Address
                if (minAddress == -1 || minAddress > startValue) {
                    minAddress = startValue;
                }

                // Max Address
                if (maxAddress == -1 || maxAddress < endValue) {
                    maxAddress = endValue;
                }
            }

            // Dimensiona os buffers
            int start = 0;
            // With an empty item dictionary both bounds stay -1 and size is 0.
            int size = maxAddress - minAddress;
            byte[] buffer = new byte[size];
            // Sized to the same count as buffer, but only timer and counter reads fill it.
            ushort[] buffC = new ushort[size];

            // Efetua novamente a leitura na estrutura correta
            int error = 0;
            if (s7Client != null) {
                lock (s7Client) {
                    // A single request covers the whole span computed above.
                    error = DBRead(dbNumber, minAddress, size, buffer, buffC, dataType);
                    if (error == 0) {
                        // Preenche os valores dos itens
                        foreach (var siemenesItem in siemensItems) {
                            var driverItem = siemenesItem.Key;
                            var address = siemenesItem.Value;
                            // Address info is recomputed per item, and only start and offset are
                            // taken from it. For strings this ignores the header-based length used
                            // for the span.
                            var result = Helper.GetAddressInfo(address, driverItem.DataType);

                            int startValue = (int)result[1];
                            int offsetValue = (int)result[2];

                            // Position relative to the buffer: in the example above, the item at
                            // 10 lands at index 6.
                            start = startValue - minAddress;

                            object value = null;
                            // Timers and Counters are the only areas DBRead fills into buffC, so
                            // they are decoded from it and not from buffer.
                            if (dataType == DataTypes.Counters || dataType == DataTypes.Timers) {
                                // Counter and timer items are decoded from buffC at their own
                                // start.
                                value = Helper.GetCounterFromBuffer(buffC, start);
                            }
                            else {
                                value = Helper.GetValueFromBuffer(driverItem.DataType, buffer, start, offsetValue);
                            }

                            // A null decoded value leaves the item unchanged and raises no event
                            // for it.
                            if (value != null) {
                                driverItem.Values = new List<object>() { value };
                                driverItem.Status =0;
                                ReadFinishEvent?.Invoke(driverItem);
                            }
                        }
                    }
                    else {

                        // On a failed read, every item in the group gets status 14 and a
                        // read-finish event with Values cleared.
                        foreach (var driverItem in siemensItems.Keys) {
                            SetItemInvalidQuality(driverItem, 14, true);
                        }

                        string strerror = s7Client.ErrorText(error);
                        SendLogEvent?.Invoke(1,$"Driver Siemens - Error on read: {strerror} - Error Code: {error}");

                        // For these two codes the connection is dropped through Disconnect, which
                        // also clears defaultConfig.
                        if (error == 262144 || error == 5) {
                            Disconnect();
                        }
                    }
                }
            }
            else {
                // With no client, all items fail with status 14 and nothing is logged.
                foreach (var driverItem in siemensItems.Keys) {
                    SetItemInvalidQuality(driverItem, 14, true);
                }
            }
        }
        catch (Exception ex) {
            // Any exception fails the whole group with status 14, including items already reported
            // as read.
            foreach (var driverItem in siemensItems.Keys) {
                SetItemInvalidQuality(driverItem, 14, true);
            }
            SendLogEvent?.Invoke(1,$"Driver Siemens - Unexpected exception on read: {ex.Message}");
        }
    }

    //===============================================================================

    private int DBRead(int dbNumber, int start, int size, byte[] buffer, ushort[] buffC, DataTypes dataType) {
        // Stays -1 when there is no client, or for SpecialFlags, which sends no request. Callers
        // treat any nonzero result as a failed read.
        int result = -1;
        if (s7Client == null)
            return result;

        switch (dataType) {
            // Flags, Inputs and Outputs read bytes into buffer. Timers and Counters fill buffC.
            // DataBlocks is the only area that passes dbNumber.
            case DataTypes.Flags:
                result = s7Client.MBRead(start, size, buffer);
                break;
            case DataTypes.Inputs:
                result = s7Client.EBRead(start, size, buffer);
                break;
            case DataTypes.SpecialFlags:
                break;
            case DataTypes.Outputs:
                result = s7Client.ABRead(start, size, buffer);
                break;
            case DataTypes.Timers:
                result = s7Client.TMRead(start, size, buffC);
                break;
            case DataTypes.Counters:
                result = s7Client.CTRead(start, size, buffC);
                break;
            case DataTypes.DataBlocks:
                result = s7Client.DBRead(dbNumber, start, size, buffer);
                break;
        }
        return result;
    }

    //===============================================================================

    public int Write(Configuration config, List<DriverItem> items) {
        // Always returns 0, and results are reported per item through WriteFinishEvent. With no
        // client the items are neither written nor reported.
        if (SendLogEvent != null) {
            SendLogEvent(4,$"Driver Siemens - Write init");
        }

        if (s7Client != null) {
            // The whole batch holds the s7Client lock, so reads on the same client wait until
            // every item has been written.
            lock (s7Client) {
                // Separa os Itens por tipo de dado
                foreach (var item in items) {
                    // Unlike Read, each item is handled on its own, so every WriteItemPlc call
                    // spans only that item's bytes.
                    var type = Helper.GetAddressDataType(item.Address);
                    if (type == DataTypes.DataBlocks) {
                        List<DriverItem> unicaVar = new List<DriverItem>();
                        unicaVar.Add(item);
                        // Prepara os itens de datablock
                        var preparedItems = Helper.PrepareItemsDatablock(unicaVar);
                        foreach (var preparedData in preparedItems) {
                            int dbNumber = preparedData.Key;
                            var itemDatablock = preparedData.Value;

                            // Efetua a escrita dos valores
                            WriteItemPlc(DataTypes.DataBlocks, itemDatablock, dbNumber);
                        }
                    }
                    else {
                        // Prepara itens Siemenes
                        int offset = 0;
                        // Same offset rule as in Read: 2 for SpecialFlags, 1 for every other area.
                        if (type == DataTypes.SpecialFlags)
                            offset = 2;
                        else offset = 1;

                        var preparedItems = Helper.PrepareSiemenesItems(new List<DriverItem>() { item }, offset);
                        WriteItemPlc(type, preparedItems, -1);
                    }
                }
            }
        }

        if (SendLogEvent != null) {
            SendLogEvent(4,$"Driver Siemens - Write finish");
        }

        return 0;
    }

    //===============================================================================

    private void WriteItemPlc(DataTypes dataType, Dictionary<DriverItem, string> siemensItems, int dbNumber) {
        // Computes the span the same way AtualizaVarsCLP does, fills a zeroed buffer with the new
        // value, and writes the whole span starting at minAddress.
        try {
            // Calcula minimo e maximo endereco
            int minAddress = -1;
            int maxAddress = -1;

            foreach (var siemensItem in siemensItems) {
                string address = siemensItem.Value;
                object[] addressInfos = { 0, -1, -1 };

                // Exceção para Strings:
                if (siemensItem.Key.DataType.ToUpper() == "STRING") {
                    int startString = Helper.GetStartFromAddress(address);
                    var vlr = siemensItem.Key.Values[0];
                    addressInfos[0] = vlr.ToString().Length + 2;
                    addressInfos[1] = startString;
                    addressInfos[2] = -1;
                }
                else {
                    addressInfos = Helper.GetAddressInfo(address, siemensItem.Key.DataType);
                }

                int lenValue = (int)addressInfos[0];
                int startValue = (int)addressInfos[1];
                int endValue = startValue + lenValue;

                // Min Address
                if (minAddress == -1 || minAddress > startValue) {
                    minAddress = startValue;
                }

                // Max Address
                if (maxAddress == -1 || maxAddress < endValue) {
                    maxAddress = endValue;
                }
            }

            // Dimensiona os buffers
            int size = maxAddress - minAddress;
            byte[] buffer = new byte[size];
            ushort[] buffC = new ushort[size];

            // Starts true, and the timer and counter branch never changes it, so those items
            // always go on to the write.
            bool dataWritten = true;
            foreach (var siemenesItem in siemensItems) {
                if (siemensItems.Values.Count > 0) {

                    var driverItem = siemenesItem.Key;
                    var address = siemenesItem.Value;
                    var result = Helper.GetAddressInfo(address, driverItem.DataType);

                    int startValue = (int)result[1];
                    int offsetValue = (int)result[2];

                    int start = startValue - minAddress;

                    int bitError = -1;

                    if (dataType != DataTypes.Counters && dataType != DataTypes.Timers) {
                        // Set Buffer Char/Bool/Int/Short/
                        if (driverItem.DataType.ToUpper() == "BOOL") {
                            // A bit shares its byte with other bits. The current bytes are read
                            // first so only the target bit changes when the span is written back.
                            // A failed pre-read gives status 15.
                            if (DBRead(dbNumber, minAddress, size, buffer, buffC, dataType) == 0) {
                                dataWritten = Helper.SetValueToBuffer(driverItem.DataType, buffer, start, offsetValue, driverItem.Values[0].ToString(), ref bitError);
                            }
                            else {
                                dataWritten = false;
                                bitError = 15;
                            }
                        }
                        else {
                            // Other types overwrite their whole span, so no pre-read is needed.
                            // SetValueToBuffer reports failure by returning false and may set
                            // bitError.
                            dataWritten = Helper.SetValueToBuffer(driverItem.DataType, buffer, start, offsetValue, driverItem.Values[0].ToString(), ref bitError);
                        }
                    }
                    else {
                        // Timers/Counters -> int
                        if (driverItem.Values[0] != null) {
                            // A value that does not parse as Int32 leaves buffC unchanged.
                            if (Int32.TryParse(driverItem.Values[0].ToString(), out int value)) {
                                Helper.SetCounterToBuffer(buffC, start, value);
                            }
                        }
                    }

                    if (dataWritten) {
                        // Write Buffer
                        var writeError = DBWrite(dbNumber, minAddress, buffer, buffC, dataType);

                        if (writeError == 0) {
                            // Status 0 marks success; Values keeps the value that was written.
                            driverItem.Status =0;
                            WriteFinishEvent?.Invoke(driverItem);
                        }
                        else {
                            // A rejected write gives status 15, and the item keeps no values.
                            SetItemInvalidQuality(driverItem, 15, false);

                            string strerror = s7Client.ErrorText(writeError);
                            SendLogEvent?.Invoke(1,$"Driver Siemens - Error on write: {strerror} - Error Code: {writeError}");

                            // These two codes drop the connection through Disconnect, the same way
                            // as on reads.
                            if (writeError == 196608 || writeError == 5) {
                                Disconnect();
                            }
                        }
                    }
                    else {
                        // When SetValueToBuffer fails without giving a code, status 16 is used.
                        if (bitError == -1)
                            bitError = 16;
                        SetItemInvalidQuality(driverItem, bitError, false);
                    }
                }
            }
        }
        catch (Exception ex) {
            // Any exception fails every item in the call with status 13.
            foreach (var driverItem in siemensItems.Keys) {
                SetItemInvalidQuality(driverItem, 13, false);
            }
            SendLogEvent?.Invoke(1,$"Driver Siemens - Unexpected exception on write: {ex.Message}");
        }
    }

    /// <summary>
    /// Sends the buffer starting at start, passing buffer.Length as the count in every area,
    /// including timers and counters that send buffC. Returns -1 when there is no client or for
    /// SpecialFlags.
    /// </summary>
    private int DBWrite(int dbNumber, int start, byte[] buffer, ushort[] buffC, DataTypes dataType) {
        int error = -1;

        if (s7Client != null) {
            // The lock is taken on the reference read here, so it stays the same object even if
            // s7Client is reassigned while waiting.
            Sharp7.S7Client localcopy = s7Client;

            lock (localcopy) {
                switch (dataType) {
                    case DataTypes.Flags:
                        error = s7Client.MBWrite(start, buffer.Length, buffer, false);
                        break;
                    case DataTypes.Inputs:
                        error = s7Client.EBWrite(start, buffer.Length, buffer, false);
                        break;
                    case DataTypes.SpecialFlags:
                        break;
                    case DataTypes.Outputs:
                        error = s7Client.ABWrite(start, buffer.Length, buffer, false);
                        break;
                    case DataTypes.Timers:
                        error = s7Client.TMWrite(start, buffer.Length, buffC);
                        break;
                    case DataTypes.Counters:
                        error = s7Client.CTWrite(start, buffer.Length, buffC);
                        break;
                    case DataTypes.DataBlocks:
                        error = s7Client.DBWrite(dbNumber, start, buffer.Length, buffer, false);
                        break;
                }
            }
        }

        return error;
    }

    /// <summary>
    /// Marks a failed item: Status takes the given code and Values becomes null. Then the read or
    /// write finish event fires, according to isRead, so listeners see the failure.
    /// </summary>
    private void SetItemInvalidQuality(DriverItem item, int error, bool isRead) {
        if (item != null) {
            if (item != null) {
                item.Status = error;
                item.Values = null;
            }
            if (isRead) {
                ReadFinishEvent?.Invoke(item);
            }
            else {
                WriteFinishEvent?.Invoke(item);
            }
        }
    }

    //===============================================================================
}}
