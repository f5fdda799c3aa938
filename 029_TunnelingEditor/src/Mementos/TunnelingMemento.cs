/*
 * Base type for the editor's undo and redo steps over an ArrayList; the subclasses here each
 * return their reverse memento from Restore.
 */
namespace TunnelingEditor.Mementos
{
    #region Using directives

    using System.Collections;
    using Memento;

    #endregion

    public abstract class TunnelingMemento : IMemento<ArrayList>
    {
        #region Public methods

        public abstract IMemento<ArrayList> Restore(ArrayList target);

        #endregion
    }
}
