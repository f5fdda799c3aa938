/*
 * Raises an alarm on a tag when two consecutive readings differ by more than a configured amount,
 * and raises its level when no reading has been stored for a configured number of seconds.
 * Settings are TagProperty slots numbered after the base alarm's parameters: variance at
 * base.NumParams, level-up time at +1, last stored value at +2 and the enable flag at +3. Check
 * compares the current tag value with the previous one and then stores it, which also restarts the
 * timer that TimeCheck measures. updateDeviation creates or releases the variance, time and
 * last-value properties as the enable flag changes. GetParams, SetParams and GetHeader exchange
 * the enable, time and variance columns in that order.
 */
using System;
using System.Collections.Generic;
using Kernel.Tag;
using System.Runtime.Serialization;
using Kernel.Messages;
using System.Xml.Serialization;
using Kernel.Helpers;
using ConfigSuite.Internationalization;
using Kernel.Protocol.Connection;

namespace Kernel.Alarm
{
	/// <summary>
	/// Scostamento allarme che si attiva quando la distanza tra due valori consecutivi di un tag e' superiore ad una soglia
	/// </summary>
	[DataContract(Name = "DeviationAlarm", Namespace = "Kernel.Alarm")]
	public class DeviationAlarm : AbstractAlarm, IDeviationAlarm, ITimeCheckedAlarm, IAlarmEnabled
	{
		/// <summary>
		/// Scostamento ammesso rispetto al  campionamento precedente
		/// </summary>
		[DataMember(Name = "Variance", Order = 5)]
		private TagProperty m_Variance;

		/// <summary>
		/// Il tempo minimo trascorso il quale l'allarme scatta
		/// </summary>
		[DataMember(Name = "TimeToLevelUp", Order = 6)]
		private TagProperty m_TimeToLevelUp;

		/// <summary>
		/// Allarme abilitato
		/// </summary>
		[DataMember(Name = "IsEnabled", Order = 7)]
		private TagProperty m_IsEnabled;

		/// <summary>
		/// The tag
		/// </summary>
		ITag m_tag = null;
		/// <summary>
		/// Mirrors the last stored reading into a float property of the tag; it is not a data
		/// member, so initTagProperties or updateDeviation recreate it.
		/// </summary>
		TagProperty m_propLastValidValue = null;

		/// <summary>
		/// Null until the first reading is stored; Check uses HasValue to tell the first reading,
		/// which is only stored, from later ones, which are compared.
		/// </summary>
		private double? m_lastValue = null;
		/// <summary>
		/// Set whenever LastValue is written, so it marks the time of the latest stored reading.
		/// </summary>
		private DateTime? m_timeLastValue = null;

		/// <summary>
		/// Both constructors start it as true.
		/// </summary>
		private bool m_canPush;
		private bool m_isDisposed;

		public ITag ParentTag {
			get {
				return m_tag;
			}
			set {
				m_tag = value;
			}
		}
		public DeviationAlarm() : base()
		{
			m_canPush = true;
		}
		
		public bool CanPush
		{
			get {
				return m_canPush;
			}
			set
			{
				m_canPush = value;
			}
		}

		/// <summary>
		/// When isEnabled is false only the enable flag is created, so Variance, TimeToLevelUp and
		/// PropLastValidValue stay null until updateDeviation runs with the flag set.
		/// </summary>
		public DeviationAlarm(ITag tag, bool isEnabled) : base(tag)
		{
			m_canPush = true;
			if (isEnabled)
			{
				m_Variance = new TagProperty(tag);
				m_Variance.Init(Kernel.Tag.EnumTagType.Float, base.NumParams);

				m_TimeToLevelUp = new TagProperty(tag);
				m_TimeToLevelUp.Init(Kernel.Tag.EnumTagType.Integer, (byte)(base.NumParams + 1));

				m_propLastValidValue = new TagProperty(tag);
				m_propLastValidValue.Init(EnumTagType.Float, (byte)(base.NumParams + 2));
			}

			m_IsEnabled = new TagProperty(tag);
			m_IsEnabled.Init(EnumTagType.Boolean, (byte)(base.NumParams + 3));
			m_IsEnabled.ValueBool = isEnabled;

			m_tag = tag;
		}

		/// <summary>
		/// Seeds the previous reading from the tag's current value and starts the timer, so the
		/// first Check compares against this value instead of only storing it.
		/// </summary>
		override public void initProperties(ITag tag)
		{
			base.initProperties(tag);
			m_tag = tag;
			m_lastValue = m_tag.Value.ValueReal;
			TimeLastValue = DateTime.Now;
			initTagProperties(tag);
		}

		/// <summary>
		/// Attaches the tag only to fields that still have none, so a tag bound earlier is kept.
		/// </summary>
		override public void SetTag(ITag tag)
		{
			if (m_tag == null)
			{
				m_tag = tag;
			}
			if (m_IsEnabled != null && m_IsEnabled.Tag == null)
			{
				m_IsEnabled.Tag = tag;
			}
			if (m_Variance != null && m_Variance.Tag == null)
			{
				m_Variance.Tag = tag;
			}
			if (m_TimeToLevelUp != null && m_TimeToLevelUp.Tag == null)
			{
				m_TimeToLevelUp.Tag = tag;
			}

			base.SetTag(tag);
		}

