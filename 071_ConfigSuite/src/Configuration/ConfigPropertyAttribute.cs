using System;

namespace ConfigSuite.Configuration
{
    /// <summary>
    /// Marks a configuration property: whether it must hold a value and the designer container that shows it. The
    /// recipe rows (049 RcpItem.TagName) carry it; declared nowhere else.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property, Inherited = true)]
    public class ConfigPropertyAttribute : Attribute
    {
        public bool IsRequired { get; set; }

        public string visualDesignerContainerName { get; set; }
    }
}
