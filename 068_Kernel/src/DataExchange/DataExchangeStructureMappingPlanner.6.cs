/*
 * Checks whether a dotted local tag path, such as "Root[1].Member[0,2]", names an array element
 * beyond the bounds of its vector, using the global tag map, and also holds small helpers for
 * preview rows, existence checks, indexed tag names and vector shape tests. IsLocalIndexOutOfRange
 * walks the path segment by segment. It parses each segment with TryParsePathSegment, tests bounds
 * with IsIndexOutOfRange, steps into elements with TryGetVectorElement and descends into members
 * through TagManager. A path that cannot be resolved yields false, so true means a bound was
 * exceeded. All lookups read the static TagManager.TagsMap and UDTList.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Kernel.Tag;
using ServiceCommonTypes.DataExchange;

namespace Kernel.DataExchange;

public abstract partial class DataExchangeStructureMappingPlanner
{
    /// <summary>
    /// Returns true only when some indexed segment along a resolvable path exceeds its vector's
    /// bounds. A blank path, a missing tag or member, a malformed segment or a rank mismatch all
    /// return false.
    /// </summary>
    private static bool IsLocalIndexOutOfRange(string localPath)
    {
        string normalized = NormalizeLocalPath(localPath);
        if (string.IsNullOrWhiteSpace(normalized) || TagManager.TagsMap == null)
        {
            return false;
        }

        // Splitting on dots and trimming turns "Motor[2] . Speed" into "Motor[2]" and "Speed",
        // dropping empty pieces such as those from "A..B".
        string[] segments = normalized.Split('.', StringSplitOptions.RemoveEmptyEntries).Select(part => part.Trim()).Where(part => part.Length > 0).ToArray();
        if (segments.Length == 0)
        {
            return false;
        }

        if (!TryParsePathSegment(segments[0], out string rootName, out int[] rootIndices))
        {
            return false;
        }
        if (string.IsNullOrWhiteSpace(rootName))
        {
            return false;
        }

        object current;
        // The root name is upper-cased before lookup, so the root is matched against upper-cased
        // map keys.
        if (!TagManager.TagsMap.TryGetValue(rootName.ToUpperInvariant(), out current))
        {
            return false;
        }

        if (rootIndices.Length != 0)
        {
            // Bounds are tested before stepping in, because TryGetVectorElement also fails on an
            // out-of-range index and would hide it as a plain resolution failure.
            if (IsIndexOutOfRange(current as AbstractVector, rootIndices))
            {
                return true;
            }
            if (!TryGetVectorElement(current as AbstractVector, rootIndices, out current))
            {
                return false;
            }
        }

        for (int index = 1; index < segments.Length; index++)
        {
            if (!TryParsePathSegment(segments[index], out string name, out int[] indices))
            {
                return false;
            }
            if (string.IsNullOrWhiteSpace(name))
            {
                return false;
            }

            // A member can only be resolved when the current value is a TagManager. An element
            // reached through an index has to be a structured value for the walk to go on.
            TagManager manager = current as TagManager;
            if (manager == null || !manager.CheckExists(name))
            {
                return false;
            }

            current = manager.Get(name);
            if (indices.Length == 0)
            {
                continue;
            }
            if (IsIndexOutOfRange(current as AbstractVector, indices))
            {
                return true;
            }
            if (!TryGetVectorElement(current as AbstractVector, indices, out current))
            {
                return false;
            }
        }

        // Every segment resolved with indices inside bounds.
        return false;
    }

    /// <summary>
    /// Accepts "name", "name[i]", "name[i,j]" and chained "name[i][j]", with at most three indices
    /// in all. For example, "Arr[1][2,3]" gives name "Arr" and indices {1,2,3}, while "Arr[1]x"
    /// fails because text after a ']' must open another bracket.
    /// </summary>
    private static bool TryParsePathSegment(string segment, out string name, out int[] indices)
    {
        name = "";
        indices = Array.Empty<int>();
        string text = (segment ?? "").Trim();
        if (string.IsNullOrWhiteSpace(text))
        {
            return false;
        }

        int bracket = text.IndexOf('[', StringComparison.Ordinal);
        if (bracket < 0)
        {
            name = text;
            return true;
        }

        // The name may be empty, as in "[3]". The caller rejects blank names.
        name = text.Substring(0, bracket).Trim();
        List<int> values = new List<int>();
        int position = bracket;
        while (position < text.Length)
        {
            if (text[position] != '[')
            {
                return false;
            }

            int close = text.IndexOf(']', position + 1);
            // This catches both a missing ']' (IndexOf gives -1) and an empty "[]".
            if (close <= position + 1)
            {
                return false;
            }

            // RemoveEmptyEntries makes "[1,,2]" parse as indices 1 and 2.
            string[] parts = text.Substring(position + 1, close - position - 1).Split(',', StringSplitOptions.RemoveEmptyEntries);
            if (parts.Length == 0)
            {
                return false;
            }

            for (int part = 0; part < parts.Length; part++)
            {
                if (!int.TryParse(parts[part].Trim(), NumberStyles.Integer, CultureInfo.InvariantCulture, out int value))
                {
                    return false;
                }
                if (value < 0)
                {
                    return false;
                }
                values.Add(value);
                if (values.Count > 3)
                {
                    return false;
                }
            }

            position = close + 1;
        }

        indices = values.ToArray();
        return true;
    }

    /// <summary>
    /// Succeeds only when the index count equals the vector's rank, every index is within its
    /// dimension, and the element found is an ITypeString.
    /// </summary>
    private static bool TryGetVectorElement(AbstractVector vector, int[] indices, out object element)
    {
        element = null;
        if (vector == null || indices == null || indices.Length != vector.Rank)
        {
            return false;
        }

        for (int dimension = 0; dimension < indices.Length; dimension++)
        {
            if (indices[dimension] < 0 || indices[dimension] >= vector.GetLength(dimension))
            {
                return false;
            }
        }

        AbstractTypeString item;
        switch (indices.Length)
        {
            case 1:
                Vector1Dim vector1 = vector as Vector1Dim;
                item = vector1 != null ? vector1[indices[0]] : null;
                break;
            case 2:
                Vector2Dim vector2 = vector as Vector2Dim;
                item = vector2 != null ? vector2[indices[0], indices[1]] : null;
                break;
            case 3:
                Vector3Dim vector3 = vector as Vector3Dim;
                item = vector3 != null ? vector3[indices[0], indices[1], indices[2]] : null;
                break;
            default:
                item = null;
                break;
        }

        element = item;
        return element is ITypeString;
    }

    /// <summary>
    /// A null vector or a rank mismatch counts as not out of range, which leaves that case to the
    /// caller's resolution step.
    /// </summary>
    private static bool IsIndexOutOfRange(AbstractVector vector, int[] indices)
    {
        if (vector == null || indices == null || indices.Length != vector.Rank)
        {
            return false;
        }

        for (int dimension = 0; dimension < indices.Length; dimension++)
        {
            if (indices[dimension] < 0 || indices[dimension] >= vector.GetLength(dimension))
            {
                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// Null strings become empty, and the Status text is derived from canApply.
    /// </summary>
    private static void AddPreviewRow(List<DataExchangeStructurePreviewRow> rows, string operation, NamespaceNodeMetadata metadata, string localPath, string dataType, bool canApply, string message)
    {
        rows.Add(new DataExchangeStructurePreviewRow
        {
            Operation = operation ?? string.Empty,
            RemotePath = GetRemotePath(metadata),
            LocalPath = localPath ?? string.Empty,
            DataType = dataType ?? string.Empty,
            Status = canApply ? "Ready" : "Not applicable",
            Message = message ?? string.Empty,
            CanApply = canApply
        });
    }

    /// <summary>
    /// Checks only the first path segment's tag, upper-cased, against the tag map.
    /// </summary>
    private static bool RootTagExists(string localPath)
    {
        string rootName = GetRootTagName(localPath);
        if (string.IsNullOrWhiteSpace(rootName) || TagManager.TagsMap == null)
        {
            return false;
        }
        return TagManager.TagsMap.ContainsKey(rootName.ToUpperInvariant());
    }

    /// <summary>
    /// Matching is case-insensitive, and a null UDT list is treated as empty.
    /// </summary>
    private static bool UdtExists(string udtName)
    {
        IList<string> udts = TagManager.UDTList;
        if (udts == null)
        {
            udts = Array.Empty<string>();
        }
        return udts.Any(udt => string.Equals(udt, udtName, StringComparison.OrdinalIgnoreCase));
    }

    /// <summary>
    /// Brackets, commas and dots in the index text become underscores, so "[1,2]" becomes "_1_2"
    /// before sanitizing. An empty suffix leaves only the sanitized base name.
    /// </summary>
    private static string BuildIndexedTagName(string baseName, string indexText)
    {
        string name = SanitizeTagName(baseName);
        string suffix = (indexText ?? "").Replace("[", "_", StringComparison.Ordinal).Replace("]", "", StringComparison.Ordinal).Replace(",", "_", StringComparison.Ordinal).Replace(".", "_", StringComparison.Ordinal);
        suffix = SanitizeTagName(suffix);
        if (string.IsNullOrWhiteSpace(suffix))
        {
            return name;
        }
        return name + "_" + suffix;
    }

    /// <summary>
    /// Lengths for dimensions beyond the given rank are ignored. For rank 1, only length0 is
    /// compared.
    /// </summary>
    private static bool HasVectorShape(AbstractVector vector, int rank, int length0, int length1, int length2)
    {
        if (vector == null || rank <= 0 || vector.Rank != rank)
        {
            return false;
        }
        if (vector.GetLength(0) != length0)
        {
            return false;
        }
        if (rank >= 2 && vector.GetLength(1) != length1)
        {
            return false;
        }
        if (rank >= 3 && vector.GetLength(2) != length2)
        {
            return false;
        }
        return true;
    }

    /// <summary>
    /// The parsed length is discarded, and only whether parsing succeeded is returned.
    /// </summary>
    private static bool IsDimensionLength(string text)
    {
        int length;
        return TryParseDimensionLength(text, out length);
    }
}
