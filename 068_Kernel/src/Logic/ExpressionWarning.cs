namespace Kernel.Logic
{
    /// <summary>
    /// A warning found while parsing a logical unit; Line is one-based.
    /// </summary>
    public class ExpressionWarning
    {
        public int Line { get; set; }

        public string Message { get; set; }
    }
}
