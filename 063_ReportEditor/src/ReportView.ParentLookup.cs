/*
 * Finds the nearest ListItem, List or Paragraph at or above an element in the WPF logical tree, or
 * the first Paragraph at or below it, and marks the report document as modified. Upward searches
 * climb with LogicalTreeHelper.GetParent and give null once the root is passed. The downward
 * search is a recursive depth-first walk.
 */
using Memento;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Documents;
using Shapes = System.Windows.Shapes;
using Editors;
using System.Windows.Markup;
using RtfPipe;
using System.Windows.Media.TextFormatting;

namespace ReportEditor
{
	/// <summary>
	/// ReportView that provides a visual representation of a document
	/// </summary>
	public partial class ReportView : ScrollViewer, INotifyPropertyChanged, IView, ISelectable, IDisposable
	{
		private void MarkDocumentDirty()
		{
			// Unhooks this same method, wrapped in a DataGridInsertCallback, from the
			// document-properties observer before setting the flag.
			DetachDocPropertiesObserver(new DataGridInsertCallback(MarkDocumentDirty));
			reportDocument.IsDirty = true;
		}
		private ListItem FindListItem(DependencyObject o)
		{
			ListItem liTarget = null;
			// The element itself is tested first, so a ListItem passed in is returned unchanged;
			// the loop ends on a match or when GetParent yields null.
			while (liTarget == null)
			{
				if (o == null)
					return null;

				liTarget = o as ListItem;
				o = LogicalTreeHelper.GetParent(o);
			}
			return liTarget;
		}
		private System.Windows.Documents.List FindList(DependencyObject o)
		{
			System.Windows.Documents.List liTarget = null;
			// Same upward walk as FindListItem, matching a List instead.
			while (liTarget == null)
			{
				if (o == null)
					return null;

				liTarget = o as System.Windows.Documents.List;
				o = LogicalTreeHelper.GetParent(o);
			}
			return liTarget;
		}
		private System.Windows.Documents.Paragraph FindParagraph(DependencyObject o)
		{
			System.Windows.Documents.Paragraph paraTarget = null;
			// Same upward walk, matching a Paragraph; an element nested in a Paragraph returns
			// that Paragraph.
			while (paraTarget == null)
			{
				if (o == null)
					return null;

				paraTarget = o as System.Windows.Documents.Paragraph;
				o = LogicalTreeHelper.GetParent(o);
			}
			return paraTarget;
		}
		private System.Windows.Documents.Paragraph FindParagraphInChildren(DependencyObject o)
		{
			if (o == null)
				return null;
			System.Windows.Documents.Paragraph result = o as System.Windows.Documents.Paragraph;
			if (result != null)
				return result;
			// Children are visited in order and the first Paragraph found in pre-order wins;
			// children that are not DependencyObjects, such as plain strings, become null and are
			// skipped by the null check.
			foreach (object obj in LogicalTreeHelper.GetChildren(o))
			{
				System.Windows.Documents.Paragraph temp = FindParagraphInChildren(obj as DependencyObject);
				if (temp != null)
					return temp;
			}
			return null;
		}
	}
}
