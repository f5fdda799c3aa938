/*
 * Builds new, empty tags group documents for the editor framework, and keeps one shared factory in
 * a static field that callers check before casting.
 */
using System;
using Editors;

namespace App.TagsGroups
{
    internal class TagsGroupDocumentFactory : Editors.IDocumentFactory
    {
        internal static object Instance;

        /// <summary>
        /// Implemented explicitly, so Create is reachable only through an IDocumentFactory
        /// reference.
        /// </summary>
        Editors.IDocument Editors.IDocumentFactory.Create() => new TagsGroupEditor.TagsGroupDocument();

        public Type DocumentType => typeof(TagsGroupEditor.TagsGroupDocument);

        public TagsGroupDocumentFactory()
        {
        }

        internal static bool HasNoInstance() => Instance == null;

        /// <summary>
        /// Returns null while Instance is unset; any other non-factory value makes the cast throw.
        /// </summary>
        internal static TagsGroupDocumentFactory GetInstance() => (TagsGroupDocumentFactory)Instance;
    }
}
