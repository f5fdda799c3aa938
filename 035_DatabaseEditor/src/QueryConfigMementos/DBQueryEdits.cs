using System.Collections;
using System.Windows.Controls;
using Memento;
using WPFHelpers.Controls;
using DatabaseEditor;

// The undo steps of the database view that no file of this part declares, written from their callers (DBView.xaml.cs,
// DBView.QueryButtons.xaml.cs, DBView.Commands.cs, DBView.TagsGrid.xaml.cs). The query steps (added, deleted, renamed) only carry the query and
// names: DBView.Undo/Redo apply them to the document after the history has restored them (ApplyQueryChange).

namespace DatabaseEditor
{
    /// <summary>
    /// A query was added: undoing takes it out again (the redo is a QueryDeletedEdit, which brings it back).
    /// </summary>
    class QueryAddedEdit : MementoBase
    {
        int CollectionIndex;
        DBQuery query;

        public QueryAddedEdit(int collectionIndex, DBQuery query)
        {
            this.CollectionIndex = collectionIndex;
            this.query = query;
        }

        /// <summary>The query the step is about.</summary>
        public DBQuery Query()
        {
            return query;
        }

        public override IMemento<ArrayList> Restore(ArrayList state)
        {
            return new QueryDeletedEdit(CollectionIndex, query);
        }
    }

    /// <summary>
    /// A query was deleted: undoing brings it back (the redo is a QueryAddedEdit, which takes it out again).
    /// </summary>
    class QueryDeletedEdit : MementoBase
    {
        int CollectionIndex;
        DBQuery query;

        public QueryDeletedEdit(int collectionIndex, DBQuery query)
        {
            this.CollectionIndex = collectionIndex;
            this.query = query;
        }

        /// <summary>The query the step is about.</summary>
        public DBQuery Query()
        {
            return query;
        }

        public override IMemento<ArrayList> Restore(ArrayList state)
        {
            return new QueryAddedEdit(CollectionIndex, query);
        }
    }

    /// <summary>
    /// A query was renamed from oldName to newName: undoing renames it back to oldName (the redo is a NameProvider
    /// with newName).
    /// </summary>
    class QueryRenamedEdit : MementoBase
    {
        int CollectionIndex;
        DBQuery query;
        string oldName;
        string newName;

        public QueryRenamedEdit(int collectionIndex, DBQuery query, string oldName, string newName)
        {
            this.CollectionIndex = collectionIndex;
            this.query = query;
            this.oldName = oldName;
            this.newName = newName;
        }

        /// <summary>The name the query gets back when the rename is undone.</summary>
        public string OldName()
        {
            return oldName;
        }

        public override IMemento<ArrayList> Restore(ArrayList state)
        {
            return new NameProvider(CollectionIndex, query, oldName, newName);
        }
    }

    /// <summary>
    /// The redo of a rename: the query gets newName again (its undo is a QueryRenamedEdit again).
    /// </summary>
    class NameProvider : MementoBase
    {
        int CollectionIndex;
        DBQuery query;
        string oldName;
        string newName;

        public NameProvider(int collectionIndex, DBQuery query, string oldName, string newName)
        {
            this.CollectionIndex = collectionIndex;
            this.query = query;
            this.oldName = oldName;
            this.newName = newName;
        }

        /// <summary>The name the query gets when the rename is redone.</summary>
        public string NewName()
        {
            return newName;
        }

        public override IMemento<ArrayList> Restore(ArrayList state)
        {
            return new QueryRenamedEdit(CollectionIndex, query, oldName, newName);
        }
    }
}

namespace ConnectionItemMementos
{
    /// <summary>
    /// Undo record for the connection chosen in the connection combo box (the view applies it to the document).
    /// </summary>
    class ConnectionItemEntry : MementoBase
    {
        int CollectionIndex;
        string oldValue;

        public ConnectionItemEntry(int collectionIndex, string changedValue)
        {
            this.CollectionIndex = collectionIndex;
            this.oldValue = changedValue;
        }

        public override IMemento<ArrayList> Restore(ArrayList state)
        {
            var editingObject = (ComboBox)state[CollectionIndex];
            var redoMemento = new ConnectionItemEntry(CollectionIndex, (editingObject.SelectedItem ?? "").ToString());
            editingObject.SelectedItem = oldValue;
            return redoMemento;
        }
    }
}

