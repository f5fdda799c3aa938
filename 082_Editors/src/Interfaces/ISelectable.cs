namespace Editors
{
    /// <summary>
    /// An element the user can select in the suite (a document or its view).
    /// </summary>
    public interface ISelectable
    {
#if !LINUX
        event System.Windows.Input.MouseButtonEventHandler Selected;
#endif
    }
}
