// Stand-in for the BACnet library (namespace System.IO.BACnet; the daily schedule in BACnet.Base): only the
// members the BACnet drivers (007, 102) call. No BACnet/IP or MS/TP frames: the network is in memory. Each
// device is kept per address (IP host, or MS/TP network and MAC) with its objects and their property values,
// so a second BacnetClient talking to the same address sees what the first one wrote. A property never written
// answers with an error (the request returns false), with one exception: a device object reports
// SYSTEM_STATUS operational (0), since an in-memory device that answers at all is running.
// Who-Is is answered with I-Am by every device the network knows (a device is known once a request reached it).
// Property identifiers and object types carry their numbers from the BACnet standard.
// Unreachable rule: an IP address that is not a loopback address (127.0.0.0/8, ::1 or "localhost"), or an
// MS/TP client whose serial port name is empty, gets no answer: requests return false after the retries.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Net;

namespace System.IO.BACnet
{
    public enum BacnetPropertyIds : uint
    {
        PROP_ACKED_TRANSITIONS = 0,
        PROP_ACK_REQUIRED = 1,
        PROP_ACTION = 2,
        PROP_ACTION_TEXT = 3,
        PROP_ACTIVE_TEXT = 4,
        PROP_ALARM_VALUE = 6,
        PROP_ALARM_VALUES = 7,
        PROP_ALL_WRITES_SUCCESSFUL = 9,
        PROP_APDU_SEGMENT_TIMEOUT = 10,
        PROP_APDU_TIMEOUT = 11,
        PROP_APPLICATION_SOFTWARE_VERSION = 12,
        PROP_ARCHIVE = 13,
        PROP_BIAS = 14,
        PROP_CHANGE_OF_STATE_COUNT = 15,
        PROP_CHANGE_OF_STATE_TIME = 16,
        PROP_NOTIFICATION_CLASS = 17,
        PROP_CONTROLLED_VARIABLE_REFERENCE = 19,
        PROP_CONTROLLED_VARIABLE_UNITS = 20,
        PROP_CONTROLLED_VARIABLE_VALUE = 21,
        PROP_COV_INCREMENT = 22,
        PROP_DATE_LIST = 23,
        PROP_DAYLIGHT_SAVINGS_STATUS = 24,
        PROP_DEADBAND = 25,
        PROP_DERIVATIVE_CONSTANT = 26,
        PROP_DERIVATIVE_CONSTANT_UNITS = 27,
        PROP_DESCRIPTION = 28,
        PROP_DESCRIPTION_OF_HALT = 29,
        PROP_DEVICE_ADDRESS_BINDING = 30,
        PROP_DEVICE_TYPE = 31,
        PROP_EFFECTIVE_PERIOD = 32,
        PROP_ELAPSED_ACTIVE_TIME = 33,
        PROP_ERROR_LIMIT = 34,
        PROP_EVENT_ENABLE = 35,
        PROP_EVENT_STATE = 36,
        PROP_EVENT_TYPE = 37,
        PROP_EXCEPTION_SCHEDULE = 38,
        PROP_FAULT_VALUES = 39,
        PROP_FEEDBACK_VALUE = 40,
        PROP_FILE_ACCESS_METHOD = 41,
        PROP_FILE_SIZE = 42,
        PROP_FILE_TYPE = 43,
        PROP_FIRMWARE_REVISION = 44,
        PROP_HIGH_LIMIT = 45,
        PROP_INACTIVE_TEXT = 46,
        PROP_IN_PROCESS = 47,
        PROP_INSTANCE_OF = 48,
        PROP_INTEGRAL_CONSTANT = 49,
        PROP_INTEGRAL_CONSTANT_UNITS = 50,
        PROP_LIMIT_ENABLE = 52,
        PROP_LIST_OF_GROUP_MEMBERS = 53,
        PROP_LIST_OF_OBJECT_PROPERTY_REFERENCES = 54,
        PROP_LOCAL_DATE = 56,
        PROP_LOCAL_TIME = 57,
        PROP_LOCATION = 58,
        PROP_LOW_LIMIT = 59,
        PROP_MANIPULATED_VARIABLE_REFERENCE = 60,
        PROP_MAXIMUM_OUTPUT = 61,
        PROP_MAX_APDU_LENGTH_ACCEPTED = 62,
        PROP_MAX_PRES_VALUE = 65,
        PROP_MINIMUM_OFF_TIME = 66,
        PROP_MINIMUM_ON_TIME = 67,
        PROP_MINIMUM_OUTPUT = 68,
        PROP_MIN_PRES_VALUE = 69,
        PROP_MODEL_NAME = 70,
        PROP_MODIFICATION_DATE = 71,
        PROP_NOTIFY_TYPE = 72,
        PROP_NUMBER_OF_APDU_RETRIES = 73,
        PROP_NUMBER_OF_STATES = 74,
        PROP_OBJECT_IDENTIFIER = 75,
        PROP_OBJECT_LIST = 76,
        PROP_OBJECT_NAME = 77,
        PROP_OBJECT_PROPERTY_REFERENCE = 78,
        PROP_OBJECT_TYPE = 79,
        PROP_OUT_OF_SERVICE = 81,
        PROP_OUTPUT_UNITS = 82,
        PROP_EVENT_PARAMETERS = 83,
        PROP_POLARITY = 84,
        PROP_PRESENT_VALUE = 85,
        PROP_PRIORITY = 86,
        PROP_PRIORITY_ARRAY = 87,
        PROP_PRIORITY_FOR_WRITING = 88,
        PROP_PROGRAM_CHANGE = 90,
        PROP_PROGRAM_LOCATION = 91,
        PROP_PROGRAM_STATE = 92,
        PROP_PROPORTIONAL_CONSTANT = 93,
        PROP_PROPORTIONAL_CONSTANT_UNITS = 94,
        PROP_PROTOCOL_OBJECT_TYPES_SUPPORTED = 96,
        PROP_PROTOCOL_SERVICES_SUPPORTED = 97,
        PROP_PROTOCOL_VERSION = 98,
        PROP_READ_ONLY = 99,
        PROP_REASON_FOR_HALT = 100,
        PROP_RECIPIENT_LIST = 102,
        PROP_RELIABILITY = 103,
        PROP_RELINQUISH_DEFAULT = 104,
        PROP_RESOLUTION = 106,
        PROP_SEGMENTATION_SUPPORTED = 107,
        PROP_SETPOINT = 108,
        PROP_SETPOINT_REFERENCE = 109,
        PROP_STATE_TEXT = 110,
        PROP_STATUS_FLAGS = 111,
        PROP_SYSTEM_STATUS = 112,
        PROP_TIME_DELAY = 113,
        PROP_TIME_OF_ACTIVE_TIME_RESET = 114,
        PROP_TIME_OF_STATE_COUNT_RESET = 115,
        PROP_TIME_SYNCHRONIZATION_RECIPIENTS = 116,
        PROP_UNITS = 117,
        PROP_UPDATE_INTERVAL = 118,
        PROP_UTC_OFFSET = 119,
        PROP_VENDOR_IDENTIFIER = 120,
        PROP_VENDOR_NAME = 121,
        PROP_WEEKLY_SCHEDULE = 123,
        PROP_ATTEMPTED_SAMPLES = 124,
        PROP_AVERAGE_VALUE = 125,
        PROP_BUFFER_SIZE = 126,
        PROP_CLIENT_COV_INCREMENT = 127,
        PROP_COV_RESUBSCRIPTION_INTERVAL = 128,
        PROP_CURRENT_NOTIFY_TIME = 129,
        PROP_EVENT_TIME_STAMPS = 130,
        PROP_LOG_DEVICE_OBJECT_PROPERTY = 132,
        PROP_ENABLE = 133,
        PROP_LOG_INTERVAL = 134,
        PROP_MAXIMUM_VALUE = 135,
        PROP_MINIMUM_VALUE = 136,
        PROP_NOTIFICATION_THRESHOLD = 137,
        PROP_PROTOCOL_REVISION = 139,
        PROP_RECORDS_SINCE_NOTIFICATION = 140,
        PROP_RECORD_COUNT = 141,
        PROP_START_TIME = 142,
        PROP_STOP_TIME = 143,
        PROP_STOP_WHEN_FULL = 144,
        PROP_TOTAL_RECORD_COUNT = 145,
        PROP_VALID_SAMPLES = 146,
        PROP_WINDOW_INTERVAL = 147,
        PROP_WINDOW_SAMPLES = 148,
        PROP_MAXIMUM_VALUE_TIMESTAMP = 149,
        PROP_MINIMUM_VALUE_TIMESTAMP = 150,
        PROP_VARIANCE_VALUE = 151,
        PROP_ACTIVE_COV_SUBSCRIPTIONS = 152,
        PROP_BACKUP_FAILURE_TIMEOUT = 153,
        PROP_CONFIGURATION_FILES = 154,
        PROP_DATABASE_REVISION = 155,
        PROP_DIRECT_READING = 156,
        PROP_LAST_RESTORE_TIME = 157,
        PROP_MAINTENANCE_REQUIRED = 158,
        PROP_MEMBER_OF = 159,
        PROP_MODE = 160,
        PROP_OPERATION_EXPECTED = 161,
        PROP_SETTING = 162,
        PROP_SILENCED = 163,
        PROP_TRACKING_VALUE = 164,
        PROP_ZONE_MEMBERS = 165,
        PROP_LIFE_SAFETY_ALARM_VALUES = 166,
        PROP_MAX_SEGMENTS_ACCEPTED = 167,
        PROP_PROFILE_NAME = 168,
        PROP_LAST_NOTIFY_RECORD = 173,
        PROP_SCHEDULE_DEFAULT = 174,
        PROP_ACCEPTED_MODES = 175,
        PROP_ADJUST_VALUE = 176,
        PROP_COUNT = 177,
        PROP_COUNT_BEFORE_CHANGE = 178,
        PROP_COUNT_CHANGE_TIME = 179,
        PROP_INPUT_REFERENCE = 181,
        PROP_LIMIT_MONITORING_INTERVAL = 182,
        PROP_PRESCALE = 185,
        PROP_PULSE_RATE = 186,
        PROP_SCALE = 187,
        PROP_SCALE_FACTOR = 188,
        PROP_UPDATE_TIME = 189,
        PROP_VALUE_BEFORE_CHANGE = 190,
        PROP_VALUE_SET = 191,
        PROP_VALUE_CHANGE_TIME = 192,
        PROP_ALIGN_INTERVALS = 193,
        PROP_INTERVAL_OFFSET = 195,
        PROP_LAST_RESTART_REASON = 196,
        PROP_LOGGING_TYPE = 197,
        PROP_RESTART_NOTIFICATION_RECIPIENTS = 202,
        PROP_TIME_OF_DEVICE_RESTART = 203,
        PROP_TIME_SYNCHRONIZATION_INTERVAL = 204,
        PROP_TRIGGER = 205,
        PROP_UTC_TIME_SYNCHRONIZATION_RECIPIENTS = 206,
        PROP_STRUCTURED_OBJECT_LIST = 209,
        PROP_EVENT_MESSAGE_TEXTS = 351,
        PROP_EVENT_MESSAGE_TEXTS_CONFIG = 352,
        PROP_EVENT_DETECTION_ENABLE = 353,
        PROP_TIME_DELAY_NORMAL = 356,
        PROP_FAULT_PARAMETERS = 358,
        PROP_FAULT_TYPE = 359,
        PROP_CURRENT_COMMAND_PRIORITY = 431,    }

