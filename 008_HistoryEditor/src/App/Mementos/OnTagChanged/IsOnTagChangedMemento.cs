/*
 * Swaps a saved on-tag-changed flag into a HistoryItem, reached directly or through a DataGrid
 * row, and returns a memento of the flag it replaced.
 */
using System.Collections;
using System.Collections.Generic;
using System.Windows.Controls;
using HistoryEditor;
using HistoryEditor.Mementos;
using Memento;

namespace App.Mementos.OnTagChanged;

internal class IsOnTagChangedMemento : HistoryMemento
{
    private bool _value;
    private int _index;
    private int _rowIndex = -1;

    public IsOnTagChangedMemento(int index, bool value)
    {
        _value = value;
        _index = index;
    }
    
    public IsOnTagChangedMemento(int index, int rowIndex, bool value)
    {
        _value = value;
        _index = index;
        _rowIndex = rowIndex;
    }
    
    public override IMemento<ArrayList> Restore(ArrayList state)
    {
        HistoryItem item;
        // A non-negative row index means state[_index] holds a DataGrid whose ItemsSource is a
        // list of HistoryItem, and the row picks the item from that list.
        if (_rowIndex >= 0)
        {
            item = ((state[_index] as DataGrid)?.ItemsSource as IList<HistoryItem>)[_rowIndex];
        }
        else
        {
            item = state[_index] as HistoryItem;
        }
        IsOnTagChangedMemento undo = new IsOnTagChangedMemento(_index, _rowIndex, item.IsOnTagChanged);
        item.IsOnTagChanged = _value;
        return undo;
    }
}
