/*
 * Plain exception type with a parameterless and a message-only constructor.
 */
using System;

namespace Kernel.Exceptions
{
    public class PINotInstalledException : Exception
    {
        public PINotInstalledException() : base()
        {
        }

        public PINotInstalledException(string message) : base(message)
        {
        }
    }
}
