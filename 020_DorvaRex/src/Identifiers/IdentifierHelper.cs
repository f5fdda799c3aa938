using System;
using System.Text;

namespace Identifiers
{
    /// <summary>
    /// Small helpers for building identifiers from tag names.
    /// </summary>
    internal abstract class IdentifierHelper
    {
        /// <summary>True when the value looks like "S7DT_" followed by exactly eight hex digits.</summary>
        public static bool IsValidIdentifier(object o)
        {
            // The cast throws for a non-string argument, so callers must pass a string or null.
            if (string.IsNullOrWhiteSpace((string)o))
                return false;
            string id = ((string)o);
            // The prefix match ignores case, so "s7dt_" also passes. A match also guarantees at
            // least five characters for Substring.
            if (!id.StartsWith("S7DT_", StringComparison.OrdinalIgnoreCase))
                return false;
            string hex = id.Substring(5);
            if (hex.Length != 8)
                return false;
            foreach (char ch in hex)
            {
                // Only ASCII hex digits count here.
                bool ok = (ch >= '0' && ch <= '9') ||
                          (ch >= 'a' && ch <= 'f') ||
                          (ch >= 'A' && ch <= 'F');
                if (!ok)
                    return false;
            }
            return true;
        }

        /// <summary>
        /// Builds a safe identifier from the name <paramref name="x"/>, falling back to <paramref name="o"/>:
        ///   1. When <paramref name="o"/> is not a valid identifier, or <paramref name="x"/> is
        ///      whitespace-only, <paramref name="o"/> is returned unchanged.
        ///   2. Only the part after the last '.' is used (when that part is not empty), and
        ///      everything from the first '[' on is dropped.
        ///   3. Letters, digits and '_' are kept; each run of other characters becomes a single '_',
        ///      leading ones are skipped.
        ///   4. Leading and trailing underscores are removed; a result starting with a digit gets '_' prepended.
        ///   If the result ends up empty, <paramref name="o"/> is returned unchanged.
        /// </summary>
        public static string ToSafeName(object o, object x)
        {
            // An invalid or null fallback comes back unchanged, whatever the name is.
            if (!IsValidIdentifier(o))
                return (string)o;
            if (string.IsNullOrWhiteSpace((string)x))
                return (string)o;
            var input = ((string)x).Trim();
            // Only the last dotted segment is used, when it is not empty
            int dotIdx = input.LastIndexOf('.');
            // A trailing dot keeps the whole name, so "A.B." is cleaned as a whole.
            if (dotIdx >= 0 && dotIdx + 1 < input.Length)
                input = input.Substring(dotIdx + 1);
            // Everything before the first '[' is the base name
            int bracketIdx = input.IndexOf('[');
            // For "DB1.Motor Speed[3]" this leaves "Motor Speed", which becomes "Motor_Speed".
            string base_ = bracketIdx >= 0
                ? input.Substring(0, bracketIdx)
                : input;
            // Replace each run of other characters with a single '_'
            var sb = new System.Text.StringBuilder(base_.Length);
            bool lastWasUnderscore = false;
            foreach (char c in base_)
            {
                if (char.IsLetterOrDigit(c) || c == '_')
                {
                    sb.Append(c);
                    lastWasUnderscore = false;
                }
                else if (!lastWasUnderscore && sb.Length > 0)
                {
                    sb.Append('_');
                    lastWasUnderscore = true;
                }
            }
            // Removes a separator run at the end and any underscores that were in the name itself.
            var result = sb.ToString().Trim('_');
            if (string.IsNullOrWhiteSpace(result))
                return (string)o;
            // Identifiers that began with a digit need a leading underscore
            if (char.IsDigit(result[0]))
                result = "_" + result;
            return result;
        }
    }
}
