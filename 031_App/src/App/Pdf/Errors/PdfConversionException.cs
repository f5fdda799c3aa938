/*
 * Exception whose message is passed straight to the base Exception constructor.
 */
using System;
namespace App.Pdf.Errors {
    sealed class PdfConversionException : Exception
    {
        public PdfConversionException(string m) : base(m) { }
    }
}
