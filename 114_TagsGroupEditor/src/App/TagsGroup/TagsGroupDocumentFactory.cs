/*
 * Supplies the editor framework with new TagsGroupDocument instances and reports that same type
 * through DocumentType.
 */
using System;
using TagsGroupEditor;

namespace App.TagsGroup
{
    internal class TagsGroupDocumentFactory : global::Editors.IDocumentFactory
    {
        /// <summary>
        /// Explicit implementation, so Create is callable only through an IDocumentFactory
        /// reference.
        /// </summary>
        global::Editors.IDocument global::Editors.IDocumentFactory.Create()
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
