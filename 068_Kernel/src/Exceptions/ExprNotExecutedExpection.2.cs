/*
 * Plain exception type with a parameterless and a message-only constructor.
 */
using System;

namespace Kernel.Exceptions
{
    public class ExprNotExecutedExpection : Exception
    {
        public ExprNotExecutedExpection()
        {
        }

        public ExprNotExecutedExpection(string message) : base(message)
        {
        }
    }
}
