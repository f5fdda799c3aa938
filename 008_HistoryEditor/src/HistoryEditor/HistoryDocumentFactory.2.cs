/*
 * Creates a new HistoryDocument on every Create call and reports HistoryDocument as its type.
 */
using System;
using Editors;

namespace HistoryEditor
{
    public class HistoryDocumentFactory : IDocumentFactory
    {
        public IDocument Create() => new HistoryDocument();

        public Type DocumentType => typeof(HistoryDocument);
    }
}
