/*
 * Extends the double property with an enabled flag that is cloned, compared and copied along with
 * the value. Clone and SetValue build on the base versions, and CompareTo only separates equal
 * from unequal.
 */
using System;
using System.ComponentModel;

namespace Editors.PropertyObjects
{
	public class PropEditDoubleEnabled : PropEditDouble, IPropertyEnabled, IDisposable
	{
		#region IPropertyEnabled Members

		private bool m_bIsEnabled;
		public bool IsEnabled
		{
			get
			{
				return m_bIsEnabled;
			}
			set
			{
				// Notifies only on an actual change.
				if (m_bIsEnabled == value)
				{
					return;
				}
				m_bIsEnabled = value;
				SetChanged(nameof(IsEnabled));
			}
		}

		#endregion

		public PropEditDoubleEnabled()
			: base()
		{
		}

		public override object Clone()
		{
			// The base clone creates the runtime type, so this cast holds.
			PropEditDoubleEnabled myobj = (PropEditDoubleEnabled)base.Clone();
			myobj.IsEnabled = this.IsEnabled;
			return myobj;
		}

		public override int CompareTo(object obj)
		{
			PropEditDoubleEnabled propDoubleEnabled = obj as PropEditDoubleEnabled;
			if (propDoubleEnabled == null)
			{
				return 1;
			}
			// Any difference returns 1 rather than an ordering, and 0 means both value and flag
			// match.
			if (base.CompareTo(propDoubleEnabled) != 0) //Basisklasse beinhaltet alle Elemente, außer der IsEnabled Property. 
			{
				return 1;
			}

			if (propDoubleEnabled.IsEnabled.CompareTo(IsEnabled) != 0)
			{
				return 1;
			}

			return 0;
		}

		public override void SetValue(object newValue, string propertyName)
		{
			PropEditDoubleEnabled newPropEditDouble = newValue as PropEditDoubleEnabled;
			if (newPropEditDouble == null)
			{
				return;
			}
			// Naming IsEnabled copies only the flag; any other name goes to the base, which copies
			// only Value.
			if (propertyName == nameof(IsEnabled))
			{
				this.IsEnabled = newPropEditDouble.IsEnabled;
				return;
			}
			base.SetValue(newValue, propertyName);
		}

		/// <summary>
		/// This override and IsSampleProperty below only forward to the base.
		/// </summary>
		[Browsable(false)]
		public override bool IsCommonPropertyEqual
		{
			get
			{
				return base.IsCommonPropertyEqual;
			}
			set
			{
				base.IsCommonPropertyEqual = value;
			}
		}

		[Browsable(false)]
		public override bool IsSampleProperty
		{
			get
			{
				return base.IsSampleProperty;
			}
			set
			{
				if (base.IsSampleProperty == value)
				{
					return;
				}
				base.IsSampleProperty = value;
			}
		}
	}
}
