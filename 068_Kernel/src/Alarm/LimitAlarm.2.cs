/*
 * Implements a limit alarm that compares a tag's real value with a configured limit: Hi and HiHi
 * raise when the value is above it, other types when it is below. It adds two parameters after the
 * base alarm ones, the limit at index base.NumParams and the enable flag one index later. Both are
 * kept as TagProperty objects and written to and read from a StringLine in the order enable, then
 * limit. The limit property exists only while the alarm is enabled; updateLimits and SetParams
 * create it on demand, and updateLimits disposes it when the alarm is disabled. Dispose and Clone
 * handle both properties alongside the base alarm state.
 */
using System;
using System.Linq;
using System.Runtime.Serialization;
using Kernel.Tag;
using Kernel.Helpers;
using ConfigSuite.Internationalization;
using Kernel.Messages;

namespace Kernel.Alarm
{
    /// <summary>
    /// Lower or upper alarm.
    /// </summary>
    [DataContract(Namespace = "Kernel.Alarm", Name = "LimitAlarm")]
    public class LimitAlarm : AbstractAlarm, ILimitAlarm, IAlarm, ICloneable, IDisposable, IAlarmEnabled
    {
        /// <summary>
        /// The limit is held as a string-typed property so it can carry either a plain number or a
        /// percentage such as "20%"; it is null while the alarm is disabled.
        /// </summary>
        [DataMember(Name = "Limit", Order = 5)]
        private TagProperty m_limit = null;
        [DataMember(Name = "IsEnabled", Order = 7)]
        private TagProperty m_isEnabled = null;
        /// <summary>
        /// The tag whose current value Check compares against the limit.
        /// </summary>
        private ITag m_tag;
        private bool m_canPush;
        private bool m_disposed;

        /// <summary>Tag etiketi.</summary>
        public ITag ParentTag
        {
            get
            {
                return m_tag;
            }
            set
            {
                m_tag = value;
            }
        }
        /// <remarks/>
        public LimitAlarm()
        {
            m_canPush = true;
        }

        /// <summary>Constructor.</summary>
        public LimitAlarm(ITag tag, bool bUpper, AlarmFields alarmType, bool isEnabled)
            : base(tag)
        {
            // Both constructors start with pushing allowed; only the CanPush property changes it
            // afterwards.
            m_canPush = true;
            //Limit Alarminin yeri.
            AlarmType = alarmType;

            //Limit etiketi
            if (isEnabled)
            {
                // A disabled alarm gets no limit property at all, so Limit returns null and
                // GetParams writes an empty string in its column.
                m_limit = new TagProperty(tag);
                m_limit.Init(EnumTagType.String, base.NumParams);
            }

            //Enable Labeli olustur
            m_isEnabled = new TagProperty(tag);
            // The enable flag sits one index after the limit; for example, if the base alarm has 3
            // parameters, the limit is index 3 and the enable flag is index 4.
            m_isEnabled.Init(EnumTagType.Boolean, (byte)(base.NumParams + 1));
            m_isEnabled.ValueBool = isEnabled;

            m_tag = tag;
        }

        /// <summary>Limit alarm icin pulluble desteklenen true, desteklenmeyen false, simdiki hali hep true cunku her limit alarm tagi pullable.</summary>
        public bool CanPush
        {
            get
            {
                return m_canPush;
            }
            set
            {
                m_canPush = value;
            }
        }

        /// <remarks/>
        public override void initProperties(ITag tag)
        {
            //super.
            base.initProperties(tag);

            m_tag = tag;

            //create limit tag.
            createLimitTag(tag);
        }

        /// <remarks/>
        public override void SetTag(ITag tag)
        {
            // Each assignment fills a gap only, so a tag already bound to the alarm or to either
            // property is never replaced here.
            if (m_tag == null)
                m_tag = tag;

            if (m_isEnabled != null && m_isEnabled.Tag == null)
                m_isEnabled.Tag = tag;

            if (m_limit != null && m_limit.Tag == null)
                m_limit.Tag = tag;

            // Alarm kontrol edilen etiket anlamındadır.
            base.SetTag(tag);
        }

