namespace DorvaRex;

/// <summary>
/// Configuration class with IP and Port
/// </summary>
public class Configuration
{
    /// <summary>
    /// Stays null until set.
    /// </summary>
    private string? _ip;
    /// <summary>
    /// No range check on set; the driver's out-of-range message gives 1 to 65535 as the valid
    /// ports.
    /// </summary>
    private int _port;
    private uint _deviceId;
    /// <summary>
    /// Signed, unlike DeviceId, so a negative value is accepted.
    /// </summary>
    private int _deviceinstance;

    /// <summary>
    /// gets or set the field ip
    /// </summary>
    public string? Ip
    {
        get { return _ip; }
        set { _ip = value; }
    }

    /// <summary>
    /// gets or set the field port
    /// </summary>
    public int Port
    {
        get { return _port; }
        set
        {
            _port = value;
        }
    }

    /// <summary>
    /// gets or set the field device id
    /// </summary>
    public uint DeviceId
    {
        get { return _deviceId; }
        set
        {
            _deviceId = value;
        }
    }

    /// <summary>
    /// gets or set the field device instance
    /// </summary>
    public int DeviceInstance
    {
        get { return _deviceinstance; }
        set { _deviceinstance = value; }
    }
}
