/*
 * Helpers for the tag-integration dialog that turn browsed OPC UA data into tag settings. They
 * copy a vector type's dimension sizes onto a browse node, fold S7 and .NET type names into four
 * value categories, make names usable as tag names, and build names from a stripped base plus a
 * suffix.
 */
using Kernel.Tag;
using System.ComponentModel;
using System.Windows;

namespace OPCUAClientEditor.Dialogs
{
    public partial class OpcUaTagIntegrationDlg : Window, INotifyPropertyChanged
    {
        /// <summary>
        /// Tries one, two, then three dimensions and stops at the first cast that succeeds.
        /// Priority is set to the dimension count, and Size1, Size2 and Size3 go to cycle, scale
        /// and offset. For example, a 4x8 Vector2Dim gives priority 2, cycle 4 and scale 8. A type
        /// that is none of the three leaves the node unchanged.
        /// </summary>
        private void WriteTagLayout(BrowseNode2 node, AbstractTypeString type)
        {
            if (node == null || type == null)
            {
                return;
            }

            Vector1Dim vector1 = type as Vector1Dim;
            if (vector1 != null)
            {
                node.SetPriority(1);
                node.SetCycle(vector1.Size1.ValueInt);
                return;
            }

            Vector2Dim vector2 = type as Vector2Dim;
            if (vector2 != null)
            {
                node.SetPriority(2);
                node.SetCycle(vector2.Size1.ValueInt);
                node.SetScale(vector2.Size2.ValueInt);
                return;
            }

            Vector3Dim vector3 = type as Vector3Dim;
            if (vector3 != null)
            {
                node.SetPriority(3);
                node.SetCycle(vector3.Size1.ValueInt);
                node.SetScale(vector3.Size2.ValueInt);
                node.SetOffset(vector3.Size3.ValueInt);
            }
        }

        private string MapS7TypeName(string typeName)
        {
            // A null or blank name falls back to Integer without logging, unlike the default
            // branch.
            if (string.IsNullOrWhiteSpace(typeName))
            {
                return "Integer";
            }

            // Matching ignores case and surrounding spaces, so " S7_Real " maps to "Float".
            switch (typeName.Trim().ToLowerInvariant())
            {
                case "bool":
                case "boolean":
                case "s7_bool":
                    return "Boolean";

                case "date":
                case "datetime":
                case "s7_date":
                case "s7_date_and_time":
                    return "DateTime";

                case "string":
                case "wstring":
                case "char":
                case "s7_char":
                case "s7_string":
                case "s7_wstring":
                    return "String";

                case "float":
                case "single":
                case "double":
                case "real":
                case "lreal":
                case "s7_real":
                case "s7_lreal":
                    return "Float";

                case "byte":
                case "sbyte":
                case "short":
                case "ushort":
                case "int":
                case "uint":
                case "integer":
                case "long":
                case "ulong":
                case "int16":
                case "uint16":
                case "int32":
                case "uint32":
                case "int64":
                case "uint64":
                case "s7_byte":
                case "s7_word":
                case "s7_dword":
                case "s7_lword":
                case "s7_sint":
                case "s7_usint":
                case "s7_int":
                case "s7_uint":
                case "s7_dint":
                case "s7_udint":
                case "s7_lint":
                case "s7_ulint":
                    return "Integer";

                default:
                    // Any unrecognised name still maps to Integer, and the warning keeps the raw
                    // input so the fallback can be traced.
                    LogWarning("type map fallback Integer source=" + typeName);
                    return "Integer";
            }
        }

        private string SanitizeTagName(string name)
        {
            // A null name is treated as empty.
            string text = name ?? "";
            // Separator characters are replaced before FixInvalidTagName runs, so
            // "Line1.Motor:Speed" becomes "Line1_Motor_Speed" before any further fixing.
            return TagManager.FixInvalidTagName(text.Replace(".", "_")
                                                    .Replace(":", "_")
                                                    .Replace("\\", "_")
                                                    .Replace("/", "_"),
                                                '_');
        }

        private string ConcatWithSuffix(string e, string k)
        {
            // The suffix is appended directly, with no separator, to whatever StripArrayIndex
            // returns.
            return StripArrayIndex(e) + k;
        }
    }
}
