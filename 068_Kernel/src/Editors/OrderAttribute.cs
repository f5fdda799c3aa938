using System;

namespace ConfigSuite.AttributeHelper
{
    /// <summary>
    /// Position of a property among the rows of a property grid (PropertyWrapper sorts by it;
    /// PropertyOrderAttribute wins when a property has both).
    /// </summary>
    [AttributeUsage(AttributeTargets.Property, AllowMultiple = false)]
    public class OrderAttribute : Attribute
    {
        public OrderAttribute(int order)
        {
            Order = order;
        }

        public int Order { get; }
    }
}
