using System.Collections.Generic;
using System.Windows.Media;

namespace Editors.Controls
{
    /// <summary>Walks the visual tree (BoolControl looks for the list box of an auto-complete drop-down with it).</summary>
    internal static class VisualHelper
    {
        /// <summary>The direct visual children of a visual (none for null), in their order.</summary>
        public static Visual[] GetVisualChildren(Visual parent)
        {
            var children = new List<Visual>();
            if (parent != null)
                for (int i = 0; i < VisualTreeHelper.GetChildrenCount(parent); i++)
                    if (VisualTreeHelper.GetChild(parent, i) is Visual child)
                        children.Add(child);
            return children.ToArray();
        }
    }
}
