using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.IO.BACnet;


namespace SvDrivers
{


    public partial class Runtime
    {


        /*--------------------------------------------------------- root Variable Declaration ---------------------------------------------------------*/



        BacnetClient _client = null;
        private Configuration _root = null;

        #region READ_AND_WRITE_VARS
        List<BacNode> FoundServerDevices = null;
        bool isConnected = false;
        bool atRead = true;

        private System.Threading.Timer TimerSearchDevices = null;

        private bool? UseIAM = null;

        #region System_Parameters

        private List<object> FoundDevices = null;

        private BacnetAddress Adr = null;

        private BacnetObjectId? AddObject = null;

        #endregion

        #endregion

        /*------------------------------------------ Local variable initialization - End Block ---------------------------------------------------------*/

        /*---------------------------------------------------------- Root Functions Block ---------------------------------------------------------*/

        #region default
        /*###############################################
        #### Event to notify values from ################
        ###############################################*/
        public event ReadFinishHandler ReadFinishEvent
        {
            add { ReadFinish += value; }
            remove { ReadFinish -= value; }
        }
        private ReadFinishHandler ReadFinish;

        public event WriteFinishHandler WriteFinishEvent
        {
            add { WriteFinish += value; }
            remove { WriteFinish -= value; }
        }
        private WriteFinishHandler WriteFinish;

        public event SendLogHandler SendLogEvent
        {
            add { SendLog += value; }
            remove { SendLog -= value; }
        }
        private SendLogHandler SendLog;

        /*###############################################
        #### Functions to connect and disconnect ########
        ###############################################*/


        public int Connect(Configuration config)
        {
            if (config == null)
            {
                return 11;
            }

            SendLog?.Invoke(4, $"Bacnet driver v1.1b");

            if (config.Type == "IP" || config.Type == "")
            {
                if (config.Port < 1 || config.Port > 65535)
                {
                    return 12;
                }
            }

            _root = config;
            try
            {
                if (TimerSearchDevices != null)
                {
                    TimerSearchDevices.Dispose();
                    TimerSearchDevices = null;
                }
                AddObject = null;
                if (_client != null)
                {
                    _client.OnIam -= OnIam;
                    _client.Dispose();
                }
                UseIAM = false;

                #region Check_Port
                if (_root.Type == "IP" || _root.Type == "")
                {
                    _client = new BacnetClient(new BacnetIpUdpProtocolTransport(_root.Port, false, false, 1472, ""), 1000, 3);
                }
                else if (_root.Type == "MS/TP")
                {
                    int comPort = 0;
                    BacnetMstpProtocolTransport mstpTransport;
                    if (config.SerialPort.Length >= 3)
                    {
                        int.TryParse(_root.SerialPort.Substring(3), out comPort);
                    }

                    if (comPort >= 1000)
                    {
                        SendLog?.Invoke(4, $"Bacnet - connectig MS/TP transport pipe");
                        mstpTransport = new BacnetMstpProtocolTransport(new BacnetPipeTransport(_root.SerialPort, false), _root.SourceAddress, _root.MaxMaster, _root.MaxInfoFrames);
                    }
                    else
                    {
                        SendLog?.Invoke(4, $"Bacnet - connectig MS/TP transport COM");
                        mstpTransport = new BacnetMstpProtocolTransport(_root.SerialPort, _root.BaudRate, _root.SourceAddress, _root.MaxMaster, _root.MaxInfoFrames);
                    }
                    _client = new BacnetClient(mstpTransport, _root.Timeout, _root.Retries);
                    SendLog?.Invoke(4, $"Bacnet - created client MS/TP ");
                    _root.Ip = "";
                }
                #endregion

                if (string.IsNullOrEmpty(_root.Ip))
                {
                    Adr = null;
                    if (config.Type == "MS/TP")
                    {
                        _client.OnWhoIs += OnWhoIs;
                        _client.OnIam += OnIam;
                        _client.Start();
                        isConnected = true;
                    }
                    else
                    {
                        SendLog?.Invoke(4, $"Bacnet - IP Empty ");
                        _client.OnIam += OnIam;
                        _client.Start();
                        // {I-Am broadcasts}
                        _client.WhoIs();
                        int count = 0;
                        while (count < 10)
                        {
                            if (UseIAM == true)
                            {
                                break;
                            }
                            Thread.Sleep(500);
                            count++;
                        }
                        isConnected = UseIAM == true;
                    }
                }
                else
                {
                    SendLog?.Invoke(4, $"Bacnet - IP: {_root.Ip}");
                    Adr = new BacnetAddress(BacnetAddressTypes.IP, _root.Ip, 0);
                    _client.Start();
                    if (_root.DeviceInstance >= 0)
                    {
                        isConnected = CheckConnection();
                        if (isConnected)
                        {
                            TimerSearchDevices = new System.Threading.Timer(SearchDevices, null, 5000, 5000);
                        }
                    }
                    else
                    {
                        isConnected = true;
                    }
                }
                UseIAM = null;

                if (isConnected == true)
                {
                    SendLog?.Invoke(4, $"Bacnet - Connected");
                    return 0;
                }
                else
                {
                    return 5;
                }
            }
            catch (Exception ex)
            {
                _client?.Dispose();
                _client = null;
                isConnected = false;
                SendLog?.Invoke(1, $"Bacnet - Unexpected exception on connect: {ex.Message}");
                CleanUp();
            }
            return 1;
        }


