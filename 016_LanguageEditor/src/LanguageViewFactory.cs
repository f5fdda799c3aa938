/*
 * Creates a LanguageDock view for a document cast to LanguageDocument; ViewType reports that dock
 * type.
 */
using Editors;

namespace LanguageEditor
{
    public class LanguageViewFactory : IViewFactory
    {
        public IView Create(ref IDocument doc)
        {
            return new DockableWindows.LanguageDock().CreateView(doc as LanguageDocument);
        }

        public System.Type ViewType => typeof(DockableWindows.LanguageDock);
    }
}
