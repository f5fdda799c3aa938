/*
 * Connects to a BACnet/IP device over UDP, reads and writes its object properties, and reports
 * each item's outcome through events. Connect builds a fresh BacnetClient. With no IP it
 * broadcasts WhoIs and collects I-Am replies into a node list. With an IP it targets that address
 * directly and may probe the device object every 5 seconds. Read and Write start one task per
 * item; each task resolves the device address, locks the client object while the request runs, and
 * completes the item through ReadFinishEvent or WriteFinishEvent with a numeric status that
 * GetErrorInfo can translate.
 */
namespace SvDrivers;
using System;
using System.IO.BACnet;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Xml;
using System.Threading.Tasks;

public class Runtime
{
    /// <summary>
    /// Replaced on every Connect and disposed and nulled by CleanStates; Read and Write treat a
    /// null client as not connected and answer 13.
    /// </summary>
    BacnetClient _client;
    Configuration _config;
    List<BacNode> nodes;
    /// <summary>
    /// Set by Connect and refreshed by each ConnectToDevice probe; IsConnected reports it only
    /// while a client exists.
    /// </summary>
    bool _isConnected;
    /// <summary>
    /// Set to true when a read or write fails with access denied or a RECOGNIZED_SERVICE error.
    /// </summary>
    bool readOnlyConnection = true;
    /// <summary>
    /// Fires WaitBacnetConnection every 5000 ms after an initial 5000 ms delay; created only for a
    /// direct IP connection with DeviceInstance of at least 0 whose first probe succeeded.
    /// </summary>
    System.Threading.Timer waitBacnetConnection;
    /// <summary>
    /// Three states: false while Connect waits for an I-Am, true once OnIam runs, null after
    /// Connect finishes; only Connect's wait loop reads it.
    /// </summary>
    bool? waitConnection;
    /// <summary>
    /// OnIam appends the instance of every I-Am it receives, repeats included; CleanStates empties
    /// and nulls it.
    /// </summary>
    List<object> threadLocker;
    /// <summary>
    /// Null means discovery mode, where every request looks the address up among the discovered
    /// nodes through FindDeviceAddress.
    /// </summary>
    BacnetAddress deviceAddress;
    /// <summary>
    /// Cached device object id used by ConnectToDevice; cleared by Connect and CleanStates so a new
    /// configuration rebuilds it.
    /// </summary>
    BacnetObjectId? deviceId;

    //Events
    public delegate void ReadFinishHandler(DriverItem item);
    public event ReadFinishHandler ReadFinishEvent;

    //Events for write command
    public delegate void WriteFinishHandler(DriverItem item);
    public event WriteFinishHandler WriteFinishEvent;

    //Events for log
    public delegate void SendLogHandler(int level, string message);
    /// <summary>
    /// In this class level 1 carries errors and level 4 carries informational messages.
    /// </summary>
    public event SendLogHandler SendLogEvent;

