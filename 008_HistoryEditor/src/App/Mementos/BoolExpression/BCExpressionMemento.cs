/*
 * Swaps a saved expression string into the BoolControl at a fixed state-list position and returns
 * a memento of the expression it replaced.
 */
using System.Collections;
using Editors.Controls;
using HistoryEditor.Mementos;
using Memento;

namespace App.Mementos.BoolExpression;

/// <summary>
/// Change Statement in Boolean Tag control
/// </summary>
internal class BCExpressionMemento : HistoryMemento
{
    private object _expression;
    private int _index;

    public BCExpressionMemento(int index, string expression)
    {
        _index = index;
        _expression = expression;
    }

    public override IMemento<ArrayList> Restore(ArrayList state)
    {
        BoolControl control = state[_index] as BoolControl;
        // The old expression is read before the assignment below, so the returned memento reverses
        // this restore.
        BCExpressionMemento undo = new BCExpressionMemento(_index, control.BCExpression);
        control.BCExpression = (string)_expression;
        return undo;
    }
}
