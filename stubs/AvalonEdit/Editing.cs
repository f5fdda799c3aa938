// Stand-in for AvalonEdit's ICSharpCode.AvalonEdit.Editing: the text area (document and caret) a completion reads.
using System;
using System.Windows.Controls;
using System.Windows.Input;
using ICSharpCode.AvalonEdit.Document;

namespace ICSharpCode.AvalonEdit.Editing
{
    /// <summary>The caret position as an offset into the document, and as line and column (from 1).</summary>
    public class Caret
    {
        private int offset;

        internal TextArea TextArea { get; set; }

        public int Offset
        {
            get { return offset; }
            set
            {
                if (offset == value)
                    return;
                offset = value;
                PositionChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        public int Line
        {
            get { return TextArea.Document.GetLineByOffset(Offset).LineNumber; }
        }

        public TextViewPosition Position
        {
            get
            {
                DocumentLine line = TextArea.Document.GetLineByOffset(Offset);
                return new TextViewPosition(line.LineNumber, Offset - line.Offset + 1);
            }
            set
            {
                var lines = TextArea.Document.Lines;
                DocumentLine line = lines[Math.Max(1, Math.Min(value.Line, lines.Count)) - 1];
                Offset = line.Offset + Math.Max(0, Math.Min(value.Column - 1, line.Length));
            }
        }

        public event EventHandler PositionChanged;

        /// <summary>Scrolls the caret into view; the stand-in editor draws nothing.</summary>
        public void BringCaretToView()
        {
        }
    }

    public class TextArea : Control
    {
        public TextArea()
        {
            Document = new TextDocument();
            Caret = new Caret { TextArea = this };
        }

        public TextDocument Document { get; set; }
        public Caret Caret { get; private set; }

        /// <summary>Raised before typed text goes into the document.</summary>
        public event TextCompositionEventHandler TextEntering;

        /// <summary>Raised after typed text went into the document.</summary>
        public event TextCompositionEventHandler TextEntered;

        protected override void OnTextInput(TextCompositionEventArgs e)
        {
            TextEntering?.Invoke(this, e);
            if (!e.Handled)
            {
                Document.Insert(Caret.Offset, e.Text);
                Caret.Offset += e.Text.Length;
                TextEntered?.Invoke(this, e);
            }
            base.OnTextInput(e);
        }
    }
}
