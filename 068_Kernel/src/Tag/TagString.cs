/*
 * Provides the string kind of tag, which reports its type as String and raises no value alarms.
 * Clone copies the public properties that can be both read and written from this tag onto the copy
 * made by the base class, then calls Init(true) on the copy.
 */
using System;
using System.Runtime.Serialization;

namespace Kernel.Tag
{
    [DataContract(Name = "TagString", Namespace = "Kernel.Tag")]
    class TagString : Kernel.Tag.AbstractTag, Kernel.Tag.ITagString {
        
        #region Constructor
        public TagString(bool c)
            :base(c)
        {}

        public TagString()
            :base(false)
        { }
        #endregion
 
        #region Properties

        public override Kernel.Tag.EnumTagType Type
        {
            get { return Kernel.Tag.EnumTagType.String; }
        }

        public override string StringType
        {
            get { return "String"; }
        }
        #endregion
        #region Helper
        /// <summary>
        /// Left empty, so a string tag never runs any value alarm check.
        /// </summary>
        protected override void CheckValueAlarm() { }

        public override object Clone()
        {
            TagString oClonedTag;
            oClonedTag = base.Clone() as TagString ;
            System.Reflection.PropertyInfo[] oPropertyInfov = oClonedTag.GetType().GetProperties();
            for (int i = 0; i < oPropertyInfov.Length; i++)
            {
                System.Reflection.PropertyInfo oPropertyInfo = oPropertyInfov[i];
                // Read-only and write-only properties are skipped because their values cannot be
                // moved from one tag to the other.
                if (oPropertyInfo.CanRead && oPropertyInfo.CanWrite)
                    oPropertyInfo.SetValue(oClonedTag, oPropertyInfo.GetValue(this, null), null);
            }
            oClonedTag.Init(true) ;
            return oClonedTag ;
        }
        #endregion
    }
}
