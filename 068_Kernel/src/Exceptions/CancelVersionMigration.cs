using System;
namespace Kernel.Exceptions;

/// <summary>
/// Excecao lançada quando o usuario cancela a migração de versão do utilizades
/// </summary>
public class CancelVersionMigration : Exception
{
    /// <summary>
    /// There is only a parameterless constructor, so no custom message can be passed.
    /// </summary>
    public CancelVersionMigration() : base() { }
}//class CancelVersionMigration
