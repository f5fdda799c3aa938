/*
 * Creates TagsGroupDocument instances through IDocumentFactory and reports that class as the
 * document type it produces.
 */
using System;

using Editors;

using TagsGroupEditor;

namespace TagsGroupEditorFactories
{
    class TagsGroupDocumentFactory : IDocumentFactory
    {
        /// <summary>
        /// Explicit implementation, so Create is callable only through an IDocumentFactory
        /// reference.
        /// </summary>
        Editors.IDocument Editors.IDocumentFactory.Create()
        {
            return new TagsGroupDocument();
        }
        public Type DocumentType
        {
            get
            {
                return typeof(TagsGroupDocument);
            }
        }
    }
}