        /// <remarks/>
        private void createLimitTag(ITag c)
        {
            // Re-binds any property that has no tag, then for a TagNumeric copies the enable flag
            // that matches this alarm's level. For other tag kinds or other alarm types, the flag
            // keeps its current value.
            if (m_limit != null && m_limit.Tag == null)
            {
                m_limit.Index = base.NumParams;                          //Limit Indexi
                m_limit.Tag = c;
            }

            if (m_isEnabled == null)
                return;

            if (m_isEnabled.Tag == null)
            {
                m_isEnabled.Index = (byte)(base.NumParams + 1);          //Enable Indexi
                m_isEnabled.Tag = c;
            }

            if (c is TagNumeric)
            {
                if (AlarmType == AlarmFields.LoLo)
                {
                    m_isEnabled.ValueBool = ((TagNumeric)c).IsLimitAlarmLoLoEnabled;
                    return;
                }
                else if (AlarmType == AlarmFields.Hi)
                {
                    m_isEnabled.ValueBool = ((TagNumeric)c).IsLimitAlarmHiEnabled;
                    return;
                }
                else if (AlarmType == AlarmFields.HiHi)
                {
                    m_isEnabled.ValueBool = ((TagNumeric)c).IsLimitAlarmHiHiEnabled;
                    return;
                }
                else if (AlarmType == AlarmFields.Lo)
                {
                    m_isEnabled.ValueBool = ((TagNumeric)c).IsLimitAlarmLoEnabled;
                    return;
                }
            }
        }

        /// <summary>
        /// picking sonunda limitleri guncelliyor.
        /// </summary>
        public void updateLimits()
        {
            // When enabled, the limit property is created if missing and the alarm is re-evaluated
            // against the stored tag. When disabled, the limit is released and the alarm is
            // updated with no tag.
            if (m_isEnabled.ValueBool)
            {
                if (m_limit == null)
                {
                    m_limit = new TagProperty(m_tag);
                    m_limit.Init(EnumTagType.String, base.NumParams);
                }
                //picking sonundaki guncellenmis etiketten bakilmasi icin.
                updateAlarm(m_tag, true);
            }
            else
            {
                if (m_limit != null)
                {
                    m_limit.Dispose(); //Her seferinde biraktigimiz nesneleri yok edelim.
                    m_limit = null;
                }

                updateAlarm(null, false);
            }
        }

        /// <remarks/>
        protected override void Deserialized(StreamingContext context)
        {
            // A limit that arrives typed as Float is turned into a string so Check can look for a
            // percent sign.
            if (m_limit != null && m_limit.Type == EnumTagType.Float)
                m_limit.ChangeTypeToString();
            base.Deserialized(context);
        }

        /// <summary>Cesit üst limit veya alt limit alarmi mi</summary>
        public ITagProperty Limit
        {
            get
            {
                return m_limit;
            }
        }

        /// <summary>Enable Tagi dondurur</summary>
        public ITagProperty IsEnabled
        {
            get
            {
                return m_isEnabled;
            }
        }

        /// <summary>Is upper limit.</summary>
        public bool UpperLimit
        {
            get
            {
                if (AlarmType == AlarmFields.Hi)
                    return true;

                // Only Hi and HiHi count as upper limits; LoLo, Lo and any other type are treated
                // as lower limits.
                return AlarmType == AlarmFields.HiHi;
            }
        }

        /// <remarks/>
        public override string Type
        {
            get
            {
                // The "g" format yields the enum member's name, for example "HiHi".
                return Enum.Format(typeof(AlarmFields), AlarmType, "g");
            }
        }

