/*
 * A modal WPF dialog for editing a query in an AvalonEdit editor (txbScript), with autocomplete
 * driven by typing; Query holds the edited text only after OK. TextArea_TextEntered keeps
 * snapshots of the previous and current document text, asks TextEditorAutoCompleteHelper for a
 * tag, a candidate list and the string being completed, publishes these through MyCompletionData's
 * static members, then opens a CompletionWindow. KeyUp reruns that path after Backspace or Delete
 * with forceCompletion set, and closes the popup once the caret leaves the offset where it opened.
 * CompletionWindow_Closed clears the window reference so later checks skip it.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using ICSharpCode.AvalonEdit;
using ICSharpCode.AvalonEdit.CodeCompletion;
using ICSharpCode.AvalonEdit.Editing;
using Kernel.Helpers;
using WPFHelpers;

namespace Editors.Dialogs;

/// <summary>
/// Interaction logic for DataGridQueryDlg.xaml
/// </summary>
public partial class DataGridQueryDlg : System.Windows.Window, ITextEditor
{
	/// <summary>
	/// Assigned only by OkButton_Click; stays null if the dialog is cancelled or closed another
	/// way.
	/// </summary>
	private string resultQuery;

	private CompletionWindow completionWindow;

	/// <summary>
	/// Caret offset when the popup opened; KeyUp closes the popup as soon as the caret is
	/// elsewhere, and closing resets it to 0.
	/// </summary>
	private int completionStartOffset;

	private int currentOffset;

	private string currentText;

	/// <summary>
	/// Text before the latest edit, compared with currentText when working out the string being
	/// completed.
	/// </summary>
	private string oldText;

	/// <summary>
	/// Characters that end a word; a caret followed by one of these counts as sitting at a word
	/// end.
	/// </summary>
	private char[] separators;

	/// <summary>
	/// Set by KeyUp for Backspace or Delete so the rerun passes true to FindCompleteString; cleared
	/// once TextEntered passes the Constants check.
	/// </summary>
	private bool forceCompletion;

	private bool autoCompleteMode;

	public string Query => resultQuery;

	public string CurrentText
	{
		get
		{
			return currentText;
		}
		set
		{
			currentText = value;
		}
	}

	public string OldText
	{
		get
		{
			return oldText;
		}
		set
		{
			oldText = value;
		}
	}

	public DataGridQueryDlg(string query)
	{
		currentText = "";
		oldText = "";
		separators = new char[12]
		{
			' ', '+', '-', '*', '/', '(', ')', ';', '\r', '\n',
			'\t', '!'
		};
		InitializeComponent();
		base.Loaded += delegate
		{
			txbScript.Focus();
		};
		txbScript.Text = query;
		autoCompleteMode = true;
		// MyCompletionData reports completed text here, keeping currentText in step with inserted
		// completions.
		MyCompletionData.RegisterOnCompleteMyCompletionDataEvent(OnCompletionDataComplete);
		txbScript.TextArea.KeyUp += TextArea_KeyUp;
		txbScript.TextArea.TextEntered += TextArea_TextEntered;
		txbScript.TextArea.TextEntering += TextArea_TextEntering;
	}

	private void OkButton_Click(object sender, RoutedEventArgs e)
	{
		resultQuery = txbScript.Text;
		base.DialogResult = true;
		Close();
	}

	private void CancelButton_Click(object sender, RoutedEventArgs e)
	{
		base.DialogResult = false;
		Close();
	}

	private void OnCompletionDataComplete(string text)
	{
		currentText = text;
	}

	/// <summary>
	/// KeyUp calls this with null event args, which is fine because e is never read.
	/// </summary>
	private void TextArea_TextEntered(object sender, TextCompositionEventArgs e)
	{
		if (!Constants.CanUseAutocomplete)
		{
			return;
		}
		TextArea textArea = sender as TextArea;
		oldText = currentText;
		currentOffset = textArea.Caret.Offset;
		currentText = textArea.Document.Text;
		// On the first edit there is no earlier snapshot, so both snapshots hold the same text.
		if (oldText == "")
		{
			oldText = currentText;
		}
		string tag = TextEditorAutoCompleteHelper.FindTag(textArea, autoCompleteMode);
		if (string.IsNullOrEmpty(tag))
		{
			forceCompletion = false;
			return;
		}
		List<ICompletionData> list = TextEditorAutoCompleteHelper.GenerateCompletionList(textArea, autoCompleteMode, ref currentOffset, false, false, false);
		// A single candidate equal to the typed tag offers nothing new, so no popup opens.
		if (list.Count == 1 && list[0].Text == tag)
		{
			list = null;
		}
		int caretOffset = textArea.Caret.Offset;
		// Clearing the selection can move the caret, so its offset is saved first and put back.
		txbScript.Select(0, 0);
		textArea.Caret.Offset = caretOffset;
		if (caretOffset == currentText.Length || currentText.Substring(caretOffset).IndexOfAny(separators) == 0 || currentText.Substring(caretOffset).IndexOf(']') == 0)
		{
			oldText = currentText;
		}
		// A non-blank tag is used as is; otherwise the helper is tried with true and then false.
		string completeString = (!string.IsNullOrWhiteSpace(tag)) ? tag : TextEditorAutoCompleteHelper.FindCompleteString(currentOffset, true, oldText, currentText, forceCompletion);
		if (completeString.Length == 0)
		{
			completeString = TextEditorAutoCompleteHelper.FindCompleteString(currentOffset, false, oldText, currentText, forceCompletion);
		}
		MyCompletionData.CurrentString = completeString;
		MyCompletionData.CurrentStringOffset = currentOffset;
		MyCompletionData.ObjectInstance = this;
		if (list == null || list.Count <= 0)
		{
			forceCompletion = false;
			return;
		}
		completionWindow = new CompletionWindow(textArea);
		completionWindow.Width = 250.0;
		completionWindow.MaxWidth = 500.0;
		// Moving the dialog closes the popup, which would otherwise stay at its old screen
		// position.
		base.LocationChanged += Window_LocationChanged;
		foreach (MyCompletionData item in list)
		{
			completionWindow.CompletionList.CompletionData.Add(item);
		}
		// Preselecting the first item lets Enter insert it without navigating.
		if (completionWindow.CompletionList.ListBox != null && completionWindow.CompletionList.ListBox.Items.Count > 0)
		{
			completionWindow.CompletionList.SelectedItem = completionWindow.CompletionList.ListBox.Items[0] as ICompletionData;
		}
		completionWindow.CompletionList.ListBox.PreviewMouseUp += CompletionList_PreviewMouseUp;
		completionWindow.Show();
		completionWindow.Closed += CompletionWindow_Closed;
		completionStartOffset = caretOffset;
		forceCompletion = false;
	}

	private void CompletionList_PreviewMouseUp(object sender, MouseButtonEventArgs e)
	{
		// Inserts only when the click lands on an item's TextBlock, not on scrollbars or padding.
		if (completionWindow != null && e.MouseDevice.DirectlyOver is TextBlock)
		{
			completionWindow.CompletionList.RequestInsertion(e);
		}
	}

	private void Window_LocationChanged(object sender, EventArgs e)
	{
		if (completionWindow != null)
		{
			completionWindow.Close();
		}
	}

	private void TextArea_TextEntering(object sender, TextCompositionEventArgs e)
	{
	}

	private void TextArea_KeyUp(object sender, KeyEventArgs e)
	{
		TextArea textArea = sender as TextArea;
		if ((e.Key == Key.Back || e.Key == Key.Delete) && textArea.Document.Text.Length > 0)
		{
			forceCompletion = true;
			TextArea_TextEntered(sender, null);
		}
		// After Ctrl+V or Ctrl+X the snapshot is synced to the document.
		if ((e.Key == Key.V || e.Key == Key.X) && Keyboard.Modifiers == ModifierKeys.Control)
		{
			currentText = textArea.Document.Text;
		}
		if (completionWindow != null && textArea.Caret.Offset != completionStartOffset)
		{
			completionWindow.Close();
		}
		else if ((e.Key == Key.DeadCharProcessed || e.Key == Key.OemQuotes || e.Key == Key.OemOpenBrackets || (e.Key == Key.D6 && Keyboard.Modifiers == ModifierKeys.Shift)) && completionWindow != null)
		{
			completionWindow.Close();
		}
	}

	private int GetCaretLineNumber(TextEditor editor)
	{
		// AvalonEdit line numbers start at 1.
		return editor.Document.GetLineByOffset(editor.CaretOffset).LineNumber;
	}

	private void CompletionWindow_Closed(object sender, EventArgs e)
	{
		completionWindow = null;
		completionStartOffset = 0;
	}
}