        private bool CheckConnection()
        {
            bool retVal = false;

            if (_client != null && _root != null && Adr != null)
            {
                IList<BacnetValue> idValue;
                if (AddObject == null && _root.DeviceInstance >= 0)
                {
                    AddObject = new BacnetObjectId(BacnetObjectTypes.OBJECT_DEVICE, (uint)_root.DeviceInstance);
                }

                retVal = _client.ReadPropertyRequest(Adr, AddObject.Value, BacnetPropertyIds.PROP_SYSTEM_STATUS, out idValue);
                isConnected = retVal;
            }

            return retVal;
        }

        private void SearchDevices(object state)
        {
            try
            {
                CheckConnection();
            }
            catch (Exception ex)
            {
                SendLog?.Invoke(1, $"Bacnet - Unexpected exception on connection check: {ex.Message}");
            }
        }

        public int Disconnect()
        {
            try
            {
                CleanUp();
            }
            catch (Exception ex)
            {
                SendLog?.Invoke(1, $"Bacnet - Unexpected exception on disconnect: {ex.Message}");
                return 2;
            }
            return 0;
        }
        public bool IsConnected()
        {
            if (_client == null)
            {
                return false;
            }
            return isConnected;
        }

        private void CleanUp()
        {
            isConnected = false;
            if (_client != null)
            {
                _client.Dispose();
                _client = null;
            }
            if (FoundServerDevices != null)
            {
                FoundServerDevices.Clear();
                FoundServerDevices = null;
            }
            if (_root != null)
                _root = null;
            if (TimerSearchDevices != null)
            {
                TimerSearchDevices.Dispose();
                TimerSearchDevices = null;
            }
            if (FoundDevices != null)
            {
                FoundDevices.Clear();
                FoundDevices = null;
            }
            if (AddObject.HasValue)
                AddObject = null;
        }

        public string GetErrorInfo(int error)
        {
            if (Errors.TableOfErrors.ContainsKey(error))
            {
                return (Errors.TableOfErrors[error]);
            }
            return null;
        }

        #endregion


        #region use_read