    /// <summary>
    /// Establishes connection with a device
    /// </summary>
    /// <param name="config"> Connection parameters </param>
    /// <returns> If the connection was performed succesfully </returns>
    public int Connect(Configuration config)
    {
        int result;
        // Return codes: 11 for a null config, 12 for a port outside 1..65535, 5 when no device
        // answered, 1 on an exception, 0 on success.
        if (config == null)
        {
            return 11;
        }
        if (config.Port < 1 || config.Port > 65535)
        {
            return 12;
        }

        _config = config;
        try
        {
            // The previous probe timer and client are torn down first so a reconnect does not
            // leave an old timer probing or an old client delivering I-Am replies.
            if (waitBacnetConnection != null)
                waitBacnetConnection.Dispose();
            waitBacnetConnection = null;
            deviceId = null;

            if (_client != null)
            {
                _client.OnIam -= OnIam;
                _client.Dispose();
            }

            // Set to false before the wait so only an I-Am received during this attempt can end
            // the loop early.
            waitConnection = false;
            // The client binds the configured UDP port; the last two arguments are the request
            // timeout in milliseconds and the retry count.
            _client = new BacnetClient(new BacnetIpUdpProtocolTransport(config.Port, false, false, 1472, ""), 1000, 3);

            // An empty IP selects discovery: the client broadcasts WhoIs and OnIam records whoever
            // answers.
            if (string.IsNullOrEmpty(_config.Ip))
            {
                deviceAddress = null;
                _client.OnIam += OnIam;
                _client.Start();
                _client.WhoIs();

                // Polls up to 10 times at 500 ms, so the wait lasts at most about 5 seconds; any
                // device's I-Am ends it, not only the configured one.
                int cont = 0;
                //If we cant establish connection in 5 seconds then something must be wrong
                while (cont < 10)
                {
                    if (waitConnection.HasValue && waitConnection.Value)
                        break;

                    System.Threading.Thread.Sleep(500);
                    cont++;
                }

                _isConnected = waitConnection.HasValue && waitConnection.Value;
            }
            else
            {
                deviceAddress = new BacnetAddress(BacnetAddressTypes.IP, _config.Ip, 0);
                _client.Start();

                // A negative DeviceInstance skips the probe: the connection counts as established
                // at once and no timer is started.
                if (_config.DeviceInstance < 0)
                {
                    _isConnected = true;
                }
                else
                {
                    _isConnected = ConnectToDevice();

                    //Keep checking the connection with the device
                    if (_isConnected)
                    {
                        waitBacnetConnection = new System.Threading.Timer(WaitBacnetConnection, null, 5000, 5000);
                    }
                }
            }

            // Later I-Am replies still set this to true, but nothing reads it after Connect
            // returns.
            waitConnection = null;

            if (_isConnected)
            {
                SendLogEvent?.Invoke(4, "Bacnet - Connected");
                result = 0;
            }
            else
            {
                result = 5;
            }
        }
        catch (Exception ex)
        {
            // On failure the client and every other piece of state are cleared, so Read and Write
            // answer 13 until Connect succeeds again.
            _client?.Dispose();
            _client = null;
            _isConnected = false;
            SendLogEvent?.Invoke(1, "Bacnet - Unexpected exception on connect: " + ex.Message);
            CleanStates();
            result = 1;
        }
        return result;
    }

    /// <summary>
    /// Tries to connect to device
    /// </summary>
    /// <returns></returns>
    private bool ConnectToDevice()
    {
        bool result = false;
        // Fields are copied to locals so the checks and the request below use the same objects
        // even if Disconnect nulls the fields meanwhile.
        BacnetClient client = _client;
        Configuration config = _config;
        BacnetAddress address = deviceAddress;
        if (client != null && config != null && address != null)
        {
            // The id is built once and reused by every timer probe. Connect and CleanStates clear
            // it, so a new Connect rebuilds it from the new config.
            BacnetObjectId? id = deviceId;
            // Connect calls this only when DeviceInstance is at least 0, so the first call always
            // builds an id, e.g. instance 1234 gives device object 1234.
            if (!id.HasValue && config.DeviceInstance >= 0)
            {
                id = new BacnetObjectId(BacnetObjectTypes.OBJECT_DEVICE, (uint)config.DeviceInstance);
                deviceId = id;
            }

            // The probe reads PROP_SYSTEM_STATUS and keeps only whether the request succeeded;
            // storing it in _isConnected lets each timer probe flip the connection flag.
            result = client.ReadPropertyRequest(address, id.Value, BacnetPropertyIds.PROP_SYSTEM_STATUS, out var _);
            _isConnected = result;
        }
        return result;
    }

