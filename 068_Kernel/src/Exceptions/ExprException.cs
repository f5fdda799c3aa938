using System;

namespace Kernel.Exceptions;

/// <summary>
/// Excecao que representa um erro de expressao com a classe Expr
/// </summary>
public class ExprException(int line, string message) : Exception(message)
{
    private int line = line;

    /// <summary>
    /// Error found in the tag reference <paramref name="tag"/>; only the line and the message are kept.
    /// </summary>
    public ExprException(int line, string tag, string message) : this(line, message)
    {
    }

    /// <summary>
    /// Line has a public setter, so it can change after construction.
    /// </summary>
    public int Line
    {
        get { return line; }
        set { line = value; }
    }//Line
}//class ExprException
