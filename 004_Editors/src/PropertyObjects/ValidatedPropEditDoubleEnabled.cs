/*
 * Adds an enabled flag to the validated double property editor and carries it through cloning,
 * comparison and per-property value copying. The flag raises a change notification only when it
 * actually changes, and the overridden common and sample flags only hide the inherited ones from
 * property browsers.
 */
using System;
using System.Runtime.Serialization;

namespace Editors.PropertyObjects
{
    /// <summary>
    /// Value editor and validater for a property type double that is used in a ValidatedDoubleEdit component
    /// </summary>
    [DataContract(Namespace = "Editors.PropertyObjects")]
    public class ValidatedPropEditDoubleEnabled : ValidatedPropEditDouble, IPropertyEnabled, IDisposable
    {
        private bool _isEnabled = true;
        public bool IsEnabled
        {
            get 
            { 
                return _isEnabled; 
            }
            set
            {
                // Assigning the same value raises no notification, so bound views are not
                // refreshed needlessly.
                if (_isEnabled != value)
                {
                    _isEnabled = value;
                    SetChanged("IsEnabled");
                }
            }
        }

        public ValidatedPropEditDoubleEnabled() : base()
        {
        }

        public override object Clone()
        {
            ValidatedPropEditDoubleEnabled tmpProp = (ValidatedPropEditDoubleEnabled)base.Clone();
            // Copies the flag explicitly after the base clone has built the new instance.
            tmpProp.IsEnabled = IsEnabled;
            return tmpProp;
        }

        public override int CompareTo(object obj)
        {
            // Only 0 or 1 is ever returned: 0 means the other object is the same type, is equal by
            // the base comparison and has the same flag; anything else, including a base result of
            // -1, gives 1.
            ValidatedPropEditDoubleEnabled prop = obj as ValidatedPropEditDoubleEnabled;
            if (prop == null)
                return 1;
            if (base.CompareTo(prop) != 0)
                return 1;
            if (prop.IsEnabled.CompareTo(IsEnabled) == 0)
                return 0;
            return 1;
        }

        public override void SetValue(object newValue, string propertyName)
        {
            ValidatedPropEditDoubleEnabled prop = newValue as ValidatedPropEditDoubleEnabled;
            // A value of any other type is ignored, even for property names the base class would
            // handle.
            if (prop == null)
                return;
            if (propertyName == "IsEnabled")
            {
                IsEnabled = prop.IsEnabled;
                return;
            }
            base.SetValue(newValue, propertyName);
        }

        [System.ComponentModel.Browsable(false)]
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

        [System.ComponentModel.Browsable(false)]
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
