using System;
using System.Collections.Generic;
using System.Windows.Controls;
using Editors.PropertyObjects;

namespace Editors.PropertyObjects
{
    /// <summary>
    /// PropCombo inherits AbstractPropertyContainer and is used for propertygrid readings.
    /// </summary>
    public class PropCombo : AbstractPropertyContainer, ICloneable, IComparable, ICommonTagProperty
    {
        #region Fields
        /// <summary>
        /// List of options.
        /// </summary>
        private List<string> optionsMember;
        /// <summary>
        /// Index for the selected property in the list of the options. 
        /// The option itself is saved in the IPropertyDisplay property.
        /// </summary>
        private int selectedIndex;
        /// <summary>
        /// Boolean value determines if current PropCombobox is enabled.
        /// </summary>
        private bool isEnabledMember;
        /// <summary>
        /// Used to save if multiple selected tags or multiple adapters has the same value.
        /// </summary>
        bool isCommonPropEqual;
        /// <summary>
        /// Used to save if property is used for sample.
        /// </summary>
        bool isSampleProperty;

        #endregion Fields

        #region Properties
        /// <summary>
        /// Gets or sets the option list.
        /// </summary>
        /// <value>The options.</value>
        [HideProperty]
        public virtual List<String> Options
        {
            get { return optionsMember; }
            // Raises SetChanged on every assignment, even when the same list is assigned again,
            // and never raises SetChanging.
            set { optionsMember = value; SetChanged("Options"); }
        }

        /// <summary>
        /// Gets or sets the index of the selected option in the option list.
        /// </summary>
        /// <value>The index of the selected option.</value>
        [HideProperty]
        public virtual int SelectedIndex
        {
            get { return selectedIndex; }
            // Negative values collapse to -1 and raise no notification; e.g. assigning -3 while
            // the index is 2 stores -1 silently. SetChanging is skipped while InUndoRedo is set,
            // but SetChanged still fires.
            set
            {
                if (selectedIndex == value) return;
                if (value >= 0)
                {
                    if (!InUndoRedo)
                        SetChanging("SelectedIndex");
                    selectedIndex = value;
                    SetChanged("SelectedIndex");
                }
                else
                    selectedIndex = -1;
            }
        }
        /// <summary>
        /// Gets or sets a value indicating whether the control of SelectedIndex is enabled or disabled.
        /// </summary>
        /// <value>
        /// <c>true</c> if this PropComboboxReading is enabled; otherwise, <c>false</c>.
        /// </value>
        [HideProperty]
        public virtual bool IsEnabled
        {
            get { return isEnabledMember; }
            set
            {
                if (isEnabledMember == value) return;
                isEnabledMember = value;
                SetChanged("IsEnabled");
            }
        }
        #endregion

        #region Constructor
        /// <summary>
        /// Initializes a new instance of the <see cref="PropCombo"/> class.
        /// </summary>
        public PropCombo()
        {
            // Both fields start false, so each of these assignments raises a change notification
            // during construction.
            IsEnabled = true;
            IsCommonPropertyEqual = true;
        }
        #endregion

        #region ICloneable Members
        /// <summary>
        /// Creates a new object that is a copy of the current instance.
        /// </summary>
        /// <returns>
        /// A new object that is a copy of this instance.
        /// </returns>
        public object Clone()
        {
            // The clone gets its own copy of this instance's Options list.
            // IsEnabled and IsCommonPropertyEqual keep constructor defaults instead of
            // copying this instance's values.
            PropCombo ret = new PropCombo();
            ret.SelectedIndex = this.SelectedIndex;
            ret.Options = this.Options == null ? null : new List<string>(this.Options);
            return ret;
        }
        #endregion ICloneable Members

        #region ICloneable Members
        /// <summary>
        /// Creates a new object that is a copy of the current instance comparing with
        /// propCombo instance obj.
        /// </summary>
        /// <returns>
        /// A new object that is a copy of the current instance.
        /// </returns>
        public virtual Object Clone(Object obj)
        {
            // Returns null for null or any non-PropCombo. Options must be non-null here or the
            // foreach throws.
            if (!(obj is PropCombo))
                return null;
            PropCombo ret = new PropCombo();
            ret.Options = new List<string>();
            foreach (string s in this.Options)
                ret.Options.Add(s);
            // Merges two selections: an equal index is kept and differing ones become -1, e.g. 2
            // and 3 give -1.
            if (this.SelectedIndex == ((PropCombo)obj).SelectedIndex)
            {
                ret.SelectedIndex = this.SelectedIndex;
            }
            else
                ret.SelectedIndex = -1;
            return ret;
        }
        #endregion ICloneable Members

        #region IComparable Members

        public int CompareTo(object obj)
        {
            // Only SelectedIndex is compared and options are ignored. Null or a non-PropCombo
            // yields 1, placing this instance after it.
            if (this == obj)
                return 0;
            PropCombo pc = obj as PropCombo;
            if (pc == null)
                return 1;
            return this.SelectedIndex.CompareTo(pc.SelectedIndex);
        }

        #endregion

        public virtual void SetValue(object newValue, string propertyName)
        {
            // A non-PropCombo value is ignored. Whatever propertyName is, only SelectedIndex is
            // copied.
            PropCombo newPc = newValue as PropCombo;
            if (newPc == null)
                return;
            if (propertyName == "SelectedIndex")
            {
                this.SelectedIndex = newPc.SelectedIndex;
            }
            else
                this.SelectedIndex = newPc.SelectedIndex;

        }

        [System.ComponentModel.Browsable(false)]
        public virtual bool IsCommonPropertyEqual
        {
            get { return isCommonPropEqual; }
            set
            {
                if (isCommonPropEqual == value) return;
                isCommonPropEqual = value;
                SetChanged("IsCommonPropertyEqual");
            }
        }
        [System.ComponentModel.Browsable(false)]
        public virtual bool IsSampleProperty
        {
            get { return isSampleProperty; }
            // Unlike the other flags, this raises no change notification.
            set { isSampleProperty = value; }
        }

        protected override void Dispose(bool disposing)
        {
            // A repeated Dispose returns here. Once disposed, Options is null, so Clone(obj) would
            // throw.
            if (_disposed)
                return;
            if (disposing)
            {
                if (this.optionsMember != null)
                {
                    for (int i = 0; i < optionsMember.Count; i++)
                        optionsMember[i] = null;
                    this.optionsMember.Clear();
                }
                this.optionsMember = null;

            }
            base.Dispose(disposing);
            _disposed = true;
        }
    }
}
