/*
 * Checks a data type name against a fixed list of S7-prefixed and plain type names, ignoring case
 * and surrounding whitespace.
 */
using System;
using System.ComponentModel;
using System.Windows;

namespace OPCUAClientEditor.Dialogs
{
	public partial class OpcUaTagIntegrationDlg : Window, INotifyPropertyChanged
	{
        private bool IsSupportedTypeName(string? typeName)
        {
            // Null or empty input is rejected here; a whitespace-only name gets past this check,
            // trims to nothing and then falls through to the default case.
            if (string.IsNullOrEmpty(typeName)) return false;
            // Invariant lowercasing lets " S7_Real " match the s7_real case, whatever the current
            // culture's casing rules are.
            string t = typeName.Trim().ToLowerInvariant();
            switch (t)
            {
                case "s7_string": case "s7_bool": case "s7_dint": case "s7_int": case "s7_sint": case "s7_real":
                case "s7_lint": case "s7_ulint": case "s7_lreal": case "s7_udint": case "s7_uint": case "s7_usint":
                case "s7_wstring": case "bool": case "double": case "float": case "guid": case "int": case "int16":
                case "int32": case "int64": case "sbyte": case "string": case "uint": case "uint16": case "uint32":
                case "uint64": case "wstring": case "char": case "date": case "datetime":
                case "s7_byte": case "boolean": case "byte": case "short": case "ushort": case "long": case "ulong":
                case "single": case "real": case "lreal":
                    return true;
                default:
                    // Any other name, such as "decimal", is reported as unsupported.
                    return false;
            }
        }
	}
}
