/*
 * Turns tag type names into one of five category strings and builds a tree of StructDefinition and
 * BrowseNode2 objects from a TagManager's tags. BuildTagTree starts BuildTagNode, which makes one
 * node per tag and asks FindTagManager whether that tag has its own manager to expand. When it
 * does, BuildTagNode calls itself for that manager, carrying a set of type names already on the
 * current path so that recursive types stop expanding.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using Kernel.Tag;

namespace OPCUAClientEditor.Dialogs;

public partial class OpcUaTagIntegrationDlg : Window, INotifyPropertyChanged
{
    /// <summary>
    /// Trims and lower-cases the name, then matches it against fixed lists, so " S7_LReal " becomes
    /// "s7_lreal" and gives "Float"; empty, whitespace and unlisted names all give "Integer".
    /// </summary>
    private string ResolveTypeName(string e)
    {
        if (string.IsNullOrWhiteSpace(e))
        {
            return "Integer";
        }
        string text = e.Trim().ToLowerInvariant();
        switch (text)
        {
            case "bool":
            case "boolean":
            case "s7_bool":
                return "Boolean";
            case "char":
            case "string":
            case "wstring":
            case "s7_string":
            case "s7_wstring":
                return "String";
            case "real":
            case "float":
            case "lreal":
            case "single":
            case "double":
            case "s7_real":
            case "s7_lreal":
                return "Float";
            case "date":
            case "datetime":
            case "s7_date":
            case "s7_date_and_time":
                return "DateTime";
            default:
                return "Integer";
        }
    }

    /// <summary>
    /// Starts the recursion with an empty, case-insensitive visited set.
    /// </summary>
    private StructDefinition BuildTagTree(string typeName, TagManager manager)
    {
        return BuildTagNode(typeName, manager, new HashSet<string>(StringComparer.OrdinalIgnoreCase));
    }

    private StructDefinition BuildTagNode(string typeName, TagManager manager, HashSet<string> visited)
    {
        // Null is returned only when no manager is given; a type that is already on the path still
        // yields a definition.
        if (manager == null)
        {
            return null;
        }
        StructDefinition definition = new StructDefinition
        {
            Name = typeName,
            SourceDataTypeName = typeName
        };
        // Falls back to the manager's name when the type name is empty; if both are empty, this
        // level is not cycle-tracked.
        string key = string.IsNullOrEmpty(typeName) ? manager.Name : typeName;
        if (!string.IsNullOrEmpty(key))
        {
            // A type already on the path returns a childless definition, so A containing B
            // containing A ends with a leaf for the inner A.
            if (visited.Contains(key))
            {
                return definition;
            }
            visited.Add(key);
        }
        // Names are compared case-insensitively, matching the visited set.
        HashSet<string> names = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
        foreach (object item in manager.Tags)
        {
            AbstractTypeString tag = item as AbstractTypeString;
            if (tag != null && !string.IsNullOrEmpty(tag.AtomicName))
            {
                names.Add(tag.AtomicName);
            }
        }
        foreach (object item in manager.Tags)
        {
            AbstractTypeString tag = item as AbstractTypeString;
            if (tag != null && !IsNormalizedNameInSet(tag.AtomicName, names))
            {
                BrowseNode2 node = new BrowseNode2
                {
                    Name = tag.AtomicName,
                    Type = tag.StringType,
                    OpcUaType = tag.StringType
                };
                WriteTagLayout(node, tag);
                TagManager childManager = FindTagManager(tag, manager);
                if (childManager != null)
                {
                    // Each child gets its own copy of the set, so it holds only the ancestor chain
                    // and sibling branches of the same type are each expanded.
                    HashSet<string> childVisited = new HashSet<string>(visited, StringComparer.OrdinalIgnoreCase);
                    node.SetOwner(BuildTagNode(tag.StringType, childManager, childVisited));
                }
                definition.GetTags().Add(node);
            }
        }
        // The display name is set only after every child has been added.
        definition.SetDisplayName(BuildChildSignature(definition));
        return definition;
    }

    /// <summary>
    /// Checks are made in order: the tag as a manager itself, then a missing or known type name
    /// giving null, then a vector's first element manager or its sample, and last a lookup by type
    /// name.
    /// </summary>
    private TagManager FindTagManager(AbstractTypeString tag, TagManager owner)
    {
        if (tag == null)
        {
            return null;
        }
        TagManager direct = tag as TagManager;
        if (direct != null)
        {
            return direct;
        }
        string typeName = tag.StringType;
        if (string.IsNullOrWhiteSpace(typeName))
        {
            return null;
        }
        if (IsKnownDataTypeName(typeName))
        {
            return null;
        }
        AbstractVector vector = tag as AbstractVector;
        if (vector != null)
        {
            List<AbstractTypeString> elements = vector.GetTags();
            TagManager element = elements != null ? elements.OfType<TagManager>().FirstOrDefault() : null;
            if (element != null)
            {
                return element;
            }
            TagManager sample = vector.getSample() as TagManager;
            if (sample != null)
            {
                return sample;
            }
        }
        TagManager found = TagManager.GetManager(typeName, true);
        if (found == null)
        {
            return null;
        }
        // A lookup that returns the owner, matched by reference or by case-insensitive name, gives
        // null, so a tag is never expanded into its own container.
        if (found == owner)
        {
            return null;
        }
        if (string.Equals(found.Name, owner?.Name, StringComparison.OrdinalIgnoreCase))
        {
            return null;
        }
        return found;
    }
}
