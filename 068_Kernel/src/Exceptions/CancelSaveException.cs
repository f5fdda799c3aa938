using System;
namespace Kernel.Exceptions;

/// <summary>
/// Excecao que é lançada quando o usuario cancela em um dialogo de salvamento
/// </summary>
public class CancelSaveException : Exception
{
    /// <summary>
    /// The parameterless form keeps the default message of the base Exception.
    /// </summary>
    public CancelSaveException() : base() { }
    public CancelSaveException(string message) : base(message) { }
}//class CancelSaveException
