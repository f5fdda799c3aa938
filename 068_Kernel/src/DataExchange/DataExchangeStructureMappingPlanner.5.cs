/*
 * Builds and splits dotted member paths with bracketed indices, and walks them through the tag
 * tree to find local objects for a data-exchange structure preview. The path helpers join parts
 * with "." except that a part starting with "[" is attached directly. FindLocalObject starts from
 * the global TagManager.TagsMap, while ResolveMember and IsOutsideArrayBounds start from a given
 * root; all three descend through TagManager members and index AbstractVector values.
 * AddArrayValidationRows uses the lookup to add preview rows that cannot be applied, for arrays
 * whose local shape differs from the remote description or that hold elements beyond the remote
 * length.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Kernel.Tag;
using ServiceCommonTypes;
using ServiceCommonTypes.DataExchange;

namespace Kernel.DataExchange;

public abstract partial class DataExchangeStructureMappingPlanner
{
    /// <summary>
    /// The base goes through ABTAoI7OR9 and the member is trimmed. If the base becomes "Tank", then
    /// "[2]" gives "Tank[2]", "Level" gives "Tank.Level", and a blank member returns "Tank" alone.
    /// </summary>
    private static string AppendMemberPath(string ?c, string ?d)
    {
        string? e = ABTAoI7OR9(c!);
        string? f = (d ?? "").Trim();
        if (string.IsNullOrWhiteSpace(f))
        {
            return e;
        }

        if (f.StartsWith("[", StringComparison.Ordinal))
        {
            return e + f;
        }

        return e + "." + f;
    }

    /// <summary>
    /// The left part is trimmed and the right part goes through YFrAPbuGKO. A blank side is
    /// dropped, so the result never starts or ends with a stray dot.
    /// </summary>
    private static string JoinPathSegments(string ?c, string ?d)
    {
        string? e = (c ?? "").Trim();
        string? f = YFrAPbuGKO(d!);
        if (string.IsNullOrWhiteSpace(f))
        {
            return e;
        }

        if (string.IsNullOrWhiteSpace(e))
        {
            return f;
        }

        return e + "." + f;
    }

    /// <summary>
    /// Indices are comma-joined inside brackets: "Data" with {1,2} gives "Data[1,2]". Null or empty
    /// indices return the trimmed base without brackets.
    /// </summary>
    private static string FormatIndexedPath(string ?c, IEnumerable<int> ?d)
    {
        string e = (c ?? "").Trim();
        string f = string.Join(",", d ?? Enumerable.Empty<int>());
        if (!string.IsNullOrWhiteSpace(f))
        {
            return string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0}[{1}]", e, f);
        }

        return e;
    }

    /// <summary>
    /// A suffix that does not start with "[" is matched with a leading dot, ignoring case. For
    /// "A.B.C" and "C" the match is ".C", so e is "A.B" and the result is true. It fails on blank
    /// inputs or no match, and also when nothing remains, as with "[0]" and "[0]".
    /// </summary>
    private static bool TryStripPathSuffix(string ?c, string ?d, out string ?e)
    {
        string? f = (c ?? "").Trim();
        string? i = (d ?? "").Trim();
        e = "";
        if (string.IsNullOrWhiteSpace(f))
        {
            return false;
        }

        if (string.IsNullOrWhiteSpace(i))
        {
            return false;
        }

        string m = i.StartsWith("[", StringComparison.Ordinal) ? i : "." + i;
        if (!f.EndsWith(m, StringComparison.OrdinalIgnoreCase))
        {
            return false;
        }

        e = f.Substring(0, f.Length - m.Length);
        return !string.IsNullOrWhiteSpace(e);
    }

    /// <summary>
    /// Builds a preview row for a node that cannot be mapped. It has no local path and cannot be
    /// applied, and a null message becomes "".
    /// </summary>
    private static DataExchangeStructurePreviewRow CreateBlockedPreviewRow(NamespaceNodeMetadata ?node, string ?message)
    {
        return new DataExchangeStructurePreviewRow
        {
            Operation = "Preview",
            RemotePath = ENkAN37ryU(node!),
            LocalPath = "",
            DataType = zcIAcq7c9N(node?.DataType),
            Status = "Blocked",
            Message = message ?? "",
            CanApply = false
        };
    }

    /// <summary>
    /// For each remote array description, the local path is built from the prefix and the array's
    /// name. The case-insensitive set skips repeated paths, so each path is checked only once. Null
    /// entries are ignored.
    /// </summary>
    private static void AddArrayValidationRows(List<DataExchangeStructurePreviewRow> rows, IEnumerable<znaa8dk4PD42T2KWwAe> ?arrays, string ?prefix)
    {
        HashSet<string> seen = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
        foreach (znaa8dk4PD42T2KWwAe array in arrays ?? Enumerable.Empty<znaa8dk4PD42T2KWwAe>())
        {
            if (array == null)
            {
                continue;
            }

            string localPath = AppendMemberPath(prefix, array.r63kgkDANa());
            if (!seen.Add(localPath))
            {
                continue;
            }

            // A missing local object, an object that is not an AbstractVector, or a rank that
            // differs from the remote one gives one shape-mismatch row.
            AbstractVector? vector = FindLocalObject(localPath) as AbstractVector;
            if (vector == null || vector.Rank != array.Q1bkGxfH9t())
            {
                rows.Add(new DataExchangeStructurePreviewRow
                {
                    Operation = "Validate array",
                    RemotePath = "",
                    LocalPath = localPath,
                    DataType = "Array",
                    Status = "Not applicable",
                    Message = FormatArrayShapeMismatch(array),
                    CanApply = false
                });
            }
            else if (array.Q1bkGxfH9t() != 1)
            {
                // For ranks other than 1, ouuACo9kGE compares the vector with all three remote
                // sizes. A failed comparison gives the same mismatch row.
                if (!ouuACo9kGE(vector, array.Q1bkGxfH9t(), array.Size1, array.Size2, array.Size3))
                {
                    rows.Add(new DataExchangeStructurePreviewRow
                    {
                        Operation = "Validate array",
                        RemotePath = "",
                        LocalPath = localPath,
                        DataType = "Array",
                        Status = "Not applicable",
                        Message = FormatArrayShapeMismatch(array),
                        CanApply = false
                    });
                }
            }
            else
            {
                // For rank 1, only local elements past the remote length are reported, one Link
                // row each. With Size1 3 and a local length of 5, rows are added for indices 3 and
                // 4. A shorter local array adds no rows.
                int localLength = vector.GetLength(0);
                if (localLength > array.Size1)
                {
                    for (int index = array.Size1; index < localLength; index++)
                    {
                        rows.Add(new DataExchangeStructurePreviewRow
                        {
                            Operation = "Link",
                            RemotePath = "",
                            LocalPath = AppendMemberPath(prefix, FormatIndexedPath(array.r63kgkDANa(), new int[] { index })),
                            DataType = "Array",
                            Status = "Not applicable",
                            Message = "Outside remote array bounds.",
                            CanApply = false
                        });
                    }
                }
            }
        }
    }

    /// <summary>
    /// A null array is read as rank 0, which is reported as "scalar". Rank 2 with sizes 4 and 5
    /// gives "Array shape mismatch. Expected [4,5]."
    /// </summary>
    private static string FormatArrayShapeMismatch(znaa8dk4PD42T2KWwAe ?array)
    {
        CultureInfo culture = CultureInfo.InvariantCulture;
        string format = "Array shape mismatch. Expected {0}.";
        int rank = array != null ? array.Q1bkGxfH9t() : 0;
        int size1 = array != null ? array.Size1 : 0;
        int size2 = array != null ? array.Size2 : 0;
        int size3 = array != null ? array.Size3 : 0;
        return string.Format(culture, format, FormatArrayShape(rank, size1, size2, size3));
    }

    /// <summary>
    /// Any rank other than 1, 2 or 3, including zero or a negative rank, yields "scalar". Sizes
    /// beyond the rank are ignored.
    /// </summary>
    private static string FormatArrayShape(int rank, int size1, int size2, int size3)
    {
        if (rank == 3)
        {
            return string.Format(CultureInfo.InvariantCulture, "[{0},{1},{2}]", size1, size2, size3);
        }

        if (rank == 2)
        {
            return string.Format(CultureInfo.InvariantCulture, "[{0},{1}]", size1, size2);
        }

        if (rank == 1)
        {
            return string.Format(CultureInfo.InvariantCulture, "[{0}]", size1);
        }

        return "scalar";
    }

    private static object? FindLocalObject(string ?path)
    {
        // The path is normalized by BdyAjhmFjU and split on dots, and blank segments are dropped.
        // Every failed step returns null instead of throwing.
        string normalized = BdyAjhmFjU(path!);
        if (string.IsNullOrWhiteSpace(normalized))
        {
            return null;
        }

        if (TagManager.TagsMap == null)
        {
            return null;
        }

        string[] segments = normalized.Split(new char[] { '.' }, StringSplitOptions.RemoveEmptyEntries)
            .Select(s => s.Trim())
            .Where(s => !string.IsNullOrWhiteSpace(s))
            .ToArray();
        if (segments.Length == 0)
        {
            return null;
        }

        // NIdA4PysBd yields a name and an index array for each segment. The root segment must have
        // a non-blank name.
        if (!NIdA4PysBd(segments[0], out string rootName, out int[] rootIndices))
        {
            return null;
        }

        if (string.IsNullOrWhiteSpace(rootName))
        {
            return null;
        }

        // The lookup key is upper-cased, so a root is found only if TagsMap holds that upper-case
        // form of the name.
        if (!TagManager.TagsMap.TryGetValue(rootName.ToUpperInvariant(), out object current))
        {
            return null;
        }

        // Indices are applied through VWSAgObWqI to the current object cast to AbstractVector; an
        // object that is not a vector is passed as null.
        if (rootIndices.Length != 0 && !VWSAgObWqI(current as AbstractVector, rootIndices, out current))
        {
            return null;
        }

        for (int index = 1; index < segments.Length; index++)
        {
            if (!NIdA4PysBd(segments[index], out string memberName, out int[] memberIndices))
            {
                return null;
            }

            if (string.IsNullOrWhiteSpace(memberName))
            {
                return null;
            }

            // Each later segment needs the current object to be a TagManager that contains the
            // member.
            TagManager? manager = current as TagManager;
            if (manager == null || !manager.CheckExists(memberName))
            {
                return null;
            }

            current = manager.Get(memberName);
            if (memberIndices.Length != 0 && !VWSAgObWqI(current as AbstractVector, memberIndices, out current))
            {
                return null;
            }
        }

        return current;
    }

    /// <summary>
    /// Walks from the given root rather than TagsMap. A blank path returns the root itself. A
    /// segment whose parsed name is blank but has indices applies them to the current object
    /// without a member lookup.
    /// </summary>
    private static object? ResolveMember(object ?root, string ?path)
    {
        string normalized = BdyAjhmFjU(path!);
        if (root == null)
        {
            return null;
        }

        if (string.IsNullOrWhiteSpace(normalized))
        {
            return root;
        }

        string[] segments = normalized.Split(new char[] { '.' }, StringSplitOptions.RemoveEmptyEntries)
            .Select(s => s.Trim())
            .Where(s => !string.IsNullOrWhiteSpace(s))
            .ToArray();
        if (segments.Length == 0)
        {
            return root;
        }

        object current = root;
        for (int index = 0; index < segments.Length; index++)
        {
            if (!NIdA4PysBd(segments[index], out string memberName, out int[] memberIndices))
            {
                return null;
            }

            if (!string.IsNullOrWhiteSpace(memberName))
            {
                TagManager? manager = current as TagManager;
                if (manager == null || !manager.CheckExists(memberName))
                {
                    return null;
                }

                current = manager.Get(memberName);
            }

            if (memberIndices.Length != 0 && !VWSAgObWqI(current as AbstractVector, memberIndices, out current))
            {
                return null;
            }
        }

        return current;
    }

    /// <summary>
    /// Walks the same way as ResolveMember. It returns true only when oNeAl0iOCR flags a segment's
    /// indices, so false covers both an in-bounds path and a path that cannot be resolved.
    /// </summary>
    private static bool IsOutsideArrayBounds(object ?root, string ?path)
    {
        string normalized = BdyAjhmFjU(path!);
        if (root == null)
        {
            return false;
        }

        if (string.IsNullOrWhiteSpace(normalized))
        {
            return false;
        }

        string[] segments = normalized.Split(new char[] { '.' }, StringSplitOptions.RemoveEmptyEntries)
            .Select(s => s.Trim())
            .Where(s => !string.IsNullOrWhiteSpace(s))
            .ToArray();
        if (segments.Length == 0)
        {
            return false;
        }

        object current = root;
        for (int index = 0; index < segments.Length; index++)
        {
            if (!NIdA4PysBd(segments[index], out string memberName, out int[] memberIndices))
            {
                return false;
            }

            if (!string.IsNullOrWhiteSpace(memberName))
            {
                TagManager? manager = current as TagManager;
                if (manager == null || !manager.CheckExists(memberName))
                {
                    return false;
                }

                current = manager.Get(memberName);
            }

            if (memberIndices.Length != 0)
            {
                // The bounds check comes before indexing, so an out-of-range index returns true
                // before VWSAgObWqI can fail on it and return false.
                if (oNeAl0iOCR(current as AbstractVector, memberIndices))
                {
                    return true;
                }

                if (!VWSAgObWqI(current as AbstractVector, memberIndices, out current))
                {
                    return false;
                }
            }
        }

        return false;
    }
}
