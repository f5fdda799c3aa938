using System;

namespace ConfigSuite.AttributeHelper
{
    /// <summary>
    /// The place of a property's category in the property grid (lower first). The document properties (AvalonDock
    /// GenericDocProperty, the tags group and recipe properties, the report chart) carry it; declared nowhere else.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property, Inherited = true)]
    public class OrderCategoryAttribute : Attribute
    {
        public OrderCategoryAttribute(short order)
        {
            Order = order;
        }

        public OrderCategoryAttribute(CategoryIndex category) : this((short)category)
        {
        }

        public short Order { get; private set; }
    }
}
