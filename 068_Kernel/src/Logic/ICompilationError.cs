using System;

namespace Kernel.Logic
{
    /// <summary>
    /// One error reported by an ILogicalCompiler, with the unit and the line it belongs to.
    /// Implemented by LogicalCompiler.CompilationError.
    /// </summary>
    public interface ICompilationError : IDisposable
    {
        ILogicalUnit Unit { get; }

        int Line { get; }

        string Error { get; }

        ILogicalCompiler Compiler { get; }

        bool ErrorLogged { get; set; }
    }
}
