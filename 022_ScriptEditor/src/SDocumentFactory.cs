/*
 * Creates blank SDocument instances for the editor framework and reports SDocument as the document
 * type.
 */
using System;
using Editors;

namespace ScriptEditor
{
    public class SDocumentFactory : IDocumentFactory
    {
        IDocument IDocumentFactory.Create()
        {
            return new SDocument();
        }

        public Type DocumentType => typeof(SDocument);
    }
}
