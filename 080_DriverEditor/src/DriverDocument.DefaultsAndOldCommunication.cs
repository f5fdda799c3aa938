/*
 * Converts legacy driver settings and old per-tag communication strings into the editor's current
 * formats. BuildDefaultProperties moves pending legacy field values into PropsDocument2 as named
 * properties. UpdateOldCommunication reads a tag's comm string, takes its third tab-separated
 * field, splits it on '¨' and sends the parts to a formatter chosen by DriverType. The Modbus,
 * MQTT and SNMP formatters each rebuild a '¨'-joined string that starts with a leading separator.
 */
using System;
using Kernel.Tag;
using DriverEditor.Objects.Properties;

namespace DriverEditor
{
    public partial class DriverDocument
    {
        /// <summary>
        /// Each legacy field counts as set when it is not null or -1; after it is copied it is
        /// reset, so a second call adds no duplicate property. abType is reset but produces no
        /// property.
        /// </summary>
        private void BuildDefaultProperties()
        {
            if (ipAddress != null)
            {
                DriverDocumentProperty property = new DriverDocumentProperty();
                property.Name = "Ip";
                property.Type = "string";
                property.Value = ipAddress;
                PropsDocument2.Add(property);
                ipAddress = null;
            }

            if (timeout != -1)
            {
                DriverDocumentProperty property = new DriverDocumentProperty();
                property.Name = "Timeout";
                property.Type = "int";
                // The value is stored as text, e.g. a timeout of 3000 becomes Value "3000" with
                // Type "int".
                property.Value = timeout.ToString();
                PropsDocument2.Add(property);
                timeout = -1;
            }

            if (abType != -1)
            {
                abType = -1;
            }

            if (modelIndex != -1)
            {
                DriverDocumentProperty property = new DriverDocumentProperty();
                property.Name = "Model";
                property.Type = "int";
                property.Value = modelIndex.ToString();
                PropsDocument2.Add(property);
                modelIndex = -1;
            }

            if (abLegacyDriverIndex != -1)
            {
                DriverDocumentProperty property = new DriverDocumentProperty();
                property.Name = "LegacyDriver";
                property.Type = "int";
                property.Value = abLegacyDriverIndex.ToString();
                PropsDocument2.Add(property);
                abLegacyDriverIndex = -1;
            }
        }

        /// <summary>
        /// Returns null when no recompile is pending, when the comm string is empty, when it has
        /// fewer than three tab fields, or when DriverType matches no case.
        /// </summary>
        public string UpdateOldCommunication(ITypeString tag)
        {
            if (!NeedRecompileDll)
            {
                return null;
            }

            // Only ITag and DynamicVector carry a comm string here; any other tag type gives null.
            ITag itag = tag as ITag;
            string comm;
            if (itag != null)
            {
                comm = itag.Comm.ValueString;
            }
            else
            {
                DynamicVector dynamicVector = tag as DynamicVector;
                if (dynamicVector != null)
                {
                    comm = dynamicVector.Comm;
                }
                else
                {
                    comm = null;
                }
            }

            if (string.IsNullOrEmpty(comm))
            {
                return null;
            }

            // For example, "a\tb\tc¨d" gives fields[2] = "c¨d", which splits into ["c", "d"].
            string[] fields = comm.Split('\t');
            if (fields.Length <= 2)
            {
                return null;
            }

            string[] itemFields = fields[2].Split('¨');

            switch (DriverType)
            {
                case "Modbus":
                    return FormatModbusItem(itemFields);
                // "Allen-Bradley" and "AB" share the same handler.
                case "Allen-Bradley":
                    return BuildTagDescriptor(itemFields);
                case "AB":
                    return BuildTagDescriptor(itemFields);
                case "Mqtt":
                    return FormatMqttItem(itemFields);
                case "Snmp":
                    return FormatSnmpItem(itemFields);
                case "Bacnet":
                    return ResolveObjectKey(itemFields);
                case "Siemens":
                    // Siemens is the only case that also receives the tag's string type.
                    return updateOldSiemensItems(itemFields, tag.StringType);
                default:
                    return null;
            }
        }

        /// <summary>
        /// Needs exactly four fields; any other count returns an empty string, not null. The output
        /// order is area, address, data type, then fields[3]. For example, ["100","3","1","x"]
        /// gives "¨HoldingRegister¨100¨Word¨x".
        /// </summary>
        string FormatModbusItem(string[] fields)
        {
            string ret = string.Empty;
            if (fields != null && fields.Length == 4)
            {
                ret += "¨";
                // Area codes 0 to 3 become names, and any other code is copied through unchanged.
                // The data type on the next lines works the same way.
                ret = ret + (fields[1] == "0" ? "CoilStatus" : fields[1] == "1" ? "InputStatus" : fields[1] == "2" ? "InputRegister" : fields[1] == "3" ? "HoldingRegister" : fields[1]) + "¨";
                ret = ret + fields[0] + "¨";
                ret = ret + (fields[2] == "0" ? "bit" : fields[2] == "1" ? "Word" : fields[2] == "2" ? "DWord" : fields[2] == "3" ? "String" : fields[2] == "4" ? "Float" : fields[2]) + "¨";
                ret += fields[3];
            }

            return ret;
        }

        /// <summary>
        /// Needs exactly three fields, which are rejoined in the same order behind a leading
        /// separator; any other count returns an empty string.
        /// </summary>
        string FormatMqttItem(string[] fields)
        {
            string ret = string.Empty;
            if (fields != null && fields.Length == 3)
            {
                ret = "¨" + fields[0] + "¨" + fields[1] + "¨" + fields[2];
            }

            return ret;
        }

        /// <summary>
        /// Needs exactly five fields, or returns an empty string. Unlike Modbus, an unknown code
        /// falls back to a default (v1, INT, COLDSTART) instead of passing through. For example,
        /// ["1","1.3.6","5","2","z"] gives "¨v2¨1.3.6¨COUNTER32¨LINKDOWN¨z".
        /// </summary>
        string FormatSnmpItem(string[] fields)
        {
            string ret = string.Empty;

            if (fields == null || fields.Length != 5)
            {
                return ret;
            }

            ret += "¨";

            switch (fields[0])
            {
                case "0": ret += "v1"; break;
                case "1": ret += "v2"; break;
                case "2": ret += "v3"; break;
                default:
                    ret += "v1"; break;
            }

            // fields[1] is copied as is between the version and the data type.
            ret += "¨" + fields[1] + "¨";

            switch (fields[2])
            {
                case "0": ret += "INT"; break;
                case "1": ret += "OCTETSTRING"; break;
                case "2": ret += "OCTETSTRINGHEX"; break;
                case "3": ret += "OID"; break;
                case "4": ret += "IPADDRESS"; break;
                case "5": ret += "COUNTER32"; break;
                case "6": ret += "GAUGE"; break;
                case "7": ret += "TIMETICKS"; break;
                case "8": ret += "OPAQUE"; break;
                case "9": ret += "COUNTER64"; break;
                case "10": ret += "UINT"; break;
                default:
                    ret += "INT"; break;
            }

            ret += "¨";

            switch (fields[3])
            {
                case "0": ret += "COLDSTART"; break;
                case "1": ret += "WARMSTART"; break;
                case "2": ret += "LINKDOWN"; break;
                case "3": ret += "LINKUP"; break;
                case "4": ret += "AUTHFAIL"; break;
                default:
                    ret += "COLDSTART"; break;
            }

            // The fifth field is appended as is, with no trailing separator.
            ret += "¨" + fields[4];
            return ret;
        }
    }
}
