using System;
using Aga.Controls.Tree;
using Kernel.Tag;

namespace DataTreeViewer
{
    /// <summary>
    /// The watcher's tree list: each row's node carries a RowStruct. The last row is the empty entry row the model's
    /// NewNode gives; the watched tags are added in front of it.
    /// </summary>
    public class TagTreeList : TreeList
    {
        /// <summary>The model; setting it starts the tree with the empty entry row.</summary>
        public new ITreeModel Model
        {
            get { return base.Model; }
            set
            {
                base.Model = value;
                CleanRows();
            }
        }

        /// <summary>Whether expanding a row may add its subtree; the row expander switches it.</summary>
        public bool AllowAddSubtrExpansion { get; set; } = true;

        /// <summary>
        /// Adds a top-level row for a watched tag in front of the given row (the entry row) and returns its node.
        /// </summary>
        public TreeNode AddChildren(TreeNode before, string tagName, object tag, int rowType, string type, string value, string quality, string timeStamp)
        {
            RowStruct row = new RowStruct()
            {
                tagName = tagName,
                Tag = tag as ITagProperty,
                rowType = (RowStructType)rowType,
                rowStringType = type,
                value = value,
                quality = quality,
                timeStamp = timeStamp,
                isEnabled = true,
                IsZeroLevel = true,
                DataType = !string.IsNullOrEmpty(type) && Enum.IsDefined(typeof(EnumTagType), type) ? ViewerTagManager.GetFakeTag(type).GetType() : null
            };
            TreeNode node = new TreeNode(this, row);
            int nodeIndex = Nodes.IndexOf(before);
            Nodes.Insert(nodeIndex < 0 ? Nodes.Count : nodeIndex, node);
            int rowIndex = Rows.IndexOf(before);
            Rows.Insert(rowIndex < 0 ? Rows.Count : rowIndex, node);
            return node;
        }

        /// <summary>Removes every row and leaves the empty entry row.</summary>
        public void CleanRows()
        {
            Nodes.Clear();
            Rows.Clear();
            TreeNode entry = new TreeNode(this, (Model as TagTreeModel)?.NewNode() ?? new RowStruct());
            Nodes.Add(entry);
            Rows.Add(entry);
        }

        /// <summary>Redraws the rows (their RowStruct values may have changed).</summary>
        public void RefreshItens()
        {
            Items.Refresh();
        }
    }
}
