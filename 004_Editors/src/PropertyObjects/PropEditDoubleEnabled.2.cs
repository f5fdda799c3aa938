/*
 * Adds an enabled flag to the double property so an editor can switch the field on or off. Clone,
 * CompareTo and SetValue extend the base versions to cover the flag as well, and IsEnabled raises
 * a change notification only when its value really changes. The remaining overrides pass straight
 * through to the base flags.
 */
using System;
using System.ComponentModel;

namespace Editors.PropertyObjects
{
    public class PropEditDoubleEnabled : PropEditDouble, IPropertyEnabled, IDisposable
    {
        public bool IsEnabled
        {
            get
            {
                return this.m_bIsEnabled;
            }
            set
            {
                if (this.m_bIsEnabled != value)
                {
                    this.m_bIsEnabled = value;
                    this.SetChanged("IsEnabled");
                }
            }
        }

        private bool m_bIsEnabled;

        public PropEditDoubleEnabled() : base()
        {           
        }

        public override object Clone()
        {
            // The base clone builds the runtime type and copies Value, so the cast holds; the flag
            // is copied afterwards.
            PropEditDoubleEnabled propEditEnabled = (PropEditDoubleEnabled)base.Clone();
            propEditEnabled.IsEnabled = this.IsEnabled;
            return propEditEnabled;
        }

        /// <summary>
        /// Returns 0 only when the other object is of this type, the values compare equal and the
        /// flags match; every other case returns 1.
        /// </summary>
        public override int CompareTo(object obj)
        {
            PropEditDoubleEnabled other = obj as PropEditDoubleEnabled;

            if (other == null)
            {
                return 1;
            }

            if (base.CompareTo(other) != 0)
            {
                return 1;
            }

            bool b = other.IsEnabled;
            if (b.CompareTo(this.IsEnabled) == 0) return 0;
            return 1;
        }

        public override void SetValue(object newValue, string propertyName)
        {
            PropEditDoubleEnabled originalPropEditEnabled = newValue as PropEditDoubleEnabled;
            if (originalPropEditEnabled == null) return;

            // A name of "IsEnabled" copies only the flag; any other name copies only the value.
            if (propertyName != "IsEnabled") base.SetValue(newValue, propertyName);
            else this.IsEnabled = originalPropEditEnabled.IsEnabled;
        }

        [Browsable(false)]
        public override bool IsCommonPropertyEqual
        {
            get
            {
                return base.IsCommonPropertyEqual;
            }
            set
            {
                // The check before delegating means the base setter only runs, and only notifies,
                // when the flag actually differs.
                if (value != this.IsCommonPropertyEqual)
                {
                    base.IsCommonPropertyEqual = value;
                }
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
                base.IsSampleProperty = value;
            }
        }

    }
}
