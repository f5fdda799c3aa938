/*
 * Creates empty TagsGroupDocument instances for the editor framework and reports that type through
 * DocumentType, so callers can match this factory to its documents.
 */
using Editors;
using System;

namespace TagsGroupDocumentFactories
{
    class TagsGroupDocumentFactory : IDocumentFactory
    {
        IDocument IDocumentFactory.Create()
        {
            return new TagsGroupEditor.TagsGroupDocument();
        }

        public Type DocumentType
        {
            get
            {
                return typeof(TagsGroupEditor.TagsGroupDocument);
            }
        }
    }
}
