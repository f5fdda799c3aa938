namespace Kernel.Exceptions
{
    /// <summary>
    /// The index of a tag reference is invalid.
    /// </summary>
    public class IndexException : ParserException
    {
        public IndexException(int line, string tag, string message) : base(line, tag, message)
        {
        }
    }
}
