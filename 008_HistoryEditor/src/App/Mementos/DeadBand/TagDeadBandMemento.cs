/*
 * Writes a saved dead-band value into a HistoryItem, which is found either directly in the state
 * list or as a row of a DataGrid held there. It returns a memento with the value it overwrote, so
 * undo and redo alternate.
 */
using System.Collections;
using System.Collections.Generic;
using System.Windows.Controls;
using HistoryEditor;
using HistoryEditor.Mementos;
using Memento;

namespace App.Mementos.DeadBand;

/// <summary>
/// Change TagChangeDeadBand of HistoryItem
/// </summary>
internal class TagDeadBandMemento : HistoryMemento
{
    private double _value;
    private int _index;
    /// <summary>
    /// -1 means there is no grid row, so the item sits directly in the state list.
    /// </summary>
    private int _rowIndex = -1;

    public TagDeadBandMemento(int index, double value)
    {
        _value = value;
        _index = index;
    }

    public TagDeadBandMemento(int index, int rowIndex, double value)
        : this(index, value)
    {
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
        TagDeadBandMemento undo = new TagDeadBandMemento(_index, _rowIndex, item.TagChangeDeadBand);
        item.TagChangeDeadBand = _value;
        return undo;
    }
}
