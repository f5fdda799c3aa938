/*
 * Plain exception type with a parameterless and a message-only constructor.
 */
using System;

namespace Kernel.Exceptions
{
    public class EsignException : Exception
    {
        public EsignException()
        {
        }

        public EsignException(string message) : base(message)
        {
        }
    }
}
