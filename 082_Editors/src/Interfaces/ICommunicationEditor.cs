namespace Editors
{
    /// <summary>
    /// Marks the editors whose documents feed communication engines (drivers, database, OPC clients).
    /// </summary>
    public interface ICommunicationEditor : IEditor
    {
    }
}
