/*
 * Records parent-array metadata, builds tag names and works out where an array element sits, for
 * the tag integration dialog. SetParentArrayTags writes dimension, size and lower-bound entries
 * into a string dictionary, and ClearParentArrayTags blanks the same nine keys on a DataRow.
 * SanitizeTagName turns a node's address or name into a tag name, and which characters it replaces
 * depends on NMEA2GNVLx and rly5TpCidk(). BuildArrayElementName uses ParseIndexList and
 * TryGetFlatIndex to turn a bracketed index into either a suffixed name or, for a numeric base, a
 * zero-padded computed address.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows;
using Kernel.Tag;

namespace DriverEditor.Dialogs
{
    public partial class TagIntegrationDlg : Window
    {
        private void SetParentArrayTags(Dictionary<string, string> values, string tagName, string tagType, int dimension, int size1, int size2, int size3, int lowerBound1 = 0, int lowerBound2 = 0, int lowerBound3 = 0)
        {
            // With a null dictionary, an empty name or a non-positive dimension, nothing is
            // written and any earlier entries stay as they were.
            if (values == null || dimension <= 0 || string.IsNullOrEmpty(tagName))
            {
                return;
            }

            values["__ParentArrayTagName"] = tagName;
            values["__ParentArrayTagType"] = tagType;
            values["__ParentArrayDimension"] = dimension.ToString();
            values["__ParentArraySize1"] = ComputeArraySize(size1, lowerBound1).ToString();
            // Keys for unused dimensions are set to empty strings rather than left out, so a
            // reused dictionary does not keep sizes from an earlier, deeper array.
            values["__ParentArraySize2"] = dimension > 1 ? ComputeArraySize(size2, lowerBound2).ToString() : string.Empty;
            values["__ParentArraySize3"] = dimension > 2 ? ComputeArraySize(size3, lowerBound3).ToString() : string.Empty;
            values["__ParentArrayLowerBound1"] = lowerBound1.ToString();
            values["__ParentArrayLowerBound2"] = dimension > 1 ? lowerBound2.ToString() : string.Empty;
            values["__ParentArrayLowerBound3"] = dimension > 2 ? lowerBound3.ToString() : string.Empty;
        }

        private void ClearParentArrayTags(DataRow row)
        {
            if (row == null)
            {
                return;
            }

            // These keys must match the nine written by SetParentArrayTags, or stale metadata
            // survives a clear.
            SetColumnValue(row, "__ParentArrayTagName", string.Empty);
            SetColumnValue(row, "__ParentArrayTagType", string.Empty);
            SetColumnValue(row, "__ParentArrayDimension", string.Empty);
            SetColumnValue(row, "__ParentArraySize1", string.Empty);
            SetColumnValue(row, "__ParentArraySize2", string.Empty);
            SetColumnValue(row, "__ParentArraySize3", string.Empty);
            SetColumnValue(row, "__ParentArrayLowerBound1", string.Empty);
            SetColumnValue(row, "__ParentArrayLowerBound2", string.Empty);
            SetColumnValue(row, "__ParentArrayLowerBound3", string.Empty);
        }

        /// <summary>
        /// Gives the total element count, e.g. dimension 2 with sizes 3 and 4 gives 12. A
        /// non-positive size in a used dimension, or a dimension outside 1 to 3, falls back to the
        /// fallback value raised to at least 1, so a fallback of 0 gives 1.
        /// </summary>
        private int ComputeArrayLength(int dimension, int size1, int size2, int size3, int fallback)
        {
            if (dimension == 1 && size1 > 0)
            {
                return size1;
            }

            if (dimension == 2 && size1 > 0 && size2 > 0)
            {
                return size1 * size2;
            }

            if (dimension == 3 && size1 > 0 && size2 > 0 && size3 > 0)
            {
                return size1 * size2 * size3;
            }

            return Math.Max(fallback, 1);
        }

        private void EnsureColumn(string columnName)
        {
            // Calling again with an existing column does nothing, and so does a missing table.
            if (string.IsNullOrEmpty(columnName) || tagTable == null || tagTable.Columns.Contains(columnName))
            {
                return;
            }

            tagTable.Columns.Add(columnName);

            // Only non-reserved columns get an import column, with the column name passed as both
            // the first and second argument.
            if (!IsReservedColumnName(columnName))
            {
                AddImportColumn(columnName, columnName, "");
            }
        }

        private string GetEndpointText(TagNode node)
        {
            // The address wins, and the name is used only when the address is null or empty.
            string text = string.IsNullOrEmpty(node.Address) ? node.Name : node.Address;
            return SanitizeTagName(text);
        }

        private string SanitizeTagName(string name)
        {
            name = StripTagPrefix(name);

            // For Siemens-TIA, "DB1.Arr[2]" becomes "DB1_Arr_2": dots, colons and '[' turn into
            // underscores, while ']' and double quotes are dropped.
            if (NMEA2GNVLx != null && NMEA2GNVLx.Contains("Siemens-TIA"))
            {
                return name.Replace(".", "_").Replace(":", "_").Replace("[", "_").Replace("]", "").Replace("\"", "");
            }

            if (!rly5TpCidk())
            {
                return name.Replace(".", "_").Replace(":", "_");
            }

            // Null becomes empty here, and '@' and spaces are replaced as well before
            // FixInvalidTagName replaces any remaining characters with '_'.
            name = (name != null ? name : string.Empty).Replace("@", "_").Replace(".", "_").Replace(":", "_").Replace("[", "_").Replace("]", "").Replace(" ", "_").Replace("\"", "");
            name = TagManager.FixInvalidTagName(name, '_');

            // A leading digit gets an underscore prefix, so "40001" becomes "_40001".
            if (!string.IsNullOrEmpty(name) && char.IsDigit(name[0]))
            {
                name = "_" + name;
            }

            return name;
        }

        private bool ShouldExpandArray(string dimension)
        {
            // One-dimensional or unparseable dimensions are never expanded. Otherwise wsg52pwagQ()
            // forces expansion, and failing that the checkbox decides, with a missing checkbox
            // counting as unchecked.
            if (ParseDimension(dimension) <= 1)
            {
                return false;
            }

            if (wsg52pwagQ())
            {
                return true;
            }

            return cbExpandFinalArrays != null ? cbExpandFinalArrays.IsChecked == true : false;
        }

        private int ParseDimension(string text)
        {
            // Unparseable, zero and negative text all map to 1, so "" and "abc" both give 1.
            return !int.TryParse(text, out int value) || value <= 1 ? 1 : value;
        }

        private string AppendIndex(string name, int index)
        {
            return JoinTagName(name, "[" + index.ToString() + "]");
        }

        private string JoinTagName(string name, string suffix)
        {
            if (string.IsNullOrEmpty(name))
            {
                return name;
            }

            // A null or empty name is returned as it is, and an empty suffix keeps the name with
            // any index it already has. Otherwise the suffix is added to StripArrayIndex(name).
            return string.IsNullOrEmpty(suffix) ? name : StripArrayIndex(name) + suffix;
        }

        private string BuildArrayElementName(string name, string indexText, string tagType, w48aBTROFBCo61tkanH arrayInfo)
        {
            if (!rly5TpCidk())
            {
                return JoinTagName(name, indexText);
            }

            if (arrayInfo == null)
            {
                return JoinTagName(name, indexText);
            }

            if (string.IsNullOrEmpty(name))
            {
                return JoinTagName(name, indexText);
            }

            if (string.IsNullOrEmpty(indexText))
            {
                return JoinTagName(name, indexText);
            }

            // A computed address is made only when rly5TpCidk() is true, arrayInfo exists, the
            // stripped name parses as an integer, the index text parses and the flat index is in
            // range. Every other case falls back to JoinTagName.
            string text = StripArrayIndex(name);
            if (!int.TryParse(text, out int @base))
            {
                return JoinTagName(name, indexText);
            }

            int[] indices = ParseIndexList(indexText);
            if (indices == null || indices.Length == 0)
            {
                return text;
            }

            if (!TryGetFlatIndex(indices, arrayInfo, out int flatIndex))
            {
                return JoinTagName(name, indexText);
            }

            int stride = ClassifyAddress(text, tagType);
            int address = @base + (flatIndex * stride);
            // The result is padded to the base's width: base "0100" with flat index 5 and stride 1
            // gives 105, formatted as "0105".
            return address.ToString(new string('0', Math.Max(text.Length, 1)));
        }

        private int[] ParseIndexList(string text)
        {
            if (string.IsNullOrEmpty(text))
            {
                return null;
            }

            if (!text.StartsWith("[", StringComparison.Ordinal) || !text.EndsWith("]", StringComparison.Ordinal))
            {
                return null;
            }

            // "[1, 2]" gives {1, 2}, while "[]" yields one empty part that fails to parse, so the
            // method returns null.
            string[] parts = text.Substring(1, text.Length - 2).Split(',');
            int[] indices = new int[parts.Length];
            for (int i = 0; i < parts.Length; i++)
            {
                if (!int.TryParse(parts[i].Trim(), out indices[i]))
                {
                    return null;
                }
            }

            return indices;
        }

        /// <summary>
        /// Flattens in row-major order, with the last index varying fastest. For example, with
        /// LowerBound1 1, LowerBound2 0, Size2 4 and indices [2,3], the steps are 1 then 1*4+3,
        /// giving 7. Indices beyond Dimension are ignored, and too few indices fail.
        /// </summary>
        private bool TryGetFlatIndex(int[] indices, w48aBTROFBCo61tkanH arrayInfo, out int flatIndex)
        {
            flatIndex = 0;
            if (indices == null || arrayInfo == null || arrayInfo.Dimension <= 0 || indices.Length < arrayInfo.Dimension)
            {
                return false;
            }

            int index1 = indices[0] - arrayInfo.LowerBound1;
            // Sizes below 1 count as 1, so an unset size still accepts only offset 0.
            if (index1 < 0 || index1 >= Math.Max(arrayInfo.Size1, 1))
            {
                return false;
            }

            flatIndex = index1;
            if (arrayInfo.Dimension > 1)
            {
                int index2 = indices[1] - arrayInfo.LowerBound2;
                if (index2 < 0 || index2 >= Math.Max(arrayInfo.Size2, 1))
                {
                    return false;
                }

                flatIndex = (flatIndex * Math.Max(arrayInfo.Size2, 1)) + index2;
            }

            if (arrayInfo.Dimension > 2)
            {
                int index3 = indices[2] - arrayInfo.LowerBound3;
                if (index3 < 0 || index3 >= Math.Max(arrayInfo.Size3, 1))
                {
                    return false;
                }

                flatIndex = (flatIndex * Math.Max(arrayInfo.Size3, 1)) + index3;
            }

            return true;
        }
    }
}