        public int Read(Configuration config, List<DriverItem> items)
        {
            try
            {
                if (_client == null || _root == null)
                {
                    foreach (DriverItem item in items)
                    {
                        ReadFinor(item, 13, true);
                    }
                    return 13;
                }
                if (config.Type == "MS/TP")
                {
                    byte[] btc = { config.MAC };
                    SendLog?.Invoke(4, $"Bacnet - Read MS/TP init - Bacnet Address MAC: {config.MAC.ToString()} - Network : {config.Network.ToString()}");
                    Adr = new BacnetAddress(BacnetAddressTypes.MSTP, config.Network, btc);
                }

                if (config.MultiProp == true)
                {
                    if (config.MaxProps <= 0)
                    {
                        SendLog?.Invoke(4, $"Bacnet - The 'Max Properties per Request' configuration has an invalid value: {config.MaxProps}");
                        foreach (DriverItem item in items)
                        {
                            ReadFinor(item, 7, true);
                        }
                        return 7;
                    }

                    int a = 0;
                    bool readFailed = false;
                    List<List<DriverItem>> itemLists = new List<List<DriverItem>>();

                    // divide os endereços em varios grupos de tamanho especificado
                    a = 0;
                    for (int i = 0; i < items.Count; i += config.MaxProps)
                    {
                        itemLists.Add(items.GetRange(i, Math.Min(config.MaxProps, items.Count - i)));
                    }

                    foreach (List<DriverItem> itemList in itemLists)
                    {
                        BacnetReadAccessSpecification[] _readspec = new BacnetReadAccessSpecification[itemList.Count];

                        a = 0;
                        foreach (DriverItem item in itemList)
                        {
                            _readspec[a].objectIdentifier = new BacnetObjectId(BacnetConverterHelper.ConvertBacnetObject(item.Object), item.Instance);
                            _readspec[a].propertyReferences = new BacnetPropertyReference[1];
                            _readspec[a].propertyReferences[0] = new BacnetPropertyReference((uint)BacnetConverterHelper.ConvertBacnetProperty(item.Object, item.Property), uint.MaxValue);
                            a++;
                        }

                        IList<BacnetReadAccessResult> Values;
                        if (!_client.ReadPropertyMultipleRequest(Adr, _readspec, out Values) || Values == null || Values.Count == 0)
                        {
                            foreach (DriverItem item in itemList)
                            {
                                ReadFinor(item, 3, true);
                            }
                            readFailed = true;
                            continue;
                        }
                        SendLog?.Invoke(4, $"Bacnet - Multiprop Values.Count : {Values.Count.ToString()}");
                        if (Values.Count > 0)
                        {
                            a = 0;
                            foreach (DriverItem item in itemList)
                            {
                                var type = Values[a].objectIdentifier.type;
                                var instance = Values[a].objectIdentifier.instance;

                                item.Values = new List<object>();

                                if (BacnetConverterHelper.ConvertBacnetObject(item.Object) == type && item.Instance == instance)
                                {
                                    BacnetPropertyIds prop = BacnetConverterHelper.ConvertBacnetProperty(item.Object, item.Property);

                                    foreach (var value in Values[a].values[0].value)
                                    {
                                        List<object> newVal = BacnetHelper.GetSmartViewValues(prop, value);
                                        item.Values.AddRange(newVal);
                                    }
                                    item.Status = 0;
                                    ReadFinish?.Invoke(item);
                                }
                                else
                                {
                                    SendLog?.Invoke(4, $"Bacnet - Multiprop Bacnet ObjectID: {type.ToString()} not found : {item.Object}");
                                    item.Status = 6;
                                    ReadFinish?.Invoke(item);
                                }
                                a++;
                            }
                        }
                    }
                    SendLog?.Invoke(4, $"Bacnet - Read Multiprop finish");
                    return readFailed ? 3 : 0;
                }
                else // Leitura normal
                {
                    if (items != null)
                    {
                        Task.Run(() => { ReadAllAsync(items); });
                    }
                }
                SendLog?.Invoke(4, $"Bacnet - Read finish");
            }
            catch (Exception ex)
            {
                SendLog?.Invoke(1, $"Bacnet - Unexpected exception on read: {ex.Message}");
                return 3;
            }
            return 0;
        }

        public void ReadAllAsync(List<DriverItem> items)
        {
            if (items == null)
                return;
            foreach (DriverItem item in items)
            {
                ReadAsync(item);
            }
        }

