/*
 * Turns a textual tag reference into a runtime tag object. The whole name is tried first, then as
 * an array element such as "name[i,j]", then as a root followed by a dotted member path. Roots are
 * looked up by their trimmed name, with a fallback to their canonicalized persisted name. Dummy
 * tags count as not found. Each path segment may carry a member name, indices or both, and a
 * failed parse or lookup returns null.
 */
using System;
using System.Collections.Generic;
using Kernel.Tag;

namespace Kernel.Helpers.Drivers;

public abstract class TagIntegrationRuntimeTagResolver
{
    public static ITypeString? ResolveRoot(string rootName)
    {
        if (string.IsNullOrWhiteSpace(rootName)) return null;

        ITypeString? runtimeTag = TagManager.GetRuntimeTagFromTagName(rootName.Trim());
        if (runtimeTag is not null && !TagManager.IsDummyTag(runtimeTag)) return runtimeTag;

        // The canonical form is only looked up when it differs from the input, because the same
        // string was already tried and failed.
        string canonicalName = TagIntegrationCollisionNormalizer.CanonicalizePersistedTagName(rootName);
        if (string.Equals(canonicalName, rootName, StringComparison.Ordinal)) return null;

        ITypeString? logicalTag = TagManager.GetRuntimeTagFromTagName(canonicalName);
        return logicalTag is null || TagManager.IsDummyTag(logicalTag) ? null : logicalTag;
    }

    public static ITagComm? ResolveTag(string tagName)
    {
        if (string.IsNullOrWhiteSpace(tagName))
            return null;

        ITypeString? runtimeTag = TagManager.GetRuntimeTagFromTagName(tagName.Trim());
        if (runtimeTag is ITagComm runtimeComm && !TagManager.IsDummyTag(runtimeTag)) return runtimeComm;

        // Handles names like "Arr[3]" or "Arr[1,2]" before any dot splitting.
        ITagComm? arrayElement = ResolveArrayElementRoot(tagName);
        if (arrayElement is not null) return arrayElement;

        int dotIndex = tagName.IndexOf('.');
        // A leading or trailing dot would leave an empty root or path. For example, "Motor.Speed"
        // has dotIndex 5, giving root "Motor" and path "Speed".
        if (dotIndex <= 0 || dotIndex >= tagName.Length - 1) return null;

        string rootName = tagName.Substring(0, dotIndex);
        object? rootTag = ResolveRoot(rootName);
        // A root such as "Arr[2]" is an element rather than a named tag, so it falls back to
        // element resolution.
        if (rootTag is null && rootName.EndsWith("]", StringComparison.Ordinal))
            rootTag = ResolveArrayElementRoot(rootName);

        string memberPath = tagName.Substring(dotIndex + 1);
        foreach (string segment in EnumerateMemberPath(memberPath))
        {
            string memberName = segment;
            int[]? indices = null;

            // "Axis[1]" splits into member "Axis" and indices [1]. A bare "[1]" skips the member
            // lookup and indexes the current object.
            int bracketIndex = segment.IndexOf('[');
            if (bracketIndex >= 0 && segment.EndsWith("]", StringComparison.Ordinal))
            {
                memberName = segment.Substring(0, bracketIndex);
                indices = ParseArrayIndices(segment.Substring(bracketIndex));
                if (indices is null)
                    return null;
            }

            if (!string.IsNullOrWhiteSpace(memberName))
            {
                // Only a TagManager can look up members, and a null current object also ends
                // resolution here.
                if (rootTag is not TagManager manager)
                    return null;

                rootTag = manager.GetTagByFullName(memberName);
            }

            if (indices is not null)
                rootTag = ResolveTagIndices(rootTag, indices);

            if (rootTag is not null && TagManager.IsDummyTag(rootTag as ITag))
                return null;
        }

        // A final object that is not an ITagComm yields null.
        return rootTag as ITagComm;
    }

    private static ITagComm? ResolveArrayElementRoot(string name)
    {
        if (string.IsNullOrWhiteSpace(name)) return null;
        if (!name.EndsWith("]", StringComparison.Ordinal)) return null;

        // Because the last bracket is used, "Grid[1][2]" splits into parent "Grid[1]" and "[2]",
        // and the parent must then resolve as a root name.
        int bracket = name.LastIndexOf('[');
        if (bracket <= 0) return null;

        string parentName = name.Substring(0, bracket);
        int[]? indices = ParseArrayIndices(name.Substring(bracket));
        if (indices is null) return null;

        ITypeString? parent = ResolveRoot(parentName);
        return ResolveTagIndices(parent, indices) as ITagComm;
    }

    private static int[]? ParseArrayIndices(string text)
    {
        if (string.IsNullOrWhiteSpace(text))
            return null;

        if (!text.StartsWith("[", StringComparison.Ordinal) || !text.EndsWith("]", StringComparison.Ordinal))
            return null;

        // "[1, 2]" becomes [1, 2]. "[]" splits to one empty part, which fails parsing and returns
        // null.
        string[] strs = text.Substring(1, text.Length - 2).Split(',');
        int[] ds = new int[strs.Length];
        for (int i = 0; i < strs.Length; i++)
        {
            if (!int.TryParse(strs[i].Trim(), out ds[i]))
                return null;
        }

        return ds;
    }

    private static object? ResolveTagIndices(object? target, int[]? indices)
    {
        // The index count must match the vector rank. A mismatch or another type gives null, and
        // so does any exception thrown by the indexer.
        try
        {
            if (indices.Length == 1 && target is Vector1Dim vector1) return vector1[indices[0]];
            if (indices.Length == 2 && target is Vector2Dim vector2) return vector2[indices[0], indices[1]];
            if (indices.Length == 3 && target is Vector3Dim vector3) return vector3[indices[0], indices[1], indices[2]];
        }
        catch
        {
            return null;
        }

        return null;
    }

    private static IEnumerable<string> EnumerateMemberPath(string path)
    {
        // Dots nested inside square brackets do not separate members.
        int depth = 0, start = 0, index = 0;
        // "A[0.5].B" yields "A[0.5]" and then "B". An unmatched ']' keeps depth at zero. "A..B"
        // yields an empty segment, which the caller ignores.
        for (; index < path.Length; index++)
        {
            char ch = path[index];
            if (ch == '[') { depth++; continue; }
            if (ch == ']') { depth = Math.Max(depth - 1, 0); continue; }
            if (ch != '.' || depth != 0) continue;

            yield return path.Substring(start, index - start);
            start = index + 1;
        }
        if (start < path.Length)
            yield return path.Substring(start);
    }
}
