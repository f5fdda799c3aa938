/*
 * Defines the string tag type, which reports its type as String and performs no value alarm check.
 * It clones itself by copying each public property that can be read and written from the original
 * onto the base clone, then calls Init(true) on the copy.
 */
using System;
using System.Reflection;
using System.Runtime.Serialization;
using Kernel.Tag;

namespace Kernel.Tag.Types
{
    [DataContract(Name = "TagString", Namespace = "Kernel.Tag")]
    internal class TagString : AbstractTag, ITagString
    {
        public TagString(bool load) :
            base(load)
        {

        }

        public TagString() :
            base(false)
        {

        }



        public override EnumTagType Type
        {
            get { return EnumTagType.String; }
        }
        public override string StringType
        {
            get { return "String"; }
        }

        protected override void CheckValueAlarm()
        {
            // String values have no alarm limits, so the alarm check does nothing.
            return;
        }

        public override object Clone()
        {
            PropertyInfo Property;
            TagString Cln = base.Clone() as TagString;
            var Properties = Cln.GetType().GetProperties();
            int i = 0;
            while (i < Properties.Length)
            {
                Property = Properties[i];
                // Only properties with both a getter and a setter are copied onto the clone.
                if (Property.CanRead && Property.CanWrite)
                    Property.SetValue(Cln, Property.GetValue(this, null), null);
                i++;
            }
            Cln.Init(true);
            return Cln;
        }
    }
}
