/*
 * Maps imported tags onto a structured data type definition, builds tag names for tree nodes, and
 * writes optional diagnostic logs for the tag integration dialog. ResolveChildTagName turns a tag
 * into a member path by stripping a base or parent tag prefix, or an address prefix as a last
 * resort. CollectTagNodes then adds a leaf and a root member to a definition when no matching one
 * exists yet. Both read per-tag settings through GetCommValue, a case-insensitive key lookup over
 * item.Comm. The log writers append timestamped lines to files in the temp folder only when
 * DiagnosticsEnabled is set.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows;
using Kernel.Helpers.Drivers;

namespace DriverEditor.Dialogs
{
    public partial class TagIntegrationDlg : Window
    {
        private string ResolveChildTagName(TagIntegrationItem item, FieldMapping mapping)
        {
            if (item == null || mapping == null)
                return null;
            if (string.IsNullOrEmpty(mapping.GetBaseTagName()))
                return null;

            // Example: with base "Motor", tag "Motor.Speed" yields "Speed" because the dot is
            // dropped, while the next check turns "Motor[2].Speed" into "[2].Speed" so the index
            // bracket is kept.
            if (item.TagName.StartsWith(mapping.GetBaseTagName() + ".", StringComparison.OrdinalIgnoreCase))
                return item.TagName.Substring(mapping.GetBaseTagName().Length + 1);
            if (item.TagName.StartsWith(mapping.GetBaseTagName() + "[", StringComparison.OrdinalIgnoreCase))
                return item.TagName.Substring(mapping.GetBaseTagName().Length);

            // The parent name is tried only when it differs from the base name, so the same
            // prefixes are not tested twice.
            var parentName = ResolveParentTagName(mapping);
            if (!string.IsNullOrEmpty(parentName) && !string.Equals(parentName, mapping.GetBaseTagName(), StringComparison.OrdinalIgnoreCase))
            {
                if (item.TagName.StartsWith(parentName + ".", StringComparison.OrdinalIgnoreCase))
                    return item.TagName.Substring(parentName.Length + 1);
                if (item.TagName.StartsWith(parentName + "[", StringComparison.OrdinalIgnoreCase))
                    return item.TagName.Substring(parentName.Length);
            }

            // As a last fallback, the tag's Address comm value is matched against the definition's
            // address with the same dot and bracket rules. The result is null when either value is
            // missing or neither prefix matches.
            var address = GetCommValue(item, "Address");
            var definition = mapping.Definition;
            var prefix = definition != null ? definition.Address : null;
            if (string.IsNullOrEmpty(address) || string.IsNullOrEmpty(prefix))
                return null;
            if (address.StartsWith(prefix + ".", StringComparison.OrdinalIgnoreCase))
                return address.Substring(prefix.Length + 1);
            if (address.StartsWith(prefix + "[", StringComparison.OrdinalIgnoreCase))
                return address.Substring(prefix.Length);
            return null;
        }

        private void CollectTagNodes(DataTypeDefinition definition, string memberPath, TagIntegrationItem item)
        {
            // The filter carries the expected path and root member name that the Any predicates
            // below compare against.
            var filter = new LeafMemberFilter();
            filter.dialog = this;
            if (definition == null || item == null || string.IsNullOrEmpty(memberPath))
                return;

            filter.expectedPath = SanitizePath(memberPath);
            filter.expectedMemberName = GetRootMemberName(filter.expectedPath);
            // An empty root name stops here, so no member with an empty name is ever added.
            if (string.IsNullOrEmpty(filter.expectedMemberName))
                return;

            var type = ResolveTagType(item.TagType);
            var address = GetCommValue(item, "Address");
            // The PLC type falls back from "TagType" to "Tag Type" and then to the resolved tag
            // type, so it is empty only if all three are.
            var plcType = GetCommValue(item, "TagType");
            if (string.IsNullOrEmpty(plcType))
                plcType = GetCommValue(item, "Tag Type");
            if (string.IsNullOrEmpty(plcType))
                plcType = type;

            // A leaf is added only when no existing leaf matches, so repeated calls for one path
            // add no duplicates. PlcType and TagType both receive the same value.
            if (!definition.Leaves.Any(filter.MatchesLeafPath))
            {
                definition.Leaves.Add(new LeafDefinition
                {
                    MemberPath = filter.expectedPath,
                    Address = address,
                    Type = type,
                    PlcType = plcType,
                    TagType = plcType,
                    Quantity = GetCommValue(item, "Quantity")
                });
            }

            // The member is checked separately, so several leaves under one root member share a
            // single member entry.
            if (!definition.Members.Any(filter.MatchesMemberName))
            {
                definition.Members.Add(new DefinitionHolder
                {
                    Name = filter.expectedMemberName,
                    Type = type,
                    PlcType = plcType
                });
            }
        }

        private string GetCommValue(TagIntegrationItem item, string key)
        {
            if (item == null || item.Comm == null)
                return null;
            if (string.IsNullOrEmpty(key))
                return null;
            // The first entry whose key matches ignoring case wins.
            foreach (var entry in item.Comm)
            {
                if (string.Equals(entry.Key, key, StringComparison.OrdinalIgnoreCase))
                    return entry.Value;
            }
            return null;
        }

        private string BuildTagName(TagNode node, string path)
        {
            string tagName = null;
            // The name comes from the TagName attribute, then the node's Address, then its Name; a
            // null node gives null.
            var attributes = node != null ? node.GetAttributes() : null;
            if (attributes != null)
                attributes.TryGetValue("TagName", out tagName);

            if (string.IsNullOrEmpty(tagName))
            {
                var address = node != null ? node.Address : null;
                if (!string.IsNullOrEmpty(address))
                    tagName = node.Address;
                else
                    tagName = node != null ? node.Name : null;
            }

            // When the path ends in an array index, any index already in the tag name is replaced
            // by it. With KeepsRawArrayIndex the suffix is appended after sanitizing, so
            // SanitizeTagName never alters it.
            var suffix = GetArrayIndexSuffix(path);
            if (!string.IsNullOrEmpty(suffix))
            {
                if (KeepsRawArrayIndex())
                    return SanitizeTagName(StripArrayIndex(tagName)) + suffix;
                tagName = StripArrayIndex(tagName) + suffix;
            }
            return SanitizeTagName(tagName);
        }

        private string DescribeProperties(object target)
        {
            var formatter = new PropertyFormatter();
            formatter.target = target;
            // An empty string is returned unless IsAllenBradley is true and a target was given.
            if (!IsAllenBradley())
                return string.Empty;
            if (formatter.target == null)
                return string.Empty;

            string result;
            try
            {
                // Public instance properties of the target's runtime type are each formatted and
                // joined with commas; any exception from reflection or formatting yields an empty
                // string.
                result = string.Join(",", formatter.target.GetType()
                    .GetProperties(BindingFlags.Instance | BindingFlags.Public)
                    .Select(formatter.FormatProperty));
            }
            catch
            {
                result = string.Empty;
            }
            return result;
        }

        private void WriteArrayExpandLog(string message)
        {
            // Both DiagnosticsEnabled and IsAllenBradley must hold before anything is written.
            if (!DiagnosticsEnabled)
                return;
            if (!IsAllenBradley())
                return;
            try
            {
                var logPath = Path.Combine(Path.GetTempPath(), "ADSV-7531-ab-array-expand.log");
                // Write errors are swallowed so that logging can never interrupt the dialog;
                // timestamps are local time with milliseconds.
                File.AppendAllText(logPath, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff") + " DriverEditor.Dialog [ADSV-7531] " + message + Environment.NewLine);
            }
            catch
            {
            }
        }

        private void LogTreeIntegration(string message)
        {
            WriteTreeIntegrationLog(message);
        }

        private void WriteTreeIntegrationLog(string message)
        {
            // Unlike the array expansion log, this one has no driver check and depends only on
            // DiagnosticsEnabled.
            if (!DiagnosticsEnabled)
                return;
            var line = "[ADSV-7531] " + message;
            try
            {
                File.AppendAllText(Path.Combine(Path.GetTempPath(), "ADSV-7531-tree-tag-integration.log"), DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff") + " DriverEditor.Dialog " + line + Environment.NewLine);
            }
            catch
            {
            }
        }
    }
}
