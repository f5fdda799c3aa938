/*
 * Checks a batch of structured-member tag items before they are used. Each member must carry root
 * and path metadata in its Comm entries. Its root must either appear among the batch's parent
 * items or, through the caller's callbacks, already exist with the member in its data type.
 * Validate stops at the first item that fails and returns a result describing it. FormatMessage on
 * that result turns the failure into user-facing text.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Kernel.Helpers.Drivers
{
    /// <summary>
    /// Holds the outcome of Validate. A fresh instance has Failure None, so IsValid is true. Its
    /// setters are internal, so only Fail fills in the failure fields.
    /// </summary>
    public sealed class TagIntegrationStructuredBatchPreflightResult
    {
        public TagIntegrationStructuredBatchFailure Failure { get; internal set; } =
            TagIntegrationStructuredBatchFailure.None;

        public string CanonicalName { get; internal set; }

        public string RootName { get; internal set; }

        public string MemberPath { get; internal set; }

        public string Address { get; internal set; }

        public string Detail { get; internal set; }

        public bool IsValid => Failure == TagIntegrationStructuredBatchFailure.None;

        /// <summary>
        /// Blank context gives the prefix "The". Otherwise context is trimmed, so " import " yields
        /// "The import structured member ...". Blank name, root or address values appear as
        /// "&lt;not specified&gt;".
        /// </summary>
        public string FormatMessage(string context)
        {
            string prefix = string.IsNullOrWhiteSpace(context) ? "The" : "The " + context.Trim();
            string name = string.IsNullOrWhiteSpace(CanonicalName) ? "<not specified>" : CanonicalName;
            string root = string.IsNullOrWhiteSpace(RootName) ? "<not specified>" : RootName;
            string address = string.IsNullOrWhiteSpace(Address) ? "<not specified>" : Address;

            switch (Failure)
            {
                case TagIntegrationStructuredBatchFailure.MissingMember:
                    return prefix + " structured member '" + name + "' does not exist in the current QUAMELIN " +
                        "SmartView data type for root '" + root + "' (PLC address '" + address + "').";

                case TagIntegrationStructuredBatchFailure.MissingRoot:
                    return prefix + " structured member '" + name + "' has no selected or existing root tag '" +
                        root + "' (PLC address '" + address + "').";

                case TagIntegrationStructuredBatchFailure.InvalidIdentity:
                    return prefix + " structured member '" + name + "' has an invalid identity. " + Detail;

                // Covers None and any other failure value, so a valid result formats to an empty
                // string.
                default:
                    return string.Empty;
            }
        }
    }

    public abstract class TagIntegrationStructuredBatchPreflight
    {
        /// <summary>
        /// All inputs may be null: null item lists count as empty, and null callbacks count as
        /// "does not exist". The method returns the first failure found, or a valid result if every
        /// structured member passes.
        /// </summary>
        public static TagIntegrationStructuredBatchPreflightResult Validate<T>(
            IEnumerable<T> items,
            IEnumerable<T> parentItems,
            Func<string, bool> existingRootExists = null,
            Func<string, string, bool> existingMemberExists = null,
            Func<T, string> addressSelector = null)
            where T : TagIntegrationItem
        {
            // Compares names case-insensitively and stores each trimmed parent name plus its
            // canonical form, so a root written in either form matches.
            HashSet<string> exactNames = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
            foreach (T parent in parentItems ?? Enumerable.Empty<T>())
            {
                string parentName = (parent as TagIntegrationItem)?.TagName?.Trim();
                if (string.IsNullOrEmpty(parentName))
                    continue;

                exactNames.Add(parentName);
                string canonical = TagIntegrationCollisionNormalizer.CanonicalizePersistedTagName(parentName);
                if (!string.IsNullOrEmpty(canonical))
                    exactNames.Add(canonical);
            }

            foreach (T item in items ?? Enumerable.Empty<T>())
            {
                // Null items and items that are not structured members are skipped without checks.
                if (item == null || !TagIntegrationItemIdentity.IsStructuredMember(item))
                    continue;

                string rootName = TagIntegrationItemIdentity.GetCommValue(item, "__StructuredRoot")?.Trim();
                string memberPath = TagIntegrationItemIdentity.GetCommValue(item, "__StructuredPath")?.Trim();
                // The selector's value takes priority. If the selector is missing or returns null,
                // the Comm "Address" entry is used.
                string address = addressSelector?.Invoke(item)
                    ?? TagIntegrationItemIdentity.GetCommValue(item, "Address");
                string canonicalName = item.TagName?.Trim();
                string path = null;

                // Because of short-circuiting, TryGetStructuredMemberName runs only when both root
                // and path exist. Otherwise canonicalName stays as the trimmed TagName. Any
                // non-blank path text becomes the failure detail.
                if (string.IsNullOrEmpty(rootName) || string.IsNullOrEmpty(memberPath) ||
                    !TagIntegrationItemIdentity.TryGetStructuredMemberName(item, out canonicalName, out path))
                {
                    return Fail(
                        TagIntegrationStructuredBatchFailure.InvalidIdentity,
                        canonicalName,
                        rootName,
                        memberPath,
                        address,
                        string.IsNullOrWhiteSpace(path) ? "Structured root/path metadata is incomplete." : path);
                }

                // A root found among this batch's parents is enough on its own; member existence
                // is checked only for roots outside the batch.
                bool rootExistsInThisBatch = exactNames.Contains(rootName) ||
                    exactNames.Contains(TagIntegrationCollisionNormalizer.CanonicalizePersistedTagName(rootName));
                if (!rootExistsInThisBatch)
                {
                    if (existingRootExists == null || !existingRootExists(rootName))
                        return Fail(TagIntegrationStructuredBatchFailure.MissingRoot, canonicalName, rootName, memberPath, address);

                    if (existingMemberExists == null || !existingMemberExists(rootName, canonicalName))
                        return Fail(TagIntegrationStructuredBatchFailure.MissingMember, canonicalName, rootName, memberPath, address);
                }
            }

            // Reached also when items is empty.
            return new TagIntegrationStructuredBatchPreflightResult();
        }

        /// <summary>
        /// Copies the given values into a result object; detail is used only by the InvalidIdentity
        /// message.
        /// </summary>
        private static TagIntegrationStructuredBatchPreflightResult Fail(
            TagIntegrationStructuredBatchFailure failure,
            string canonicalName,
            string rootName,
            string memberPath,
            string address,
            string detail = null)
        {
            return new TagIntegrationStructuredBatchPreflightResult
            {
                Failure = failure,
                CanonicalName = canonicalName,
                RootName = rootName,
                MemberPath = memberPath,
                Address = address,
                Detail = detail
            };
        }
    }
}
