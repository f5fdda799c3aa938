/*
 * Plain exception type with a parameterless and a message-only constructor.
 */
using System;

namespace Kernel.Exceptions
{
    public class InvalidTagSyntaxException : Exception
    {
        public InvalidTagSyntaxException()
        {
        }

        public InvalidTagSyntaxException(string msg) : base(msg)
        {
        }
    }
}
