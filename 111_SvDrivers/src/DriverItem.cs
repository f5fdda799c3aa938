/*
 * Carries one item's data as mutable properties over private backing fields, with no logic of its
 * own. Values holds a reference to whatever list is assigned, so changes made through either
 * reference are seen by both.
 */
using System;
using System.Collections.Generic;

namespace SvDrivers
{
    public class DriverItem
    {
        private string Version_Value;
        private bool Trap_Value;
        private string Type_Value;
        private string TrapType_Value;
        private string Oid_Value;
        private string TrapOid_Value;
        /// <summary>
        /// Starts as null, not an empty list, so a list must be assigned before anything is added
        /// through Values.
        /// </summary>
        private List<object> Values_Value;
        /// <summary>
        /// Defaults to 0 until set; no meaning for any number is defined in this class.
        /// </summary>
        private int Status_Value;

        public string Version
        {
            get => Version_Value;
            set => Version_Value = value;
        }

        public bool Trap
        {
            get => Trap_Value;
            set => Trap_Value = value;
        }

        public string Type
        {
            get => Type_Value;
            set => Type_Value = value;
        }

        public string TrapType
        {
            get => TrapType_Value;
            set => TrapType_Value = value;
        }

        public string Oid
        {
            get => Oid_Value;
            set => Oid_Value = value;
        }

        public string TrapOid
        {
            get => TrapOid_Value;
            set => TrapOid_Value = value;
        }

        public List<object> Values
        {
            get => Values_Value;
            set => Values_Value = value;
        }

        public int Status
        {
            get => Status_Value;
            set => Status_Value = value;
        }
    }
}
