/*
 * Undo records for edits to a DBDocument kept at a given position in an ArrayList. One class
 * covers the relative-path flag together with the file path, one covers the file path alone, and
 * one covers the three status strings. Each constructor stores the index and the values to bring
 * back. Restore looks the document up, saves its current values in a new memento of the same kind,
 * writes the stored values back and returns that new memento. Calling Restore on the returned
 * memento swaps the values again, so undo and redo share one path.
 */
using System.Collections;
using DatabaseEditor;
using Memento;

namespace DocumentPathMementos
{
    class DocumentPathMemento : MementoBase
    {
        int DocumentIndex;
        bool oldIsRelativeValue;
        string oldDBPath;

        public DocumentPathMemento(int in_docIndex, bool in_isRelativeValue, string in_DBPath)
        {
            this.DocumentIndex = in_docIndex;
            this.oldIsRelativeValue = in_isRelativeValue;
            this.oldDBPath = in_DBPath;
        }

        public override IMemento<ArrayList> Restore(ArrayList state)
        {
            // The list must hold a DBDocument at DocumentIndex. Any other element type makes the
            // cast throw, and an index outside the list throws from the ArrayList indexer.
            var editingDocument = (DBDocument)state[DocumentIndex];

            //redo memento (which is the type of memento that will be returned)
            var redoMemento = new DocumentPathMemento(DocumentIndex, editingDocument.IsRelativePath, editingDocument.DBFilePath);
            
            //push restored values to the document
            editingDocument.IsRelativePath= this.oldIsRelativeValue;
            editingDocument.DBFilePath= this.oldDBPath;
            
            // The redo memento was built before the writes above. If it were built after them, it
            // would hold the restored values and redo would change nothing.
            return redoMemento;
        }
    }
}

namespace DocumentFileMementos
{
    class DocumentFileMemento : MementoBase
    {
        int DocumentIndex;
        string oldDBValue;

        public DocumentFileMemento(int in_docIndex, string in_DBValue)
        {
            this.DocumentIndex = in_docIndex;
            this.oldDBValue = in_DBValue;
        }

        public override IMemento<ArrayList> Restore(ArrayList state)
        {
            var editingDocument = (DBDocument)state[DocumentIndex];

            //redo memento (which is the type of memento that will be returned)
            var redoMemento = new DocumentFileMemento(DocumentIndex, editingDocument.DBFilePath);

            //push restored values to the document
            editingDocument.DBFilePath = this.oldDBValue;

            return redoMemento;
        }
    }
}

namespace DocumentStatusMementos
{
    class DocumentStatusMemento : MementoBase
    {
        int DocumentIndex;
        string oldDBStatus;
        string oldDBStatusRead;
        string oldDBStatusWrite;
        
        
        
        public DocumentStatusMemento(int in_docIndex, string in_DBStatus, string in_DBStatusRead, string in_DBStatusWrite)
        {
            this.DocumentIndex = in_docIndex;
            this.oldDBStatus = in_DBStatus;
            this.oldDBStatusRead = in_DBStatusRead;
            this.oldDBStatusWrite = in_DBStatusWrite;
        }

        public override IMemento<ArrayList> Restore(ArrayList state)
        {
            var editingDocument = (DBDocument)state[DocumentIndex];

            //redo memento (which is the type of memento that will be returned)
            var redoMemento = new DocumentStatusMemento(DocumentIndex, editingDocument.Status, editingDocument.StatusRead, editingDocument.StatusWrite);

            //push restored values to the document
            editingDocument.Status = this.oldDBStatus;
            // Status, StatusRead and StatusWrite are saved and restored together as one step.
            editingDocument.StatusRead = this.oldDBStatusRead;
            editingDocument.StatusWrite = this.oldDBStatusWrite;


            return redoMemento;
        }
    }
}
