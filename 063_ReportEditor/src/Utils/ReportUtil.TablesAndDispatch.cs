/*
 * Prepares WPF flow-document tables and report data for export and printing. The table converter
 * writes each cell's first run formatting (font, colour, size, bold, italic, underline) into the
 * run text as marker strings, then clears the formatting it encoded. GetTable climbs from a caret
 * position to the enclosing table and figure. The private helpers take object arguments and cast
 * them: they load a FlowDocument from XAML bytes, apply a search-and-replace to every top-level
 * block, and refresh charts on the application dispatcher.
 */
using ConfigSuite;
using ConfigSuite.ProjectSettings;
using Kernel.Helpers;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Documents;
using System.Windows.Markup;
using System.Windows.Threading;
using System.Xml.Serialization;
using RtfPipe;
using System.Windows.Media;
using System.Windows.Controls;

namespace ReportEditor.Utils
{
	public abstract partial class ReportUtil
	{
		#region Functions...

		/// <summary>
		/// Only the first row group, each cell's first block and that paragraph's first inline are
		/// handled. Each prefix is put in front of the text, so the size marker comes first, then
		/// colour, then font. The cell Foreground must be a SolidColorBrush or the cast throws.
		/// Size example: FontSize 16 gives 16*0.74=11.84, rounded to 12, doubled to 24.
		/// </summary>
		public static void ThreatTableToRFTConvert(ref Table table)
		{
			if (table == null)
				return;

			foreach (TableRow tr in table.RowGroups.First().Rows)
			{
				foreach (TableCell tc in tr.Cells)
				{
					if (tc.Blocks.First() is Paragraph para)
					{
						if (!(para.Inlines.FirstInline is Run run))
							continue;
						((Run)run).Text = ((Run)run).Text.Replace(" ", "$R3BLAC0SPACEHERE$");

						((Run)run).Text = "$R3BLAC0HERE$f$R3BLAC0HEREFF$" + tc.FontFamily.Source.Replace(" ", "_") +
							"$R3BLAC0HEREFFEND$" + ((Run)run).Text.PadLeft(1, ' ');

						((Run)run).Text = "$R3BLAC0HERE$cf$R3BLAC0HEREFG$" +
						   "\\red" + ((SolidColorBrush)tc.Foreground).Color.R +
						   "\\green" + ((SolidColorBrush)tc.Foreground).Color.G +
						   "\\blue" + ((SolidColorBrush)tc.Foreground).Color.B +
						   "$R3BLAC0HEREFGEND$" + ((Run)run).Text.PadLeft(1, ' ');

						((Run)run).Text = "$R3BLAC0HERE$fs" + (int)(Math.Round(run.FontSize * 0.74) * 2) + ((Run)run).Text.PadLeft(1, ' ');

						FontStyle runFontStyle = run.FontStyle;
						FontWeight runFontWeight = run.FontWeight;

						if (runFontWeight.ToString().ToUpper() == FontWeights.Bold.ToString().ToUpper())
						{
							((Run)run).Text = "$R3BLAC0HERE$b" + ((Run)run).Text.PadLeft(1, ' ').PadRight(1, ' ') + "$R3BLAC0HEREEND$b0";
							// Bold and italic are reset after wrapping, so a second pass does not
							// wrap the run again.
							run.FontWeight = FontWeights.Normal;
						}

						if (runFontStyle.ToString().ToUpper() == FontStyles.Italic.ToString().ToUpper())
						{
							((Run)run).Text = "$R3BLAC0HERE$i" + ((Run)run).Text.PadLeft(1, ' ').PadRight(1, ' ') + "$R3BLAC0HEREEND$i0";
							run.FontStyle = FontStyles.Normal;
						}

						if (run.TextDecorations != null)
						{
							if (run.TextDecorations.Count > 0)
							{
								TextDecoration underline = run.TextDecorations
									.FirstOrDefault(td => td.Location == TextDecorationLocation.Underline);
								if (underline != null)
								{
									((Run)run).Text = "$R3BLAC0HERE$ul" + ((Run)run).Text.PadLeft(1, ' ').PadRight(1, ' ') + "$R3BLAC0HEREEND$ul0";
									// Only the underline is removed; other decorations are kept.
									run.TextDecorations = new TextDecorationCollection(run.TextDecorations.Where(td => td != underline));
								}
							}
						}
					}
				}
			}


			return;
		}

		/// <summary>
		/// Returns null unless the paragraph sits directly in a cell of a table. In that case
		/// figure is left untouched. When a table is found, figure becomes its parent Figure, or
		/// null if the table is not inside one.
		/// </summary>
		public static Table GetTable(TextPointer currentTP, ref Figure figure)
		{
			TableCell tableCell = currentTP.Paragraph?.Parent as TableCell;
			if(tableCell == null)
			{
				return null;
			}

			TableRow tableRow = tableCell.Parent as TableRow;
			if(tableRow == null)
				return null;

			TableRowGroup tableRowGroup = tableRow.Parent as TableRowGroup;
			if (tableRowGroup == null)
				return null;

			Table table = tableRowGroup.Parent as Table;
			if (table == null)
				return null;

			figure = table.Parent as Figure;

			return table;
		}

		#endregion

		/// <summary>
		/// A failed read is logged and returns the empty FlowDocument created first. XAML whose
		/// root is not a FlowDocument gives null.
		/// </summary>
		private static FlowDocument LoadFlowDocument(object bytesArrayObject)
		{
			FlowDocument doc = null; ;

			try
			{
				doc = new FlowDocument();

				try
				{
					using (MemoryStream stream = new MemoryStream((byte[])bytesArrayObject))
					{
						stream.Seek(0, SeekOrigin.Begin);
						doc = XamlReader.Load(stream) as FlowDocument;
					}
				}
				catch (Exception ex)
				{
					Logger.Log(LogLevel.MessageSeverity.Error, ex);
				}
			}
			catch
			{
				doc = null;
			}

			return doc;
		}
		/// <summary>
		/// Each top-level block of the source document is passed in order to the report document's
		/// ReplaceAllInBlock.
		/// </summary>
		private static void ReplaceAllInDocument(object reportDocumentObj, object srcFlowDocumentObj, object searchObj, object replaceObj)
		{
			ReportDocument reportDocument = (ReportDocument)reportDocumentObj;
			FlowDocument srcFlowDocument = (FlowDocument)srcFlowDocumentObj;
			var blocksCount = srcFlowDocument.Blocks.Count();

			for (int i = 0; i < blocksCount; i++)
			{
				Block srcFlowDocumentBlock = srcFlowDocument.Blocks.ElementAt(i);

				reportDocument.ReplaceAllInBlock(srcFlowDocumentBlock, (string)searchObj, (string)replaceObj);
			}
		}
		/// <summary>
		/// Invoke blocks until RefreshCharts has finished on the UI thread. If it throws, the error
		/// is logged and Info is still returned.
		/// </summary>
		private static ReportInfo DispatchReportInfo(ReportInfo reportInfo)
		{
			ChartRefresher chartRefresher = new ChartRefresher();
			chartRefresher.Info = reportInfo;

			try
			{
				Application.Current.Dispatcher.Invoke(new Action(chartRefresher.RefreshCharts));
			}
			catch (Exception ex)
			{
				Logger.Log(LogLevel.MessageSeverity.Error, ex);
			}

			return chartRefresher.Info;
		}
	}
}
