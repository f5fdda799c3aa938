/*
 * Supplies the editor framework with new OPCDADocument instances and reports that type.
 */
using System;
using Editors;

namespace OPCDAClientEditor
{
    public class OPCDADocumentFactory : IDocumentFactory
    {
        public Type DocumentType => typeof(OPCDADocument);

        IDocument IDocumentFactory.Create()
        {
            return new OPCDADocument();
        }
    }
}
