/*
 * Builds new, empty function library documents for the editor framework and reports their concrete
 * document type.
 */
using System;
using Editors;

namespace FunctionLibrary
{
    public class FunctionLibraryDocumentFactory : IDocumentFactory
    {
        public IDocument Create()
        {
            // Each call returns a fresh instance; nothing is cached or shared.
            return new FunctionLibraryDocument();
        }

        public Type DocumentType { get { return typeof(FunctionLibraryDocument); } }
    }
}