namespace ConnectionStringMementos
{
    /// <summary>
    /// Undo record for the connection string text box.
    /// </summary>
    class ConnectionStringEntry : MementoBase
    {
        int CollectionIndex;
        string oldValue;

        public ConnectionStringEntry(int collectionIndex, string changedValue)
        {
            this.CollectionIndex = collectionIndex;
            this.oldValue = changedValue;
        }

        public override IMemento<ArrayList> Restore(ArrayList state)
        {
            var editingObject = (PhiTextBox)state[CollectionIndex];
            var redoMemento = new ConnectionStringEntry(CollectionIndex, editingObject.Valor);
            editingObject.Valor = oldValue;
            return redoMemento;
        }
    }
}

namespace ColumnPrefixMementos
{
    /// <summary>
    /// Undo record for the column prefix of the document.
    /// </summary>
    class ColumnPrefixEntry : MementoBase
    {
        int DocumentIndex;
        string oldValue;

        public ColumnPrefixEntry(int documentIndex, string changedValue)
        {
            this.DocumentIndex = documentIndex;
            this.oldValue = changedValue;
        }

        public override IMemento<ArrayList> Restore(ArrayList state)
        {
            var editingDocument = (DBDocument)state[DocumentIndex];
            var redoMemento = new ColumnPrefixEntry(DocumentIndex, editingDocument.ColumnPrefix);
            editingDocument.ColumnPrefix = oldValue;
            return redoMemento;
        }
    }
}

namespace ColumnSuffixMementos
{
    /// <summary>
    /// Undo record for the column suffix of the document.
    /// </summary>
    class ColumnSuffixEntry : MementoBase
    {
        int DocumentIndex;
        string oldValue;

        public ColumnSuffixEntry(int documentIndex, string changedValue)
        {
            this.DocumentIndex = documentIndex;
            this.oldValue = changedValue;
        }

        public override IMemento<ArrayList> Restore(ArrayList state)
        {
            var editingDocument = (DBDocument)state[DocumentIndex];
            var redoMemento = new ColumnSuffixEntry(DocumentIndex, editingDocument.ColumnSuffix);
            editingDocument.ColumnSuffix = oldValue;
            return redoMemento;
        }
    }
}

namespace VarNameMementos
{
    /// <summary>
    /// Undo record for the variable name of the document.
    /// </summary>
    class VarNameEntry : MementoBase
    {
        int DocumentIndex;
        string oldValue;

        public VarNameEntry(int documentIndex, string changedValue)
        {
            this.DocumentIndex = documentIndex;
            this.oldValue = changedValue;
        }

        public override IMemento<ArrayList> Restore(ArrayList state)
        {
            var editingDocument = (DBDocument)state[DocumentIndex];
            var redoMemento = new VarNameEntry(DocumentIndex, editingDocument.VarName);
            editingDocument.VarName = oldValue;
            return redoMemento;
        }
    }
}

namespace VarIncrementMementos
{
    /// <summary>
    /// Undo record for the variable increment of the document.
    /// </summary>
    class VarIncrementEntry : MementoBase
    {
        int DocumentIndex;
        bool oldValue;

        public VarIncrementEntry(int documentIndex, bool changedValue)
        {
            this.DocumentIndex = documentIndex;
            this.oldValue = changedValue;
        }

        public override IMemento<ArrayList> Restore(ArrayList state)
        {
            var editingDocument = (DBDocument)state[DocumentIndex];
            var redoMemento = new VarIncrementEntry(DocumentIndex, editingDocument.VarIncrement);
            editingDocument.VarIncrement = oldValue;
            return redoMemento;
        }
    }
}

namespace SupportMSMementos
{
    /// <summary>
    /// Undo record for the milliseconds support of the document.
    /// </summary>
    class SupportMSEntry : MementoBase
    {
        int DocumentIndex;
        bool oldValue;

        public SupportMSEntry(int documentIndex, bool changedValue)
        {
            this.DocumentIndex = documentIndex;
            this.oldValue = changedValue;
        }

        public override IMemento<ArrayList> Restore(ArrayList state)
        {
            var editingDocument = (DBDocument)state[DocumentIndex];
            var redoMemento = new SupportMSEntry(DocumentIndex, editingDocument.SupportMS);
            editingDocument.SupportMS = oldValue;
            return redoMemento;
        }
    }
}
