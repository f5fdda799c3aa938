namespace Editors
{
    /// <summary>
    /// Marks the views of communication documents (drivers, database, OPC clients).
    /// </summary>
    public interface ICommunicationView
    {
    }
}
