/*
 * Moves pending connection settings held in the document's fields into propertyList as typed
 * name/value entries, with one method each for MQTT, TCP/IP and BACnet. A setting is added only
 * when its field holds a value, meaning non-null or, for the port, anything other than -1. The
 * field is then reset, so a later call with no new values adds nothing from it. Values are stored
 * as strings with a type tag.
 */
using DriverEditor.Objects.Properties;
using Editors;
using Kernel.Helpers;
using System;

namespace DriverEditor {
    public partial class DriverDocument : AbstractDocument, IDriverDocument, IDriverAsDeviceDocument {

        /// <summary>
        /// Adds up to five MQTT entries in this order: Ip, Port, ClientId, User and Password. The
        /// ClientId value comes from mqttDeviceId.
        /// </summary>
        private void AddMqttProperties() {
            if(this.ipAddress != null) {
                var ipProp = new DriverDocumentProperty() {
                    Type = "string",
                    Name = "Ip",
                    Value = ipAddress
                };

                propertyList.Add(ipProp);

                // Clearing the field marks the address as consumed, so a second call does not
                // append another Ip entry.
                this.ipAddress = null;
            }

            // -1 marks the port as unset. A port of 1883 becomes an entry with Type "int" and
            // Value "1883", and port then goes back to -1.
            if(this.port != -1) {
                var portProp = new DriverDocumentProperty() {
                    Type = "int",
                    Name = "Port",
                    Value = port.ToString()
                };

                propertyList.Add(portProp);

                this.port = -1;
            }

            if(this.mqttDeviceId != null) {
                var clientId = new DriverDocumentProperty() {
                    Type = "string",
                    Name = "ClientId",
                    Value = mqttDeviceId,
                };

                propertyList.Add(clientId);

                mqttDeviceId = null;
            }

            if(mqttUser != null) {
                var user = new DriverDocumentProperty() {
                    Type = "string",
                    Name = "User",
                    Value = mqttUser
                };

                propertyList.Add(user);

                mqttUser = null;
            }

            if(mqttPassword != null) {
                var password = new DriverDocumentProperty() {
                    Type = "string",
                    Name = "Password",
                    Value = mqttPassword
                };

                propertyList.Add(password);

                mqttPassword = null;
            }
        }

        /// <summary>
        /// Unlike the other two methods, this one adds its Type entry with the fixed value "TCP/IP"
        /// unconditionally, before the address and port. Each call therefore appends one Type
        /// entry, even when ipAddress and port are already cleared.
        /// </summary>
        private void AddTcpIpProperties() {
            var serverProp = new DriverDocumentProperty() {
                Type = "string",
                Name = "Type",
                Value = "TCP/IP",
            };

            propertyList.Add(serverProp);

            if(this.ipAddress != null) {
                var ipProp = new DriverDocumentProperty() {
                    Type = "string",
                    Name = "Ip",
                    Value = ipAddress,
                };

                propertyList.Add(ipProp);

                this.ipAddress = null;
            }

            if(this.port != -1) {
                var portProp = new DriverDocumentProperty() {
                    Type = "int",
                    Name = "Port",
                    Value = port.ToString()
                };

                propertyList.Add(portProp);

                this.port = -1;
            }
        }

        /// <summary>
        /// Handles Ip and Port the same way as the MQTT method. It then adds a DeviceId entry taken
        /// from bacnetDeviceId and clears that field once the entry is added.
        /// </summary>
        private void AddBacnetProperties() {
            if(this.ipAddress != null) {
                var ipProp = new DriverDocumentProperty() {
                    Type = "string",
                    Name = "Ip",
                    Value = ipAddress
                };

                propertyList.Add(ipProp);

                this.ipAddress = null;
            }

            if(this.port != -1) {
                var portProp = new DriverDocumentProperty() {
                    Type = "int",
                    Name = "Port",
                    Value = port.ToString()
                };

                propertyList.Add(portProp);

                this.port = -1;
            }

            if(bacnetDeviceId != null) {
                DriverDocumentProperty driverDocumentProperty = new DriverDocumentProperty() {
                    Type = "string",
                    Name = "DeviceId",
                    Value = bacnetDeviceId
                };

                propertyList.Add(driverDocumentProperty);
                bacnetDeviceId = null;
            }
        }
    }
}
