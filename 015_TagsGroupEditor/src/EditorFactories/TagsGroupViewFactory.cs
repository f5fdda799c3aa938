/*
 * Implements the editor framework's view factory for tag group documents: it builds a
 * TagsGroupDock, hands it the document and returns the resulting view.
 */
using System.Resources;
using System.Runtime.CompilerServices;
using System;

namespace EditorFactories
{
    class TagsGroupViewFactory : Editors.IViewFactory
    {
        public Editors.IView Create(ref Editors.IDocument document)
        {
            TagsGroupEditor.DockableWindows.TagsGroupDock TG  = new TagsGroupEditor.DockableWindows.TagsGroupDock();
            // The ref parameter is only read; the cast gives null for any document that is not a
            // TagsGroupDocument.
            return TG.CreateView(document as TagsGroupEditor.TagsGroupDocument);
        }

        public Type ViewType
        {
            get
            {
                return typeof(TagsGroupEditor.DockableWindows.TagsGroupDock);
            }
        }
    }
}