        /// <summary>Kontrol et ve gerekirse alarmi set et.</summary>
        public override void Check()
        {
            try
            {
                if (m_tag == null)
                    return;

                //Etiket alinir ve set edilir.
                double value = m_tag.Value.ValueReal;

                // The plain numeric limit is the default and stays in place unless the percent
                // branch below succeeds.
                double lim = Limit.ValueReal;

                //% gonderilmis ise setpoint tag valuesu ile hesaplanmali, gonderilmemise adi sayidir, direk alinir.
                if (Limit.ValueString.Contains("%"))
                {
                    double percent;
                    ITagNumeric etiket = m_tag as ITagNumeric;
                    // With "20%" and a setpoint of 50, the limit becomes 20 * 50 / 100 = 10. If
                    // the tag is not an ITagNumeric, or the text without "%" does not parse, the
                    // plain value read above is kept.
                    if (etiket != null && double.TryParse(Limit.ValueString.Replace("%", ""), out percent))
                        lim = percent * etiket.SetPoint.ValueReal / 100.0;
                }

                // Comparisons are strict, so a value exactly equal to the limit does not raise the
                // alarm; for an upper limit of 10, the value 10.5 raises it and 10 does not.
                setAlarm(UpperLimit ? value > lim : value < lim, value.ToString());
            }
            catch (Exception exception)
            {
                // Any exception during the check is logged as a warning and the alarm state is
                // left unchanged.
                RuntimeLogger.Log(ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.Warning, RuntimeSource.Alarm, "LimitAlarm Check " + exception.Message, exception);
            }
        }

        /// <remarks/>
        internal override byte NumParams
        {
            get
            {
                // Accounts for the enable flag and the limit on top of the base parameter count.
                return (byte)(base.NumParams + 2);
            }
        }

        /// <remarks/>
        internal override void GetParams(StringLine sl)
        {
            //base = MaxNumber, Timeout, Message
            base.GetParams(sl);

            //Limit Enable Flag ==> IsEnabled
            sl.Add(IsEnabled.ValueString);

            //Limit
            sl.Add(Limit != null ? Limit.ValueString : string.Empty);
        }

        /// <remarks/>
        internal override void SetParams(StringLine sl, int offSet)
        {
            // The enable flag is read from offSet + base.NumParams and the limit from the next
            // element, matching the order GetParams writes. For offSet 0 and 3 base parameters,
            // that is elements 3 and 4.
            base.SetParams(sl, offSet);

            //Is Enabled bu tag ile okunuyor.
            IsEnabled.ValueString = sl.GetElement(offSet + base.NumParams);

            //Limit
            if (m_limit == null && m_isEnabled.ValueBool)
            {
                // The limit property is created once the enable flag has been read as true. An
                // existing limit is still filled from its column even when the flag reads false.
                m_limit = new TagProperty(m_tag);
                m_limit.Init(EnumTagType.String, base.NumParams);
            }
            if (m_limit != null)
                Limit.ValueString = sl.GetElement(offSet + base.NumParams + 1);

        }

        /// <remarks/>
        internal override void GetHeader(StringLine sl)
        {
            // Header columns follow the same order as GetParams, enable flag first and limit
            // second, so headers line up with values.
            base.GetHeader(sl);
            //Enable flag
            sl.Add(StringTable.LimitAlarm_Header_Enable);

            //Limit
            sl.Add(StringTable.LimitAlarm_Header_Limit);
        }

        /// <remarks/>
        public override void Dispose(bool disposing)
        {
            // Makes repeated Dispose calls no-ops once disposal has completed.
            if (m_disposed)
                return;

            if (disposing)
            {
                if (m_isEnabled != null)
                {
                    m_isEnabled.Dispose();
                    m_isEnabled = null;
                }

                if (m_limit != null)
                {
                    m_limit.Dispose();
                    m_limit = null;
                }

                m_tag = null;
            }

            // Base disposal runs whether or not managed resources were released above.
            base.Dispose(disposing);

            m_disposed = true;
        }

        /// <remarks/>
        public override object Clone(object tag)
        {
            // The base clone is cast to LimitAlarm, and its property fields are then replaced with
            // clones of this alarm's properties made against the given tag.
            LimitAlarm la = base.Clone(tag) as LimitAlarm;
            if (m_isEnabled != null)
                la.m_isEnabled = m_isEnabled.Clone(tag) as TagProperty;

            if (m_limit != null)
                la.m_limit = m_limit.Clone(tag) as TagProperty;
            return la;
        }
    }
}
