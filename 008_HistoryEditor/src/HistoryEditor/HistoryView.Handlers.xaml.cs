/*
 * Implements the teardown, navigation and grid-editing handlers of the history view. Dispose
 * detaches this view's callbacks from the document, its default item and each history item before
 * disposing them. A flag makes any second call return at once. Highlight turns an editor reference
 * into focus on the trigger or enable control, or into a selected and scrolled-to grid row. The
 * remaining handlers commit a tag-picker edit into the current row and show integrity or
 * timestamp-format warnings.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using ConfigSuite.Internationalization;
using Editors;
using Editors.Controls;
using HistoryEditor.Objects.Properties;
using Kernel;
using Kernel.Messages;
using WPFHelpers;
using WPFHelpers.Controls;

namespace HistoryEditor
{
	/// <summary>
	/// Interaction logic for HistoryView.xaml
	/// </summary>
	public partial class HistoryView : ScrollViewer
	{
		/// <summary>
		/// hasConnectionItems serves as the already-disposed flag; it is set at the end even when
		/// disposing is false, so later calls do nothing.
		/// </summary>
		protected virtual void Dispose(bool disposing)
		{
			if(hasConnectionItems)
				return;

			if(disposing)
			{
				if(undoRedoHistory != null)
				{
					undoRedoHistory.Clear();
					undoRedoHistory = null;
				}

				if(_controlArray != null)
				{
					_controlArray.Clear();
					_controlArray = null;
				}

				if(document != null)
				{
					// The handlers are removed before document.Dispose so that the disposed
					// document no longer calls back into this view.
					document.UnregisterFillViewEvent(OnDocumentChanged);
					document.UnregisterOnPropertyChanging(OnHistoryPropertyChanging);
					document.UnregisterOnPropertyChanged(Document_PropertyChanged);
					if(document.DefaultItem != null)
					{
						document.DefaultItem.UnregisterOnPropertyChanged(Document_PropertyChanged);
						document.DefaultItem.UnregisterOnPropertyChanging(OnHistoryPropertyChanging);
						document.DefaultItem.Dispose();
						document.DefaultItem = null;
					}

					PreviewKeyDown -= HandleKeyDown;
					PreviewMouseDown -= OnDockMouseDown;
					SelectDocPropertiesEvent -= NotifyDockSelected;
					dgHistoryItems.BeginningEdit -= HandleBeginningEdit;
					dgHistoryItems.CellEditEnding -= HandleCellEditEnding;

					document.Dispose();
					document = null;
				}

				// This runs whether or not a document was present; each item is detached, disposed
				// and its slot nulled before the list is cleared.
				for(int i = 0; i < historyItems.Count; i++)
				{
					historyItems[i].UnregisterOnPropertyChanged(Document_PropertyChanged);
					historyItems[i].UnregisterOnPropertyChanging(OnHistoryPropertyChanging);
					historyItems[i].Dispose();
					historyItems[i] = null;
				}
				historyItems.Clear();
				historyItems = null;

				// The callback is unregistered on the HistoryItem type itself rather than on an
				// instance.
				HistoryItem.UnregisterGetItemIndex(GetItemIndex);
			}

			hasConnectionItems = true;
		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		public void Highlight(EditorReference reference)
		{
			// The checks run in this order: Info "Trigger", then "Enable", then a Line index, and
			// last a match on HistoryID.
			if(reference is HistoryEditorReference trigger)
			{
				if(trigger.Info == "Trigger")
				{
					FocusManager.SetFocusedElement(this, m_oTagPickerTrigger.GetTextObj());
					m_oTagPickerTrigger.GetTextObj().SelectAll();
					m_oTagPickerTrigger.GetTextObj().Focus();
				}
				else if(trigger.Info == "Enable")
				{
					FocusManager.SetFocusedElement(this, EnableControl.expContent() as PhiTextBox);
					EnableControl.FocusTagExpression(); //fokus needs to be set after containing object !!!
					EnableControl.Focus();
				}
				else if(trigger.Line != -1)
				{
					if(historyItems.Count > trigger.Line)
					{
						var item = historyItems[trigger.Line];
						dgHistoryItems.SelectedItem = item;
						dgHistoryItems.ScrollIntoView(item);
					}
				}
				else
				{
					foreach(var i in HistoryItems)
					{
						if(i.HistoryID == trigger.Id)
						{
							dgHistoryItems.SelectedItem = i;
							dgHistoryItems.ScrollIntoView(i);
							break;
						}
					}
				}
			}
		}

		public EditorReference LateHighlight
		{
			get
			{
				return editorReference;
			}
			set
			{
				editorReference = value;
			}
		}

		/// <summary>
		/// The property container is created once and cached, so later calls return the same
		/// instance.
		/// </summary>
		public IPropertyContainer getPropertyForDoc()
		{
			if(docProperty == null)
			{
				docProperty = new HistoryDocProperty(Document);
			}
			return docProperty;
		}

private void UpdateEditingCell()
{
DataGridCell cell;
ContentPresenter presenter;
TagPicker tagPicker;
HistoryItem item;
// This only acts while a cell edit is flagged; the flag is cleared at the end even if no cell is
// found.
if(!isEditingCell)
{
return;
}
if(dgHistoryItems!=null)
{
if(dgHistoryItems.CurrentItem!=null)
{
// The row is found with Items.IndexOf on the current item, and the column by its DisplayIndex.
cell=WPFHelpers.DataGridHelper.GetCell(dgHistoryItems,dgHistoryItems.Items.IndexOf(dgHistoryItems.CurrentItem as HistoryItem),dgHistoryItems.CurrentColumn.DisplayIndex);
if(cell!=null)
{
presenter=cell.Content as ContentPresenter;
if(presenter!=null)
{
// Applying the template and laying out first builds the visual tree, so FindVisualChild can locate
// the TagPicker.
presenter.ApplyTemplate();
presenter.UpdateLayout();
tagPicker=WPFHelper.FindVisualChild<TagPicker>(presenter);
if(tagPicker!=null)
{
item=presenter.DataContext as HistoryItem;
if(item!=null)
{
item.Tag=tagPicker.NameTag;
}
}
}
// The edit is ended even when no picker or item was found.
cell.IsEditing=false;
}
}
}
isEditingCell=false;
}
private void ShowIntegrityWarning(object sender,RoutedEventArgs e)
{
int count;
int entryCount;
count=historyItems.Where(HasTagName).Count();
// Index 0 gives a base of 1, otherwise 2, and each tagged item adds 2 with quality or 1 without.
// For example, index 0 with quality and 5 tagged items gives 1+2*5=11.
entryCount=(cbTsTypeIndex.SelectedIndex==0?1:2)+((bool)ckbStoreQuality.IsChecked?2:1)*count;
WPFHelpers.Dialogs.CustomMessageBox.Show(StringTable.HistoryView_DatabaseLimitation+"\n"+StringTable.HistoryView_DatabaseLimitation1+"\n"+String.Format(ConfigSuite.Internationalization.StringTable.HistoryView_DatabaseLimitation2,entryCount)+"\n\n"+StringTable.HIstoryView_Data_Integrity+"\n"+StringTable.HIstoryView_Data_Integrity1,"",MessageBoxButton.OK);
}
private void OnRefreshClicked(object sender,RoutedEventArgs e)
{
ValidateTags();
}
private void OnTsTypeSelectionChanged(object sender,SelectionChangedEventArgs e)
{
ComboBox comboBox;
comboBox=sender as ComboBox;
if(comboBox==null)
{
return;
}
if(importing)
{
   return;
}
if(Document==null)
{
return;
}
if(Document.DefaultItem==null)
{
return;
}
// A tsFormatIndex of -1 means the warning was already shown, so it appears only once.
if(tsFormatIndex==-1)
{
return;
}
// The warning appears only when the selection differs from the stored index and the default item's
// TsFormatIndex is nonzero.
if(tsFormatIndex!=comboBox.SelectedIndex && Document.DefaultItem.TsFormatIndex!=0)
{
MessageBox.Show(StringTable.HistoryItem_TsFormatIndex_WarningDescription,StringTable.HistoryItem_TsFormatIndex_WarningTitle,MessageBoxButton.OK,MessageBoxImage.Warning);
tsFormatIndex=-1;
}
}

}
}
