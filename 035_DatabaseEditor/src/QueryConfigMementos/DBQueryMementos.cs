using System.Collections;
using Memento;
using DatabaseEditor;

// The undo steps of the query settings that DBView pushes (DBView.cs) and no file of this part declares, written
// after QueryEnabledMemento (DBQuery_changed.cs): each holds the index of the query in the view's tracked items and
// the value to put back, and Restore returns the step that does it again.

namespace DatabaseEditor
{
    /// <summary>
    /// An undo step of the database view on its tracked items (the controls and the queries, DBView.gridItems).
    /// </summary>
    public abstract class MementoBase : IMemento<ArrayList>
    {
        public abstract IMemento<ArrayList> Restore(ArrayList state);
    }
}

namespace ConfigColumn1Mementos
{
    /// <summary>
    /// Undo record for the column 1 setting of a query.
    /// </summary>
    class ConfigColumn1Memento : MementoBase
    {
        int CollectionIndex;
        string oldValue;

        public ConfigColumn1Memento(int collectionIndex, string changedValue)
        {
            this.CollectionIndex = collectionIndex;
            this.oldValue = changedValue;
        }

        public override IMemento<ArrayList> Restore(ArrayList state)
        {
            var editingObject = (DBQuery)state[CollectionIndex];
            var redoMemento = new ConfigColumn1Memento(CollectionIndex, editingObject.ConfigColumn1);
            editingObject.ConfigColumn1 = oldValue;
            return redoMemento;
        }
    }
}

namespace ConfigColumn2Mementos
{
    /// <summary>
    /// Undo record for the column 2 setting of a query.
    /// </summary>
    class ConfigColumn2Memento : MementoBase
    {
        int CollectionIndex;
        string oldValue;

        public ConfigColumn2Memento(int collectionIndex, string changedValue)
        {
            this.CollectionIndex = collectionIndex;
            this.oldValue = changedValue;
        }

        public override IMemento<ArrayList> Restore(ArrayList state)
        {
            var editingObject = (DBQuery)state[CollectionIndex];
            var redoMemento = new ConfigColumn2Memento(CollectionIndex, editingObject.ConfigColumn2);
            editingObject.ConfigColumn2 = oldValue;
            return redoMemento;
        }
    }
}

namespace ConfigColumn3Mementos
{
    /// <summary>
    /// Undo record for the column 3 setting of a query.
    /// </summary>
    class ConfigColumn3Memento : MementoBase
    {
        int CollectionIndex;
        string oldValue;

        public ConfigColumn3Memento(int collectionIndex, string changedValue)
        {
            this.CollectionIndex = collectionIndex;
            this.oldValue = changedValue;
        }

        public override IMemento<ArrayList> Restore(ArrayList state)
        {
            var editingObject = (DBQuery)state[CollectionIndex];
            var redoMemento = new ConfigColumn3Memento(CollectionIndex, editingObject.ConfigColumn3);
            editingObject.ConfigColumn3 = oldValue;
            return redoMemento;
        }
    }
}

namespace ConfigColumn4Mementos
{
    /// <summary>
    /// Undo record for the column 4 setting of a query.
    /// </summary>
    class ConfigColumn4Memento : MementoBase
    {
        int CollectionIndex;
        string oldValue;

        public ConfigColumn4Memento(int collectionIndex, string changedValue)
        {
            this.CollectionIndex = collectionIndex;
            this.oldValue = changedValue;
        }

        public override IMemento<ArrayList> Restore(ArrayList state)
        {
            var editingObject = (DBQuery)state[CollectionIndex];
            var redoMemento = new ConfigColumn4Memento(CollectionIndex, editingObject.ConfigColumn4);
            editingObject.ConfigColumn4 = oldValue;
            return redoMemento;
        }
    }
}

namespace SQLQueryMementos
{
    /// <summary>
    /// Undo record for the read SQL of a query.
    /// </summary>
    class SQLQueryMemento : MementoBase
    {
        int CollectionIndex;
        string oldValue;

        public SQLQueryMemento(int collectionIndex, string changedValue)
        {
            this.CollectionIndex = collectionIndex;
            this.oldValue = changedValue;
        }