		/// <summary>
		/// Properties restored through the data contract arrive without a tag; this gives them
		/// their slot index and binds them, and recreates the last-value property when the alarm is
		/// enabled.
		/// </summary>
		private void initTagProperties(ITag tag)
		{
			if (m_Variance != null && m_Variance.Tag == null)
			{
				m_Variance.Index = base.NumParams;
				m_Variance.Tag = tag;
			}

			if (m_TimeToLevelUp != null && m_TimeToLevelUp.Tag == null)
			{
				m_TimeToLevelUp.Index = (byte)(base.NumParams + 1);
				m_TimeToLevelUp.Tag = tag;
			}

			if (m_IsEnabled != null && m_propLastValidValue == null && m_IsEnabled.ValueBool)
			{
				m_propLastValidValue = new TagProperty(tag);
				m_propLastValidValue.Init(EnumTagType.Float, (byte)(base.NumParams + 2));
			}

			if (m_IsEnabled != null)
			{
				if (m_IsEnabled.Tag == null)
				{
					m_IsEnabled.Index = (byte)(base.NumParams + 3);
					m_IsEnabled.Tag = tag;
				}
				// For numeric tags the enable flag is overwritten from the tag's own setting,
				// replacing any restored or constructor value.
				if (tag is TagNumeric)
				{
					m_IsEnabled.ValueBool = ((TagNumeric)tag).IsDeviationAlarmEnabled;
				}
			}

			AlarmType = AlarmFields.Deviation;
		}


		/// <summary>
		/// Crea o rilascia le proprieta' dell'allarme in base alla sua abilitazione
		/// </summary>
		public void updateDeviation()
		{
			// Enabling creates only the properties that are missing, so repeated calls keep
			// existing values.
			if (m_IsEnabled.ValueBool)
			{
				if (m_Variance == null)
				{
					m_Variance = new TagProperty(m_tag);
					m_Variance.Init(Kernel.Tag.EnumTagType.Float, base.NumParams);
				}

				if (m_TimeToLevelUp == null)
				{
					m_TimeToLevelUp = new TagProperty(m_tag);
					m_TimeToLevelUp.Init(Kernel.Tag.EnumTagType.Integer, (byte)(base.NumParams + 1));
				}

				if (m_propLastValidValue == null)
				{
					m_propLastValidValue = new TagProperty(m_tag);
					m_propLastValidValue.Init(EnumTagType.Float, (byte)(base.NumParams + 2));
				}
				updateAlarm(m_tag, true);
			}
			else
			{
				if (m_Variance != null)
				{
					m_Variance.Dispose();
					m_Variance = null;
				}

				if (m_TimeToLevelUp != null)
				{
					m_TimeToLevelUp.Dispose();
					m_TimeToLevelUp = null;
				}

				if (m_propLastValidValue != null)
				{
					m_propLastValidValue.Dispose();
					m_propLastValidValue = null;
				}
				// Disabling disposes and nulls all three properties before calling updateAlarm
				// with a null tag and false.
				updateAlarm(null, false);
			}
		}
		protected override void Deserialized(StreamingContext context)
		{
			base.Deserialized(context);
		}
		public override string Type => "Deviation";

		/// <summary>
		/// Any exception, such as from reading the tag value, is logged and swallowed, so one
		/// failing check does not stop the caller.
		/// </summary>
		override public void Check()
		{
			try
			{
				if (IsEnabled.ValueBool)
				{
					if (m_lastValue.HasValue)
					{
						if (m_tag == null) return;
						double currentValue = m_tag.Value.ValueReal;
						// Example: previous 10.0, current 12.5, Variance 2.0; the difference 2.5
						// exceeds 2.0 and setAlarm gets "12.5". A difference exactly equal to
						// Variance does not trigger.
						if (Math.Abs(currentValue - LastValue) > Variance.ValueReal)
						{
							setAlarm(true, currentValue.ToString());
						}

						// Stored after every comparison, triggered or not, so the next check
						// measures only the step from this reading.
						LastValue = m_tag.Value.ValueReal;
					}
					else
					{
						if (m_tag == null) return;
						LastValue = m_tag.Value.ValueReal;
					}
				}
            }
			catch (Exception Ex)
			{
				RuntimeLogger.Log(ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.error, RuntimeSource.Alarm, "DeviationAlarm Check " + Ex.Message, Ex);
			}
		}