        public void ReadAsync(DriverItem item)
        {
            try
            {
                if (item.Object == "System_Parameters")
                {
                    if (item.Property == "Write_Priority" && _client != null)
                    {
                        item.Values = new List<object>() { _client.WritePriority };
                        item.Status = 0;
                        ReadFinish?.Invoke(item);
                    }
                    return;
                }

                BacnetObjectTypes type = BacnetConverterHelper.ConvertBacnetObject(item.Object);
                if (type == BacnetObjectTypes.OBJECT_DEVICE && item.Property == "Time_Synchronize")
                {
                    SendLog?.Invoke(1, $"Bacnet - The read function of the Time Synchronize of Device was not implemented");
                    return;
                }
                BacnetPropertyIds prop = BacnetConverterHelper.ConvertBacnetProperty(item.Object, item.Property);

                List<BacnetValue> valuesReaded = new List<BacnetValue>();
                if (ReadScalarValue(new BacnetObjectId(type, item.Instance), prop, out valuesReaded) && valuesReaded.Count > 0)
                {
                    item.Values = new List<object>();

                    if (prop == BacnetPropertyIds.PROP_EXCEPTION_SCHEDULE)
                    {
                        var value = BacnetHelper.ConvertBacnetExceptionSchedule(valuesReaded);
                        item.Values.AddRange(new List<object>() { value });
                    }
                    else
                    {
                        foreach (var value in valuesReaded)
                        {
                            List<object> newVal = BacnetHelper.GetSmartViewValues(prop, value);
                            item.Values.AddRange(newVal);
                        }
                    }
                    item.Status = 0;
                    ReadFinish?.Invoke(item);
                }
                else
                {
                    ReadFinor(item, 3, true);
                }
            }
            catch (Exception ex)
            {
                SendLog?.Invoke(1, $"Bacnet - Unexpected exception on read: {ex.Message}");
                if (ex.Message.Contains("Bacnet - Could not find any device"))
                {
                    ReadFinor(item, 15, true);
                }
                else if (ex.Message.Contains("RECOGNIZED_SERVICE"))
                {
                    ReadFinor(item, 1, true);
                    atRead = true;
                }
                else
                {
                    ReadFinor(item, 3, true);
                }
            }
        }

        #endregion

        #region use_write
        /*###############################################
        #### Function to write to the device   ##########
        ###############################################*/
        public int Write(Configuration config, List<DriverItem> items)
        {
            try
            {
                if (_client == null || _root == null)
                {
                    foreach (DriverItem item in items)
                    {
                        ReadFinor(item, 13, false);
                    }
                    return 13;
                }
                if (config.Type == "MS/TP")
                {
                    byte[] btc = { config.MAC };
                    SendLog?.Invoke(4, $"Bacnet - Write Bacnet Address MAC: {config.MAC.ToString()} - Network : {config.Network.ToString()}");
                    Adr = new BacnetAddress(BacnetAddressTypes.MSTP, config.Network, btc);
                }

                foreach (DriverItem item in items.OrderByDescending(x => x.IsSystemParameters))
                {
                    if (item.IsSystemParameters)
                    {
                        WriteAsync(item);
                        continue;
                    }
                    Task.Run(() => { WriteAsync(item); });
                }

                return 0;
            }
            catch (Exception ex)
            {
                SendLog?.Invoke(1, $"Bacnet - Unexpected exception on write: {ex.Message}");
                return 4;
            }
        }

