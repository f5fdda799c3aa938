/*
 * Builds parent tag entries for the tag integration dialog from registered field mappings. Each
 * entry gets the mapping's instance parent tag name and array dimension metadata from its data
 * type definition. The parent name comes from the mapping's template tag or from a name cached on
 * the mapping. Failing those, it is found by matching an existing tag's name against the mapping's
 * member path, with the mapping's own parent name as the last fallback. Found names are cached on
 * the mapping. Other methods decide whether a tag belongs to a tree-structured import, and feed
 * each matching tag's member path into the mapping's definition.
 */
using Kernel.Helpers.Drivers;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace DriverEditor.Dialogs
{
    /// <summary>
    /// Interaction logic for TagIntegrationDlg.xaml
    /// </summary>
    public partial class TagIntegrationDlg : Window
    {
        #region Methods

        private void BuildSelectedTreeParentTags(bool clear)
        {
            // Names are compared case-insensitively, so several selected mappings that resolve to
            // the same parent produce only one parent entry.
            HashSet<string> addedInstanceParentTags = new HashSet<string>(StringComparer.OrdinalIgnoreCase);

            foreach (FieldMapping definitionInfo in EnumerateSelectedTags(clear))
            {
                string instanceParentTag = ResolveParentTagName(definitionInfo);

                // Mappings with no resolvable parent name, or whose name was already added in this
                // pass, are skipped.
                if (string.IsNullOrEmpty(instanceParentTag) || !addedInstanceParentTags.Add(instanceParentTag))
                {
                    continue;
                }

                LogTreeIntegration("BuildSelectedTreeParentTags add parentTag=" + instanceParentTag
                    + " originalParentTag=" + definitionInfo.GetParentTagName()
                    + " dataType=" + definitionInfo.DataTypeName);

                ParentTags.Add(new TagIntegrationItem()
                {
                    TagName = instanceParentTag,
                    TagType = definitionInfo.DataTypeName,
                    Comm = GetArrayMetadata(definitionInfo.Definition)
                });
            }
        }

        /// <summary>
        /// Returns an empty dictionary for a missing or non-array definition. Otherwise it stores
        /// the dimension count and one size per dimension, and dimensions beyond the count are
        /// stored as empty strings.
        /// </summary>
        private Dictionary<string, string> GetArrayMetadata(DataTypeDefinition definition)
        {
            Dictionary<string, string> comm = new Dictionary<string, string>();

            if (definition == null || definition.Dimension <= 0)
            {
                return comm;
            }

            comm["__ArrayDimension"] = definition.Dimension.ToString();
            comm["__ArraySize1"] = ComputeArraySize(definition.Size1, definition.LowerBound1).ToString();
            comm["__ArraySize2"] = definition.Dimension > 1 ? ComputeArraySize(definition.Size2, definition.LowerBound2).ToString() : string.Empty;
            comm["__ArraySize3"] = definition.Dimension > 2 ? ComputeArraySize(definition.Size3, definition.LowerBound3).ToString() : string.Empty;

            return comm;
        }

        /// <summary>
        /// Worked example: size 10 with lower bound 1 gives 11, size 10 with lower bound 0 or below
        /// gives 10, and a size of 0 or less always gives 0.
        /// </summary>
        private int ComputeArraySize(int size, int lowerBound)
        {
            if (size <= 0)
            {
                return 0;
            }

            if (lowerBound > 0)
            {
                return lowerBound + size;
            }

            return size;
        }

        /// <summary>
        /// Clears the parent names cached by ResolveParentTagName, so the next resolution searches
        /// Tags again instead of reusing a stale match.
        /// </summary>
        private void ResetNodeTagNames()
        {
            foreach (FieldMapping definitionInfo in registeredImports.Values)
            {
                if (definitionInfo != null)
                {
                    definitionInfo.SetResolvedTagName(null);
                }
            }
        }

        public bool IsTreeStructuredMemberTag(string tagName)
        {
            ImportMatcher matcher = new ImportMatcher();
            matcher.dialog = this;
            matcher.importPattern = tagName;

            // True as soon as any registered mapping matches the given name through the matcher.
            return registeredImports.Values.Any(matcher.MatchesImport);
        }

        public bool IsTreeStructuredMemberTag(TagIntegrationItem tag)
        {
            return !string.IsNullOrEmpty(GetTreeStructuredMemberTagName(tag));
        }

        private bool HasParentArrayTagName(TagIntegrationItem tag)
        {
            return !string.IsNullOrEmpty(GetCommValue(tag, "__ParentArrayTagName"));
        }

        /// <summary>
        /// Uses the first registered mapping for which the tag yields a child member path, and
        /// joins that mapping's resolved parent name with the path. Returns null when no mapping
        /// applies.
        /// </summary>
        public string GetTreeStructuredMemberTagName(TagIntegrationItem tag)
        {
            foreach (FieldMapping definitionInfo in registeredImports.Values)
            {
                string? memberPath = ResolveChildTagName(tag, definitionInfo);

                if (string.IsNullOrEmpty(memberPath))
                {
                    continue;
                }

                return CombineMemberPath(ResolveParentTagName(definitionInfo), memberPath);
            }

            return null;
        }

        private bool IsMemberPathOf(string path, string parentPath)
        {
            if (string.IsNullOrEmpty(parentPath))
            {
                return false;
            }

            if (string.IsNullOrEmpty(path))
            {
                return false;
            }

            // Requires a dot or bracket right after the parent, so "Motor" matches "Motor.Speed"
            // and "Motor[2]" but not "Motor2".
            return path.StartsWith(parentPath + ".", StringComparison.OrdinalIgnoreCase)
                || path.StartsWith(parentPath + "[", StringComparison.OrdinalIgnoreCase);
        }

        private string ResolveParentTagName(FieldMapping definitionInfo)
        {
            if (definitionInfo == null)
            {
                return null;
            }

            // Resolution order: the template tag's instance name, then the cached name, then a
            // search of Tags, then the mapping's declared parent name.
            if (definitionInfo.GetTemplateTag() != null)
            {
                return definitionInfo.GetTemplateTag().InstanceTagName;
            }

            if (!string.IsNullOrEmpty(definitionInfo.GetResolvedTagName()))
            {
                return definitionInfo.GetResolvedTagName();
            }

            foreach (TagIntegrationItem tag in Tags)
            {
                string parentTagName = GetMemberPath(tag, definitionInfo);

                if (string.IsNullOrEmpty(parentTagName))
                {
                    continue;
                }

                // The first tag that yields a parent name decides it, and the result is cached on
                // the mapping for later calls.
                definitionInfo.SetResolvedTagName(parentTagName);
                return parentTagName;
            }

            return definitionInfo.GetParentTagName();
        }

        private string GetMemberPath(TagIntegrationItem tag, FieldMapping definitionInfo)
        {
            if (tag == null || definitionInfo == null || string.IsNullOrEmpty(tag.TagName))
            {
                return null;
            }

            string memberPath = ResolveChildTagName(tag, definitionInfo);

            if (string.IsNullOrEmpty(memberPath))
            {
                return null;
            }

            string sanitizedPath = SanitizePath(memberPath);
            // Bracketed paths attach directly, and others need a dot separator. For example, tag
            // "Line1.Motor.Speed" with sanitized path "Motor.Speed" gives suffix ".Motor.Speed"
            // and parent "Line1".
            string suffix = sanitizedPath.StartsWith("[", StringComparison.Ordinal) ? sanitizedPath : "." + sanitizedPath;

            if (tag.TagName.EndsWith(suffix, StringComparison.OrdinalIgnoreCase))
            {
                string parentTagName = tag.TagName.Substring(0, tag.TagName.Length - suffix.Length);

                // If removing the suffix leaves nothing, the suffix match is ignored and the
                // declared-parent check below is tried.
                if (!string.IsNullOrEmpty(parentTagName))
                {
                    return parentTagName;
                }
            }

            // Falls back to the declared parent name when the tag name sits directly under it.
            if (IsMemberPathOf(tag.TagName, definitionInfo.GetParentTagName()))
            {
                return definitionInfo.GetParentTagName();
            }

            return null;
        }

        private void SynchronizeTagDefinitions()
        {
            foreach (FieldMapping a in registeredImports.Values)
            {
                // Only mappings with both a definition and a declared parent name can receive
                // member nodes.
                if (a == null || a.Definition == null || string.IsNullOrEmpty(a.GetParentTagName()))
                {
                    continue;
                }

                foreach (TagIntegrationItem tag in Tags)
                {
                    string? memberPath = ResolveChildTagName(tag, a);

                    if (string.IsNullOrEmpty(memberPath))
                    {
                        continue;
                    }

                    LogTreeIntegration("Synchronize definition parentTag=" + a.GetParentTagName()
                        + " tag=" + tag.TagName
                        + " memberPath=" + memberPath
                        + " type=" + tag.TagType
                        + " address=" + GetCommValue(tag, "Address"));

                    // Each tag with a member path under this mapping adds its node to the shared
                    // definition.
                    CollectTagNodes(a.Definition, memberPath, tag);
                }

                // Runs once per mapping, after every tag has been collected into its definition.
                NormalizeMembersFromLeaves(a.Definition);
                LogTreeIntegration("Synchronized definition parentTag=" + a.GetParentTagName() + " definition=" + StructTagToString(a.Definition));
            }
        }

        #endregion Methods
    }
}