    /// <summary>
    /// Periodically checks the connection with the device
    /// </summary>
    /// <param name="i"></param>
    private void WaitBacnetConnection(object i)
    {
        // Exceptions are caught here because an unhandled exception in a System.Threading.Timer
        // callback would end the process.
        try
        {
            ConnectToDevice();
        }
        catch (Exception ex)
        {
            SendLogEvent?.Invoke(1, "Bacnet - Unexpected exception on connection check: " + ex.Message);
        }
    }

    /// <summary>
    /// Finishes connection with device
    /// </summary>
    /// <returns> If the termination was performed succesfully </returns>
    public int Disconnect()
    {
        // Returns 0 on success and 2 if clearing the state throws.
        try
        {
            CleanStates();
        }
        catch (Exception ex)
        {
            SendLogEvent?.Invoke(1, "Bacnet - Unexpected exception on disconnect: " + ex.Message);
            return 2;
        }
        return 0;
    }

    /// <summary>
    /// Tells us if the connection with the device is established
    /// </summary>
    /// <returns> If the connection is established </returns>
    public bool IsConnected()
    {
        // After the exception path in Connect the client is null, so this returns false whatever
        // the flag holds.
        if (_client != null)
        {
            return _isConnected;
        }

        return false;
    }

    /// <summary>
    /// Clean states
    /// </summary>
    private void CleanStates()
    {
        // The timer is stopped before the client is disposed so no new probe starts against a
        // disposed client.
        if (waitBacnetConnection != null)
            waitBacnetConnection.Dispose();
        waitBacnetConnection = null;
        if (nodes != null)
            nodes.Clear();
        nodes = null;
        if (_client != null)
            _client.Dispose();
        _client = null;
        if (threadLocker != null)
            threadLocker.Clear();
        threadLocker = null;
        // With the config gone Read and Write answer 13 until the next Connect; deviceAddress is
        // left as it was.
        _config = null;
        deviceId = null;
        _isConnected = false;
    }

    /// <summary>
    /// Get error information
    /// </summary>
    /// <param name="error"></param>
    /// <returns></returns>
    public string GetErrorInfo(int error)
    {
        // Unknown codes return null rather than throwing.
        if (Errors.TableOfErrors.ContainsKey(error))
        {
            return Errors.TableOfErrors[error];
        }
        return null;
    }

    //####################################################################################################################
    //####################################################################################################################

    /// <summary>
    /// Read items to buffer
    /// </summary>
    /// <param name="items"> Items to read </param>
    /// <returns> If the read was performed succesfully </returns>
    public int Read(Configuration config, List<DriverItem> items)
    {
        // Returns 0 once the tasks are started, not when reads succeed; results arrive later on
        // thread-pool threads in no fixed order. An exception here returns 3.
        try
        {
            //If invalid connection is passed
            if (_client == null || _config == null)
            {
                // Each item is completed at once with status 13 through ReadFinishEvent; a null
                // list here throws and ends in the catch with 3.
                foreach (DriverItem item in items)
                {
                    SendReadToDriver(item, 13, true);
                }
                return 13;
            }

            // A null list on a live connection returns 0 with nothing read.
            if (items != null)
            {
                foreach (var item in items)
                {
                    System.Threading.Tasks.Task.Run(() => ReadAsync(item));
                }
            }
            return 0;
        }
        catch (Exception ex)
        {
            SendLogEvent?.Invoke(1, "Bacnet - Unexpected exception on read: " + ex.Message);
            return 3;
        }
    }

