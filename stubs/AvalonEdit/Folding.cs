// Stand-in for AvalonEdit's ICSharpCode.AvalonEdit.Folding: a foldable range of a document.
namespace ICSharpCode.AvalonEdit.Folding
{
    public class NewFolding
    {
        public NewFolding()
        {
        }

        public NewFolding(int start, int end)
        {
            StartOffset = start;
            EndOffset = end;
        }

        public int StartOffset { get; set; }
        public int EndOffset { get; set; }
        public string Name { get; set; }
    }
}
