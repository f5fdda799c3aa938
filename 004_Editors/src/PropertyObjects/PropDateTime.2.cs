using ModelInterfaces;
using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;

namespace Editors.PropertyObjects
{
    /// <summary>
    ///     Date and time property object.
    /// </summary>
    public class PropDateTime : AbstractPropertyContainer, ICloneable, IComparable, ICommonTagProperty
    {
        #region Private Fields

        /// <summary>A flag that indicates whether the value of the property is the same across all selected members or not.</summary>
        private bool isCommonPropertyEqual = true;

        /// <summary>A flag that indicates whether this condition is a sample condition or not.</summary>
        private bool isSampleProperty;

        private DateTime dateTimeValue;

        #endregion Private Fields

        #region Public Properties

        /// <summary>
        ///     Gets or sets the value of the property.
        /// </summary>
        [HideProperty]
        public virtual DateTime Value
        {
            get { return dateTimeValue; }
            set
            {
                #region Block

                // DateTime.Equals compares ticks only, so a new value that differs only in Kind is
                // ignored and raises no notification.
                if (!dateTimeValue.Equals(value))
                {
                    // During undo or redo, SetChanging is skipped so the replay is not recorded
                    // again, but SetChanged still fires.
                    if (!InUndoRedo)
                    {
                        SetChanging("Value");
                    }
                    dateTimeValue = value;
                    SetChanged("Value");
                }

                #endregion Block
            }
        }

        #endregion Public Properties

        #region Public Methods

        /// <summary>
        ///     Clones the date time value.
        /// </summary>
        /// <returns>The cloned object.</returns>
        public virtual object Clone()
        {
            PropDateTime ldt = new PropDateTime();
            // Only Value is copied, so the clone gets IsCommonPropertyEqual true and
            // IsSampleProperty false.
            ldt.Value = Value;
            return ldt;
        }

        /// <summary>
        ///     Compares the value with another property.
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public virtual int CompareTo(object obj)
        {
            {
                if (obj is PropDateTime other)
                {
                    DateTime otherVal = other.Value;
                    // Reversed on purpose: if this value is later than the other, the result is
                    // negative, so sorting puts later values first. For example, comparing
                    // 2024-05-02 with 2024-05-01 gives -1.
                    return otherVal.CompareTo(Value);
                }
                else
                {
                    // Anything that is not a PropDateTime, including null, always sorts as smaller
                    // than this property.
                    return 1;
                }
            }
        }

        /// <summary>
        ///     Sets the value of the property with reflection.
        /// </summary>
        /// <param name="newValue">The new value to set.</param>
        /// <param name="propertyName">the name of the property.</param>
        public virtual void SetValue(object newValue, string propertyName)
        {
            // Any other type leaves the value unchanged.
            if (newValue is PropDateTime value)
            {
                Value = value.Value;
            }
        }

        #endregion Public Methods

        #region IPropCommon members

        /// <summary>
        ///     Gets or sets a boolean value indicating whether the value of the property is the same across all selected members.
        /// </summary>
        [Browsable(false)]
        public virtual bool IsCommonPropertyEqual
        {
            get { return isCommonPropertyEqual; }
            set
            {
                if (isCommonPropertyEqual != value)
                {
                    isCommonPropertyEqual = value;
                    SetChanged("IsCommonPropertyEqual");
                }
            }
        }

        /// <summary>
        ///     Gets or sets a boolean value indicating whether this condition is a sample or not.
        /// </summary>
        [Browsable(false)]
        public virtual bool IsSampleProperty
        {
            get { return isSampleProperty; }
            // Unlike IsCommonPropertyEqual, this raises no change notification.
            set { isSampleProperty = value; }
        }

        #endregion IPropCommon members
    }
}
