/*
 * Defines a date-time tag that reports DateTime as its type, starts at today's date when
 * initialized, runs no value-alarm check, and clones by copying properties through reflection.
 */
using System;
using System.Reflection;
using System.Runtime.Serialization;
using ConfigSuite;
using Kernel;

namespace Kernel.Tag
{
    /// <summary>
    /// Serialized data uses the contract name DateTimeTag, not the class name.
    /// </summary>
    [DataContract(Name = "DateTimeTag", Namespace = "Kernel.Tag")]
    public class TagDateTime : AbstractTag
    {
        /// <summary>
        /// 实现父类方法
        /// </summary>
        public override EnumTagType Type
        {
            get
            {
                return EnumTagType.DateTime;
            }
        }

        /// <summary>
        /// 实现父类方法
        /// </summary>
        public override string StringType
        {
            get { return "DateTime"; }
        }

        public TagDateTime(bool bInit)
            : base(bInit)
        {
            if (bInit)
            {
                // DateTime.Today is the local date at midnight, so the time part is 00:00:00.
                base.InitialValue.Value = DateTime.Today;
            }
        }


        public TagDateTime()
            : base(false)
        {
        }

        /// <summary>
        /// The empty override means no value-alarm check runs for this tag type.
        /// </summary>
        protected override void CheckValueAlarm()
        {
        }

        /// <summary>
        /// 继承父类的克隆
        /// </summary>
        public override object Clone()
        {
            TagDateTime tag = (TagDateTime)base.Clone();
            PropertyInfo[] pinfo = tag.GetType().GetProperties();
            // Only public properties that are both readable and writable are copied.
            foreach (PropertyInfo p in pinfo)
            {
                if (p.CanRead && p.CanWrite)
                {
                    p.SetValue(tag, p.GetValue(this, null), null);
                }
            }
            // Runs after the property copy, so it sees the copied values.
            tag.Init(true);
            return tag;

        }
    }

}
