/*
 * Carries a key, a type, a status, a list of driver document properties and a list of converted
 * document names, all through get/set properties with no checks or behavior.
 */
using DriverEditor.Objects.Properties;
using System;
using System.Collections.Generic;

namespace DriverEditor.Objects
{
    public class DriverDeviceMigrator
    {
        private string _key, _type, _status;
        private List<DriverDocumentProperty> _properties;
        /// <summary>
        /// Starts as null rather than an empty list, so readers must check for null until a list is
        /// assigned.
        /// </summary>
        private List<string> _docsConverted = null;

        public string Key { get => _key; set => _key = value; }
        public string Type { get => _type; set => _type = value; }
        public List<DriverDocumentProperty> PropsDocument { get => _properties; set => _properties = value; }
        public List<string> DocsConverted { get => _docsConverted; set => _docsConverted = value; }
        public string Status { get => _status; set => _status = value; }
    }
}
