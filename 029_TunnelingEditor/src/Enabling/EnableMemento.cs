/*
 * Swaps an Enable expression into and out of a BoolControl held in the target ArrayList, so each
 * undo or redo step is another EnableMemento.
 */
namespace TunnelingEditor.Enabling
{
    #region Using directives

    using System.Collections;
    using Editors.Controls;
    using TunnelingEditor.Mementos;

    #endregion

    /// <summary>
    /// The Enable expression of the document, through its BoolControl (target[m_controlIndex]).
    /// </summary>
    class EnableMemento : TunnelingMemento
    {
        private int m_controlIndex;
        private string m_enable;

        public EnableMemento(int controlIndex, string enable)
        {
            this.m_controlIndex = controlIndex;
            this.m_enable = enable;
        }

        public override Memento.IMemento<ArrayList> Restore(ArrayList target)
        {
            var control = (BoolControl)target[this.m_controlIndex];
            // The current expression is captured before it is overwritten, so restoring the
            // returned memento puts it back.
            var memento = new EnableMemento(m_controlIndex, control.BCExpression);
            control.BCExpression = m_enable;

            return memento;
        }
    }
}
