/*
 * Undo step that puts a saved expression back on the BoolControl at a list index and returns a
 * memento holding the expression it replaced, so the step can be redone.
 */
using System.Collections;
using Editors.Controls;
using Memento;

namespace DriverEditor.UndoActions.Restorers;

    internal class EnableMemento : UndoAction
    {
        private readonly object _expression;
        private readonly int _index;
        public EnableMemento(int index, object expression)
        {
            _index = index;
            _expression = expression;
        }

        public override IMemento<ArrayList> Restore(ArrayList elements)
        {
            // Throws if that element is not a BoolControl or the saved expression is not a string.
            var control = (BoolControl)elements[_index];
            var destMemento = new EnableMemento(_index, control.BCExpression);
            control.BCExpression = (string)_expression;
            return destMemento;
        }
    }
