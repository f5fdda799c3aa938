/*
 * Turns tag managers into nested data-type definitions and renders those definitions as sorted,
 * pipe-joined member signatures. BuildGroup walks a manager's tags, adding one member per typed
 * tag, filling its array sizes and recursing into nested managers. FormatMembers and FormatMember
 * call each other, so nested definitions appear inside braces. BuildRelationKey adds source and
 * relation parts to a key only when ShouldIncludeRelation accepts the definition's name and
 * relation id.
 */
using Kernel.Helpers.Drivers;
using Kernel.Tag;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;

namespace DriverEditor.Dialogs;

public partial class TagIntegrationDlg
{
    public List<TagIntegrationItem> Tags = new();

    private DataTypeDefinition BuildGroup(string name, TagManager manager)
    {
        if (manager == null)
            return null;

        DataTypeDefinition definition = new DataTypeDefinition();
        definition.Name = name;

        // Items that are not AbstractTypeString are skipped, so only typed tags become members.
        foreach (object item in (IList<object>) manager.Tags)
        {
            AbstractTypeString tag = item as AbstractTypeString;
            if (tag == null)
                continue;

            DefinitionHolder member = new DefinitionHolder();
            member.Name = tag.AtomicName;
            member.Type = ResolveTagType(tag.StringType);
            member.PlcType = tag.StringType;

            FillDimensions(member, tag);

            // A nested manager becomes a sub-definition named after the tag's type string, and the
            // recursion follows it down.
            TagManager subManager = tag as TagManager;
            if (subManager != null)
                member.Definition = BuildGroup(tag.StringType, subManager);

            definition.Members.Add(member);
        }

        return definition;
    }

    private void FillDimensions(DefinitionHolder holder, AbstractTypeString tag)
    {
        if (holder == null || tag == null)
            return;

        // Only the first matching vector kind sets sizes, and a tag that is not a vector keeps the
        // holder's existing dimension values.
        if (tag is Vector1Dim vector1)
        {
            holder.Dimension = 1;
            holder.Size1 = vector1.Size1.ValueInt;
            return;
        }

        if (tag is Vector2Dim vector2)
        {
            holder.Dimension = 2;
            holder.Size1 = vector2.Size1.ValueInt;
            holder.Size2 = vector2.Size2.ValueInt;
            return;
        }

        if (tag is not Vector3Dim vector3)
            return;
        holder.Dimension = 3;
        holder.Size1 = vector3.Size1.ValueInt;
        holder.Size2 = vector3.Size2.ValueInt;
        holder.Size3 = vector3.Size3.ValueInt;
    }

    private string ConvertToText(DataTypeDefinition2 source)
    {
        DataTypeDefinition definition = ResolveRootType(source, null);
        return FormatMembers(definition);
    }

    private string FormatMembers(DataTypeDefinition definition)
    {
        if (definition == null)
            return string.Empty;

        // Members are normalized before filtering, so the signature reflects normalized names and
        // types.
        NormalizeMembersFromLeaves(definition);
        string separator = "|";
        IEnumerable<string> signatures = ((IEnumerable<DefinitionHolder>) definition.Members).Where<DefinitionHolder>(DelegateCache.Instance.HasNameAndType).Select<DefinitionHolder, string>(new Func<DefinitionHolder, string>(FormatMember));
        // The key delegate is built once and cached on DelegateCache for later calls.
        Func<string, string> keySelector = DelegateCache.PassThroughSignatureFunc;
        if (keySelector == null)
        {
            keySelector = new Func<string, string>(DelegateCache.Instance.PassThroughSignature);
            DelegateCache.PassThroughSignatureFunc = keySelector;
        }

        // Sorting ignores case, so "b:…" and "A:…" join as "A:…|b:…", which keeps the text the
        // same whatever order the members came in.
        return string.Join(separator, (IEnumerable<string>) signatures.OrderBy<string, string>(keySelector, (IComparer<string>) StringComparer.OrdinalIgnoreCase));
    }

    private string BuildRelationKey(DataTypeDefinition definition, string key)
    {
        if (ShouldIncludeRelation(definition))
        {
            string str1 = ToSafeTagName(definition.SourceDataTypeName ?? definition.Name);
            string str2 = ToSafeTagName(definition.RelationId);
            return key + "|source:" + str1 + "|relation:" + str2;
        }

        return key;
    }

    private bool ShouldIncludeRelation(DataTypeDefinition definition)
    {
        if (definition == null || !IsSiemensTia())
            return false;

        string str = definition.SourceDataTypeName ?? definition.Name;
        if (!IsTagTypeName(str))
            return false;

        // A missing or unparsable relation id still counts as included. Only a parsed id under the
        // extra platform check is narrowed by IsSupportedRelation.
        if (!TryParseHexId(definition.RelationId, out uint relationId))
            return true;
        if (!IsSiemensTiaTls())
            return true;
        return IsSupportedRelation(relationId);
    }

    private bool TryParseHexId(string text, out uint id)
    {
        id = 0U;
        if (string.IsNullOrWhiteSpace(text))
            return false;
        string s = text.Trim();
        // Text without the "0x" prefix is read as decimal, so "42" gives 42.
        if (!s.StartsWith("0x", StringComparison.OrdinalIgnoreCase))
            return uint.TryParse(s, out id);
        try
        {
            // A bad hex body such as "0xZZ" makes Convert throw, and the catch turns that into
            // false.
            id = Convert.ToUInt32(s.Substring(2), 16);
            return true;
        }
        catch
        {
            return false;
        }
    }

    private bool IsSupportedRelation(uint relationId)
    {
        // Only the upper 16 bits are checked: 0x02000001 gives 0x0200 (512) and passes, and 0x0203
        // (515) also passes.
        uint num = relationId >> 16 /*0x10*/ & (uint) ushort.MaxValue;
        if (num == 512U)
            return true;
        return num == 515U;
    }

    private bool IsTagTypeName(string name)
    {
        if (string.IsNullOrWhiteSpace(name))
            return false;
        string safeName = ToSafeTagName(name);
        if (string.IsNullOrWhiteSpace(safeName))
            return false;
        string str = safeName.ToUpperInvariant();
        // Traced example: "TCmd" becomes "TCMD", starts with T, does not end in a digit and starts
        // with TC. It has four letters, so it is accepted. "T1" fails the digit check.
        if (!str.StartsWith("T", StringComparison.Ordinal))
            return false;
        if (char.IsDigit(str[str.Length - 1]))
            return false;
        if (str.Contains("DIAG") || str.StartsWith("TC", StringComparison.Ordinal) || str.StartsWith("TD", StringComparison.Ordinal) || str.StartsWith("TR", StringComparison.Ordinal) || str.StartsWith("TS", StringComparison.Ordinal))
            return str.Count<char>(new Func<char, bool>(char.IsLetter)) >= 3;
        return false;
    }

    private string FormatMember(DefinitionHolder holder)
    {
        // A nested definition is rendered recursively and wrapped in braces after the sizes.
        string str = holder.Definition == null ? string.Empty : "{" + this.FormatMembers(holder.Definition) + "}";
        int size3 = holder.Size3;
        // Each signature has the form name:type:dimension:size1:size2:size3, with the braced part
        // added when there is one.
        return this.SanitizeTagName2(holder.Name) + ":" + this.ResolveTagType(holder.Type) + ":" + holder.Dimension.ToString() + ":" + holder.Size1.ToString() + ":" + holder.Size2.ToString() + ":" + size3.ToString() + str;
    }
}
