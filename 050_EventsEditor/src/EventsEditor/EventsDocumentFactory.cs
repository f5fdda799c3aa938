/*
 * Implements IDocumentFactory: each Create call returns a new EventsDocument, and DocumentType
 * reports that same type.
 */
using System;
using Editors;

namespace EventsEditor
{
    public class EventsDocumentFactory : IDocumentFactory
    {
        public IDocument Create()
        {
            return new EventsDocument();
        }

        public Type DocumentType
        {
            get
            {
                return typeof(EventsDocument);
            }
        }
    }
}
