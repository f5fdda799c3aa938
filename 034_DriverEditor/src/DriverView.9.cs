/*
 * Turns property-changing notifications from the driver document into undo entries or
 * notifications, and opens a tags-grid cell for editing with optional starting text.
 * OnDocumentPropertyChanging dispatches on the property name, and most branches capture a value
 * from m_oDocument into a memento. PushMemento then records it in undoHistory unless an undo or
 * redo is running. Every memento push needs gridRows to be set and stores the row index of
 * Document, or of BControl for Enable.
 */
using App.ExpressionBinding;
using App.IpAddressEdit;
using App.PortEdit;
using App.ReadOnlyEdit;
using App.ReadTriggerEdit;
using App.SubscribeItemsEdit;
using App.TimeoutEdit;
using Editors;
using Editors.Controls;
using Kernel;
using Kernel.Helpers.Drivers;
using Memento;
using System;
using System.Collections;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using WPFHelpers.Controls;
using WPFHelpers.MockHelper;
using DataGrid = System.Windows.Controls.DataGrid;
using MessageBox = System.Windows.MessageBox;
using UserControl = System.Windows.Controls.UserControl;

namespace DriverEditor
{
	/// <summary>
	/// Interaction logic for DriverView.xaml
	/// </summary>
	public partial class DriverView : ScrollViewer, ICommunicationView
	{
		#region INotiftyPropertyChanging

		/// <summary>
		/// Property-changing runs before the new value is stored, so each Push method reads the old
		/// value, which is what undo must restore. Property names not listed here are ignored.
		/// </summary>
		private void OnDocumentPropertyChanging(object sender, System.ComponentModel.PropertyChangingEventArgs e)
		{
			// Monitor the changes in the Driver's properties.

			// Driver's properties
			switch (e.PropertyName)
			{
				case "Enable":
					{
						PushEnableMemento();
						break;
					}
				case "IP":
					{
						PushIPMemento();
						break;
					}
				case "Port":
					{
						PushPortMemento();
						break;
					}
				case "Timeout":
					{
						PushTimeoutMemento();
						break;
					}
				case "Status":
					{
						NotifyStatusWrite();
						break;
					}
				case "SubscribeItems":
					{
						PushSubscribeItemsMemento();
						break;
					}
				// These write-related properties only raise a notification; no undo entry is
				// recorded for them.
				case "TriggerWrite":
				case "IsTriggerWrite":
				case "StatusWrite":
				case "IsTagChanged":
					{
						NotifyTriggerWrite();
						break;
					}
				// Every read setting shares one ReadTriggerMemento that snapshots all seven
				// values, so undoing a change to any of them restores the whole read configuration
				// at once.
				case "TriggerRead":
				case "IsTriggerRead":
				case "RefreshTime":
				case "IsRefreshTimeRead":
				case "IsFirstReadDelayed":
				case "FirstReadDelay":
				case "StatusRead":
					{
						PushReadMemento();
						break;
					}
				case "ReadOnlyOnScreen":
					{
						PushReadOnlyOnScreenMemento();
						break;
					}
				case "WriteOnTagChangedInBlock":
					{
						NotifyTagChanged();
						break;
					}
			}
		}

		#endregion INotiftyPropertyChanging

		#region DataGrid copy paste

