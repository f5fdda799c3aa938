using System;
using System.Data.Common;
using Kernel.Helpers;

namespace Kernel.DataBaseHelper
{
    /// <summary>
    /// Default strategy for provider-specific file-backed connection strings.
    /// </summary>
    public abstract class DbConnectionPathHelper
    {
        /// <summary>
        /// Determines whether a normalized data source name uses a local file path.
        /// </summary>
        /// <param name="dataSource">Normalized data source identifier.</param>
        /// <returns><b>true</b> when the provider can store relative file paths.</returns>
        public static bool SupportsRelativePath(string dataSource)
        {
            // Matching is exact and case-sensitive, and both the long and short normalized names
            // are listed. For example, "SQLite" and "SQLite Database" return true, while "sqlite"
            // returns false.
            switch (dataSource)
            {
                case "MicrosoftAccess":
                case "MicrosoftSqlServerFile":
                case "SQLite":
                case "Access":
                case "SqlServerFile":
                case "SQLite Database":
                    return true;
                default:
                    return false;
            }
        }

        /// <summary>
        /// Reads the <c>Data Source</c> value from a connection string.
        /// </summary>
        /// <remarks>
        /// Tries an exact <b>Data Source</b> key match via
        /// <see cref="DbConnectionStringBuilder"/> first (case-insensitive).
        /// If the key is missing or the builder cannot parse the string,
        /// the connection string is scanned manually as a fallback.
        /// </remarks>
        /// <param name="connectionString">Configured connection string.</param>
        /// <returns>The data source value, or an empty string when it cannot be determined.</returns>
        public static string GetDataSourcePath(string connectionString)
        {
            if (string.IsNullOrWhiteSpace(connectionString))
                return string.Empty;

            // 1) Preferred path: structured parse so we match the exact
            // "Data Source" pair.
            try
            {
                // Assigning a malformed string throws, and the catch below turns that into the
                // manual scan. Keys in the builder are matched case-insensitively.
                var builder = new DbConnectionStringBuilder { ConnectionString = connectionString };
                // All double quotes are stripped, so a stored value "\"C:\\a;b.db\"" comes back as
                // C:\a;b.db.
                if (builder.TryGetValue("Data Source", out var ds))
                    return ds?.ToString()?.Replace("\"", "").Trim() ?? string.Empty;
            }
            catch
            {
                // fall through to manual scanner
            }

            // 2) Fallback: scan the ';'-separated segments manually.
            string[] split = connectionString.Split(';');
            for (int i = 0; i < split.Length; i++)
            {
                string conelement = split[i];

                // index > 0 skips segments with no '=' and segments whose key is empty. Only the
                // first Data Source segment is returned.
                int index = conelement.IndexOf('=');
                if (index > 0 && conelement.Substring(0, index).Trim().Equals("Data Source", StringComparison.OrdinalIgnoreCase))
                    return conelement.Substring(index + 1).Replace("\"", "").Trim();
            }

            return string.Empty;
        }

