/*
 * Drives a TwinCAT PLC over ADS through a TcAdsClient. Connect opens the client for a "TCP/IP"
 * configuration, Read and Write each move a batch of DriverItem values in one ReadWrite request,
 * and Disconnect releases cached handles and the client. Read and Write resolve each item address
 * through GerVarInfo, which caches one VariableInfo per symbol name in Variables and creates the
 * PLC variable handle on first use. Both build a request with one 12-byte entry (index group,
 * handle, size) per item, followed for writes by the value bytes, and parse a reply that starts
 * with one 4-byte result code per item. Results reach the caller through item statuses, the finish
 * events and SendLogEvent messages, and GetPLCTags lists the PLC symbols whose types the driver
 * handles.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Net.Sockets;
using TwinCAT.Ads;

namespace SvDrivers
{
    public partial class Runtime
    {
        /// <summary>
        /// Null until Connect creates it, and set back to null by IsConnected when the client
        /// reports no connection and by handlerClean. Read, Write, GerVarInfo and GetPLCTags use it
        /// without a null check, so Connect must succeed first.
        /// </summary>
        private TcAdsClient client;
        /// <summary>
        /// Set by Connect and cleared by handlerClean; GetPLCTags reads its Ip for the log message.
        /// </summary>
        private Configuration conf;
        /// <summary>
        /// Cached description of one PLC symbol; Read and Write copy the three numeric fields, in
        /// the order IndexGroup, Handle, Size, into each 12-byte request entry.
        /// </summary>
        internal struct VariableInfo
        {
            public string SymbolName;         // item name
            public int IndexGroup;            // item group
            public int Handle;                // item handle
            public int Size;                  // item size
        }
        /// <summary>
        /// Cache of resolved symbols, searched linearly by SymbolName in GerVarInfo; the index it
        /// returns is used directly by Read and Write, and handlerClean deletes each handle before
        /// dropping its entry.
        /// </summary>
        private List<VariableInfo> Variables;

        /// <summary>
        /// Raised once for each item that was decoded without an exception, after its Status and
        /// Values are set.
        /// </summary>
        public event ReadFinishHandler ReadFinishEvent;
        /// <summary>
        /// Raised once for each item whose write result code is zero.
        /// </summary>
        public event WriteFinishHandler WriteFinishEvent;
        /// <summary>
        /// Receives a level and a text; this file uses 4 for progress messages and 1 for errors,
        /// and every raise is guarded by a null check so no subscriber is needed.
        /// </summary>
        public event SendLogHandler SendLogEvent;

        public Runtime()
        {
            // Variables starts empty; GerVarInfo adds an entry on the first use of each address.
            Variables = new List<VariableInfo>();
        }

        /// <summary>
        /// Returns 0 on success and 1 when the type is not "TCP/IP" or any exception occurs, in
        /// which case the error is logged instead of thrown.
        /// </summary>
        public int Connect(Configuration config)
        {
            int ret = 0;

            try
            {
                conf = config;

                if (SendLogEvent != null)
                {
                    SendLogEvent(4, "TwinCat-ADS - v1.2b");
                }

                if (SendLogEvent != null)
                {
                    SendLogEvent(4, "TwinCat-ADS - Connecting...");
                }

                switch (conf.Type)
                {
                    case "TCP/IP":
                        // An existing live client is reused, so calling Connect twice does not
                        // open a second connection; only a missing or dropped client leads to a
                        // new TcAdsClient.
                        if (!IsConnected())
                        {
                            client = new TcAdsClient();
                            client.Connect(conf.Ip, conf.Port);
                            config.Timeout = 5000;
                        }

                        if (SendLogEvent != null)
                        {
                            SendLogEvent(4, "TwinCat-ADS - Connected");
                        }
                        break;
                    // Any other connection type is refused without creating a client.
                    default:
                        if (SendLogEvent != null)
                        {
                            SendLogEvent(4, "TwinCat-ADS - Not Connected");
                        }
                        ret = 1;
                        break;
                }
            }
            catch (Exception e)
            {
                if (SendLogEvent != null)
                {
                    SendLogEvent(1, "Twincat-ADS - Unexpected exception on connect: " + e.Message);
                }
                ret = 1;
            }

            return ret;
        }

        /// <summary>
        /// Returns false for a null client and for a socket or disposed-object exception while
        /// checking. When the client simply reports not connected, the reference is dropped so the
        /// next Connect builds a new one.
        /// </summary>
        public bool IsConnected()
        {
            if (client == null)
            {
                return false;
            }

            bool connected;
            try
            {
                if (client.IsConnected)
                {
                    connected = true;
                }
                else
                {
                    client = null;
                    connected = false;
                }
            }
            catch (SocketException)
            {
                connected = false;
            }
            catch (ObjectDisposedException)
            {
                connected = false;
            }

            return connected;
        }

        /// <summary>
        /// Returns 0 after a normal cleanup. If handlerClean throws, the error is logged, a
        /// still-connected client is closed and released here, and 4 is returned.
        /// </summary>
        public int Disconnect()
        {
            int ret = 0;
            try
            {
                if (SendLogEvent != null)
                {
                    SendLogEvent(4, "TwinCat-ADS - Disconnecting...");
                }
                // handlerClean does the whole release; any exception it raises falls to the catch
                // below.
                handlerClean();
            }
            catch (Exception e)
            {
                if (SendLogEvent != null)
                {
                    SendLogEvent(1, "Twincat-ADS - Unexpected exception on disconnect: " + e.Message);
                }

                if (client != null)
                {
                    if (client.IsConnected)
                    {
                        client.Disconnect();
                        client.Close();
                        client.Dispose();
                        client = null;
                    }
                }
                ret = 4;
            }

            return ret;
        }

        /// <summary>
        /// Deletes every cached variable handle on the PLC, then disconnects, closes and disposes
        /// the client and clears both client and conf. With no client, the cache is left untouched
        /// and only conf is cleared.
        /// </summary>
        private void handlerClean()
        {
            if (client != null)
            {
                // Walking from the end keeps the remaining indices valid while entries are
                // removed. Each entry leaves the cache before its handle is deleted, so an
                // exception from DeleteVariableHandle still leaves that entry gone.
                for (int i = Variables.Count - 1; i >= 0; i--)
                {
                    if (SendLogEvent != null)
                    {
                        SendLogEvent(4, "TwinCat-ADS - Removing handler for add: " + Variables[i].SymbolName);
                    }
                    int handle = Variables[i].Handle;
                    Variables.Remove(Variables[i]);
                    client.DeleteVariableHandle(handle);
                }

                if (SendLogEvent != null)
                {
                    SendLogEvent(4, "TwinCat-ADS - Dispose ok all handlers");
                }

                client.Disconnect();
                client.Close();
                client.Dispose();
                client = null;
            }

            if (conf != null)
            {
                conf = null;
            }
        }

        /// <summary>
        /// Looks the code up in Errors.TableOfErrors and returns null for unknown codes rather than
        /// throwing.
        /// </summary>
        public string GetErrorInfo(int error)
        {
            if (!SvDrivers.Errors.TableOfErrors.ContainsKey(error))
            {
                return null;
            }
            return SvDrivers.Errors.TableOfErrors[error];
        }

        /// <summary>
        /// Reads all items in one ADS request and returns 0, or 2 when an unexpected exception
        /// aborts the batch. The items list is modified: entries whose address cannot be resolved,
        /// or whose result code is non-zero, are removed from it. Successful items get Status 0,
        /// their Values and a ReadFinishEvent.
        /// </summary>
        public int Read(Configuration config, List<DriverItem> items)
        {
            int numItems = items.Count;
            if (numItems == 0)
            {
                return 0;
            }

            int iter = 0;
            try
            {
                VariableInfo[] varsInfos = new VariableInfo[numItems];
                // The reply size starts at one 4-byte result code per item and the request size at
                // one 12-byte entry per item, and each resolved item then adds its data size to
                // readLen. For two items of sizes 4 and 2, readLen is 8 + 4 + 2 = 14 and
                // readInfoLen is 24.
                int readLen = numItems * 4;
                int readInfoLen = numItems * 12;

                if (SendLogEvent != null)
                {
                    SendLogEvent(4, "TwinCat-ADS - Read Init");
                }

                for (iter = 0; iter < numItems; iter++)
                {
                    var item = items[iter];
                    string type = item.Type;

                    try
                    {
                        // Resolves or registers the handle; the returned position indexes
                        // Variables, and varsInfos stays parallel to items.
                        int pos = GerVarInfo(item.Address, item.Length, type);
                        varsInfos[iter] = Variables[pos];
                        readLen += varsInfos[iter].Size;
                    }
                    catch (Exception e)
                    {
                         if (SendLogEvent != null)
                        {
                            SendLogEvent(1, "Twincat-ADS - Unexpected exception on read: " + item.Address + " - Error: " + e.Message);
                        }

                        //Error setting item status
                        SetItemStatus(item, 41, true);

                        // The failed item gets status 41 and is removed, and iter is stepped back
                        // so the item that slides into this index is handled next and overwrites
                        // this varsInfos slot. Its 4-byte code and 12-byte entry are taken out of
                        // the sizes. If no items are left, the method returns 0 without sending
                        // anything.
                        numItems--;
                        if (numItems == 0)
                        {
                            return 0;
                        }
                        items.Remove(item);
                        iter--;

                        readLen -= 4;
                        readInfoLen -= 12;
                    }
                }

                // The request body holds IndexGroup, Handle and Size as three 4-byte integers for
                // each remaining item, in the same order as items.
                var adsOutCfg = new BinaryWriter(new AdsStream(readInfoLen));

                for (iter = 0; iter < numItems; iter++)
                {
                    adsOutCfg.Write(varsInfos[iter].IndexGroup);
                    adsOutCfg.Write(varsInfos[iter].Handle);
                    adsOutCfg.Write(varsInfos[iter].Size);
                }

                var adsOut = new AdsStream(readLen);
                // A single ReadWrite sends every entry, with the item count passed as the offset
                // argument. The reply holds all result codes first and then the data of each item
                // back to back, in item order.
                client.ReadWrite(0xF080u, (uint)numItems, adsOut, (AdsStream)adsOutCfg.BaseStream);

                var adbBr = new AdsBinaryReader(adsOut);

                // This first pass reads only the result codes, one per item, before any data is
                // decoded.
                for (iter = 0; iter < numItems; iter++)
                {
                    var item = items[iter];
                    int retVal = (int)adbBr.ReadInt32();

                    // A non-zero code sets status 32 and removes the item, so the second pass does
                    // not decode it.
                    if (retVal != 0)
                    {
                        if (SendLogEvent != null)
                        {
                            SendLogEvent(1, "Twincat-ADS - Variable: " + item.Address.ToString() + " - Error: " + retVal.ToString());
                        }

                        //Error setting item status
                        SetItemStatus(item, 32, true);
                        items.Remove(item);

                        // Code 1809 also triggers Disconnect, which deletes cached handles and
                        // releases the client, so a later call needs Connect again.
                        if (retVal == 1809)
                        {
                            Disconnect();
                        }
                    }
                }

                // The second pass decodes each remaining item from the data area. It reads
                // item.Length values of the item's type sequentially from the same reader, so each
                // item's bytes must match the Size registered for it.
                foreach (var item in items)
                {
                    try
                    {
                        List<Object> vals = new List<Object>();

                        // A type not listed in the switch adds no value and reads no bytes.
                        for (iter = 0; iter < item.Length; iter++)
                        {
                            switch (item.Type)
                            {
                                case "BYTE":
                                    vals.Add(adbBr.ReadByte());
                                    break;
                                case "SINT":
                                    vals.Add(adbBr.ReadSByte());
                                    break;
                                case "USINT":
                                    vals.Add(adbBr.ReadByte());
                                    break;
                                case "BOOL":
                                    vals.Add(adbBr.ReadBoolean());
                                    break;
                                case "WORD":
                                    vals.Add(adbBr.ReadUInt16());
                                    break;
                                case "INT":
                                    vals.Add(adbBr.ReadInt16());
                                    break;
                                case "UINT":
                                    vals.Add(adbBr.ReadUInt16());
                                    break;
                                case "DWORD":
                                    vals.Add(adbBr.ReadUInt32());
                                    break;
                                case "DINT":
                                    vals.Add(adbBr.ReadInt32());
                                    break;
                                case "UDINT":
                                    vals.Add(adbBr.ReadUInt32());
                                    break;
                                case "REAL":
                                    vals.Add(adbBr.ReadSingle());
                                    break;
                                case "LWORD":
                                    vals.Add(adbBr.ReadUInt64());
                                    break;
                                case "LINT":
                                    vals.Add(adbBr.ReadInt64());
                                    break;
                                case "ULINT":
                                    vals.Add(adbBr.ReadUInt64());
                                    break;
                                case "LREAL":
                                    vals.Add(adbBr.ReadDouble());
                                    break;
                                case "STRING":
                                    // Reads a fixed block of 81 characters and keeps the
                                    // characters before the first NUL; Write truncates strings to
                                    // 80 characters plus a terminator. A block holding "ON"
                                    // followed by NULs gives the value "ON".
                                    var str1 = adbBr.ReadChars(81);
                                    if (str1 != null)
                                    {
                                        string str2 = String.Empty;
                                        foreach (var c in str1)
                                        {
                                            if (c == (char)0)
                                            {
                                                break;
                                            }
                                            str2 += c.ToString();
                                        }
                                        vals.Add(str2);
                                    }
                                    break;
                                // Time-related types are returned as strings: TIME and TIME_OF_DAY
                                // through ReadPlcTIME, DATE and DATE_TIME through ReadPlcDATE.
                                case "TIME":
                                    vals.Add(adbBr.ReadPlcTIME().ToString());
                                    break;
                                case "DATE":
                                    vals.Add(adbBr.ReadPlcDATE().ToString());
                                    break;
                                case "DATE_TIME":
                                    vals.Add(adbBr.ReadPlcDATE().ToString());
                                    break;
                                case "TIME_OF_DAY":
                                    vals.Add(adbBr.ReadPlcTIME().ToString());
                                    break;
                            }
                        }

                        //Success reading item
                        item.Status = 0;
                        // Status and Values are set only after the whole item has decoded, so a
                        // decode failure leaves the previous Values in place and the catch below
                        // sets status 32.
                        item.Values = vals;

                        if (ReadFinishEvent != null)
                        {
                            ReadFinishEvent(item);
                        }
                    }
                    catch
                    {
                        //Error reading item
                        SetItemStatus(item, 32, true);
                    }
                }

                if (SendLogEvent != null)
                {
                    SendLogEvent(4, "TwinCat-ADS - Read Finish");
                }
                return 0;
            }
            catch (Exception e)
            {
                if (SendLogEvent != null)
                {
                    SendLogEvent(1, "Twincat-ADS - Unexpected exception on read - Error: " + e.Message);
                }

                // Any exception outside the per-item handlers, including one from ReadWrite, gives
                // every item still in the list status 2. It also empties the handle cache, so the
                // next call re-creates handles through GerVarInfo.
                SetItemsStatus(items, 2, true);

                //Delete handle;
                for (int i = Variables.Count - 1; i >= 0; i--)
                {
                    Variables.Remove(Variables[i]);
                }
                return 2;
            }
        }

        /// <summary>
        /// Writes all items in one ADS request under a lock on this instance and returns 0, or 3
        /// with every item given status 3 if an exception escapes. As in Read, items whose address
        /// cannot be resolved are removed from the list. Items with a non-zero result code stay in
        /// the list with status 42, and successful ones get Status 0 and a WriteFinishEvent.
        /// </summary>
        public int Write(Configuration config, List<DriverItem> items)
        {
            int numItems = items.Count;
            if (numItems == 0)
            {
                return 0;
            }

            int iter = 0;
            try
            {
                lock (this)
                {
                    VariableInfo[] varsInfos = new VariableInfo[numItems];
                    // readLen sizes the reply, one 4-byte result code per item; writeLen sizes the
                    // request, a 12-byte entry per item plus the value bytes added below. For one
                    // item registered with size 4, writeLen is 12 + 4 = 16 and readLen is 4.
                    int readLen = numItems * 4;
                    int writeLen = numItems * 12;

                    if (SendLogEvent != null)
                    {
                        SendLogEvent(4, "TwinCat-ADS - Write Init");
                    }

                    for (iter = 0; iter < numItems; iter++)
                    {
                        var item = items[iter];
                        string type = item.Type;

                        try
                        {
                            int pos = GerVarInfo(item.Address, item.Length, type);
                            varsInfos[iter] = Variables[pos];

                            // For STRING the data size comes from the first value's length plus
                            // one terminator byte, not from the cached Size; a value "ABC" adds 4.
                            if (type == "STRING")
                            {
                                string value = item.Values[0].ToString();
                                writeLen += value.Length + 1;
                            }
                            else
                            {
                                writeLen += varsInfos[iter].Size;
                            }
                        }
                        catch (Exception e)
                        {
                            if (SendLogEvent != null)
                            {
                                SendLogEvent(1, "Twincat-ADS - Unexpected exception on write: " + item.Address + " - Error: " + e.Message);
                            }

                            //Error setting item status                            
                            SetItemStatus(item, 31, false);

                            // Recovery works as in Read: the item is dropped, the loop index
                            // stepped back, and its header and code bytes taken out of the sizes.
                            // Status 31 is set, and a batch where every item fails returns 0.
                            numItems--;
                            if (numItems == 0)
                            {
                                return 0;
                            }
                            items.Remove(item);
                            iter--;

                            readLen -= 4;
                            writeLen -= 12;
                        }
                    }

                    var adbBw = new AdsBinaryWriter(new AdsStream(writeLen));

                    // The headers come first, one per item in list order; the STRING size written
                    // here has to agree with the length added to writeLen above.
                    for (iter = 0; iter < numItems; iter++)
                    {
                        adbBw.Write(varsInfos[iter].IndexGroup);
                        adbBw.Write(varsInfos[iter].Handle);

                        if (items[iter].Type == "STRING")
                        {
                            string val = items[iter].Values[0].ToString();
                            adbBw.Write(val.Length + 1);
                        }
                        else
                        {
                            adbBw.Write(varsInfos[iter].Size);
                        }
                    }

                    // The value bytes follow all headers, in the same item order, with item.Length
                    // values per item. Each value is converted from item.Values with Convert, so
                    // numeric strings and boxed numbers are both accepted.
                    foreach (var item in items)
                    {
                        for (iter = 0; iter < item.Length; iter++)
                        {
                            switch (item.Type)
                            {
                                // BOOL is written as one byte, like BYTE and USINT. Convert throws
                                // for values out of range, and the outer catch turns that into
                                // status 3 for all items.
                                case "BYTE":
                                case "BOOL":
                                case "USINT":
                                    {
                                        var b = Convert.ToByte(item.Values[iter]);
                                        adbBw.Write(b);
                                        break;
                                    }
                                case "SINT":
                                    {
                                        var b = Convert.ToSByte(item.Values[iter]);
                                        adbBw.Write(b);
                                        break;
                                    }
                                case "WORD":
                                case "INT":
                                    {
                                        var b = Convert.ToInt16(item.Values[iter]);
                                        adbBw.Write(b);
                                        break;
                                    }
                                case "UINT":
                                    {
                                        var b = Convert.ToUInt16(item.Values[iter]);
                                        adbBw.Write(b);
                                        break;
                                    }
                                case "DINT":
                                    {
                                        var b = Convert.ToInt32(item.Values[iter]);
                                        adbBw.Write(b);
                                        break;
                                    }
                                case "DWORD":
                                case "UDINT":
                                    {
                                        var b = Convert.ToUInt32(item.Values[iter]);
                                        adbBw.Write(b);
                                        break;
                                    }
                                case "REAL":
                                    {
                                        var b = Convert.ToSingle(item.Values[iter]);
                                        adbBw.Write(b);
                                        break;
                                    }
                                case "LINT":
                                    {
                                        var b = Convert.ToInt64(item.Values[iter]);
                                        adbBw.Write(b);
                                        break;
                                    }
                                case "LWORD":
                                case "ULINT":
                                    {
                                        var b = Convert.ToUInt64(item.Values[iter]);
                                        adbBw.Write(b);
                                        break;
                                    }
                                case "LREAL":
                                    {
                                        var b = Convert.ToDouble(item.Values[iter]);
                                        adbBw.Write(b);
                                        break;
                                    }
                                // Strings longer than 80 characters are cut to 80, then a NUL is
                                // appended and the text is written as UTF-8 bytes; "HELLO" becomes
                                // the 6 bytes H, E, L, L, O, 0.
                                case "STRING":
                                    {
                                        string s = item.Values[iter].ToString();
                                        if (s.Length > 80)
                                        {
                                            s = s.Substring(0, 80);
                                            s += "\0";
                                        }
                                        else
                                        {
                                            s += "\0";
                                        }
                                        var b = System.Text.Encoding.UTF8.GetBytes(s);
                                        adbBw.Write(b);
                                    }
                                    break;
                                case "TIME":
                                    {
                                        string val = item.Values[iter].ToString();
                                        adbBw.WritePlcType(TimeSpan.Parse(val));
                                        break;
                                    }
                                case "TIME_OF_DAY":
                                    {
                                        // Takes the second space-separated token of the value as
                                        // the time of day, so "DAY 12:30:00" yields "12:30:00". An
                                        // empty token sets status 43 and jumps iter to
                                        // item.Length, which stops writing this item's values.
                                        var val = item.Values[iter].ToString().Split(" ")[1];
                                        if ((val != null) && (val != ""))
                                        {
                                            adbBw.WritePlcType(TimeSpan.Parse(val));
                                        }
                                        else
                                        {
                                            SetItemStatus(item, 43, false);
                                            iter = item.Length;
                                        }
                                        break;
                                    }
                                // DATE and DATE_TIME are parsed with DateTime.Parse and written
                                // through WritePlcType.
                                case "DATE":
                                case "DATE_TIME":
                                    {
                                        var val = item.Values[iter].ToString();
                                        adbBw.WritePlcType(DateTime.Parse(val));
                                        break;
                                    }
                            }
                        }
                    }

                    // The reply carries only one 4-byte result code per item, read back in list
                    // order.
                    var adbOut = new AdsStream(readLen);
                    client.ReadWrite(0xF081u, (uint)numItems, adbOut, (AdsStream)adbBw.BaseStream);

                    var adbBr = new BinaryReader(adbOut);

                    for (iter = 0; iter < numItems; iter++)
                    {
                        var item = items[iter];

                        int retVal = (int)adbBr.ReadInt32();

                        // A non-zero code is logged and gives status 42; the item stays in the
                        // list.
                        if (retVal != 0)
                        {
                            if (SendLogEvent != null)
                            {
                                SendLogEvent(1, "Twincat-ADS - Variable:" + item.Address.ToString() + " -  Error: " + retVal.ToString());
                            }
                            SetItemStatus(item, 42, false);
                        }
                        else
                        {
                            item.Status = 0;
                            if (WriteFinishEvent != null)
                            {
                                WriteFinishEvent(item);
                            }
                        }
                    }

                    if (SendLogEvent != null)
                    {
                        SendLogEvent(4, "TwinCat-ADS - Write Finish");
                    }

                    return 0;
                }
            }
            catch (Exception)
            {
                SetItemsStatus(items, 3, false);
                return 3;
            }
        }


        /// <summary>
        /// Returns the index in Variables of the entry for address, creating a PLC variable handle
        /// and appending a new entry when none exists. The size is fixed on first registration as
        /// GetVarSize(type) times lenght, and later calls for the same address return the cached
        /// entry whatever length or type they pass. If CreateVariableHandle throws, nothing is
        /// added and the exception reaches the caller.
        /// </summary>
        public int GerVarInfo(string address, int lenght, string type)
        {
            int pos = 0;
            var item = new VariableInfo();
            item.Size = GetVarSize(type) * lenght;

            for (pos = 0; pos < Variables.Count; pos++)
            {
                if (Variables[pos].SymbolName == address)
                {
                    return pos;
                }
            }

            // Every new entry gets the same fixed index group, which Read and Write send together
            // with its handle.
            item.IndexGroup = 0xF005;
            item.Handle = client.CreateVariableHandle(address);

            item.SymbolName = address;

            if (SendLogEvent != null)
            {
                SendLogEvent(4, "TwinCat-ADS - Adding handler for add: " + address);
            }
            // After the search loop, pos equals the old Count, which is the index of the entry
            // appended here; with three cached symbols, a new address returns 3.
            this.Variables.Add(item);

            return pos;
        }

        /// <summary>
        /// Loads the PLC symbol table and returns one tag for each symbol whose type is handled,
        /// with Address, Length, Type and SVType filled in. Any failure is logged at level 4, and
        /// the tags gathered so far are returned.
        /// </summary>
        public List<DriverItem> GetPLCTags()
        {
            var PLCtags = new List<DriverItem>();

            try
            {
                var symbolInfo = client.CreateSymbolInfoLoader();
                foreach (TcAdsSymbolInfo value in symbolInfo)
                {
                    string name = value.Name.ToString();
                    string type = value.Type.ToString();

                    // Symbol names containing "[" are skipped, so individual array elements are
                    // not listed apart from their array.
                    if (!name.Contains("["))
                    {
                        int num = 1;
                        DriverItem tag = new DriverItem();

                        // If the variable is part of an arry
                        if (type.Contains("ARRAY"))
                        {
                            // Just get the type of the array
                            type = type.Substring(type.IndexOf("OF") + 3);
                            // An array tag gets its element type and a Length equal to the total
                            // size divided by the element size. "ARRAY [0..9] OF INT" with Size 20
                            // gives type "INT" and, if GetVarSize returns 2, Length 10.
                            num = System.Convert.ToInt32(value.Size / GetVarSize(type));
                        }

                        // Brackets are removed because they representing strings totals
                        if (type.Contains("("))
                        {
                            // A type such as "STRING(80)" becomes "STRING".
                            type = type.Substring(0, type.IndexOf("("));
                        }

                        if (IsVariableTypeHandled(type))
                        {
                            // DATE_AND_TIME is renamed to DATE_TIME, the name that Read and Write
                            // switch on. IsVariableTypeHandled is checked before the rename, so it
                            // accepts the longer form.
                            if (type == "DATE_AND_TIME")
                            {
                                type = "DATE_TIME";
                            }

                            tag.Address = name;
                            tag.Length = num;
                            tag.Type = type;
                            tag.SVType = GetSVType(type);
                            PLCtags.Add(tag);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Log
                if (SendLogEvent != null)
                {
                    SendLogEvent(4, string.Format("It wasn't possible to get PLC tags from document '{0}' because '{1}'", conf.Ip, ex.Message));
                }
            }

            // ToList hands back a new list rather than the one built here.
            return PLCtags.ToList();
        }

        /// <summary>
        /// Maps a PLC type name to the category string stored in SVType. Integer types give
        /// "Integer", REAL and LREAL give "Float", DATE and DATE_AND_TIME give "DateTime", and BOOL
        /// gives "Boolean". Everything else, including TIME, TIME_OF_DAY and the empty string,
        /// gives "String".
        /// </summary>
        private string GetSVType(string type)
        {
            switch (type)
            {
                case "BYTE":
                case "SINT":
                case "USINT":
                case "WORD":
                case "INT":
                case "UINT":
                case "DWORD":
                case "DINT":
                case "UDINT":
                case "LWORD":
                case "LINT":
                case "ULINT":
                    {
                        return "Integer";
                    }
                case "REAL":
                case "LREAL":
                    {
                        return "Float";
                    }
                case "DATE":
                case "DATE_AND_TIME":
                    {
                        return "DateTime";
                    }
                case "STRING":
                    {
                        return "String";
                    }
                case "BOOL":
                    {
                        return "Boolean";
                    }
                case "":
                    {
                        return "String";
                    }
                default:
                    {
                        return "String";
                    }
            }
        }

        /// <summary>
        /// Whitelist used by GetPLCTags: null and any type outside this list, such as a structure
        /// name or DATE_TIME, return false.
        /// </summary>
        private bool IsVariableTypeHandled(string type)
        {
            if (type == null)
            {
                return false;
            }

            switch (type)
            {
                case "BYTE":
                case "SINT":
                case "USINT":
                case "WORD":
                case "INT":
                case "UINT":
                case "DWORD":
                case "DINT":
                case "UDINT":
                case "LWORD":
                case "LINT":
                case "ULINT":
                case "REAL":
                case "LREAL":
                case "STRING":
                case "TIME":
                case "TIME_OF_DAY":
                case "DATE":
                case "DATE_AND_TIME":
                case "BOOL":
                    return true;
                default:
                    return false;
            }
        }
    }
}
