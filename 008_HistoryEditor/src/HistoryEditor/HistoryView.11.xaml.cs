using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using ConfigSuite.Internationalization;
using Editors;
using Editors.Controls;
using WPFHelpers;
using WPFHelpers.Controls;
using WPFHelpers.Dialogs;

namespace HistoryEditor
{
	/// <summary>
	/// Interaction logic for HistoryView.xaml
	/// </summary>
	public partial class HistoryView : ScrollViewer
	{
		/// <summary>
		/// Handles the OnValidateTagEvent of the HistoryView control.
		/// </summary>
		private void HandleValidateTag()
		{
			// verify Tag
			if (!this.isEditingCell)
			{
				// Every exit below clears isEditingCell, so a later call does nothing until a new
				// edit starts.
				return;
			}
			if (this.dgHistoryItems == null ||
				this.dgHistoryItems.CurrentItem == null)
			{
				this.isEditingCell = false;
				return;
			}
			var cell = DataGridHelper.GetCell(
				this.dgHistoryItems,
				this.dgHistoryItems.Items.IndexOf(this.dgHistoryItems.CurrentItem as HistoryItem),
				this.dgHistoryItems.CurrentColumn.DisplayIndex);
			if (cell == null)
			{
				this.isEditingCell = false;
				return;
			}
			var cp = cell.Content as ContentPresenter;
			if (cp == null)
			{
				cell.IsEditing = false;
				this.isEditingCell = false;
				return;
			}
			// The template and layout must be applied before the search, or the TagPicker may not
			// yet be in the visual tree.
			cp.ApplyTemplate();
			cp.UpdateLayout();
			var tagPicker = WPFHelper.FindVisualChild<TagPicker>(cp);
			if (tagPicker == null)
			{
				cell.IsEditing = false;
				this.isEditingCell = false;
				return;
			}
			var item = cp.DataContext as HistoryItem;
			if (item != null)
			{
				// The tag picked in the editor is written to the item before editing ends, so the
				// choice is kept.
				item.Tag = tagPicker.NameTag;
			}
			cell.IsEditing = false;
			this.isEditingCell = false;
		}

		/// <summary>
		/// Shows the database limitation of the current configuration.
		/// </summary>
		/// <param name="sender">The source of the event.</param>
		/// <param name="e">The <see cref="RoutedEventArgs"/> instance containing the event data.</param>
		private void ShowDatabaseLimitation(object sender, RoutedEventArgs e)
		{
		    // Only items with a non-empty TagName count toward the estimate.
		    var offices = this.historyItems.Where(h => !string.IsNullOrEmpty(h.TagName)).Count();
			
                var count = this.cbTsTypeIndex.SelectedIndex == 0 ? 1 : 2;
			    // IsChecked must not be null here, because .Value throws on an empty nullable
			    // bool.
			    var q = this.ckbStoreQuality.IsChecked.Value ? 2 : 1;
			    // For example, 10 tagged items with the second time-stamp type and quality stored
			    // give 2 + 2 * 10 = 22.
			    var items = count + q * offices;

			CustomMessageBox.Show(StringTable.HistoryView_DatabaseLimitation + "\n" +
                                  StringTable.HistoryView_DatabaseLimitation1 + "\n" +
                                  string.Format(StringTable.HistoryView_DatabaseLimitation2, items) + "\n\n" +
								  StringTable.HIstoryView_Data_Integrity + "\n" +
								  StringTable.HIstoryView_Data_Integrity1,
								  "",
								  MessageBoxButton.OK);
		}

		/// <summary>
		/// Handles the Click event of the limit button.
		/// </summary>
		/// <param name="sender">The source of the event.</param>
		/// <param name="e">The <see cref="RoutedEventArgs"/> instance containing the event data.</param>
		private void OnLimitButtonClick(object sender, RoutedEventArgs e)
		{
			this.ValidateTags();
		}

		/// <summary>
		/// Handles the SelectionChanged event of the CbTsType control.
		/// </summary>
		/// <param name="sender">The source of the event.</param>
		/// <param name="e">The <see cref="SelectionChangedEventArgs"/> instance containing the event data.</param>
		private void OnTsFormatSelectionChanged(object sender, SelectionChangedEventArgs e)
		{
			var comboBox = sender as ComboBox;

			if (comboBox == null)
			{
				return;
			}

			// Selection changes made while the view is being filled never warn.
			if (this.isFilling)
			{
				return;
			}

			if (this.Document == null || this.Document.DefaultItem == null)
			{
				return;
			}
			if (this.defaultFormatIndex != -1 && this.Document.DefaultItem.TsFormatIndex != 0)
			{
				if (this.defaultFormatIndex != comboBox.SelectedIndex)
				{
					MessageBox.Show(
						StringTable.HistoryItem_TsFormatIndex_WarningDescription,
						StringTable.HistoryItem_TsFormatIndex_WarningTitle,
						MessageBoxButton.OK,
						MessageBoxImage.Warning);
					// Setting -1 makes the check above fail, so later changes skip the warning
					// unless defaultFormatIndex is set again.
					this.defaultFormatIndex = -1;
				}
			}
		}
    }
}
