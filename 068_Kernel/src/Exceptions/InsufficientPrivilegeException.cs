using System;
namespace Kernel.Exceptions;

/// <summary>
/// Essa exceção é utilizada quando o usuário não possuir privilégio de acesso
/// </summary>
public class InsufficientPrivilegeException : Exception
{
    /// <summary>
    /// The message is optional. The type alone marks the privilege failure.
    /// </summary>
    public InsufficientPrivilegeException() : base() { }
    public InsufficientPrivilegeException(string message) : base(message) { }
}//class InsufficientPrivilegeException
