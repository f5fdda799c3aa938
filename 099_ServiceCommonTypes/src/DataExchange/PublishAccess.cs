namespace ServiceCommonTypes.DataExchange
{
    /// <summary>
    /// Access a remote application has to a published namespace path. Travels as int32 in the data exchange
    /// messages. Read, Subscribe and Write are the names some callers use for the same two modes.
    /// </summary>
    public enum PublishAccess
    {
        ReadOnly = 0,
        ReadWrite = 1,
        Read = ReadOnly,
        Subscribe = ReadOnly,
        Write = ReadWrite
    }
}