    public enum BacnetObjectTypes : uint
    {
        OBJECT_ANALOG_INPUT = 0,
        OBJECT_ANALOG_OUTPUT = 1,
        OBJECT_ANALOG_VALUE = 2,
        OBJECT_BINARY_INPUT = 3,
        OBJECT_BINARY_OUTPUT = 4,
        OBJECT_BINARY_VALUE = 5,
        OBJECT_CALENDAR = 6,
        OBJECT_COMMAND = 7,
        OBJECT_DEVICE = 8,
        OBJECT_EVENT_ENROLLMENT = 9,
        OBJECT_FILE = 10,
        OBJECT_GROUP = 11,
        OBJECT_LOOP = 12,
        OBJECT_MULTI_STATE_INPUT = 13,
        OBJECT_MULTI_STATE_OUTPUT = 14,
        OBJECT_NOTIFICATION_CLASS = 15,
        OBJECT_PROGRAM = 16,
        OBJECT_SCHEDULE = 17,
        OBJECT_AVERAGING = 18,
        OBJECT_MULTI_STATE_VALUE = 19,
        OBJECT_TRENDLOG = 20,
        OBJECT_LIFE_SAFETY_POINT = 21,
        OBJECT_LIFE_SAFETY_ZONE = 22,
        OBJECT_ACCUMULATOR = 23,
        OBJECT_PULSE_CONVERTER = 24
    }

