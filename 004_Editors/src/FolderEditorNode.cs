/*
 * A tree view item subclass with no added members or behavior.
 */
using System.Windows.Controls;

namespace Editors
{
    public class FolderEditorNode : TreeViewItem
    {
        public FolderEditorNode()
        {
        }
    }
}
