/*
 * Records undo snapshots for a driver document and starts in-place editing of tag grid cells.
 * Before a document property changes, OnDocumentPropertyChanging chooses a memento kind from the
 * property name. Each Push method captures the document's position in documentIndexes and the
 * value about to be replaced, and PushMemento hands it to undoHistory. BeginCellEdit is separate:
 * it selects a cell, puts it into edit mode, finds the first framework element inside its content
 * and prepares it according to its control type.
 */
using System.Collections;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using DriverEditor.UndoActions.Restorers;
using Editors;
using Editors.Controls;
using Kernel.Helpers.Drivers;
using Memento;
using App.IpAddressEdit;
using App.PortEdit;
using App.TimeoutEdit;
using App.SubscribeItemsEdit;
using WPFHelpers;
using WPFHelpers.Controls;

namespace DriverEditor;

/// <summary>
/// Interaction logic for DriverView.xaml
/// </summary>
public partial class DriverView : INotifyPropertyChanged, ICommunicationView
{
    #region Memento

    /// <summary>
    /// Runs on PropertyChanging, so each memento holds the value from before the change. Several
    /// property names share the trigger-read or trigger-write memento, and names not listed record
    /// nothing.
    /// </summary>
    private void OnDocumentPropertyChanging(object sender,
          PropertyChangingEventArgs e)
    {
        switch (e.PropertyName)
        {
            case "Port":
                PushPortMemento();
                break;

            case "IP":
                PushIpMemento();
                break;

            case "Timeout":
                PushTimeoutMemento();
                break;

            case "IsRefreshTimeRead":
            case "RefreshTime":
            case "StatusRead":
                PushTriggerReadMemento();
                break;

            case "Enable":
                PushEnableMemento();
                break;

            case "StatusWrite":
                PushTriggerWriteMemento();
                break;

            case "Status":
                    PushStatusMemento();
                    break;
            case "TriggerRead":
                PushTriggerReadMemento();
                break;
            case "TriggerWrite":
                PushTriggerWriteMemento();
                break;                
            case "ReadOnlyOnScreen":
                PushReadOnlyOnScreenMemento();
                break;

            case "IsTriggerRead":

                PushTriggerReadMemento();
                break;

            case "IsTriggerWrite":

                PushTriggerWriteMemento();
                break;

            case "SubscribeItems":

                PushSubscribeItemsMemento();
                break;
            case "IsTagChanged":
                PushTriggerWriteMemento();
                    break;
            default:
                break;
        }
    }

    private void PushMemento(IMemento<ArrayList> memento)
    {
        // Skipping while undoHistory is applying an undo or redo keeps the restore itself from
        // being recorded as a new action on top of the history being replayed.
        if (!undoHistory.InUndoRedo)
            undoHistory.Do(memento);
    }

    private void PushEnableMemento()
    {
        // Without index data there is no position to store, so no Enable memento is recorded.
        if (documentIndexes == null)
            return;
        // The index stored with the Enable value is the position of BControl in documentIndexes.
        EnableMemento memento = new(documentIndexes.IndexOf(BControl), m_oDocument.Enable);
        PushMemento(memento);
    }

    private void PushIpMemento()
    {
        IpAddressMemento memento = new(documentIndexes.IndexOf(Document), m_oDocument.IP);
        PushMemento(memento);
    }

    private void PushPortMemento()
    {
        PortMemento memento = new(documentIndexes.IndexOf(Document), m_oDocument.Port);
        PushMemento(memento);
    }

    private void PushTimeoutMemento()
    {
        TimeoutMemento memento = new(documentIndexes.IndexOf(Document), m_oDocument.Timeout);
        PushMemento(memento);
    }

    public void PushSubscribeItemsMemento()
    {
        SubscribeItemsMemento memento = new(documentIndexes.IndexOf(Document), m_oDocument.SubscribeItems);
        PushMemento(memento);
    }
    #endregion