    /// <summary>Application tags 0..12 as in the standard; the three constructed kinds follow them.</summary>
    public enum BacnetApplicationTags
    {
        BACNET_APPLICATION_TAG_NULL = 0,
        BACNET_APPLICATION_TAG_UNSIGNED_INT = 2,
        BACNET_APPLICATION_TAG_CHARACTER_STRING = 7,
        BACNET_APPLICATION_TAG_ENUMERATED = 9,
        BACNET_APPLICATION_TAG_DATE = 10,
        BACNET_APPLICATION_TAG_TIME = 11,
        BACNET_APPLICATION_TAG_CONTEXT_SPECIFIC_DECODED = 20,
        BACNET_APPLICATION_TAG_CONTEXT_SPECIFIC_ENCODED = 21,
        BACNET_APPLICATION_TAG_WEEKLY_SCHEDULE = 22
    }

    public enum BacnetAddressTypes
    {
        IP,
        MSTP
    }

    public enum BacnetSegmentations
    {
        SEGMENTATION_NONE = 3
    }

    public enum BacnetTimestampTags
    {
        TIME_STAMP_TIME = 0
    }

    public struct BacnetObjectId
    {
        public BacnetObjectId(BacnetObjectTypes type, uint instance)
        {
            this.type = type;
            this.instance = instance;
        }

