/*
 * Common base for undo steps that restore state within an ArrayList target.
 */
using System.Collections;
using Memento;

namespace LanguageEditor.Mementos
{
    public abstract class LanguageMemento : IMemento<ArrayList>
    {
        public abstract IMemento<ArrayList> Restore(ArrayList target);
    }
}
