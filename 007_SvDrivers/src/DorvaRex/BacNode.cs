/*
 * Holds one BACnet device address with its device id, and answers lookups by id and an optional IP
 * by returning the stored address on a match and null otherwise.
 */
using System.IO.BACnet;

namespace DorvaRex;

public class BacNode
{
    BacnetAddress _node;
    uint _deviceId;
    string _set;

    public BacNode(BacnetAddress adr, uint device_id)
    {
        _node = adr;
        _set = $"{adr.ToString()}-{device_id}";
        _deviceId = device_id;
    }

    public BacnetAddress? getAdd(string ip, uint device_id)
    {
        if (device_id != _deviceId)
        {
            return null;
        }

        if (string.IsNullOrEmpty(ip))
        {
            return _node;
        }

        // The ip must equal the address part of the key, with or without its port.
        string addText = _set.Substring(0, _set.LastIndexOf('-'));
        if (addText == ip || addText.StartsWith(ip + ":", System.StringComparison.Ordinal))
        {
            return _node;
        }
        return null;
    }
}
