/*
 * Extends the int property with an IsEnabled flag and layers that flag over the base Value logic
 * in cloning, comparing and copying. Clone relies on the base creating the runtime type. CompareTo
 * reduces to an equality test over both Value and the flag. SetValue uses the property name to
 * choose which field to copy.
 */
using System;

namespace Editors.PropertyObjects
{
    public class PropEditIntEnabled : PropEditInt, IPropertyEnabled, IDisposable
    {
        /// <summary>
        /// Separate from the inherited IsEnable, which starts true; this flag starts false.
        /// </summary>
        private bool isEnabled;

        public bool IsEnabled
        {
            get { return this.isEnabled; }
            set
            {
                if (this.isEnabled != value)
                {
                    this.isEnabled = value;

                    this.SetChanged("IsEnabled");
                }
            }
        }

        public PropEditIntEnabled()
            : base()
        {
        }

        public override object Clone()
        {
            // The base creates an instance of the runtime type, so this cast holds for this class
            // and its subclasses.
            PropEditIntEnabled enabled = (PropEditIntEnabled)base.Clone();

            enabled.IsEnabled = this.IsEnabled;

            return enabled;
        }


        /// <summary>
        /// Returns 0 only when the other object is a PropEditIntEnabled with equal Value and equal
        /// IsEnabled, and returns 1 in every other case. It therefore acts as an equality test
        /// rather than an ordering: values 4 and 4 with flags true and false give 1.
        /// </summary>
        public override int CompareTo(object obj)
        {
            if (obj == null)
            {
                return 1;
            }
            else
            {
                PropEditIntEnabled m_oProp = obj as PropEditIntEnabled;

                if (m_oProp == null)
                {
                    return 1;

                }
                else
                {
                    if (base.CompareTo(m_oProp) == 0)
                    {
                        bool bTemp = m_oProp.IsEnabled;

                        if (bTemp.CompareTo(this.IsEnabled) == 0)
                            return (0);
                        else
                            return (1);
                    }
                    else
                    {
                        return 1;
                    }
                }
            }

        }

        public override void SetValue(object newValue, string propertyName)
        {
            // Only PropEditIntEnabled input is applied; a plain PropEditInt is ignored here even
            // though the base would accept it.
            PropEditIntEnabled oTemp = newValue as PropEditIntEnabled;

            if (oTemp != null)
            {
                // The name IsEnabled copies only the flag; any other name falls through to the
                // base, which copies Value.
                if (propertyName == "IsEnabled")
                {
                    this.IsEnabled = oTemp.IsEnabled;
                }
                else
                {
                    base.SetValue(newValue, propertyName);
                }
            }

        }

        [System.ComponentModel.Browsable(false)]
        public override bool IsCommonPropertyEqual
        {
            get { return base.IsCommonPropertyEqual; }
            set { base.IsCommonPropertyEqual = value; }
        }

        [System.ComponentModel.Browsable(false)]
        public override bool IsSampleProperty
        {
            get { return base.IsSampleProperty; }
            set { base.IsSampleProperty = value; }
        }
    }
}