        public void WriteAsync(DriverItem item)
        {
            BacnetObjectTypes type;
            BacnetPropertyIds prop;
            DateTime? dateTime = null;
            uint inputPriority;

            if (item.Object == "System_Parameters")
            {
                if (item.Property == "Write_Priority" && _client != null && item.Values.Count > 0 && item.Values[0] != null)
                {
                    if (uint.TryParse(item.Values[0].ToString(), out inputPriority) && inputPriority <= 16)
                    {
                        _client.WritePriority = inputPriority;
                        item.Status = 0;
                        WriteFinish?.Invoke(item);
                    }
                    else
                    {
                        ReadFinor(item, 17, false);
                    }
                }
                return;
            }

            type = BacnetConverterHelper.ConvertBacnetObject(item.Object);

            if (type == BacnetObjectTypes.OBJECT_DEVICE && item.Property == "Time_Synchronize")
            {
                // Time_Synchronize
                if (item.Values.Count > 0 && item.Values[0] != null)
                {
                    if (item.Values[0] is DateTime)
                    {
                        DateTime currentDateTime = (DateTime)item.Values[0];
                        dateTime = currentDateTime;
                    }
                    else
                    {
                        try
                        {
                            dateTime = DateTime.Parse(item.Values[0].ToString());
                        }
                        catch
                        {
                            dateTime = null;
                        }
                    }

                    if (dateTime.HasValue)
                    {
                        if (WriteTimeSync(dateTime.Value))
                        {
                            item.Status = 0;
                            WriteFinish?.Invoke(item);
                        }
                        else
                        {
                            ReadFinor(item, 4, false);
                        }
                    }
                    else
                    {
                        ReadFinor(item, 11, false);
                    }
                }
                return;
            }

            prop = BacnetConverterHelper.ConvertBacnetProperty(item.Object, item.Property);

            try
            {
                if (prop == BacnetPropertyIds.PROP_EXCEPTION_SCHEDULE)
                {
                    SendLog?.Invoke(1, $"Bacnet - Exception Schedule is not implemented yet for write");
                    item.Status = 0;
                    WriteFinish?.Invoke(item);
                    return;
                }

                object typedValue = BacnetHelper.GetTypedValue(item, prop);
                if (typedValue == null)
                {
                    ReadFinor(item, 11, false);
                    return;
                }

                BacnetValue[] value = BacnetHelper.GetBacnetValues(prop, type, typedValue);

                try
                {
                    if (WriteScalarValue(new BacnetObjectId(type, item.Instance), prop, value))
                    {
                        item.Status = 0;
                        WriteFinish?.Invoke(item);
                    }
                    else
                    {
                        ReadFinor(item, 14, false);
                    }
                }
                catch (Exception ex)
                {
                    if (ex.Message.Contains("ERROR_CODE_WRITE_ACCESS_DENIED"))
                    {
                        ReadFinor(item, 14, false);
                    }
                    else if (ex.Message.Contains("Bacnet - Could not find any device"))
                    {
                        ReadFinor(item, 15, false);
                    }
                    else if (ex.Message.Contains("RECOGNIZED_SERVICE"))
                    {
                        ReadFinor(item, 1, false);
                        atRead = true;
                    }
                    else
                    {
                        SendLog?.Invoke(1, $"Bacnet - Unexpected exception on write: {ex.Message}");
                        ReadFinor(item, 4, false);
                    }
                }
            }
            catch (System.Xml.XmlException)
            {
                ReadFinor(item, 16, false);
            }
            catch (Exception ex)
            {
                SendLog?.Invoke(1, $"Bacnet - Unexpected exception on write: {ex.Message}");
                ReadFinor(item, 4, false);
            }
        }


        private bool WriteTimeSync(DateTime dateTime)
        {
            BacnetAddress adr = null;
            try
            {
                if (Adr == null)
                {
                    adr = FindDeviceAddress(_root.DeviceId, _root.Ip);
                }
                else
                {
                    adr = Adr;
                }

                if (adr == null)
                {
                    return false;
                }

                if (_client != null)
                {
                    lock (_client)
                    {
                        string a = string.Format("Sending Time Synchronize: {0}", dateTime);
                        SendLog?.Invoke(4, a);
                        _client.SynchronizeTime(adr, dateTime);
                    }
                }
                return true;

            }
            catch (Exception ex)
            {
                string text = string.Format("Bacnet - Unexpected error at Synchronize Time: '{0}'", ex.Message);
                SendLog?.Invoke(1, text);
            }
            return false;
        }

