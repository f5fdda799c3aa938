/*
 * Creates empty DBDocument instances for the editor framework and reports that type as the one it
 * produces.
 */
using Editors;
using System;

namespace DatabaseEditor
{
    public class DBDocumentFactory : IDocumentFactory
    {
        IDocument IDocumentFactory.Create()
        {
            return new DBDocument();
        }

        public Type DocumentType
        {
            get { return typeof(DBDocument); }
        }
    }

}
