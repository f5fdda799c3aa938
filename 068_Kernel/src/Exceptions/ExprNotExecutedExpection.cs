using System;
namespace Kernel.Exceptions;

/// <summary>
/// Excecao lancanda quando a funcao que seta o resultado de uma Expr
/// nao e executada.
/// Essa Excecao serve para que o runtime continue normalmente caso o usuario
/// apertte okay no dialog que é chamado. Sem essa Exception o runtime é fechado
/// forçadamente
/// </summary>
public class ExprNotExecutedExpection : Exception
{
    /// <summary>
    /// Carries no data beyond the optional message. Only its type sets it apart from other
    /// exceptions.
    /// </summary>
    public ExprNotExecutedExpection() : base() { }
    public ExprNotExecutedExpection(string message) : base(message) { }
}//class ExprNotExecutedExpection
