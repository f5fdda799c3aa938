using System;

namespace Editors
{
    /// <summary>
    /// Creates the empty documents an editor opens or fills.
    /// </summary>
    public interface IDocumentFactory
    {
        IDocument Create();

        Type DocumentType { get; }
    }
}
