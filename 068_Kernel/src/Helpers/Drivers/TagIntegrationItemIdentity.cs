/*
 * Records and reads structured-member and parent-array metadata, stored as reserved keys in a tag
 * item's Comm dictionary, and uses it to decide the name an item is persisted under.
 * MarkStructuredMember writes the flag, root and path and sets TagName to the combined name.
 * TryGetStructuredMemberName later rebuilds that name from the metadata and rejects items whose
 * TagName disagrees with it. TryResolveFinalName is the entry point: structured members take that
 * path, parent array elements and names under a given structured parent keep their trimmed raw
 * name, and all other names go through TagIntegrationCollisionNormalizer. Lookups fall back to
 * case-insensitive key matches, and writes drop case-variant duplicates of the key being set.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Kernel.Helpers.Drivers
{
    public abstract class TagIntegrationItemIdentity
    {
        /// <summary>
        /// These reserved keys share a double-underscore prefix, and GetCommValue also finds them
        /// when a stored key differs only by case.
        /// </summary>
        public const string StructuredMemberCommKey = "__StructuredMember";
        public const string StructuredRootCommKey = "__StructuredRoot";
        public const string StructuredPathCommKey = "__StructuredPath";
        public const string ParentArrayElementCommKey = "__ParentArrayElement";
        public const string ParentArrayTagNameCommKey = "__ParentArrayTagName";

        public static void MarkStructuredMember(TagIntegrationItem item, string rootName, string memberPath)
        {
            if (item == null) throw new ArgumentNullException(nameof(item));

            // Inputs are trimmed before validation, so a whitespace-only root or path is rejected
            // just like an empty one.
            rootName = rootName?.Trim();
            memberPath = memberPath?.Trim();
            if (string.IsNullOrEmpty(rootName)) throw new ArgumentException("A structured member requires a root tag name.", nameof(rootName));
            if (string.IsNullOrEmpty(memberPath)) throw new ArgumentException("A structured member requires a relative member path.", nameof(memberPath));

            // Created here because EvleVelValue returns without writing when Comm is null.
            if (item.Comm == null) item.Comm = new Dictionary<string, string>();
            EvleVelValue(item, StructuredMemberCommKey, bool.TrueString);
            EvleVelValue(item, StructuredRootCommKey, rootName);
            EvleVelValue(item, StructuredPathCommKey, memberPath);
            // TagName is overwritten with the combined name so that TryGetStructuredMemberName
            // later finds it consistent with the stored root and path.
            item.TagName = CombineStructuredName(rootName, memberPath);
        }

        public static bool IsStructuredMember(TagIntegrationItem item)
        {
            return TryGetBoolCommValue(item, StructuredMemberCommKey);
        }

        public static bool IsParentArrayElement(TagIntegrationItem item)
        {
            // Either a flag that parses to true or any non-blank parent array name marks the item;
            // bool.TryParse accepts "true" in any casing.
            return TryGetBoolCommValue(item, ParentArrayElementCommKey) ||
                !string.IsNullOrWhiteSpace(GetCommValue(item, ParentArrayTagNameCommKey));
        }

        public static bool TryGetStructuredMemberName(TagIntegrationItem item, out string canonicalName, out string error)
        {
            canonicalName = null;
            error = null;

            // This also covers a null item, because IsStructuredMember returns false for it; the
            // error stays null in that case.
            if (!IsStructuredMember(item))
            {
                return false;
            }

            var root = GetCommValue(item, StructuredRootCommKey)?.Trim();
            var path = GetCommValue(item, StructuredPathCommKey)?.Trim();

            // When the flag is set but neither root nor path is stored, the trimmed TagName itself
            // is taken as the canonical name.
            if (string.IsNullOrEmpty(root) && string.IsNullOrEmpty(path))
            {
                canonicalName = item?.TagName?.Trim();
                if (string.IsNullOrEmpty(canonicalName))
                {
                    error = "A structured member has no QUAMELIN SmartView tag name.";
                    return false;
                }

                return true;
            }

            // Having exactly one of root and path is treated as broken metadata rather than
            // falling back to TagName.
            if (string.IsNullOrEmpty(root) || string.IsNullOrEmpty(path))
            {
                error = "A structured member has incomplete root/path metadata.";
                return false;
            }

            canonicalName = CombineStructuredName(root, path);

            // A blank TagName is accepted. A differing one fails, but the comparison ignores case,
            // so "motor.speed" matches a canonical "Motor.Speed".
            if (!string.IsNullOrWhiteSpace(item.TagName)
                && !string.Equals(item.TagName.Trim(), canonicalName, StringComparison.OrdinalIgnoreCase)) {
                error = $"Structured member metadata resolves to '{canonicalName}', but the item name is '{item.TagName}'.";
                canonicalName = null;
                return false;
            }

            return true;
        }

        /// <summary>
        /// Resolves the persisted name for this item. Structured members, parent array elements and names
        /// inside a structured parent keep their name; all others are canonicalized.
        /// </summary>
        public static bool TryResolveFinalName(TagIntegrationItem item, IEnumerable<string> structuredParents, out string finalName, out bool isStructuredMember, out string error)
        {
            finalName = null;
            error = null;
            // This is set even when resolution fails, so callers can tell which path was taken.
            isStructuredMember = IsStructuredMember(item);
            if (isStructuredMember)
            {
                return TryGetStructuredMemberName(item, out finalName, out error);
            }

            var rawName = item?.TagName?.Trim();
            // Names that meet either condition are kept exactly as trimmed, without
            // canonicalization.
            var protectedParentArrayElement = IsParentArrayElement(item)
                || IsInsideStructuredNamespace(rawName, structuredParents);
            finalName = protectedParentArrayElement
                ? rawName
                : TagIntegrationCollisionNormalizer.CanonicalizePersistedTagName(rawName);

            // Returns false whenever the chosen name is null or empty, for example for an item
            // with no TagName.
            return !string.IsNullOrEmpty(finalName);
        }

        public static string CombineStructuredName(string rootName, string memberPath)
        {
            rootName = rootName?.Trim();
            memberPath = memberPath?.Trim();
            if (string.IsNullOrEmpty(memberPath)) return rootName;
            if (string.IsNullOrEmpty(rootName)) return memberPath;
            // Index paths attach without a dot: ("Motor", "Speed") gives "Motor.Speed", and
            // ("Motor", "[3]") gives "Motor[3]". If one side is empty, the other is returned
            // trimmed.
            return memberPath.StartsWith("[", StringComparison.Ordinal)
                ? rootName + memberPath
                : rootName + "." + memberPath;
        }

        public static string NormalizeStructuredPath(string memberPath)
        {
            if (string.IsNullOrEmpty(memberPath)) return memberPath;
            // Drops the dot before every segment that starts with "[", so "Motor.[2].Speed"
            // becomes "Motor[2].Speed". Segments are not trimmed, and a null or empty path is
            // returned unchanged.
            var segments = memberPath.Split('.');
            string path = segments[0];
            for (int i = 1; i < segments.Length; i++)
            {
                path += segments[i].StartsWith("[", StringComparison.Ordinal) ? segments[i] : "." + segments[i];
            }
            return path;
        }

        /// <summary>
        /// Returns the canonical persisted form of a structured member name.
        /// </summary>
        public static string GetLegacyFlattenedAlias(string canonicalName)
        {
            return TagIntegrationCollisionNormalizer.CanonicalizePersistedTagName(canonicalName);
        }

        public static bool IsMatchingLegacyWorksheetRow(
            string canonicalName,
            string incomingCommunication,
            string existingTagName,
            string existingCommunication)
        {
            if (string.IsNullOrWhiteSpace(canonicalName) || string.IsNullOrWhiteSpace(existingTagName))
                return false;

            // A row matches only if its trimmed name equals the alias ignoring case and the
            // communication strings are equal ordinally, case included. Two null communication
            // strings count as equal.
            var legacyAlias = GetLegacyFlattenedAlias(canonicalName);
            if (!string.Equals(legacyAlias, existingTagName.Trim(), StringComparison.OrdinalIgnoreCase))
                return false;

            return string.Equals(incomingCommunication, existingCommunication, StringComparison.Ordinal);
        }

        /// <summary>
        /// Looks up a comm value by its exact key first, then by a
        /// case-insensitive match of the key.
        /// </summary>
        public static string GetCommValue(TagIntegrationItem item, string key)
        {
            if (item?.Comm == null || string.IsNullOrEmpty(key)) return null;
            // An exact key wins. Otherwise the first key that matches ignoring case, in dictionary
            // enumeration order, supplies the value.
            if (item.Comm.TryGetValue(key, out var exact)) return exact;
            foreach (var entry in item.Comm)
            {
                if (string.Equals(entry.Key, key, StringComparison.OrdinalIgnoreCase))
                    return entry.Value;
            }
            return null;
        }

        private static void EvleVelValue(TagIntegrationItem item, string key, string value)
        {
            if (item?.Comm == null || string.IsNullOrEmpty(key)) return;
            // The matching keys are copied by ToList before removal, because removing from a
            // Dictionary while enumerating its keys throws. For example, a stray
            // "__structuredroot" is dropped before "__StructuredRoot" is written, so no stale
            // duplicate remains.
            foreach (var existingKey in item.Comm.Keys.Where(existingKey =>
                string.Equals(existingKey, key, StringComparison.OrdinalIgnoreCase) &&
                    !string.Equals(existingKey, key, StringComparison.Ordinal)).ToList())
            {
                // Remove only residual keys which differ by case. A properly
                // cased exact key is overwritten below without discarding other
                // metadata.
                item.Comm.Remove(existingKey);
            }
            item.Comm[key] = value;
        }

        private static bool TryGetBoolCommValue(TagIntegrationItem item, string key)
        {
            // A missing key or an unparsable value yields false, the same as an explicit "False".
            return bool.TryParse(GetCommValue(item, key), out var value) && value;
        }

        private static bool IsInsideStructuredNamespace(string name, IEnumerable<string> structuredParents)
        {
            if (string.IsNullOrWhiteSpace(name) || structuredParents == null) return false;
            // A separator is required. Parent "Motor" covers "Motor.Speed" and "Motor[1]" but not
            // "MotorSpeed" or "Motor" itself. Matching ignores case, and blank parents are
            // skipped.
            foreach (var parent in structuredParents)
            {
                if (string.IsNullOrWhiteSpace(parent)) continue;
                var trimmed = parent.Trim();
                if (name.StartsWith(trimmed + ".", StringComparison.OrdinalIgnoreCase) ||
                    name.StartsWith(trimmed + "[", StringComparison.OrdinalIgnoreCase))
                    return true;
            }
            return false;
        }
    }
}
