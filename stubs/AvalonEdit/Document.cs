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

    /// <summary>The text of an editor.</summary>
    public class TextDocument
    {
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
    public class DocumentLine
    {
        public DocumentLine(int lineNumber, int offset)
        {
            LineNumber = lineNumber;
            Offset = offset;
        }

        public int LineNumber { get; private set; }

        public int Offset { get; private set; }
    }
}
