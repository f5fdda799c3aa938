/*
 * Builds one SNMP trap descriptor string from five coded fields by turning the version, value-type
 * and trap-kind codes into keywords and joining all parts with the ¨ separator. A null array or
 * one of any other length gives an empty string, and codes that are not recognised fall back to
 * default keywords instead of failing.
 */
using OPCDAClientEditor;
using DatabaseEditor;
using System.Windows;
using Editors;
using OPCUAClientEditor;
using Kernel;
using Kernel.Helpers;

namespace DriverEditor
{
    public partial class DriverDocument : AbstractDocument, IDriverDocument
    {
        private string ComposeEventDescriptor(string[] values)
        {
            string value = string.Empty;
            if (values == null)
            {
                return value;
            }

            // For example, {"1","abc","3","2","x"} becomes "¨v2¨abc¨OID¨LINKDOWN¨x".
            if (values.Length == 5)
            {
                // The result begins with a separator, so it has five ¨ marks for five fields.
                value += "¨";
                string text = values[0];

                // Only "1" and "2" are matched, so any other text, null included, gives v1.
                if (text == "1")
                {
                    value += "v2";
                }
                else if (text == "2")
                {
                    value += "v3";
                }
                else
                {
                    value += "v1";
                }

                // The second field is copied as it is, and a null entry adds nothing because
                // string concatenation treats null as empty.
                value += "¨" + values[1] + "¨";

                text = values[2];
                if (text == "1")
                {
                    value += "OCTETSTRING";
                }
                else if (text == "2")
                {
                    value += "OCTETSTRINGHEX";
                }
                else if (text == "3")
                {
                    value += "OID";
                }
                else if (text == "4")
                {
                    value += "IPADDRESS";
                }
                else if (text == "5")
                {
                    value += "COUNTER32";
                }
                else if (text == "6")
                {
                    value += "GAUGE";
                }
                else if (text == "7")
                {
                    value += "TIMETICKS";
                }
                else if (text == "8")
                {
                    value += "OPAQUE";
                }
                else if (text == "9")
                {
                    value += "COUNTER64";
                }
                else if (text == "10")
                {
                    value += "UINT";
                }
                else
                {
                    // Codes outside "1" to "10", such as "0" or an empty string, map to INT.
                    value += "INT";
                }

                value += "¨";

                text = values[3];
                if (text == "1")
                {
                    value += "WARMSTART";
                }
                else if (text == "2")
                {
                    value += "LINKDOWN";
                }
                else if (text == "3")
                {
                    value += "LINKUP";
                }
                else if (text == "4")
                {
                    value += "AUTHFAIL";
                }
                else
                {
                    // Every trap code other than "1" to "4" maps to COLDSTART.
                    value += "COLDSTART";
                }

                value += "¨";
                // The last field is appended as it is, with no separator after it.
                value += values[4];
            }

            return value;
        }
    }
}
