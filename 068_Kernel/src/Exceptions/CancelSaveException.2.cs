/*
 * Plain exception type with a parameterless and a message-only constructor.
 */
using System;

namespace Kernel.Exceptions
{
    public class CancelSaveException : Exception
    {
        public CancelSaveException()
        {
        }

        public CancelSaveException(string message) : base(message)
        {
        }
    }
}
