/*
 * Loads a numeric tag's settings from a parsed line of fields and copies value-field event hookups
 * from another tag. SetParams reads the base tag fields first, then min, max, engineering units
 * and set point, then a variable-length run of alarm blocks whose positions depend on which alarms
 * are enabled. CopyEventsFrom carries event subscriptions for the four value fields across from
 * another numeric tag, after the base tag's own events.
 */
using Kernel.Helpers;

namespace Kernel.Tag
{
    public abstract partial class TagNumeric : AbstractTag, ITagNumeric
    {
        protected override void SetParams( StringLine sl )
        {
            // The base fields are read first, and base.NumParams then gives the column where the
            // numeric fields start.
            base.SetParams( sl );
            string str = sl.GetElement(0);
            // If element 0 fails the type check, only the base fields are applied, and limits,
            // units, set point and alarms keep whatever values they already had.
            if (!IsTypeCompatible(str))
                return;

            // For an integer tag, min text that int.TryParse rejects, such as an empty field or
            // "1.5", is replaced by int.MinValue, so the lower limit is unbounded. Other numeric
            // tags pass the text through unchanged.
            string limitText = sl.GetElement(base.NumParams);
            if (this is TagInteger)
            {
                int test;
                if (!int.TryParse(limitText, out test))
                    limitText = int.MinValue.ToString();
            }
            _minValue.ValueString = limitText;

            // Max follows the same rule one column later, falling back to int.MaxValue for integer
            // tags.
            limitText = sl.GetElement(base.NumParams + 1);
            if (this is TagInteger)
            {
                int test;
                if (!int.TryParse(limitText, out test))
                    limitText = int.MaxValue.ToString();
            }
            _maxValue.ValueString = limitText;

            // Units and set point sit at fixed offsets 2 and 3 past the base fields and are passed
            // through as text without any parsing.
            _engUnits.ValueString = sl.GetElement(base.NumParams + 2);

            _setPoint.ValueString = sl.GetElement(base.NumParams + 3);

            // Alarm settings sit back to back after the four fixed fields, in the order LoLo, Lo,
            // Hi, HiHi, deviation, freeze, watchdog. A disabled alarm takes no columns, so each
            // start index adds the NumParams of every enabled alarm before it. With LoLo and Hi
            // enabled and _limitAlarmLoLo.NumParams of 3, Hi starts at base.NumParams + 7.
            if (IsLimitAlarmLoLoEnabled)
                _limitAlarmLoLo.SetParams(sl, base.NumParams + 4);

            if (IsLimitAlarmLoEnabled)
                _limitAlarmLo.SetParams(sl, base.NumParams + 4 +
                    (IsLimitAlarmLoLoEnabled ? _limitAlarmLoLo.NumParams : 0));

            if (IsLimitAlarmHiEnabled)
                _limitAlarmHi.SetParams(sl, base.NumParams + 4 +
                    (IsLimitAlarmLoLoEnabled ? _limitAlarmLoLo.NumParams : 0) +
                    (IsLimitAlarmLoEnabled ? _limitAlarmLo.NumParams : 0));

            if (IsLimitAlarmHiHiEnabled)
                _limitAlarmHiHi.SetParams(sl, base.NumParams + 4 +
                    (IsLimitAlarmLoLoEnabled ? _limitAlarmLoLo.NumParams : 0) +
                    (IsLimitAlarmLoEnabled ? _limitAlarmLo.NumParams : 0) +
                    (IsLimitAlarmHiEnabled ? _limitAlarmHi.NumParams : 0));

            if (IsDeviationAlarmEnabled)
                _deviationAlarm.SetParams(sl, base.NumParams + 4 +
                    (IsLimitAlarmLoLoEnabled ? _limitAlarmLoLo.NumParams : 0) +
                    (IsLimitAlarmLoEnabled ? _limitAlarmLo.NumParams : 0) +
                    (IsLimitAlarmHiEnabled ? _limitAlarmHi.NumParams : 0) +
                    (IsLimitAlarmHiHiEnabled ? _limitAlarmHiHi.NumParams : 0));

            if (IsFreezeAlarmEnabled)
                _freezeAlarm.SetParams(sl, base.NumParams + 4 +
                    (IsLimitAlarmLoLoEnabled ? _limitAlarmLoLo.NumParams : 0) +
                    (IsLimitAlarmLoEnabled ? _limitAlarmLo.NumParams : 0) +
                    (IsLimitAlarmHiEnabled ? _limitAlarmHi.NumParams : 0) +
                    (IsLimitAlarmHiHiEnabled ? _limitAlarmHiHi.NumParams : 0) +
                    (IsDeviationAlarmEnabled ? _deviationAlarm.NumParams : 0));

            // The watchdog block comes last, so its start sums the widths of all six enabled
            // blocks before it.
            if (IsWatchDogAlarmEnabled)
                _watchDogAlarm.SetParams(sl, base.NumParams + 4 +
                                (IsLimitAlarmLoLoEnabled ? _limitAlarmLoLo.NumParams : 0) +
                                (IsLimitAlarmLoEnabled ? _limitAlarmLo.NumParams : 0) +
                                (IsLimitAlarmHiEnabled ? _limitAlarmHi.NumParams : 0) +
                                (IsLimitAlarmHiHiEnabled ? _limitAlarmHiHi.NumParams : 0) +
                                (IsDeviationAlarmEnabled ? _deviationAlarm.NumParams : 0) +
                                (IsFreezeAlarmEnabled ? _freezeAlarm.NumParams : 0));
        }

        internal override void CopyEventsFrom(AbstractTag tag)
        {
            // Base events are copied even when the source is not a TagNumeric.
            base.CopyEventsFrom(tag);
            var tag_numeric = tag as TagNumeric;
            // A source of another tag kind has no numeric fields to copy from, so only its base
            // events are taken over.
            if (tag_numeric == null)
                return;
            // Only the four value fields have their events copied here; the alarm objects are left
            // as they are.
            _minValue.CopyEvents(tag_numeric._minValue);
            _maxValue.CopyEvents(tag_numeric._maxValue);
            _engUnits.CopyEvents(tag_numeric._engUnits);
            _setPoint.CopyEvents(tag_numeric._setPoint);
        }
    }
}
