namespace Kernel.Messages
{
    /// <summary>
    /// Kind of a MessageData (its m_Type): it tells which output the message goes to. The loggers
    /// set it (BuildLogger BuildOutput, RuntimeLogger RuntimeLog); it travels as an int in
    /// MessageDataProto.Type.
    /// </summary>
    public enum MessageType
    {
        Log,
        Error,
        Dump,
        Runtime,
        RuntimeLog,
        BuildOutput,
        FindTag
    }
}
