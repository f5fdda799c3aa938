/*
 * Turns pending legacy settings into named document properties, and rewrites a tag's old
 * communication string into the current driver's layout. BuildProperties reads fields that hold
 * either a value or a sentinel (null or -1), adds one property for each set field and resets it.
 * UpdateOldCommunication takes the third tab-separated field of the tag's Comm text, splits it on
 * '¨' and passes the parts to a builder chosen by DriverType. The Modbus and Mqtt builders shown
 * return a string that starts with '¨' and joins its fields with '¨'.
 */
using System;
using DriverEditor.Objects.Properties;
using Editors;
using Kernel.Tag;
using Kernel.Helpers;
using Memento;

namespace DriverEditor
{
    public partial class DriverDocument : AbstractDocument, IDriverDocument
    {
        /// <summary>
        /// Each field is used once. After its property is added, the field goes back to its
        /// sentinel, so calling this again adds no duplicates unless the field is set again.
        /// </summary>
        private void BuildProperties()
        {
            if (ipAddress != null)
            {
                DriverDocumentProperty Ip = new DriverDocumentProperty
                {
                    Name = "Ip",
                    Type = "string",
                    Value = ipAddress
                };
                propsDocument.Add(Ip);

                ipAddress = null;
            }

            // -1 means "not set". Any other value, including 0, becomes a property holding its
            // decimal text.
            if (timeout != -1)
            {
                DriverDocumentProperty TimeoutProp = new DriverDocumentProperty
                {
                    Name = "Timeout",
                    Type = "int",
                    Value = timeout.ToString()
                };

                propsDocument.Add(TimeoutProp);

                timeout = -1;
            }

            if (abType != -1)
            {
                abType = -1;
            }

            if (modelIndex != -1)
            {
                DriverDocumentProperty Model = new DriverDocumentProperty
                {
                    Name = "Model",
                    Type = "int",
                    Value = modelIndex.ToString()
                };

                propsDocument.Add(Model);

                modelIndex = -1;
            }

            if (abLegacyDriverIndex != -1)
            {
                DriverDocumentProperty ABLegacyDriver = new DriverDocumentProperty
                {
                    Name = "LegacyDriver",
                    Type = "int",
                    Value = abLegacyDriverIndex.ToString()
                };

                propsDocument.Add(ABLegacyDriver);

                abLegacyDriverIndex = -1;
            }
        }

        /// <summary>
        /// Returns null when NeedRecompileDll is false, when the tag has no Comm text, when that
        /// text has fewer than three tab-separated fields, or when DriverType matches no case.
        /// Otherwise it returns the builder's result, which can be an empty string.
        /// </summary>
        public string UpdateOldCommunication(ITypeString tag)
        {
            if (!NeedRecompileDll)
                return null;

            string Comm;
            // Only ITag and DynamicVector provide Comm here. Any other ITypeString yields null,
            // and the method returns early.
            if (tag is ITag itag)
                Comm = itag.Comm.ValueString;
            else if (tag is DynamicVector vector)
                Comm = vector.Comm;
            else
                Comm = null;

            if (string.IsNullOrEmpty(Comm))
                return null;

            string[] commOld;
            commOld = Comm.Split('\t');
            // The old fields are in index 2, so at least three tab-separated parts are needed. For
            // example, "a\tb\tx¨y" gives the parts {"x","y"}.
            if (commOld.Length <= 2)
                return null;

            string[] values;
            values = commOld[2].Split('¨');
            string type;
            type = DriverType;
            switch (type)
            {
                // Both spellings of the driver type use the same conversion.
                case "AB":
                case "Allen-Bradley":
                    {
                        return BuildPlcTypeName(values);
                    }

                case "Mqtt":
                    {
                        return BuildMqttItem(values);
                    }

                case "Snmp":
                    {
                        return ComposeEventDescriptor(values);
                    }

                case "Bacnet":
                    {
                        return BuildObjectKey(values);
                    }

                case "Modbus":
                    {
                        return SetMODBUSDriverProperties(values);
                    }

                case "Siemens":
                    {
                        return updateOldSiemensItems(values, tag.StringType);
                    }
            }

            return null;
        }

        /// <summary>
        /// Needs exactly four parts and returns an empty string otherwise. The output order is
        /// register type, values[0], data type, values[3], so {"10","3","1","2"} gives
        /// "¨HoldingRegister¨10¨Word¨2".
        /// </summary>
        private string SetMODBUSDriverProperties(string[] values)
        {
            string Comm;
            Comm = string.Empty;
            if (values == null || values.Length != 4)
                return Comm;

            Comm += "¨";
            string RegisterType;
            switch (values[1])
            {
                case "0":
                    {
                        RegisterType = "CoilStatus";
                        break;
                    }

                case "1":
                    {
                        RegisterType = "InputStatus";
                        break;
                    }

                case "2":
                    {
                        RegisterType = "InputRegister";
                        break;
                    }

                case "3":
                    {
                        RegisterType = "HoldingRegister";
                        break;
                    }

                // Codes outside 0–3 are copied unchanged, so a register type that is already a
                // name passes through.
                default:
                    {
                        RegisterType = values[1];
                        break;
                    }
            }

            Comm += RegisterType + "¨";
            Comm += values[0] + "¨";
            string DataType;
            switch (values[2])
            {
                case "0":
                    {
                        DataType = "bit";
                        break;
                    }

                case "1":
                    {
                        DataType = "Word";
                        break;
                    }

                case "2":
                    {
                        DataType = "DWord";
                        break;
                    }

                case "3":
                    {
                        DataType = "String";
                        break;
                    }

                case "4":
                    {
                        DataType = "Float";
                        break;
                    }

                // Data-type codes outside 0–4 pass through unchanged in the same way.
                default:
                    {
                        DataType = values[2];
                        break;
                    }
            }

            Comm += DataType + "¨";
            Comm += values[3];

            return Comm;
        }

        /// <summary>
        /// Keeps three parts in order behind a leading '¨', so {"a","b","c"} gives "¨a¨b¨c". Null
        /// or any other count gives an empty string.
        /// </summary>
        private string BuildMqttItem(string[] values)
        {
            string Comm = string.Empty;
            if (values != null)
            {
                if (values.Length == 3)
                {
                    Comm = "¨" + values[0] + "¨" + values[1] + "¨" + values[2];
                }
            }

            return Comm;
        }
    }
}
