/*
 * Holds a tag's name, its type and its free-form string communication settings.
 */
using System.Collections.Generic;

namespace Kernel.Helpers.Drivers
{
    public class TagIntegrationItem
    {
        public string TagName { get; set; }
        public string TagType { get; set; }
        public Dictionary<string, string> Comm { get; set; }
    }
}
