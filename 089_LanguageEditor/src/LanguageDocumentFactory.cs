using ConfigSuite;
using ConfigSuite.Internationalization;
using Kernel.Helpers;
using Kernel.Messages;
using System;
using System.Diagnostics.CodeAnalysis;
using System.IO;

namespace LanguageEditor
{
    /// <summary>
    /// Factory class for LanguageEditor DocumentFactory.
    /// </summary>
    public class LanguageDocumentFactory : Editors.IDocumentFactory
    {
        /// <summary>
        /// Factory instance.
        /// </summary>
        private static LanguageDocumentFactory instance = null;

        /// <summary>
        /// Create a document.
        /// </summary>
        /// <returns>LanguageDocument</returns>
        Editors.IDocument Editors.IDocumentFactory.Create()
        {
            // Each call returns a new, separate LanguageDocument; the factory keeps no reference
            // to it.
            return new LanguageDocument();
        }


        /// <summary>
        /// Gibt den Typ (der Klasse) des von der Factory erzeugten Dokuments zurück.
        /// </summary>
        public Type DocumentType
        {
            // Kept the same as the class Create returns, so type lookups and created documents
            // agree.
            get { return typeof(LanguageDocument); }
        }
    }
}
