using System.Collections.Generic;
using ICSharpCode.AvalonEdit.Document;
using ICSharpCode.AvalonEdit.Folding;

namespace FunctionLibrary
{
    /// <summary>
    /// The foldings of the function library editor: one per pair of braces, from the opening brace to its closing
    /// brace (FunctionLibraryView installs it on its text editor).
    /// </summary>
    public class BraceFoldingStrategy : AbstractFoldingStrategy
    {
        public char OpeningBrace { get; set; }

        public char ClosingBrace { get; set; }

        public BraceFoldingStrategy()
        {
            OpeningBrace = '{';
            ClosingBrace = '}';
        }

        public override IEnumerable<NewFolding> CreateNewFoldings(TextDocument document, out int firstErrorOffset)
        {
            firstErrorOffset = -1;
            var newFoldings = new List<NewFolding>();
            var startOffsets = new Stack<int>();
            for (int i = 0; i < document.TextLength; i++)
            {
                char c = document.GetCharAt(i);
                if (c == OpeningBrace)
                {
                    startOffsets.Push(i);
                }
                // A closing brace without an opening one is left alone; a brace pair on one line gives no folding.
                else if (c == ClosingBrace && startOffsets.Count > 0)
                {
                    int startOffset = startOffsets.Pop();
                    if (document.Text.IndexOf('\n', startOffset, i - startOffset) >= 0)
                        newFoldings.Add(new NewFolding(startOffset, i + 1));
                }
            }
            newFoldings.Sort((a, b) => a.StartOffset.CompareTo(b.StartOffset));
            return newFoldings;
        }
    }
}
