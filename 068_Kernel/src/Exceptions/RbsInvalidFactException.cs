using System;
namespace Kernel.Exceptions;

/// <summary>
/// Essa exceção é lançada quando a engine de regras é carregada com um fact inválido
/// </summary>
public class RbsInvalidFactException : Exception
{
    /// <summary>
    /// There is only a parameterless constructor, so it carries no message or details.
    /// </summary>
    public RbsInvalidFactException() : base() { }
}//class RbsInvalidFactException
