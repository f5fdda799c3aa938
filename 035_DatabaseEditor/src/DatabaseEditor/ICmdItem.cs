namespace DatabaseEditor
{
    /// <summary>
    /// One piece of a command template as DBCmdEnumerator yields it: the placeholder kind and the
    /// text that follows it.
    /// </summary>
    public interface ICmdItem
    {
        string CmdFraction { get; }

        DBParamType Type { get; }
    }
}