        /// <summary>
        /// Replaces the <c>Data Source</c> segment in a connection string.
        /// </summary>
        /// <param name="connectionString">Configured connection string.</param>
        /// <param name="path">New file path.</param>
        /// <returns>The updated connection string.</returns>
        public static string SetDataSourcePath(string connectionString, string path)
        {
            // Null or whitespace input is returned unchanged, so an empty connection string never
            // gains a Data Source.
            if (string.IsNullOrWhiteSpace(connectionString))
                return connectionString;

            // Only the first Data Source segment is replaced, and the key text up to '=' keeps its
            // spelling and spacing. Joining with ';' keeps the other segments in order. For
            // example, "Data Source=a.db;Version=3" with path "b;c.db" gives "Data
            // Source=\"b;c.db\";Version=3". With no match, trailing ';' are trimmed before
            // appending, so "Version=3;" gives "Version=3;Data Source=x.db".
            string[] split = connectionString.Split(';');
            for (int i = 0; i < split.Length; i++)
            {
                int index = split[i].IndexOf('=');
                if (index > 0 && split[i].Substring(0, index).Trim().Equals("Data Source", StringComparison.OrdinalIgnoreCase))
                {
                    // a quoted path may span several segments; find the segment holding the closing quote
                    int end = i;
                    while (end < split.Length - 1 && string.Join(";", split, i, end - i + 1).Split('"').Length % 2 == 0)
                        end++;
                    // replace current path with new path
                    split[i] = split[i].Substring(0, index + 1) + QuoteIfNeeded(path);
                    // set new connection string
                    return string.Join(";", split, 0, i + 1)
                        + (end + 1 < split.Length ? ";" + string.Join(";", split, end + 1, split.Length - end - 1) : "");
                }
            }
            // add the Datasource
            return connectionString.TrimEnd(';') + ";" + "Data Source=" + QuoteIfNeeded(path);
        }

        /// <summary>
        /// Converts the connection string path to a project-relative path and quotes it.
        /// </summary>
        /// <param name="connectionString">Configured connection string.</param>
        /// <param name="isRelative">Whether the path should be made relative.</param>
        /// <param name="relativeTo">Optional project root. When empty, the application directory is used.</param>
        /// <returns>The relative connection string fragment for the data source.</returns>
        public static string GetRelativeDataSourcePath(string connectionString, bool isRelative, string relativeTo = "")
        {
            return Paths.GetPathRelativeFromProjectPath(
                GetDataSourcePath(connectionString), isRelative, relativeTo);
        }

        /// <summary>
        /// Builds an absolute connection string using a provider relative path.
        /// </summary>
        /// <remarks>
        /// Falls back to the <b>Data Source</b> segment of <paramref
        /// name="connectionString"/> when <paramref name="relativePath"/> is
        /// empty. If no candidate path resolves, the connection string is
        /// returned unchanged instead of being clobbered with an empty value.
        /// </remarks>
        /// <param name="connectionString">Configured connection string.</param>
        /// <param name="isRelative">Whether the configured path is relative.</param>
        /// <param name="relativePath">Configured relative path (falls back to data source when empty).</param>
        /// <param name="relativeTo">Project root. When empty, the application directory is used.</param>
        /// <returns>An updated connection string with an absolute data source path, or the original when no path can be resolved.</returns>
        public static string ResolveRelativeConnectionString(string connectionString, bool isRelative, string relativePath = "", string relativeTo = "")
        {
            // A non-relative setting is returned untouched, even when relativePath is given.
            if (!isRelative)
                return connectionString;

            // An explicit relativePath wins over the path already stored in the connection string.
            string candidate = !string.IsNullOrWhiteSpace(relativePath)
                ? relativePath
                : GetDataSourcePath(connectionString);

            string absolutePath = Paths.GetPathAbsolutFromProjectPath(candidate, relativeTo);
            // An empty resolution leaves the string as is rather than writing an empty Data
            // Source.
            if (string.IsNullOrWhiteSpace(absolutePath))
                return connectionString;

            return SetDataSourcePath(connectionString, absolutePath);
        }

        /// <summary>
        /// Wraps paths containing semicolons in double quotes so they survive
        /// the <c>;</c>-delimited connection string parser.
        /// </summary>
        /// <param name="path">Raw path.</param>
        /// <returns>The (possibly quoted) path.</returns>
        private static string QuoteIfNeeded(string path)
        {
            // Null or empty is passed through, so SetDataSourcePath then writes "Data Source="
            // with no value.
            if (string.IsNullOrEmpty(path))
                return path;

            if (!path.Contains(';'))
                return path;

            // Inner quotes are dropped rather than escaped, matching GetDataSourcePath, which
            // strips every quote on read. For example, a;"b becomes "a;b".
            return "\"" + path.Replace("\"", "") + "\"";
        }
    }
}
