using System;

namespace Editors
{
    /// <summary>
    /// Sorting of properties in the PropertyGrid, using Order.
    /// </summary>
    public class PropertyOrderAttribute : Attribute
    {
        private int _order;

        /// <summary>
        /// The constructor value is kept in Order, which stays writable afterward.
        /// </summary>
        public PropertyOrderAttribute(int nOrder)
        {
            _order = nOrder;
        }

        public int Order
        {
            get { return _order; }
            
            set { _order = value; }
        }
    }
}
