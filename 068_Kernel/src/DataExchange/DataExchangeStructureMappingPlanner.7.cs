/*
 * Private static helpers for the partial planner class turn raw names, tag hierarchies and
 * namespace paths into sanitized identifiers, normalized paths, display labels and structure keys.
 * GetLocalTagPath and GetRootManagerName both climb TagManager parents toward the topmost manager.
 * Namespace paths go through NamespacePathValidator.NormalizePath before they are compared, keyed
 * or named. Nested records hold node labels and array sizes of up to three dimensions.
 */
namespace Kernel.DataExchange;

public abstract partial class DataExchangeStructureMappingPlanner
{
    /// <summary>
    /// Returns true only for a non-negative integer made solely of digits, with surrounding
    /// whitespace ignored; blank text, signs, separators and values that overflow int all return
    /// false.
    /// </summary>
    private static bool TryParseIndex(string? text, out int index)
    {
        index = -1;
        string trimmed = (text ?? "").Trim();
        if (trimmed.Length == 0 || !System.Linq.Enumerable.All(trimmed, char.IsDigit))
        {
            return false;
        }

        // NumberStyles.None rejects signs, whitespace and thousands separators, so the digit check
        // and this parse must both pass.
        if (!int.TryParse(trimmed, System.Globalization.NumberStyles.None, System.Globalization.CultureInfo.InvariantCulture, out index))
        {
            return false;
        }

        return index >= 0;
    }

    /// <summary>
    /// Sanitized names that come out blank fall back to "field", and a leading digit gets an "n_"
    /// prefix, so "3rd" would become "n_3rd" if the segment helper keeps it as is.
    /// </summary>
    private static string SanitizeIdentifier(string? raw)
    {
        string name = Bellatro95NamespaceHelper.SanitizeSegment(raw);
        if (string.IsNullOrWhiteSpace(name))
        {
            name = "field";
        }

        if (char.IsDigit(name[0]))
        {
            name = "n_" + name;
        }

        return name;
    }

    /// <summary>
    /// Without a predicate, or when the base name is free, it is returned as is; otherwise numeric
    /// suffixes from 2 upward are tried, so with "speed" and "speed_2" taken the result is
    /// "speed_3".
    /// </summary>
    private static string MakeUniqueIdentifier(string? raw, System.Func<string, bool>? isTaken)
    {
        string e = SanitizeIdentifier(raw);
        if (isTaken == null || !isTaken(e))
        {
            return e;
        }

        int f = 2;
        string i;
        // The loop only ends once isTaken returns false for a candidate.
        do
        {
            i = string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0}_{1}", e, f++);
        } while (isTaken(i));

