// Stand-in for AvalonEdit's ICSharpCode.AvalonEdit.Document: the document text a completion edits.
namespace ICSharpCode.AvalonEdit.Document
{
    /// <summary>A range of a document.</summary>
    public interface ISegment
    {
        int Offset { get; }
        int Length { get; }
        int EndOffset { get; }
    }

    /// <summary>A text that can be read by offset.</summary>
    public interface ITextSource
    {
        string Text { get; }
        int TextLength { get; }
        char GetCharAt(int offset);
    }

    /// <summary>The undo history of a document; the stand-in keeps none.</summary>
    public class UndoStack
    {
        public bool CanUndo { get { return false; } }
        public bool CanRedo { get { return false; } }

        public void ClearAll()
        {
        }
    }

    /// <summary>The text of an editor.</summary>
    public class TextDocument : ITextSource
    {
        public TextDocument()
        {
            UndoStack = new UndoStack();
        }

        public UndoStack UndoStack { get; private set; }

        public int TextLength
        {
            get { return text.Length; }
        }

        public char GetCharAt(int offset)
        {
            return text[offset];
        }

        public string GetText(ISegment segment)
        {
            return text.Substring(segment.Offset, segment.Length);
        }

        /// <summary>The lines of the text (split at '\n'; a line's length leaves out its line break).</summary>
        public System.Collections.Generic.IList<DocumentLine> Lines
        {
            get
            {
                var lines = new System.Collections.Generic.List<DocumentLine>();
                int start = 0;
                for (int i = 0; i <= text.Length; i++)
                {
                    if (i == text.Length || text[i] == '\n')
                    {
                        int end = i > start && text[i - 1] == '\r' ? i - 1 : i;
                        lines.Add(new DocumentLine(lines.Count + 1, start) { Length = end - start });
                        start = i + 1;
                    }
                }
                return lines;
            }
        }

        private string text = "";

        public string Text
        {
            get { return text; }
            set { text = value ?? ""; }
        }

        public void Insert(int offset, string insertText)
        {
            text = text.Insert(offset, insertText ?? "");
        }

        /// <summary>The line that holds the offset (lines end at '\n').</summary>
        public DocumentLine GetLineByOffset(int offset)
        {
            offset = System.Math.Max(0, System.Math.Min(offset, text.Length));
            int start = offset == 0 ? 0 : text.LastIndexOf('\n', offset - 1) + 1;
            int number = 1;
            for (int i = 0; i < start; i++)
                if (text[i] == '\n')
                    number++;
            return new DocumentLine(number, start);
        }
    }

    /// <summary>A line of a document: its number (from 1) and the offset of its first character.</summary>
    public class DocumentLine : ISegment
    {
        public DocumentLine(int lineNumber, int offset)
        {
            LineNumber = lineNumber;
            Offset = offset;
        }

        public int LineNumber { get; private set; }

        public int Offset { get; private set; }

        public int Length { get; internal set; }

        public int EndOffset
        {
            get { return Offset + Length; }
        }
    }
}
