using System.IO.BACnet;

namespace SvDrivers
{
    /// <summary>
    /// Holds an address and a device Id for the BacNetAddress type
    /// </summary>
    public class BacNode
    {

        #region Private Members
        private BacnetAddress _address;
        private uint _device_id;
        private string _addDevKey;
        #endregion

        #region Constructors
        public BacNode(BacnetAddress adr, uint device_id)
        {
            _address = adr;
            _device_id = device_id;
            // The key is computed once here, so it keeps the address text as it was at
            // construction.
            _addDevKey = adr.ToString() + "-" + device_id.ToString();
        }
        #endregion

        #region Methods
        /// <summary>
        /// Returns an address.
        /// </summary>
        /// <param name="ip"></param>
        /// <param name="device_id"></param>
        /// <returns></returns>
        public BacnetAddress getAdd(string ip, uint device_id)
        {
            // With no ip the match is by device id alone; with an ip the id argument is ignored.
            if (string.IsNullOrEmpty(ip))
            {
                if (device_id == _device_id)
                {
                    return _address;
                }
                else
                {
                    return null;
                }
            }
            else
            {
                // The ip must equal the address part of the key, with or without its port.
                string addText = _addDevKey.Substring(0, _addDevKey.LastIndexOf('-'));
                if (addText == ip || addText.StartsWith(ip + ":", System.StringComparison.Ordinal))
                {
                    return _address;
                }
                else
                {
                    return null;
                }
            }
        }
        #endregion
    }
}
