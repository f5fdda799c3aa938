/*
 * Holds an optional double for property editors and reports edits through the base container's
 * SetChanging and SetChanged hooks. The Value setter decides whether an assignment counts as a
 * change. Clone, SetValue and CompareTo copy or compare that value between instances, and two
 * flags mark common-property equality and sample use.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using System.Runtime.Serialization;
using WPFHelpers.Converters;

namespace Editors.PropertyObjects
{
	public class PropEditDouble : AbstractPropertyContainer, ICloneable, IComparable, ICommonTagProperty
	{
		[DataMember(Name = "Value")]
		protected double? m_dValue;

		[HideProperty]
		public virtual double? Value
		{
			get
			{
				return m_dValue;
			}
			set
			{
				int iValueCount = ExponentialToDoubleConverter.getDecimalCount(value, CultureInfo.CurrentCulture);
				int iThisDecimalCount = ExponentialToDoubleConverter.getDecimalCount(m_dValue, CultureInfo.CurrentCulture);

				// Counts as a change when the getDecimalCount results differ, when both are zero
				// and the default ToString texts differ, or when both are positive and the
				// invariant exponential texts, each at its own count, differ; otherwise nothing is
				// stored or raised.
				if ((iValueCount != iThisDecimalCount) || (iValueCount == 0) && (iThisDecimalCount == 0) && !this.m_dValue.ToString().Equals(value.ToString()) || (iValueCount > 0) && (iThisDecimalCount > 0) && !this.m_dValue.Value.ToString($"e{iThisDecimalCount.ToString()}", CultureInfo.InvariantCulture).Equals(value.Value.ToString($"e{iValueCount.ToString()}", CultureInfo.InvariantCulture)))
				{
					// SetChanging is skipped during undo or redo, but SetChanged below is still
					// raised.
					if (!InUndoRedo)
					{
						SetChanging(nameof(Value));
					}
					m_dValue = value;
					SetChanged(nameof(Value));
				}
			}
		}

		public virtual object Clone()
		{
			// Creating the runtime type lets derived classes reuse this clone, so they need a
			// parameterless constructor.
			PropEditDouble propEditDouble = (PropEditDouble)System.Activator.CreateInstance(this.GetType());
			propEditDouble.Value = this.Value;
			return propEditDouble;
		}

		public virtual int CompareTo(object obj)
		{
			PropEditDouble secondPropEditDouble = obj as PropEditDouble;
			if (secondPropEditDouble == null) //Compare nicht möglich, da es sich um unterschiedliche Typen handelt
				return 1;

			double? dValueOfExtern = secondPropEditDouble.Value;
			if (!dValueOfExtern.HasValue)
			{
				if (!Value.HasValue)
					return 0;
				return 1;
			}
			if (!Value.HasValue)
				return 1;
			// Compares the other value against this one, so this 2.0 against other 5.0 gives 1;
			// two nulls give 0.
			return dValueOfExtern.Value.CompareTo(Value.Value);
		}

		public virtual void SetValue(Object newValue, string propertyName)
		{
			PropEditDouble newPropEditDouble = newValue as PropEditDouble;
			if (newPropEditDouble == null)
			{
				return;
			}
			// propertyName is ignored, and going through the setter keeps change detection and
			// notification.
			this.Value = newPropEditDouble.Value;

		}

		private bool m_bIsCommonPropertyEqual = true;

		[Browsable(false)]
		public virtual bool IsCommonPropertyEqual
		{
			get
			{
				return m_bIsCommonPropertyEqual;
			}
			set
			{
				if (m_bIsCommonPropertyEqual != value)
				{
					m_bIsCommonPropertyEqual = value;
					SetChanged(nameof(IsCommonPropertyEqual));
				}
			}
		}

		private bool m_bIsSampleProperty = false;

		[Browsable(false)]
		public virtual bool IsSampleProperty
		{
			get
			{
				return m_bIsSampleProperty;
			}
			set
			{
				if (m_bIsSampleProperty == value)
				{
					return;
				}
				// Unlike IsCommonPropertyEqual, this flag raises no change notification.
				m_bIsSampleProperty = value;
			}
		}

		public PropEditDouble()
		{
			// New instances start at 0.0 rather than null.
			m_dValue = 0.0;
		}
	}
}
