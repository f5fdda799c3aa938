// Stand-in for AvalonEdit's ICSharpCode.AvalonEdit.TextEditor: the code editor control of the script dialogs, holding its
// text in a TextDocument with a caret and a selection; nothing is rendered.
using System;
using System.Windows;
using System.Windows.Controls;
using ICSharpCode.AvalonEdit.Document;
using ICSharpCode.AvalonEdit.Editing;
using ICSharpCode.AvalonEdit.Highlighting;

namespace ICSharpCode.AvalonEdit
{
    /// <summary>A position of the text view: line and column, from 1.</summary>
    public struct TextViewPosition
    {
        public TextViewPosition(int line, int column)
        {
            Line = line;
            Column = column;
        }

        public int Line { get; set; }
        public int Column { get; set; }
    }

    public class TextEditor : Control
    {
        public TextEditor()
        {
            TextArea = new TextArea();
        }

        public TextArea TextArea { get; private set; }

        public TextDocument Document
        {
            get { return TextArea.Document; }
            set { TextArea.Document = value; }
        }

        public string Text
        {
            get { return Document.Text; }
            set
            {
                Document.Text = value;
                CaretOffset = Math.Min(CaretOffset, Document.Text.Length);
                Select(CaretOffset, 0);
            }
        }

        public int CaretOffset
        {
            get { return TextArea.Caret.Offset; }
            set { TextArea.Caret.Offset = value; }
        }

        public int SelectionStart { get; set; }

        public int SelectionLength { get; set; }

        public string SelectedText
        {
            get { return Text.Substring(SelectionStart, SelectionLength); }
            set
            {
                Text = Text.Remove(SelectionStart, SelectionLength).Insert(SelectionStart, value ?? "");
                SelectionLength = (value ?? "").Length;
            }
        }

        public bool ShowLineNumbers { get; set; }

        public static readonly DependencyProperty SyntaxHighlightingProperty = DependencyProperty.Register("SyntaxHighlighting",
            typeof(IHighlightingDefinition), typeof(TextEditor));

        public IHighlightingDefinition SyntaxHighlighting
        {
            get { return (IHighlightingDefinition)GetValue(SyntaxHighlightingProperty); }
            set { SetValue(SyntaxHighlightingProperty, value); }
        }

        public static readonly DependencyProperty WordWrapProperty = DependencyProperty.Register("WordWrap", typeof(bool), typeof(TextEditor));

        /// <summary>Whether long lines wrap (kept; the stand-in draws no text).</summary>
        public bool WordWrap
        {
            get { return (bool)GetValue(WordWrapProperty); }
            set { SetValue(WordWrapProperty, value); }
        }

        public bool IsReadOnly { get; set; }

        public bool CanUndo
        {
            get { return Document.UndoStack.CanUndo; }
        }

        public bool CanRedo
        {
            get { return Document.UndoStack.CanRedo; }
        }

        /// <summary>The stand-in keeps no undo history (see UndoStack): nothing to undo or redo.</summary>
        public void Undo()
        {
        }

        public void Redo()
        {
        }

        /// <summary>The text position under a point of the control; the stand-in draws no text, so there is none.</summary>
        public TextViewPosition? GetPositionFromPoint(Point point)
        {
            return null;
        }

        /// <summary>Scrolls the line into view; the stand-in editor draws nothing.</summary>
        public void ScrollToLine(int line)
        {
        }

        /// <summary>Selects length characters from start (clamped to the text) and puts the caret at the end of the selection.</summary>
        public void Select(int start, int length)
        {
            int textLength = Text.Length;
            SelectionStart = Math.Max(0, Math.Min(start, textLength));
            SelectionLength = Math.Max(0, Math.Min(length, textLength - SelectionStart));
            CaretOffset = SelectionStart + SelectionLength;
        }

        public void Copy()
        {
            if (SelectionLength > 0)
                Clipboard.SetText(SelectedText);
        }

        public void Cut()
        {
            Copy();
            SelectedText = "";
        }

        public void Paste()
        {
            if (Clipboard.ContainsText())
            {
                SelectedText = Clipboard.GetText();
                Select(SelectionStart + SelectionLength, 0);
            }
        }
    }
}
