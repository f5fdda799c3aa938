/*
 * Locates tables and figures inside the rich text document and routes selection. GetTable climbs
 * from a caret position through cell, row and row group to a table, and GetTableID maps that table
 * to its key in the report document's table dictionary. GetFigure checks whether a figure is
 * reachable among the document's paragraphs. GenerateSelectedEvent forwards an object to one of
 * three handlers, and UpdateAdorners strips resize adorners from the active chart and chart image.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using Editors;
using ReportEditor.Objects;

namespace ReportEditor
{
	/// <summary>
	/// Interaction logic for ReportView.xaml
	/// </summary>
	public partial class ReportView : ScrollViewer, IView
	{
		public void GenerateSelectedEvent(object obj)
		{
			// At most one handler fires, tried in order chart, table, property container; an
			// RChart with no chart handler can still reach the property container handler.
			if (chartSelectedHandler != null && obj is RChart)
			{
				chartSelectedHandler(obj as RChart, null);
				return;
			}
			if (dataGridSelectedHandler != null && obj is RTable)
			{
				dataGridSelectedHandler(obj as RTable, null);
				return;
			}
			if (documentSelectedHandler != null && obj is IPropertyContainer)
				documentSelectedHandler(obj as IPropertyContainer, null);
		}

		private void UpdateAdorners()
		{
			if (adornerLayer == null)
				return;
			if (activeChart != null)
			{
				var chartAdorners = adornerLayer.GetAdorners(activeChart);
				ResizingAdorner chartAdorner = null;
				if (chartAdorners != null)
					chartAdorner = chartAdorners.FirstOrDefault(p => p is ResizingAdorner) as ResizingAdorner;
				if (chartAdorner != null)
					adornerLayer.Remove(chartAdorner);
			}
			if (chartImage == null)
				return;
			var imageAdorners = adornerLayer.GetAdorners(chartImage);
			if (imageAdorners == null)
				return;
			ResizingAdorner imageAdorner = imageAdorners.FirstOrDefault(p => p is ResizingAdorner) as ResizingAdorner;
			if (imageAdorner != null)
				adornerLayer.Remove(imageAdorner);
		}

		public int GetTableID(Table table)
		{
			int id = -1;
			// Linear search by reference; -1 means the table is not registered.
			foreach (var kv in reportDocument.TableDictionary)
			{
				if (kv.Value == table)
				{
					id = kv.Key;
					break;
				}
			}
			return id;
		}
	
		public Table GetTable(TextPointer currentTP, ref Figure figure)
		{
			if (currentTP.Paragraph == null)
				return null;
			var parent = currentTP.Paragraph.Parent;
			// A paragraph nested deeper inside a cell, such as within a list, yields null.
			if (!(parent is TableCell))
				return null;
			var tableCell = parent as TableCell;
			var tableRow = tableCell.Parent as TableRow;
			if (tableRow == null)
				return null;
			var grp = tableRow.Parent as TableRowGroup;
			if (grp == null)
				return null;
		    var tbl = grp.Parent as Table;
            if (tbl == null)
                return null;
            // Set only when a table is found, and to null if the table is not inside a Figure.
            figure = tbl.Parent as Figure;
			return tbl;
		}

		public Figure GetFigure(Figure figure)
		{
			var blocks = RTBReport.Document.Blocks;
			if (blocks == null)
				return null;
			// Searches top-level paragraphs and the direct children of their spans only; deeper
			// nesting returns null.
			foreach (var block in blocks)
			{
				if (!(block is Paragraph))
					continue;
				foreach (var span in (block as Paragraph).Inlines)
				{
					if (span is Figure && span == figure)
					{
						var img = (span as Figure);
						figure = img;
						return figure;
					}
					if (!(span is Span))
						continue;
					var inline = (span as Span).Inlines.FirstInline;
				    while (inline != null)
					{
						if (inline is Figure && inline == figure)
						{
							figure = (inline as Figure);

							return figure;
						}
						inline = inline.NextInline;
					}
				}
			}
			return null;
		}
	}
}
