/*
 * Wraps a DependencyObject as a logical-tree node so callers can walk the tree. Each step, to a
 * child or to the parent, goes through LogicalTreeHelper and returns a fresh walker around the
 * element it reaches.
 */
using HuxO1s0ngdr78NwGEp92;
using System.Windows;
using System.Linq;
using System.Collections.Generic;

namespace LogicalTreeWalk
{
	internal class LogicalTreeWalker : TreeNode<DependencyObject>
	{
		private object node;

		public LogicalTreeWalker(DependencyObject element)
		{
			node = element;
		}

		public IEnumerable<TreeNode<DependencyObject>> EnumerateDescendants()
		{
			DependencyObject obj = (DependencyObject)node;
			// OfType keeps only DependencyObject children, so logical children such as plain
			// strings are skipped rather than failing the cast.
			IEnumerable<DependencyObject> children = LogicalTreeHelper.GetChildren(obj).OfType<DependencyObject>();
			foreach (DependencyObject child in children)
			{
				yield return new LogicalTreeWalker(child);
			}
		}

		public TreeNode<DependencyObject> ParentNode()
		{
			DependencyObject parent = LogicalTreeHelper.GetParent((DependencyObject)node);
			return new LogicalTreeWalker(parent);
		}

		public DependencyObject ToElement()
		{
			return (DependencyObject)node;
		}
	}
}
