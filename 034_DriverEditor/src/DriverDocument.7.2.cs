/*
 * Four private builders turn pending connection settings held in fields into
 * DriverDocumentProperty entries and append them to propsDocument. Each entry gets a name, a type
 * label and a text value. A string field counts as unset when it is null, and an int field counts
 * as unset when it is -1. Each field is reset to that marker right after its entry is added, so a
 * field is written once per assignment: whichever builder reads it first consumes it. ipAddress
 * and port are shared by all four builders, while the other fields belong to one protocol each.
 */
using Kernel.Helpers;

namespace DriverEditor
{

    /// <summary>
    /// Driver document.
    /// </summary>
    /// <seealso cref="Editors.AbstractDocument" />
    /// <seealso cref="Kernel.Helpers.IDriverDocument" />
    public partial class DriverDocument : Editors.AbstractDocument, IDriverDocument
    {
        /// <summary>
        /// Moves the address, port and MQTT settings into the property document.
        /// </summary>
        private void BuildMqttProperties()
        {
            // The address is copied into the entry as it stands, with no format check, so an empty
            // string is written as well.
            if (ipAddress != null)
            {
                Objects.Properties.DriverDocumentProperty _prop1 = new Objects.Properties.DriverDocumentProperty();
                _prop1.Name = "Ip";
                _prop1.Type = "string";
                _prop1.Value = ipAddress;
                propsDocument.Add(_prop1);
                // Resetting to null means a repeat call adds no second Ip entry unless ipAddress
                // is assigned again in between.
                ipAddress = null;
            }

            // Only -1 means unset, so 0 or any other negative port is still written; for example
            // 502 becomes an entry with Type "int" and Value "502", and then port returns to -1.
            if (port != -1)
            {
                Objects.Properties.DriverDocumentProperty _prop2 = new Objects.Properties.DriverDocumentProperty();
                _prop2.Name = "Port";
                _prop2.Type = "int";
                _prop2.Value = port.ToString();
                propsDocument.Add(_prop2);
                port = -1;
            }

            // The MQTT device id is written under the name ClientId, while BuildBacnetProperties
            // writes its id under DeviceId.
            if (mqttDeviceId != null)
            {
                Objects.Properties.DriverDocumentProperty _prop1 = new Objects.Properties.DriverDocumentProperty();
                _prop1.Name = "ClientId";
                _prop1.Type = "string";
                _prop1.Value = mqttDeviceId;
                propsDocument.Add(_prop1);
                mqttDeviceId = null;
            }

            if (mqttUser != null)
            {
                Objects.Properties.DriverDocumentProperty _prop2 = new Objects.Properties.DriverDocumentProperty();
                _prop2.Name = "User";
                _prop2.Type = "string";
                _prop2.Value = mqttUser;
                propsDocument.Add(_prop2);
                mqttUser = null;
            }

            // A non-null password is stored as a plain string value like the other settings and
            // then reset to null.
            if (mqttPassword != null)
            {
                Objects.Properties.DriverDocumentProperty _prop3 = new Objects.Properties.DriverDocumentProperty();
                _prop3.Name = "Password";
                _prop3.Type = "string";
                _prop3.Value = mqttPassword;
                propsDocument.Add(_prop3);
                mqttPassword = null;
            }
        }

        /// <summary>
        /// Writes the Type entry with the fixed value "TCP/IP" before Ip and Port. No field guards
        /// it, so every call adds one, even when no address or port is pending.
        /// </summary>
        private void BuildConnectionProperties()
        {
            Objects.Properties.DriverDocumentProperty _prop1 = new Objects.Properties.DriverDocumentProperty();
            _prop1.Name = "Type";
            _prop1.Type = "string";
            _prop1.Value = "TCP/IP";
            propsDocument.Add(_prop1);

            // Ip and Port follow the same null and -1 rules as in BuildMqttProperties and are
            // reset the same way after being added.
            if (ipAddress != null)
            {
                Objects.Properties.DriverDocumentProperty _prop2 = new Objects.Properties.DriverDocumentProperty();
                _prop2.Name = "Ip";
                _prop2.Type = "string";
                _prop2.Value = ipAddress;
                propsDocument.Add(_prop2);
                ipAddress = null;
            }

            if (port != -1)
            {
                Objects.Properties.DriverDocumentProperty _prop3 = new Objects.Properties.DriverDocumentProperty();
                _prop3.Name = "Port";
                _prop3.Type = "int";
                _prop3.Value = port.ToString();
                propsDocument.Add(_prop3);
                port = -1;
            }

        }

