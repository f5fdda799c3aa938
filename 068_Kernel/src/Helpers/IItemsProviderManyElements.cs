using System.Collections.Generic;

namespace Kernel.Helpers
{
    /// <summary>
    /// Items provider that could have many elements and uses an editor that
    /// shows multiple selection, otherwise the performance will be afected.
    /// </summary>
    public interface IItemsProviderManyElements
    {
        /// <summary>
        /// Gets the selected elements indexes.
        /// </summary>
        List<int> Indexes { get; }
    }
}
