using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using Kernel.Helpers.Drivers;
using ConfigSuite.Internationalization;
using Kernel.Helpers;
using Editors.Controls.Validation;
using WPFHelpers.Controls;
using WPFHelpers.Collections;
using Editors;
using System.ComponentModel;
using WPFHelpers.Dialogs;
using Editors.Controls;
using WPFHelpers.MockHelper;

namespace DriverEditor
{
	/// <summary>
	/// Interaction logic for DriverView.xaml
	/// </summary>
	public partial class  DriverView : ScrollViewer, IView, ISelectable, IDisposable, ICommunicationView, INotifyPropertyChanged
	{
		/// <summary>
		/// Maps each row's position to the lowest and highest display indexes of its selected cells.
		/// An empty selection gives an empty dictionary.
		/// </summary>
		private Dictionary<int, KeyValuePair<int, int>>GetSelectedColumnRanges(DataGrid a)
		{
			Dictionary<int, KeyValuePair<int, int>> e = new Dictionary<int, KeyValuePair<int, int>>();
			if (a.SelectedCells.Count > 0)
			{
				int i = 0;
				foreach (IDriverItem o in a.Items)
				{
					foreach (DataGridCellInfo p in a.SelectedCells)
					{
						if(p.Item == o)
						{
							int t = p.Column.DisplayIndex;
							if (e.ContainsKey(i))
							{
								KeyValuePair<int, int> al = e[i];
								al = new KeyValuePair<int, int>(Math.Min(al.Key, t), Math.Max(al.Value, t));
								e[i] = al;
							}
							else
							{
								KeyValuePair<int, int> al = new KeyValuePair<int, int>(t, t);
								e.Add(i, al);
							}
						}
					}
					i++;
				}
			}
			return e;
		}

		private void PasteTextIntoGrid(DataGrid a, int e, int i, string o, char p)
		{
			// Pasting at the row just past the end adds a new item first, so the row index exists
			// before cells are set.
			if (a.Items.Count == e)
			{
				AddNewItem(false);
			}
			// Each tab- or separator-delimited piece goes into the next column, starting at column
			// i.
			foreach (string t in o.Split(new char[] { '\t', p }).ToList())
			{
				SetCellValue(a, e, i, t);
				i++;
			}
		}

		private bool SetCellValue(DataGrid a, int e, int i, string o)
		{
			try
			{
				IDriverItem p = null;
				if(e >= 0)
				{
					if(driverItems.Count > e)
					{
						p = driverItems[e];
					}
					else
					{
						// A row outside the item list is skipped and still counts as success.
						return true;
					}
				}
				else {
					return true;
				}
				if(p != null)
				{
					if(i != 0)
					{
						p.Item = StringLine.SetElement(p.Item, i, o, '¨');
					}
					else
					{
						if(tagsValidationRules == null)
						{
							tagsValidationRules = new TagsValidationRules();
						}
						// Column 0 holds the tag. It is validated with a leading '@', but the tag
						// is stored as typed.
						tagsValidationRules.ValidateScript(o.StartsWith('@') ? o : "@" + o, false, true, true);
						p.Tag = o;
					}
				}
				else
				{
					return false;
				}
			}
			catch (Exception ex)
			{
				Logger.Log(LogLevel.MessageSeverity.Error, ex);
				return false;
			}
			return true;
		}

		private bool ValidateTagUniqueness(IDriverItem a)
		{
			if (a == null)
			{
				return false;
			}
			DataGridFix e = GetGridTags();
			if (e == null)
			{
				return false;
			}
			if(string.IsNullOrEmpty(a.Tag))
			{
				return true;
			}
			if (e.CurrentItem == null)
			{
				return false;
			}
			int index = SelectedRow(e, a);
			if (index < 0)
			{
				return false;
			}
			bool o = false;
			try
			{
				for (int i = 0; i < Items.Count; i++)
				{
					// Tag matching ignores case and skips the row being checked.
					if(Items[i].Tag.ToUpper() == a.Tag.ToUpper() && i != index)
					{
						o = true;
						break;
					}
				}
			}
			catch (Exception)
			{
				return false;
			}
			if (Items.Count > index && Items[index].OldTag != null)
			{
				for (int am = 0; am < Items.Count; am++)
				{
					// OldTag is cleared once some item again carries that old tag.
					if (Items[am].Tag.ToUpper() == Items[index].OldTag.ToUpper())
					{
						Items[index].OldTag = null;
						break;
					}
				}
			}
			// A duplicate makes this return true as well; false means only missing input, no grid
			// or an exception.
			if (o && !isUpdatingView)
			{
				CustomMessageBox.Show(string.Format(StringTable.TagsGrid_TagAlreadyInUse, a.Tag));
			}
			DataGridCell p = Mock.GetCell(e, index, 0);
			if (p == null)
			{
				return true;
			}
			TagPicker t = Mock.FindVisualChild<TagPicker>(p.Content as Visual);
			if (t == null)
			{
				return true;
			}
			p.BorderThickness = new Thickness(1);
			if (o)
            {
                p.BorderBrush = Brushes.Red;
            }
            else
            {
                p.BorderBrush = Brushes.Black;
                p.BorderThickness = new Thickness(0);
            }
			// Editing ends only when there is no duplicate and the picker reports no error.
			if (p.BorderBrush == Brushes.Black && t.ErrorMessage == "" && !t.TPHasError)
			{
				p.IsEditing = false;
			}
			return true;
		}

		private void OnGridKeyDown(object a, KeyEventArgs e)
		{
			if (e.Key != Key.Enter)
			{
				return;
			}
			DataGridFix t = GetGridTags();
			if (t == null || t.CurrentItem == null)
			{
				return;
			}
			DataGridCell i = Mock.GetCell(t, t.Items.IndexOf(t.CurrentItem), t.CurrentColumn.DisplayIndex);
			if (i != null)
			{
				ContentPresenter al = i.Content as ContentPresenter;
				if (al != null)
				{
					TagPicker o = Mock.FindVisualChild<TagPicker>(al);
					if (o != null)
					{
						// Enter commits the edit only while the picker shows no error.
						if (!o.TPHasError)
						{
							i.IsEditing = false;
						}
					}
 				}
			}
		}

		private void OnGridFocusChanged(object a, KeyboardFocusChangedEventArgs e)
		{
			DataGridFix i = GetGridTags();
			if (i != null)
			{
				currentItem = i.CurrentItem as IDriverItem;
				_lastSelectedIndex = SelectedRow(i, i.CurrentItem as IDriverItem);
			}
		}
	}
}
