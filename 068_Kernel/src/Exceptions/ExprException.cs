using System;

namespace Kernel.Exceptions;

/// <summary>
/// Excecao que representa um erro de expressao com a classe Expr
/// </summary>
public class ExprException(int line, string message) : Exception(message)
{
    private int line = line;

    /// <summary>
    /// Line has a public setter, so it can change after construction.
    /// </summary>
    public int Line
    {
        get { return line; }
        set { line = value; }
    }//Line
}//class ExprException
