/*
 * Keeps per-thread, nestable state for viewer work: a depth counter for a light tab-reactivation
 * mode, and two separate vector expansion caches, one for combo boxes and one for list boxes. Each
 * Begin call pushes state and returns a disposable that pops it. The static TryGet methods report
 * a miss, and the Store methods do nothing, when no scope is open on the current thread. Each
 * cache scope links to the cache that was active when it began, so lookups fall through to outer
 * scopes while stores stay in the innermost one. Scopes should be disposed in reverse order of
 * creation.
 */
namespace Kernel.Helpers;

using Kernel.Tag;
using System;
using System.Collections.Generic;





public abstract class ViewerRuntimeOptimizationContext
{
    /// <summary>
    /// ThreadStatic gives each thread its own counter and caches, starting at 0 and null, so a
    /// scope opened on one thread has no effect on others.
    /// </summary>
    [ThreadStatic]
    private static int gTabReactivationLightDepth;

    [ThreadStatic]
    private static VectorExpansionCache comboBoxVectorCache;

    [ThreadStatic]
    private static VectorExpansionCache listBoxVectorCache;

    public static bool IsGTabReactivationLightActive => gTabReactivationLightDepth > 0;

    /// <summary>
    /// Nested calls raise the depth, and the mode stays active until every returned scope is
    /// disposed; for example, two begins and one dispose leave the depth at 1.
    /// </summary>
    public static IDisposable BeginGTabReactivationLightScope()
    {
        gTabReactivationLightDepth++;
        return new GTabReactivationLightScope();
    }

    public static bool IsGComboBoxVectorExpansionCacheActive => comboBoxVectorCache != null;

    /// <summary>
    /// The new cache takes the previous one as its parent, so an inner scope reads what outer
    /// scopes stored, but its own stores are dropped when it ends.
    /// </summary>
    public static IDisposable BeginGComboBoxVectorExpansionCacheScope()
    {
        VectorExpansionCache previousCache = comboBoxVectorCache;
        comboBoxVectorCache = new VectorExpansionCache(previousCache);
        // The scope must be created after the field is assigned, because its constructor captures
        // the current field as its own cache.
        return new ComboBoxVectorCacheScope(previousCache);
    }

    public static bool TryGetGComboBoxVectorTagValues(string tagName, string member, out string[]? values)
    {
        bool found;
        if (comboBoxVectorCache != null)
            found = comboBoxVectorCache.TryGetTagValues(tagName, member, out values);
         else {
            values = null;
            found = false;
        }
        return found;
    }

    /// <summary>
    /// Null arrays are never stored, so a TryGet hit for tag values always returns a non-null
    /// array.
    /// </summary>
    public static void StoreGComboBoxVectorTagValues(string tagName, string member, string[]? values)
    {
        if (comboBoxVectorCache != null && values != null)
            comboBoxVectorCache.StoreTagValues(tagName, member, values);
    }

    public static bool TryGetGComboBoxDynamicVectorSize(string tagName, out ITagProperty property)
    {
        bool found;
        if (comboBoxVectorCache != null)
            found = comboBoxVectorCache.TryGetDynamicVectorSize(tagName, out property);
         else {
            property = null;
            found = false;
        }
        return found;
    }

    /// <summary>
    /// Unlike tag values, a null property is recorded, marking the tag as resolved with no dynamic
    /// size.
    /// </summary>
    public static void StoreGComboBoxDynamicVectorSize(string tagName, ITagProperty? property)
    {
        if (comboBoxVectorCache != null)
            comboBoxVectorCache.StoreDynamicVectorSize(tagName, property);
    }

    public static bool IsGListBoxVectorExpansionCacheActive => listBoxVectorCache != null;

    /// <summary>
    /// Works like the combo box scope, but on its own field, so the two caches never share entries.
    /// </summary>
    public static IDisposable BeginGListBoxVectorExpansionCacheScope()
    {
        VectorExpansionCache previousCache = listBoxVectorCache;
        listBoxVectorCache = new VectorExpansionCache(previousCache);
        return new ListBoxVectorCacheScope(previousCache);
    }

    public static bool TryGetGListBoxVectorTagValues(string tagName, string member, out string[]? values)
    {
        bool found;
        if (listBoxVectorCache != null)
            found = listBoxVectorCache.TryGetTagValues(tagName, member, out values);
         else {
            values = null;
            found = false;
        }
        return found;
    }

    public static void StoreGListBoxVectorTagValues(string tagName, string member, string[]? values)
    {
        if (listBoxVectorCache != null && values != null)
            listBoxVectorCache.StoreTagValues(tagName, member, values);
    }

    public static bool TryGetGListBoxDynamicVectorSize(string tagName, out ITagProperty property)
    {
        bool found;
        if (listBoxVectorCache != null)
            found = listBoxVectorCache.TryGetDynamicVectorSize(tagName, out property);
         else {
            property = null;
            found = false;
        }
        return found;
    }

