/*
 * Swaps a saved integer history type into a HistoryItem, located directly in the state list or in
 * a DataGrid row stored there, and returns a memento of the prior type.
 */
using System.Collections;
using System.Collections.Generic;
using System.Windows.Controls;
using HistoryEditor;
using HistoryEditor.Mementos;
using Memento;

namespace App.Mementos.HistoryType;

internal class HistoryTypeMemento : HistoryMemento
{
    private int _historyType;
    private int _index;
    private int _rowIndex = -1;

    public HistoryTypeMemento(int index, int historyType)
    {
        _index = index;
        _historyType = historyType;
    }

    public HistoryTypeMemento(int index, int rowIndex, int historyType)
    {
        _index = index;
        _historyType = historyType;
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
        // The undo memento keeps _rowIndex, so it resolves the same item. For example, restoring
        // type 2 over type 1 returns a memento that writes 1 back.
        HistoryTypeMemento undo = new HistoryTypeMemento(_index, _rowIndex, item.HistoryType);
        item.HistoryType = _historyType;
        return undo;
    }
}
