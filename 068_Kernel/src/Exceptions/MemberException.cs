namespace Kernel.Exceptions
{
    /// <summary>
    /// A member of a tag reference is invalid.
    /// </summary>
    public class MemberException : ParserException
    {
        public MemberException(int line, string tag, string message) : base(line, tag, message)
        {
        }
    }
}
