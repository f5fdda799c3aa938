/*
 * Creates OPCUADocument objects for IDocumentFactory callers and reports that type.
 */
using Editors;
using System;

namespace OPCUAClientEditor
{

    public class OPCUADocumentFactory : IDocumentFactory
    {
        public IDocument Create()
        {
            // Each call returns a new instance.
            return new OPCUADocument();
        }

        public Type DocumentType => typeof(OPCUADocument);
    }
}
