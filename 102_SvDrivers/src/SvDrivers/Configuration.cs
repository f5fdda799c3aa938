/*
 * Gathers the driver's settings as get/set properties, each backed by a private field with no
 * checks, so unset values stay at their type defaults: null strings, zero numbers and false. The
 * fields fall into IP, serial-line and timing and request-tuning groups, with DeviceInstance kept
 * beside DeviceId.
 */
using System;

namespace SvDrivers
{
    /// <summary>
    /// Holds the Configuration of the driver and its proprierties
    /// </summary>
    public class Configuration
    {
        #region Private Members
        private string _ip;
        private int _port;
        private uint _deviceId;
        private int _deviceInstance;
        private string _type;

        private string _serialPort;
        private int _baudRate;
        private short _SourceAddress;
        private byte _maxMaster;
        private byte _maxInfoFrames;
        private byte _MAC;
        

        private int _timeout;
        private int _retries;
        private ushort _network;
        private bool _multiProp;
        private int _maxProps;
        #endregion
        #region Proprierties
        /// <summary>
        /// Port takes any int here, including 0 or negatives; the range 1 to 65535 is not enforced
        /// by this class.
        /// </summary>
        public string Ip { get => _ip; set => _ip = value; }
        public int Port { get => _port; set => _port = value; }
        /// <summary>
        /// DeviceId is a uint like the device id BacNode takes, so it passes to that constructor
        /// without a cast, while DeviceInstance is a signed int.
        /// </summary>
        public uint DeviceId { get => _deviceId; set => _deviceId = value; }
        /// <summary>
        /// Not used anymore (left for compatibility)
        /// </summary>
        public int DeviceInstance { get => _deviceInstance; set => _deviceInstance = value; }
        public string Type { get => _type; set => _type = value; }
        public string SerialPort { get => _serialPort; set => _serialPort = value; }
        public int BaudRate { get => _baudRate; set => _baudRate = value; }
        public short SourceAddress { get => _SourceAddress; set => _SourceAddress = value; }
        public byte MaxMaster { get => _maxMaster; set => _maxMaster = value; }
        public byte MaxInfoFrames { get => _maxInfoFrames; set => _maxInfoFrames = value; }
        public byte MAC { get => _MAC; set => _MAC = value; }
        public int Timeout { get => _timeout; set => _timeout = value; }
        public int Retries { get => _retries; set => _retries = value; }
        /// <summary>
        /// Network is a ushort, so it holds 0 to 65535 and cannot be negative.
        /// </summary>
        public ushort Network { get => _network; set => _network = value; }
        public bool MultiProp { get => _multiProp; set => _multiProp = value; }
        /// <summary>
        /// Max Properties that can be read with the MultiProperty Read.
        /// </summary>
        public int MaxProps { get => _maxProps; set => _maxProps = value; }
        #endregion
    }
}
