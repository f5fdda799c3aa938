/*
 * Swaps a saved tag string into the HistoryItem at a given row of a DataGrid in the state list,
 * and returns a memento built from the item's TagName.
 */
using System.Collections;
using System.Collections.Generic;
using System.Windows.Controls;
using HistoryEditor;
using HistoryEditor.Mementos;
using Memento;

namespace App.Mementos.Tag;

/// <summary>
/// Change Tag in HistoryItem
/// </summary>
internal class TagNameMemento : HistoryMemento
{
    private object _tag;
    private int _index;
    /// <summary>
    /// This field has no -1 default, because Restore here always goes through a DataGrid row.
    /// </summary>
    private int _rowIndex;

    public TagNameMemento(int index, int rowIndex, string tag)
    {
        _tag = tag;
        _index = index;
        _rowIndex = rowIndex;
    }

    public override IMemento<ArrayList> Restore(ArrayList state)
    {
        HistoryItem item = ((state[_index] as DataGrid)?.ItemsSource as IList<HistoryItem>)[_rowIndex];
        TagNameMemento undo = new TagNameMemento(_index, _rowIndex, item.TagName);
        item.Tag = (string)_tag;
        return undo;
    }
}
