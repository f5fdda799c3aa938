namespace Kernel.Exceptions
{
    /// <summary>
    /// A property of a tag reference is invalid.
    /// </summary>
    public class PropertyException : ParserException
    {
        public PropertyException(int line, string tag, string message) : base(line, tag, message)
        {
        }
    }
}
