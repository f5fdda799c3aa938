/*
 * Extends the validated integer edit with an enabled flag that takes part in change notices,
 * cloning, comparison and value transfer. Clone copies the flag after the base clone, CompareTo
 * reports a difference if either the base state or the flag differs, and SetValue routes the flag
 * by name and passes every other property name to the base. The flag starts false.
 */
using System;
using Kernel;
using System.Windows;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Xml.Serialization;
using System.Runtime.Serialization;

namespace Editors.PropertyObjects
{
    /// <summary>
    /// Implements an integer edit class that implements all editing like ValidatedIntEdit
    /// but also <see cref="IPropertyEnabled"/> interface.
    /// </summary>
    [DataContract(Name = "ValidatedPropEditIntEnabled", Namespace = "Editors.PropertyObjects")]
    public class ValidatedPropEditIntEnabled : ValidatedPropEditInt, IPropertyEnabled, IDisposable
    {
        private bool m_fIsEnabled;

        #region IPropertyEnabled interface
        public bool IsEnabled
        {
            get { return m_fIsEnabled; }
            set
            {
                // A notice is raised only on a real change, so assigning the current value raises
                // nothing.
                if(m_fIsEnabled != value)
                {
                    m_fIsEnabled = value;
                    SetChanged(nameof(IsEnabled));
                }
            }
        }
        #endregion IPropertyEnabled interface
        #region constructors
        /// <summary>
        /// Constructs a ValidatedPropEditIntEnabled object to represent an integer 
        /// value.
        /// </summary>
        public ValidatedPropEditIntEnabled() : base()
        {
            m_fIsEnabled = false;
        }
        #endregion constructors

        public override object Clone()
        {
            var ret = base.Clone() as ValidatedPropEditIntEnabled;
            // The flag is copied through the setter, so the clone raises a notice only if its flag
            // differs from this one.
            ret.IsEnabled = IsEnabled;
            return ret;
        }

        public override int CompareTo(object obj)
        {
            if (obj == null)
                return 1;
            
            if (obj is not ValidatedPropEditIntEnabled op)
            {
                return 1;
            }

            // This is an equality test rather than an ordering: any difference gives 1, never -1.
            // For example, equal base state with this enabled and the other disabled gives 1.
            if (base.CompareTo(op) != 0) return 1;

            if (op.IsEnabled.CompareTo(IsEnabled) != 0)
            {
                return 1;
            }
           
            return 0;
        }


        public override void SetValue(object newValue, string propertyName)
        {            
            // A source of any other type is ignored, and the value is read from the source's
            // property of the same name.
            var op = newValue as ValidatedPropEditIntEnabled;
            if (op == null)
                return;

            // Name points to a special property value
            if (propertyName == nameof(IsEnabled))
            {
                IsEnabled = op.IsEnabled;
            }
            else // General case, common to all extended property classes including this one
                base.SetValue(newValue, propertyName);
        }

        /// <summary>
        /// These overrides only delegate to the base and add the attribute that hides them from
        /// property grids.
        /// </summary>
        [Browsable(false)]
        public override bool IsCommonPropertyEqual
        {
            get => base.IsCommonPropertyEqual;
            set
            {
                base.IsCommonPropertyEqual = value;
            }
        }
        [Browsable(false)]
        public override bool IsSampleProperty
        {
            get => base.IsSampleProperty;
            set
            {
                base.IsSampleProperty = value;
            }
        }

    }
}