        public override IMemento<ArrayList> Restore(ArrayList state)
        {
            var editingObject = (DBQuery)state[CollectionIndex];
            var redoMemento = new SQLQueryMemento(CollectionIndex, editingObject.SQLQuery);
            editingObject.SQLQuery = oldValue;
            return redoMemento;
        }
    }
}

namespace SQLUpdateMementos
{
    /// <summary>
    /// Undo record for the update SQL of a query.
    /// </summary>
    class SQLUpdateMemento : MementoBase
    {
        int CollectionIndex;
        string oldValue;

        public SQLUpdateMemento(int collectionIndex, string changedValue)
        {
            this.CollectionIndex = collectionIndex;
            this.oldValue = changedValue;
        }

        public override IMemento<ArrayList> Restore(ArrayList state)
        {
            var editingObject = (DBQuery)state[CollectionIndex];
            var redoMemento = new SQLUpdateMemento(CollectionIndex, editingObject.SQLUpdate);
            editingObject.SQLUpdate = oldValue;
            return redoMemento;
        }
    }
}

namespace SimultaneousUpdatesMementos
{
    /// <summary>
    /// Undo record for the simultaneous updates of a query.
    /// </summary>
    class SimultaneousUpdatesFolderMemento : MementoBase
    {
        int CollectionIndex;
        int oldValue;

        public SimultaneousUpdatesFolderMemento(int collectionIndex, int changedValue)
        {
            this.CollectionIndex = collectionIndex;
            this.oldValue = changedValue;
        }

        public override IMemento<ArrayList> Restore(ArrayList state)
        {
            var editingObject = (DBQuery)state[CollectionIndex];
            var redoMemento = new SimultaneousUpdatesFolderMemento(CollectionIndex, editingObject.SimultaneousUpdates);
            editingObject.SimultaneousUpdates = oldValue;
            return redoMemento;
        }
    }
}

namespace PoolingRateMementos
{
    /// <summary>
    /// Undo record for the polling rate of a query.
    /// </summary>
    class PoolingRateMemento : MementoBase
    {
        int CollectionIndex;
        int oldValue;

        public PoolingRateMemento(int collectionIndex, int changedValue)
        {
            this.CollectionIndex = collectionIndex;
            this.oldValue = changedValue;
        }

        public override IMemento<ArrayList> Restore(ArrayList state)
        {
            var editingObject = (DBQuery)state[CollectionIndex];
            var redoMemento = new PoolingRateMemento(CollectionIndex, editingObject.PoolingRate);
            editingObject.PoolingRate = oldValue;
            return redoMemento;
        }
    }
}

namespace DatabaseTableMementos
{
    /// <summary>
    /// Undo record for the table of a query with its four column settings (a table change resets the columns).
    /// </summary>
    class DatabaseTableMemento : MementoBase
    {
        int CollectionIndex;
        string oldTable, oldConfigColumn1, oldConfigColumn2, oldConfigColumn3, oldConfigColumn4;

        public DatabaseTableMemento(int collectionIndex, string table, string column1, string column2, string column3, string column4)
        {
            this.CollectionIndex = collectionIndex;
            this.oldTable = table;
            this.oldConfigColumn1 = column1;
            this.oldConfigColumn2 = column2;
            this.oldConfigColumn3 = column3;
            this.oldConfigColumn4 = column4;
        }

        public override IMemento<ArrayList> Restore(ArrayList state)
        {
            var editingObject = (DBQuery)state[CollectionIndex];
            var redoMemento = new DatabaseTableMemento(CollectionIndex, editingObject.Table, editingObject.ConfigColumn1,
                editingObject.ConfigColumn2, editingObject.ConfigColumn3, editingObject.ConfigColumn4);
            // The table first: setting it may reset the columns, which are put back after it.
            editingObject.Table = oldTable;
            editingObject.ConfigColumn1 = oldConfigColumn1;
            editingObject.ConfigColumn2 = oldConfigColumn2;
            editingObject.ConfigColumn3 = oldConfigColumn3;
            editingObject.ConfigColumn4 = oldConfigColumn4;
            return redoMemento;
        }
    }
}
