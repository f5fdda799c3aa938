namespace Kernel.Helpers;

using Kernel.Tag;
using System;
using System.Collections.Generic;





/// <summary>
/// All state here is [ThreadStatic], so each thread has its own light-mode depth and its own cache
/// chains. A scope must be disposed on the thread that opened it.
/// </summary>
public abstract class ViewerRuntimeOptimizationContext
{
    [ThreadStatic]
    private static int gTabReactivationLightDepth;

    [ThreadStatic]
    private static VectorExpansionCache comboBoxVectorCache;

    [ThreadStatic]
    private static VectorExpansionCache listBoxVectorCache;

    public static bool IsGTabReactivationLightActive => gTabReactivationLightDepth > 0;

    public static IDisposable BeginGTabReactivationLightScope()
    {
        // This is a counter, not a flag, so nested scopes stack. Light mode stays on until the
        // outermost scope is disposed.
        gTabReactivationLightDepth++;
        return new GTabReactivationLightScope();
    }

    public static bool IsGComboBoxVectorExpansionCacheActive => comboBoxVectorCache != null;

    public static IDisposable BeginGComboBoxVectorExpansionCacheScope()
    {
        // The new cache links to the current one as its parent. Reads fall back outward through
        // the chain, while stores stay in the innermost scope.
        VectorExpansionCache l = comboBoxVectorCache;
        comboBoxVectorCache = (new VectorExpansionCache(l));
        // This must run after the static is replaced, because the scope constructor captures the
        // current static as its own cache.
        return new ComboBoxVectorCacheScope(l);
    }

    public static bool TryGetGComboBoxVectorTagValues(string tagName, string member, out string[]? values)
    {
        bool l;
        if (comboBoxVectorCache != null)
            l = comboBoxVectorCache.TryGetTagValues(tagName, member, out values);
         else {
            values = null;
            l = false;
        }
        return l;
    }

    public static void StoreGComboBoxVectorTagValues(string tagName, string member, string[]? values)
    {
        // Null values are never stored, so a "no values" result cannot be cached. Dynamic vector
        // sizes can cache that.
        if (comboBoxVectorCache != null && values != null)
            comboBoxVectorCache.StoreTagValues(tagName, member, values);
    }

    public static bool TryGetGComboBoxDynamicVectorSize(string tagName, out ITagProperty property)
    {
        bool l;
        if (comboBoxVectorCache != null)
            l = comboBoxVectorCache.TryGetDynamicVectorSize(tagName, out property);
         else {
            property = null;
            l = false;
        }
        return l;
    }

    public static void StoreGComboBoxDynamicVectorSize(string tagName, ITagProperty? property)
    {
        if (comboBoxVectorCache != null)
            comboBoxVectorCache.StoreDynamicVectorSize(tagName, property);
    }

    public static bool IsGListBoxVectorExpansionCacheActive => listBoxVectorCache != null;

    public static IDisposable BeginGListBoxVectorExpansionCacheScope()
    {
        VectorExpansionCache l = listBoxVectorCache;
        listBoxVectorCache = (new VectorExpansionCache(l));
        return new ListBoxVectorCacheScope(l);
    }

    public static bool TryGetGListBoxVectorTagValues(string tagName, string member, out string[]? values)
    {
        bool l;
        if (listBoxVectorCache != null)
            l = listBoxVectorCache.TryGetTagValues(tagName, member, out values);
         else {
            values = null;
            l = false;
        }
        return l;
    }

    public static void StoreGListBoxVectorTagValues(string tagName, string member, string[]? values)
    {
        if (listBoxVectorCache != null && values != null)
            listBoxVectorCache.StoreTagValues(tagName, member, values);
    }

    public static bool TryGetGListBoxDynamicVectorSize(string tagName, out ITagProperty property)
    {
        bool l;
        if (listBoxVectorCache != null)
            l = listBoxVectorCache.TryGetDynamicVectorSize(tagName, out property);
         else {
            property = null;
            l = false;
        }
        return l;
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
                // Disposing twice does nothing, and the floor keeps the depth from going negative.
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
                // The previous cache is restored only while this scope's cache is still current.
                // If an inner scope is still open, the static is left unchanged.
                if (ReferenceEquals(comboBoxVectorCache, scopeCache))
                    comboBoxVectorCache = previousCache;
            }
        }

        internal ComboBoxVectorCacheScope(VectorExpansionCache c)
        {
            scopeCache = comboBoxVectorCache;
            previousCache = c;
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

        internal ListBoxVectorCacheScope(VectorExpansionCache c)
        {
            scopeCache = listBoxVectorCache;
            previousCache = c;
        }
    }

    private sealed class VectorExpansionCache
    {
        private readonly Dictionary<string, string[]> tagValues;

        private readonly Dictionary<string, ITagProperty> dynamicVectorSizes;

        private readonly HashSet<string> resolvedDynamicVectorSizes;

        private readonly VectorExpansionCache parent;

        internal VectorExpansionCache(VectorExpansionCache c)
        {
            tagValues = new Dictionary<string, string[]>(StringComparer.OrdinalIgnoreCase);
            dynamicVectorSizes = new Dictionary<string, ITagProperty>(StringComparer.OrdinalIgnoreCase);
            resolvedDynamicVectorSizes = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
            parent = c;
        }

        internal VectorExpansionCache? Parent => parent;

        internal bool TryGetTagValues(string c, string d, out string[] e)
        {
            if (!tagValues.TryGetValue(BuildKey(c, d), out string[] f))
            {
                if (Parent != null)
                    return Parent.TryGetTagValues(c, d, out e);
                e = null;
                return false;
            }
            // Callers get a copy, so changing the returned array never alters the cached entry.
            e = Copy(f);
            return true;
        }

        internal void StoreTagValues(string c, string d, string[] e)
        {
            string f = BuildKey(c, d);
            // The first store for a key wins, and later stores for that key are ignored.
            if (!tagValues.ContainsKey(f))
                tagValues.Add(f, Copy(e));
        }

        internal bool TryGetDynamicVectorSize(string c, out ITagProperty? d)
        {
            // Names are trimmed and compared case-insensitively, so " Tag" and "tag" share an
            // entry.
            string f = (c ?? string.Empty).Trim();
            if (!dynamicVectorSizes.TryGetValue(f, out d))
            {
                // This set marks names whose size was resolved to null. It returns true with a
                // null property, which is not the same as "not cached".
                if (resolvedDynamicVectorSizes.Contains(f))
                    return true;
                if (Parent != null)
                    return Parent.TryGetDynamicVectorSize(c, out d);
                return false;
            }
            return true;
        }

        internal void StoreDynamicVectorSize(string c, ITagProperty? d)
        {
            string text = (c ?? string.Empty).Trim();
            // Empty or whitespace-only names are never cached.
            if (!dynamicVectorSizes.ContainsKey(text) && !resolvedDynamicVectorSizes.Contains(text) && !string.IsNullOrEmpty(text))
            {
                if (d != null)
                    dynamicVectorSizes.Add(text, d);
                else
                    resolvedDynamicVectorSizes.Add(text);
            }
        }

        private static string BuildKey(string c, string d)
        {
            // The control character keeps the parts apart, so ("ab","c") and ("a","bc") give
            // different keys.
            return (c ?? string.Empty).Trim() + "\u001f" + (d ?? string.Empty).Trim();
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
