/*
 * Turns legacy item descriptors into text specs that begin with the "¨" separator, and moves
 * legacy connection fields into the property list. It also sets the defaults each new document
 * starts with. RebuildPropsDocument reads the ipAddress, modelIndex and siemensTypeConnection
 * fields. It turns each one that is set into a string-typed entry in propertyList and then clears
 * it, so it relies on the instance constructor having created that list first.
 */
using Editors;
using Kernel.Helpers;
using Kernel.Logic;
using Kernel.Tag;
using System;
using System.Collections.Generic;
using DriverEditor.Objects.Properties;

namespace DriverEditor
{
    public partial class DriverDocument : AbstractDocument, IDriverDocument, IDriverAsDeviceDocument
    {
        /// <summary>
        /// Input must have exactly five fields or the result is empty. prms[1] is a code mapped to
        /// a type name, and any unlisted code keeps BOOL. prms[3] is ignored. Example:
        /// {"A","3","X","Y","Z"} gives "¨A¨DINT¨X¨Z".
        /// </summary>
        private string BuildPlcTypeSpec(string[] prms)
        {
            string result = string.Empty;
            string type = "BOOL";
            if (prms == null || prms.Length != 5)
                return result;

            switch (prms[1])
            {
                case "1":
                    type = "SINT";
                    break;
                case "2":
                    type = "INT";
                    break;
                case "3":
                    type = "DINT";
                    break;
                case "4":
                    type = "REAL";
                    break;
                case "5":
                    type = "STRING";
                    break;
                case "6":
                    type = "LINT";
                    break;
                case "7":
                    type = "USINT";
                    break;
                case "8":
                    type = "UINT";
                    break;
                case "9":
                    type = "UDINT";
                    break;
                case "10":
                    type = "ULINT";
                    break;
                case "11":
                    type = "LREAL";
                    break;
                case "12":
                    type = "DWORD";
                    break;
            }
            result = "¨" + prms[0] + "¨" + type + "¨" + prms[2] + "¨" + prms[4];
            return result;
        }

        /// <summary>
        /// Input must have exactly three fields or the result is empty. A prms[2] that is already a
        /// listed type name is kept with prms[1]. Otherwise the type is inferred from the address
        /// prms[0], and the result pairs prms[0] with it, dropping prms[1].
        /// </summary>
        public string updateOldSiemensItems(string[] prms, string tagType)
        {
            string result = string.Empty;
            string type = "Byte";

            if (prms == null || prms.Length != 3)
                return result;

            switch (prms[2])
            {
                case "Bool":
                case "Byte":
                case "Date":
                case "DInt":
                case "DWord":
                case "Int":
                case "LReal":
                case "Real":
                case "SInt":
                case "UDInt":
                case "USInt":
                case "Word":
                    result = "¨" + prms[1] + "¨" + prms[2];
                    return result;
                default:
                    break;
            }

            // Strips the area prefix: one letter for M, T, Z, C, I, E, A and Q, or two letters for
            // SM and DB. For example, "MW10" becomes "W10" and "DBX0.1" becomes "X0.1".
            string addr = prms[0];
            if (addr.StartsWith("M") || addr.StartsWith("T") || addr.StartsWith("Z") || addr.StartsWith("C") || addr.StartsWith("I") || addr.StartsWith("E") || addr.StartsWith("A") || addr.StartsWith("Q"))
                addr = addr.Substring(1);
            else if (addr.StartsWith("SM") || addr.StartsWith("DB"))
                addr = addr.Substring(2);

            // Drops the leading S or U of these two-letter forms, so "SW4" becomes "W4" and then
            // resolves to Word.
            if (addr.StartsWith("SB") || addr.StartsWith("SW") || addr.StartsWith("SD") || addr.StartsWith("UB") || addr.StartsWith("UW") || addr.StartsWith("UD"))
                addr = addr.Substring(1);

            // Order matters here: DW is tested before plain D, so "DW8" is always DWord. If no
            // prefix matches, the type stays Byte.
            if (addr.ToUpper().StartsWith("X"))
                type = "Bool";
            else if (addr.ToUpper().StartsWith("B"))
                type = "Byte";
            else if (addr.ToUpper().StartsWith("W"))
                type = "Word";
            else if (addr.ToUpper().StartsWith("DW"))
                type = "DWord";
            else if (addr.ToUpper().StartsWith("D"))
            {
                // A D address gives Real when the tag type is String and DWord otherwise.
                if (tagType == EnumTagType.String.ToString())
                    type = "Real";
                else
                    type = "DWord";
            }
            else if (addr.ToUpper().StartsWith("F"))
                type = "Real";
            else if (addr.ToUpper().StartsWith("ST") || addr.ToUpper().StartsWith("SST"))
                type = "String";

            result = "¨" + prms[0] + "¨" + type;
            return result;
        }
        /// <summary>
        /// Each legacy field that is set becomes a property and is then reset, ipAddress and
        /// siemensTypeConnection to null and modelIndex to -1. Because of that reset, calling this
        /// again adds no duplicates.
        /// </summary>
        private void RebuildPropsDocument()
        {
            if (ipAddress != null)
            {
                DriverDocumentProperty ip = new DriverDocumentProperty();
                ip.Name = "IP";
                ip.Type = "string";
                ip.Value = ipAddress;
                propertyList.Add(ip);
                ipAddress = null;
            }

            if (modelIndex != -1)
            {
                DriverDocumentProperty model = new DriverDocumentProperty();
                model.Name = "Model";
                model.Type = "string";
                // Any index other than 1 to 4 falls to the default branch and gives S7_200.
                switch (modelIndex)
                {
                    case 0:
                    default:
                        model.Value = "S7_200";
                        break;
                    case 1:
                        model.Value = "S7_300";
                        break;
                    case 2:
                        model.Value = "S7_400";
                        break;
                    case 3:
                        model.Value = "S7_1200";
                        break;
                    case 4:
                        model.Value = "S7_1500";
                        break;
                }
                propertyList.Add(model);
                modelIndex = -1;
            }
            if (siemensTypeConnection != null)
            {
                DriverDocumentProperty typeConnection = new DriverDocumentProperty();
                typeConnection.Name = "TypeConnection";
                typeConnection.Type = "string";
                typeConnection.Value = siemensTypeConnection;
                propertyList.Add(typeConnection);
                siemensTypeConnection = null;
            }
        }

        public DriverDocument()
        {
            EnableSetting = "TRUE";
            ipAddress = "127.0.0.1";
            port = 502;
            IsRefreshTimeRead2 = true;
            RefreshTime2 = 1000;
            IsTagChanged2 = true;
            SnmpTrapPortReceiver2 = 161;
            SnmpTrapPortSender2 = 162;
            snmpReadComunity = "public";
            snmpWriteComunity = "public";
            bacnetDeviceId = "";
            mqttDeviceId = "";
            mqttUser = "";
            mqttPassword = "";
            timeout = 1000;
            subscribeItems = "TRUE";
            // RebuildPropsDocument appends to this list, so it must exist before that method runs.
            propertyList = new List<DriverDocumentProperty>();
            propsDocumentLogics = new Dictionary<int, ILogicalExpr>();
            WriteOnTagChangedInBlock2 = false;
        }
        /// <summary>
        /// logicalFactory is static, so it is created once and shared by every instance.
        /// </summary>
        static DriverDocument()
        {
            logicalFactory = new LogicalFactory();
        }
    }
}
