using System;
using System.Collections.Generic;
using Kernel.Helpers;

namespace Kernel.DataBaseHelper
{
    /// <summary>
    /// Handles the parallel <c>DbValues</c> list that stores the connection metadata.
    /// </summary>
    public static class DbConnectionSettingsHelper
    {
        /// <summary>Index of the raw connection string.</summary>
        public const int ConnectionStringIndex = 0;
        /// <summary>Index of the normalized data source name.</summary>
        public const int DataSourceIndex = 1;
        /// <summary>Index of the raw data provider invariant name.</summary>
        public const int DataProviderIndex = 2;
        /// <summary>Index that stores whether the stored path is relative.</summary>
        public const int IsRelativePathIndex = 3;
        /// <summary>Index of the configuration suffix.</summary>
        public const int SuffixIndex = 4;
        /// <summary>Index that stores whether the default suffix should be used.</summary>
        public const int IsDefaultSuffixIndex = 5;
        /// <summary>Index of the optional project-relative path override.</summary>
        public const int RelativePathIndex = 6;
        /// <summary>Index of the optional secondary (Access / SQL Server-style) connection.</summary>
        public const int SecondaryConnectionIndex = 7;

        /// <summary>Count of the very oldest layout (indices 0..3).</summary>
        public const int VeryLegacyCount = 4;
        /// <summary>Count of all known pre-migration layouts (indices 0..6).</summary>
        public const int LegacyCount = 7;
        /// <summary>Expected count of the current persisted value list (indices 0..7).</summary>
        public const int CurrentCount = 8;

        /// <summary>
        /// Determines whether a stored row has a shape the helpers recognize.
        /// </summary>
        /// <remarks>
        /// A row is considered known when it has at least
        /// <see cref="VeryLegacyCount"/> entries (where every entry from
        /// <see cref="ConnectionStringIndex"/> through
        /// <see cref="IsRelativePathIndex"/> is present).
        /// </remarks>
        /// <param name="values">Raw stored value list, or <b>null</b>.</param>
        /// <returns><b>true</b> when the shape is known; otherwise <b>false</b>.</returns>
        public static bool HasKnownShape(List<string> values)
        {
            // Only the length is checked, so entries may still be empty strings.
            return values != null && values.Count >= VeryLegacyCount;
        }

        /// <summary>
        /// Fills missing legacy entries with safe defaults and drops any
        /// unknown trailing entries so the list always has a known, valid shape.
        /// </summary>
        /// <param name="values">Raw persisted value list (may be shorter than expected).</param>
        /// <returns>A normalized list with exactly <see cref="CurrentCount"/> entries.</returns>
        public static List<string> Normalize(List<string> values)
        {
            // Works on a copy so the caller's list is never changed here. Null becomes an empty
            // list and is then padded.
            List<string> normalized = values == null ? new List<string>() : new List<string>(values);

            // Legacy list indices 4..6 did not exist yet, so guarantee their
            // presence with safe defaults BEFORE appending the new
            // secondary-connection slot. Legacy entries must keep their
            // positions.
            while (normalized.Count < LegacyCount)
                normalized.Add(string.Empty);

            // This runs only after padding, so index 4 always exists at this point.
            if (string.IsNullOrWhiteSpace(normalized[SuffixIndex]))
                normalized[SuffixIndex] = Paths.ProjectFile;

            // A blank flag is filled with "true", so a missing entry means the default suffix is
            // used.
            if (string.IsNullOrWhiteSpace(normalized[IsDefaultSuffixIndex]))
                normalized[IsDefaultSuffixIndex] = "true";

            // Now that indices 4..6 exist, append the new optional slot.
            if (normalized.Count < CurrentCount)
                normalized.Add(string.Empty);

            // Remove unknown trailing entries
            while (normalized.Count > CurrentCount)
                normalized.RemoveAt(normalized.Count - 1);

            // For example, [cs, ds, prov, "true"] becomes [cs, ds, prov, "true", ProjectFile,
            // "true", "", ""]. A 10-entry list keeps only its first 8 entries.
            return normalized;
        }

        /// <summary>
        /// Builds a normalized copy of an entire connection value map.
        /// </summary>
        /// <param name="valuesByConnection">Stored connection values keyed by connection name.</param>
        /// <returns>A new dictionary whose values all have the current length.</returns>
        public static Dictionary<string, List<string>> NormalizeAll(Dictionary<string, List<string>> valuesByConnection)
        {
            // Keys that are null or whitespace are dropped. Each kept value is a fresh normalized
            // copy, not the stored list.
            Dictionary<string, List<string>> normalized = new Dictionary<string, List<string>>();
            if (valuesByConnection == null)
                return normalized;

            foreach (KeyValuePair<string, List<string>> entry in valuesByConnection)
            {
                if (string.IsNullOrWhiteSpace(entry.Key))
                    continue;

                normalized[entry.Key] = Normalize(entry.Value);
            }

            return normalized;
        }

        /// <summary>Gets the raw connection string from a normalized value list.</summary>
        public static string GetConnectionString(List<string> values)
        {
            // Every getter normalizes a copy, so reading never alters the caller's list. A null
            // list yields defaults, for example GetSuffix(null) returns Paths.ProjectFile.
            values = Normalize(values);
            return values[ConnectionStringIndex];
        }

        /// <summary>Gets the normalized data source name from a normalized value list.</summary>
        public static string GetDataSource(List<string> values)
        {
            values = Normalize(values);
            return values[DataSourceIndex];
        }

        /// <summary>Gets the raw provider invariant name from a normalized value list.</summary>
        public static string GetDataProvider(List<string> values)
        {
            values = Normalize(values);
            return values[DataProviderIndex];
        }

        /// <summary>Gets whether the configured path is relative.</summary>
        public static bool IsRelativePath(List<string> values)
        {
            values = Normalize(values);
            // Only a value that parses as true counts. Empty or unparseable text gives false.
            return bool.TryParse(values[IsRelativePathIndex], out bool isRelative) && isRelative;
        }

        /// <summary>Gets the configuration suffix.</summary>
        public static string GetSuffix(List<string> values)
        {
            values = Normalize(values);
            return values[SuffixIndex];
        }

        /// <summary>Gets whether the default suffix should be used.</summary>
        public static bool IsDefaultSuffix(List<string> values)
        {
            values = Normalize(values);
            // The default is the opposite here: empty or unparseable text, such as "yes", gives
            // true.
            return !bool.TryParse(values[IsDefaultSuffixIndex], out bool isDefaultSuffix) || isDefaultSuffix;
        }

        /// <summary>Gets the optional project-relative path override.</summary>
        public static string GetRelativePath(List<string> values)
        {
            values = Normalize(values);
            return values[RelativePathIndex];
        }

        /// <summary>Gets the optional secondary connection.</summary>
        public static string GetSecondaryConnection(List<string> values)
        {
            values = Normalize(values);
            return values[SecondaryConnectionIndex];
        }

        /// <summary>Sets the optional secondary connection on a normalized (copied) value list.</summary>
        public static void SetSecondaryConnection(List<string> values, string secondaryConnection)
        {
            // A null list is ignored because there is nothing to update in place.
            if (values == null)
                return;

            // Unlike the getters, this rewrites the caller's list in place to exactly 8 entries,
            // with defaults filled in.
            List<string> normalized = Normalize(values);
            values.Clear();
            values.AddRange(normalized);
            // Null is stored as an empty string, and other values are trimmed.
            values[SecondaryConnectionIndex] = secondaryConnection?.Trim() ?? string.Empty;
        }
    }
}
