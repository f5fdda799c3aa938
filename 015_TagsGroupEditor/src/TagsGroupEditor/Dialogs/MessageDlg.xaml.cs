/*
 * Edits a notification's subject and body in a dialog, and offers '#'-triggered autocompletion in
 * the body editor. Each typed character, and each Back/Delete key-up, runs AddCharacter. It takes
 * the text up to the caret, finds the last '#', gets candidates for that fragment, and publishes
 * the fragment and its offset through static MyCompletionData members. It then opens a completion
 * window with its first entry selected. The window closes when the dialog moves, when the caret
 * leaves its recorded offset, or on certain keys. OK copies the edited values into the Subject and
 * Body fields.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;
using Kernel.Helpers;
using System.Collections.Generic;
using System.Windows.Input;
using ICSharpCode.AvalonEdit.Editing;
using ICSharpCode.AvalonEdit.CodeCompletion;
using WPFHelpers;

namespace TagsGroupEditor.Dialogs
{
    public partial class MessageDlg : Window, ITextEditor
    {
        public MessageDlg(AlarmNotificationItem item)
        {
            InitializeComponent();
            ConfigurationHelper.SetWindowImage(this, "TagsGroupEditor");
            tbSubject.Valor = item.Subject;
            tbBody.Text = item.Body;
            // TextEntered fires after the character is inserted, so the caret offset read in
            // AddCharacter is already past it.
            tbBody.TextArea.TextEntered += new TextCompositionEventHandler(AddCharacter);
            tbBody.TextArea.KeyUp += new KeyEventHandler(tbBody_KeyUp);
            // The chosen completion text is passed back through ProcessCompletionSelected and
            // stored in _currentText.
            MyCompletionData.RegisterOnCompleteMyCompletionDataEvent(ProcessCompletionSelected);
        }

        #region private vars

        /// <summary>
        /// Autocompletiado de texto
        /// </summary>
        private CompletionWindow _completionWindow;
        /// <summary>
        /// Caret offset when the window opened; tbBody_KeyUp closes the window once the caret
        /// differs from it, and it resets to 0 on close.
        /// </summary>
        private int lastCaretOffset = 0;
        /// <summary>
        /// Offset of the '#' that starts the current fragment, published as CurrentStringOffset.
        /// </summary>
        private int lastWordPosition = 0;
        private string _currentText = "";
        private string _oldText = "";
        #endregion

        public string CurrentText { get => _currentText; set => _currentText = value; }

        public string OldText { get => _oldText; set => _oldText = value; }
        public string Subject, Body;

        #region Events 

        void ProcessCompletionSelected(string text)
        {
            _currentText = text;
        }

        void AddCharacter(object sender, TextCompositionEventArgs e)
        {
            if (!Constants.CanUseAutocomplete)
                return;
            TextArea? textArea = sender as TextArea;
            int wordStartPosition = 0, caretOffset;
            string substr;
            // sacar palavra na posição actual
            lastWordPosition = textArea.Caret.Offset;
            _currentText = textArea.Document.Text;
            // With "Hi #Ta" before the caret (offset 6), '#' is found at 3. The helper receives
            // "#Ta", and MyCompletionData receives "Ta" at offset 3.
            substr = _currentText.Substring(0, lastWordPosition);
            wordStartPosition = substr.LastIndexOf('#');
            // Without a '#' before the caret, no lookup is done.
            if (wordStartPosition < 0)
                return;
            lastWordPosition = wordStartPosition;
            _currentText = substr.Substring(wordStartPosition);
            IEnumerable<ICompletionData>? data = TextEditorAutoCompleteHelper.getCandidatesAlarmNotification(_currentText);
            if (_currentText.StartsWith('#'))
                _currentText = _currentText.Substring(1);
            caretOffset = textArea.Caret.Offset;
            // Clearing the selection can move the caret, so the saved offset is put back
            // afterwards.
            tbBody.Select(0, 0);
            textArea.Caret.Offset = caretOffset;
            MyCompletionData.CurrentString = _currentText;
            MyCompletionData.CurrentStringOffset = lastWordPosition;
            MyCompletionData.ObjectInstance = this;
            if (data is null)
                return;
            if (data.Count() <= 0)
                return;
            // Any open window is closed first, so only one list is shown at a time.
            _completionWindow?.Close();
            _completionWindow = new CompletionWindow(textArea);
            _completionWindow.Width = 250;
            _completionWindow.MaxWidth = 500;
            LocationChanged += MessageDlg_LocationChanged;
            foreach (MyCompletionData item in data)
            {
                _completionWindow.CompletionList.CompletionData.Add(item);
            }

            if (_completionWindow.CompletionList.ListBox != null)
            {
                if (_completionWindow.CompletionList.ListBox.Items.Count > 0)
                {
                    // Preselects the first candidate, so an entry is highlighted as soon as the
                    // list appears.
                    _completionWindow.CompletionList.SelectedItem = _completionWindow.CompletionList.ListBox.Items[0] as ICompletionData;
                }
            }
            _completionWindow.CompletionList.ListBox.PreviewMouseUp += new MouseButtonEventHandler(WordItemMouseUpHandler);
            _completionWindow.Show();
            // Closed is hooked per window, so each replaced window still reports its own close.
            _completionWindow.Closed += _completionWindow_Closed;
            lastCaretOffset = caretOffset;
        }

        private void WordItemMouseUpHandler(object sender, MouseButtonEventArgs e)
        {
            if (_completionWindow == null)
                return;

            // Only releases over an item's TextBlock insert, so clicks on the scrollbar or the
            // list background do nothing.
            if (e.MouseDevice.DirectlyOver is not TextBlock)
                return;

            _completionWindow.CompletionList.RequestInsertion(e);
        }

        void MessageDlg_LocationChanged(object? sender, EventArgs e)
        {
            if (_completionWindow != null)
                _completionWindow.Close();
        }

        /// <summary>
        /// Fechar o painel do autocompletado
        /// </summary>
        void _completionWindow_Closed(object sender, EventArgs e)
        {
            // An older window closing after a newer one was opened must not clear the reference to
            // the newer one.
            if (sender != _completionWindow)
                return;
            _completionWindow = null;
            lastCaretOffset = 0;
        }

        /// <summary>
        /// keyup
        /// </summary>
        void tbBody_KeyUp(object sender, KeyEventArgs e)
        {
            if ((e.Key == Key.Back || e.Key == Key.Delete) && (sender as TextArea).Document.Text.Length > 0)
            {
                // Re-runs the lookup after a deletion, so the list follows the shortened fragment;
                // the event args are passed as null.
                AddCharacter(sender, null);
            }

            if ((e.Key == Key.V || e.Key == Key.X) && Keyboard.Modifiers == ModifierKeys.Control)
            {
                _currentText = (sender as TextArea).Document.Text;
            }

            // Arrow keys or other caret moves away from the completion point close the list.
            if (_completionWindow != null && (sender as TextArea).Caret.Offset != lastCaretOffset)
            {
                _completionWindow.Close();
            }

            // These keys close the list without inserting anything.
            if (e.Key == Key.DeadCharProcessed || e.Key == Key.OemQuotes || e.Key == Key.OemOpenBrackets
                || (e.Key == Key.D6 && Keyboard.Modifiers == ModifierKeys.Shift))
            {
                _completionWindow?.Close();
            }
        }

        #endregion private methods

        private void btnOk_Click(object sender, RoutedEventArgs e)
        {
            // Setting DialogResult closes the dialog, but the values below are still assigned
            // before the caller's ShowDialog returns.
            DialogResult = true;
            Body = tbBody.Text;
            Subject = tbSubject.Valor;
        }
        private void btnNo_Click(object sender, RoutedEventArgs e)
        {
            // On cancel, Subject and Body keep whatever they held before, null if never set.
            DialogResult = false;
        }
    }
}
