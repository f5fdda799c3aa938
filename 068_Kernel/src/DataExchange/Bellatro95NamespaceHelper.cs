/*
 * Classifies namespace paths and builds slash-joined paths from template levels plus a metric or a
 * local tag path. Evaluate leaves syntax checks to NamespacePathValidator, then labels a valid
 * path "BELLATRO95" when it has five to seven slash-separated segments, and "Custom" otherwise.
 * Both builders drop blank template levels, so the output can have fewer levels than the template.
 * Every segment passes through the same sanitizer, which turns reserved characters and whitespace
 * into underscores. BuildStructuredPublishPath also splits the tag path on dots, brackets and
 * commas to form extra segments.
 */
using System;
using System.Collections.Generic;
using System.Text;
using ServiceCommonTypes.DataExchange;

namespace Kernel.DataExchange
{
    public abstract class Bellatro95NamespaceHelper
    {
        public const int SegmentCount = 7;
        /// <summary>
        /// Paths of five to seven segments count as BELLATRO95, so up to two levels may be blank.
        /// </summary>
        public const int MinimumCompactSegmentCount = 5;

        public static Bellatro95NamespaceEvaluation Evaluate(string namespacePath)
        {
            var validation = NamespacePathValidator.Validate(namespacePath);
            if (!validation.IsValid)
                return new Bellatro95NamespaceEvaluation
                {
                    IsValid = false,
                    ErrorMessage = validation.ErrorMessage,
                    NormalizedPath = validation.NormalizedPath,
                    NamespaceProfile = "Custom"
                };

            // Only the segment count of the normalized path decides the profile; e.g. "A/B/C/D/M"
            // has 5 parts and is BELLATRO95, while "A/B/M" is Custom.
            var parts = validation.NormalizedPath.Split('/');
            return new Bellatro95NamespaceEvaluation
            {
                IsValid = true,
                NormalizedPath = validation.NormalizedPath,
                NamespaceProfile = IsBellatro95CompatiblePath(parts.Length) ? "BELLATRO95" : "Custom"
            };
        }

        public static string BuildPath(Bellatro95NamespaceTemplate template, string metric)
        {
            // A null template is replaced by a default one instead of failing.
            template ??= new Bellatro95NamespaceTemplate();
            var parts = new List<string>(SegmentCount);
            AddSegment(parts, template.Enterprise);
            AddSegment(parts, template.Site);
            AddSegment(parts, template.Area);
            AddSegment(parts, template.Line);
            AddSegment(parts, template.Cell);
            AddSegment(parts, template.Asset);
            // The metric is always appended, falling back to "Undefined" when nothing survives
            // sanitizing, so the result has at least one segment.
            parts.Add(SanitizeSegment(metric));
            return string.Join("/", parts);
        }

        public static string BuildStructuredPublishPath(Bellatro95NamespaceTemplate template, string localTagPath)
        {
            template ??= new Bellatro95NamespaceTemplate();
            var parts = new List<string>(SegmentCount);
            AddSegment(parts, template.Enterprise);
            AddSegment(parts, template.Site);
            AddSegment(parts, template.Area);
            AddSegment(parts, template.Line);
            AddSegment(parts, template.Cell);
            AddSegment(parts, template.Asset);

            // Records how many template levels were kept, so the next check can tell whether the
            // tag path added any segment.
            var transferredSegmentCount = parts.Count;
            foreach (var segment in TagPathSegments(localTagPath))
                parts.Add(SanitizeSegment(segment));

            // When the tag path yields no segments, it is sanitized whole as one segment; an empty
            // or whitespace tag path becomes "Undefined".
            if (parts.Count == transferredSegmentCount)
                parts.Add(SanitizeSegment(localTagPath));

            return string.Join("/", parts);
        }

        private static IEnumerable<string> TagPathSegments(string path)
        {
            var value = (path ?? "").Trim();
            // Only one leading "@" or "#" marker is removed before splitting.
            if (value.StartsWith("@", StringComparison.Ordinal) ||
                value.StartsWith("#", StringComparison.Ordinal))
                value = value.Substring(1).Trim();

            var segments = new List<string>();
            var current = new StringBuilder();
            foreach (var character in value)
            {
                // Dots, brackets and commas act as separators, so "Motor.Speed[2]" yields "Motor",
                // "Speed" and "2".
                if (character == '.' || character == '[' || character == ']' || character == ',')
                {
                    AddPathSegment(segments, current);
                    continue;
                }

                current.Append(character);
            }

            AddPathSegment(segments, current);
            return segments;
        }

        private static void AddPathSegment(List<string> segments, StringBuilder current)
        {
            // Each piece is trimmed and empty pieces are dropped, so runs like "a..b" or "]."
            // create no blank segments. Clearing the buffer readies it for the next piece.
            var value = current.ToString().Trim();
            current.Clear();
            if (!string.IsNullOrWhiteSpace(value))
                segments.Add(value);
        }

        private static bool IsBellatro95CompatiblePath(int segmentCount)
        {
            return segmentCount >= MinimumCompactSegmentCount && segmentCount <= SegmentCount;
        }

        private static void AddSegment(List<string> parts, string value)
        {
            var sanitized = SanitizeOptionalSegment(value);
            if (!string.IsNullOrWhiteSpace(sanitized))
                parts.Add(sanitized);
        }

        private static string SanitizeOptionalSegment(string value)
        {
            // The empty fallback lets AddSegment skip an optional level whose characters were all
            // replaced and trimmed away.
            return string.IsNullOrWhiteSpace(value) ? "" : SanitizeSegment(value, "");
        }

        public static string SanitizeSegment(string value)
        {
            return SanitizeSegment(value, "Undefined");
        }

        private static string SanitizeSegment(string value, string fallback)
        {
            var builder = new StringBuilder();
            var text = value ?? "";
            foreach (var character in text)
            {
                if (character == '/' || character == '\\' || character == ':' || character == '*' ||
                    character == '?' || character == '"' || character == '<' || character == '>' ||
                    character == '|' || char.IsWhiteSpace(character))
                {
                    builder.Append('_');
                    continue;
                }

                builder.Append(character);
            }

            var result = builder.ToString().Trim('_');
            return string.IsNullOrWhiteSpace(result) ? fallback : result;
        }
    }
}
