/*
 * Turns connection settings held in the document's fields into property entries appended to
 * PropsDocument2. Each entry carries a name, a type label ("string" or "int") and a text value.
 * Each of the four builders checks a field against its unset marker (null for strings, -1 for
 * integers), adds an entry when a value is present, and then puts the field back to that marker,
 * so the first builder that sees a value consumes it. All four builders read ipAddress and port,
 * so whichever runs first after they are set takes them and any later builder emits no Ip or Port
 * entry. Entries appear in PropsDocument2 in the order the checks run.
 */
using Editors;
using System;
using System.Runtime.CompilerServices;
using DriverEditor.Objects.Properties;
using Kernel.Helpers;

namespace DriverEditor
{
    public partial class DriverDocument : AbstractDocument, IDriverDocument, IDriverAsDeviceDocument
    {
        /// <summary>
        /// Emits up to eight entries in the order Ip, Port, PrivPassword, AuthPassword,
        /// PortTrapReceiver, PortTrapSender, ReadCommunity, WriteCommunity. A second call without
        /// new values adds nothing because each field is reset after use.
        /// </summary>
        private void BuildSnmpProperties()
        {
            // Only null counts as unset here, so an empty string still produces an Ip entry with
            // an empty value.
            if (ipAddress != null)
            {
                DriverDocumentProperty Pro;
                Pro = new DriverDocumentProperty();
                {
                    Pro.Name = "Ip";
                    Pro.Type = "string";
                    Pro.Value = ipAddress;
                }
                PropsDocument2.Add(Pro);
                // Clearing the field after the add stops the same address from being emitted again
                // by this or any other builder.
                ipAddress = null;
            }
            // -1 is the unset marker for integer fields, so 0 or any other value, negative ones
            // included, is written out.
            if (port != -1)
            {
                DriverDocumentProperty Pro1;
                Pro1 = new DriverDocumentProperty();
                {
                    Pro1.Name = "Port";
                    Pro1.Type = "int";
                    // The integer is stored as text with the "int" label beside it, so a port of
                    // 8080 becomes Value "8080" with Type "int".
                    Pro1.Value = port.ToString();
                }
                PropsDocument2.Add(Pro1);
                port = -1;
            }
            // The password is copied into the entry exactly as the field holds it, under the
            // "string" label.
            if (privPassword != null)
            {
                DriverDocumentProperty Pro2;
                Pro2 = new DriverDocumentProperty();
                {
                    Pro2.Name = "PrivPassword";
                    Pro2.Type = "string";
                    Pro2.Value = privPassword;
                }
                PropsDocument2.Add(Pro2);
                privPassword = null;
            }
            if (authPassword != null)
            {
                DriverDocumentProperty Pro3;
                Pro3 = new DriverDocumentProperty();
                {
                    Pro3.Name = "AuthPassword";
                    Pro3.Type = "string";
                    Pro3.Value = authPassword;
                }
                PropsDocument2.Add(Pro3);
                authPassword = null;
            }
            // The two trap ports are checked independently, so either one can appear without the
            // other.
            if (snmpTrapPortReceiver != -1)
            {
                DriverDocumentProperty Pro4;
                Pro4 = new DriverDocumentProperty();
                {
                    Pro4.Name = "PortTrapReceiver";
                    Pro4.Type = "int";
                    Pro4.Value = snmpTrapPortReceiver.ToString();
                }
                PropsDocument2.Add(Pro4);
                snmpTrapPortReceiver = -1;
            }
            if (snmpTrapPortSender != -1)
            {
                DriverDocumentProperty Pro5;
                Pro5 = new DriverDocumentProperty();
                {
                    Pro5.Name = "PortTrapSender";
                    Pro5.Type = "int";
                    Pro5.Value = snmpTrapPortSender.ToString();
                }
                PropsDocument2.Add(Pro5);
                snmpTrapPortSender = -1;
            }
            // The read and write community values are handled separately, so setting only one of
            // them yields only that entry.
            if (snmpReadCommunity != null)
            {
                DriverDocumentProperty Pro6;
                Pro6 = new DriverDocumentProperty();
                {
                    Pro6.Name = "ReadCommunity";
                    Pro6.Type = "string";
                    Pro6.Value = snmpReadCommunity;
                }
                PropsDocument2.Add(Pro6);
                snmpReadCommunity = null;
            }
            if (snmpWriteCommunity != null)
            {
                DriverDocumentProperty Pro7;
                Pro7 = new DriverDocumentProperty();
                {
                    Pro7.Name = "WriteCommunity";
                    Pro7.Type = "string";
                    Pro7.Value = snmpWriteCommunity;
                }
                PropsDocument2.Add(Pro7);
                snmpWriteCommunity = null;
            }
        }
        /// <summary>
        /// Emits at most three entries in the order Ip, Port, DeviceId, using the same
        /// consume-and-reset pattern as the other builders.
        /// </summary>
        private void BuildBacnetProperties()
        {
            if (ipAddress != null)
            {
                DriverDocumentProperty Pro;
                Pro = new DriverDocumentProperty();
                {
                    Pro.Name = "Ip";
                    Pro.Type = "string";
                    Pro.Value = ipAddress;
                }
                PropsDocument2.Add(Pro);
                ipAddress = null;
            }
            if (port != -1)
            {
                DriverDocumentProperty Pro1;
                Pro1 = new DriverDocumentProperty();
                {
                    Pro1.Name = "Port";
                    Pro1.Type = "int";
                    Pro1.Value = port.ToString();
                }
                PropsDocument2.Add(Pro1);
                port = -1;
            }
            // bacnetDeviceId is a string field, so it is written under the "string" label with its
            // text unchanged.
            if (bacnetDeviceId != null)
            {
                DriverDocumentProperty Pro2;
                Pro2 = new DriverDocumentProperty();
                {
                    Pro2.Name = "DeviceId";
                    Pro2.Type = "string";
                    Pro2.Value = bacnetDeviceId;
                }
                PropsDocument2.Add(Pro2);
                bacnetDeviceId = null;
            }
        }
        /// <summary>
        /// Emits Ip and Port, then ClientId, User and Password taken from the mqtt fields. The
        /// entry names differ from the field names; for example, mqttDeviceId is written as
        /// ClientId.
        /// </summary>
        private void BuildConnectionProperties()
        {
            if (ipAddress != null)
            {
                DriverDocumentProperty Pro;
                Pro = new DriverDocumentProperty();
                {
                    Pro.Name = "Ip";
                    Pro.Type = "string";
                    Pro.Value = ipAddress;
                }
                PropsDocument2.Add(Pro);
                ipAddress = null;
            }
            if (port != -1)
            {
                DriverDocumentProperty Pro1;
                Pro1 = new DriverDocumentProperty();
                {
                    Pro1.Name = "Port";
                    Pro1.Type = "int";
                    Pro1.Value = port.ToString();
                }
                PropsDocument2.Add(Pro1);
                port = -1;
            }
            // A missing client id drops only this entry, and User and Password are still checked
            // on their own.
            if (mqttDeviceId != null)
            {
                DriverDocumentProperty Pro2;
                Pro2 = new DriverDocumentProperty();
                {
                    Pro2.Name = "ClientId";
                    Pro2.Type = "string";
                    Pro2.Value = mqttDeviceId;
                }
                PropsDocument2.Add(Pro2);
                mqttDeviceId = null;
            }
            if (mqttUser != null)
            {
                DriverDocumentProperty Pro3;
                Pro3 = new DriverDocumentProperty();
                {
                    Pro3.Name = "User";
                    Pro3.Type = "string";
                    Pro3.Value = mqttUser;
                }
                PropsDocument2.Add(Pro3);
                mqttUser = null;
            }
            if (mqttPassword != null)
            {
                DriverDocumentProperty Pro4;
                Pro4 = new DriverDocumentProperty();
                {
                    Pro4.Name = "Password";
                    Pro4.Type = "string";
                    Pro4.Value = mqttPassword;
                }
                PropsDocument2.Add(Pro4);
                mqttPassword = null;
            }
        }
        /// <summary>
        /// Unlike the other builders, this one starts with an unconditional Type entry fixed to
        /// "TCP/IP", so every call adds at least one entry even when no address or port is pending.
        /// </summary>
        private void BuildNetworkProperties()
        {
            DriverDocumentProperty Pro;
            Pro = new DriverDocumentProperty();
            {
                Pro.Name = "Type";
                Pro.Type = "string";
                Pro.Value = "TCP/IP";
            }
            PropsDocument2.Add(Pro);
            // If another builder has already run since ipAddress was set, the field is null here
            // and no Ip entry follows the Type entry.
            if (ipAddress != null)
            {
                DriverDocumentProperty Pro1;
                Pro1 = new DriverDocumentProperty();
                {
                    Pro1.Name = "Ip";
                    Pro1.Type = "string";
                    Pro1.Value = ipAddress;
                }
                PropsDocument2.Add(Pro1);
                ipAddress = null;
            }
            if (port != -1)
            {
                DriverDocumentProperty Pro2;
                Pro2 = new DriverDocumentProperty();
                {
                    Pro2.Name = "Port";
                    Pro2.Type = "int";
                    Pro2.Value = port.ToString();
                }
                PropsDocument2.Add(Pro2);
                // Resetting port to -1 leaves the document with no pending port, so the next
                // builder call skips the Port entry until a new value is set.
                port = -1;
            }
        }
    }
}
