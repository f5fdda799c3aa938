// Stand-in for AvalonEdit's ICSharpCode.AvalonEdit.Folding: a foldable range of a document, the foldings of a text
// area and the strategy that computes them from the document.
using System.Collections.Generic;
using System.Linq;
using ICSharpCode.AvalonEdit.Document;
using ICSharpCode.AvalonEdit.Editing;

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
        public bool DefaultClosed { get; set; }
    }

    /// <summary>The foldings of a text area; the stand-in editor keeps them without drawing them.</summary>
    public class FoldingManager
    {
        private FoldingManager(TextArea textArea)
        {
            TextArea = textArea;
            Foldings = new List<NewFolding>();
        }

        public TextArea TextArea { get; private set; }

        public IList<NewFolding> Foldings { get; private set; }

        public static FoldingManager Install(TextArea textArea)
        {
            return new FoldingManager(textArea);
        }

        public static void Uninstall(FoldingManager manager)
        {
            manager.Foldings.Clear();
        }

        /// <summary>Replaces the foldings by the new ones (in start order); firstErrorOffset is where the text stopped being foldable (-1: none).</summary>
        public void UpdateFoldings(IEnumerable<NewFolding> newFoldings, int firstErrorOffset)
        {
            Foldings = newFoldings.OrderBy(f => f.StartOffset).ToList();
        }
    }

    /// <summary>Computes the foldings of a document.</summary>
    public abstract class AbstractFoldingStrategy
    {
        public void UpdateFoldings(FoldingManager manager, TextDocument document)
        {
            int firstErrorOffset;
            IEnumerable<NewFolding> foldings = CreateNewFoldings(document, out firstErrorOffset);
            manager.UpdateFoldings(foldings, firstErrorOffset);
        }

        public abstract IEnumerable<NewFolding> CreateNewFoldings(TextDocument document, out int firstErrorOffset);
    }
}
