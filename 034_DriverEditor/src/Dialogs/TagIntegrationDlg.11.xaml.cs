/*
 * Rebuilds a data type's tree of member items from its definition's leaves, and refreshes the list
 * of user-defined types offered for it. RebuildMembers clears the tree, resolves each leaf's path
 * and passes it to AddMemberPath. AddMemberPath walks or creates one node per dotted segment, then
 * fills in the last node. Array sizes come from the definition member that FindMemberByPath
 * locates. RefreshDataTypes keeps only type names that pass IsSameDataType and whose formatted
 * members match the type's text, adds "<Create new>", and restores the earlier selection when it
 * is still offered.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using Kernel.Tag;

namespace DriverEditor.Dialogs
{
    public partial class TagIntegrationDlg : Window
    {
        private void RebuildMembers(DataTypeDefinition2 parent)
        {
            // Without a definition there are no leaves to read, so the existing members are left
            // as they are rather than cleared.
            if (parent?.GetDefinition() == null)
                return;

            // Each rebuild starts from an empty tree, and leaves with a null or empty path add
            // nothing.
            parent.Members.Clear();

            foreach (var member in parent.GetDefinition().Leaves)
            {
                if (member == null || string.IsNullOrEmpty(member.MemberPath))
                    continue;

                AddMemberPath(parent, ResolveMemberPath(parent.GetDefinition(), member.MemberPath), member);
            }
        }

        private string ResolveMemberPath(DataTypeDefinition definition, string path)
        {
            var s = SanitizePath(path);
            // Only definitions with Dimension above zero get a leading index stripped; for example
            // "[0].Speed" becomes "Speed".
            if (definition == null || definition.Dimension <= 0)
                return s;

            if (string.IsNullOrEmpty(s) || !s.StartsWith("[", StringComparison.Ordinal))
                return s;

            var pos = s.IndexOf('.');
            // The dot must have text after it, so "[0]" and "[0]." are returned unchanged.
            if (pos >= 0 && pos < s.Length - 1)
                return s.Substring(pos + 1);

            return s;
        }

        private void AddMemberPath(DataTypeDefinition2 parent, string path, LeafDefinition definition)
        {
            string name;
            MemberItem child = null;

            var childList = parent.Members;
            string[] list = path.Split('.');
            string compositePath = string.Empty;

            // Each pass extends compositePath, so "A.B.C" visits "A", "A.B" and then "A.B.C".
            // Nodes are matched ignoring case and created only when missing, so leaves that share
            // a prefix reuse the same parent nodes.
            for (var i = 0; i <= list.Length - 1; i++)
            {
                name = list[i];
                compositePath = string.IsNullOrEmpty(compositePath) ? name : $"{compositePath}.{name}";
                child = childList.FirstOrDefault(x => string.Equals(x.MemberPath, compositePath, StringComparison.OrdinalIgnoreCase));
                if (child == null)
                {
                    var member = new MemberItem();
                    member.SetOwner(parent);
                    member.MemberPath = compositePath;

                    child = member;
                    childList.Add(child);
                }

                childList = child.Children;
            }

            if (child == null)
                return;

            // Only the final node, the leaf itself, gets address and type; intermediate nodes keep
            // their defaults. An empty leaf type falls back to "String".
            child.Address = definition.Address;
            child.Type = string.IsNullOrEmpty(definition.Type) ? "String" : definition.Type;
            child.PlcType = definition.PlcType;
            child.DisplayPlcType = ResolveTypeName(null, child.PlcType);

            // Dimension and sizes come from the definition's member rather than from the leaf; if
            // no member matches, these fields are not set.
            var holder = FindMemberByPath(parent.GetDefinition(), path);
            if (holder == null)
                return;

            child.Dimension = holder.Dimension;
            child.Size1 = holder.Size1;
            child.Size2 = holder.Size2;
            child.Size3 = holder.Size3;
        }

        private DefinitionHolder FindMemberByPath(DataTypeDefinition parent, string path)
        {
            if (parent == null)
                return null;

            if (string.IsNullOrEmpty(path))
                return null;

            var rootName = GetRootMemberName(path);
            // The root name is matched with ==, which is case-sensitive, unlike the
            // case-insensitive matching in AddMemberPath.
            var holder = parent.Members.FirstOrDefault(x => x.Name == rootName);
            var pos = path.IndexOf('.');
            if (pos < 0)
                return holder;

            // If the root member has no nested definition, that member is returned even though
            // segments remain; for example "A.B" yields A.
            if (holder?.Definition == null)
                return holder;

            return FindMemberByPath(holder.Definition, path.Substring(pos + 1));
        }

        private void RefreshDataTypes(DataTypeDefinition2 a)
        {
            if (a == null)
                return;

            // The selection is read before the options are cleared so it can be restored if the
            // same name is offered again.
            var selectedDataType = a.SelectedDataType;
            var text = ConvertToText(a);
            var structs = InitTypeOptions(text, a);

            a.DataTypeOptions.Clear();

            foreach (var str in structs)
            {
                a.DataTypeOptions.Add(str);
            }

            a.DataTypeOptions.Add("<Create new>");

            if (!string.IsNullOrEmpty(selectedDataType) && a.DataTypeOptions.Contains(selectedDataType))
                a.SelectedDataType = selectedDataType;
            else
                a.SelectedDataType = structs.Count > 0 ? structs[0] : "<Create new>";

            foreach (var item in a.GetMemberItems())
            {
                item.RefreshDataType();
            }
        }

        private List<string> InitTypeOptions(string text, DataTypeDefinition2 a)
        {
            List<string> list = new List<string>();
            // An empty text yields no candidates, which leaves only "<Create new>" as an option.
            if (string.IsNullOrEmpty(text))
            {
                return list;
            }
            foreach (string text2 in TagManager.UDTList)
            {
                if (IsSameDataType(a, text2))
                {
                    var m = TagManager.GetManager(text2, true);
                    var o = BuildGroup(text2, m);
                    if (string.Equals(FormatMembers(o), text, StringComparison.OrdinalIgnoreCase))
                        list.Add(text2);
                }
            }

            list.Sort(StringComparer.OrdinalIgnoreCase);

            return list;
        }

        private bool IsSameDataType(DataTypeDefinition2 a, string stru)
        {
            // With no relation, every name passes this check, so the member-text comparison is the
            // only filter.
            if (a == null || !HasRelation(a.GetDefinition()))
                return true;

            // The name is taken from the first non-empty value among SourceDataTypeName, the
            // current data type, and the definition's source name or name.
            string t1 = ToSafeTagName(a.SourceDataTypeName);
            if (string.IsNullOrEmpty(t1))
                t1 = ToSafeTagName(a.GetCurrentDataType());
            if (string.IsNullOrEmpty(t1))
                t1 = ToSafeTagName(a.GetDefinition()?.SourceDataTypeName ?? a.GetDefinition()?.Name);

            string t2 = ToSafeTagName(stru);
            // If none of those sources yields a name, no type matches.
            if (string.IsNullOrEmpty(t1))
                return false;

            return string.Equals(t2, t1, StringComparison.OrdinalIgnoreCase);
        }

        private bool HasRelation(DataTypeDefinition a)
        {
            return ShouldIncludeRelation(a);
        }
    }
}