    public static void StoreGListBoxDynamicVectorSize(string tagName, ITagProperty? property)
    {
        if (listBoxVectorCache != null)
            listBoxVectorCache.StoreDynamicVectorSize(tagName, property);
    }

    private sealed class GTabReactivationLightScope : IDisposable
    {
        private bool disposed;

        public void Dispose()
        {
            if (!disposed)
            {
                disposed = true;
                // The disposed flag makes repeated Dispose calls no-ops, and the guard keeps the
                // depth from going below zero.
                if (gTabReactivationLightDepth > 0)
                    gTabReactivationLightDepth--;
            }
        }
    }

    private sealed class ComboBoxVectorCacheScope : IDisposable
    {
        private readonly VectorExpansionCache scopeCache;

        private readonly VectorExpansionCache previousCache;

        private bool disposed;

        public void Dispose()
        {
            if (!disposed)
            {
                disposed = true;
                // Restores the previous cache only if this scope's cache is still current; if an
                // inner scope is still open, the field is left unchanged.
                if (ReferenceEquals(comboBoxVectorCache, scopeCache))
                    comboBoxVectorCache = previousCache;
            }
        }

        internal ComboBoxVectorCacheScope(VectorExpansionCache previous)
        {
            scopeCache = comboBoxVectorCache;
            previousCache = previous;
        }
    }

    private sealed class ListBoxVectorCacheScope : IDisposable
    {
        private readonly VectorExpansionCache scopeCache;

        private readonly VectorExpansionCache previousCache;

        private bool disposed;

        public void Dispose()
        {
            if (!disposed)
            {
                disposed = true;
                if (ReferenceEquals(listBoxVectorCache, scopeCache))
                    listBoxVectorCache = previousCache;
            }
        }

        internal ListBoxVectorCacheScope(VectorExpansionCache previous)
        {
            scopeCache = listBoxVectorCache;
            previousCache = previous;
        }
    }

    private sealed class VectorExpansionCache
    {
        private readonly Dictionary<string, string[]> tagValues;

        private readonly Dictionary<string, ITagProperty> dynamicVectorSizes;

        /// <summary>
        /// Holds names whose lookup found no dynamic size, so that a cached null result still
        /// counts as a hit.
        /// </summary>
        private readonly HashSet<string> resolvedDynamicVectorSizes;

        private readonly VectorExpansionCache parent;

        internal VectorExpansionCache(VectorExpansionCache parentCache)
        {
            // Keys compare case-insensitively, so "Tag1" and "TAG1" share an entry.
            tagValues = new Dictionary<string, string[]>(StringComparer.OrdinalIgnoreCase);
            dynamicVectorSizes = new Dictionary<string, ITagProperty>(StringComparer.OrdinalIgnoreCase);
            resolvedDynamicVectorSizes = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
            parent = parentCache;
        }

        internal VectorExpansionCache? Parent => parent;

        internal bool TryGetTagValues(string tagName, string member, out string[] values)
        {
            // On a miss, the search recurses through the parent chain up to the outermost cache.
            if (!tagValues.TryGetValue(BuildKey(tagName, member), out string[] cached))
            {
                if (Parent != null)
                    return Parent.TryGetTagValues(tagName, member, out values);
                values = null;
                return false;
            }
            // Returns a copy, so a caller that edits the array cannot change the cached entry.
            values = Copy(cached);
            return true;
        }

        internal void StoreTagValues(string tagName, string member, string[] values)
        {
            string key = BuildKey(tagName, member);
            // The first store for a key wins, and later stores for the same key are ignored.
            if (!tagValues.ContainsKey(key))
                tagValues.Add(key, Copy(values));
        }

        internal bool TryGetDynamicVectorSize(string tagName, out ITagProperty? property)
        {
            string key = (tagName ?? string.Empty).Trim();
            if (!dynamicVectorSizes.TryGetValue(key, out property))
            {
                // Returns true with a null property, meaning the tag is known to have no dynamic
                // size, and does not consult the parent.
                if (resolvedDynamicVectorSizes.Contains(key))
                    return true;
                if (Parent != null)
                    return Parent.TryGetDynamicVectorSize(tagName, out property);
                return false;
            }
            return true;
        }

        internal void StoreDynamicVectorSize(string tagName, ITagProperty? property)
        {
            string text = (tagName ?? string.Empty).Trim();
            // Empty or whitespace names are never stored, and a name already recorded in either
            // collection keeps its first result.
            if (!dynamicVectorSizes.ContainsKey(text) && !resolvedDynamicVectorSizes.Contains(text) && !string.IsNullOrEmpty(text))
            {
                if (property != null)
                    dynamicVectorSizes.Add(text, property);
                else
                    resolvedDynamicVectorSizes.Add(text);
            }
        }

        private static string BuildKey(string tagName, string member)
        {
            return (tagName ?? string.Empty).Trim() + "\u001f" + (member ?? string.Empty).Trim();
        }

        private static string[] Copy(string[] values)
        {
            if (values == null)
                return null;
            string[] dest = new string[values.Length];
            Array.Copy(values, dest, values.Length);
            return dest;
        }
    }
}
