using System;
namespace Kernel.Exceptions;

/// <summary>
/// Essa exceção é lançada quando ocorre um erro ao inserir uma tag na unidade de execução
/// </summary>
public class InvalidTagSyntaxException : Exception
{
    /// <summary>
    /// The message is optional. The type alone marks the tag syntax error.
    /// </summary>
    public InvalidTagSyntaxException() : base() { }
    public InvalidTagSyntaxException(string msg) : base(msg) { }
}//class InvalidTagSyntaxException
