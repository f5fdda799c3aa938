/*
 * Converts legacy Siemens tag parameters into "¨"-separated address strings, turns a five-item
 * parameter set into a PLC type descriptor, and moves pending connection settings (IP, model,
 * connection type) into the document's property list. The constructor seeds default connection,
 * polling, SNMP and MQTT settings and creates the empty property and logic collections that
 * BuildPropertyList fills. BuildPropertyList consumes each pending field once and resets it, so a
 * later call adds nothing again. SaveAndNotify persists the document and then passes it to the
 * registered view callback.
 */
using Editors;
using System;
using System.Collections.Generic;
using DriverEditor.Objects.Properties;
using Kernel;
using Kernel.Helpers;
using Kernel.Logic;

namespace DriverEditor
{
    public partial class DriverDocument : AbstractDocument, IDriverDocument
    {
        #region #STATIC#

        static DriverDocument()
        {
            // Runs once per type, so every DriverDocument instance shares this one
            // compilerFactory.
            compilerFactory = new LogicalFactory();
        }

        #endregion

        #region Public Methods  

        /// <summary>
        /// updateOldSiemensItems
        /// </summary>
        public string updateOldSiemensItems(string[] prms, string tagType)
        {
            // Returned unchanged when prms is null or does not hold exactly three items.
            string address = string.Empty;


            string dataType = "Byte";

            if (prms != null)
            {
                if (prms.Length != 3)
                    return address;

                // When the third item already names a known data type, the address is built from
                // the second item and that type, and prefix parsing is skipped; for example
                // {"DB1.DBW2","Tag","Int"} yields "¨Tag¨Int".
                if (new List<string>() { "Bool", "Byte", "Date", "DInt", "DWord", "Int", "LReal", "Real", "SInt", "UDInt", "USInt", "Word" }.Contains(prms[2]))
                {
                    address = "¨" + prms[1] + "¨" + prms[2];
                    return address;
                }

                // Only this working copy is trimmed; the returned address still uses the untouched
                // prms[0].
                string tagAddress = prms[0];

                // Strips the memory-area letter (one character) or an SM or DB prefix (two
                // characters); these prefix tests are case-sensitive, and the first matching case
                // wins.
                switch (tagAddress)
                {
                    case var expression when (tagAddress.StartsWith("M")):
                    case var expression2 when (tagAddress.StartsWith("T")):
                    case var expression3 when (tagAddress.StartsWith("Z")):
                    case var expression4 when (tagAddress.StartsWith("C")):
                    case var expression5 when (tagAddress.StartsWith("I")):
                    case var expression6 when (tagAddress.StartsWith("E")):
                    case var expression7 when (tagAddress.StartsWith("A")):
                    case var expression8 when (tagAddress.StartsWith("Q")):
                        tagAddress = tagAddress.Substring(1);
                        break;
                    case var expression9 when (tagAddress.StartsWith("SM")):
                    case var expression10 when (tagAddress.StartsWith("DB")):
                        tagAddress = tagAddress.Substring(2);
                        break;
                }

                // A remaining two-letter prefix such as SB or UW loses its first letter, leaving
                // the size letter, so "SW4" becomes "W4".
                switch (tagAddress)
                {
                    case var expression11 when (tagAddress.StartsWith("SB")):
                    case var expression12 when (tagAddress.StartsWith("SW")):
                    case var expression13 when (tagAddress.StartsWith("SD")):
                    case var expression14 when (tagAddress.StartsWith("UB")):
                    case var expression15 when (tagAddress.StartsWith("UW")):
                    case var expression16 when (tagAddress.StartsWith("UD")):
                        tagAddress = tagAddress.Substring(1);
                        break;
                }

                // Picks the type from the size letter, ignoring case; if nothing matches, the Byte
                // default stays. DW is tested in its own case before plain D, so double words get
                // DWord. For example "MD8" is trimmed to "D8", which gives Real for an Output tag
                // and DWord otherwise.
                switch (tagAddress)
                {
                    case var expression17 when tagAddress.ToUpper().StartsWith("X"):
                        dataType = "Bool";
                        break;
                    case var expression18 when tagAddress.ToUpper().StartsWith("B"):
                        dataType = "Byte";
                        break;
                    case var expression19 when tagAddress.ToUpper().StartsWith("W"):
                        dataType = "Word";
                        break;
                    case var expression20 when tagAddress.ToUpper().StartsWith("DW"):
                        dataType = "DWord";
                        break;
                    case var expression21 when tagAddress.ToUpper().StartsWith("D"):
                        if (tagType == Kernel.Tag.EnumTagType.Output.ToString())
                        {
                            dataType = "Real";
                        }
                        else
                        {
                            dataType = "DWord";
                        }
                        break;
                    case var expression22 when tagAddress.ToUpper().StartsWith("F"):
                        dataType = "Real";
                        break;
                    case var expression23 when tagAddress.ToUpper().StartsWith("ST"):
                    case var expression24 when tagAddress.ToUpper().StartsWith("SST"):
                        dataType = "String";
                        break;
                }

                // Built from the original prms[0], so "MW10" with a third item that is not a type
                // name yields "¨MW10¨Word".
                address = "¨" + prms[0] + "¨" + dataType;
            }

            return address;
        }


