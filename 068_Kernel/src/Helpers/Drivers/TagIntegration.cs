/*
 * Renames tag-integration items to caller-supplied canonical tag names and refuses the batch when
 * one name would cover two different configurations. TryNormalizeBatch checks parent items first
 * and then child items against one case-insensitive name table, so a clash can span both groups.
 * Renaming happens only after every item passes, so a failed call leaves all items unchanged and
 * returns empty lists. The data-type types at the end only carry a list of path differences and
 * report compatibility when that list is empty.
 */
namespace Kernel.Helpers.Drivers;

using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

public abstract class TagIntegrationCollisionNormalizer
{
    /// <summary>
    /// Trims and turns brackets and dots into underscores; a null name stays null. Example: "
    /// a[1].b " becomes "a_1__b".
    /// </summary>
    public static string CanonicalizePersistedTagName(string? tagName)
    {
        return tagName?.Trim()
            .Replace('[', '_')
            .Replace(']', '_')
            .Replace('.', '_');
    }

    /// <summary>
    /// Null items succeed with an empty result; otherwise this is a batch with no parents, and the
    /// parent output is discarded.
    /// </summary>
    public static bool TryNormalize<T>(
        IEnumerable<T>? items,
        Func<T, string?> canonicalNameSelector,
        out List<T> normalized,
        out TagIntegrationCollision? collision)
        where T : TagIntegrationItem
    {
        if (items == null)
        {
            normalized = new List<T>();
            collision = null;
            return true;
        }

        return TryNormalizeBatch(items, canonicalNameSelector, null, canonicalNameSelector, out normalized, out _,
                                 out collision);
    }

    public static bool TryNormalizeBatch<T>(
        IEnumerable<T>? items,
        Func<T, string?> itemCanonicalNameSelector,
        IEnumerable<T>? parentItems,
        Func<T, string?> parentCanonicalNameSelector,
        out List<T> normalizedItems,
        out List<T> normalizedParentItems,
        out TagIntegrationCollision? collision)
        where T : TagIntegrationItem
    {
        if (itemCanonicalNameSelector == null)
        {
            throw new ArgumentNullException(nameof(itemCanonicalNameSelector));
        }

        if (parentCanonicalNameSelector == null)
        {
            throw new ArgumentNullException(nameof(parentCanonicalNameSelector));
        }

        normalizedItems = new List<T>();
        normalizedParentItems = new List<T>();
        collision = null;

        // Keyed by canonical name ignoring case, so "Tag1" and "TAG1" count as the same tag; each
        // entry keeps the first item's configuration and its description for collision reports.
        var seenConfiguration = new Dictionary<string, (string Configuration, string Source)>(StringComparer.OrdinalIgnoreCase);
        var parentUpdates = new List<NormalizedUpdate<T>>();
        var itemUpdates = new List<NormalizedUpdate<T>>();

        // Parents are checked first, so a parent owns a name before a child can claim it; the
        // short-circuit stops before checking children once a parent clash is found.
        if (!TryPrepareBatch(parentItems, parentCanonicalNameSelector, seenConfiguration, parentUpdates, out collision) ||
            !TryPrepareBatch(items, itemCanonicalNameSelector, seenConfiguration, itemUpdates, out collision))
        {
            return false;
        }

        // Renaming is deferred to this point so that nothing is changed when either batch fails.
        CommitUpdates(parentUpdates, normalizedParentItems);
        CommitUpdates(itemUpdates, normalizedItems);
        return true;
    }

    private static bool TryPrepareBatch<T>(
        IEnumerable<T>? items,
        Func<T, string?> canonicalNameSelector,
        IDictionary<string, (string Configuration, string Source)> seenConfiguration,
        ICollection<NormalizedUpdate<T>> updates,
        out TagIntegrationCollision? collision)
        where T : TagIntegrationItem
    {
        collision = null;

        foreach (var item in items ?? Enumerable.Empty<T>())
        {
            if (item == null)
            {
                continue;
            }

            var canonicalName = canonicalNameSelector(item)?.Trim();
            if (string.IsNullOrEmpty(canonicalName))
            {
                // An item whose selector gives null or blank keeps its current name and cannot
                // collide with anything.
                updates.Add(new NormalizedUpdate<T>(item, canonicalName));
                continue;
            }

            var configuration = SerializeCanonicalConfiguration(item);
            var description = GetDescription(item);
            if (!seenConfiguration.TryGetValue(canonicalName, out var existing))
            {
                seenConfiguration.Add(canonicalName, (configuration, description));
                updates.Add(new NormalizedUpdate<T>(item, canonicalName));
                continue;
            }

            // A repeated name is allowed only when the configurations match exactly; the collision
            // names the first item's source and the current item's source.
            if (!string.Equals(existing.Configuration, configuration, StringComparison.Ordinal))
            {
                collision = new TagIntegrationCollision
                {
                    TagName = canonicalName,
                    FirstSource = existing.Source,
                    SecondSource = description,
                };
                return false;
            }

            // Identical item, nothing to repair.
        }

        return true;
    }

