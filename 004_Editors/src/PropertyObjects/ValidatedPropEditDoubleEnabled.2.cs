/*
 * Extends the validated double property editor with an enabled flag, true by default, that calls
 * SetChanged only when it flips. Clone, CompareTo and SetValue each add the flag to the base
 * behaviour, and two inherited properties are hidden from browsing.
 */
using System;
using System.ComponentModel;
using System.Runtime.Serialization;

namespace Editors.PropertyObjects
{
	#region ValidatedPropEditDoubleEnabled snippet

	[DataContract(Name = "ValidatedPropEditDoubleEnabled", Namespace = "Editors.PropertyObjects")]
	public class ValidatedPropEditDoubleEnabled : ValidatedPropEditDouble, IPropertyEnabled, IDisposable
	{

		#region PropertyEnabled part

		// Selector support
		bool blIsEnabled = true;		// default value is Enabled cell (not greyed-out)
		public bool IsEnabled
		{
			get { return blIsEnabled; }
			set
			{
				// Unchanged values return early so no redundant notification fires.
				if (blIsEnabled == value) return;
				blIsEnabled = value;
				SetChanged("IsEnabled");
			}
		}
		#endregion PropertyEnabled part




		public ValidatedPropEditDoubleEnabled()
		{
		}

		public override Object Clone()
		{
			// The cast below requires base.Clone to return this type; the flag is then copied onto
			// the copy.
			Object oCopy = base.Clone();
			((ValidatedPropEditDoubleEnabled)oCopy).IsEnabled = IsEnabled;
			return oCopy;
		}

		public override int CompareTo(Object obj)
		{
			if (obj is ValidatedPropEditDoubleEnabled oCompare)
			{
				if (base.CompareTo(oCompare) == 0)
				{
					bool blOtherEnabled = oCompare.IsEnabled;
					// Returns only 0 or 1: any IsEnabled difference means unequal, with no
					// ordering.
					if (blOtherEnabled.CompareTo(IsEnabled) != 0) return 1;
					return 0;
				}
			}
			return 1;
		}

		public override void SetValue(Object newValue, string propertyName)
		{
			if (newValue is ValidatedPropEditDoubleEnabled value)
			{
				// Values not of this type are ignored for every property name.
				if (propertyName == "IsEnabled") { IsEnabled = value.IsEnabled; return; }
				base.SetValue(newValue, propertyName);
			}
		}


		#region Overriden public properties with replacement [Browsable(false)] tags
		[Browsable(false)]
		public override bool IsCommonPropertyEqual
		{
			get { return base.IsCommonPropertyEqual; }
			set { base.IsCommonPropertyEqual = value; }
		}
		[Browsable(false)]
		public override bool IsSampleProperty
		{
			get { return base.IsSampleProperty; }
			set { base.IsSampleProperty = value; }
		}

		#endregion Overriden public properties with replacement [Browsable(false)] tags
	}


	#endregion ValidatedPropEditDoubleEnabled snippet
}
