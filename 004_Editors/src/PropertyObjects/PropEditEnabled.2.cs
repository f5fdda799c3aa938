/*
 * Extends PropEdit with two flags, IsEnabled and AcceptReservedWords, each calling SetChanged only
 * when its value really changes. Clone, CompareTo and SetValue wrap the base versions to add
 * IsEnabled handling, and two inherited flags are overridden only to hide them from property
 * browsing.
 */
using System;
using System.ComponentModel;
using System.Runtime.Serialization;

namespace Editors.PropertyObjects
{
    [DataContractAttribute(Namespace="Editors.PropertyObjects", Name="PropEdit")]
    public class PropEditEnabled 
        : PropEdit
        , IPropertyEnabled
        , IDisposable
    {
        private bool mIsEnabled;
        private bool mAcceptReservedWords;

        public bool IsEnabled
        {
            get { return mIsEnabled; }
            set
            {
                if (mIsEnabled == value) return;
                mIsEnabled = value;
                SetChanged(nameof(IsEnabled));
            }
        }

        public PropEditEnabled()
        {
        }

        public override object Clone()
        {
            // The cast requires base.Clone to create an instance of the runtime type; a plain
            // PropEdit here would throw InvalidCastException.
            PropEditEnabled retVal = (PropEditEnabled)base.Clone();
            retVal.IsEnabled = IsEnabled;
            return retVal;
        }

        public override int CompareTo(object obj)
        {
            PropEditEnabled abPropObj = obj as PropEditEnabled;
            if (abPropObj == null)
                return 1;

            // The result is 0 only when the base comparison and IsEnabled both match; null,
            // another type or any difference gives 1, never a negative value, so this works as an
            // equality test. Example: equal base state with IsEnabled true versus false gives 1.
            if (base.CompareTo(abPropObj) == 0)
            {
                return abPropObj.IsEnabled.CompareTo(IsEnabled) == 0 ? 0 : 1;
            }

            return 1;
        }

        public override void SetValue(object newValue, string propertyName)
        {
            PropEditEnabled NewObj = newValue as PropEditEnabled;
            // A newValue of any other type is ignored entirely, even for property names the base
            // would handle.
            if (NewObj == null)
                return;

            if (propertyName == nameof(IsEnabled))
                IsEnabled = NewObj.IsEnabled;
            else
                base.SetValue(newValue, propertyName);
        }

        /// <summary>
        /// Overridden only to attach Browsable(false), which hides the property from property
        /// grids; the value stays in the base.
        /// </summary>
        [BrowsableAttribute(false)]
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

        [BrowsableAttribute(false)]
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

        [BrowsableAttribute(false)]
        public bool AcceptReservedWords
        {
            get { return mAcceptReservedWords; }
            set
            {
                if (mAcceptReservedWords == value) return;
                mAcceptReservedWords = value;
                SetChanged(nameof(AcceptReservedWords));
            }
        }

    }
}
