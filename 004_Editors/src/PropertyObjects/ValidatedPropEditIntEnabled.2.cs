/*
 * Adds an enabled flag to an integer property edit object. Changes to the flag raise a change
 * notification only when its value actually differs. Cloning, comparison and named value copying
 * include the flag and leave all other work to the base integer type.
 */
namespace Editors.PropertyObjects
{
    using System;
    using System.ComponentModel;
    using System.Runtime.Serialization;

    [DataContract(Name = "ValidatedPropEditIntEnabled", Namespace = "Editors.PropertyObjects")]
    public class ValidatedPropEditIntEnabled : ValidatedPropEditInt, IPropertyEnabled, IDisposable
    {
        private bool m_IsEnabled;

        public bool IsEnabled
        {
            get => m_IsEnabled;
            set
            {
                // Skipping equal values keeps SetChanged from firing when the flag is reassigned
                // unchanged.
                if (m_IsEnabled == value)
                {
                    return;
                }
                m_IsEnabled = value;
                SetChanged(nameof(IsEnabled));
            }
        }

        public ValidatedPropEditIntEnabled()
            : base()
        { }
        public override object Clone()
        {
            // The cast assumes the base clone produces an instance of this type; the flag is then
            // copied onto it.
            object copy = base.Clone();
            ((ValidatedPropEditIntEnabled)copy).IsEnabled = IsEnabled;
            return copy;
        }

        public override int CompareTo(object obj)
        {
            // Returns 0 only when obj is this type, the base comparison is equal and both flags
            // match; anything else gives 1, so no ordering is implied.
            if (obj is ValidatedPropEditIntEnabled compareItem && base.CompareTo(compareItem) == 0)
            {
                if (compareItem.IsEnabled.CompareTo(IsEnabled) == 0)
                {
                    return 0;
                }
            }
            return 1;
        }

        public override void SetValue(object newValue, string propertyName)
        {
            // Input of any other type is ignored.
            if (!(newValue is ValidatedPropEditIntEnabled obj))
            {
                return;
            }

            // Only the IsEnabled name is handled here; null or any other name goes to the base.
            if (propertyName != null && propertyName == nameof(IsEnabled))
            {
                IsEnabled = obj.IsEnabled;
            }
            else
            {
                base.SetValue(newValue, propertyName);
            }
        }

        /// <summary>
        /// Browsable(false) hides these inherited flags from property browsing while keeping the
        /// base behavior.
        /// </summary>
        [Browsable(false)]
        public override bool IsCommonPropertyEqual
        {
            get => base.IsCommonPropertyEqual;
            set => base.IsCommonPropertyEqual = value;
        }

        [Browsable(false)]
        public override bool IsSampleProperty { get => base.IsSampleProperty; set => base.IsSampleProperty = value; }
    }
}
