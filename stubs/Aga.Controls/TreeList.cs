// Stand-in for Aga.Controls.Tree (the WPF tree list, not served): a ListView whose rows are the visible nodes of a tree;
// the children of a node come from the ITreeModel and are put in the rows below it when the node is expanded.
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;

namespace Aga.Controls.Tree
{
    /// <summary>Gives the children of a node (null: the roots) and tells whether a node has children.</summary>
    public interface ITreeModel
    {
        IEnumerable GetChildren(object parent);

        bool HasChildren(object parent);
    }

    /// <summary>An observable list that also inserts and removes ranges.</summary>
    public class ObservableCollectionAdv<T> : ObservableCollection<T>
    {
        public void InsertRange(int index, IEnumerable<T> items)
        {
            foreach (T item in items)
                Insert(index++, item);
        }

        public void RemoveRange(int index, int count)
        {
            for (int i = 0; i < count && index < Count; i++)
                RemoveAt(index);
        }
    }

    /// <summary>A node of the tree; Tag is the model's object.</summary>
    public class TreeNode : INotifyPropertyChanged
    {
        private readonly TreeList tree;
        private bool isExpanded;

        public TreeNode(TreeList tree, object tag)
        {
            this.tree = tree;
            Tag = tag;
            Children = new ObservableCollection<TreeNode>();
            Children.CollectionChanged += (s, e) =>
            {
                if (e.NewItems != null)
                    foreach (TreeNode child in e.NewItems)
                        child.Parent = this;
            };
        }

        public event PropertyChangedEventHandler PropertyChanged;

        public object Tag { get; }

        public TreeNode Parent { get; private set; }

        public ObservableCollection<TreeNode> Children { get; }

        /// <summary>True once the children were asked of the model.</summary>
        public bool IsExpandedOnce { get; set; }

        public bool IsExpandable
        {
            get { return Children.Count > 0 || (tree?.Model != null && tree.Model.HasChildren(Tag)); }
        }

        public bool IsExpanded
        {
            get { return isExpanded; }
            set
            {
                if (tree != null)
                    tree.SetIsExpanded(this, value);
                else
                    SetExpanded(value);
            }
        }

        internal void SetExpanded(bool value)
        {
            if (isExpanded == value)
                return;
            isExpanded = value;
            OnPropertyChanged("IsExpanded");
        }

        /// <summary>Subscribes the handler once (an earlier subscription of it is removed first).</summary>
        public void RegisterOnPropertyChanged(PropertyChangedEventHandler handler)
        {
            PropertyChanged -= handler;
            PropertyChanged += handler;
        }

        protected void OnPropertyChanged(string name)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(name));
        }
    }

    /// <summary>The row container of a node.</summary>
    public class TreeListItem : ListViewItem
    {
        public TreeNode Node { get; internal set; }
    }

    /// <summary>The expand/collapse button of a row.</summary>
    public class RowExpander : Control
    {
    }

    /// <summary>A list view of the visible nodes of the model's tree.</summary>
    public class TreeList : ListView
    {
        private ITreeModel model;
        private readonly TreeNode root;

        public TreeList()
        {
            root = new TreeNode(this, null);
            Rows = new ObservableCollectionAdv<TreeNode>();
            ItemsSource = Rows;
        }

        /// <summary>The visible nodes, in display order.</summary>
        public ObservableCollectionAdv<TreeNode> Rows { get; }

        /// <summary>The top-level nodes.</summary>
        public ObservableCollection<TreeNode> Nodes
        {
            get { return root.Children; }
        }

        public ITreeModel Model
        {
            get { return model; }
            set
            {
                model = value;
                root.Children.Clear();
                Rows.Clear();
                CreateChildrenNodes(root);
            }
        }

        /// <summary>Asks the model for the children of the node and shows them below it.</summary>
        public void CreateChildrenNodes(TreeNode node)
        {
            node.IsExpandedOnce = true;
            if (model == null)
                return;
            int index = node == root ? Rows.Count : Rows.IndexOf(node) + 1;
            var created = new List<TreeNode>();
            foreach (object child in model.GetChildren(node.Tag) ?? new object[0])
            {
                var childNode = new TreeNode(this, child);
                node.Children.Add(childNode);
                created.Add(childNode);
            }
            if (node == root || (index > 0 && node.IsExpanded))
                Rows.InsertRange(index, created);
        }

        /// <summary>Expands (shows the children rows, created on the first time) or collapses a node.</summary>
        public void SetIsExpanded(TreeNode node, bool value)
        {
            if (node.IsExpanded == value)
                return;
            node.SetExpanded(value);
            int index = Rows.IndexOf(node);
            if (value)
            {
                if (!node.IsExpandedOnce)
                {
                    CreateChildrenNodes(node);
                    return;
                }
                if (index >= 0)
                    Rows.InsertRange(index + 1, VisibleDescendants(node));
            }
            else if (index >= 0)
            {
                Rows.RemoveRange(index + 1, VisibleDescendants(node).Count);
            }
        }

        private static List<TreeNode> VisibleDescendants(TreeNode node)
        {
            var list = new List<TreeNode>();
            foreach (TreeNode child in node.Children)
            {
                list.Add(child);
                if (child.IsExpanded)
                    list.AddRange(VisibleDescendants(child));
            }
            return list;
        }

        protected override DependencyObject GetContainerForItemOverride()
        {
            return new TreeListItem();
        }

        protected override bool IsItemItsOwnContainerOverride(object item)
        {
            return item is TreeListItem;
        }

        protected override void PrepareContainerForItemOverride(DependencyObject element, object item)
        {
            ((TreeListItem)element).Node = item as TreeNode;
            base.PrepareContainerForItemOverride(element, item);
        }
    }
}
