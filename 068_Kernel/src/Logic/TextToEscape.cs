namespace Kernel.Logic
{
    /// <summary>
    /// A piece of text taken out of a source line before parsing (a quoted string or an extended
    /// ASCII character) and put back afterwards at charPositionInLine of line lineIndex.
    /// </summary>
    public struct TextToEscape
    {
        public int lineIndex;

        public int charPositionInLine;

        public string text;
    }
}
