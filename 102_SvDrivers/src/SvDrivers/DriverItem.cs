/*
 * Holds an item's object name, instance number, property name, value list and status as plain
 * settable properties, and Values stays null until assigned. IsSystemParameters is recomputed on
 * every read by a case-sensitive, ordinal match of Object against one fixed name, and a null
 * Object yields false.
 */
using System;
using System.Collections.Generic;


namespace SvDrivers
{
    /// <summary>
    /// Item that holds the proprieties of one or multiple object/devices
    /// </summary>
    public class DriverItem
    {

        #region Private Members
        private string _object;
        private uint _instance;
        private string _property;
        private List<object> _valueSum;
        private int _statusSum;
        #endregion

        #region Proprierties
        public string Object { get => _object; set => _object = value; }
        public uint Instance { get => _instance; set => _instance = value; }
        public string Property { get => _property; set => _property = value; }
        public List<object> Values { get => _valueSum; set => _valueSum = value; }
        public int Status { get => _statusSum; set => _statusSum = value; }
        public bool IsSystemParameters { get { return (Object == "System_Parameters"); } }
        #endregion
    }
}