        public BacnetObjectTypes type;
        public uint instance;

        public BacnetObjectTypes Type => type;

        public override string ToString() => type + ":" + instance;
    }

    /// <summary>A value with its application tag; constructed values hold a BacnetValue[] or an encoded byte[].</summary>
    public struct BacnetValue
    {
        public BacnetValue(BacnetApplicationTags tag, object value)
        {
            Tag = tag;
            Value = value;
        }

        /// <summary>Takes the tag from the value's type.</summary>
        public BacnetValue(object value)
        {
            Value = value;
            switch (value)
            {
                case null: Tag = BacnetApplicationTags.BACNET_APPLICATION_TAG_NULL; break;
                case string _: Tag = BacnetApplicationTags.BACNET_APPLICATION_TAG_CHARACTER_STRING; break;
                case uint _: Tag = BacnetApplicationTags.BACNET_APPLICATION_TAG_UNSIGNED_INT; break;
                case Enum _: Tag = BacnetApplicationTags.BACNET_APPLICATION_TAG_ENUMERATED; break;
                case DateTime _: Tag = BacnetApplicationTags.BACNET_APPLICATION_TAG_DATE; break;
                case BacnetValue[] _: Tag = BacnetApplicationTags.BACNET_APPLICATION_TAG_CONTEXT_SPECIFIC_DECODED; break;
                case byte[] _: Tag = BacnetApplicationTags.BACNET_APPLICATION_TAG_CONTEXT_SPECIFIC_ENCODED; break;
                default: Tag = BacnetApplicationTags.BACNET_APPLICATION_TAG_CONTEXT_SPECIFIC_DECODED; break;
            }
        }

        public BacnetApplicationTags Tag;
        public object Value;

        public override string ToString() => Value?.ToString() ?? "";
    }

    /// <summary>A bit string written and read as text of '0' and '1', first bit first.</summary>
    public struct BacnetBitString
    {
        private bool[] bits;

        public static BacnetBitString Parse(string text)
        {
            var bits = new List<bool>();
            foreach (char c in text ?? "")
            {
                if (c == '0' || c == '1')
                {
                    bits.Add(c == '1');
                }
                else if (!char.IsWhiteSpace(c) && c != ',' && c != ';' && c != '{' && c != '}')
                {
                    throw new FormatException($"'{text}' is not a bit string of 0 and 1.");
                }
            }
            return new BacnetBitString { bits = bits.ToArray() };
        }

        public byte Length => (byte)(bits?.Length ?? 0);

        public bool GetBit(byte index) => bits != null && index < bits.Length && bits[index];

        public override string ToString() => new string((bits ?? new bool[0]).Select(b => b ? '1' : '0').ToArray());
    }

