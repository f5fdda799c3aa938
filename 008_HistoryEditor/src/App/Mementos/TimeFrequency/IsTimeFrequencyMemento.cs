/*
 * Swaps a saved time-frequency flag into a HistoryItem, located directly in the state list or as a
 * DataGrid row there, and returns a memento of the flag it replaced.
 */
using System.Collections;
using System.Collections.Generic;
using System.Windows.Controls;
using HistoryEditor;
using HistoryEditor.Mementos;
using Memento;

namespace App.Mementos.TimeFrequency;

internal class IsTimeFrequencyMemento : HistoryMemento
{
    private bool _value;
    private int _index;
    private int _rowIndex = -1;

    public IsTimeFrequencyMemento(int index, bool value)
    {
        _value = value;
        _index = index;
    }
    
    public IsTimeFrequencyMemento(int index, int rowIndex, bool value)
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
        // The current flag is read before writing. For example, restoring true over false returns
        // a memento that sets false again.
        IsTimeFrequencyMemento undo = new IsTimeFrequencyMemento(_index, _rowIndex, item.IsTimeFrequency);
        item.IsTimeFrequency = _value;
        return undo;
    }
}
