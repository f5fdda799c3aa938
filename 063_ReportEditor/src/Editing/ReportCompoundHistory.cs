/*
 * Groups several undoable steps into one history entry: a begin call opens a report compound
 * memento, and the end call records it once through the base history, then clears it.
 */
namespace Editing
{
    using System;
    using ConfigSuite.Internationalization;
    using ReportEditor.Mementos;
    using Memento;

    internal class ReportCompoundHistory<T> : UndoRedoHistory<T>
    {

        public ReportCompoundHistory(T t)
            : base(t)
        {

        }
        
        public override void BeginCompoundDo()
        {
            // A second begin while one is open keeps the existing memento, so its steps join the
            // same entry.
            if (this.tempMemento == null)
            {
                this.tempMemento = new ReportCompoundMemento<T>();
            }
        }

        public override void EndCompoundDo()
        {
            if (this.tempMemento == null)
            {
                throw new InvalidOperationException(StringTable.EndCompoundDo_Exception);
            }
            // A compound with no steps adds no entry.
            if (this.tempMemento.Size > 0)
            {
                base._Do(this.tempMemento);
            }
            this.tempMemento = null;
        }
    }
}
