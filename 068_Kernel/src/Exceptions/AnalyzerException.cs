namespace Kernel.Exceptions
{
    /// <summary>
    /// A tag reference is invalid for another reason.
    /// </summary>
    public class AnalyzerException : ParserException
    {
        public AnalyzerException(int line, string tag, string message) : base(line, tag, message)
        {
        }
    }
}