    /// <summary>A device/object/property reference, written and read as "object-type:instance,property[,array-index[,device-instance]]".</summary>
    public struct BacnetDeviceObjectPropertyReference
    {
        public BacnetObjectId ObjectId;
        public BacnetPropertyIds PropertyId;
        public uint ArrayIndex;
        public BacnetObjectId DeviceId;

        public static BacnetDeviceObjectPropertyReference Parse(string text)
        {
            string[] parts = (text ?? "").Split(',').Select(p => p.Trim()).ToArray();
            if (parts.Length < 2)
            {
                throw new FormatException($"'{text}' is not an object property reference.");
            }
            return new BacnetDeviceObjectPropertyReference
            {
                ObjectId = ParseObjectId(parts[0]),
                PropertyId = (BacnetPropertyIds)ParseEnum<BacnetPropertyIds>(parts[1]),
                ArrayIndex = parts.Length > 2 ? uint.Parse(parts[2], CultureInfo.InvariantCulture) : uint.MaxValue,
                DeviceId = new BacnetObjectId(BacnetObjectTypes.OBJECT_DEVICE, parts.Length > 3 ? uint.Parse(parts[3], CultureInfo.InvariantCulture) : 0x3FFFFF)
            };
        }

        private static BacnetObjectId ParseObjectId(string text)
        {
            string[] parts = text.Split(':');
            if (parts.Length != 2)
            {
                throw new FormatException($"'{text}' is not an object identifier.");
            }
            return new BacnetObjectId((BacnetObjectTypes)ParseEnum<BacnetObjectTypes>(parts[0]), uint.Parse(parts[1], CultureInfo.InvariantCulture));
        }

        private static uint ParseEnum<T>(string text) where T : struct, Enum
        {
            if (uint.TryParse(text, NumberStyles.Integer, CultureInfo.InvariantCulture, out uint number))
            {
                return number;
            }
            return Convert.ToUInt32(Enum.Parse<T>(text.Trim(), true));
        }

        public override string ToString() => $"{ObjectId.type}:{ObjectId.instance},{PropertyId},{ArrayIndex},{DeviceId.instance}";
    }

    public struct BacnetDate
    {
        public BacnetDate(byte year, byte month, byte day, byte wday)
        {
            this.year = year;
            this.month = month;
            this.day = day;
            this.wday = wday;
        }

        /// <summary>Years since 1900, as BACnet carries them; 255 means any.</summary>
        public byte year;
        public byte month;
        public byte day;
        public byte wday;
    }

    public struct BacnetGenericTime
    {
        public BacnetGenericTime(DateTime time, BacnetTimestampTags tag, ushort sequence)
        {
            Time = time;
            Tag = tag;
            Sequence = sequence;
        }

        public DateTime Time;
        public BacnetTimestampTags Tag;
        public ushort Sequence;
    }

    public struct BacnetTimeValue
    {
        public BacnetTimeValue(BacnetGenericTime time, BacnetValue value)
        {
            Time = time;
            Value = value;
        }

        public BacnetGenericTime Time;
        public BacnetValue Value;
    }

    /// <summary>One calendar entry list (dates, date ranges or week-n-days, as the caller puts them).</summary>
    public class BACnetCalendarEntry
    {
        public List<object> Entries;
    }

    public struct BacnetPropertyReference
    {
        public BacnetPropertyReference(uint propertyIdentifier, uint propertyArrayIndex)
        {
            this.propertyIdentifier = propertyIdentifier;
            this.propertyArrayIndex = propertyArrayIndex;
        }

        public uint propertyIdentifier;
        public uint propertyArrayIndex;
    }

    public struct BacnetReadAccessSpecification
    {
        public BacnetObjectId objectIdentifier;
        public IList<BacnetPropertyReference> propertyReferences;
    }

    public struct BacnetPropertyValue
    {
        public BacnetPropertyReference property;
        public IList<BacnetValue> value;
    }

    public struct BacnetReadAccessResult
    {
        public BacnetObjectId objectIdentifier;
        public IList<BacnetPropertyValue> values;
    }

