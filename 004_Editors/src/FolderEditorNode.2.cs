using System.Windows.Controls;

namespace Editors
{
    /// <summary>
    /// A tree view item type that adds no members of its own.
    /// </summary>
    public class FolderEditorNode : TreeViewItem
    {
    }
}
