using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using Editors;

namespace ReportEditor
{
	/// <summary>
	/// Interaction logic for ReportView.xaml
	/// </summary>
	public partial class ReportView : ScrollViewer, INotifyPropertyChanged, Editors.IView, Editors.ISelectable, IDisposable {

		/// <summary>
		/// Recurses through Figure, Table, cell and Paragraph inlines. Returns the first MyChart
		/// whose Name equals name (ordinal, case-sensitive), or null if none matches.
		/// </summary>
		private MyChart FindChart(Inline inline, String name) {
			//test if it is a figure(our container of mychart and a caption)
			if (inline is Figure) {
				foreach (Block block in ((Figure)inline).Blocks) {
					if (block is Table) {
						foreach (TableRowGroup trg in ((Table)block).RowGroups) {
							foreach (TableRow tr in trg.Rows) {
								foreach (TableCell tc in tr.Cells) {
									foreach (Block b in tc.Blocks) {
										if (b is Paragraph) {
											Paragraph p = (Paragraph)b;
											foreach (Inline i in p.Inlines) {
												MyChart c = FindChart(i, name);
												if (c != null) {
													return c;
												}
											}
										}
									}
								}
							}
						}
					}
				}
			}
			else if (inline is InlineUIContainer) {
				InlineUIContainer container = (InlineUIContainer)inline;
				if (container.Child is MyChart) {
					if (((MyChart)container.Child).Name.Equals(name)) {
						return (MyChart)container.Child;
					}
				}
			}
			return null;
		}
		/**
		 *	The reference to a UIContainer will point to a different object when a 
		 *	new UIContainer is added as a result of re-selecting the same chart.
		 *	So we can't store one when we're executing a command
		 */
		private InlineUIContainer FindChartContainer(String name) {
			Block block = rtbReport.Document.Blocks.FirstBlock;
			// Only top-level paragraphs are scanned. A chart inside a Figure or table cell is not
			// returned here.
			for (Inline inline = null; block != null; 
				block = block.NextBlock) {
				if (block is Paragraph) {
					inline = ((Paragraph)block).Inlines.FirstInline;
					while (inline != null) {
						if (inline is InlineUIContainer) {
							if (((InlineUIContainer)inline).Child is MyChart) {
								if (((MyChart)((InlineUIContainer)inline).Child).Name.Equals(name)) {
									return inline as InlineUIContainer;
								}
							}
						}
						inline = inline.NextInline;
					}
				}
			}
			return null;
		}

		public void UpdateChart(Objects.RChart rChart) {

		}
		/*
		 * Removes a chart from the report.
		 */
		public TextPointer RemoveChart(Objects.RChart rChart) {
			Paragraph paragraph;
			TextPointer caretIndex = null;
			InlineUIContainer container;

			if (rChart == null) {
				return caretIndex;
			}
			UnsubscribeEvents(rChart);

			try {
				//We're going to want to find the paragraph the figure is in
				//and remove the figure from the paragraph.
				foreach (Block block in rtbReport.Document.Blocks) {
					if (block is Paragraph) {
						paragraph = block as Paragraph;
						//There is only one mychart per paragraph. If we find
						//the chart, remove the chart and shortcut.
						container = FindChartContainer(rChart.Name);
						if (container != null) {
							// Only the paragraph whose Inlines actually holds the container may
							// remove it. The loop stops after the first removal because each
							// paragraph holds at most one chart.
							if (paragraph.Inlines.Contains(container)) {
								((MyChart)container.Child).Series.Clear();
								paragraph.Inlines.Remove(container);
								break;
							}
						}
					}
				}
				// The model entry and the selection are cleared after the visual removal, so
				// nothing keeps pointing at the removed chart.
				reportDocument.Charts.Remove(rChart);
				_selectedChart = null;
				firstKeyDown = true;

				documentSelectedHandler?.Invoke(getPropertyForDoc(), null);

				if (caretIndex != null) {
					rtbReport.CaretPosition = caretIndex;
				}
			}
			catch (Exception x) {
				Kernel.Helpers.Logger.Log(ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.Error, x);
			}
			return caretIndex;
		}

		private void OnPropertyChanging(object sender, PropertyChangingEventArgs e) {
			// Runs on PropertyChanging, before the new value is set, so the memento holds the old
			// state and undo can restore it. The report is marked dirty only after the snapshot is
			// taken.
			PushReportMemento(null);
			reportDocument.IsDirty = true;
		}
    }
}
