using System;
using Kernel.Helpers;
using Kernel.Tag;

namespace Editors
{
    /// <summary>
    /// A tag of a document group with its communication URI.
    /// </summary>
    public interface IGroupItem : IDisposable
    {
        ICommURI CommUri { get; set; }

        string TagName { get; set; }

        ITag Tag { get; }
    }
}
