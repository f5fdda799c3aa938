/*
 * Defines a date-time tag that raises no value alarms. Its initialising constructor seeds the
 * initial value with today's date at midnight.
 */
using System;
using System.Runtime.Serialization;

namespace Kernel.Tag
{
    [DataContract(Name = "DateTimeTag", Namespace = "Kernel.Tag")]
    public class TagDateTime : AbstractTag
    {
        public override EnumTagType Type => EnumTagType.DateTime;
        public override string StringType => "DateTime";

        public TagDateTime(bool bInit) : base(bInit)
        {
            InitialValue.Value = DateTime.Today;
        }

        public TagDateTime() : base(false)
        {
        }

        protected override void CheckValueAlarm()
        {
        }

        public override object Clone()
        {
            // Reflection copies every public property that can be read and written from this tag
            // onto the base clone, so later read-write properties are included without edits here.
            // Init(true) then runs on the finished copy.
            TagDateTime clone = base.Clone() as TagDateTime;
            var props = clone.GetType().GetProperties();
            for (int i = 0; i < props.Length; i++)
            {
                var prop = props[i];
                if (prop.CanRead && prop.CanWrite)
                    prop.SetValue(clone, prop.GetValue(this, null), null);
            }
            clone.Init(true);
            return clone;
        }
    }
}
