using System;

namespace LanguageEditor
{
    /// <summary>
    /// Factory for LanguageView.
    /// </summary>
    public class LanguageViewFactory : Editors.IViewFactory
    {
        /// <summary>
        /// Always returns null; this factory supplies neither a view nor a view type.
        /// </summary>
        public Editors.IView Create(ref Editors.IDocument doc)
        {
            return null;
        }


        /// <summary>
        /// Return the type of the view.
        /// </summary>
        public Type ViewType
        {
            get
            {
                return null;
            }
        }
    }
}
