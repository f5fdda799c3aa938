/*
 * Turns a property value into a sequence of objects, and walks the tag tree items to yield parent
 * field mappings whose built structure and resolved root type both have members. Before a mapping
 * is yielded, its parent tag, data type name and definition are rewritten. Both methods are lazy
 * iterators, so nothing runs until the result is enumerated.
 */
namespace DriverEditor.Dialogs
{
    using System.Collections;
    using System.Collections.Generic;
    using System.Windows;

    public partial class TagIntegrationDlg : Window
    {
        private IEnumerable<object> EnumeratePropertyValues(object item, string propertyName)
        {
            // A null value or one that is not enumerable yields an empty sequence.
            var values = GetPropertyValue(item, propertyName) as IEnumerable;
            if (values == null)
            {
                yield break;
            }

            foreach (var value in values)
            {
                yield return value;
            }
        }

        /// <summary>
        /// Items with no parent or an empty original parent tag are always skipped; supressCheck
        /// only lifts the selection filter.
        /// </summary>
        private IEnumerable<FieldMapping> EnumerateSelectedTags(bool supressCheck = false)
        {
            foreach (TagTreeItem i in tagItems)
            {
                FieldMapping parentTag = i != null ? i.GetParent() : null;
                if (parentTag == null)
                {
                    continue;
                }

                if (string.IsNullOrEmpty(parentTag.GetOriginalParentTag()))
                {
                    continue;
                }

                if (!supressCheck && !i.IsSelected)
                {
                    continue;
                }

                var edt = BuildSelectedStruct(i.Definition, parentTag);
                var imTags = ResolveRootType(i.Definition, parentTag);
                // If either result is null or empty, the mapping is only logged, not yielded.
                if (edt != null && edt.Members.Count > 0 && imTags != null && imTags.Members.Count > 0)
                {
                    // This changes the parent mapping itself, as each item is reached during
                    // enumeration.
                    parentTag.SetParentTag(i.InstanceTagName);
                    parentTag.DataTypeName = imTags.Name;
                    parentTag.Definition = imTags;
                    LogTreeIntegration(
                        $"GetSelectedTreeDataTypeImports selected parentTag={parentTag.GetParentTag()} originalParentTag={parentTag.GetOriginalParentTag()} dataType={parentTag.DataTypeName}");
                    yield return parentTag;
                }
                else
                {
                    LogTreeIntegration(
                        $"GetSelectedTreeDataTypeImports not selected parentTag={parentTag.GetOriginalParentTag()} dataType={parentTag.DataTypeName}");
                }
            }
        }
    }
}
