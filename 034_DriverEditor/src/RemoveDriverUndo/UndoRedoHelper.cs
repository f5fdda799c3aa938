/*
 * Two mementos form an undo/redo pair over driver rows in DataGrids held in an ArrayList. Each
 * Restore applies its change to the selected grid's ObservableCollection<IDriverItem> and returns
 * the opposite memento for the reverse step. The remove memento deletes by Tag, and the add
 * memento re-adds its stored driver.
 */
using Kernel.Helpers.Drivers;
using Memento;
using StateSnapshots;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Controls;

namespace RemoveDriverUndo
{
    internal class RemoveDriverMemento : ArrayListMemento
    {
        /// <summary>
        /// Position in the ArrayList passed to Restore that holds the target DataGrid.
        /// </summary>
        private int _dataGirdIndex;
        private IDriverItem _driver;


        public RemoveDriverMemento(int data, IDriverItem driver)
        {
            _dataGirdIndex = data;
            _driver = driver;
        }

        /// <summary>
        /// キャッシュに入っているものから削除
        /// </summary>
        public override IMemento<ArrayList> Restore(ArrayList param)
        {
            // Requires the entry at _dataGirdIndex to be a DataGrid whose ItemsSource is an
            // ObservableCollection<IDriverItem>.
            var items = ((DataGrid)param[_dataGirdIndex]).ItemsSource as ObservableCollection<IDriverItem>;
            // The inverse memento is built before the removal and keeps the same driver instance
            // so it can be added back.
            var undo = new AddDriverUndo.AddDriverMemento(_dataGirdIndex, _driver);
            // Matches Tags ignoring case, so "abc" matches "ABC". A null Tag on either side never
            // matches, and only the first match is removed.
            var delete = items.FirstOrDefault(t => t.Tag != null && _driver.Tag != null && t.Tag.ToUpper() == _driver.Tag.ToUpper());
            if (delete != null)
                items.Remove(delete);
            return undo;

        }

    }
}

namespace AddDriverUndo
{
    internal class AddDriverMemento : ArrayListMemento
    {
        private int _dataGirdIndex;
        private IDriverItem _driver;


        public AddDriverMemento(int data, IDriverItem driver)
        {
            _dataGirdIndex = data;
            _driver = driver;
        }


        public override IMemento<ArrayList> Restore(ArrayList param)
        {
            var items = ((DataGrid)param[_dataGirdIndex]).ItemsSource as ObservableCollection<IDriverItem>;
            // The returned memento gets a clone; it still finds the added row because removal
            // matches by Tag, not by reference.
            var undo = new RemoveDriverUndo.RemoveDriverMemento(_dataGirdIndex, ((ICloneable)_driver).Clone() as IDriverItem);
            items.Add(_driver);
            return undo;

        }

    }
}
