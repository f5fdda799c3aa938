using System;
namespace Kernel.Exceptions;

/// <summary>
/// Essa exceção é lançada quando ocorre um erro ao usar o esign
/// </summary>
public class EsignException : Exception
{
    /// <summary>
    /// Both constructors only forward to Exception. The type carries no extra data.
    /// </summary>
    public EsignException() : base() { }
    public EsignException(string message) : base(message) { }
}//class EsignException
