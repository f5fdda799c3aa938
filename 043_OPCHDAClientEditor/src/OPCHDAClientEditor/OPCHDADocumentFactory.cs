/*
 * Lets the editor framework create new OPCHDADocument instances and learn their type through
 * IDocumentFactory.
 */
using System;

namespace OPCHDAClientEditor
{
    public class OPCHDADocumentFactory : Editors.IDocumentFactory
    {
        public Editors.IDocument Create()
        {
            return new OPCHDADocument();
        }

        public Type DocumentType
        {
            get { return typeof(OPCHDADocument); }
        }
    }
}
