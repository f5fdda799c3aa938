using Kernel.Helpers;

namespace Kernel.Tag
{
    public abstract partial class TagNumeric : AbstractTag, ITagNumeric
    {
        protected override void SetParams( StringLine sl )
        {
            base.SetParams( sl );
            // An incompatible type in element 0 leaves only the base settings applied; the numeric
            // fields keep their earlier values.
            string str = sl.GetElement(0);
            if (!IsTypeCompatible(str))
                return;

            // For TagInt, a missing or non-integer lower limit becomes int.MinValue; other numeric
            // types take the text as it stands.
            string str1 = sl.GetElement(base.NumParams);
            if (this is TagInt)
            {
                int test;
                if (!int.TryParse(str1, out test))
                    str1 = int.MinValue.ToString();
            }
            _minValue.ValueString = str1;

            // A missing or non-integer TagInt upper limit becomes int.MaxValue.
            str1 = sl.GetElement(base.NumParams + 1);
            if (this is TagInt)
            {
                int test;
                if (!int.TryParse(str1, out test))
                    str1 = int.MaxValue.ToString();
            }
            _maxValue.ValueString = str1;

            nKdFWhPi4L.ValueString = sl.GetElement(base.NumParams + 2);

            HFUFxqaLsC.ValueString = sl.GetElement(base.NumParams + 3);

            // Alarm settings sit back to back after the four fixed fields, in the order LoLo, Lo,
            // Hi, HiHi, deviation, freeze, watchdog. A disabled alarm takes no columns, so each
            // start index adds the NumParams of every enabled alarm before it. With LoLo and Hi
            // enabled and RigFQPLy7M.NumParams of 3, Hi starts at base.NumParams + 7.
            if (IsLimitAlarmLoLoEnabled)
                RigFQPLy7M.SetParams(sl, base.NumParams + 4);

            if (IsLimitAlarmLoEnabled)
                D0EFkIOX1U.SetParams(sl, base.NumParams + 4 +
                    (IsLimitAlarmLoLoEnabled ? RigFQPLy7M.NumParams : 0));

            if (IsLimitAlarmHiEnabled)
                BSDFhh4p3q.SetParams(sl, base.NumParams + 4 +
                    (IsLimitAlarmLoLoEnabled ? RigFQPLy7M.NumParams : 0) +
                    (IsLimitAlarmLoEnabled ? D0EFkIOX1U.NumParams : 0));

            if (IsLimitAlarmHiHiEnabled)
                TyEFoG7H8P.SetParams(sl, base.NumParams + 4 +
                    (IsLimitAlarmLoLoEnabled ? RigFQPLy7M.NumParams : 0) +
                    (IsLimitAlarmLoEnabled ? D0EFkIOX1U.NumParams : 0) +
                    (IsLimitAlarmHiEnabled ? BSDFhh4p3q.NumParams : 0));

            if (IsDeviationAlarmEnabled)
                ETvFp9G2ZH.SetParams(sl, base.NumParams + 4 +
                    (IsLimitAlarmLoLoEnabled ? RigFQPLy7M.NumParams : 0) +
                    (IsLimitAlarmLoEnabled ? D0EFkIOX1U.NumParams : 0) +
                    (IsLimitAlarmHiEnabled ? BSDFhh4p3q.NumParams : 0) +
                    (IsLimitAlarmHiHiEnabled ? TyEFoG7H8P.NumParams : 0));

            if (IsFreezeAlarmEnabled)
                hiJFitZryM.SetParams(sl, base.NumParams + 4 +
                    (IsLimitAlarmLoLoEnabled ? RigFQPLy7M.NumParams : 0) +
                    (IsLimitAlarmLoEnabled ? D0EFkIOX1U.NumParams : 0) +
                    (IsLimitAlarmHiEnabled ? BSDFhh4p3q.NumParams : 0) +
                    (IsLimitAlarmHiHiEnabled ? TyEFoG7H8P.NumParams : 0) +
                    (IsDeviationAlarmEnabled ? ETvFp9G2ZH.NumParams : 0));

            if (IsWatchDogAlarmEnabled)
                pZsFNoxtEg.SetParams(sl, base.NumParams + 4 +
                                (IsLimitAlarmLoLoEnabled ? RigFQPLy7M.NumParams : 0) +
                                (IsLimitAlarmLoEnabled ? D0EFkIOX1U.NumParams : 0) +
                                (IsLimitAlarmHiEnabled ? BSDFhh4p3q.NumParams : 0) +
                                (IsLimitAlarmHiHiEnabled ? TyEFoG7H8P.NumParams : 0) +
                                (IsDeviationAlarmEnabled ? ETvFp9G2ZH.NumParams : 0) +
                                (IsFreezeAlarmEnabled ? hiJFitZryM.NumParams : 0));
        }

        internal override void CopyFrom(AbstractTag tag)
        {
            base.CopyFrom(tag);
            var tag_numeric = tag as TagNumeric;
            // A non-numeric source still gets the base copy; only the numeric event carry-over is
            // skipped.
            if (tag_numeric == null)
                return;
            _minValue.CopyEvents(tag_numeric._minValue);
            _maxValue.CopyEvents(tag_numeric._maxValue);
            nKdFWhPi4L.CopyEvents(tag_numeric.nKdFWhPi4L);
            HFUFxqaLsC.CopyEvents(tag_numeric.HFUFxqaLsC);
        }
    }
}
