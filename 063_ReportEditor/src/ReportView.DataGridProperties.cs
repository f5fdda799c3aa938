/*
 * Reacts to change notifications from property editors for the selected data grid. For most
 * properties it rebuilds the grid's table, reattaches the document's table of the same name, and
 * then either recolors header or body cells or refreshes the column list. In that last case it
 * also stores the rebuilt table in the document's grid dictionary and raises a Config change.
 * Alignment and column-width changes take their own paths, which reposition the grid's figure or
 * resize it from the summed column widths.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Documents;
using System.Windows.Media;
using System.Windows.Threading;
using ConfigSuite;
using Editors;
using Editors.PropertyObjects;
using ReportEditor.Objects;

namespace ReportEditor
{
	public partial class ReportView : ScrollViewer, IView, ISelectable, System.IDisposable, INotifyPropertyChanged
	{
		/// <summary>
		/// Parameters for creation datagrid changed
		/// </summary>
		private void HandlePropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			// Only edits from font, combo, double or grid-config editors take this path, and only
			// while a grid with a table is selected; any other sender is checked by property name
			// below.
			if(_selectedDataGrid != null && _selectedDataGrid.Table != null && sender != null &&
			   (sender is PropEditFont || sender is PropCombo || sender is PropEditDouble || sender is PropDataGridConfig))
			{
				// The returned table is discarded here; the grid is then pointed at the document's
				// table with the same name.
				_selectedDataGrid.CreateTable(null);
				// This is null for the other editor types, so the brush and column branches below
				// do nothing for them.
				PropDataGridConfig _this = sender as PropDataGridConfig;
				Table table = reportDocument.GetTableByName(_selectedDataGrid.Table.Name);
				if(table != null)
				{
					_selectedDataGrid.SetTable(table);
				}
				if (e.PropertyName == "HeaderForeground")
				{
					if(_this != null && table != null && _selectedDataGrid.Table != null)
					{
						if(_selectedDataGrid.Table.RowGroups.Count > 0 && _selectedDataGrid.Table.RowGroups[0].Rows.Count > 0)
						{
							// Row 0 of the first row group is treated as the header row.
							ApplyBrushToCells(table, 0, _this.HeaderForeground.SelectedBrush, false);
						}
					}
				}
				else if (e.PropertyName == "HeaderBackground")
				{
					if(_this != null && table != null && _selectedDataGrid.Table != null)
					{
						if(_selectedDataGrid.Table.RowGroups.Count > 0 && _selectedDataGrid.Table.RowGroups[0].Rows.Count > 0)
						{
							ApplyBrushToCells(table, 0, _this.HeaderBackground.SelectedBrush, true);
						}
					}
				}
				else if (e.PropertyName == "CellForeground")
				{
					if(_this != null && table != null && _selectedDataGrid.Table != null)
					{
						if(_selectedDataGrid.Table.RowGroups.Count > 0)
						{
							// Starts at 1 to skip the header row, so with 4 rows this recolors
							// rows 1, 2 and 3.
							for (int i = 1; i < _selectedDataGrid.Table.RowGroups[0].Rows.Count; i++)
							{
								ApplyBrushToCells(table, i, _this.CellForeground.SelectedBrush, false);
							}
						}
					}
				}
				else if (e.PropertyName == "CellBackground")
				{
					if(_this != null && table != null && _selectedDataGrid.Table != null)
					{
						if(_selectedDataGrid.Table.RowGroups.Count > 0)
						{
							for (int i = 1; i < _selectedDataGrid.Table.RowGroups[0].Rows.Count; i++)
							{
								ApplyBrushToCells(table, i, _this.CellBackground.SelectedBrush, true);
							}
						}
					}
				}
				else if (e.PropertyName != "Columns")
				{
					// Every remaining property name except Columns ends by storing the table and
					// raising a Config change; a Columns change only marks the document dirty.
					if (e.PropertyName == "Type" || e.PropertyName == "Table")
					{
						if(_this != null)
						{
							_this.UpdateColumns();
						}
					}
					else if (e.PropertyName == "IsFreeQuery")
					{
						if(_this != null)
						{
							_this.UpdateColumns();
						}
					}
					StoreTableForGrid();
					SetChanged("Config");
				}
				// The document is marked dirty for every change from the listed editors, Columns
				// included.
				reportDocument.IsDirty = true;
			}
			else if (e.PropertyName == "DataGridAlignment")
			{
				ApplyAlignment();
				reportDocument.IsDirty = true;
			}
			else if (e.PropertyName == "dgcWidth")
			{
				// table width
				Table table = _selectedDataGrid.Table;
				// With columns of 100 and 150, table borders of 1 and 1 and figure borders of 2
				// and 2, the sum is 256, and the figure gets 256 × 1.02 = 261.12.
				double x = table.Columns.Sum(_x => _x.Width.Value);
				double width = x + table.BorderThickness.Left + table.BorderThickness.Right +
				               _selectedDataGrid._figure.BorderThickness.Left +
				               _selectedDataGrid._figure.BorderThickness.Right;
				_selectedDataGrid._figure.Width = new FigureLength(width * 1.02);
			}
		}

		private void ApplyAlignment()
		{
			// Without a selected grid this does nothing; otherwise the grid aligns its own figure.
			if(_selectedDataGrid != null)
				_selectedDataGrid.SetAlign(_selectedDataGrid._figure);
		}

		/// <summary>
		/// Select Column Color
		/// </summary>
		/// <param name="table">table</param>
		/// <param name="row">index of row</param>
		/// <param name="brush">brush</param>
		/// <param name="isBackground">foreground or background</param>
		private void ApplyBrushToCells(Table table, int row, Brush brush, bool isBackground)
		{
			if(table != null)
			{
				if(table.RowGroups.Count > 0)
				{
					// A row index past the last row changes nothing.
					if(table.RowGroups[0].Rows.Count > row)
					{
						foreach (TableCell m in table.RowGroups[0].Rows[row].Cells)
						{
							if (!isBackground)
							{
								m.Foreground = brush;
							}
							else
							{
								m.Background = brush;
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Edit config of selected DataGrid
		/// </summary>
		private void StoreTableForGrid()
		{
			if(_selectedDataGrid != null)
			{
				// The rebuilt table replaces the stored entry only when the grid's name is already
				// a key; an unknown name is not added.
				Table table = _selectedDataGrid.CreateTable(null);
				if(this.reportDocument.DicDataGrids.ContainsKey(_selectedDataGrid.Name))
				{
					this.reportDocument.DicDataGrids[_selectedDataGrid.Name] = table;
				}
			}
		}
	}
}
