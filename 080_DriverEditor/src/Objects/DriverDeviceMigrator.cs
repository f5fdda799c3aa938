/*
 * Holds one migration entry: key, type and status strings, its document properties, and a list of
 * converted document names.
 */
using System.Collections.Generic;
using DriverEditor.Objects.Properties;

namespace DriverEditor.Objects
{
    public class DriverDeviceMigrator
    {
        public string Key { get; set; }
        public string Type { get; set; }
        public List<DriverDocumentProperty> PropsDocument { get; set; }
        public List<string> DocsConverted { get; set; } 
        public string Status { get; set; }
    }
}
