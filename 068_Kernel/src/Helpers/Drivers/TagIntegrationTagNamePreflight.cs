/*
 * Holds a tag name candidate with its source details, and a preflight result that records why a
 * name failed and turns that into a message. FormatMessage only builds text for the Empty and
 * Invalid failures. It adds a source phrase when Source has text, and it spells out hidden
 * whitespace characters in the name so they can be seen.
 */
using System;

namespace Kernel.Helpers.Drivers
{
    public sealed class TagIntegrationTagNameCandidate
    {
        public string Name { get; init; }

        public string Kind { get; init; }

        public string Source { get; init; }

        public string SourceLabel { get; init; }

        public TagIntegrationTagNameSyntax Syntax { get; init; }

        public string RootName { get; init; }

        public string MemberPath { get; init; }
    }

    public sealed class TagIntegrationTagNamePreflightResult
    {
        public TagIntegrationTagNameFailure Failure { get; internal set; }

        public string Name { get; internal set; }

        public string Kind { get; internal set; }

        public string Source { get; internal set; }

        public string SourceLabel { get; internal set; }

        public string Reason { get; internal set; }

        public string InvalidSegment { get; internal set; }

        public string InvalidCharacter { get; internal set; }

        /// <summary>
        /// Starts at -1 until a position is set.
        /// </summary>
        public int InvalidPosition { get; internal set; } = -1;

        public bool IsValid => Failure == TagIntegrationTagNameFailure.None;

        public string FormatMessage()
        {
            // A blank Kind falls back to the word "item", so the message still reads as a
            // sentence.
            string itemName = string.IsNullOrWhiteSpace(Kind)
                ? "item"
                : Kind.Trim();
            string sourceDescription = SourceDescription();

            if (Failure == TagIntegrationTagNameFailure.Empty)
            {
                return
                    "A selected " + itemName + " has an empty QUAMELIN SmartView tag name" +
                    sourceDescription + ".";
            }

            // Any other failure, None included, gives an empty string, so a valid result produces
            // no message.
            if (Failure != TagIntegrationTagNameFailure.Invalid)
            {
                return string.Empty;
            }

            // Reason is trimmed and prefixed, so "  bad char " becomes ": bad char".
            string reason = string.IsNullOrWhiteSpace(Reason)
                ? string.Empty
                : ": " + Reason.Trim();

            return
                "The QUAMELIN SmartView tag name '" + Display(Name) + "' is invalid" +
                sourceDescription + reason + ". Rename it or apply a valid prefix before importing.";
        }

        /// <summary>
        /// Source is kept as given, but the label is trimmed. With Source "Tags.csv" and a blank
        /// label this returns " for source 'Tags.csv'".
        /// </summary>
        private string SourceDescription()
        {
            if (string.IsNullOrWhiteSpace(Source))
            {
                return string.Empty;
            }

            string sourceLabel = string.IsNullOrWhiteSpace(SourceLabel)
                ? "source"
                : SourceLabel.Trim();

            return " for " + sourceLabel + " '" + Source + "'";
        }

        /// <summary>
        /// Null becomes empty, and "A\tB" shows as "A&lt;tab&gt;B".
        /// </summary>
        private static string Display(string value)
        {
            if (value is null)
            {
                return string.Empty;
            }

            return value
                .Replace("\t", "<tab>")
                .Replace("\r", "<carriage-return>")
                .Replace("\n", "<line-feed>")
                .Replace("\u00A0", "<non-breaking-space>")
                .Replace("\u200B", "<zero-width-space>");
        }
    }
}
