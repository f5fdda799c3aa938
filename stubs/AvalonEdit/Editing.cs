// Stand-in for AvalonEdit's ICSharpCode.AvalonEdit.Editing: the text area (document and caret) a completion reads.
using System.Windows.Controls;
using System.Windows.Input;
using ICSharpCode.AvalonEdit.Document;

namespace ICSharpCode.AvalonEdit.Editing
{
    /// <summary>The caret position as an offset into the document.</summary>
    public class Caret
    {
        public int Offset { get; set; }
    }

    public class TextArea : Control
    {
        public TextArea()
        {
            Document = new TextDocument();
            Caret = new Caret();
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
