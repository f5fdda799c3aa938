/*
 * Describes one item to read or write: a register area name, an address and a type name as
 * strings, a length, the values as a list of objects, and an integer status, all as plain
 * properties.
 */
using ErrorCodes;
using System;
using System.Collections.Generic;

namespace SvDrivers
{
    public class DriverItem
    {
        private string register;
        private string address;
        private string type;
        private ushort length;
        /// <summary>
        /// Left uninitialized, so Values is null until a list is assigned; the setter keeps the
        /// caller's list reference, so later changes to that list show through here.
        /// </summary>
        private List<object> values;
        /// <summary>
        /// Defaults to 0, which is not one of the ErrorCatalog keys.
        /// </summary>
        private int status;
        public string Register
        {
            get
            {
                return register;
            }
            set
            {
                register = value;
            }
        }
        public string Address
        {
            get
            {
                return address;
            }
            set
            {
                address = value;
            }
        }
        public string Type
        {
            get
            {
                return type;
            }
            set
            {
                type = value;
            }
        }
        public ushort Length
        {
            get
            {
                return length;
            }
            set
            {
                length = value;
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
    }
}
