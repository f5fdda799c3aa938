/*
 * Wraps a DependencyObject as a visual-tree node. VisualTreeHelper supplies the children by index
 * and the parent, and each one comes back in a new walker.
 */
using HuxO1s0ngdr78NwGEp92;
using System.Windows;
using System.Windows.Media;
using System.Collections.Generic;

namespace VisualTreeWalk
{
	internal class VisualTreeWalker : TreeNode<DependencyObject>
	{
		private object node;

		public VisualTreeWalker(DependencyObject element)
		{
			node = element;
		}

		public IEnumerable<TreeNode<DependencyObject>> EnumerateDescendants()
		{
			DependencyObject element = (DependencyObject)node;
			// The child count is read once when enumeration starts. Each child is then fetched
			// only when the caller asks for the next item, so stopping early skips the remaining
			// GetChild calls.
			int count = VisualTreeHelper.GetChildrenCount(element);
			int index = 0;
			while (index < count)
			{
				DependencyObject child = VisualTreeHelper.GetChild(element, index);
				yield return new VisualTreeWalker(child);
				int next = index + 1;
				index = next;
			}
		}

		public TreeNode<DependencyObject> ParentNode()
		{
			DependencyObject parent = VisualTreeHelper.GetParent((DependencyObject)node);
			return new VisualTreeWalker(parent);
		}

		public DependencyObject ToElement()
		{
			return (DependencyObject)node;
		}
	}
}
