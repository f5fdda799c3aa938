using System;

namespace Kernel.Exceptions
{
    /// <summary>
    /// Plain exception type with a parameterless and a message-only constructor.
    /// </summary>
    public class ScriptSyntaxException : Exception
    {
        public ScriptSyntaxException()
        {
        }

        public ScriptSyntaxException(string message) : base(message)
        {
        }
    }
}
