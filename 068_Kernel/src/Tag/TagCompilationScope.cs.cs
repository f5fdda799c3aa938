/*
 * Keeps a per-thread chain of compilation scopes: the constructor makes the new scope current and
 * links it to the one it replaces, and Dispose restores that one. Each added tag is checked
 * against a copy of the global tag map, projected into a private TagManager with a freshly
 * generated name, and then recorded in Tags. Data types go into a case-insensitive map that this
 * scope owns. GetTagManager looks in this scope first and then walks outward through earlier
 * scopes. Suspend and Resume step the scope out of the current position and back in, and most
 * calls require it to be current on the thread that created it.
 */
using System;
using System.Collections.Generic;

namespace Kernel.Tag
{
    /// <summary>
    /// Temporarily projects tags and data types for dynamic compilation.
    /// Disposing the scope releases the projected managers and restores the
    /// previously active scope.
    /// </summary>
    public sealed class TagCompilationScope : IDisposable
    {
        /// <summary>
        /// One current scope per thread, so scopes created on different threads never see each
        /// other.
        /// </summary>
        [ThreadStatic]
        private static TagCompilationScope _current;
        private readonly TagCompilationScope _previous;
        private readonly TagManager _compilationManager;
        private readonly Dictionary<string, TagManager> _dataTypes;
        private readonly int _ownerThreadId;
        private bool _disposed;
        private bool _suspended;

        internal static TagCompilationScope Current => _current;

        /// <summary>
        /// Tags visible to this compilation scope, seeded from the global tag map.
        /// </summary>
        internal Dictionary<string, object> Tags { get; }

        public TagCompilationScope()
        {
            _compilationManager = new TagManager();
            _dataTypes = new Dictionary<string, TagManager>(StringComparer.OrdinalIgnoreCase);
            _ownerThreadId = Environment.CurrentManagedThreadId;
            Tags = new Dictionary<string, object>(TagManager.TagsMap, StringComparer.OrdinalIgnoreCase);
            // Captures the enclosing scope before taking its place, so lookups can fall back to it
            // and Dispose can restore it.
            _previous = _current;
            _current = this;

            string name;
            // Draws new GUID-based names until no existing manager answers to one, which normally
            // takes a single pass.
            do
            {
                name = "__Compilation_" + Guid.NewGuid().ToString("N");
                _compilationManager.SetName(null, name);
            }
            while (TagManager.Manager(null, name) != null);
        }

        public void AddTag(string name, object tag)
        {
            VerifyOwner();
            // Tags starts as a copy of the global map, so this rejects both global names and names
            // added earlier in this scope.
            if (Tags.ContainsKey(name))
                throw new InvalidOperationException("Tag '" + name + "' already exists in the compilation context.");
            if (tag is not AbstractTypeString value)
                throw new ArgumentException("Cannot project tag '" + name + "'.", nameof(tag));
            if (!_compilationManager.Add(name, value))
                throw new ArgumentException("Cannot project tag '" + name + "'.", nameof(tag));

            // Recorded only after projection succeeds, so a rejected tag leaves Tags unchanged.
            Tags.Add(name, tag);
        }

        /// <summary>
        /// The scope takes ownership of the definition and disposes it in Dispose.
        /// </summary>
        public void AddDataType(string name, TagManager definition)
        {
            VerifyOwner();
            if (definition is null)
                throw new ArgumentNullException(nameof(definition));

            // Keyed by the data-type form of the name; Add throws on a duplicate, with case
            // ignored.
            _dataTypes.Add(TagManager.GetDataTypeName(name), definition);
        }

        internal TagManager GetTagManager(string name, bool isDataType)
        {
            if (!isDataType)
            {
                // A tag lookup matches only this scope's own manager, compared with the data-type
                // form of its generated name.
                if (string.Equals(name, TagManager.GetDataTypeName(_compilationManager.Name), StringComparison.OrdinalIgnoreCase))
                    return _compilationManager;
            }
            else if (_dataTypes.TryGetValue(name, out TagManager manager))
            {
                return manager;
            }

            // Recurses outward until a scope matches or the outermost scope returns null.
            return _previous == null ? null : _previous.GetTagManager(name, isDataType);
        }

        private void VerifyOwner()
        {
            if (_disposed || !ReferenceEquals(_current, this) || _ownerThreadId != Environment.CurrentManagedThreadId)
                throw new InvalidOperationException("Compilation scopes must be used and disposed in order on their owning thread.");
        }

        public void Suspend()
        {
            VerifyOwner();
            _suspended = true;
            _current = _previous;
        }

        public void Resume()
        {
            // Resume requires the scope that was current beneath this one to be current again. For
            // example, if a scope created after Suspend has not been disposed yet, this throws.
            if (!_suspended || _disposed || _ownerThreadId != Environment.CurrentManagedThreadId || !ReferenceEquals(_current, _previous))
                throw new InvalidOperationException("A suspended compilation scope must resume in order on its owning thread.");
            _current = this;
            _suspended = false;
        }

        public void Dispose()
        {
            if (_disposed)
                return;
            // A suspended scope is no longer current, so only the thread is checked and _current
            // is left alone.
            if (_suspended)
            {
                if (_ownerThreadId != Environment.CurrentManagedThreadId)
                    throw new InvalidOperationException("Compilation scopes must be disposed on their owning thread.");
            }
            else
            {
                VerifyOwner();
                _current = _previous;
            }

            _disposed = true;
            _compilationManager.Dispose();
            foreach (TagManager manager in _dataTypes.Values)
                manager.Dispose();
        }
    }
}
