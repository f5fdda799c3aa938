using System;

namespace Kernel.Exceptions
{
    /// <summary>
    /// A tag reference in a script line that could not be parsed. Line is one-based; Tag is the
    /// full tag text as written.
    /// </summary>
    public class ParserException : Exception
    {
        public ParserException(int line, string tag, string message) : base(message)
        {
            Line = line;
            Tag = tag;
        }

        public int Line { get; set; }

        public string Tag { get; }
    }
}
