using Kernel.Alarm;
using Kernel.Messages;

namespace Kernel.Tag
{
    public abstract partial class TagNumeric : AbstractTag, ITagNumeric
    {
        /// <summary>
        /// Returns whatever is stored in BSDFhh4p3q, with no lookup or creation; the other three
        /// limit-alarm getters work the same way with their own fields.
        /// </summary>
        public ILimitAlarm LimitAlarmHi
        {
            get
            {
                return BSDFhh4p3q;
            }
        }

        public ILimitAlarm LimitAlarmLo
        {
            get
            {
                return D0EFkIOX1U;
            }
        }

        public ILimitAlarm LimitAlarmHiHi
        {
            get
            {
                return TyEFoG7H8P;
            }
        }

        public ILimitAlarm LimitAlarmLoLo
        {
            get
            {
                return RigFQPLy7M;
            }
        }

        /// <summary>
        /// Picks the bound by runtime type: a TagFloat gets float.MaxValue, any other numeric tag
        /// gets int.MaxValue, converted implicitly to ScriptVar.
        /// </summary>
        public virtual ScriptVar MAX_VALUE
        {
            get
            {
                if (this is TagFloat)
                    return float.MaxValue;
                else
                    return int.MaxValue;
            }
        }

        public virtual ScriptVar MIN_VALUE
        {
            get
            {
                // float.MinValue is the most negative finite float, about -3.4e38, not the
                // smallest positive value; other tags get int.MinValue, -2147483648.
                if (this is TagFloat)
                    return float.MinValue;
                else
                    return int.MinValue;
            }
        }

        public override EditorReference GetEditorReference()
        {
            // Without a parent, an empty parent name is passed so that Name is never read from
            // null.
            if (GetParent() != null)
                return new TagEditorReference(GetParent().Name, AtomicName, false);
            else
                return new TagEditorReference("", AtomicName, false);
        }
    }
}