    public class BacnetAddress
    {
        public BacnetAddress(BacnetAddressTypes type, string address, ushort network)
        {
            this.type = type;
            net = network;
            adr = IPAddress.TryParse((address ?? "").Split(':')[0], out IPAddress ip) ? ip.GetAddressBytes() : new byte[0];
            Host = (address ?? "").Trim();
        }

        public BacnetAddress(BacnetAddressTypes type, ushort network, byte[] address)
        {
            this.type = type;
            net = network;
            adr = address ?? new byte[0];
            Host = string.Join(".", adr);
        }

        public BacnetAddressTypes type;
        public ushort net;
        public byte[] adr;
        internal string Host { get; }

        internal string Key => type == BacnetAddressTypes.IP ? "ip:" + (string.Equals(HostWithoutPort(), "localhost", StringComparison.OrdinalIgnoreCase) ? "127.0.0.1" : HostWithoutPort()) : $"mstp:{net}:{Host}";

        private string HostWithoutPort()
        {
            int colon = Host.LastIndexOf(':');
            return colon > 0 && Host.IndexOf(':') == colon ? Host.Substring(0, colon) : Host;
        }

        internal bool IsLoopback()
        {
            string host = HostWithoutPort();
            return string.Equals(host, "localhost", StringComparison.OrdinalIgnoreCase)
                || (IPAddress.TryParse(host.Trim('[', ']'), out IPAddress ip) && IPAddress.IsLoopback(ip));
        }

        public override string ToString() => type == BacnetAddressTypes.IP ? Host : $"{net}:{Host}";
    }

    public class BacnetIpUdpProtocolTransport
    {
        /// <summary>
        /// Only the port is kept, and it picks the in-memory network; unlike the library's
        /// transport, which opens a UDP socket bound to localEndpointIp, this stub ignores
        /// useExclusivePort, dontFragment, maxPayload and localEndpointIp and opens no socket.
        /// </summary>
        public BacnetIpUdpProtocolTransport(int port, bool useExclusivePort, bool dontFragment, int maxPayload, string localEndpointIp)
        {
            Port = port;
        }

        internal int Port { get; }
    }

    /// <summary>The serial line (or named pipe) under an MS/TP transport.</summary>
    public class BacnetPipeTransport
    {
        public BacnetPipeTransport(string name, bool isServer)
        {
            Name = name;
        }

        internal string Name { get; }
    }

    public class BacnetMstpProtocolTransport
    {
        /// <summary>
        /// Only the pipe name is kept; sourceAddress, maxMaster and maxInfoFrames are ignored here,
        /// while the library's MS/TP transport uses them for its station address and token passing
        /// on the line.
        /// </summary>
        public BacnetMstpProtocolTransport(BacnetPipeTransport pipe, short sourceAddress, byte maxMaster, byte maxInfoFrames)
        {
            PortName = pipe?.Name;
        }

        /// <summary>
        /// The baud rate, station address and frame limits are ignored as well, and no serial port
        /// is opened; only the port name decides whether this client can reach devices.
        /// </summary>
        public BacnetMstpProtocolTransport(string portName, int baudRate, short sourceAddress, byte maxMaster, byte maxInfoFrames)
        {
            PortName = portName;
        }

        internal string PortName { get; }
    }

    public class BacnetClient : IDisposable
    {
        public delegate void IamHandler(BacnetClient sender, BacnetAddress adr, uint deviceId, uint maxAPDU, BacnetSegmentations segmentation, ushort vendorId);
        public delegate void WhoIsHandler(BacnetClient sender, BacnetAddress adr, int lowLimit, int highLimit);

        public event IamHandler OnIam;
        public event WhoIsHandler OnWhoIs;

        private static readonly ConcurrentDictionary<BacnetClient, string> startedClients = new ConcurrentDictionary<BacnetClient, string>();
        private readonly string network;
        private readonly bool reachableTransport;
        private bool started;

        /// <summary>
        /// timeout and retries are ignored, so a request never waits: it answers or fails at once.
        /// The library uses them to wait for and repeat confirmed requests.
        /// </summary>
        public BacnetClient(BacnetIpUdpProtocolTransport transport, int timeout, int retries)
        {
            network = "udp:" + transport.Port;
            reachableTransport = transport.Port > 0;
        }

        public BacnetClient(BacnetMstpProtocolTransport transport, int timeout, int retries)
        {
            network = "mstp";
            reachableTransport = !string.IsNullOrWhiteSpace(transport.PortName);
        }

