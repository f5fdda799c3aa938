/*
 * Builds the data grid tables, parses dragged XAML fragments, and returns selected text with its
 * "\v<Insert...>" marker tags kept. GetTextWithReferences copies the report through a XAML round
 * trip and trims the copy to the selection. It reads the starting paragraph's text through
 * SearchInBlocks and locates each tag. It then returns the head, the tail or the whole text,
 * whichever matches the selection once spaces and tags are ignored.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Markup;
using System.Xml;
using Editors;
using ReportEditor.Objects;

namespace ReportEditor
{
	public partial class ReportView : ScrollViewer, INotifyPropertyChanged, IView, ISelectable, IDisposable, IComponentConnector
	{
		public void LoadDataGrids(bool memento = false)
		{
			if (reportDocument != null)
			{
				foreach (RDataGrid dataGrid in reportDocument.DataGrids)
				{
					dataGrid.CreateTable(null);
				}
			}
		}

		private void LoadXamlFragments(DragContext context)
		{
			foreach (object item in context.GetObjects())
			{
				XamlReader.Load(item as MemoryStream);
			}
		}

		public string GetTextWithReferences(TextSelection selection)
		{
			try
			{
				if (selection == null || selection.Start == null || selection.End == null)
				{
					return null;
				}

				// The XAML round trip gives a separate copy, so the deletions below leave the live
				// document untouched.
				RichTextBox copy = new RichTextBox();
				XmlDocument xml = new XmlDocument();
				xml.LoadXml(XamlWriter.Save(rtbReport.Document));
				copy.Document = (FlowDocument)XamlReader.Load(new XmlNodeReader(xml));

				// Offsets come from rtbReport's own selection and are applied to the copy, which
				// has the same structure.
				int startOffset = rtbReport.Document.ContentStart.GetOffsetToPosition(rtbReport.Selection.Start);
				int endOffset = rtbReport.Document.ContentStart.GetOffsetToPosition(rtbReport.Selection.End);

				// The part after the selection is cut first, so the start offset still points to
				// the same place when the part before it is cut.
				copy.Selection.Select(copy.Document.ContentStart.GetPositionAtOffset(endOffset) ?? copy.Document.ContentEnd, copy.Document.ContentEnd);
				copy.Selection.Text = "";
				copy.Selection.Select(copy.Document.ContentStart, copy.Document.ContentStart.GetPositionAtOffset(startOffset) ?? copy.Document.ContentStart);
				copy.Selection.Text = "";
				copy.SelectAll();

				if (copy.Selection.Start.Paragraph == null)
				{
					return selection.Text;
				}

				string text = "";
				Figure figure = new Figure();
				// When the selection starts in a table, the live paragraph is read instead of the
				// trimmed copy.
				if (GetTable(selection.Start, ref figure) != null)
				{
					text = SearchInBlocks(selection.Start.Paragraph);
				}
				else
				{
					text = SearchInBlocks(copy.Selection.Start.Paragraph);
				}

				if (!text.Contains("\v<InsertPasted"))
				{
					return selection.Text;
				}

				// Maps each tag start to the next '>'. A tag with no '>' after it is skipped.
				Dictionary<int, int> tags = new Dictionary<int, int>();
				int tagStart = text.IndexOf("\v<Insert");
				while (tagStart >= 0)
				{
					int tagEnd = text.IndexOf(">", tagStart);
					if (tagEnd >= 0)
					{
						tags.Add(tagStart, tagEnd);
					}
					tagStart = text.IndexOf("\v<Insert", tagStart + 1);
				}

				List<int> starts = tags.Keys.ToList();
				List<int> ends = tags.Values.ToList();

				// Keeps only tag characters and spaces. "a \v<InsertX>b" gives " \v<InsertX>".
				if (string.IsNullOrWhiteSpace(selection.Text))
				{
					string kept = "";
					for (int index = 0; index < text.Length; index++)
					{
						bool outsideTags = true;
						for (int tag = 0; tag < tags.Count; tag++)
						{
							if (index >= starts[tag] && index <= ends[tag])
							{
								outsideTags = false;
							}
						}
						char character = text[index];
						if (!outsideTags || character.ToString() == " ")
						{
							kept += character;
						}
					}
					if (selection.Text == " ")
					{
						return kept.Trim();
					}
					return kept;
				}

				// The head ends at the last tag's '>', and the tail starts at the first tag.
				string head = text;
				if (ends[ends.Count - 1] != text.Length - 1)
				{
					head = text.Remove(ends[ends.Count - 1] + 1);
				}
				string tail = text.Remove(0, starts[0]);

				string plain = head;
				// Tags are removed from the back so the earlier indices stay valid.
				for (int tag = tags.Count - 1; tag >= 0; tag--)
				{
					plain = plain.Remove(starts[tag], ends[tag] - starts[tag] + 1);
				}

				string selected = selection.Text.Replace(" ", "");
				if (plain.Replace(" ", "").Equals(selected))
				{
					return head;
				}
				// The tail is compared with the span between the first tag start and the last tag
				// end dropped.
				if (tail.Remove(0, ends[ends.Count - 1] - starts[0] + 1).Replace(" ", "").Equals(selected))
				{
					return tail;
				}
				return text;
			}
			catch (Exception)
			{
				// Any failure falls back to the plain selection text.
				return selection.Text;
			}
		}
	}
}
