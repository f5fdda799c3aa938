/*
 * Holds one device migration entry: a key, device info text, a string list of converted documents
 * and a status, each a read-write property over its own field.
 */
using System.Collections.Generic;

namespace Editors.Migrator
{
    public class DeviceMigratorItem
    {
        string _Key;
        string _DeviceInfo;
        List<string> _DocsConverted;
        string _Status;

        public string Key { get => _Key; set => _Key = value; }
        public string DeviceInfo { get => _DeviceInfo; set => _DeviceInfo = value; }
        public List<string> DocsConverted { get => _DocsConverted; set => _DocsConverted = value; }
        public string Status { get => _Status; set => _Status = value; }
    }
}