        /// <summary>
        /// Adds at most three entries in the order Ip, Port, DeviceId, each only when its field is
        /// set.
        /// </summary>
        private void BuildBacnetProperties()
        {
            if (ipAddress != null)
            {
                Objects.Properties.DriverDocumentProperty _prop1 = new Objects.Properties.DriverDocumentProperty();
                _prop1.Name = "Ip";
                _prop1.Type = "string";
                _prop1.Value = ipAddress;
                propsDocument.Add(_prop1);
                ipAddress = null;
            }

            if (port != -1)
            {
                Objects.Properties.DriverDocumentProperty _prop2 = new Objects.Properties.DriverDocumentProperty();
                _prop2.Name = "Port";
                _prop2.Type = "int";
                _prop2.Value = port.ToString();
                propsDocument.Add(_prop2);
                port = -1;
            }

            // The BACnet device id is held as a string and written with Type "string", so its
            // value is not parsed or checked here.
            if (bacnetDeviceId != null)
            {
                Objects.Properties.DriverDocumentProperty _prop1 = new Objects.Properties.DriverDocumentProperty();
                _prop1.Name = "DeviceId";
                _prop1.Type = "string";
                _prop1.Value = bacnetDeviceId;
                propsDocument.Add(_prop1);
                bacnetDeviceId = null;
            }
        }

        /// <summary>
        /// Adds at most eight entries, in the order Ip, Port, PrivPassword, AuthPassword,
        /// PortTrapReceiver, PortTrapSender, ReadCommunity, WriteCommunity. Any field left unset is
        /// skipped without affecting the others.
        /// </summary>
        private void BuildSnmpProperties()
        {
            if (ipAddress != null)
            {

                Objects.Properties.DriverDocumentProperty _prop1 = new Objects.Properties.DriverDocumentProperty();
                _prop1.Name = "Ip";
                _prop1.Type = "string";
                _prop1.Value = ipAddress;
                propsDocument.Add(_prop1);
                ipAddress = null;
            }

            if (port != -1)
            {
                Objects.Properties.DriverDocumentProperty _prop2 = new Objects.Properties.DriverDocumentProperty();
                _prop2.Name = "Port";
                _prop2.Type = "int";
                _prop2.Value = port.ToString();
                propsDocument.Add(_prop2);
                port = -1;
            }

            // Each password field is tested on its own, so one of them can be written without the
            // other.
            if (privPassword != null)
            {
                Objects.Properties.DriverDocumentProperty _prop1 = new Objects.Properties.DriverDocumentProperty();
                _prop1.Name = "PrivPassword";
                _prop1.Type = "string";
                _prop1.Value = privPassword;
                propsDocument.Add(_prop1);
                privPassword = null;
            }

            if (authPassword != null)
            {
                Objects.Properties.DriverDocumentProperty _prop1 = new Objects.Properties.DriverDocumentProperty();
                _prop1.Name = "AuthPassword";
                _prop1.Type = "string";
                _prop1.Value = authPassword;
                propsDocument.Add(_prop1);
                authPassword = null;
            }

            // The trap ports use the same -1 marker as port. For example, 162 is written as "162"
            // and the field then returns to -1.
            if (snmpTrapPortReceiver != -1)
            {
                Objects.Properties.DriverDocumentProperty _prop1 = new Objects.Properties.DriverDocumentProperty();
                _prop1.Name = "PortTrapReceiver";
                _prop1.Type = "int";
                _prop1.Value = snmpTrapPortReceiver.ToString();
                propsDocument.Add(_prop1);
                snmpTrapPortReceiver = -1;
            }

            // The sender trap port is independent of the receiver port, so both, either or neither
            // may be written.
            if (snmpTrapPortSender != -1)
            {
                Objects.Properties.DriverDocumentProperty _prop1 = new Objects.Properties.DriverDocumentProperty();
                _prop1.Name = "PortTrapSender";
                _prop1.Type = "int";
                _prop1.Value = snmpTrapPortSender.ToString();
                propsDocument.Add(_prop1);
                snmpTrapPortSender = -1;
            }

            // The community strings follow the null rule: any non-null value, including an empty
            // one, is written and then cleared.
            if (snmpReadCommunity != null)
            {
                Objects.Properties.DriverDocumentProperty _prop1 = new Objects.Properties.DriverDocumentProperty();
                _prop1.Name = "ReadCommunity";
                _prop1.Type = "string";
                _prop1.Value = snmpReadCommunity;
                propsDocument.Add(_prop1);
                snmpReadCommunity = null;
            }


            // This is the last entry the SNMP builder adds, so when every field is set it ends up
            // after the other seven in propsDocument's Add order.
            if (snmpWriteCommunity != null)
            {
                Objects.Properties.DriverDocumentProperty _prop1 = new Objects.Properties.DriverDocumentProperty();
                _prop1.Name = "WriteCommunity";
                _prop1.Type = "string";
                _prop1.Value = snmpWriteCommunity;
                propsDocument.Add(_prop1);
                snmpWriteCommunity = null;
            }
        }
    }
}
