namespace Memento
{
    /// <summary>
    /// One undoable step on a subject of type T. Restore puts the subject back as it was before the
    /// step and returns the step that does it again (the redo of an undo, or the undo of a redo).
    /// </summary>
    /// <typeparam name="T">Type of the subject</typeparam>
    public interface IMemento<T>
    {
        IMemento<T> Restore(T target);
    }
}