    private static void CommitUpdates<T>(IEnumerable<NormalizedUpdate<T>> updates, ICollection<T> target)
        where T : TagIntegrationItem
    {
        foreach (var update in updates)
        {
            if (!string.IsNullOrEmpty(update.CanonicalName))
            {
                update.Item.TagName = update.CanonicalName;
            }

            target.Add(update.Item);
        }
    }

    /// <summary>
    /// Builds a comparable key from tag type, the OPC UA item and variable type, and the Comm
    /// entries. Each segment is written as length, colon, value and semicolon, so neighbouring
    /// values cannot run together. Example: type "int" with Address "40001" gives
    /// "3:INT;7:ADDRESS;5:40001;".
    /// </summary>
    private static string SerializeCanonicalConfiguration(TagIntegrationItem item)
    {
        var builder = new StringBuilder();

        void AppendSegment(string? value)
        {
            value ??= string.Empty;
            builder.Append(value.Length).Append(':').Append(value).Append(';');
        }

        // Type names, variable types and Comm keys are upper-cased and so compare without regard
        // to case; Comm values and the OPC UA item keep their case.
        AppendSegment(item.TagType?.ToUpperInvariant());

        if (item is TagIntegrationOpcUaItem opcUa)
        {
            AppendSegment(opcUa.Item);
            AppendSegment(opcUa.VariableType?.ToUpperInvariant());
        }

        var comm = item.Comm ?? new Dictionary<string, string>();
        // Sorting the keys makes the key independent of the dictionary's enumeration order.
        foreach (var pair in comm.OrderBy(pair => pair.Key, StringComparer.OrdinalIgnoreCase))
        {
            AppendSegment(pair.Key?.ToUpperInvariant());
            AppendSegment(pair.Value);
        }

        return builder.ToString();
    }

    /// <summary>
    /// Used only to label collisions: the OPC UA item if there is one, else the first Comm value
    /// whose key matches "Address" ignoring case, else empty.
    /// </summary>
    private static string GetDescription(TagIntegrationItem item)
    {
        if (item is TagIntegrationOpcUaItem opcUa)
        {
            return opcUa.Item ?? string.Empty;
        }

        var comm = item?.Comm;
        if (comm == null)
        {
            return string.Empty;
        }

        foreach (var pair in comm)
        {
            if (string.Equals(pair.Key, "Address", StringComparison.OrdinalIgnoreCase))
            {
                return pair.Value ?? string.Empty;
            }
        }

        return string.Empty;
    }

    private sealed class NormalizedUpdate<T>
        where T : TagIntegrationItem
    {
        public NormalizedUpdate(T item, string? canonicalName)
        {
            Item = item;
            CanonicalName = canonicalName;
        }

        public T Item
        {
            get;
        }

        public string? CanonicalName
        {
            get;
        }
    }
}

public sealed class TagIntegrationDataTypeDifference
{
    public string Path
    {
        get;
        set;
    }

    public string Existing
    {
        get;
        set;
    }

    public string Expected
    {
        get;
        set;
    }

    public override string ToString()
    {
        // Formats as "Path: Existing -> Expected".
        return $"{Path}: {Existing} -> {Expected}";
    }
}

public sealed class TagIntegrationDataTypeComparison
{
    private readonly List<TagIntegrationDataTypeDifference> differences = new();

    public List<TagIntegrationDataTypeDifference> Differences => differences;

    /// <summary>
    /// True only while no difference has been added to the list.
    /// </summary>
    public bool IsCompatible => Differences.Count == 0;
}