		/// <summary>
		/// Makes this cell the grid's only selection, switches it to editing, then seeds the first
		/// enabled editor found inside it with p_sValue. p_bSelectAll chooses between selecting the
		/// text and placing the caret at its end.
		/// </summary>
		private void BeginCellEdit(DataGridCell p_oDataGridCell, bool p_bSelectAll, string p_sValue)
		{
			DataGridCellInfo oInfo = new DataGridCellInfo(p_oDataGridCell);
			DataGridFix oDataGrid = this.GetTagsGrid();
			if (oDataGrid != null)
			{
				oDataGrid.SelectedCells.Clear();
				oDataGrid.SelectedCells.Add(oInfo);
			}
			p_oDataGridCell.IsEditing = true;
			ContentPresenter oContentPresenter = p_oDataGridCell.Content as ContentPresenter;
			if (oContentPresenter != null)
			{
				// Building the template and layout now ensures the editing controls exist, so
				// FindVisualChild can find them right after IsEditing is set.
				oContentPresenter.ApplyTemplate();
				oContentPresenter.UpdateLayout();

				if (p_sValue != null)
				{
					// Turns a numeric-keypad key name into its digit. For example "numpadd7"
					// becomes "d7", which has length 2, starts with 'd' and ends in a digit, so it
					// becomes "7". Other values that contain "numpad" keep whatever text remains
					// after it is removed.
					if (p_sValue.Contains("numpad"))
					{
						p_sValue = p_sValue.Replace("numpad", "");
						if (p_sValue.Length == 2)
						{
							if (p_sValue[0] == 'd')
							{
								char cNumber = p_sValue[1];
								int iNumber;
								if (int.TryParse(cNumber.ToString(), out iNumber))
								{
									p_sValue = p_sValue.Substring(1);
								}
							}
						}
					}
				}

				// Only this first child is tried, as TextBox, then TagPicker, then PhiTextBox,
				// then ComboBox. A disabled editor or one of any other type is left alone.
				FrameworkElement oFrameworkElement = Mock.FindVisualChild<FrameworkElement>(oContentPresenter);

				if (oFrameworkElement != null && oFrameworkElement.IsEnabled)
				{
					TextBox oTextBox = oFrameworkElement as TextBox;
					if (oTextBox != null)
					{
						if (oContentPresenter.DataContext is IDriverItem)
						{
							oTextBox.Tag = ((IDriverItem)oContentPresenter.DataContext).Tag;
						}

						if (p_sValue != null)
						{
							oTextBox.Text = p_sValue;
						}

						oTextBox.Focus();

						if (p_bSelectAll)
						{
							oTextBox.SelectAll();
						}
						else
						{
							// Puts the caret at the end so further typing appends to the seeded
							// text. A null Text gives index 0.
							oTextBox.CaretIndex = oTextBox.Text != null ? oTextBox.Text.Length : 0;
						}
					}
					else
					{
						TagPicker oTagPicker = oFrameworkElement as TagPicker;
						if (oTagPicker != null)
						{
							if (oContentPresenter.DataContext is IDriverItem)
							{
								oTagPicker.NameTag = ((IDriverItem)oContentPresenter.DataContext).Tag;
							}

							if (p_sValue != null)
							{
								oTagPicker.SetText(0, p_sValue);
							}

							oTagPicker.GetFocus();

							if (p_bSelectAll)
							{
								oTagPicker.SelectAllText();
							}
							else
							{
								oTagPicker.CaretIndex = oTagPicker.GetText() != null ? oTagPicker.GetText().Length : 0;
							}
						}
						else
						{
							PhiTextBox oPhiTextBox = oFrameworkElement as PhiTextBox;
							if (oPhiTextBox != null)
							{
								if (oContentPresenter.DataContext is IDriverItem)
								{
									oPhiTextBox.Tag = ((IDriverItem)oContentPresenter.DataContext).Tag;
								}

								if (p_sValue != null)
								{
									oPhiTextBox.Text = p_sValue;
								}

								oPhiTextBox.Focus();

								if (p_bSelectAll)
								{
									oPhiTextBox.SelectAll();
								}
								else
								{
									oPhiTextBox.CaretIndex = oPhiTextBox.Text != null ? oPhiTextBox.Text.Length : 0;
								}
							}
							else
							{
								ComboBox oComboBox = oFrameworkElement as ComboBox;
								if (oComboBox != null)
								{
									// A ComboBox gets no seeded value; its drop-down is only
									// opened.
									oComboBox.IsDropDownOpen = true;
								}
							}
						}

					}
				}
			}
		}


		#endregion

		#region Undo/Redo Actions

		/// <summary>
		/// Applying an undo or redo changes document properties itself, and this check keeps those
		/// changes from being recorded as new entries.
		/// </summary>
		private void PushMemento(IMemento<ArrayList> oMemento)
		{
			if (!undoHistory.InUndoRedo)
			{
				undoHistory.Do(oMemento);
			}
		}

		private void PushEnableMemento()
		{
			if (gridRows != null)
			{
				// Enable is keyed by BControl's row, unlike the other mementos, which use
				// Document's row.
				PushMemento(new BcExpressionMemento(gridRows.IndexOf(BControl), m_oDocument.Enable));
			}
		}

		private void PushIPMemento()
		{
			if (gridRows != null)
			{
				PushMemento(new IpAddressMemento(gridRows.IndexOf(Document), m_oDocument.IP));
			}
		}

		private void PushPortMemento()
		{
			if (gridRows != null)
			{
				PushMemento(new PortMemento(gridRows.IndexOf(Document), m_oDocument.Port));
			}
		}

		private void PushTimeoutMemento()
		{
			if (gridRows != null)
			{
				PushMemento(new TimeoutMemento(gridRows.IndexOf(Document), m_oDocument.Timeout));
			}
		}
		public void PushSubscribeItemsMemento()
		{
			if (gridRows != null)
			{
				SubscribeItemsMemento oMemento = new SubscribeItemsMemento(gridRows.IndexOf(Document), m_oDocument.SubscribeItems);

				PushMemento(oMemento);
			}
		}

		public void PushReadOnlyOnScreenMemento()
		{
			if (gridRows != null)
			{
				ReadOnlyOnScreenMemento oMemento = new ReadOnlyOnScreenMemento(gridRows.IndexOf(Document), m_oDocument.ReadOnlyOnScreen);

				PushMemento(oMemento);
			}
		}

		private void PushReadMemento()
		{
			if (gridRows != null)
			{
				// The arguments pair each flag with its value: trigger, refresh time and
				// first-read delay, followed by StatusRead.
				ReadTriggerMemento oMemento = new ReadTriggerMemento(gridRows.IndexOf(Document),
					m_oDocument.IsTriggerRead, m_oDocument.TriggerRead, m_oDocument.IsRefreshTimeRead, m_oDocument.RefreshTime,
					m_oDocument.IsFirstReadDelayed, m_oDocument.FirstReadDelay, m_oDocument.StatusRead);

				PushMemento(oMemento);
			}
		}
		#endregion // Undo/Redo Actions
	}
}
