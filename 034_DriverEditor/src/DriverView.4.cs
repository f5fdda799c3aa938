/*
 * Keeps the tag grid's cells in edit mode as selection and editing change, and activates the
 * enclosing dock window on mouse clicks. Selecting exactly one cell or starting an edit opens that
 * cell through BeginCellEdit, while an ending edit whose TagPicker reports an error is cancelled
 * so the cell stays open. The isLoading flag guards selection-driven edits against re-entry.
 */
using AvalonDock;
using DriverEditor.DockableWindows;
using DriverEditor.Helpers;
using Editors;
using Kernel.Helpers.Drivers;
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using WPFHelpers;
using WPFHelpers.Collections;
using WPFHelpers.Controls;
using ConfigSuite;
using Kernel.Helpers.Serialization;
using System.Windows.Media.Animation;
using Editors.Controls;

namespace DriverEditor
{
	public partial class DriverView : ScrollViewer, IView, ISelectable, IDisposable, ICommunicationView, INotifyPropertyChanged
	{
		private void OnBeginningEdit(object sender, DataGridBeginningEditEventArgs e)
		{
			DataGridFix dataGrid = GetTagsGrid();
			if (dataGrid == null)
				return;

			int index = FindItemIndex(dataGrid, null);
			DataGridCell cell = MockHelper.Mock.GetCell(dataGrid, index, e.Column.DisplayIndex);
			if (cell == null)
				return;

			BeginCellEdit(cell, true, null);
		}

		private void OnCellEditEnding(object sender, DataGridCellEditEndingEventArgs e)
		{
			DataGridFix dataGrid = GetTagsGrid();
			if (dataGrid == null)
				return;

			// The row index comes from the selectedItem field, not from e.Row.
			DataGridCell cell = MockHelper.Mock.GetCell(dataGrid, dataGrid.Items.IndexOf(selectedItem), e.Column.DisplayIndex);

			if (cell == null)
				return;

			ContentPresenter cp = cell.Content as ContentPresenter;

			TagPicker tagPicker = WPFHelper.FindVisualChild<TagPicker>(cp);

			if (e.Row.Item is not IDriverItem)
				return;

			if (tagPicker == null)
				return;

			// A non-empty ErrorMessage cancels the commit and re-renders the cell so the picker
			// and its error stay visible.
			if (!string.IsNullOrEmpty(tagPicker.ErrorMessage))
			{
				cell.IsEditing = true;
				cp.ApplyTemplate();
				cp.UpdateLayout();
				e.Cancel = true;
			}
		}

		private void OnDockMouseButtonDown(object sender, MouseButtonEventArgs e)
		{
			DriverDock dockWindow;
			// The view may sit directly in the dock window or inside a Grid that the dock window
			// holds.
			if (Parent is Grid)
				dockWindow = (Parent as Grid).Parent as DriverDock;
			else
				dockWindow = Parent as DriverDock;

			if (dockWindow == null)
				return;

			dockWindow.Activate();
			dockWindow.Manager.SelectDocument(dockWindow);

			// The properties callback is optional and runs only after the dock window has been
			// selected.
			if (selectDocPropertiesHandler != null)
				selectDocPropertiesHandler();
		}

		private void OnSelectedCellsChanged(object sender, SelectedCellsChangedEventArgs e)
		{
			if (isLoading)
				return;

			if (e.AddedCells == null)
				return;

			// Multi-cell or empty additions are ignored, so only a single clicked cell starts an
			// edit.
			if (e.AddedCells.Count != 1)
				return;

			DataGridCellInfo cellInfo = e.AddedCells[0];

			if (cellInfo.Column == null)
				return;

			DataGridFix dataGrid = GetTagsGrid();
			int index = FindItemIndex(dataGrid, (IDriverItem)cellInfo.Item);

			DataGridCell cell = MockHelper.Mock.GetCell(dataGrid, index, cellInfo.Column.DisplayIndex);
			if (cell == null)
				return;

			if (!cell.IsEditing)
			{
				// Set around BeginCellEdit so any selection change it raises returns at the first
				// check instead of starting another edit.
				isLoading = true;
				BeginCellEdit(cell, true, null);
				isLoading = false;
			}
		}

		public FrameworkElement Container
		{
			get
			{
				return this;
			}
		}

		public IDocument Document 
		{
			get
			{
				return m_oDocument;
			}
			set 
			{
				// Any value that is not a DriverDocument is stored as null.
				m_oDocument = value as DriverDocument;
			}
		}

		public void UpdateData()
		{
			Keyboard.Focus(this);
		}

		private void LoadDocumentGrid(DriverDocument doc)
		{
			InitializeGrid(doc.FullNameDocument);
		}

	}
}
