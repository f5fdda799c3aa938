using Editors;
using System;

namespace OPCUAClientEditor
{
    /// <summary>
    /// Document factory
    /// </summary>
    public class OPCUADocumentFactory : IDocumentFactory
    {

        /// <summary>
        /// Create document
        /// </summary>
        public IDocument Create()
        {
            // Each call returns a new, separate document whose type must stay matched with
            // DocumentType.
            return new OPCUADocument();
        }

        /// <summary>
        /// Document type
        /// </summary>
        public Type DocumentType { get => typeof(OPCUADocument); }
    }
}
