/*
 * Plain exception type that can be created with or without a message.
 */
using System;

namespace Kernel.Exceptions
{
    public class InsufficientPrivilegeException : Exception
    {
        public InsufficientPrivilegeException()
        {
        }

        public InsufficientPrivilegeException(string message) : base(message)
        {
        }
    }
}
