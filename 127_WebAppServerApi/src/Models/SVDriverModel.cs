/*
 * An empty container class holds two nested request models. One describes a driver with its
 * channel, document, type, configuration map, per-tag configurations and tag list. The other
 * carries an enable flag, type, single tag and integer time.
 */
using System;
using System.Collections.Generic;

namespace WebAppServerApi.Models
{
    public class SVDriverModel
    {

        public SVDriverModel()
        {
        }

        public class DriverModel
        {
            public string ChannelName { get; set; }
            public string DocName { get; set; }
            public string Type { get; set; }
            public Dictionary<string, string> Configurations { get; set; }
            /// <summary>
            /// A two-level map in which each outer key selects its own inner string-to-string
            /// settings map.
            /// </summary>
            public Dictionary<string, Dictionary<string, string>> ConfigurationsTags { get; set; }
            public List<string> Tags { get; set; }
        }
        public class DriverReadWriteModel
        {
            public string DocName { get; set; }
            public string Type { get; set; }
            public bool Enable { get; set; }
            public string Tag { get; set; }
            public int Time { get; set; }
        }
    }
}
