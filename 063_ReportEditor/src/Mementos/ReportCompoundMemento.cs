/*
 * Undoes a group of report changes as one step: each stored memento is popped, restored against
 * the target treated as an ArrayList, and whatever it returns is collected into a fresh compound
 * that is handed back.
 */
using System.Collections;
using Memento;

namespace ReportEditor.Mementos
{
    public class ReportCompoundMemento<T> : CompoundMemento<T>
    {
        public override CompoundMemento<T> Restore(T target)
        {
            var mementoc = new ReportCompoundMemento<T>();
            if (Size > 0)
            {
                (mementos.Peek() as ReportMemento).firstTimeRestore = true;
                while (mementos.Count > 0)
                {
                    ReportMemento memento = mementos.Pop() as ReportMemento;
                    if (memento != null)
                    {
                        // Size is read again after each Pop, so every memento except the one that
                        // empties the stack is flagged to work on shapes in line.
                        if (Size > 0)
                            memento.workOnShapesInLine = true;
                        else
                            memento.workOnShapesInLine = false;
                    }
                    mementoc.Add(memento.Restore(target as ArrayList) as IMemento<T>);
                }
            }
            return mementoc;
        }
    }
}
