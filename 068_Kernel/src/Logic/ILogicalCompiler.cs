using System;
using System.Collections.Generic;

namespace Kernel.Logic
{
    /// <summary>
    /// Compiles a set of logical units into one class, loads it and hands each unit its compiled
    /// object. Implemented by LogicalCompiler.
    /// </summary>
    public interface ILogicalCompiler : IDisposable
    {
        string Name { get; set; }

        string FullName { get; set; }

        string Path { get; set; }

        string EditorType { get; set; }

        string CompilerFile { get; }

        bool GenerateDll { get; set; }

        List<string> ImportList { get; }

        List<ILogicalUnit> Units { get; }

        IList<ICompilationError> Errors { get; }

        IList<ICompilationError> AllErrors { get; }

        bool Compile(bool addServicesSignatures = true);

        bool Load();

        void Unload();

        void Clear();

        string TryGetDll(string directory, string dll);
    }
}
