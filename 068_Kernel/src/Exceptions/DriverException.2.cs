/*
 * Exception that keeps the RuntimeSource it was raised for, while the error text becomes the base
 * message.
 */
using Kernel.Messages;
using System;

namespace Kernel.Exceptions
{
    public class DriverException : Exception
    {
        private RuntimeSource driverName;

        public DriverException(RuntimeSource source, string error) : base(error)
        {
            this.driverName = source;
        }

        /// <summary>
        /// Read-only; it is set once in the constructor.
        /// </summary>
        public RuntimeSource DriverName => this.driverName;
    }
}
