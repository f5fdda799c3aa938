using RecipeEditor.Objects.Properties;

namespace RecipeEditor
{
    /// <summary>
    /// Where a new anchor is taken from the smart editor's text: the selected text, its line (relative to the smart
    /// item's line) and its token.
    /// </summary>
    internal class AnchorCursor
    {
        public string AnchorName;

        public int AnchorLine;

        public int AnchorToken;

        /// <summary>
        /// True when the anchor already holds this text at this line and token.
        /// </summary>
        public bool MatchesAnchor(AnchorItem anchor)
        {
            return !string.IsNullOrEmpty(AnchorName) && anchor.Anchor == AnchorName && anchor.Line == AnchorLine && anchor.Token == AnchorToken;
        }
    }
}