        /// <summary>Priority (1..16) given to written values; 0 writes without a priority.</summary>
        public uint WritePriority { get; set; }

        public void Start()
        {
            started = true;
            startedClients[this] = network;
        }

        /// <summary>
        /// Dispose only takes the client off the network here; there is no transport to close.
        /// </summary>
        public void Dispose()
        {
            started = false;
            startedClients.TryRemove(this, out _);
        }

        /// <summary>The other started clients on this network see the Who-Is; every device known on it answers with I-Am.</summary>
        public void WhoIs()
        {
            if (!started || !reachableTransport)
            {
                return;
            }
            var requester = new BacnetAddress(BacnetAddressTypes.IP, "127.0.0.1", 0);
            foreach (var pair in startedClients.Where(p => p.Value == network && p.Key != this).ToList())
            {
                pair.Key.OnWhoIs?.Invoke(pair.Key, requester, -1, -1);
            }
            foreach (Device device in Device.On(network))
            {
                foreach (uint instance in device.DeviceInstances())
                {
                    // I-Am answers are raised on the calling thread before WhoIs returns, each
                    // with max APDU 1476, no segmentation and vendor 0. In the library they arrive
                    // later on the transport's receive thread, as devices reply.
                    OnIam?.Invoke(this, device.Address, instance, 1476, BacnetSegmentations.SEGMENTATION_NONE, 0);
                }
            }
        }

        public bool ReadPropertyRequest(BacnetAddress address, BacnetObjectId objectId, BacnetPropertyIds propertyId, out IList<BacnetValue> values)
        {
            values = null;
            Device device = Reach(address);
            if (device == null)
            {
                return false;
            }
            values = device.Read(objectId, (uint)propertyId);
            return values != null;
        }

        public bool WritePropertyRequest(BacnetAddress address, BacnetObjectId objectId, BacnetPropertyIds propertyId, IEnumerable<BacnetValue> values)
        {
            Device device = Reach(address);
            if (device == null)
            {
                return false;
            }
            // Any reached address takes the write, even for an object or property no one created,
            // and the request always succeeds. A BACnet device answers an unknown object or
            // property with an error.
            device.Write(objectId, (uint)propertyId, values, WritePriority);
            return true;
        }

        public bool ReadPropertyMultipleRequest(BacnetAddress address, IList<BacnetReadAccessSpecification> properties, out IList<BacnetReadAccessResult> values)
        {
            values = null;
            Device device = Reach(address);
            if (device == null)
            {
                return false;
            }
            var results = new List<BacnetReadAccessResult>();
            foreach (BacnetReadAccessSpecification spec in properties)
            {
                var propertyValues = new List<BacnetPropertyValue>();
                foreach (BacnetPropertyReference reference in spec.propertyReferences ?? new BacnetPropertyReference[0])
                {
                    IList<BacnetValue> read = device.Read(spec.objectIdentifier, reference.propertyIdentifier);
                    // A single unwritten property makes the whole request fail and drops the
                    // results already gathered. In BACnet a ReadPropertyMultiple answer carries an
                    // error for that property alone.
                    if (read == null)
                    {
                        return false;
                    }
                    propertyValues.Add(new BacnetPropertyValue { property = reference, value = read });
                }
                results.Add(new BacnetReadAccessResult { objectIdentifier = spec.objectIdentifier, values = propertyValues });
            }
            values = results;
            return true;
        }

        /// <summary>Sets the device's LOCAL_DATE and LOCAL_TIME on every device object it holds.</summary>
        public void SynchronizeTime(BacnetAddress address, DateTime dateTime)
        {
            Device device = Reach(address);
            device?.SynchronizeTime(dateTime);
        }

        private Device Reach(BacnetAddress address)
        {
            if (!started || !reachableTransport || address == null)
            {
                return null;
            }
            if (address.type == BacnetAddressTypes.IP && !address.IsLoopback())
            {
                return null;
            }
            return Device.For(network, address);
        }
    }

