namespace SvDrivers
{
    /// <summary>
    /// The driver's own error codes (Errors.TableOfErrors gives their texts): Connect returns ERROR_CONNECT on an
    /// unexpected exception and ERROR_PLCCONNECT when an AGLink step fails, Disconnect ERROR_DISCONNECT.
    /// </summary>
    public enum ERR
    {
        ERROR = 1,
        ERROR_READ,
        ERROR_WRITE,
        ERROR_DISCONNECT,
        ERROR_CONNECT,
        ERROR_PLCCONNECT,
        ERROR_PLCREAD,
        ERROR_PLATFORM
    }
}
