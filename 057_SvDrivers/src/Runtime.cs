/*
 * Wraps a Modbus driver library that is loaded at run time from a DLL beside this assembly (a
 * different file on Linux) and drives it through reflection, adapting host configuration and tag
 * items to the library's own types. Connect must run first: it loads the library, creates its
 * runtime and configuration objects, subscribes this class's Driver_* handlers to the library's
 * events and copies the host configuration across. Read and Write convert each host DriverItem's
 * %M address and type name into the library's register addresses and type names, keep a map from
 * host item to library item, and pass lists of library items to the library. Completion callbacks
 * arrive as library items, are mapped back to host items, and raise this class's events; items
 * that fail conversion are reported through the same events at once. GetPLCTagsOffline separately
 * builds DriverItems from exported XML data-block files without any connection.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml;

namespace SvDrivers
{
    public partial class Runtime
    {
        /// <summary>
        /// Library assembly, loaded at most once per instance; once it is set, later Connect calls
        /// skip loading, instance creation and event wiring.
        /// </summary>
        private Assembly _dllAssembly = null;
        /// <summary>
        /// Instance of the library's SvDrivers.Runtime; every reflected call below is invoked on
        /// it, and its events call back into the Driver_* methods.
        /// </summary>
        private object _runtimeObj = null;
        /// <summary>
        /// Instance of the library's SvDrivers.Configuration, filled from _config by
        /// SetObjPropValues and passed as the first argument to the library's Connect, Read and
        /// Write.
        /// </summary>
        private object _configObj = null;
        /// <summary>
        /// Host configuration from the most recent Connect call that passed a non-null one.
        /// </summary>
        private Configuration _config = null;
        /// <summary>
        /// Library methods are looked up by name on first use and cached in these fields; a lookup
        /// that finds nothing leaves the field null, so it is tried again on the next call.
        /// </summary>
        private MethodInfo _connectMethod = null;
        private MethodInfo _isConnectedMethod = null;
        private MethodInfo _getErrorMethod = null;
        private MethodInfo _readMethod = null;
        private MethodInfo _writeMethod = null;
        /// <summary>
        /// Maps each host item to the library item built for it. GetDriverItem searches it in
        /// reverse to turn callback objects back into host items, so an item must be in here for
        /// its completion event to reach the host.
        /// </summary>
        private Dictionary<DriverItem, object> _driverItemToItem = null;

        /// <summary>
        /// Raised with the host item when the library reports a finished read, or at once with
        /// Values cleared when an item fails address or type conversion in Read.
        /// </summary>
        public event ReadFinishHandler ReadFinishEvent;

        /// <summary>
        /// Write counterpart of ReadFinishEvent, raised from library callbacks and for items
        /// rejected in Write.
        /// </summary>
        public event WriteFinishHandler WriteFinishEvent;

        /// <summary>
        /// Carries log lines: the version line from Connect and library messages relayed by
        /// Driver_SendLogEvent.
        /// </summary>
        public event SendLogHandler SendLogEvent;

        /// <summary>
        /// Returns 101 when the library file is missing; 2 when config is null, the configuration
        /// object could not be created, or the library's Connect is missing or returns text that
        /// does not parse as an int; otherwise the library's own result.
        /// </summary>
        public int Connect(Configuration config)
        {
            if (SendLogEvent != null)
            {
                SendLogEvent(4, "Driver Modbus Schneider - v1.0");
            }
            if (_dllAssembly == null)
            {
                string path = Assembly.GetExecutingAssembly().Location;
                string driverFolder = Path.GetDirectoryName(path);
                // Both DLLs are expected in the same folder as this assembly; on Linux the Lnx
                // file replaces the default one.
                string modbusLibraryPath = Path.Combine(driverFolder, "SvDriverModbus.dll");
                if (OperatingSystem.IsLinux())
                {
                    modbusLibraryPath = Path.Combine(driverFolder, "SvDriverModbusLnx.dll");
                }
                if (!File.Exists(modbusLibraryPath))
                {
                    return 101;
                }
                if (_dllAssembly == null)
                {
                    // Assembly.LoadFile needs an absolute path, which
                    // GetExecutingAssembly().Location supplies.
                    _dllAssembly = Assembly.LoadFile(modbusLibraryPath);
                }
                if (_dllAssembly != null)
                {
                    // Both types are created by full name through their parameterless
                    // constructors; CreateInstance yields null when a name is not found, which the
                    // null checks below rely on.
                    _runtimeObj = _dllAssembly.CreateInstance("SvDrivers.Runtime");
                    _configObj = _dllAssembly.CreateInstance("SvDrivers.Configuration");
                    if (_runtimeObj != null)
                    {
                        // Each event is wired only if the library exposes it. GetMethod(string)
                        // finds only public methods, so the Driver_* handlers must stay public and
                        // keep these names, and their parameters must match the library's delegate
                        // types or CreateDelegate throws.
                        EventInfo readFinishEventInfo = _runtimeObj.GetType().GetEvent("ReadFinishEvent");
                        if (readFinishEventInfo != null)
                        {
                            Type readFinishHandlerType = readFinishEventInfo.EventHandlerType;
                            MethodInfo readFinishMethod = GetType().GetMethod("Driver_ReadFinishEvent");
                            Delegate readFinishHandler = Delegate.CreateDelegate(readFinishHandlerType, this, readFinishMethod);
                            readFinishEventInfo.AddEventHandler(_runtimeObj, readFinishHandler);
                        }
                        EventInfo sendLogEventInfo = _runtimeObj.GetType().GetEvent("SendLogEvent");
                        if (sendLogEventInfo != null)
                        {
                            Type sendLogHandlerType = sendLogEventInfo.EventHandlerType;
                            MethodInfo sendLogMethod = GetType().GetMethod("Driver_SendLogEvent");
                            Delegate sendLogHandler = Delegate.CreateDelegate(sendLogHandlerType, this, sendLogMethod);
                            sendLogEventInfo.AddEventHandler(_runtimeObj, sendLogHandler);
                        }
                        EventInfo writeFinishEventInfo = _runtimeObj.GetType().GetEvent("WriteFinishEvent");
                        if (writeFinishEventInfo != null)
                        {
                            Type writeFinishHandlerType = writeFinishEventInfo.EventHandlerType;
                            MethodInfo writeFinishMethod = GetType().GetMethod("Driver_WriteFinishEvent");
                            Delegate writeFinishHandler = Delegate.CreateDelegate(writeFinishHandlerType, this, writeFinishMethod);
                            writeFinishEventInfo.AddEventHandler(_runtimeObj, writeFinishHandler);
                        }
                    }
                }
            }
            // Checked after loading, so even a call with a null config leaves the library loaded
            // and wired for later calls.
            if (config == null)
            {
                return 2;
            }
            _config = config;
            if (_configObj == null)
            {
                return 2;
            }
            // The configuration is copied on every Connect, so changes to the host config take
            // effect on reconnect.
            SetObjPropValues();
            object[] connectArgs = new object[1] { _configObj };
            if (_connectMethod == null)
            {
                _connectMethod = _runtimeObj.GetType().GetMethod("Connect");
            }
            if (_connectMethod != null)
            {
                // The result is read through ToString and int.TryParse, so any return whose text
                // is an integer is accepted.
                object connectResult = _connectMethod.Invoke(_runtimeObj, connectArgs);
                if (connectResult != null && int.TryParse(connectResult.ToString(), out var result))
                {
                    return result;
                }
            }
            return 2;
        }

        /// <summary>
        /// Returns false whenever the runtime object, its IsConnected method, or a result whose
        /// text parses as a bool is missing; otherwise returns the library's answer.
        /// </summary>
        public bool IsConnected()
        {
            bool result = false;
            if (_runtimeObj != null)
            {
                if (_isConnectedMethod == null)
                {
                    _isConnectedMethod = _runtimeObj.GetType().GetMethod("IsConnected");
                }
                if (_isConnectedMethod != null)
                {
                    object obj = _isConnectedMethod.Invoke(_runtimeObj, null);
                    if (obj != null)
                    {
                        if (bool.TryParse(obj.ToString(), out var connected))
                        {
                            return connected;
                        }
                        return result;
                    }
                    return result;
                }
                return result;
            }
            return result;
        }

        /// <summary>
        /// Codes found in the local Errors.TableOfErrors take precedence; any other code is passed
        /// to the library's GetErrorInfo, and null is returned when that method or its result is
        /// missing.
        /// </summary>
        public string GetErrorInfo(int error)
        {
            if (!Errors.TableOfErrors.ContainsKey(error))
            {
                if (_getErrorMethod == null && _runtimeObj != null)
                {
                    _getErrorMethod = _runtimeObj.GetType().GetMethod("GetErrorInfo");
                }
                if (_getErrorMethod != null)
                {
                    object[] parameters = new object[1] { error };
                    object errorInfo = _getErrorMethod.Invoke(_runtimeObj, parameters);
                    if (errorInfo == null)
                    {
                        return null;
                    }
                    return errorInfo.ToString();
                }
                return null;
            }
            return Errors.TableOfErrors[error];
        }

        /// <summary>
        /// Builds a library item for each host item not yet in _driverItemToItem, then hands the
        /// library the whole map. Returns the library's result parsed as an int, or 0 when the
        /// method is missing, the list type is not an IList, or the result does not parse.
        /// </summary>
        public int Read(Configuration config, List<DriverItem> items)
        {
            if (_readMethod == null && _runtimeObj != null)
            {
                _readMethod = _runtimeObj.GetType().GetMethod("Read");
            }
            if (_readMethod != null)
            {
                if (_driverItemToItem == null)
                {
                    _driverItemToItem = new Dictionary<DriverItem, object>();
                }
                foreach (DriverItem item in items)
                {
                    // Items already mapped are reused as they are; their address and type are
                    // converted only the first time an item is read.
                    if (!_driverItemToItem.TryGetValue(item, out var value) && _dllAssembly != null)
                    {
                        value = _dllAssembly.CreateInstance("SvDrivers.DriverItem");
                        int error = 0;
                        // A failed item is not cached, so it is converted again on the next Read.
                        // If CreateInstance returned null, SetItemValues fails with error still 0
                        // and the item is reported with status 0.
                        if (SetItemValues(item, value, ref error))
                        {
                            _driverItemToItem.Add(item, value);
                        }
                        else
                        {
                            int status = error;
                            // Reports the failure at once through ReadFinishEvent, with Values
                            // cleared.
                            SetItemStatus(item, status, writeFail: false);
                        }
                    }
                }
                // The list is created as the exact type of the library Read's second parameter so
                // Invoke accepts it; it is filled through the non-generic IList, so that type must
                // implement IList.
                object obj = Activator.CreateInstance(_readMethod.GetParameters()[1].ParameterType);
                if (obj is System.Collections.IList list)
                {
                    // Every cached item is sent, including ones read in earlier calls but absent
                    // from items.
                    foreach (object libraryItem in _driverItemToItem.Values)
                    {
                        list.Add(libraryItem);
                    }
                    object[] parameters = new object[2] { _configObj, obj };
                    object readResult = _readMethod.Invoke(_runtimeObj, parameters);
                    if (readResult != null && int.TryParse(readResult.ToString(), out var result))
                    {
                        return result;
                    }
                }
            }
            return 0;
        }

        /// <summary>
        /// Unlike Read, converts every item on each call, so the library item carries the host
        /// item's current values, and sends only this call's successfully converted items. The
        /// library's return value is not inspected; 0 is returned in every path.
        /// </summary>
        public int Write(Configuration config, List<DriverItem> items)
        {
            if (_writeMethod == null && _runtimeObj != null)
            {
                _writeMethod = _runtimeObj.GetType().GetMethod("Write");
            }
            if (_writeMethod != null)
            {
                if (_driverItemToItem == null)
                {
                    _driverItemToItem = new Dictionary<DriverItem, object>();
                }
                List<object> list = new List<object>();
                foreach (DriverItem item in items)
                {
                    object value = null;
                    // A cached library item is reused and overwritten; a new one is created only
                    // for items not yet mapped.
                    if (!_driverItemToItem.TryGetValue(item, out value) && _dllAssembly != null)
                    {
                        value = _dllAssembly.CreateInstance("SvDrivers.DriverItem");
                    }
                    if (value != null)
                    {
                        int error = 0;
                        if (SetItemValues(item, value, ref error))
                        {
                            // The map entry is refreshed or added so later write and read
                            // callbacks for this library object resolve to the host item.
                            if (_driverItemToItem.ContainsKey(item))
                            {
                                _driverItemToItem[item] = value;
                            }
                            else
                            {
                                _driverItemToItem.Add(item, value);
                            }
                            list.Add(value);
                        }
                        else
                        {
                            int status = error;
                            // Rejected items are reported through WriteFinishEvent with their
                            // error code as status.
                            SetItemStatus(item, status, writeFail: true);
                        }
                    }
                }
                // Same list construction as in Read, holding only the items collected above.
                object obj = Activator.CreateInstance(_writeMethod.GetParameters()[1].ParameterType);
                if (obj is System.Collections.IList libraryItems)
                {
                    foreach (object libraryItem in list)
                    {
                        libraryItems.Add(libraryItem);
                    }
                    object[] parameters = new object[2] { _configObj, obj };
                    _writeMethod.Invoke(_runtimeObj, parameters);
                }
            }
            return 0;
        }

        /// <summary>
        /// Finds the host item whose mapped library item is the same object as itemObj, by
        /// reference comparison over a linear scan, then copies the library item's Values and
        /// Status onto it. Returns null, which suppresses the finish event, when no entry matches,
        /// Values or Status is missing or null, or Status does not parse as an int.
        /// </summary>
        private DriverItem GetDriverItem(object itemObj)
        {
            if (_driverItemToItem == null || itemObj == null)
            {
                return null;
            }
            // When nothing matches, FirstOrDefault yields a default pair whose Key is null.
            KeyValuePair<DriverItem, object> keyValuePair = _driverItemToItem.FirstOrDefault((KeyValuePair<DriverItem, object> x) => x.Value == itemObj);
            if (keyValuePair.Key != null)
            {
                DriverItem key = keyValuePair.Key;
                Type itemType = itemObj.GetType();
                PropertyInfo valuesProperty = itemType.GetProperty("Values");
                if (valuesProperty == null)
                {
                    return null;
                }
                object values = valuesProperty.GetValue(itemObj);
                if (values == null)
                {
                    return null;
                }
                // Values becomes null if the library's list is not a List<object>. It is assigned
                // before Status is checked, so the host item may be changed even when null is
                // returned below.
                key.Values = values as List<object>;
                PropertyInfo statusProperty = itemType.GetProperty("Status");
                if (statusProperty == null)
                {
                    return null;
                }
                object statusValue = statusProperty.GetValue(itemObj);
                if (statusValue != null && int.TryParse(statusValue.ToString(), out var statusCode))
                {
                    key.Status = statusCode;
                    return key;
                }
            }
            return null;
        }

        /// <summary>
        /// Bound by name to the library's ReadFinishEvent in Connect; relays the completed item to
        /// the host as its own DriverItem.
        /// </summary>
        public void Driver_ReadFinishEvent(object item)
        {
            DriverItem driverItem = GetDriverItem(item);
            if (driverItem != null)
            {
                ReadFinishEvent?.Invoke(driverItem);
            }
        }

        /// <summary>
        /// Bound to the library's WriteFinishEvent; like the read handler, it drops callbacks whose
        /// object cannot be mapped back.
        /// </summary>
        public void Driver_WriteFinishEvent(object item)
        {
            DriverItem driverItem = GetDriverItem(item);
            if (driverItem != null)
            {
                WriteFinishEvent?.Invoke(driverItem);
            }
        }

        /// <summary>
        /// Bound to the library's SendLogEvent. Every occurrence of Modbus in the message is
        /// replaced, so relayed lines carry the same driver name as the version line Connect logs;
        /// severity passes through unchanged.
        /// </summary>
        public void Driver_SendLogEvent(int severity, string message)
        {
            if (message.Contains("Modbus"))
            {
                message = message.Replace("Modbus", "Modbus-Schneider");
            }
            SendLogEvent?.Invoke(severity, message);
        }

        /// <summary>
        /// Marks an item that never reached the library: its status takes the conversion error code
        /// and Values is cleared so no stale data is reported; writeFail picks which event
        /// announces it.
        /// </summary>
        private void SetItemStatus(DriverItem item, int status, bool writeFail)
        {
            if (item != null)
            {
                item.Status = status;
                item.Values = null;
                if (writeFail)
                {
                    WriteFinishEvent?.Invoke(item);
                }
                else
                {
                    ReadFinishEvent?.Invoke(item);
                }
            }
        }

        /// <summary>
        /// path holds one or more XML file paths separated by semicolons; tags from each file are
        /// appended in order, and a null or empty path yields an empty list. Files that are missing
        /// or fail to parse add nothing.
        /// </summary>
        public List<DriverItem> GetPLCTagsOffline(string path)
        {
            List<DriverItem> list = new List<DriverItem>();
            if (!string.IsNullOrEmpty(path))
            {
                string[] array = path.Split(';');
                for (int i = 0; i < array.Length; i++)
                {
                    List<DriverItem> collection = GetDataBlockTagsOffline(array[i]);
                    list.AddRange(collection);
                }
            }
            return list;
        }

        /// <summary>
        /// Reads only the first dataBlock element and its direct children named variables. A
        /// variable becomes a tag only when it has a typeName and a topologicalAddress with an
        /// upper-case %M prefix; any exception ends parsing and returns the tags gathered so far.
        /// </summary>
        private List<DriverItem> GetDataBlockTagsOffline(string path)
        {
            List<DriverItem> list = new List<DriverItem>();
            try
            {
                if (!string.IsNullOrEmpty(path) && File.Exists(path))
                {
                    XmlDocument xmlDocument = new XmlDocument();
                    xmlDocument.Load(path);
                    XmlNodeList elementsByTagName = xmlDocument.GetElementsByTagName("dataBlock");
                    if (elementsByTagName.Count > 0)
                    {
                        XmlNode xmlNode = elementsByTagName[0];
                        if (xmlNode != null)
                        {
                            foreach (XmlNode childNode in xmlNode.ChildNodes)
                            {
                                if (childNode.Name == "variables")
                                {
                                    string typeName = null;
                                    string address = null;
                                    string tagName = null;
                                    foreach (XmlAttribute attribute in childNode.Attributes)
                                    {
                                        switch (attribute.Name)
                                        {
                                            case "name":
                                                tagName = attribute.Value;
                                                break;
                                            case "topologicalAddress":
                                                address = attribute.Value;
                                                break;
                                            case "typeName":
                                                typeName = attribute.Value;
                                                break;
                                        }
                                    }
                                    if (!string.IsNullOrEmpty(typeName) && !string.IsNullOrEmpty(address) && address.StartsWith("%M"))
                                    {
                                        // A variable without a name attribute is named by its
                                        // address.
                                        if (tagName == null)
                                        {
                                            tagName = address;
                                        }
                                        ushort length = 1;
                                        // Array types are reduced to their element type and
                                        // length; for other types the length stays 1.
                                        typeName = ConvertTypeNameToTypeArray(typeName, ref length);
                                        DriverItem item = new DriverItem
                                        {
                                            TagName = tagName,
                                            Type = typeName,
                                            Address = address,
                                            SVType = ConvertTypeToSvType(typeName),
                                            Length = length
                                        };
                                        list.Add(item);
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch
            {
            }
            return list;
        }

        /// <summary>
        /// Parses array type names of the form ARRAY[lo..hi] OF T. Example: ARRAY[0..9] OF INT
        /// gives length 9 - 0 + 1 = 10 and returns INT. If the bounds do not both parse as ushort,
        /// arrayLength keeps its incoming value; without " OF " the full text is returned.
        /// </summary>
        private string ConvertTypeNameToTypeArray(string typeName, ref ushort arrayLength)
        {
            if (string.IsNullOrEmpty(typeName) || !typeName.StartsWith("ARRAY"))
            {
                return typeName;
            }
            int openBracket = typeName.IndexOf("[");
            int closeBracket = typeName.IndexOf("]");
            if (openBracket < 0 || closeBracket < 0)
            {
                return typeName;
            }
            // Takes the text between the first [ and the first ] and splits it at the two-dot
            // separator into lower and upper bound.
            string[] bounds = typeName.Substring(openBracket + 1, closeBracket - openBracket - 1).Split("..");
            if (bounds.Length > 1 && ushort.TryParse(bounds[0], out var lowerBound) && ushort.TryParse(bounds[1], out var upperBound))
            {
                arrayLength = (ushort)(upperBound - lowerBound + 1);
            }
            int ofIndex = typeName.IndexOf(" OF ");
            if (ofIndex >= 0)
            {
                typeName = typeName.Substring(ofIndex + 4);
            }
            return typeName;
        }

        /// <summary>
        /// Maps a type name, ignoring case, to the host-side type category. Matching goes by
        /// length, then first letter, then the full name; anything unmatched, including UINT,
        /// UDINT, null and empty input, becomes String. DWORD maps to Float here.
        /// </summary>
        private string ConvertTypeToSvType(string type)
        {
            string upperType = null;
            int typeLength = 0;
            char c = '\0';
            if (string.IsNullOrEmpty(type))
            {
                return "String";
            }
            upperType = type.ToUpper();
            typeLength = upperType.Length;
            switch (typeLength)
            {
                case 3:
                    if (upperType == "INT")
                    {
                        return "Integer";
                    }
                    break;
                case 4:
                    c = upperType[0];
                    switch (c)
                    {
                        case 'B':
                            if (upperType == "BOOL")
                            {
                                return "Boolean";
                            }
                            break;
                        case 'D':
                            if (upperType == "DINT")
                            {
                                return "Integer";
                            }
                            break;
                        case 'R':
                            if (upperType == "REAL")
                            {
                                return "Float";
                            }
                            break;
                        case 'W':
                            if (upperType == "WORD")
                            {
                                return "Integer";
                            }
                            break;
                    }
                    break;
                case 5:
                    c = upperType[0];
                    switch (c)
                    {
                        case 'D':
                            if (upperType == "DWORD")
                            {
                                return "Float";
                            }
                            break;
                        case 'E':
                            if (upperType == "EBOOL")
                            {
                                return "Boolean";
                            }
                            break;
                    }
                    break;
                case 6:
                    if (upperType == "STRING")
                    {
                        return "String";
                    }
                    break;
            }
            return "String";
        }

        /// <summary>
        /// Copies each public property of the host Configuration onto the library configuration
        /// object by name; properties the library type lacks are skipped by SetObjPropValue.
        /// </summary>
        private void SetObjPropValues()
        {
            if (_configObj == null || _config == null)
            {
                return;
            }
            PropertyInfo[] properties = _config.GetType().GetProperties();
            for (int i = 0; i < properties.Length; i++)
            {
                PropertyInfo propertyInfo = properties[i];
                SetObjPropValue(_configObj, propertyInfo.Name, propertyInfo.GetValue(_config));
            }
        }

        /// <summary>
        /// Converts the item's address and type first and returns false with the error code if
        /// either fails, leaving itemObj unchanged. Then sets Io to the Modbus area and copies
        /// every public property of the host item by name, replacing Address and Type with their
        /// converted forms. Null values are not copied, so the library item keeps what it had.
        /// </summary>
        private bool SetItemValues(DriverItem item, object itemObj, ref int error)
        {
            if (item == null || itemObj == null)
            {
                return false;
            }
            if (!ProcessRuntimeErrorForInvalidRW(item, out var deviceType, out var parsedAddress, out var driverType, ref error))
            {
                return false;
            }
            SetObjPropValue(itemObj, "Io", deviceType);
            PropertyInfo[] properties = item.GetType().GetProperties();
            for (int i = 0; i < properties.Length; i++)
            {
                PropertyInfo propertyInfo = properties[i];
                object value;
                // Names are matched ignoring case here, but SetObjPropValue then looks up the same
                // name on the library type exactly.
                switch (propertyInfo.Name.ToUpperInvariant())
                {
                    case "ADDRESS":
                        value = parsedAddress;
                        break;
                    case "TYPE":
                        value = driverType;
                        break;
                    default:
                        value = propertyInfo.GetValue(item);
                        break;
                }
                if (value != null)
                {
                    SetObjPropValue(itemObj, propertyInfo.Name, value);
                }
            }
            return true;
        }

        /// <summary>
        /// Normalizes the item's type, converts the address (which sets 102, or 103 for %MD type
        /// mismatches), then maps the type to the library's name, setting 103 when there is no
        /// mapping. Because the address is checked first, an item bad in both reports the address
        /// error.
        /// </summary>
        private bool ProcessRuntimeErrorForInvalidRW(DriverItem item, out string Io, out string address, out string driverType, ref int error)
        {
            Io = null;
            address = null;
            driverType = null;
            string type = ConvertDriverTypeToSVType(item?.Type);
            if (!ConvertAddressToModbus(item?.Address, type, out Io, out address, ref error))
            {
                return false;
            }
            driverType = ConvertTypeToDriverType(type);
            if (driverType == null)
            {
                error = 103;
                return false;
            }
            return true;
        }

        /// <summary>
        /// Null for null or blank input, otherwise the trimmed upper-case name; the later lookups
        /// compare against upper-case names only.
        /// </summary>
        private string ConvertDriverTypeToSVType(string type)
        {
            if (string.IsNullOrWhiteSpace(type))
            {
                return null;
            }
            return type.Trim().ToUpperInvariant();
        }

        /// <summary>
        /// Maps an upper-case type name to the library's data-type name, or null when unknown,
        /// which the caller reports as error 103. INT and WORD both become Word Signed, DINT and
        /// DWORD both become DWord Signed, and BOOL and EBOOL become bit.
        /// </summary>
        private string ConvertTypeToDriverType(string type)
        {
            if (type == null)
            {
                return null;
            }
            int length = type.Length;
            char c = '\0';
            switch (length)
            {
                case 3:
                    if (type == "INT")
                    {
                        return "Word Signed";
                    }
                    break;
                case 4:
                    c = type[0];
                    switch (c)
                    {
                        case 'B':
                            if (type == "BOOL")
                            {
                                return "bit";
                            }
                            break;
                        case 'U':
                            if (type == "UINT")
                            {
                                return "Word Unsigned";
                            }
                            break;
                        case 'D':
                            if (type == "DINT")
                            {
                                return "DWord Signed";
                            }
                            break;
                        case 'R':
                            if (type == "REAL")
                            {
                                return "Float";
                            }
                            break;
                        case 'W':
                            if (type == "WORD")
                            {
                                return "Word Signed";
                            }
                            break;
                    }
                    break;
                case 5:
                    c = type[0];
                    switch (c)
                    {
                        case 'D':
                            if (type == "DWORD")
                            {
                                return "DWord Signed";
                            }
                            break;
                        case 'E':
                            if (type == "EBOOL")
                            {
                                return "bit";
                            }
                            break;
                        case 'U':
                            if (type == "UDINT")
                            {
                                return "DWord Unsigned";
                            }
                            break;
                    }
                    break;
                case 6:
                    if (type == "STRING")
                    {
                        return "String";
                    }
                    break;
            }
            return null;
        }

        /// <summary>
        /// Returns the Modbus area in IoType and a one-based address in stringAddress. Input is
        /// trimmed and upper-cased, so %mw5 is accepted. Every failure sets error 102, except %MD
        /// type mismatches, which the double-word helper reports as 103.
        /// </summary>
        private bool ConvertAddressToModbus(string address, string type, out string IoType, out string stringAddress, ref int error)
        {
            IoType = null;
            stringAddress = null;
            if (string.IsNullOrWhiteSpace(address))
            {
                error = 102;
                return false;
            }
            string text = address.Trim().ToUpperInvariant();
            if (!text.StartsWith("%M"))
            {
                error = 102;
                return false;
            }
            // The checks for %MX and %MD must come before %MW and the fallback. Any other "%M..."
            // text is treated as a coil address with only "%M" stripped, e.g. "%M12" becomes
            // CoilStatus "13" (coil 12).
            if (text.StartsWith("%MX"))
            {
                IoType = "HoldingRegister";
                // The helper reports only success or failure, so the error code is set here.
                if (!ConvertBitAddressToModbus(text, out stringAddress))
                {
                    error = 102;
                    return false;
                }
                return true;
            }
            if (text.StartsWith("%MD"))
            {
                IoType = "HoldingRegister";
                return ConvertDoubleWordAddressToModbus(text, type, out stringAddress, ref error);
            }
            if (text.StartsWith("%MW"))
            {
                IoType = "HoldingRegister";
                // Example: %MW30.2 leaves 30.2, which fails int.TryParse below and gives error
                // 102; %MW addresses take no bit suffix.
                stringAddress = text.Substring(3);
            }
            else
            {
                IoType = "CoilStatus";
                stringAddress = text.Substring(2);
            }
            // %MW and %M numbers are zero-based and the Modbus library counts from 1: %MW30 is
            // passed on as "31", so it reads register 30.
            if (!int.TryParse(stringAddress, out var number))
            {
                error = 102;
                return false;
            }
            stringAddress = (number + 1).ToString();
            return true;
        }

        /// <summary>
        /// Converts %MD&lt;index&gt; or %MD&lt;index&gt;.&lt;bit&gt;; the caller guarantees the %MD
        /// prefix, which Substring(3) strips. A bit suffix is allowed only for BOOL and EBOOL and
        /// yields a register.bit address.
        /// </summary>
        private bool ConvertDoubleWordAddressToModbus(string address, string type, out string stringAddress, ref int error)
        {
            stringAddress = null;
            if (string.IsNullOrWhiteSpace(address))
            {
                error = 102;
                return false;
            }
            string text = address.Trim().ToUpperInvariant().Substring(3);
            if (string.IsNullOrWhiteSpace(text))
            {
                error = 102;
                return false;
            }
            // More than one dot, as in %MD1.2.3, is rejected with 102.
            string[] array = text.Split('.');
            if (array.Length == 0)
            {
                return false;
            }
            if (array.Length > 2)
            {
                error = 102;
                return false;
            }
            if (!int.TryParse(array[0], out var index) || index < 0)
            {
                error = 102;
                return false;
            }
            // Each %MD index covers two 16-bit registers, zero-based: %MD10 is register 20, passed
            // on one-based as "21". The 2L multiplier keeps the product in long, so large indexes
            // are caught by the 65535 check instead of wrapping.
            long register = index * 2L;
            if (register > 65535)
            {
                error = 102;
                return false;
            }
            // Without a bit part, only 32-bit types (DINT, UDINT, DWORD, REAL) may use %MD. A
            // mismatch reports error 103, not 102.
            if (array.Length != 2)
            {
                if (!IsDoubleWordType(type))
                {
                    error = 103;
                    return false;
                }
                // Example: %MD32767 gives register 65534, the largest that passes the check above,
                // sent as 65535.
                stringAddress = (register + 1).ToString();
                return true;
            }
            if (!IsBooleanType(type))
            {
                error = 103;
                return false;
            }
            if (!int.TryParse(array[1], out var bit) || bit < 0 || bit > 31)
            {
                error = 102;
                return false;
            }
            // Bits 0..31 span the two registers of the double word. Example: %MD10.20 gives
            // register 20 + 20/16 = 21 and bit 20%16 = 4, i.e. "22.4" one-based.
            long bitRegister = register + bit / 16;
            if (bitRegister > 65535)
            {
                error = 102;
                return false;
            }
            stringAddress = $"{bitRegister + 1}.{bit % 16}";
            return true;
        }

        /// <summary>
        /// Types allowed on a plain %MD address, compared against the normalized upper-case name.
        /// </summary>
        private bool IsDoubleWordType(string type)
        {
            return type == "DINT" || type == "UDINT" || type == "DWORD" || type == "REAL";
        }

        /// <summary>
        /// Types allowed on a %MD address with a bit suffix.
        /// </summary>
        private bool IsBooleanType(string type)
        {
            return type == "BOOL" || type == "EBOOL";
        }

        /// <summary>
        /// Converts %MX&lt;index&gt; or %MX&lt;index&gt;.&lt;bit&gt;, where index counts 8-bit
        /// units and bit is 0..15. Example: %MX5.3 gives bit number 5*8 + 3 = 43, register 43/16 =
        /// 2 and bit 43%16 = 11, returned one-based as 3.11. Without a suffix bit is 0, so %MX5
        /// gives 3.8.
        /// </summary>
        private bool ConvertBitAddressToModbus(string address, out string stringAddress)
        {
            stringAddress = null;
            if (string.IsNullOrWhiteSpace(address))
            {
                return false;
            }
            string text = address.Trim().ToUpperInvariant();
            if (!text.StartsWith("%MX"))
            {
                return false;
            }
            string indexText = text.Substring(3);
            if (string.IsNullOrWhiteSpace(indexText))
            {
                return false;
            }
            string[] array = indexText.Split('.');
            if (array.Length == 0 || array.Length > 2)
            {
                return false;
            }
            if (!int.TryParse(array[0], out var index) || index < 0)
            {
                return false;
            }
            int bit = 0;
            // Because bit may reach 15 while index steps by 8, two spellings can name the same
            // bit: %MX0.8 and %MX1.0 both give 1.8.
            if (array.Length == 2 && (!int.TryParse(array[1], out bit) || bit < 0 || bit > 15))
            {
                return false;
            }
            int bitNumber = index * 8 + bit;
            stringAddress = $"{bitNumber / 16 + 1}.{bitNumber % 16}";
            return true;
        }

        /// <summary>
        /// Sets a public property by exact name when the object's type has one; a null object or a
        /// missing property is ignored silently. A value of the wrong type makes
        /// PropertyInfo.SetValue throw.
        /// </summary>
        private void SetObjPropValue(object obj, string prop, object value)
        {
            if (obj == null)
            {
                return;
            }
            Type type = obj.GetType();
            if (type != null)
            {
                PropertyInfo property = type.GetProperty(prop);
                if (property != null)
                {
                    property.SetValue(obj, value);
                }
            }
        }
    }
}
