using System;
using Editors;

namespace Bootstrap
{
    /// <summary>
    /// View factory of the events editor on Linux: there are no views there.
    /// </summary>
    internal partial class EditorViewFactory
    {
        public IView Create(ref IDocument document)
        {
            throw new NotSupportedException("The events editor has no view on Linux");
        }

        public Type ViewType
        {
            get { throw new NotSupportedException("The events editor has no view on Linux"); }
        }
    }
}
