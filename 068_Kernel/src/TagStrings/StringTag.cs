/*
 * Tag type holding a string value, serialized under the data contract name TagString and reporting
 * EnumTagType.String. It does no value alarm checking, and cloning copies state beyond the base
 * clone through reflection.
 */
using System;
using System.Runtime.Serialization;
using Kernel.Tag;

namespace TagStrings
{
    [DataContract(Name = "TagString", Namespace = "Kernel.Tag")]
    class StringTag : AbstractTag, ITagString
    {
        public StringTag(bool c) : base(c) { }
        public StringTag() : base(false)    { }

        public override Kernel.Tag.EnumTagType Type
        {
            get
            {
                return EnumTagType.String;
            }
        }

        public override string StringType
        {
            get
            {
                return "String";
            }
        }

        /// <summary>
        /// Left empty, so this type raises no value alarms.
        /// </summary>
        protected override void CheckValueAlarm()
        {
        }

        public override object Clone()
        {
            StringTag copy = base.Clone() as StringTag;
            // Every public property with both a getter and a setter is copied from this instance
            // onto the clone before Init(true) runs on it.
            System.Reflection.PropertyInfo[] properties = copy.GetType().GetProperties();
            for (int i = 0; i < properties.Length; i++)
            {
                System.Reflection.PropertyInfo info = properties[i];
                if (info.CanRead && info.CanWrite)
                {
                    info.SetValue(copy, info.GetValue(this, null), null);
                }
            }
            copy.Init(true);
            return copy;
        }
    }
}