    /// <summary>
    /// ReadAsync an item on buffer
    /// </summary>
    /// <param name="item"> Item to ReadAsync </param>
    public void ReadAsync(DriverItem item)
    {
        BacnetObjectTypes type;
        List<BacnetValue> blist;
        string e;
        BacnetPropertyIds id;

        try
        {
            // System_Parameters is answered locally without a network request; only its
            // Write_Priority property gets a result, others get no event.
            if (item.Object != "System_Parameters")
            {
                type = BacnetConverterHelper.ConvertBacnetObject(item.Object);

                // Reading Time_Synchronize only logs a message and fires no event for the item.
                if ((type == BacnetObjectTypes.OBJECT_DEVICE) && (item.Property == "Time_Synchronize"))
                {
                    SendLogEvent?.Invoke(1, "The read function of the Time Synchronize of Device was not implemented");
                }
                else
                {
                    id = BacnetConverterHelper.ConvertBacnetProperty(item.Object, item.Property);

                    // ReadProperty throws when the request fails, so failures land in the catch; a
                    // successful read that returns no values fires no event.
                    if (ReadProperty(new BacnetObjectId(type, item.Instance), id, out blist) && (blist.Count > 0))
                    {
                        item.Values = new List<object>();

                        // An exception schedule is collapsed into a single string value.
                        if (id == BacnetPropertyIds.PROP_EXCEPTION_SCHEDULE)
                        {
                            e = BacnetHelper.ConvertBacnetExceptionSchedule(blist);

                            item.Values.AddRange(new List<object> { e });
                        }
                        else
                        {
                            // Each BacnetValue may expand into several values for the item.
                            foreach (var value in blist)
                            {
                                List<object> obj = BacnetHelper.GetSmartViewValues(id, value);

                                item.Values.AddRange(obj);
                            }
                        }
                        item.Status = 0;
                        ReadFinishEvent?.Invoke(item);
                    }
                }
            }
            else if (item.Property == "Write_Priority")
            {
                if (_client != null)
                {
                    item.Values = new List<object> { _client.WritePriority };
                    item.Status = 0;
                    ReadFinishEvent?.Invoke(item);
                }
            }
        }
        catch (Exception ex)
        {
            SendLogEvent?.Invoke(1, "Bacnet - Unexpected exception on read: " + ex.Message);

            // The failure is classified by message text: 15 for the device-not-found message
            // thrown by FindDeviceAddress, 1 for RECOGNIZED_SERVICE, 3 for everything else.
            if (ex.Message != null && ex.Message.Contains("Bacnet - Could not find any device"))
            {
                SendReadToDriver(item, 15, true);
            }
            else if (ex.Message.Contains("RECOGNIZED_SERVICE"))
            {
                SendReadToDriver(item, 1, true);
                readOnlyConnection = true;
            }
            else
            {
                SendReadToDriver(item, 3, true);
            }
        }
    }

    //####################################################################################################################
    //####################################################################################################################

    /// <summary>
    /// Write item on buffer
    /// </summary>
    /// <param name="items"> Items to be written </param>
    /// <returns> If the write was performed succesfully </returns>
    public int Write(Configuration config, List<DriverItem> items)
    {
        try
        {
            //If invalid connection is passed
            if (_client == null || _config == null)
            {
                // Each item is completed at once with status 13 through WriteFinishEvent.
                foreach (DriverItem item in items)
                {
                    SendReadToDriver(item, 13, false);
                }
                return 13;
            }
            // Items with IsSystemParameters true are queued first; each still runs on its own
            // task, so queueing order is the only ordering this gives.
            List<DriverItem> copy = items.OrderByDescending(i => i.IsSystemParameters).ToList();
            foreach (var item in copy)
            {
                System.Threading.Tasks.Task.Run(() => WriteAsync(item));
            }
            return 0;
        }
        catch (Exception ex)
        {
            SendLogEvent?.Invoke(1, "Bacnet - Unexpected exception on write: " + ex.Message);
            return 4;
        }
    }

