/*
 * Defines a base record of tag name, tag type and a string-keyed Comm map, plus two subclasses
 * whose constructors set base and own fields. Neither constructor sets Comm; the SNMP variant can
 * build it through FillComm.
 */
using System;
using System.Collections.Generic;

namespace Kernel.Helpers.Drivers
{
    public class TagIntegrationItem
    {
        public string TagName { get; set; }
        public string TagType { get; set; }

        /// <summary>
        /// Stays null until a caller assigns it or FillComm runs.
        /// </summary>
        public Dictionary<string, string> Comm { get; set; }
    }

    public class TagIntegrationOpcUaItem : TagIntegrationItem
    {
        public string Item { get; set; }
        public string VariableType { get; set; }
        public string Path { get; set; }
        public TagIntegrationOpcUaItem(string tag, string tagType, string item, string variableType, string path)
        {

            TagName = tag;
            TagType = tagType;

            Item = item;
            VariableType = variableType;
            Path = path;

        }

    }

    public class TagIntegrationSnmpItem : TagIntegrationItem
    {
        public string Oid { get; set; }
        public string Type { get; set; }
        public string Version { get; set; }
        public TagIntegrationSnmpItem(string tagName, string oid, string type, string tagType, string version)
        {
            TagName = tagName;
            Oid = oid;
            Type = type;
            TagType = tagType;
            Version = version;

        }

        /// <summary>
        /// Builds Comm from the current Oid, Type and Version plus fixed trap entries, but only
        /// when Comm is null, so a second call or later property changes leave it unchanged.
        /// </summary>
        public void FillComm()
        {
            if (Comm == null)
            {
                Comm = new Dictionary<string, string>();

                Comm.Add("Oid", Oid);
                Comm.Add("Type", Type);
                Comm.Add("Version", Version);
                Comm.Add("Trap", "false");
                Comm.Add("TrapType", "COLDSTART");
            }
        }
    }
}
