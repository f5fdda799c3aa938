using System.Collections;

namespace TagsGroupEditor.Mementos
{
    // Базовый класс для элементов истории
    public abstract class TagsGroupMemento : Memento.IMemento<ArrayList>
    {
        /// <summary>
        /// Applies this step to target and returns the step that reverses it.
        /// </summary>
        public abstract Memento.IMemento<ArrayList> Restore(ArrayList target);
    }
}