    /// <summary>
    /// WriteAsync item on buffer
    /// </summary>
    /// <param name="item"> Item to be written </param>
    public void WriteAsync(DriverItem item)
    {
        BacnetObjectTypes type;
        BacnetPropertyIds id;
        uint writePriority;
        DateTime? AuxDate = null;
        object value, ValueReceived;
        BacnetValue[] Value;
        DateTime AuxValueReceived;

        // A valid Write_Priority changes the client's priority for later writes and fires no
        // event; e.g. "8" sets 8, while "17" or "abc" completes the item with status 17. Other
        // system properties are ignored.
        if (item.Object == "System_Parameters")
        {
            if (item.Property == "Write_Priority")
            {
                if (_client != null && item.Values.Count > 0 && item.Values[0] != null)
                {
                    if (uint.TryParse(item.Values[0].ToString(), out writePriority) && writePriority < 17)
                    {
                        _client.WritePriority = writePriority;
                    }
                    else
                    {
                        SendReadToDriver(item, 17, false);
                    }
                }
            }
            return;
        }

        type = BacnetConverterHelper.ConvertBacnetObject(item.Object);

        // Time sync accepts a DateTime or a string DateTime.Parse understands in the current
        // culture; no event fires for the item, whether or not the send succeeds.
        if ((type == BacnetObjectTypes.OBJECT_DEVICE) && (item.Property == "Time_Synchronize"))
        {
            if (item.Values.Count > 0 && item.Values[0] != null)
            {
                ValueReceived = item.Values[0];

                if (ValueReceived is DateTime)
                {
                    AuxValueReceived = (DateTime)ValueReceived;
                    AuxDate = AuxValueReceived;
                }
                else
                {
                    try
                    {
                        AuxDate = DateTime.Parse(item.Values[0].ToString());
                    }
                    catch
                    {
                        AuxDate = null;
                    }
                }

                if (AuxDate.HasValue)
                {
                    SendTimeSynchronization(AuxDate.Value);
                }
            }
            return;
        }

        // The property conversion here and the object conversion above run outside any try in this
        // method, so their exceptions leave it and the item gets no event.
        id = BacnetConverterHelper.ConvertBacnetProperty(item.Object, item.Property);

        try
        {
            // Nothing is sent for an exception schedule; the item is logged and completed with
            // status 0.
            if (id == BacnetPropertyIds.PROP_EXCEPTION_SCHEDULE)
            {
                SendLogEvent?.Invoke(1, "Bacnet - Exception Schedule is not implemented yet for write");
                item.Status = 0;
                WriteFinishEvent?.Invoke(item);
            }
            else
            {
                value = BacnetHelper.GetTypedValue(item, id);
                // When no typed value can be built, no event fires for the item.
                if (value != null)
                {
                    Value = BacnetHelper.GetBacnetValues(id, type, value);
                    try
                    {
                        // WriteProperty throws when the device rejects the request, so most
                        // failures are handled by the catch below rather than the false branch.
                        if (WriteProperty(new BacnetObjectId(type, item.Instance), id, Value))
                        {
                            item.Status = 0;
                            WriteFinishEvent?.Invoke(item);
                        }
                        else
                        {
                            SendReadToDriver(item, 14, false);
                        }
                    }
                    catch (Exception ex)
                    {
                        // The failure is classified by message text: 14 for access denied, 15 when
                        // the device is not found, 1 for RECOGNIZED_SERVICE, and 4, with a log
                        // entry, for anything else.
                        if (ex.Message != null && ex.Message.Contains("ERROR_CODE_WRITE_ACCESS_DENIED"))
                        {
                            SendReadToDriver(item, 14, false);
                            readOnlyConnection = true;
                        }
                        else if (ex.Message != null && ex.Message.Contains("Bacnet - Could not find any device"))
                        {
                            SendReadToDriver(item, 15, false);
                        }
                        else if (ex.Message.Contains("RECOGNIZED_SERVICE"))
                        {
                            SendReadToDriver(item, 1, false);
                            readOnlyConnection = true;
                        }
                        else
                        {
                            SendLogEvent?.Invoke(1, "Bacnet - Unexpected exception on write: " + ex.Message);
                            SendReadToDriver(item, 4, false);
                        }
                    }
                }
            }
        }
        catch (XmlException)
        {
            // An XmlException raised while building or sending the value completes the item with
            // status 16.
            SendReadToDriver(item, 16, false);
        }
    }

