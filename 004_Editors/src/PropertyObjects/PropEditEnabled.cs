/*
 * Extends PropEdit with two boolean flags, IsEnabled and AcceptReservedWords, and each one calls
 * SetChanged only when its value actually changes. Cloning, comparison and SetValue are overridden
 * so that IsEnabled is included when copying, testing equality and updating a single property.
 */
using System;

namespace Editors.PropertyObjects
{
	/// <summary>
	/// The data contract uses the base name PropEdit rather than this class's own name.
	/// </summary>
	[System.Runtime.Serialization.DataContract(Name = nameof(PropEdit), Namespace = "Editors.PropertyObjects")]
	public class PropEditEnabled : PropEdit, IPropertyEnabled
	{
		bool isEnabled;
		public bool IsEnabled
		{
			get { return isEnabled; }
			set
			{
				// Equal values return early, so assigning the current value raises no change
				// notification.
				if (isEnabled == value) return;
				isEnabled = value;
				SetChanged(nameof(IsEnabled));
			}
		}

		public PropEditEnabled()
		{ }

		#region ICloneable
		public override object Clone()
		{
			var clone = base.Clone() as PropEditEnabled;
			clone.IsEnabled = IsEnabled;
			return clone;
		}
		#endregion

		/// <summary>
		/// This works as an equality test, not an ordering. It returns 0 only when the base
		/// comparison gives 0 and both IsEnabled flags match, and it returns 1 in every other case,
		/// including a null or non-PropEditEnabled argument.
		/// </summary>
		public override int CompareTo(object obj)
		{
			PropEditEnabled o;
			bool compare;

			o = obj as PropEditEnabled;

			if (o == null)
				return 1;

			compare = o.IsEnabled;
			if (base.CompareTo(o) == 0)
			{
				if (compare.CompareTo(this.IsEnabled) == 0)
				{
					return 0;
				}
			}

			return 1;
		}

		public override void SetValue(object newValue, string propertyName)
		{
			PropEditEnabled o;

			o = newValue as PropEditEnabled;

			// A value that is not a PropEditEnabled is ignored here, so base properties are not
			// forwarded to base.SetValue in that case either.
			if (o == null)
				return;

			// Only IsEnabled is handled at this level; any other property name falls through to
			// the base class.
			if (propertyName == nameof(IsEnabled))
			{
				this.IsEnabled = o.IsEnabled;
				return;
			}

			base.SetValue(newValue, propertyName);
		}

		[System.ComponentModel.Browsable(false)]
		[System.Xml.Serialization.XmlIgnore]
		public override bool IsCommonPropertyEqual
		{
			get { return base.IsCommonPropertyEqual; }
			set { base.IsCommonPropertyEqual = value; }
		}

		[System.ComponentModel.Browsable(false)]
		[System.Xml.Serialization.XmlIgnore]
		public override bool IsSampleProperty { get => base.IsSampleProperty; set => base.IsSampleProperty = value; }

        bool acceptReservedWords;
		[System.ComponentModel.Browsable(false)]
		public bool AcceptReservedWords
        {
			get { return acceptReservedWords; }
			set 
			{ 
				if (acceptReservedWords == value) return;
				acceptReservedWords = value;
				SetChanged(nameof(AcceptReservedWords));
			}
		}
	}
}
