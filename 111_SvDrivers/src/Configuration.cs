/*
 * Holds connection settings as plain mutable properties, each backed by a private field with no
 * checks in its getter or setter. A new instance has null strings and zero ports until a caller
 * assigns them.
 */
namespace SvDrivers;

public class Configuration
{
    /// <summary>
    /// Each field is read and written only through its matching property, so any value, including
    /// null, empty text or a port outside 1 to 65535, is stored unchanged.
    /// </summary>
    private string Ip_Value;
    private int Port_Value;
    private string PrivPassword_Value;
    private string AuthPassword_Value;
    private int PortTrapReceiver_Value;
    private int PortTrapSender_Value;
    private string ReadCommunity_Value;
    private string WriteCommunity_Value;
    private string TrapCommunity_Value;

    public string Ip
    {
        get => Ip_Value;
        set => Ip_Value = value;
    }

    public int Port
    {
        get => Port_Value;
        set => Port_Value = value;
    }

    public string PrivPassword
    {
        get => PrivPassword_Value;
        set => PrivPassword_Value = value;
    }

    public string AuthPassword
    {
        get => AuthPassword_Value;
        set => AuthPassword_Value = value;
    }

    /// <summary>
    /// Receiver and sender ports are separate values and may be equal or differ; nothing here ties
    /// them to Port.
    /// </summary>
    public int PortTrapReceiver
    {
        get => PortTrapReceiver_Value;
        set => PortTrapReceiver_Value = value;
    }

    public int PortTrapSender
    {
        get => PortTrapSender_Value;
        set => PortTrapSender_Value = value;
    }

    public string ReadCommunity
    {
        get => ReadCommunity_Value;
        set => ReadCommunity_Value = value;
    }

    public string WriteCommunity
    {
        get => WriteCommunity_Value;
        set => WriteCommunity_Value = value;
    }

    public string TrapCommunity
    {
        get => TrapCommunity_Value;
        set => TrapCommunity_Value = value;
    }
}
