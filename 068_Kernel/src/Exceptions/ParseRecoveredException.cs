using System;

namespace Kernel.Exceptions;

/// <summary>
/// Exceção que é lançada quando a parse recupera um erro no código
/// </summary>
public class ParseRecoveredException : Exception
{
    /// <summary>
    /// There is only a parameterless constructor, so it carries no message or details.
    /// </summary>
    public ParseRecoveredException() : base() { }
}//class ParseRecoveredException
