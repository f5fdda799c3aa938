/*
 * Represents one SNMP tag binding that keeps its OID, type and version as plain settable
 * properties. FillComm then copies those values into the inherited Comm dictionary, together with
 * fixed trap settings, so that the rest of the integration code can read them by key.
 */
using System;
using System.Collections.Generic;

namespace Kernel.Helpers.Drivers
{
    public class TagIntegrationSnmpItem : TagIntegrationItem
    {
        private string _oid;
        private string _type;
        private string _version;

        public string Oid
        {
            get => _oid;
            set { _oid = value; }
        }

        public string Type
        {
            get => _type;
            set { _type = value; }
        }

        public string Version
        { 
            get => _version;
            set { _version = value; }
        }

        public TagIntegrationSnmpItem(string tagName, string oid, string type, string tagType, string version)
        {
            TagName = tagName;
            Oid = oid;
            Type = type;
            TagType = tagType;
            Version = version;
        }

        /// <summary>
        /// Creates Comm if it is null, then adds five keys. Trap is fixed to "false" and TrapType
        /// to "COLDSTART". Dictionary.Add throws when a key already exists, so calling this a
        /// second time on the same Comm fails on "Oid".
        /// </summary>
        public void FillComm()
        {
            if (Comm == null)
                Comm = new Dictionary<string, string>();

            Comm.Add("Oid", Oid);
            Comm.Add("Type", Type);
            Comm.Add("Version", Version);
            Comm.Add("Trap", "false");
            Comm.Add("TrapType", "COLDSTART");
        }
    }
}
