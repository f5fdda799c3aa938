/*
 * Builds, cleans and classifies tag names for OPC UA import items, and reads and writes array and
 * structure metadata in each item's Comm dictionary. Names are joined with JoinMemberPath or
 * ConcatTagName, trailing numeric indexes are removed by StripArrayIndex, and ResolveTagName turns
 * the result into a valid tag name. SetArrayDimensionMeta writes keys starting with "__Array", and
 * GetCommValue reads them back without regard to key case. The count and tab helpers read the
 * shared Tags and StructImports collections, so they should run after those collections change.
 */
using Kernel;
using Kernel.DataConversion;
using Kernel.Helpers.Drivers;
using Kernel.Tag;
using LibUA.Core;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using Helpers;
using LibUA;
namespace OPCUAClientEditor.Dialogs;

public partial class OpcUaTagIntegrationDlg : Window, INotifyPropertyChanged
{
    /// <summary>
    /// Appends the suffix to the base name after removing any trailing numeric index, so "Motor[3]"
    /// and "_Speed" give "Motor_Speed"; if either part is empty, the base name is returned as is.
    /// </summary>
    private string ConcatTagName(string baseName, string suffix)
    {
        if (!string.IsNullOrEmpty(baseName) && !string.IsNullOrEmpty(suffix))
        {
            return StripArrayIndex(baseName) + suffix;
        }
        return baseName;
    }
    private string JoinNonEmpty(string first, string second)
    {
        if (!string.IsNullOrEmpty(first) && !string.IsNullOrEmpty(second))
        {
            return first + second;
        }
        return first;
    }
    /// <summary>
    /// Array indexes, which start with "[", are attached without a dot: "Pump" and "[2]" give
    /// "Pump[2]", while "Pump" and "Flow" give "Pump.Flow". An empty parent returns the member, or
    /// "" when the member is null.
    /// </summary>
    private string JoinMemberPath(string parentPath, string member)
    {
        if (string.IsNullOrEmpty(parentPath))
        {
            return member ?? "";
        }
        if (!string.IsNullOrEmpty(member))
        {
            if (member.StartsWith("[", StringComparison.Ordinal))
            {
                return parentPath + member;
            }
            return parentPath + "." + member;
        }
        return parentPath;
    }
    /// <summary>
    /// Removes only a final bracket group that holds digits. "Arr[12]" becomes "Arr", "Arr[x]"
    /// stays unchanged, and "Arr[]" becomes "Arr" because an empty index has no non-digit
    /// characters.
    /// </summary>
    private string StripArrayIndex(string name)
    {
        if (string.IsNullOrEmpty(name))
        {
            return name;
        }
        if (!name.EndsWith("]", StringComparison.Ordinal))
        {
            return name;
        }
        var bracketIndex = name.LastIndexOf('[');
        // A bracket at index 0 is left in place, so a bare "[5]" is never reduced to an empty
        // string.
        if (bracketIndex <= 0)
        {
            return name;
        }
        // For "Arr[12]", bracketIndex is 3 and the length is 7, so Substring(4, 2) returns "12".
        var s = name.Substring(bracketIndex + 1, name.Length - bracketIndex - 2);
        if (s.Any(c => !char.IsDigit(c)))
        {
            return name;
        }
        return name.Substring(0, bracketIndex);
    }
    private string GetFlattenedName(BrowseNode3 browseNode)
    {
        if (browseNode == null)
        {
            return "";
        }
        List<string> list = new List<string>();
        // The loop stops at the node that has no parent, so the root's name is left out. Root >
        // Line > Pump gives "Line_Pump", and a root node by itself gives "".
        for (var node = browseNode; node != null && node.GetParent() != null; node = node.GetParent())
        {
            list.Insert(0, node.Name);
        }
        return string.Join("_", list);
    }
    private string ResolveTagName(string name)
    {
        var text = SanitizeTagName2(name);
        if (!string.IsNullOrEmpty(text))
        {
            return text;
        }
        // This fallback is used when sanitizing produces an empty name, for example from null
        // input.
        return "OPCUA_DT";
    }
    private string SanitizeTagName2(string name)
    {
        string text;
        if (name == null)
        {
            text = "";
        }
        else
        {
            text = name;
        }
        // Dots, colons and opening brackets become underscores, and closing brackets are removed
        // before the final fix-up. For example, "A.B[2]" becomes "A_B_2".
        return TagManager.FixInvalidTagName(text.Replace(".", "_").Replace(":", "_").Replace("[", "_").Replace("]", ""), '_');
    }
    /// <summary>
    /// Only 1, 2 or 3 dimensions can qualify, and every size in use must be positive; any other
    /// dimension count returns false.
    /// </summary>
    private bool ShouldIncludeIndex(int dimensions, int size1, int size2, int size3)
    {
        if (dimensions == 1)
        {
            return size1 > 0;
        }
        if (dimensions == 2)
        {
            return size1 > 0 && size2 > 0;
        }
        if (dimensions == 3)
        {
            return size1 > 0 && size2 > 0 && size3 > 0;
        }
        return false;
    }
    /// <summary>
    /// Writes nothing when the dictionary is null or dimensions is 0 or less. Sizes are raised to
    /// at least 1, and unused dimensions get "". For example, 2 dimensions with sizes 0, 5, 9 store
    /// "1", "5", "".
    /// </summary>
    private void SetArrayDimensionMeta(Dictionary<string, string> comm, int dimensions, int size1, int size2, int size3)
    {
        if (comm != null && dimensions > 0)
        {
            comm["__ArrayDimension"] = dimensions.ToString();
            comm["__ArraySize1"] = Math.Max(size1, 1).ToString();
            comm["__ArraySize2"] = ((dimensions > 1) ? Math.Max(size2, 1).ToString() : "");
            comm["__ArraySize3"] = ((dimensions > 2) ? Math.Max(size3, 1).ToString() : "");
        }
    }
    private string GetCommValue(TagIntegrationOpcUaItem item, string key)
    {
        if (string.IsNullOrEmpty(key))
        {
            return null;
        }
        if (item == null)
        {
            return null;
        }
        Dictionary<string, string> comm = item.Comm;
        if (comm == null)
        {
            return null;
        }
        using Dictionary<string, string>.Enumerator enumerator = comm.GetEnumerator();
        while (enumerator.MoveNext())
        {
            var current = enumerator.Current;
            if (string.Equals(current.Key, key, StringComparison.OrdinalIgnoreCase))
            {
                return current.Value;
            }
        }
        return null;
    }
    private int GetCommInt(TagIntegrationOpcUaItem item, string key)
    {
        int result = 0;
        // A missing value or one that is not a number gives 0.
        if (int.TryParse(GetCommValue(item, key), out result))
        {
            return result;
        }
        return 0;
    }
    private bool IsStructuredMember(TagIntegrationOpcUaItem item)
    {
        return string.Equals(GetCommValue(item, "__StructuredMember"), "true", StringComparison.OrdinalIgnoreCase);
    }
    private bool IsArrayElement(TagIntegrationOpcUaItem item)
    {
        // An item counts as an array element if this flag is set, or if it names a parent array
        // tag.
        if (string.Equals(GetCommValue(item, "__ParentArrayElement"), "true", StringComparison.OrdinalIgnoreCase))
        {
            return true;
        }
        return !string.IsNullOrEmpty(GetParentArrayTagName(item));
    }
    private string GetParentArrayTagName(TagIntegrationOpcUaItem item)
    {
        return GetCommValue(item, "__ParentArrayTagName");
    }
    private void UpdateTagCountText()
    {
        if (tbNumberOfTags != null)
        {
            tbNumberOfTags.Text = Tags.Count + " tags, " + StructImports.Count + " structs";
        }
        UpdateTabHeaders(Tags.Count, StructImports.Count);
    }
    private void UpdateTabHeaders(int tagCount, int structCount)
    {
        SetTabHeader(tabSimpleTags, "Simple Tags", tagCount);
        SetTabHeader(tabStructTags, "UDTs/Structs", structCount);
    }
    private void SetTabHeader(TabItem tab, string title, int count)
    {
        if (tab != null)
        {
            // A positive count is shown in parentheses with a semi-bold, dark blue header, and
            // zero brings back the plain title.
            tab.Header = ((count > 0) ? (title + " (" + count + ")") : title);
            tab.FontWeight = ((count > 0) ? FontWeights.SemiBold : FontWeights.Normal);
            tab.Foreground = ((count > 0) ? Brushes.DarkBlue : SystemColors.ControlTextBrush);
        }
    }
    private void SelectImportTab(int previousTagCount, int previousStructCount)
    {
        int addedTags = Tags.Count - previousTagCount;
        int addedStructs = StructImports.Count - previousStructCount;
        // The tab changes only when one kind of item increased and the other did not. If both or
        // neither increased, the current tab stays selected.
        if (addedTags > 0 && addedStructs <= 0)
        {
            tabImportItems.SelectedIndex = 0;
        }
        else if (addedTags <= 0 && addedStructs > 0)
        {
            tabImportItems.SelectedIndex = 1;
        }
    }
    private void SetBrowserStatus(string status) { if (tbBrowserStatus != null) { tbBrowserStatus.Text = status ?? ""; } }
    private void TraceImportTree(string action, IEnumerable<BrowseNode3> selectedNodes, int tagCount, int structCount)
    {
        // Tracing runs only while IsStructLoaded is true. Each call replaces currentBrowseState,
        // whose operation id marks the log header, and a null selection is logged as an empty
        // list.
        if (IsStructLoaded)
        {
            currentBrowseState = new BrowseState(action, tagCount, structCount);
            WriteLog("===== OPC UA import tree trace " + currentBrowseState.GetOperationId() + " action=" + action + " =====", true);
            WriteLog("selectedNodes=" + string.Join(" | ", (selectedNodes ?? Enumerable.Empty<BrowseNode3>()).Select<BrowseNode3, string>(DescribeNode)), true);
        }
    }
}
