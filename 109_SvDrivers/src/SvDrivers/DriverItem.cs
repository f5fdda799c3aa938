/*
 * Keeps one driver item as a mutable set of values with public get and set properties. Each
 * property reads and writes its backing field directly with no checks, so any value is stored as
 * given, including null strings or a negative number.
 */
using System;
using System.Collections.Generic;

namespace SvDrivers
{
    public class DriverItem
    {
        private string register;

        private int number;

        private string address;

        private string type;

        private int length;

        /// <summary>
        /// Stays null until Values is assigned, because the constructor creates no list.
        /// </summary>
        private List<object> values;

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

        public int Number
        {
            get
            {
                return number;
            }

            set
            {
                number = value;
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

        /// <summary>
        /// Stored separately from Values; nothing keeps it equal to the list's count.
        /// </summary>
        public int Length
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

        /// <summary>
        /// Leaves every field at its default: null for strings and the list, zero for numbers.
        /// </summary>
        public DriverItem()
        {
        }
    }
}
