using System;

namespace Editors
{
    /// <summary>
    /// Creates the view that edits a document. The Linux factories throw: there are no views there.
    /// </summary>
    public interface IViewFactory
    {
        IView Create(ref IDocument document);

        Type ViewType { get; }
    }
}
