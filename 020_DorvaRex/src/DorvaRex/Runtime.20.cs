/*
 * Runs a driver session against a PLC through S7CommPlusDriver. Connect opens the session and, the
 * first time it succeeds, browses the PLC's variables into m_varDir, renaming each one with a
 * "Tags.Table." or "Blocks." prefix. GetPLCTags hands those names to the host, and Read and Write
 * turn them back into PLC symbols and send the tags in one batch. Results come back as each item's
 * Status plus the read or write finish events, and log lines go out through SendLogEvent. Connect,
 * Disconnect, the batch read and all of Write are serialized on _lockReadWrite. A failed batch
 * calls Disconnect, so the host must call Connect again.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using S7CommPlusDriver;
using S7CommPlusDriver.ClientApi;

namespace SvDrivers
{
    public class Runtime
    {
        #region Private variables
        /// <summary>
        /// Stays true until the first Connect call finishes and becomes true again after
        /// Disconnect. IsConnected only waits on the connecting and disconnecting flags while this
        /// is true.
        /// </summary>
        private bool Driver_disconnected = true;

        /// <summary>
        /// Set only for the duration of Disconnect, inside its finally. IsConnected polls it.
        /// </summary>
        private bool f_disconnecting = false;
        /// <summary>
        /// Set once Connect holds _lockReadWrite, and cleared in Connect's finally or at the start
        /// of Disconnect.
        /// </summary>
        private bool f_connecting = false;

        /// <summary>
        /// Once true, later Connect calls skip the CPU info, datablock list and browse steps, and
        /// keep the m_varDir from the first successful browse.
        /// </summary>
        bool f_tagsLoaded = false;

        private object _lockConnect = new object();
        /// <summary>
        /// Shared by Connect, Disconnect, the batch read in Read and the whole of Write. Its hash
        /// code appears in the read and write log lines so that calls on the same lock can be
        /// matched.
        /// </summary>
        private object _lockReadWrite = new object();

        private Configuration f_config;

        /// <summary>
        /// Null whenever no session is open. Connect replaces it with a new connection each time,
        /// and a failed connect, browse or batch leaves it null.
        /// </summary>
        private S7CommPlusConnection m_plc = null;
        /// <summary>
        /// Holds the browsed variables with their renamed names. Read and Write accept an item only
        /// if its address, with double quotes removed, equals one of these names exactly.
        /// </summary>
        private List<VarInfo> m_varDir = new List<VarInfo>();
        /// <summary>
        /// Filled by GetListOfDatablocks during the first successful Connect.
        /// </summary>
        private List<S7CommPlusConnection.DatablockInfo> m_DBDir = new List<S7CommPlusConnection.DatablockInfo>();

        /// <summary>
        /// Backing fields for the three public events. They are read with the null-conditional
        /// operator, so an event with no subscribers is simply not raised.
        /// </summary>
        private ReadFinishHandler m_finishHandlerRead;
        private WriteFinishHandler m_finishHandlerWrite;
        private SendLogHandler m_sendLogHandler;

        private object _myLock = new Object();
        #endregion

        #region PUBLIC EVENTS
        /// <summary>
        /// The add and remove accessors never lock. Each one swaps the delegate in with a
        /// compare-and-swap retry loop, so subscribers added or removed from several threads at
        /// once are all kept.
        /// </summary>
        public event ReadFinishHandler ReadFinishEvent
        {
            add
            {
                ReadFinishHandler finishHandler = this.m_finishHandlerRead;
                while (true)
                {
                    ReadFinishHandler comparand = finishHandler;
                    // CompareExchange stores comparand + value only if the field still holds
                    // comparand, and it returns whatever it found there. If another thread changed
                    // the field in between, the loop retries against that newer delegate.
                    finishHandler = System.Threading.Interlocked.CompareExchange<ReadFinishHandler>(ref this.m_finishHandlerRead, comparand + value, comparand);
                    if (finishHandler == comparand)
                        break;
                }
            }
            remove
            {
                ReadFinishHandler finishHandler = this.m_finishHandlerRead;
                while (true)
                {
                    ReadFinishHandler comparand = finishHandler;
                    // Same retry loop as add. Delegate subtraction removes the last matching
                    // occurrence of value, and it leaves the field unchanged if value was never
                    // added.
                    finishHandler = System.Threading.Interlocked.CompareExchange<ReadFinishHandler>(ref this.m_finishHandlerRead, comparand - value, comparand);
                    if (finishHandler == comparand)
                        break;
                }
            }
        }

        public event WriteFinishHandler WriteFinishEvent
        {
            add
            {
                WriteFinishHandler finishHandler = this.m_finishHandlerWrite;
                while (true)
                {
                    WriteFinishHandler comparand = finishHandler;
                    finishHandler = System.Threading.Interlocked.CompareExchange<WriteFinishHandler>(ref this.m_finishHandlerWrite, comparand + value, comparand);
                    if (finishHandler == comparand)
                        break;
                }
            }
            remove
            {
                WriteFinishHandler finishHandler = this.m_finishHandlerWrite;
                while (true)
                {
                    WriteFinishHandler comparand = finishHandler;
                    finishHandler = System.Threading.Interlocked.CompareExchange<WriteFinishHandler>(ref this.m_finishHandlerWrite, comparand - value, comparand);
                    if (finishHandler == comparand)
                        break;
                }
            }
        }

        public event SendLogHandler SendLogEvent
        {
            add
            {
                SendLogHandler sendLogHandler = this.m_sendLogHandler;
                while (true)
                {
                    SendLogHandler comparand = sendLogHandler;
                    sendLogHandler = System.Threading.Interlocked.CompareExchange<SendLogHandler>(ref this.m_sendLogHandler, comparand + value, comparand);
                    if (sendLogHandler == comparand)
                        break;
                }
            }
            remove
            {
                SendLogHandler sendLogHandler = this.m_sendLogHandler;
                while (true)
                {
                    SendLogHandler comparand = sendLogHandler;
                    sendLogHandler = System.Threading.Interlocked.CompareExchange<SendLogHandler>(ref this.m_sendLogHandler, comparand - value, comparand);
                    if (sendLogHandler == comparand)
                        break;
                }
            }
        }

        /// <summary>
        /// Read and write handlers receive each DriverItem after its Status, and for reads its
        /// Values, have been set. The log handler receives a severity (this file uses 4 for
        /// progress and 1 for errors) and a text.
        /// </summary>
        public delegate void ReadFinishHandler(DriverItem item);
        public delegate void WriteFinishHandler(DriverItem item);
        public delegate void SendLogHandler(int severity, string message);
        #endregion

        /// <summary>
        /// Most of these assignments repeat the field initializers. f_config and m_DBDir keep their
        /// initializer values.
        /// </summary>
        public Runtime()
        {
            Driver_disconnected = true;
            _lockConnect = new object();
            _lockReadWrite = new object();
            m_varDir = new List<VarInfo>();
            _myLock = new object();
        }

        #region PUBLIC METHODS
        [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
        [System.Security.SecurityCritical]
        public int Connect(Configuration config)
        {
            // The return value starts as the failure code 6. It becomes 0 only when the library
            // connect succeeds and the tags are loaded, and it becomes 5 if an exception is
            // caught.
            int returnvalue = 6;
            try
            {
                // Connect and Disconnect both lock _lockReadWrite, so the two exclude each other.
                lock (_lockReadWrite)
                {
                    this.f_config = config;
                    f_connecting = true;

                    // A zero or negative Timeout from the configuration falls back to 5000. That
                    // value is passed to the library connect as is.
                    int timeout = config.Timeout;
                    if (timeout <= 0)
                    {
                        timeout = 5000;
                    }

                    m_sendLogHandler?.Invoke(4, "Driver Siemens-TIA-TLS - v1.0-beta1");

                    //Não permitir saída de dados, por que alguns funçoes embedded do S7CommPlusDriver imprimem dados em telas, 
                    //isso causava um erro no OPC por que o Stream do console estava fechado.
                    Console.SetOut(TextWriter.Null);

                    // Any previous connection object is disconnected and dropped before the new
                    // one is created, so calling Connect twice does not leave two sessions.
                    if (m_plc != null)
                    {
                        m_plc.Disconnect();
                    }
                    m_plc = new S7CommPlusConnection();

                    // The library returns 0 on success. Any other code leads to the "Error on
                    // Connect" branch and leaves m_plc null.
                    if (m_plc.Connect(f_config.IP, f_config.Password, f_config.User, timeout) == 0x0)
                    {
                        // After the first successful browse, a reconnect succeeds as soon as the
                        // library connect does, and the previously browsed variable list is reused
                        // as is.
                        if (f_tagsLoaded)
                        {
                            returnvalue = 0;
                        }
                        else
                        {
                            S7CommPlusConnection.CpuInfo cpuInfo = default;
                            // The CPU details are used only for the log lines that follow. The
                            // null-conditional calls keep a missing firmware or TIA version from
                            // throwing.
                            m_plc.GetCpuInfos(ref cpuInfo);

                            m_sendLogHandler?.Invoke(4, "Driver Siemens-TIA-TLS - MLFB: " + cpuInfo.CpuMlfb);
                            m_sendLogHandler?.Invoke(4, "Driver Siemens-TIA-TLS - CPU Firmware: " + cpuInfo.CpuFirmware?.ToString());
                            m_sendLogHandler?.Invoke(4, "Driver Siemens-TIA-TLS - PlcName: " + cpuInfo.PlcName);
                            m_sendLogHandler?.Invoke(4, "Driver Siemens-TIA-TLS - Version Tia: " + cpuInfo.VersionTia?.ToString());
                            m_sendLogHandler?.Invoke(4, "Driver Siemens-TIA-TLS - Project Name: " + cpuInfo.ProjectName);

                            if (m_plc.GetListOfDatablocks(out m_DBDir) == 0x0) //Get list of DB´s
                            {
                                if (m_plc.Browse(out m_varDir) == 0x0)
                                {
                                    // The renaming happens here, so GetPLCTags, Read and Write all
                                    // work with the prefixed names. For example, "MArea.Start"
                                    // becomes "Tags.Table.Start" (Substring(6) drops the
                                    // six-character area prefix), and "DB1.Value" becomes
                                    // "Blocks.DB1.Value".
                                    foreach (VarInfo var in m_varDir)
                                    {
                                        // Only names that start with an area marker are rewritten
                                        // here.
                                        if ((var.Name.StartsWith("IArea.")) || (var.Name.StartsWith("QArea.")) || (var.Name.StartsWith("MArea.")))
                                        {
                                            // Change Tag to PlcTags.
                                            var.Name = "Tags.Table." + var.Name.Substring(6);
                                        }
                                        else
                                        {
                                            var.Name = "Blocks." + var.Name;
                                        }
                                    }

                                    List<DatablockInfo> myTags = new List<DatablockInfo>();
                                    DatablockInfo newVar;

                                    foreach (S7CommPlusConnection.DatablockInfo x in m_DBDir)
                                    {

                                        newVar = new DatablockInfo { name = x.db_name, id = x.db_block_ti_relid };
                                        myTags.Add(newVar);

                                    }

                                    //Adicionando TAGS IO
                                    newVar = new DatablockInfo { name = "I", id = 0x90010000 };
                                    myTags.Add(newVar);

                                    //Adicionando TAGS QUANTITI
                                    newVar = new DatablockInfo { name = "Q", id = 0x90020000 };
                                    myTags.Add(newVar);

                                    //Adicionando TAGS MEMORY
                                    newVar = new DatablockInfo { name = "M", id = 0x90030000 };
                                    myTags.Add(newVar);

                                    //Adicionando TAGS TIMERS
                                    newVar = new DatablockInfo { name = "T", id = 0x90050000 };
                                    myTags.Add(newVar);

                                    //Adicionando TAGS CPU
                                    newVar = new DatablockInfo { name = "C", id = 0x90060000 };
                                    myTags.Add(newVar);

                                    f_tagsLoaded = true;
                                    returnvalue = 0;
                                }
                                else
                                {
                                    m_sendLogHandler?.Invoke(1, "Driver Siemens-TIA-TLS - Error getting Tags list");
                                    // On a browse failure the session is closed and m_plc cleared.
                                    // f_tagsLoaded stays false, so the next Connect tries the full
                                    // browse again.
                                    m_plc.Disconnect();
                                    m_plc = null;
                                    returnvalue = 6;
                                }
                            }
                            else
                            {
                                // Same cleanup as the browse failure, for when the datablock list
                                // cannot be read.
                                m_sendLogHandler?.Invoke(1, "Driver Siemens-TIA-TLS - Error getting DB list");
                                m_plc.Disconnect();
                                m_plc = null;
                                returnvalue = 6;
                            }
                        }
                    }
                    else
                    {
                        m_sendLogHandler?.Invoke(1, "Driver Siemens-TIA-TLS - Error on Connect");
                        m_plc = null;
                        returnvalue = 6;
                    }
                }
            }
            catch (Exception ex)
            {
                m_sendLogHandler?.Invoke(1, "Driver Siemens-TIA-TLS - Error - Unexpected exception on connect: " + ex.Message);
                // The cleanup disconnect is wrapped in its own try, so a second exception cannot
                // escape Connect and hide return code 5.
                try { m_plc?.Disconnect(); } catch (Exception) { }
                m_plc = null;
                returnvalue = 5;
            }
            finally
            {
                // This runs on every path, including failures. Driver_disconnected becomes false
                // even when no connection exists, so IsConnected then skips its wait loops and
                // answers from m_plc alone.
                f_connecting = false;
                Driver_disconnected = false;
            }

            return returnvalue;
        }

        /// <summary>
        /// While the driver is marked disconnected, this blocks the caller in 5-second sleeps as
        /// long as a connect or disconnect is in progress, logging once per pass. It then reports
        /// whether a connection object exists.
        /// </summary>
        public bool IsConnected()
        {
            if (Driver_disconnected)
            {
                while (f_connecting)
                {
                    System.Threading.Thread.Sleep(5000);
                    m_sendLogHandler?.Invoke(4, "Driver Siemens-TIA-TLS - Is Connecting... ");
                }

                while (f_disconnecting)
                {
                    System.Threading.Thread.Sleep(5000);
                    m_sendLogHandler?.Invoke(4, "Driver Siemens-TIA-TLS - Is Disconnecting...");
                }
            }

            // m_plc is nulled on every failure path of Connect and by Disconnect. A non-null value
            // therefore means the last connect attempt succeeded and nothing has disconnected
            // since.
            return m_plc != null;
        }

        [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
        [System.Security.SecurityCritical]
        public int Disconnect()
        {
            // Returns 0 on the normal path, or 4 if the library disconnect throws. Either way, the
            // finally block marks the driver as disconnected.
            int returnvalue = 0;

            try
            {
                // Read and Write call this on a failed batch. Write already holds _lockReadWrite
                // at that point, and C# lock is reentrant on the same thread, so that call does
                // not block.
                lock (_lockReadWrite)
                {
                    try
                    {
                        // Clearing f_connecting here releases any IsConnected caller waiting on a
                        // connect.
                        f_connecting = false;
                        f_disconnecting = true;

                        if (m_plc != null)
                        {
                            m_plc.Disconnect();

                            // //FREE THE RESOURCES
                            m_plc = null;
                        }

                        if (m_plc != null)
                        {
                            m_sendLogHandler?.Invoke(4, "Driver Siemens-TIA-TLS  - Disconnected NOT Successfully");
                        }
                        else
                        {
                            m_sendLogHandler?.Invoke(4, "Driver Siemens-TIA-TLS  - Disconnected Successfully");
                        }
                        returnvalue = 0;
                    }
                    catch (Exception e)
                    {
                        m_sendLogHandler?.Invoke(1, "Driver Siemens-TIA-TLS - Unexpected exception on disconnecting: " + e.Message);
                        returnvalue = 4;
                    }
                }
            }
            finally
            {
                // Both flags are reset even if the inner catch ran, so IsConnected cannot stay
                // stuck waiting on f_disconnecting.
                f_disconnecting = false;
                Driver_disconnected = true;
            }

            return returnvalue;
        }

        /// <summary>
        /// Looks the code up in Errors.TableOfErrors and returns null for any code that has no
        /// entry.
        /// </summary>
        public string GetErrorInfo(int error)
        {
            if (Errors.TableOfErrors.ContainsKey(error))
                return Errors.TableOfErrors[error];
            return null;
        }

        [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
        [System.Security.SecurityCritical]
        public int Read(Configuration config, List<DriverItem> items)
        {
            m_sendLogHandler?.Invoke(4, "Driver Siemens-TIA-TLS - Read init - IDLock: " + _lockReadWrite.GetHashCode());
            m_sendLogHandler?.Invoke(4, "Driver Siemens-TIA-TLS - Number of tags: " + items.Count);

            // res stays 0 unless ReadTags runs. The catch block uses it to decide whether the
            // exception came after a failed batch read, and only then disconnects.
            int res = 0;
            List<DriverItem> itemsValidated = new List<DriverItem>();
            List<PlcTag> _plcTags = new List<PlcTag>();

            try
            {
                // Symbol lookup runs without the lock. Each item that resolves is added to
                // _plcTags and itemsValidated together, which keeps index i aligned in the result
                // loop below.
                foreach (DriverItem item in items)
                {
                    // Addresses are compared with their double quotes removed, so
                    // "Tags.Table.\"Start\"" matches the browsed name Tags.Table.Start.
                    if (m_varDir.Any(v => v.Name == item.Address.Replace("\"", "")))
                    {
                        item.Status = 0;

                        //PlcTagS
                        string _tag_name = "";

                        //Se tag for adress PlcTag/Datablock fora da IDB
                        if (item.Address.Contains("Blocks."))
                        {
                            // Substring(7) strips "Blocks." (7 characters), so "Blocks.DB1.Value"
                            // becomes the symbol DB1.Value. The branch tests Contains, not
                            // StartsWith.
                            _tag_name = item.Address.Substring(7);
                        }
                        else
                        {
                            //Os TAGS PLC do TIA usam "" em torno por causa de passar pelas variações de Case
                            _tag_name = "\"" + item.Address.Substring(11) + "\"";
                        }

                        PlcTag _myTagPlc = m_plc.getPlcTagBySymbol(_tag_name);

                        if (_myTagPlc != null)
                        {
                            _plcTags.Add(_myTagPlc);
                            itemsValidated.Add(item);
                        }
                        else
                        {
                            m_sendLogHandler?.Invoke(1, "Driver Siemens-TIA-TLS - READ - Tag NULL: " + item.Address);
                            item.Status = 7;
                        }

                    }
                    else
                    {
                        m_sendLogHandler?.Invoke(1, "Driver Siemens-TIA-TLS - READ - Symbol not found: " + item.Address);
                        item.Status = 7;
                    }

                }

                // Only the batch read itself is serialized, and all resolved tags go to the PLC in
                // one ReadTags call.
                lock (_lockReadWrite)
                {
                    res = PlcTags.ReadTags(m_plc, _plcTags);
                }

                int i = 0;
                foreach (DriverItem item in itemsValidated)
                {
                    // A single nonzero res fails the whole batch, so every validated item gets
                    // Status 7 and null Values.
                    if (res == 0)
                    {
                        List<object> lst = new List<object>();
                        string vs = _plcTags[i].ToString();
                        // The value returned is the tag's ToString text with its first four
                        // characters dropped, stored as a single string in Values.
                        lst.Add(vs.Substring(4));
                        item.Values = lst;
                        item.Status = 0;
                    }
                    else
                    {
                        item.Values = null;
                        item.Status = 7;
                    }
                    // Only validated items reach the read handler on this path. Items marked 7
                    // during lookup keep that status but are not passed to the handler here.
                    m_finishHandlerRead?.Invoke(item);
                    i++;
                }

                if (res != 0)
                {
                    m_sendLogHandler?.Invoke(1, "Driver Siemens-TIA-TLS - Read error: " + res.ToString("X8") + " - m_last_Error: " + m_plc.m_LastError.ToString() + " - IDLock: " + _lockReadWrite.GetHashCode().ToString());
                    // Disconnect nulls m_plc, so the host must call Connect before the next Read
                    // or Write. Read still returns 0 in this case, and the failure shows only in
                    // item Status values.
                    Disconnect();
                }

                m_sendLogHandler?.Invoke(4, "Driver Siemens-TIA-TLS - Read finish - IDLock: " + _lockReadWrite.GetHashCode());

                return 0;
            }
            catch (Exception e)
            {
                m_sendLogHandler?.Invoke(1, "Driver Siemens-TIA-TLS - Unexpected exception on read: " + e.Message + " - res: " + res.ToString() + " - IDLock: " + _lockReadWrite.GetHashCode().ToString());

                ///Item's sinalizados com problemas
                foreach (DriverItem item in items)
                {
                    item.Status = 7;
                    m_finishHandlerRead?.Invoke(item);
                }

                if (res != 0)
                {
                    Disconnect();
                }

                return 2;
            }
        }


        [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
        [System.Security.SecurityCritical]
        public int Write(Configuration config, List<DriverItem> items)
        {
            m_sendLogHandler?.Invoke(4, "Driver Siemens-TIA-TLS - Write init - IDLock: " + _lockReadWrite.GetHashCode());

            // With no connection, Write returns 3 at once. No item status is set and no write
            // handler is raised.
            if (m_plc == null)
            {
                return 3;
            }

            /////Only good Tags to write
            List<DriverItem> itemsValidated = new List<DriverItem>();
            List<PlcTag> _plcTags = new List<PlcTag>();

            try
            {
                // Unlike Read, Write holds _lockReadWrite through lookup, value conversion, the
                // batch write and the handler calls, so handlers run while the lock is held.
                lock (_lockReadWrite)
                {

                    foreach (DriverItem item in items)
                    {

                        //Validate if exist in Driver Address
                        VarInfo var = m_varDir.FirstOrDefault(v => v.Name == item.Address.Replace("\"", ""));

                        if (var != null)
                        {
                            item.Status = 0;

                            //Os TAGS PLC do TIA usam "" em torno por causa de passar pelas variações de Case
                            //PlcTagS
                            string _tag_name = "";

                            //Se tag for adress PlcTag/Datablock fora da IDB
                            if (item.Address.Contains("Blocks."))
                            {
                                _tag_name = item.Address.Substring(7);
                            }
                            else
                            {
                                //Os TAGS PLC do TIA usam "" em torno por causa de passar pelas variações de Case
                                _tag_name = "\"" + item.Address.Substring(11) + "\"";
                            }

                            //Get PlcTag/DB
                            PlcTag _myTagPlc = m_plc.getPlcTagBySymbol(_tag_name);

                            // The access string is taken from the browsed tag, and a new tag of
                            // the matching type is built on that address to carry the value to
                            // write.
                            string _AcessPlc = _myTagPlc?.Address.GetAccessString();

                            if (_myTagPlc != null)
                            {
                                // Each case converts Values[0] with Convert or a cast. A value
                                // that cannot be converted throws into the catch, which fails the
                                // whole batch. For example, "abc" for an INT throws
                                // FormatException, and 70000 for an INT throws OverflowException.
                                // The BOOL case uses a direct cast, so only a boxed bool is
                                // accepted there.
                                switch (var.Softdatatype)
                                {
                                    case 1: //BOOL
                                        PlcTagBool _myTagPlc_Bool = new PlcTagBool(_tag_name, new ItemAddress(_AcessPlc), 1);
                                        _myTagPlc_Bool.Value = (bool)item.Values[0];
                                        _plcTags.Add(_myTagPlc_Bool);
                                        break;

                                    case 2: //BYTE
                                        PlcTagByte _myTagPlc_Byte = new PlcTagByte(_tag_name, new ItemAddress(_AcessPlc), 2);
                                        _myTagPlc_Byte.Value = Convert.ToByte(item.Values[0]);
                                        _plcTags.Add(_myTagPlc_Byte);
                                        break;

                                    case 52: //US_INT
                                        PlcTagUSInt _myTagPlc_USint = new PlcTagUSInt(_tag_name, new ItemAddress(_AcessPlc), 52);
                                        _myTagPlc_USint.Value = Convert.ToByte(item.Values[0]);
                                        _plcTags.Add(_myTagPlc_USint);
                                        break;

                                    case 55: //SInt
                                        PlcTagSInt _myTagPlc_SInt = new PlcTagSInt(_tag_name, new ItemAddress(_AcessPlc), 55);
                                        _myTagPlc_SInt.Value = Convert.ToSByte(item.Values[0]);
                                        _plcTags.Add(_myTagPlc_SInt);
                                        break;

                                    case 5: //INT
                                        PlcTagInt _myTagPlc_Int = new PlcTagInt(_tag_name, new ItemAddress(_AcessPlc), 5);
                                        _myTagPlc_Int.Value = Convert.ToInt16(item.Values[0]);
                                        _plcTags.Add(_myTagPlc_Int);
                                        break;

                                    case 4: //WORD
                                        PlcTagWord _myTagPlc_Word = new PlcTagWord(_tag_name, new ItemAddress(_AcessPlc), 4);
                                        _myTagPlc_Word.Value = Convert.ToUInt16(item.Values[0]);
                                        _plcTags.Add(_myTagPlc_Word);
                                        break;

                                    case 53: //US_INT 0 - 65535
                                        PlcTagUInt _myTagPlc_UInt = new PlcTagUInt(_tag_name, new ItemAddress(_AcessPlc), 53);
                                        _myTagPlc_UInt.Value = Convert.ToUInt16(item.Values[0]);
                                        _plcTags.Add(_myTagPlc_UInt);
                                        break;

                                    case 7: //DInt
                                        PlcTagDInt _myTagPlc_DInt = new PlcTagDInt(_tag_name, new ItemAddress(_AcessPlc), 7);
                                        _myTagPlc_DInt.Value = Convert.ToInt32(item.Values[0]);
                                        _plcTags.Add(_myTagPlc_DInt);
                                        break;

                                    case 6: //DWord
                                        PlcTagDWord _myTagPlc_DWord = new PlcTagDWord(_tag_name, new ItemAddress(_AcessPlc), 6);
                                        _myTagPlc_DWord.Value = Convert.ToUInt32(item.Values[0]);
                                        _plcTags.Add(_myTagPlc_DWord);
                                        break;

                                    case 54: //US_DINT 0 - 4294967295
                                        PlcTagUDInt _myTagPlc_UDInt = new PlcTagUDInt(_tag_name, new ItemAddress(_AcessPlc), 54);
                                        _myTagPlc_UDInt.Value = Convert.ToUInt32(item.Values[0]);
                                        _plcTags.Add(_myTagPlc_UDInt);
                                        break;

                                    case 8: //Real
                                        PlcTagReal _myTagPlc_Real = new PlcTagReal(_tag_name, new ItemAddress(_AcessPlc), 8);
                                        _myTagPlc_Real.Value = Convert.ToSingle(item.Values[0]);
                                        _plcTags.Add(_myTagPlc_Real);
                                        break;

                                    case 48: //L Real
                                        PlcTagLReal _myTagPlc_LReal = new PlcTagLReal(_tag_name, new ItemAddress(_AcessPlc), 48);
                                        _myTagPlc_LReal.Value = Convert.ToDouble(item.Values[0]);
                                        _plcTags.Add(_myTagPlc_LReal);
                                        break;

                                    case 19: //String
                                        // String tags are built with a fixed capacity of 254.
                                        PlcTagString _myTagPlc_String = new PlcTagString(_tag_name, new ItemAddress(_AcessPlc), 19, 254);
                                        _myTagPlc_String.Value = item.Values[0].ToString();
                                        _plcTags.Add(_myTagPlc_String);
                                        break;

                                    default:
                                        // Items with an unsupported type are marked 9 here, and the
                                        // status loop after WriteTags keeps that mark.
                                        item.Status = 9;
                                        m_sendLogHandler?.Invoke(1, "Driver Siemens-TIA-TLS - Write - Tag Type not found: " + item.Address + " - Type: " + var.Softdatatype.ToString());
                                        break;

                                }
                            }
                            else
                            {
                                // Items that fail any check get Status 9 and are not sent, but the
                                // batch still goes out with the remaining tags.
                                item.Status = 9;
                                m_sendLogHandler?.Invoke(1, "Driver Siemens-TIA-TLS - Write - Tag NULL: " + item.Address);
                            }
                        }
                        else
                        {
                            item.Status = 9;
                            m_sendLogHandler?.Invoke(1, "Driver Siemens-TIA-TLS - Write - Symbol not found: " + item.Address);
                        }
                    }

                    int res = 0;
                    // All converted tags are written in one WriteTags call, and a nonzero result
                    // means the batch failed.
                    res = PlcTags.WriteTags(m_plc, _plcTags);

                    // A failed batch marks every input item as failed, not only the tags that were
                    // sent. Items already marked 9 keep that status.
                    foreach (DriverItem item in items)
                    {
                        // For example, with three items where one had an unknown type and the
                        // write succeeds, the two others end with Status 0 and the third keeps 9.
                        // If the write fails, all three get 9.
                        if (res != 0)
                        {
                            item.Status = 9;
                        }
                        else if (item.Status != 9)
                        {
                            item.Status = 0;
                        }
                        m_finishHandlerWrite?.Invoke(item);
                    }

                    // As in Read, Write returns 0 even after a failed batch, and the failure shows
                    // in item Status values. The log line reads m_LastError before Disconnect
                    // clears m_plc.
                    if (res != 0)
                    {
                        m_sendLogHandler?.Invoke(1, "Driver Siemens-TIA-TLS - Write error: " + res.ToString("X8") + " - m_last_Error: " + m_plc.m_LastError.ToString() + " - IDLock: " + _lockReadWrite.GetHashCode().ToString());
                        Disconnect();
                    }

                    m_sendLogHandler?.Invoke(4, "Driver Siemens-TIA-TLS - Write finish - IDLock: " + _lockReadWrite.GetHashCode());

                    return 0;
                }
            }
            catch (Exception e)
            {
                m_sendLogHandler?.Invoke(1, "Driver Siemens-TIA-TLS - Unexpected exception on write: " + e.Message + " - IDLock: " + _lockReadWrite.GetHashCode().ToString());

                ///Item's sinalizados com problemas
                foreach (DriverItem item in items)
                {
                    item.Status = 9;
                    m_finishHandlerWrite?.Invoke(item);
                }

                return 3;
            }
        }

        //Browser Get Internal Var 7000/ PlcTAGs / DBs
        public List<DriverItem> GetPLCTags()
        {
            // The list is empty until the first successful browse. Its addresses are the renamed
            // names that Read and Write match against.
            List<DriverItem> driverItems = new List<DriverItem>();
            foreach (VarInfo item in m_varDir)
            {
                DriverItem drvitem = new DriverItem();
                drvitem.Address = item.Name;
                drvitem.SVType = tryS7Type(item.Softdatatype);
                driverItems.Add(drvitem);
            }

            return driverItems.ToList();
        }

        /// <summary>
        /// Maps a browsed Softdatatype code to the host type name. Several codes map to each name:
        /// for example, 1 gives "Boolean", 52 gives "Integer" and 48 gives "Float". Any code not
        /// listed, as well as 3 and 19, gives "String".
        /// </summary>
        private string tryS7Type(uint value)
        {
            switch (value)
            {
                case 1:
                case 40:
                    return "Boolean";
                case 2:
                case 49:
                case 50:
                case 51:
                case 4:
                case 5:
                case 52:
                case 53:
                case 6:
                case 54:
                case 7:
                case 55:
                case 28:
                case 29:
                    return "Integer";
                case 3:
                case 19:
                    return "String";
                case 8:
                case 48:
                    return "Float";
                case 9:
                case 10:
                case 11:
                case 12:
                case 14:
                    return "DateTime";
                default:
                    return "String";
            }
        }
        #endregion
    }
}