    /// <summary>One device of the in-memory network: (object, property) to the values last written.</summary>
    internal sealed class Device
    {
        private static readonly ConcurrentDictionary<string, Device> devices = new ConcurrentDictionary<string, Device>();
        private readonly Dictionary<(BacnetObjectTypes, uint, uint), IList<BacnetValue>> values = new Dictionary<(BacnetObjectTypes, uint, uint), IList<BacnetValue>>();
        private readonly HashSet<uint> deviceInstances = new HashSet<uint>();
        private readonly string network;

        private Device(string network, BacnetAddress address)
        {
            this.network = network;
            Address = address;
        }

        internal BacnetAddress Address { get; }

        internal static Device For(string network, BacnetAddress address)
        {
            return devices.GetOrAdd(network + "|" + address.Key, _ => new Device(network, address));
        }

        internal static IEnumerable<Device> On(string network) => devices.Values.Where(d => d.network == network).ToList();

        internal IEnumerable<uint> DeviceInstances()
        {
            lock (values)
            {
                return deviceInstances.ToList();
            }
        }

        internal IList<BacnetValue> Read(BacnetObjectId objectId, uint property)
        {
            lock (values)
            {
                Note(objectId);
                if (values.TryGetValue((objectId.type, objectId.instance, property), out IList<BacnetValue> stored))
                {
                    return stored.ToList();
                }
                if (objectId.type == BacnetObjectTypes.OBJECT_DEVICE && property == (uint)BacnetPropertyIds.PROP_SYSTEM_STATUS)
                {
                    return new List<BacnetValue> { new BacnetValue(BacnetApplicationTags.BACNET_APPLICATION_TAG_ENUMERATED, 0u) };
                }
                return null;
            }
        }

        internal void Write(BacnetObjectId objectId, uint property, IEnumerable<BacnetValue> written, uint priority)
        {
            lock (values)
            {
                Note(objectId);
                // The priority is not stored: the last write replaces the value, whatever its
                // priority. A BACnet commandable property keeps one value for each priority
                // instead.
                values[(objectId.type, objectId.instance, property)] = (written ?? Enumerable.Empty<BacnetValue>()).ToList();
            }
        }

        internal void SynchronizeTime(DateTime dateTime)
        {
            lock (values)
            {
                // Only device instances already noted by a read or a write are set, so a device
                // whose device object was never touched gets no LOCAL_DATE or LOCAL_TIME.
                foreach (uint instance in deviceInstances)
                {
                    values[(BacnetObjectTypes.OBJECT_DEVICE, instance, (uint)BacnetPropertyIds.PROP_LOCAL_DATE)] =
                        new List<BacnetValue> { new BacnetValue(BacnetApplicationTags.BACNET_APPLICATION_TAG_DATE, dateTime.Date) };
                    values[(BacnetObjectTypes.OBJECT_DEVICE, instance, (uint)BacnetPropertyIds.PROP_LOCAL_TIME)] =
                        new List<BacnetValue> { new BacnetValue(BacnetApplicationTags.BACNET_APPLICATION_TAG_TIME, dateTime) };
                }
            }
        }

        private void Note(BacnetObjectId objectId)
        {
            if (objectId.type == BacnetObjectTypes.OBJECT_DEVICE)
            {
                deviceInstances.Add(objectId.instance);
            }
        }
    }
}

namespace System.IO.BACnet.Storage
{
    /// <summary>Turns the text of a value into the value an application tag carries.</summary>
    public static class Property
    {
        public static BacnetValue DeserializeValue(string value, BacnetApplicationTags type)
        {
            switch (type)
            {
                case BacnetApplicationTags.BACNET_APPLICATION_TAG_NULL:
                    return new BacnetValue(type, null);
                case BacnetApplicationTags.BACNET_APPLICATION_TAG_UNSIGNED_INT:
                case BacnetApplicationTags.BACNET_APPLICATION_TAG_ENUMERATED:
                    return new BacnetValue(type, uint.Parse(value, CultureInfo.InvariantCulture));
                case BacnetApplicationTags.BACNET_APPLICATION_TAG_DATE:
                case BacnetApplicationTags.BACNET_APPLICATION_TAG_TIME:
                    return new BacnetValue(type, DateTime.Parse(value, CultureInfo.InvariantCulture));
                default:
                    return new BacnetValue(type, value);
            }
        }
    }
}

namespace BACnet.Base
{
    public struct BacnetDailySchedule
    {
        public List<System.IO.BACnet.BacnetTimeValue> DaySchedule;
    }
}
