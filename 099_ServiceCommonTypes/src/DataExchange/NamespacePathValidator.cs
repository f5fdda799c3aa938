using System;
using System.Collections.Generic;
using System.Text;

namespace ServiceCommonTypes.DataExchange
{
    /// <summary>
    /// Namespace paths are segments joined by '/'. The normal form has '\' turned into '/', every segment
    /// trimmed, empty segments (leading, trailing or doubled separators) dropped, and the case kept: " Plant\\
    /// Area //Tank 1/ " becomes "Plant/Area/Tank 1". Paths are compared without regard to case by their
    /// users.
    /// </summary>
    public static class NamespacePathValidator
    {
        /// <summary>
        /// Characters a segment may not hold: they are wildcards in MQTT topics or are not allowed in file and
        /// tag names. Control characters are refused too.
        /// </summary>
        private const string InvalidCharacters = "+#:*?\"<>|";

        /// <summary>
        /// Null or blank gives "".
        /// </summary>
        public static string NormalizePath(string path)
        {
            if (string.IsNullOrWhiteSpace(path))
                return "";

            var segments = new List<string>();
            foreach (string segment in path.Replace('\\', '/').Split('/'))
            {
                string trimmed = segment.Trim();
                if (trimmed.Length > 0)
                    segments.Add(trimmed);
            }
            return string.Join("/", segments);
        }

        public static NamespacePathValidationResult Validate(string path)
        {
            return Validate(path, false);
        }

        /// <summary>
        /// A path is valid when its normal form is not blank and holds no invalid character. With
        /// requireNormalized, the trimmed path must also already be in normal form, so an editor can offer
        /// NormalizedPath as the fix.
        /// </summary>
        public static NamespacePathValidationResult Validate(string path, bool requireNormalized)
        {
            string normalized = NormalizePath(path);
            if (normalized.Length == 0)
                return Invalid("Namespace path cannot be empty.", "");

            foreach (char character in normalized)
            {
                if (char.IsControl(character) || InvalidCharacters.IndexOf(character) >= 0)
                {
                    string characterText = char.IsControl(character) ? "control character" : "character '" + character + "'";
                    return Invalid("Namespace path '" + normalized + "' contains the invalid " + characterText + ".", ReplaceInvalidCharacters(normalized));
                }
            }

            if (requireNormalized && !string.Equals((path ?? "").Trim(), normalized, StringComparison.Ordinal))
                return Invalid("Namespace path must have no empty, padded or '\\' separated segments: use '" + normalized + "'.", normalized);

            return new NamespacePathValidationResult { IsValid = true, NormalizedPath = normalized };
        }

        /// <summary>
        /// The message given when a path is published twice.
        /// </summary>
        public static string BuildDuplicateMessage(string path)
        {
            return "Namespace path '" + NormalizePath(path) + "' is already published.";
        }

        private static NamespacePathValidationResult Invalid(string message, string normalizedPath)
        {
            return new NamespacePathValidationResult { IsValid = false, ErrorMessage = message, NormalizedPath = normalizedPath };
        }

        /// <summary>
        /// Replaces each invalid character with '_' and normalizes again, so a segment made only of them
        /// survives as underscores.
        /// </summary>
        private static string ReplaceInvalidCharacters(string path)
        {
            var builder = new StringBuilder(path.Length);
            foreach (char character in path)
            {
                bool invalid = char.IsControl(character) || InvalidCharacters.IndexOf(character) >= 0;
                builder.Append(invalid ? '_' : character);
            }
            return NormalizePath(builder.ToString());
        }
    }
}