		/// <summary>
		/// Does nothing until a reading time exists, that is, before initProperties or the first
		/// stored reading.
		/// </summary>
		public void TimeCheck()
		{
			if (TimeLastValue.HasValue)
			{
				if (IsEnabled.ValueBool)
				{  //se lo scostamento ha una durata superiore al livello di ritardo eleva il livello
					DateTime now = DateTime.Now;
					// Ticks are 100 ns, so 10^7 ticks are one second; with TimeToLevelUp 5 the
					// limit is 50,000,000 ticks, and the alarm level rises once more than 5 s pass
					// without a new stored value.
					if (now.Ticks - TimeLastValue.Value.Ticks > TimeToLevelUp.ValueInt * Math.Pow(10, 7))
					{
						setAlarm(false, null);
						// Restarting the timer spaces further level raises by the same interval.
						TimeLastValue = DateTime.Now;
					}
				}
			}
		}

		private double LastValue
		{
			get
			{
				// Returns 0 while no reading has been stored.
				return m_lastValue.GetValueOrDefault();
			}
			set
			{
				m_lastValue = value;
				if (m_propLastValidValue != null)
				{
					m_propLastValidValue.ValueReal = LastValue;
				}
				// Each stored reading restarts the TimeCheck timer.
				TimeLastValue = DateTime.Now;
			}
		}

		private DateTime? TimeLastValue
		{
			get
			{
				return m_timeLastValue;
			}
			set
			{
				m_timeLastValue = value;
			}
		}

		/// <summary>
		/// Gets the variance property.
		/// </summary>
		/// <value>The property.</value>
		public ITagProperty Variance
		{
			get
			{
				return m_Variance;
			}
		}

		public ITagProperty TimeToLevelUp
		{
			get
			{
				return m_TimeToLevelUp;
			}
		}

		public ITagProperty PropLastValidValue
		{
			get
			{
				return m_propLastValidValue;
			}
		}

		public ITagProperty IsEnabled
		{
			get
			{
				return m_IsEnabled;
			}
		}
		internal override byte NumParams => (byte)(base.NumParams + 3);

		/// <summary>
		/// A missing time or variance property is written as an empty column, so the column count
		/// stays the same whether the alarm is enabled or not.
		/// </summary>
		internal override void GetParams(StringLine sl)
		{
			base.GetParams(sl);
			sl.Add(m_IsEnabled.ValueString);
			sl.Add(m_TimeToLevelUp?.ValueString ?? string.Empty);
			sl.Add(m_Variance?.ValueString ?? string.Empty);
		}
		internal override void SetParams(StringLine sl, int offSet)
		{
			base.SetParams(sl, offSet);
			// Columns are read from offSet + base.NumParams in the order GetParams writes them.
			// Time and variance are null while the alarm is disabled; they are then skipped.
			m_IsEnabled.ValueString = sl.GetElement(offSet + base.NumParams);
			if (m_TimeToLevelUp != null)
				m_TimeToLevelUp.ValueString = sl.GetElement(offSet + base.NumParams + 1);
			if (m_Variance != null)
				m_Variance.ValueString = sl.GetElement(offSet + base.NumParams + 2);
		}

		/// <summary>
		/// Header order matches the column order written by GetParams.
		/// </summary>
		internal override void GetHeader(StringLine sl)
		{
			base.GetHeader(sl);
			sl.Add(StringTable.DeviationAlarm_Header_Enable);
			sl.Add(StringTable.DeviationAlarm_Header_Time);
			sl.Add(StringTable.DeviationAlarm_Header_Variance);
		}
		/// <summary>
		/// The m_isDisposed guard makes repeated calls harmless; owned properties and state are
		/// released only when disposing is true, while base.Dispose runs in either case.
		/// </summary>
		public override void Dispose(bool disposing)
		{
			if (!m_isDisposed)
			{
				if (disposing)
				{
					if (m_IsEnabled != null) {
						m_IsEnabled.Dispose();
						m_IsEnabled = null;
					}
					if (m_Variance != null)
					{
						m_Variance.Dispose();
						m_Variance = null;
					}
					if (m_TimeToLevelUp != null)
					{
						m_TimeToLevelUp.Dispose();
						m_TimeToLevelUp = null;
					}
					if (m_propLastValidValue != null)
					{
						m_propLastValidValue.Dispose();
						m_propLastValidValue = null;
					}
					m_lastValue = null;
					m_timeLastValue = null;
					m_tag = null;
				}
				base.Dispose(disposing);
				m_isDisposed = true;
			}
		}
		/// <summary>
		/// Each copied property is cloned against the given tag, so the clone's settings attach to
		/// that tag.
		/// </summary>
		public override Object Clone(Object tag)
		{
			DeviationAlarm clone = base.Clone(tag) as DeviationAlarm;
			if (m_Variance != null)
			{
				clone.m_Variance = m_Variance.Clone(tag) as TagProperty;
			}
			if (m_TimeToLevelUp !=null){
				clone.m_TimeToLevelUp = m_TimeToLevelUp.Clone(tag) as TagProperty;
			}
			if (m_IsEnabled != null)
			{
				clone.m_IsEnabled = m_IsEnabled.Clone(tag) as TagProperty;
			}
			return clone;
		}
	}
}
