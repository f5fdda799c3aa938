/*
 * Swaps a saved trigger flag into a HistoryItem, found directly in the state list or through a
 * DataGrid row stored there. It returns a memento holding the flag it overwrote, so restoring that
 * memento undoes this one.
 */
using System.Collections;
using System.Collections.Generic;
using System.Windows.Controls;
using HistoryEditor;
using HistoryEditor.Mementos;
using Memento;

namespace App.Mementos.Trigger;

internal class IsTriggerMemento : HistoryMemento
{
    private bool _value;
    private int _index;
    private int _rowIndex = -1;

    /// <summary>
    /// _rowIndex stays at -1, so Restore reads the item straight from the state list.
    /// </summary>
    public IsTriggerMemento(int index, bool value)
    {
        _value = value;
        _index = index;
    }

    /// <summary>
    /// Item IsTrigger Memento with dataGrid detect
    /// </summary>
    /// <param name="index">state list index</param>
    /// <param name="rowIndex">dataGrid row index</param>
    /// <param name="value">is trigger</param>
    public IsTriggerMemento(int index, int rowIndex, bool value)
    {
        _value = value;
        _index = index;
        _rowIndex = rowIndex;
    }

    public override IMemento<ArrayList> Restore(ArrayList state)
    {
        HistoryItem item;
        if (_rowIndex >= 0)
        {
            item = ((state[_index] as DataGrid)?.ItemsSource as IList<HistoryItem>)[_rowIndex];
        }
        else
        {
            item = state[_index] as HistoryItem;
        }
        // Passing _rowIndex keeps the undo pointed at the same item.
        IsTriggerMemento undo = new IsTriggerMemento(_index, _rowIndex, item.IsTrigger);
        item.IsTrigger = _value;
        return undo;
    }
}
