using System;

namespace Kernel.Exceptions;

/// <summary>
/// Essa exceção é lançada quando ocorrem erros de sintaxe no carregamento/ interpretação dos scripts
/// </summary>
public class ScriptSyntaxException : Exception
{
    /// <summary>
    /// The message is optional. The type alone marks the script syntax error.
    /// </summary>
    public ScriptSyntaxException() : base() { }
    public ScriptSyntaxException(string message) : base(message) { }
}//class ScriptSyntaxException
