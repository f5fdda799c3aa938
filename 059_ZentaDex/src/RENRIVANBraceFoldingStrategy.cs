using System;
using System.Collections.Generic;
using ICSharpCode.AvalonEdit.Document;
using ICSharpCode.AvalonEdit.Folding;
using ConfigSuite.Internationalization;

namespace ZentaDex
{
    /// <summary>
    /// Allows Producing foldings from a document based on braces
    /// </summary>
    public class RENRIVANBraceFoldingStrategy : AbstractFoldingStrategy
    {
        /// <summary>
        /// Gets/Sets the starting brace
        /// </summary>
        public string OpeningBrace { get; set; }

        /// <summary>
        /// Gets/Sets the ending brace
        /// </summary>
        public string ClosingBrace { get; set; }

        /// <summary>
        /// Creates a new BraceFoldingStrategy.
        /// </summary>
        public RENRIVANBraceFoldingStrategy()
        {
            OpeningBrace = "#region";
            ClosingBrace = "#endregion";
        }

        public override IEnumerable<NewFolding> CreateNewFoldings(TextDocument document, out int firstErrorOffset)
        {
            firstErrorOffset = -1;
            return CreateNewFoldings((ITextSource)document);
        }

        /// <summary>
        /// Pairs each closing marker with the most recent unmatched opening one, so nested regions
        /// fold inside their parents. An unmatched opening marker produces no folding.
        /// </summary>
        public IEnumerable<NewFolding> CreateNewFoldings(ITextSource document)
        {
            var newFoldings = new List<NewFolding>();

            var startOffsets = new Stack<int>();
            int index = -1;
            for (int i = 0; i < document.TextLength; i++)
            {
                index = document.Text.IndexOf(OpeningBrace, i);
                // Searches both markers from the same position and handles whichever comes first.
                // When both match at the same offset, the closing marker is taken.
                int closeIndex = document.Text.IndexOf(ClosingBrace, i);
                if (closeIndex >= 0 && (index < 0 || closeIndex <= index))
                {
                    i = closeIndex + ClosingBrace.Length - 1;
                    if (startOffsets.Count > 0)
                    {
                        var folding = new NewFolding(startOffsets.Pop(), closeIndex + ClosingBrace.Length);
                        folding.DefaultClosed = true;
                        folding.Name = StringTable.RenrivanFunction_FolderingsName;
                        newFoldings.Add(folding);
                    }
                }
                else if (index >= 0)
                {
                    startOffsets.Push(index);
                    i = index + OpeningBrace.Length - 1;
                }
                else
                {
                    break;
                }
            }
            // Foldings are produced in closing order, so inner regions come first. They are
            // re-sorted by start offset before being returned.
            newFoldings.Sort((a, b) => a.StartOffset.CompareTo(b.StartOffset));
            return newFoldings;
        }
    }
}
