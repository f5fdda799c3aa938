/*
 * Builds a fresh VXLDocument on every Create call and reports VXLDocument as its document type.
 */
using Editors;
using System;
using VXLEditor;

namespace Documents
{
    class VxlDocumentFactory : IDocumentFactory
    {
        public IDocument Create()
        {
            var doc = new VXLDocument();
            return doc;
        }

        /// <summary>
        /// Must match the concrete type Create constructs.
        /// </summary>
        public Type DocumentType => typeof(VXLDocument);
    }
}
