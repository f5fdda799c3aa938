/*
 * Adds pictures and tables to the report's rich text editor. Both paths clear the parallel data
 * lists and push an undo memento before they change the document, then insert the new element
 * through reportDocument.InsertElement and record it in the document's image list or table maps.
 * Each table sits inside a Figure and is keyed by a number parsed from its "TableN" tag, so the
 * tag, TableDictionary and TableIDToTableVisual have to agree on that number.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using Editors;
using Kernel.Helpers;
using ReportEditor.Objects;
using ReportEditor.Utils;

namespace ReportEditor
{
	public partial class ReportView : ScrollViewer, INotifyPropertyChanged, IView, ISelectable, IDisposable
	{
		public void InsertImage()
		{
			var imageBrowser = new WPFHelpers.Controls.ImagesBrowser("", true);
			imageBrowser.WindowStartupLocation = WindowStartupLocation.CenterOwner;
			imageBrowser.Owner = Application.Current.MainWindow;

            // The dialog result is not checked; the chosen path is tested in the try block, and
            // any failure there ends the method without changing the document.
            imageBrowser.ShowDialog();
            
			try
			{
				string sourceImage = Paths.ImagesPath + imageBrowser.FilePath;
				// Loading the file with System.Drawing confirms it is a readable image before any
				// undo state is pushed; the probe is disposed when the using block ends.
				using (System.Drawing.Image probeImage = System.Drawing.Image.FromFile(sourceImage))
				if (probeImage != null)
				{
					reportDocument.CleanupParallelDataLists();
					// This runs before the image is added, so the undo step holds the document as
					// it was before the insert.
					PushReportMemento(null);

					reportDocument.IsDirty = true;

					BitmapImage bImg = new BitmapImage();
					bImg.BeginInit();
					bImg.UriSource = new Uri(sourceImage);
					bImg.EndInit();
					Image img = new Image();
					img.Source = bImg;
					// Uniform stretch inside the fixed 200 by 200 box keeps the aspect ratio, so a
					// 400 by 100 picture is drawn at 200 by 50.
					img.Stretch = System.Windows.Media.Stretch.Uniform;
					img.Width = 200;
					img.Height = 200;
					string name = reportDocument.GetNewImageName();
					img.Name = name;
					// The same generated name is stored as Name and Tag.
					img.Tag = name;

					// The image goes in at the end of the current selection.
					reportDocument.InsertElement(img, reportDocument.TextEditor.Selection.End, reportDocument.TextEditor.Document, reportDocument.TextEditor, false);

					reportDocument.Images.Add(new RImage(img));
				}
			}
			catch
			{
			}
		}

		/// <summary>
		/// Inserts the table.
		/// </summary>
		/// <param name="insertPointer">The insert pointer.</param>
		/// <param name="table">The table.</param>
		public void InsertTable(TextPointer insertPointer, Table table = null)
		{
			reportDocument.CleanupParallelDataLists();
			PushReportMemento(null);

			Thickness margin = new Thickness(0);
			Thickness padding = new Thickness(0);
			Thickness borders = new Thickness(0.5);
			double spacing = 0;

			// Falls back in order: the next insertion position after insertPointer, then the
			// caret's insertion position, then the caret itself.
			TextPointer inPointer = insertPointer.GetNextInsertionPosition(LogicalDirection.Forward);
			if (inPointer == null)
				inPointer = rtbReport.CaretPosition.GetInsertionPosition(LogicalDirection.Forward);
			if (inPointer == null)
				inPointer = rtbReport.CaretPosition;

			Figure figure = null;
			Table oldTable = ReportUtil.GetVisualParent<Table>(inPointer);
			// When the target point lies in a table already held by a Figure, and insertPointer
			// itself is outside any table, the new table joins that figure ahead of the old table.
			if (oldTable != null && oldTable.Parent is Figure && ReportUtil.GetVisualParent<Table>(insertPointer) == null)
				figure = oldTable.Parent as Figure;

            // A default table is built only outside undo or redo and when no table was passed. It
            // has a title row spanning both columns, a header row and one data row.
            if (!((ReportDocument)Document).InUndoRedo && table == null)
            {
                table = new Table();
                table.BorderBrush = Brushes.Black;
                table.BorderThickness = borders;
                table.CellSpacing = spacing;
                table.Margin = margin;
                table.Padding = padding;
                table.RowGroups.Add(new TableRowGroup());
                table.RowGroups[0].Rows.Add(new TableRow());
                table.RowGroups[0].Rows.Add(new TableRow());
                table.RowGroups[0].Rows.Add(new TableRow());

                TableRow table_row = table.RowGroups[0].Rows[0];
                Paragraph tableTitle = new Paragraph(new Run("TABLE TITLE"));
                tableTitle.TextAlignment = TextAlignment.Center;
                TableCell table_cell = new TableCell(tableTitle);
                table_cell.BorderBrush = Brushes.Black;
                table_cell.BorderThickness = borders;
                table_cell.ColumnSpan = 2;
                table_row.Cells.Add(table_cell);


                table.Columns.Add(new TableColumn());
                table.Columns.Add(new TableColumn());

                GridLengthConverter converter = new GridLengthConverter();
                // The string "150" converts to a fixed width of 150 device-independent pixels.
                table.Columns[0].Width = (GridLength)converter.ConvertFromString("150");
                table.Columns[1].Width = (GridLength)converter.ConvertFromString("150");


                table_row = table.RowGroups[0].Rows[1];
                table_row.FontWeight = FontWeights.Normal;
                table_cell = new TableCell(new Paragraph(new Run("Column Name 1")));
                table_cell.BorderBrush = Brushes.Black;
                table_cell.BorderThickness = borders;
                table_row.Cells.Add(table_cell);
                table_cell = new TableCell(new Paragraph(new Run("Column Name 2")));
                table_cell.BorderBrush = Brushes.Black;
                table_cell.BorderThickness = borders;
                table_row.Cells.Add(table_cell);

                table_row = table.RowGroups[0].Rows[2];
                table_row.FontWeight = FontWeights.Normal;
                table_cell = new TableCell(new Paragraph(new Run("Data11")));
                table_cell.BorderBrush = Brushes.Black;
                table_cell.BorderThickness = borders;
                table_row.Cells.Add(table_cell);
                table_cell = new TableCell(new Paragraph(new Run("Data12")));
                table_cell.BorderBrush = Brushes.Black;
                table_cell.BorderThickness = borders;
                table_row.Cells.Add(table_cell);
            }

			int id = 0;
			string tag = "";
			// Only an untagged table gets a fresh free index; a tagged table keeps its id.
			if (reportDocument.TableDictionary != null && table.Tag == null)
			{
				id = FindFreeTableIndex();
				tag = "Table" + id.ToString();
				table.Name = tag;
				table.Tag = tag;
			}

			if (table.Tag != null)
			{
				// The id comes back from the tag, so "Table3" gives 3.
				id = Convert.ToInt32(table.Tag.ToString().Replace("Table", ""));

				if (figure != null && oldTable != null)
				{
					figure.Blocks.InsertBefore(oldTable, table);
					RTBReport.CaretPosition = table.ContentEnd;
				}
				else
				{
					figure = new Figure(table);
					figure.Name = String.Concat("TableFigure", id.ToString());
					figure.HorizontalAnchor = FigureHorizontalAnchor.PageLeft;

					reportDocument.InsertElement(figure, inPointer, RTBReport.Document, RTBReport, false);
					RTBReport.CaretPosition = figure.ContentEnd;
				}

				// These checks skip ids that are already registered, such as those of a table
				// inserted again.
				if (!reportDocument.TableDictionary.ContainsKey(id))
					reportDocument.TableDictionary.Add(id, table);

				if (!reportDocument.TableIDToTableVisual.ContainsKey(id))
					reportDocument.TableIDToTableVisual.Add(id, figure);
			}

			// focusPending is set before Focus is called.
			focusPending = true;
			RTBReport.Focus();
		}
	}
}
