/*
 * Holds one method entry as five values that can each be set on their own: a name, a description,
 * a type text, a method-item kind and a value text.
 */
using System;
using System.Text.Json.Serialization;
using Kernel.Helpers;

namespace LibUA
{
    public class MethodItem
    {
        private string Name_Item;
        private string Description_Item;
        private string Type_Item;
        private OpcUaMethodItemType MethodType_Item;
        private string Value_Item;

        /// <summary>
        /// Each property below reads and writes its backing field directly with no checks, so null
        /// or empty strings are kept exactly as given.
        /// </summary>
        public string Name
        {
            get
            {
                return Name_Item;
            }
            set {Name_Item = value;}
        }
        public string Description
        {
            get{return Description_Item;}
            set{Description_Item = value;}
        }
        public string Type
        {
            get
            {
                return Type_Item;
            }
            set
            {
                Type_Item = value;
            }
        }
        public OpcUaMethodItemType MethodType
        {
            get
            {
                return MethodType_Item;
            }
            set
            {
                MethodType_Item = value;
            }
        }
        public string Value
        {
            get
            {
                return Value_Item;
            }
            set
            {
                Value_Item = value;
            }
        }

        /// <summary>
        /// Leaves every string null and MethodType at its enum's default value until callers assign
        /// the properties.
        /// </summary>
        public MethodItem()
        {
        }
    }
}
