using System.Collections;

namespace UndoRedoCore
{
    /// <summary>
    /// An undo step of the OPC UA view over its control list (the document and the controls at fixed indexes).
    /// Restore puts back the stored state and returns the step that puts back the state it replaced.
    /// </summary>
    internal abstract class UndoableState : Memento.IMemento<ArrayList>
    {
        public abstract Memento.IMemento<ArrayList> Restore(ArrayList array);
    }
}
