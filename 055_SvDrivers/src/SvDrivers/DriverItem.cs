/*
 * Describes one tag as a name, a type text, a quantity text, a list of values and an integer
 * status. Every property is a plain get and set with no checks. Values starts null until a list is
 * assigned, and the getter returns the same list instance that is stored, so changes a caller
 * makes to it are seen by every other holder.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Security.Cryptography;

namespace SvDrivers
{
    public class DriverItem
    {
        private string name;
        /// <summary>
        /// Stored as given: an index such as "8" is not turned into a type name here.
        /// </summary>
        private string tagType;
        private string quantity;
        private List<object> values;
        /// <summary>
        /// Defaults to 0 until set.
        /// </summary>
        private int status;

        public string Name
        {
            get
            {
                return name;
            }
            set
            {
                name = value;
            }
        }
        public string TagType
        {
            get
            {
                return tagType;
            }
            set
            {
                tagType = value;
            }
        }
        public string Quantity
        {
            get
            {
                return quantity;
            }
            set
            {
                quantity = value;
            }
        }
        public List<object> Values
        {
            get
            {
                return values;
            }
            set
            {
                values = value;
            }
        }
        public int Status
        {
            get
            {
                return status;
            }
            set
            {
                status = value;
            }
        }

        public DriverItem()
        {
        }
    }
}