    /// <summary>
    /// Write date to device
    /// </summary>
    /// <param name="date"></param>
    private bool SendTimeSynchronization(DateTime date)
    {
        var x = string.Empty;
        var result = false;
        try
        {
            BacnetAddress bac;
            // In discovery mode the address comes from the node list, and FindDeviceAddress throws
            // when no node matches, which the catch logs.
            if (deviceAddress == null)
            {
                bac = FindDeviceAddress(_config.DeviceId, _config.Ip);
            }
            else
            {
                bac = deviceAddress;
            }
            if (bac != null)
            {
                if (_client != null)
                {
                    BacnetClient client = _client;
                    bool lockTaken = false;
                    try
                    {
                        // Locking the client object serializes this request with ReadProperty and
                        // WriteProperty, which lock the same instance.
                        System.Threading.Monitor.Enter(client, ref lockTaken);
                        {
                            x = string.Format("Sending Time Synchronize: {0}", date);
                            SendLogEvent?.Invoke(4, x);

                            _client.SynchronizeTime(bac, date);
                        }
                    }
                    finally
                    {
                        if (lockTaken)
                            System.Threading.Monitor.Exit(client);
                    }
                }
                result = true;
            }
        }
        catch (Exception ex)
        {
            x = string.Format("Bacnet - Unexpected error at Synchronize Time: '{0}'", ex.Message);
            SendLogEvent?.Invoke(1, x);
            result = false;
        }
        return result;
    }

    /// <summary>
    /// Write a list of values on device
    /// </summary>
    /// <param name="objectId"> Object instance </param>
    /// <param name="propertyId"> Property to be written </param>
    /// <param name="Value"> Property values to be written </param>
    /// <returns> If the operation was performed succesfully </returns>
    private bool WriteProperty(BacnetObjectId objectId, BacnetPropertyIds propertyId, params BacnetValue[] Value)
    {
        BacnetAddress adr;
        bool result;
        BacnetClient client;
        BacnetValue[] Value_;

        try
        {
            // Same address resolution as ReadProperty; a failed lookup throws the device-not-found
            // message that WriteAsync maps to status 15.
            if (deviceAddress == null)
            {
                adr = FindDeviceAddress(_config.DeviceId, _config.Ip);
            }
            else
            {
                adr = deviceAddress;
            }
            result = false;
            if (adr != null)
            {
                Value_ = Value;
                client = _client;

                bool lockTaken = false;
                try
                {
                    // The lockTaken flag makes the finally block release the monitor only if it
                    // was acquired.
                    System.Threading.Monitor.Enter(client, ref lockTaken);
                    {
                        if (_client.WritePropertyRequest(adr, objectId, propertyId, Value_))
                        {
                            result = true;
                        }
                        else
                        {
                            // Turning a refused write into an exception lets WriteAsync classify
                            // it by message; this text falls into its status 4 branch.
                            throw new Exception(string.Format("Bacnet - Failed to write the property {0} from {1}", propertyId.ToString(), objectId.ToString()));
                        }
                    }
                }
                finally
                {
                    if (lockTaken)
                        System.Threading.Monitor.Exit(client);
                }
            }
        }
        catch
        {
            throw;
        }
        return result;
    }

    //####################################################################################################################
    //####################################################################################################################
    //####################################################################################################################

