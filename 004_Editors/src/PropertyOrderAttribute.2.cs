/*
 * An attribute holding one integer order, set by the constructor and readable or writable
 * afterwards through Order.
 */
using System;

namespace Editors
{
    public class PropertyOrderAttribute : Attribute
    {
        public PropertyOrderAttribute(int nOrder)
        {
            Order = nOrder;
        }

        private int m_order;
        public int Order
        {
            get  { return m_order; }
            set { m_order = value; }
        }
    }
}
