/*
 * Exception that pairs a message with a line number, and the Line property can change that number
 * later.
 */
using System;

namespace Kernel.Exceptions
{
    public class ExprException : Exception
    {
        private int _line;


        public ExprException(int line, string message) : base(message)
        {
            this._line = line;
        }

        public int Line { get => _line; set => _line = value; }
    }
}
