/*
 * Two private helpers that classify data type names for the dialog. One checks a name against a
 * fixed list of plain and S7-prefixed type names, ignoring case and surrounding whitespace. The
 * other reports whether StripArrayIndex changes a name into a nonempty result that the supplied
 * set contains.
 */
using System;
using System.Collections.Generic;

namespace OPCUAClientEditor.Dialogs
{
    public partial class OpcUaTagIntegrationDlg : System.Windows.Window, System.ComponentModel.INotifyPropertyChanged, System.Windows.Markup.IComponentConnector, System.Windows.Markup.IStyleConnector
    {
        /// <summary>
        /// Matching is done after trimming and lowercasing, so " INT32 " counts as known, while
        /// null, empty or whitespace-only input returns false.
        /// </summary>
        private bool IsKnownDataTypeName(string typeName)
        {
            if (string.IsNullOrWhiteSpace(typeName))
            {
                return false;
            }

            // ToLowerInvariant keeps matching independent of the current culture.
            switch (typeName.Trim().ToLowerInvariant())
            {
                case "bool":
                case "boolean":
                case "byte":
                case "sbyte":
                case "char":
                case "short":
                case "ushort":
                case "int":
                case "integer":
                case "uint":
                case "int16":
                case "uint16":
                case "int32":
                case "uint32":
                case "int64":
                case "uint64":
                case "long":
                case "ulong":
                case "float":
                case "single":
                case "double":
                case "real":
                case "lreal":
                case "string":
                case "wstring":
                case "date":
                case "datetime":
                // S7 names match only with their prefix, so "s7_dint" is known but a bare "dint"
                // or "word" is not.
                case "s7_bool":
                case "s7_byte":
                case "s7_char":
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
                case "s7_real":
                case "s7_lreal":
                case "s7_string":
                case "s7_wstring":
                case "s7_date":
                case "s7_date_and_time":
                    return true;
                default:
                    return false;
            }
        }

        /// <summary>
        /// Returns true only when StripArrayIndex changes Trim, its result is nonempty and typeExpr
        /// contains it, so a name the call leaves unchanged returns false even if it is in the set.
        /// </summary>
        private bool IsNormalizedNameInSet(string Trim, System.Collections.Generic.HashSet<string> typeExpr)
        {

            if (string.IsNullOrEmpty(Trim) || typeExpr == null)
            {
                return false;
            }

            string strippedName = StripArrayIndex(Trim);
            // The ordinal comparison treats any change, even one of case alone, as stripping, and
            // Contains uses the set's own comparer.
            return !string.Equals(strippedName, Trim, StringComparison.Ordinal) && !string.IsNullOrEmpty(strippedName) && typeExpr.Contains(strippedName);
        }
    }
}