        return i;
    }

    private static string GetRootManagerName(Kernel.Tag.ITag? tag)
    {
        return FindRootManager(tag)?.Name ?? "";
    }

    /// <summary>
    /// Manager names are joined with "." from the tag upward, blank names are skipped, and the loop
    /// stops before the topmost manager, so a tag "Temp" under "Motor" under the root yields
    /// "Motor.Temp".
    /// </summary>
    private static string GetLocalTagPath(Kernel.Tag.ITag? tag)
    {
        if (tag == null)
        {
            return "";
        }

        string path = tag.AtomicName ?? "";
        Kernel.Tag.TagManager? parent = tag.GetParent();
        while (parent != null && parent.GetParent() != null)
        {
            if (!string.IsNullOrWhiteSpace(parent.AtomicName))
            {
                path = string.IsNullOrWhiteSpace(path) ? parent.AtomicName : parent.AtomicName + "." + path;
            }

            parent = parent.GetParent();
        }

        return NormalizeLocalTagPath(path);
    }

    /// <summary>
    /// Returns null when the tag is null or has no parent; otherwise the ancestor that has no
    /// parent of its own.
    /// </summary>
    private static Kernel.Tag.TagManager? FindRootManager(Kernel.Tag.ITag? tag)
    {
        Kernel.Tag.TagManager? manager = tag?.GetParent();
        while (manager != null && manager.GetParent() != null)
        {
            manager = manager.GetParent();
        }

        return manager;
    }

    private static string GetNodePath(ServiceCommonTypes.DataExchange.NamespaceNodeMetadata? node)
    {
        if (node == null)
        {
            return "";
        }

        // FullPath is preferred, with Name used only when FullPath is blank.
        string path = string.IsNullOrWhiteSpace(node.FullPath) ? node.Name : node.FullPath;
        return ServiceCommonTypes.DataExchange.NamespacePathValidator.NormalizePath(path);
    }

    private static string NormalizeNamespacePath(string? path)
    {
        return ServiceCommonTypes.DataExchange.NamespacePathValidator.NormalizePath(path);
    }

    /// <summary>
    /// Both paths are normalized and compared without regard to case; blank input on either side
    /// gives false.
    /// </summary>
    private static bool IsPathWithin(string? path, string? rootPath)
    {
        string normalizedPath = ServiceCommonTypes.DataExchange.NamespacePathValidator.NormalizePath(path);
        string normalizedRoot = ServiceCommonTypes.DataExchange.NamespacePathValidator.NormalizePath(rootPath);
        if (string.IsNullOrWhiteSpace(normalizedPath) || string.IsNullOrWhiteSpace(normalizedRoot))
        {
            return false;
        }

        if (string.Equals(normalizedPath, normalizedRoot, System.StringComparison.OrdinalIgnoreCase))
        {
            return true;
        }

        // The appended "/" keeps a sibling such as "A/BC" from counting as inside "A/B".
        return normalizedPath.StartsWith(normalizedRoot + "/", System.StringComparison.OrdinalIgnoreCase);
    }

    /// <summary>
    /// Falls back from the trimmed Name to the last non-blank segment of the path, so "Plant/Line1"
    /// gives "Line1", and to "Structure" when neither yields text.
    /// </summary>
    private static string GetNodeDisplayName(ServiceCommonTypes.DataExchange.NamespaceNodeMetadata? node)
    {
        if (node != null && !string.IsNullOrWhiteSpace(node.Name))
        {
            return node.Name.Trim();
        }

        string path = GetNodePath(node);
        if (string.IsNullOrWhiteSpace(path))
        {
            return "Structure";
        }

        string? m = System.Linq.Enumerable.LastOrDefault(
            path.Split('/', System.StringSplitOptions.None),
            segment => !string.IsNullOrWhiteSpace(segment));
        return m ?? "Structure";
    }

    /// <summary>
    /// Strips one leading "@" and returns "" for blank input, unlike SanitizeIdentifier, which
    /// would substitute "field".
    /// </summary>
    private static string SanitizeAttributeName(string? raw)
    {
        string name = (raw ?? "").Trim();
        if (name.StartsWith("@", System.StringComparison.Ordinal))
        {
            name = name.Substring(1).Trim();
        }

        if (string.IsNullOrWhiteSpace(name))
        {
            return "";
        }

        return SanitizeIdentifier(name);
    }

    private static string NormalizeTagPath(string? path)
    {
        return NormalizeLocalTagPath(path);
    }

    /// <summary>
    /// Only one leading "@" or "#" is removed, so "##x" becomes "#x".
    /// </summary>
    private static string StripReferencePrefix(string? raw)
    {
        string text = (raw ?? "").Trim();
        if (text.StartsWith("@", System.StringComparison.Ordinal) || text.StartsWith("#", System.StringComparison.Ordinal))
        {
            text = text.Substring(1).Trim();
        }

        return text;
    }

    private static string OrUnknown(string? value)
    {
        if (string.IsNullOrWhiteSpace(value))
        {
            return "Unknown";
        }

        return value.Trim();
    }

    private static string NormalizeSlashes(string? path)
    {
        return (path ?? "").Replace('\\', '/').Trim();
    }

    /// <summary>
    /// Prefix, qualifier and name are only trimmed, and the namespace path is normalized, so ("P",
    /// path, "Q", "Motor") yields "Structure:P:&lt;normalized path&gt;:Q:Motor".
    /// </summary>
    private static string BuildStructureKey(string? prefix, string? namespacePath, string? qualifier, string? name)
    {
        return string.Format(
            System.Globalization.CultureInfo.InvariantCulture,
            "Structure:{0}:{1}:{2}:{3}",
            (prefix ?? "").Trim(),
            ServiceCommonTypes.DataExchange.NamespacePathValidator.NormalizePath(namespacePath),
            (qualifier ?? "").Trim(),
            (name ?? "").Trim());
    }

    /// <summary>
    /// With a target the label reads like "Motor -&gt; Target"; without one, only the display name
    /// is returned.
    /// </summary>
    private static string BuildMappingLabel(ServiceCommonTypes.DataExchange.NamespaceNodeMetadata? node, string? target)
    {
        string e = GetNodeDisplayName(node);
        if (string.IsNullOrWhiteSpace(target))
        {
            return e;
        }

        return string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0} -> {1}", e, target);
    }

    private sealed class NodeEntry
    {
        public ServiceCommonTypes.DataExchange.NamespaceNodeMetadata? Node { get; init; }

        public string Label { get; init; } = "";
    }

    private sealed class ArrayFieldInfo
    {
        public string Name { get; init; } = "";

        public int Dimensions { get; init; }

        public int Size1 { get; init; }

        public int Size2 { get; init; }

        public int Size3 { get; init; }
    }

    /// <summary>
    /// Dimensions beyond the third are counted in DimensionCount but have no size property, and
    /// missing dimensions read as 0, so Sizes {4, 5} gives Size1 4, Size2 5 and Size3 0.
    /// </summary>
    private sealed class ArrayNodeInfo
    {
        public System.Collections.Generic.IReadOnlyList<int> Sizes { get; init; } = System.Array.Empty<int>();

        public ServiceCommonTypes.DataExchange.NamespaceNodeMetadata? Node { get; init; }

        public int DimensionCount => Sizes.Count;

        public int Size1 => DimensionCount >= 1 ? Sizes[0] : 0;

        public int Size2 => DimensionCount >= 2 ? Sizes[1] : 0;

        public int Size3 => DimensionCount >= 3 ? Sizes[2] : 0;
    }
}