        private bool WriteScalarValue(BacnetObjectId Object, BacnetPropertyIds Property, params BacnetValue[] Value)
        {
            BacnetAddress adr;
            if (Adr == null)
            {
                adr = FindDeviceAddress(_root.DeviceId, _root.Ip);
            }
            else
            {
                adr = Adr;
            }

            if (adr == null)
            {
                return false;
            }

            BacnetValue[] value = Value;
            BacnetClient client = _client;
            lock (client)
            {
                if (!_client.WritePropertyRequest(adr, Object, Property, value))
                {
                    throw new Exception(string.Format("Bacnet - Failed to write the property {0} from {1}", Property.ToString(), Object.ToString()));
                }
                return true;
            }
        }

        #endregion


        /*----------------------------------------------------------------------------- Function to use while runtime ---*/

        #region
        private void OnWhoIs(BacnetClient sender, BacnetAddress adr, int low_limit, int high_limit)
        {
        }

        private void OnIam(BacnetClient sender, BacnetAddress adr, uint device_id, uint max_apdu, BacnetSegmentations segmentation, ushort vendor_id)
        {
            SendLog?.Invoke(4, $"Bacnet - Handler_OnIam");

            if (FoundDevices == null)
            {
                FoundDevices = new List<object>();
            }

            FoundDevices.Add(device_id);

            UseIAM = true;

            if (FoundServerDevices == null)
            {
                FoundServerDevices = new List<BacNode>();
            }

            lock (FoundServerDevices)
            {
                FoundServerDevices.Add(new BacNode(adr, device_id));
            }

            SendLog?.Invoke(4, $"Bacnet - BacNode available: {adr.ToString()}.{device_id.ToString()}");
        }



        #endregion



        #region
        private bool ReadScalarValue(BacnetObjectId Object, BacnetPropertyIds Property, out List<BacnetValue> Value)
        {
            BacnetAddress adr = null;
            IList<BacnetValue> value;

            Value = new List<BacnetValue>();

            if (Adr == null)
            {
                adr = FindDeviceAddress(_root.DeviceId, _root.Ip);
            }
            else
            {
                adr = Adr;
            }

            if (adr == null)
            {
                SendLog?.Invoke(4, $"Bacnet - ReadScalarValue adr null");
                return false;
            }

            lock (_client)
            {
                if (!_client.ReadPropertyRequest(adr, Object, Property, out value))
                {
                    throw new Exception(string.Format("Bacnet - Failed to read the property {0} from {1}", Property.ToString(), Object.ToString()));
                }
                SendLog?.Invoke(4, $"Bacnet - ReadScalarValue _client.ReadPropertyRequest ok :{adr.ToString()} - {Object.ToString()} - {Property.ToString()}");
            }
            Value = value.ToList();
            return true;
        }

        #endregion


        #region
        private BacnetAddress FindDeviceAddress(uint deviceID, string ip)
        {
            if (FoundServerDevices == null || FoundServerDevices.Count == 0)
            {
                throw new Exception($"Bacnet - Could not find any device '{deviceID}' at network'");
            }
            else
            {
                List<BacNode> devices = FoundServerDevices;

                lock (devices)
                {
                    foreach (BacNode node in FoundServerDevices)
                    {
                        BacnetAddress address = node.getAdd(ip, deviceID);
                        if (address != null)
                        {
                            return address;
                        }
                    }
                }
                throw new Exception($"Bacnet - Could not find any device '{deviceID}' at network");
            }
        }

        #endregion


        #region
        private void ReadFinor(DriverItem item, int status, bool isRead)
        {
            if (item != null)
            {
                item.Status = status;
                item.Values = null;
                if (isRead)
                {
                    ReadFinish?.Invoke(item);
                }
                else
                {
                    WriteFinish?.Invoke(item);
                }
            }
        }
        #endregion


    } // final da class
} // Final do Namepace