    private void BeginCellEdit(DataGridCell cell, bool selectAll, string text)
    {
        DataGridCellInfo cellInfo = new(cell);
        DataGridFix grid;
        ContentPresenter presenter;
        FrameworkElement editor;
        Editors.Controls.TagPicker tagPicker;
        ComboBox comboBox;
        WPFHelpers.Controls.PhiTextBox phiTextBox;
        System.Windows.Controls.TextBox textBox;
        char secondChar;
        int digit;
        // Selection is narrowed to this one cell only when the tags grid is found; editing
        // continues either way.
        grid = GetGridTags();
        if (grid != null)
        {
            grid.SelectedCells.Clear();
            grid.SelectedCells.Add(cellInfo);
        }
        cell.IsEditing = true;
        presenter = cell.Content as ContentPresenter;
        if (presenter == null)
            return;
        // Applying the template and updating layout builds the editing visual tree now, so the
        // editor control can be found within this same call.
        presenter.ApplyTemplate();
        presenter.UpdateLayout();
        editor = MockHelper.Mock.FindVisualChild<FrameworkElement>(presenter);
        // An absent or disabled editor leaves the cell in edit mode with no focus and no seeded
        // text.
        if (editor == null || !editor.IsEnabled)
            return;
        if (editor is Editors.Controls.TagPicker)
        {
            tagPicker = (Editors.Controls.TagPicker)editor;
            if (presenter.DataContext is IDriverItem)
                tagPicker.NameTag = ((IDriverItem)presenter.DataContext).Tag;
            if (text != null)
            {
                // Key-derived text is normalized: "numpad" is removed, and a two-character text of
                // lowercase 'd' plus a digit drops the 'd'. So "numpad5" becomes "5" and "d7"
                // becomes "7", while "dx" stays unchanged.
                text = text.Replace("numpad", "");
                if (text.Length == 2 && text[0] == 'd')
                {
                    secondChar = text[1];
                    if (int.TryParse(secondChar.ToString(), out digit))
                        text = text.Substring(1);
                }
                tagPicker.SetText(0, text);
            }
            // Without selectAll the caret goes after the existing text so typing appends; a null
            // text puts it at 0.
            if (!selectAll)
                tagPicker.CaretIndex = tagPicker.GetText() != null ? tagPicker.GetText().Length : 0;
            else
                tagPicker.SelectAllText();
            tagPicker.GetFocus();
            return;
        }
        if (editor is ComboBox)
        {
            comboBox = editor as ComboBox;
            // Combo boxes take no seeded text; opening the drop-down is how their edit starts.
            comboBox.IsDropDownOpen = true;
            return;
        }
        if (editor is WPFHelpers.Controls.PhiTextBox)
        {
            phiTextBox = editor as WPFHelpers.Controls.PhiTextBox;
            if (presenter.DataContext is IDriverItem)
                phiTextBox.Tag = ((IDriverItem)presenter.DataContext).Tag;
            if (text != null)
                phiTextBox.Text = text;
            // Same caret rule as the tag picker: select everything, or place the caret after the
            // text, at zero when Text is null.
            if (selectAll)
                phiTextBox.SelectAll();
            else
                phiTextBox.CaretIndex = phiTextBox.Text?.Length ?? 0;
            phiTextBox.Focus();
            return;
        }
        // If the editor matches none of these control types, the cell stays in edit mode with
        // nothing focused.
        if (editor is System.Windows.Controls.TextBox)
        {
            textBox = editor as System.Windows.Controls.TextBox;
            if (presenter.DataContext is IDriverItem)
                textBox.Tag = ((IDriverItem)presenter.DataContext).Tag;
            if (text != null)
                textBox.Text = text;
            if (selectAll)
                textBox.SelectAll();
            else
                textBox.CaretIndex = textBox.Text?.Length ?? 0;
            textBox.Focus();
            return;
        }
    }
}
