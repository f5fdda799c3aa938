/*
 * Undo records for edits to a DBQuery kept at a given position in an ArrayList. One covers the
 * query type with its four column settings, and the other covers the EnableQuery string. Restore
 * casts the element at the stored index to DBQuery, saves its current values in a new memento of
 * the same kind, writes the stored values back and returns that new memento. That memento undoes
 * the restore when its own Restore is called.
 */
using System.Collections;
using Memento;
using WPFHelpers.Controls;
using System.Windows.Controls;
using Editors.Controls;
using DatabaseEditor;

namespace QueryConfigMementos
{
    class QueryConfigMemento : MementoBase
    {
        int CollectionIndex;
        int oldQueryType;
        /// <summary>
        /// These are typed as object but are only filled from string constructor arguments, so the
        /// string casts in Restore succeed, and a null column stays null.
        /// </summary>
        object oldConfigColumn1, oldConfigColumn2, oldConfigColumn3, oldConfigColumn4; //strings

        public QueryConfigMemento(int collectionIndex, int in_QueryType, string in_Column1, string in_Column2, string in_Column3, string in_Column4)
        {
            this.CollectionIndex = collectionIndex;
            this.oldQueryType = in_QueryType;
            this.oldConfigColumn1 = in_Column1;
            this.oldConfigColumn2 = in_Column2;
            this.oldConfigColumn3 = in_Column3;
            this.oldConfigColumn4 = in_Column4;
        }

        public override IMemento<ArrayList> Restore(ArrayList state)
        {
            //state has the memento collection
            var editingObject = (DBQuery)state[CollectionIndex];

            //redo memento (which is the type of memento that will be returned)
            var redoMemento = new QueryConfigMemento(CollectionIndex, editingObject.QueryType, editingObject.ConfigColumn1, editingObject.ConfigColumn2, editingObject.ConfigColumn3, editingObject.ConfigColumn4);

            //push restored values to the query
            editingObject.QueryType = (int)oldQueryType;
            editingObject.ConfigColumn1 = (string)oldConfigColumn1; 
            editingObject.ConfigColumn2 = (string)oldConfigColumn2; 
            editingObject.ConfigColumn3 = (string)oldConfigColumn3; 
            editingObject.ConfigColumn4 = (string)oldConfigColumn4; 

            // Because it was built before the writes, this memento holds the values that were
            // current, so restoring it brings the edit back.
            return redoMemento;
        }
    }
}

namespace QueryEnabledMementos
{

    class QueryEnabledMemento : MementoBase
    {
        int CollectionIndex;
        object oldValue;

        /// <summary>
        /// changedValue is the EnableQuery string that Restore later writes back to the query at
        /// collectionIndex.
        /// </summary>
        public QueryEnabledMemento(int collectionIndex, string changedValue)
        {
            this.CollectionIndex = collectionIndex;
            this.oldValue = changedValue;
        }

        public override IMemento<ArrayList> Restore(ArrayList state)
        {
            //state has the memento collection
            var editingObject = (DBQuery)state[CollectionIndex];

            //redo memento (which is the type of memento that will be returned)
            var redoMemento = new QueryEnabledMemento(CollectionIndex, ((DBQuery)editingObject).EnableQuery);

            //push restored values to the query
            ((DBQuery)editingObject).EnableQuery = (string)oldValue;

            return redoMemento;
        }
    }


}
