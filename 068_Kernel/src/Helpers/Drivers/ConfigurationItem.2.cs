/*
 * Plain data holder describing one configurable entry through settable properties; it has no
 * behavior of its own.
 */
using System.Collections.Generic;

namespace Kernel.Helpers.Drivers
{
    public class ConfigurationItem
    {
        public bool Show { get; set; }
        public string Name { get; set; }
        public string DefaultValue { get; set; }
        public string Component { get; set; }
        public string Label { get; set; }
        public bool Comm { get; set; }
        public string Row { get; set; }
        public string MarginLeft { get; set; }
        public string MarginRight { get; set; }
        public string Width { get; set; }

        /// <summary>
        /// Both collections start empty rather than null, so callers can add entries right away.
        /// </summary>
        public List<string> Items { get; set; } = new List<string>();
        public Dictionary<string, string> ItemsDictionary { get; set; } = new Dictionary<string, string>();
        /// <summary>
        /// As a struct, this defaults to a pair with a null key and a null list until assigned.
        /// </summary>
        public KeyValuePair<string , List<string>> VisibleDepedency { get; set; }
        public bool IsWorksheet { get; set; }
    }
}