        /// <summary>
        /// Builds "¨name¨TYPE¨a¨b" from items 0, 1, 2 and 4 of a five-item array; a null array or
        /// any other length gives an empty string.
        /// </summary>
        private string BuildPlcTypeName(string[] prms)
        {
            string result = string.Empty;

            string Type = "BOOL";
            if (prms != null)
            {
                if(prms.Length==5)
                {
                    string code = prms[1];
                    // Maps numeric codes "1" to "12" to type names, and any other code keeps BOOL.
                    // For example {"Tag1","4","a","b","c"} gives "¨Tag1¨REAL¨a¨c".
                    switch (code)
                    {
                        case var expression3 when (code == "1"):
                            Type = "SINT";
                            break;
                        case var expression4 when (code == "2"):
                            Type = "INT";
                            break;
                        case var expression5 when (code == "3"):
                            Type = "DINT";
                            break;
                        case var expression6 when (code == "4"):
                            Type = "REAL";
                            break;
                        case var expression7 when (code == "5"):
                            Type = "STRING";
                            break;
                        case var expression8 when (code == "6"):
                            Type = "LINT";
                            break;
                        case var expression9 when (code == "7"):
                            Type = "USINT";
                            break;
                        case var expression10 when (code == "8"):
                            Type = "UINT";
                            break;
                        case var expression11 when (code == "9"):
                            Type = "UDINT";
                            break;
                        case var expression1 when (code == "11"):
                            Type = "LREAL";
                            break;
                        case var expression13 when (code == "12"):
                            Type = "DWORD";
                            break;
                        case var expression12 when (code == "10"):
                            Type = "ULINT";
                            break;

                    }

                    result = "¨" + prms[0] + "¨" + Type + "¨" + prms[2] + "¨" + prms[4];
                }
                
            }


            return result;
        }

        /// <summary>
        /// Moves each pending setting into propsDocument as a string property, in the order IP,
        /// Model, TypeConnection. Each field is cleared afterwards, so a second call does not add
        /// duplicates.
        /// </summary>
        private void BuildPropertyList()
        {
            if (ipAddress != null)
            {
                DriverDocumentProperty p2 = new DriverDocumentProperty();
                p2.Name = ("IP");
                p2.Type = ("string");
                p2.Value = (ipAddress);
                propsDocument.Add(p2);
                ipAddress = null;
            }

            // -1 means no model is pending; the field is reset to it after use.
            if (modelIndex != -1)
            {
                DriverDocumentProperty p3 = new DriverDocumentProperty();
                p3.Name = ("Model");
                p3.Type = ("string");
                switch (modelIndex)
                {
                    // Any index outside 0 to 4 falls back to S7_200.
                    default:
                    case 0: // S7_200
                        p3.Value = ("S7_200");
                        break;
                    case 1: // S7_300
                        p3.Value = ("S7_300");
                        break;
                    case 2: // S7_400
                        p3.Value = ("S7_400");
                        break;
                    case 3: // S7_1200
                        p3.Value = ("S7_1200");
                        break;
                    case 4: // S7_1500
                        p3.Value = ("S7_1500");
                        break;
                }
                propsDocument.Add(p3);
                modelIndex = -1;
            }

            if (siemensTypeConnection != null)
            {
                DriverDocumentProperty p1 = new DriverDocumentProperty();
                p1.Name = "TypeConnection";
                p1.Type = ("string");
                p1.Value = (siemensTypeConnection);
                propsDocument.Add(p1);
                siemensTypeConnection = null;
            }
        }

        /// <summary>
        /// DriverDocument
        /// </summary>
        public DriverDocument()
        {
            enable = "TRUE";
            // Because ipAddress starts non-null, the first BuildPropertyList call adds an IP
            // property.
            ipAddress = "127.0.0.1";
            port = 502;
            isRefreshTimeRead = true;
            refreshTime = 1000;
            isTagChanged = true;
            snmpTrapPortReceiver = 161;
            snmpTrapPortSender = 162;
            snmpReadCommunity = "public";
            snmpWriteCommunity = "public";
            bacnetDeviceId = "";
            mqttDeviceId = "";
            mqttUser = "";
            mqttPassword = "";
            timeout = 1000;
            subscribeItems = "TRUE";
            // Empty list that BuildPropertyList appends to.
            propsDocument = new List<DriverDocumentProperty>();

            // Maps an int key to an ILogicalExpr; starts empty.
            propsDocumentLogics = new Dictionary<int, Kernel.Logic.ILogicalExpr>();
        }
        #endregion

        #region Events

        private void SaveAndNotify()
        {
            // In unit tests neither Save nor the view callback runs.
            if (ConfigSuite.ProjectSettings.ProjectSettingsHandler.IsUnitTest)
                return;
            Save();

            // Saving has already happened; only the view refresh is skipped when no delegate is
            // set.
            if (fillViewDelegate == null)
                return;
            fillViewDelegate(this);
        }
        #endregion
    }
}
