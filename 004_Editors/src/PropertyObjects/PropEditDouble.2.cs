/*
 * Holds a nullable double for the property editors, serialized under the name "Value", and raises
 * change notifications only when the new number differs in how it is formatted. Clone and SetValue
 * both copy through the Value setter, so copies also notify. CompareTo returns zero only for equal
 * contents and 1 otherwise. The common-property and sample flags are per-instance editor state
 * that Value does not touch.
 */
using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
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
                return this.m_dValue;
            }
			
			set
			{
                // The number counts reported by the converter for the new and old values decide
                // how they are compared below.
                int vnew = ExponentialToDoubleConverter.getDecimalCount(value, System.Globalization.CultureInfo.CurrentCulture);
                int vold = ExponentialToDoubleConverter.getDecimalCount(this.m_dValue, System.Globalization.CultureInfo.CurrentCulture);

                // A change is recognised when the counts differ, when both counts are zero and the
                // default text forms differ, or when both are positive and the exponential forms
                // at their own counts differ; otherwise the assignment is ignored and nothing is
                // raised.
                if (vnew != vold ||
                    (vnew == 0 && vold == 0 && !this.m_dValue.ToString().Equals(value.ToString())) ||
                    (vnew > 0 && vold > 0 && !this.m_dValue.Value.ToString("e" + vold.ToString(), System.Globalization.CultureInfo.InvariantCulture).Equals(value.Value.ToString("e" + vnew.ToString(), System.Globalization.CultureInfo.InvariantCulture))))
		        {
			        // The "changing" notice is skipped during undo or redo, but the "changed"
			        // notice below is raised either way.
			        if(!this.InUndoRedo)
			        {
                        this.SetChanging("Value");
                    }
			        this.m_dValue = value;
			        this.SetChanged("Value");
		        }
	        }        		
        }

        public virtual object Clone()
        {
            // Creating the runtime type lets subclasses call this and cast the result, but it
            // requires a public parameterless constructor.
            PropEditDouble propEditDouble = (PropEditDouble)Activator.CreateInstance(this.GetType());
            propEditDouble.Value = this.Value;
            return propEditDouble;
        }

        /// <summary>
        /// Two nulls compare as 0 and a single null as 1; with both set it returns
        /// other.CompareTo(this), so this 2 against other 5 gives 1.
        /// </summary>
        public virtual int CompareTo(object obj)
        {
            double? dValue;

            PropEditDouble other = obj as PropEditDouble;
            if (other == null)
            {
                return 1;
            }

            dValue = other.Value;
            if (dValue.HasValue)
            {
                dValue = this.Value;
                if (!dValue.HasValue)
                    return 1;
                double dValue1 = other.Value.Value;
                dValue = this.Value;
                return dValue1.CompareTo(dValue.Value);
            }
            else
            {
                dValue = this.Value;
                if (dValue.HasValue)
                    return 1;
                return 0;
            }
        }

        /// <summary>
        /// The property name is ignored; any argument that is not a PropEditDouble leaves the value
        /// unchanged.
        /// </summary>
        public virtual void SetValue(object newValue, string propertyName)
        {
            PropEditDouble originalPropEdit = newValue as PropEditDouble;
            if (originalPropEdit == null) return;
            this.Value = originalPropEdit.Value;
        }

        [Browsable(false)]
        public virtual bool IsCommonPropertyEqual
        {
            get
            {
                return this.m_bIsCommonPropertyEqual;
            }
            set
            {
                // Notification is raised only on an actual change of the flag.
                if (this.m_bIsCommonPropertyEqual != value)
                {
                    this.m_bIsCommonPropertyEqual = value;
                    this.SetChanged("IsCommonPropertyEqual");
                }
            }
        }

        private bool m_bIsCommonPropertyEqual;

        [Browsable(false)]
        public virtual bool IsSampleProperty
        {
            get
            {
                return this.m_bIsSampleProperty;
            }
            // Unlike the other properties this setter raises no notification.
            set
            {
                this.m_bIsSampleProperty = value;
            }
        }

        private bool m_bIsSampleProperty;

        public PropEditDouble() : base()
        { 
            // Fields are set directly so construction raises no notifications; the value starts at
            // 0 rather than null.
            m_dValue = 0;
            this.m_bIsCommonPropertyEqual = true;
        }
    }
}
