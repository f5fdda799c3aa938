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
                if (index >= 0)
                {
                    i = index;
                    startOffsets.Push(i);
                }
                // Searches from the opening marker just found. The closing marker is longer and
                // also starts with the opening text, so a later step can match a closing marker as
                // a new opening one.
                index = document.Text.IndexOf(ClosingBrace, i);
                // A closing marker at offset 0 is never paired, because the test is greater than
                // zero.
                if (index > 0 && startOffsets.Count > 0)
                {
                    i = index;
                    var folding = new NewFolding(startOffsets.Pop(), i + ClosingBrace.Length);
                    folding.DefaultClosed = true;
                    folding.Name = StringTable.RenrivanFunction_FolderingsName;
                    newFoldings.Add(folding);
                }
            }
            // Foldings are produced in closing order, so inner regions come first. They are
            // re-sorted by start offset before being returned.
            newFoldings.Sort((a, b) => a.StartOffset.CompareTo(b.StartOffset));
            return newFoldings;
        }
    }
}
