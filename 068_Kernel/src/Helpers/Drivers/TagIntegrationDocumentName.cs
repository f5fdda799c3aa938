using System.Runtime.InteropServices;

namespace Kernel.Helpers.Drivers
{
    /// <summary>
    /// Normalizes persisted tag document references for comparison.
    /// </summary>
    public abstract class TagIntegrationDocumentName
    {
        /// <summary>
        /// Converts backslashes to forward slashes and trims leading and trailing
        /// separators. On Windows the result is also upper-cased so that
        /// comparisons ignore file-system casing.
        /// </summary>
        public static string Normalize(string tagDocument)
        {
            // Null, empty or whitespace-only input is returned as given, untrimmed.
            if (string.IsNullOrWhiteSpace(tagDocument)) return tagDocument;

            var normalized = tagDocument.Replace('\\', '/').Trim('/');

            // Off Windows the case is kept, so "a/B" and "A/b" stay distinct.
            if (!RuntimeInformation.IsOSPlatform(OSPlatform.Windows)) return normalized;

            return normalized.ToUpperInvariant();
        }
    }
}