    /// <summary>
    /// Handler that sense new iams and saves it as BacnetNode
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="adr"></param>
    /// <param name="deviceInstance"></param>
    /// <param name="maxAdpu"></param>
    /// <param name="segmentation"></param>
    /// <param name="vendorId"></param>
    private void OnIam(BacnetClient sender, BacnetAddress adr, uint deviceInstance, uint maxAdpu, BacnetSegmentations segmentation, ushort vendorId)
    {
        // Runs for every I-Am the client receives while discovery is active.
        if (threadLocker == null)
            threadLocker = new List<object>();

        threadLocker.Add(deviceInstance);

        // Releases Connect's wait loop even when the replying device is already known.
        this.waitConnection = true;

        //Check if any new device appeared on the network
        if (nodes == null)
            nodes = new List<BacNode>();

        lock (nodes)
        {
            // A device matching both address text and instance is already recorded, so it is
            // neither added again nor logged.
            foreach (var node in nodes)
            {
                if (node.getAdd(adr.ToString(), deviceInstance) != null)
                    return;
            }

            //add the device to the nodes
            nodes.Add(new BacNode(adr, deviceInstance));
        }

        SendLogEvent?.Invoke(4, "Bacnet - BacNode available: " + adr.ToString() + "." + deviceInstance.ToString());
    }

    /// <summary>
    /// Read property from device
    /// </summary>
    /// <param name="objectId"> Instance of the device in the network </param>
    /// <param name="propertyId"> Property to be read</param>
    /// <param name="values"> List of values read from device </param>
    /// <returns></returns>
    private bool ReadProperty(BacnetObjectId objectId, BacnetPropertyIds propertyId, out List<BacnetValue> values)
    {
        BacnetAddress adr;
        BacnetClient clone;
        IList<BacnetValue> a;

        // Assigned first so the out parameter holds an empty list when the method returns false.
        values = new List<BacnetValue>();

        if (deviceAddress == null)
        {
            adr = FindDeviceAddress(_config.DeviceId, _config.Ip);
        }
        else
        {
            adr = deviceAddress;
        }

        if (adr == null)
        {
            return false;
        }

        clone = _client;

        // Holding the client's monitor keeps this request from overlapping writes or time
        // synchronization on the same client.
        lock (clone)
        {
            // A refused read becomes an exception, which ReadAsync maps to status 3.
            if (!_client.ReadPropertyRequest(adr, objectId, propertyId, out a))
                throw new Exception(string.Format("Bacnet - Failed to read the property {0} from {1}", propertyId.ToString(), objectId.ToString()));
        }
        values = a.ToList();

        return true;
    }

    /// <summary>
    /// Check if a specific device is around the network and returns its address
    /// </summary>
    /// <param name="id"> Device ID </param>
    /// <param name="ip"> Device ip</param>
    /// <returns></returns>
    private BacnetAddress FindDeviceAddress(uint id, string ip)
    {
        BacnetAddress r;

        // A missing or empty node list throws the device-not-found message that ReadAsync and
        // WriteAsync map to status 15.
        if (nodes == null)
        {
            throw new Exception(string.Format("Bacnet - Could not find any device '{0}' at network'", id));
        }

        if (nodes.Count == 0)
            throw new Exception(string.Format("Bacnet - Could not find any device '{0}' at network'", id));

        try
        {
            System.Threading.Monitor.Enter(nodes);
            {
                foreach (var node in nodes)
                {
                    // Each node is asked for a match on the configured IP and device id; the first
                    // non-null address is returned.
                    r = node.getAdd(ip, id);

                    if (r != null)
                        return r;
                }
            }
        }
        finally
        {
            // The monitor is released only if Enter succeeded, so an interrupted Enter does not
            // cause an unbalanced Exit.
            if (System.Threading.Monitor.IsEntered(nodes))
                System.Threading.Monitor.Exit(nodes);
        }

        throw new Exception(string.Format("Bacnet - Could not find any device '{0}' at network", id));
    }

    /// <summary>
    /// Completes a read or write as failed by setting its status and clearing its values; isRead
    /// picks which event fires, and a null item is ignored.
    /// </summary>
    private void SendReadToDriver(DriverItem item, int status, bool isRead)
    {
        if (item != null)
        {
            item.Status = status;
            item.Values = null;
        }
        else
        {
            return;
        }

        if (isRead)
        {
            ReadFinishEvent?.Invoke(item);
        }
        else
        {
            WriteFinishEvent?.Invoke(item);
        }
    }
}
