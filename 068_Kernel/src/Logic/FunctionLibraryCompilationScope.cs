/*
 * Keeps a per-thread stack of scopes that decide which metadata reference replaces the saved
 * function library in a C# compilation. Each new scope links to the scope current on its thread,
 * inherits its reference and flag, and becomes current. Dispose pops it off the stack again.
 * SetReference turns replacement on, and ApplyReference then strips the saved library and adds the
 * scope's reference. Suspend and Resume let a scope step aside for a while, with order and thread
 * checked on each call.
 */
using Kernel.Helpers;
using Microsoft.CodeAnalysis;
using Microsoft.CodeAnalysis.CSharp;
using System;
using System.IO;
using System.Linq;

namespace Kernel.Logic
{
    public sealed class FunctionLibraryCompilationScope : IDisposable
    {

        /// <summary>
        /// ThreadStatic gives each thread its own top of stack, so scopes on different threads
        /// never see each other.
        /// </summary>
        [ThreadStatic]
        private static FunctionLibraryCompilationScope _current;
        private readonly FunctionLibraryCompilationScope _previous;
        private readonly int _ownerThreadId;

        private bool _replacementSuspended;
        private bool _disposed;
        private bool _usesPreviousReference;

        private MetadataReference _reference;

        internal static FunctionLibraryCompilationScope Current
        {
            get { return _current; }
        }

        public MetadataReference Reference
        {
            get { return _reference; }
            private set { _reference = value; }
        }

        public FunctionLibraryCompilationScope()
        {
            _ownerThreadId = Environment.CurrentManagedThreadId;
            _previous = _current;
            // A nested scope starts with the enclosing scope's reference, so it applies that
            // reference without calling SetReference itself.
            Reference = _previous?.Reference;
            _current = this;
            _usesPreviousReference = _previous != null && _previous._usesPreviousReference;
        }

        public void SetReference(MetadataReference reference)
        {
            VerifyCaller();

            Reference = reference;
            _usesPreviousReference = true;
        }

        internal CSharpCompilation ApplyReference(CSharpCompilation compilation)
        {
            // If no scope in the chain called SetReference, the compilation passes through
            // unchanged.
            if (!_usesPreviousReference)
                return compilation;

            compilation = WithoutSavedLibrary(compilation);

            // After SetReference(null), the saved library is still removed, so the compilation
            // ends up with no function library.
            return Reference == null
                ? compilation
                : compilation.AddReferences(Reference);
        }

        public CSharpCompilation WithoutSavedLibrary(CSharpCompilation compilation)
        {
            VerifyCaller();

            var savedLibraryPath = Path.Combine(Paths.FunctionLibraryPath, "SmartView.CustomLogic.UserFunction.dll");

            // Removes the exact object this scope holds, plus any reference whose display path
            // matches the saved DLL path ignoring case.
            return compilation.RemoveReferences(
                compilation.References.Where(reference =>
                    ReferenceEquals(reference, Reference) ||
                    string.Equals(reference.Display, savedLibraryPath, StringComparison.OrdinalIgnoreCase)));
        }

        private void VerifyCaller()
        {
            if (_disposed || _ownerThreadId != Environment.CurrentManagedThreadId || _current != this)
                throw new InvalidOperationException("Function-library scopes must be used in order on their owning thread.");
        }

        public void Suspend()
        {
            VerifyCaller();

            _current = _previous;
            _replacementSuspended = true;
        }

        public void Resume()
        {
            if (_disposed || !_replacementSuspended || _ownerThreadId != Environment.CurrentManagedThreadId || _current != _previous)
                throw new InvalidOperationException("A function-library scope must resume in order on its owning thread.");

            _current = this;
            _replacementSuspended = false;
        }

        public void Dispose()
        {
            if (_disposed)
                return;

            if (_ownerThreadId != Environment.CurrentManagedThreadId)
                throw new InvalidOperationException("Function-library scopes must be disposed on their owning thread.");

            // A suspended scope has already handed current back to its previous scope, so only a
            // scope that is still current pops itself here.
            if (!_replacementSuspended)
            {
                VerifyCaller();
                _current = _previous;
            }

            Reference = null;
            _disposed = true;
        }
    }
}
