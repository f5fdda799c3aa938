/*
 * Moves pending connection settings from the document's fields into propertyList as name, type and
 * string-value entries. Each of the two builders checks a field against its unset marker (null for
 * strings, -1 for ints), appends a DriverDocumentProperty and then resets the field to that
 * marker. The reset means a field is turned into an entry only once, so calling a builder again
 * adds nothing until the field is set again. Both builders read and clear ipAddress, so only the
 * first builder called after it is set adds an Ip entry.
 */
using Editors;
using Kernel.Helpers;
using Kernel.Logic;
using DriverEditor;
using DriverEditor.Objects.Properties;

namespace DriverEditor
{
    public partial class DriverDocument : AbstractDocument, IDriverDocument, IDriverAsDeviceDocument
    {
        /// <summary>
        /// Appends SNMP entries in a fixed order: Ip, Port, PrivPassword, AuthPassword, trap
        /// receiver and sender ports, then the read and write communities. Entries appear in
        /// propertyList in that order. An empty string is not null, so an empty value still
        /// produces an entry.
        /// </summary>
        private void BuildSnmpProperties()
        {
            if (ipAddress != null)
            {
                DriverDocumentProperty prop = new DriverDocumentProperty();
                prop.Name = "Ip"; prop.Type = "string"; prop.Value = ipAddress;
                propertyList.Add(prop);
                ipAddress = null;
            }
            // -1 is the only value treated as unset. For example, port 8080 becomes Value "8080"
            // with Type "int", while 0 or another negative number would still be added.
            if (port != -1)
            {
                DriverDocumentProperty prop = new DriverDocumentProperty();
                prop.Name = "Port"; prop.Type = "int"; prop.Value = port.ToString();
                propertyList.Add(prop);
                port = -1;
            }
            if (privPassword != null)
            {
                DriverDocumentProperty prop = new DriverDocumentProperty();
                prop.Name = "PrivPassword"; prop.Type = "string"; prop.Value = privPassword;
                propertyList.Add(prop);
                privPassword = null;
            }
            if (authPassword != null)
            {
                DriverDocumentProperty prop = new DriverDocumentProperty();
                prop.Name = "AuthPassword"; prop.Type = "string"; prop.Value = authPassword;
                propertyList.Add(prop);
                authPassword = null;
            }
            // The trap ports use the same -1 marker, and their values are stored under the names
            // PortTrapReceiver and PortTrapSender.
            if (SnmpTrapPortReceiver2 != -1)
            {
                DriverDocumentProperty prop = new DriverDocumentProperty();
                prop.Name = "PortTrapReceiver"; prop.Type = "int"; prop.Value = SnmpTrapPortReceiver2.ToString();
                propertyList.Add(prop);
                SnmpTrapPortReceiver2 = -1;
            }
            if (SnmpTrapPortSender2 != -1)
            {
                DriverDocumentProperty prop = new DriverDocumentProperty();
                prop.Name = "PortTrapSender"; prop.Type = "int"; prop.Value = SnmpTrapPortSender2.ToString();
                propertyList.Add(prop);
                SnmpTrapPortSender2 = -1;
            }
            if (snmpReadComunity != null)
            {
                DriverDocumentProperty prop = new DriverDocumentProperty();
                prop.Name = "ReadCommunity"; prop.Type = "string"; prop.Value = snmpReadComunity;
                propertyList.Add(prop);
                snmpReadComunity = null;
            }
            if (snmpWriteComunity != null)
            {
                DriverDocumentProperty prop = new DriverDocumentProperty();
                prop.Name = "WriteCommunity"; prop.Type = "string"; prop.Value = snmpWriteComunity;
                propertyList.Add(prop);
                snmpWriteComunity = null;
            }
        }

        /// <summary>
        /// Builds the general driver entries with the same check, append and reset pattern, in the
        /// order Ip, Timeout, Model and LegacyDriver.
        /// </summary>
        private void BuildDriverProperties()
        {
            if (ipAddress != null)
            {
                DriverDocumentProperty prop = new DriverDocumentProperty();
                prop.Name = "Ip"; prop.Type = "string"; prop.Value = ipAddress;
                propertyList.Add(prop);
                ipAddress = null;
            }
            if (timeout != -1)
            {
                DriverDocumentProperty prop = new DriverDocumentProperty();
                prop.Name = "Timeout"; prop.Type = "int"; prop.Value = timeout.ToString();
                propertyList.Add(prop);
                timeout = -1;
            }
            // abType is only reset to -1 here and contributes no entry to propertyList.
            if (abType != -1)
            {
                abType = -1;
            }
            if (modelIndex != -1)
            {
                DriverDocumentProperty prop = new DriverDocumentProperty();
                prop.Name = "Model"; prop.Type = "int"; prop.Value = modelIndex.ToString();
                propertyList.Add(prop);
                modelIndex = -1;
            }
            // A legacy driver index of 3, for example, is stored as "3" under LegacyDriver, and
            // the field then returns to -1.
            if (abLegacyDriverIndex != -1)
            {
                DriverDocumentProperty prop = new DriverDocumentProperty();
                prop.Name = "LegacyDriver"; prop.Type = "int"; prop.Value = abLegacyDriverIndex.ToString();
                propertyList.Add(prop);
                abLegacyDriverIndex = -1;
            }
        }
    }
}
