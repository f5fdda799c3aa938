namespace DatabaseEditor
{
    /// <summary>
    /// The "$$" placeholders of a query's update template (DBCmdEnumerator): a column name (key,
    /// value, quality, timestamp), the table, or a value taken from the tag and sent as a command
    /// parameter. None is the plain text between placeholders.
    /// </summary>
    public enum DBParamType
    {
        None,
        Table,
        Key,
        Value,
        Quality,
        TimeStamp,
        KeyValue,
        ValueValue,
        QualityValue,
        TimeStampValue
    }
}
