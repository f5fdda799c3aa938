/*
 * Walks the report's flow document to find tables held in figures, gives unnamed ones generated
 * names and registers them with the report document. CollectTables scans top-level paragraphs and
 * hands each inline to CollectFigureTables. That method classifies the figure's first table as a
 * data grid or a plain table, registers or rebuilds it, then recurses into figures nested inside
 * its cells. FindDataGrids does a similar recursive walk to gather the RDataGrid objects whose
 * names match data-grid table tags. All shared state lives on reportDocument: TableDictionary,
 * TableIDToTableVisual, DataGrids and DicDataGrids.
 */
using Editors;
using Memento;
using ReportEditor.Objects;
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows.Documents;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Interop;
using Kernel;

namespace ReportEditor
{
	public partial class ReportView : ScrollViewer, INotifyPropertyChanged, IView, ISelectable, IDisposable, System.Windows.Markup.IComponentConnector
	{
		private System.Collections.Generic.List<System.Windows.Documents.Table> CollectTables()
		{
			System.Collections.Generic.List<System.Windows.Documents.Table> w = new System.Collections.Generic.List<System.Windows.Documents.Table>();
			// The result list is built from return values; this counter is only passed along by
			// ref.
			int count = -1;
			foreach (System.Windows.Documents.Block bl in reportDocument.TextEditor.Document.Blocks)
			{
				if (bl is System.Windows.Documents.Paragraph)
				{
					System.Windows.Documents.Paragraph p = bl as System.Windows.Documents.Paragraph;

					for (int index = 0; index < p.Inlines.Count; index++)
					{
						// The as-cast yields null for inlines that are not figures, and
						// CollectFigureTables returns an empty list for null.
						System.Windows.Documents.Figure f = p.Inlines.ElementAt(index) as System.Windows.Documents.Figure;
						w.AddRange(CollectFigureTables(f, ref count));
					}
				}
			}
			return w;
		}
		private System.Collections.Generic.List<System.Windows.Documents.Table> CollectFigureTables(System.Windows.Documents.Figure figure, ref int count)
		{
			System.Collections.Generic.List<System.Windows.Documents.Table> lst = new System.Collections.Generic.List<System.Windows.Documents.Table>();
			if (figure == null)
			{
				return lst;
			}
			// Only the figure's first block is examined, so a table placed after other blocks is
			// not found.
			System.Windows.Documents.Table t = figure.Blocks.FirstBlock as System.Windows.Documents.Table;
			if (t != null)
			{
				// A table counts as a data grid when its CellSpacing is within 1E-05 of 0.123456;
				// the tolerance avoids exact floating-point equality.
				bool isDataGrid = Math.Abs(t.CellSpacing - 0.123456) < 1E-05;
				// Work happens only for data grids or untagged plain tables; a plain table that
				// already has a Tag is left as is and not returned.
				if (reportDocument.TableDictionary != null && (isDataGrid || t.Tag == null))
				{
					if (isDataGrid)
					{
						if (t.Tag == null)
						{
							// Untagged data grid: the generated name, such as DataGrid3, becomes
							// both Name and Tag and is the key in DicDataGrids.
							string dataGridName = "DataGrid" + FindFreeDataGridIndex();
							t.Name = dataGridName;
							t.Tag = dataGridName;
							RDataGrid rdataGrid = new RDataGrid(t);
							rdataGrid.Table.Tag = dataGridName;
							rdataGrid.Table.Name = dataGridName;
							reportDocument.DataGrids.Add(rdataGrid);
							reportDocument.DicDataGrids.Add(rdataGrid.Table.Tag.ToString(), rdataGrid.Table);
						}
						else
						{
							// Tagged data grid: the table is swapped for a fresh one built by the
							// RDataGrid whose Name equals the Tag; with no match the table stays
							// untouched.
							RDataGrid existingDataGrid = reportDocument.DataGrids.FirstOrDefault((RDataGrid dg) => dg.Name == t.Tag.ToString());
							if (existingDataGrid != null)
							{
								figure.Blocks.Remove(t);
								figure.Blocks.Add(existingDataGrid.CreateTable(null));
							}
						}
					}
					else
					{
						// Untagged plain table: index n gives the name Table n, and the same n
						// keys both the table and its figure.
						int tableIndex = FindFreeTableIndex();
						string tableName = "Table" + tableIndex;
						t.Name = tableName;
						t.Tag = tableName;
						reportDocument.TableDictionary.Add(tableIndex, t);
						reportDocument.TableIDToTableVisual.Add(tableIndex, figure);
						// The name just assigned always passes this case-insensitive prefix check,
						// so the table is returned.
						if (t.Tag != null && t.Tag.ToString().ToLower().StartsWith("table"))
						{
							lst.Add(t);
						}
					}
				}
				// Recurses into figures in cell paragraphs so nested tables are named and
				// registered too; the nested lists are not merged into lst.
				try
				{
					foreach (System.Windows.Documents.TableRowGroup trg in t.RowGroups)
					{
						foreach (System.Windows.Documents.TableRow tr in trg.Rows)
						{
							foreach (System.Windows.Documents.TableCell c in tr.Cells)
							{
								foreach (System.Windows.Documents.Block bl2 in c.Blocks)
								{
									if (bl2 is System.Windows.Documents.Paragraph)
									{
										System.Windows.Documents.Paragraph p = (System.Windows.Documents.Paragraph)bl2;
										foreach (System.Windows.Documents.Inline l in p.Inlines)
										{
											if (l is System.Windows.Documents.Figure)
											{
												System.Windows.Documents.Figure fg = l as System.Windows.Documents.Figure;
												CollectFigureTables(fg, ref count);
											}
										}
									}
								}
							}
						}
					}
				}
				catch
				{
				}
			}
			// count ends as this call's own list size, zero or one, overwriting whatever nested
			// calls stored.
			count = lst.Count<System.Windows.Documents.Table>();
			return lst;
		}
		/// <summary>
		/// Returns every RDataGrid whose Name matches, ignoring case, the Tag of a data-grid table
		/// in this figure or in any figure nested in its cells.
		/// </summary>
		private System.Collections.Generic.List<RDataGrid> FindDataGrids(System.Windows.Documents.Figure figure)
		{
			System.Collections.Generic.List<RDataGrid> lstdgs = new System.Collections.Generic.List<RDataGrid>();
			System.Windows.Documents.Table t = figure.Blocks.FirstBlock as System.Windows.Documents.Table;
			if (t != null)
			{
				// Only tags starting with datagrid, in any case, are matched against DataGrids;
				// nested figures are searched either way.
				if (t.Tag.ToString().ToLower().StartsWith("datagrid"))
				{
					foreach (RDataGrid dg in reportDocument.DataGrids)
					{
						if (dg.Name.ToLower() == t.Tag.ToString().ToLower())
						{
							lstdgs.Add(dg);
						}
					}
				}
				foreach (System.Windows.Documents.TableRowGroup prg in t.RowGroups)
				{
					foreach (System.Windows.Documents.TableRow pr in prg.Rows)
					{
						foreach (System.Windows.Documents.TableCell pc in pr.Cells)
						{
							foreach (System.Windows.Documents.Block Pl in pc.Blocks)
							{
								if (Pl is System.Windows.Documents.Paragraph)
								{
									System.Windows.Documents.Paragraph p = (System.Windows.Documents.Paragraph)Pl;
									foreach (System.Windows.Documents.Inline l in p.Inlines)
									{
										if (l is System.Windows.Documents.Figure)
										{
											System.Windows.Documents.Figure fg = l as System.Windows.Documents.Figure;
											lstdgs.AddRange(FindDataGrids(fg));
										}
									}
								}
							}
						}
					}
				}
			}
			return lstdgs;
		}
	}
}
