/*
 * A WPF dialog for editing a query in an AvalonEdit editor, which hands the edited text back
 * through Query only when OK is pressed. The constructor loads the text, wires the editor's text
 * and key events and registers a callback for finished completions. Each entered character
 * snapshots the old and current document text, asks TextEditorAutoCompleteHelper for a tag and a
 * candidate list, and stores the string being completed and its offset in static members of
 * MyCompletionData before opening a CompletionWindow. Key releases re-run that path for Back and
 * Delete, and close the popup when the caret moves away.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using WPFHelpers;
using System.Windows.Controls;
using ICSharpCode.AvalonEdit.Editing;
using ICSharpCode.AvalonEdit.CodeCompletion;
using ICSharpCode.AvalonEdit;
using System.Windows.Input;

namespace Editors.Dialogs
{
    /// <summary>
    /// Interaktionslogik für DataGridQueryDlg.xaml
    /// </summary>
    public partial class DataGridQueryDlg : Window, ITextEditor
    {
        String script;
        CompletionWindow completionWindow = null;
        /// <summary>
        /// CursorOffset is the caret offset at the moment the popup opened, and it is reset to 0
        /// when the popup closes; CurrentTextOffset is the caret offset that the helper may adjust
        /// by ref.
        /// </summary>
        int CursorOffset = 0, CurrentTextOffset = 0;
        string myCurrentText = "";
        string myOldText = "";
        /// <summary>
        /// Characters that end a word: if the character just after the caret is one of these, the
        /// old-text snapshot is brought up to date.
        /// </summary>
        readonly char[] KeyArray = { ' ', '+', '-', '*', '/', '(', ')', ';', '\r', '\n', '\t', '!' };
        /// <summary>
        /// Set only by TextArea_KeyUp for Back and Delete, passed to FindCompleteString, and
        /// cleared again on every path out of the text-entered handler.
        /// </summary>
        Boolean mouseUp = false;
        Boolean isTable = true;

        public DataGridQueryDlg(String query)
        {
            InitializeComponent();
            txbScript.Text = query;
            this.Loaded += txbScript_Loaded;
            txbScript.TextArea.TextEntered += txbScript_TextArea_TextEntered;
            txbScript.TextArea.TextEntering += TextArea_TextEntering;
            txbScript.TextArea.KeyUp += TextArea_KeyUp;
            WPFHelpers.MyCompletionData.RegisterOnCompleteMyCompletionDataEvent(MyCompletionData_OnComplete);
        }

        void txbScript_Loaded(object sender, RoutedEventArgs e)
        {
            txbScript.Focus();
        }

        /// <summary>
        /// Stays null until OK is clicked, so a cancelled dialog returns null.
        /// </summary>
        public String Query
        {
            get { return script; }
        }

        void ok_Click(object sender, RoutedEventArgs e)
        {
            script = txbScript.Text;
            this.DialogResult = true;
            this.Close();
        }

        void cancel_Click(object sender, RoutedEventArgs e)
        {
            this.DialogResult = false;
            this.Close();
        }

        #region Autocomplete
        public string CurrentText
        {
            get { return myCurrentText; }
            set { myCurrentText = value; }
        }

        public string OldText
        {
            get { return myOldText; }
            set { myOldText = value; }
        }

        void MyCompletionData_OnComplete(string sText)
        {
            CurrentText = sText;
        }

        void txbScript_TextArea_TextEntered(object sender, TextCompositionEventArgs e)
        {
            TextArea Editor;
            String suggestion;
            String completeString;
            List<ICompletionData> dataList = null;
            int caretOffset;

            if (!Kernel.Helpers.Constants.CanUseAutocomplete)
                return;

            // The event args are never read here, which lets TextArea_KeyUp call this handler with
            // null.
            Editor = sender as TextArea;

            // Get previous text
            myOldText = myCurrentText;
            CurrentTextOffset = Editor.Caret.Offset;
            myCurrentText = Editor.Document.Text;
            // On the first entry there is no earlier snapshot, so old and current text start out
            // equal.
            if (myOldText == "")
            {
                myOldText = myCurrentText;
            }

            suggestion = TextEditorAutoCompleteHelper.FindTag(Editor, isTable);
            if (suggestion == null || suggestion.Length == 0)
            {
                mouseUp = false;
                return;
            }

            // CurrentTextOffset goes in by ref; whatever value the helper leaves there becomes the
            // offset published to MyCompletionData.
            dataList = TextEditorAutoCompleteHelper.GenerateCompletionList(Editor, isTable, ref CurrentTextOffset, false, false, false);
            // For example, if the user has typed "Name" and the only candidate is "Name", no popup
            // is shown.
            if (dataList.Count == 1 && suggestion != null && dataList[0].Text == suggestion)
                dataList = null; // Don't suggest exact matching

            caretOffset = Editor.Caret.Offset;
            // Clearing the selection can move the caret, so the saved offset is put back.
            txbScript.Select(0, 0);
            Editor.Caret.Offset = caretOffset;

            // Example: in "a+b" with the caret at 1, the rest of the text is "+b", IndexOfAny
            // returns 0, and the snapshots are synced.
            if (caretOffset == myCurrentText.Length ||
                (myCurrentText.Substring(caretOffset).IndexOfAny(KeyArray) == 0) ||
                (myCurrentText.Substring(caretOffset).IndexOf(']') == 0))
            {
                myOldText = myCurrentText;
            }

            // Suggestion is non-empty by now, so the search only runs when the suggestion is
            // whitespace; the second search, with false, runs when the first one returns nothing.
            if (String.IsNullOrWhiteSpace(suggestion))
                completeString = TextEditorAutoCompleteHelper.FindCompleteString(CurrentTextOffset, true, myOldText, myCurrentText, mouseUp);
            else
                completeString = suggestion;

            if (completeString.Length == 0)
            {
                completeString = TextEditorAutoCompleteHelper.FindCompleteString(CurrentTextOffset, false, myOldText, myCurrentText, mouseUp);
            }

            // These static values are what a chosen completion item reads when it is inserted.
            MyCompletionData.CurrentString = completeString;

            MyCompletionData.CurrentStringOffset = CurrentTextOffset;

            MyCompletionData.ObjectInstance = this;

            if (dataList != null && dataList.Count > 0)
            {
                completionWindow = new CompletionWindow(Editor);
                completionWindow.Width = 250;
                completionWindow.MaxWidth = 500;
                // The handler reads the field when the dialog moves, so it closes whichever popup
                // is open at that time.
                this.LocationChanged += delegate
                {
                    if (completionWindow != null)
                    {
                        completionWindow.Close();
                    }
                };

                // Every item is cast to MyCompletionData; any other ICompletionData type would
                // throw InvalidCastException.
                foreach (MyCompletionData MyDataObj in dataList)
                {
                    completionWindow.CompletionList.CompletionData.Add(MyDataObj);
                }

                if (completionWindow.CompletionList.ListBox != null && completionWindow.CompletionList.ListBox.Items.Count > 0)
                {
                    completionWindow.CompletionList.SelectedItem = (completionWindow.CompletionList.ListBox.Items[0] as ICompletionData);
                }
                // A click that releases on an item's text inserts it at once.
                completionWindow.CompletionList.ListBox.PreviewMouseUp += new MouseButtonEventHandler(ListBoxMouseUp);
                completionWindow.Show();
                completionWindow.Closed += delegate
                {
                    completionWindow = null;
                    CursorOffset = 0;
                };

                CursorOffset = caretOffset;
            }

            mouseUp = false;
        }

        void ListBoxMouseUp(object sender, MouseButtonEventArgs e)
        {
            if (completionWindow != null)
            {
                // Only a release directly over an item's TextBlock inserts; releases on other
                // parts of the list do nothing.
                if (e.MouseDevice.DirectlyOver is TextBlock)
                {
                    completionWindow.CompletionList.RequestInsertion(e);
                }
            }
        }

        void TextArea_TextEntering(object sender, TextCompositionEventArgs e)
        {
        }

        void TextArea_KeyUp(object sender, KeyEventArgs e)
        {
            // Deleting text re-runs completion with mouseUp set, but only while the document still
            // has text.
            if (e.Key == Key.Back || e.Key == Key.Delete)
            {
                if ((sender as TextArea).Document.Text.Length > 0)
                {
                    mouseUp = true;
                    txbScript_TextArea_TextEntered(sender, null);
                }
            }
            if ((e.Key == Key.V || e.Key == Key.X) && Keyboard.Modifiers == ModifierKeys.Control)
            {
                // After paste or cut the snapshot is refreshed, so the next comparison starts from
                // the new text.
                myCurrentText = (sender as TextArea).Document.Text;
            }
            if (completionWindow != null)
            {
                // Any caret movement away from where the popup opened closes it.
                if ((sender as TextArea).Caret.Offset != CursorOffset)
                {
                    completionWindow.Close();
                }
            }
            // These keys close the popup without affecting the text.
            if (e.Key == Key.DeadCharProcessed ||
                e.Key == Key.OemQuotes ||
                e.Key == Key.OemOpenBrackets ||
                (e.Key == Key.D6 && Keyboard.Modifiers == ModifierKeys.Shift))
            {
                if (completionWindow != null)
                    completionWindow.Close();
            }
        }

        int GetCurrentLineNumber(TextEditor Editor)
        {
            // AvalonEdit line numbers start at 1.
            return Editor.Document.GetLineByOffset(Editor.CaretOffset).LineNumber;
        }
        #endregion
    }
}
