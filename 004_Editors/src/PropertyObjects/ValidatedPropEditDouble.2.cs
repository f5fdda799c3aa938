/*
 * Wraps a nullable double property so that each new value is checked by registered handlers before
 * it is stored, and reports rejections through IDataErrorInfo for data binding. The Value setter
 * runs the handlers, records the outcome in a shared validity flag and error text, and the string
 * indexer reads those two fields back for the "Value" column. An accepted value is stored only if
 * it differs at its displayed decimal precision, and change notifications are raised around the
 * store. The class also carries a Name and Foreground brush and extends clone, compare and
 * set-value behaviour with Name.
 */
using ConfigSuite.Internationalization;
using Kernel.Helpers;
using System;
using System.Globalization;
using System.Windows.Media;
using System.Runtime.Serialization;
using WPFHelpers.Converters;
using System.ComponentModel;

namespace Editors.PropertyObjects
{
    [DataContract(Name = "ValidatedPropEditDouble", Namespace = "Editors.PropertyObjects")]
	public class ValidatedPropEditDouble : PropEditDouble, IDataErrorInfo
	{
		#region Variables
		/// <summary>
		/// Null until a differing value is validated or an equal value is assigned; false only
		/// after the last differing value was rejected.
		/// </summary>
		private bool? _isValueValid;
        private string _name;
        private Brush _foreground = Brushes.Black;
        /// <summary>
        /// Message from the last handler call, returned by the indexer when the value was rejected.
        /// </summary>
        private string _error = "";
        #endregion Variables

		#region Overrides

        /// <summary>
        /// Validates and stores the value; a rejected value leaves the stored value unchanged and
        /// keeps the rejection visible to the indexer.
        /// </summary>
        [HideProperty]
        public override double? Value
        {
            get { return m_dValue; }
            set
            {
                if (!m_dValue.Equals(value))
                {
                    if (AcceptValueDoubleEvent != null)
                    {
                        // Only the result of the last handler in the invocation list is used as
                        // the validity flag.
                        _isValueValid = AcceptValueDoubleEvent(this, value, out _error);
                    }
                    else
                    {
                        _isValueValid = true;
                    }

                    // With both decimal counts positive, each value is formatted in exponential
                    // notation with its own count of decimals, so a difference smaller than that
                    // precision is treated as no change and nothing is stored or notified.
                    if (_isValueValid.Value)
                    {
                        int i = ExponentialToDoubleConverter.getDecimalCount(value, CultureInfo.CurrentCulture);
                        int j = ExponentialToDoubleConverter.getDecimalCount(m_dValue, CultureInfo.CurrentCulture);
                        if (i != j ||
                            (i == 0 && j == 0 &&
                            !m_dValue.ToString().Equals(value.ToString())) ||
                            (i > 0 && j > 0 && !m_dValue.Value.ToString("e" + j, CultureInfo.CurrentCulture).Equals(value.Value.ToString("e" + i, CultureInfo.CurrentCulture))))
                        {
                            // During undo or redo the pre-change notification is skipped, but the
                            // post-change notification is always raised.
                            if (!InUndoRedo)
                            {
                                SetChanging("Value");
                            }
                            m_dValue = value;
                            SetChanged("Value");
                        }
                    }
                    else
                    {
                        // Rejected values are logged at INFO level with the handler's message.
                        Logger.Log(ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.INFO, _error);
                    }
                }
                else
                {
                    // Assigning the value already held clears any earlier rejection, so the
                    // indexer stops reporting it.
                    if (!_isValueValid.HasValue || !_isValueValid.Value)
                    {
                        _isValueValid = true;
                        _error = "";
                    }
                }
            }
        }

        public string Name
        {
            get { return _name; }
            set
            {
                if (_name != value)
                {
                    _name = value;
                    SetChanged("Name");
                }
            }
        }

        public Brush Foreground
        {
            get { return _foreground; }
            set
            {
                if (_foreground != value)
                {
                    _foreground = value;
                    SetChanged("Foreground");
                }
            }
        }
        #endregion Overrides

        public event AcceptValueDoubleHandler AcceptValueDoubleEvent;
        /// <summary>
        /// Handlers with the same method as the new one are removed first, so one method is not
        /// attached twice.
        /// </summary>
        public virtual void RegisteAcceptValueDoubleEvent(AcceptValueDoubleHandler handler)
        {
            if (AcceptValueDoubleEvent != null)
            {
                UnregisterAcceptValueDoubleEvent(handler);
            }

            AcceptValueDoubleEvent += handler;
        }
        public virtual void UnregisterAcceptValueDoubleEvent(AcceptValueDoubleHandler handler)
        {
            if (AcceptValueDoubleEvent != null)
            {
                foreach (Delegate del in AcceptValueDoubleEvent.GetInvocationList())
                {
                    // Matches on the method only, not the target, so the same method bound to
                    // different instances is also removed.
                    if (del.Method == handler.Method)
                    {
                        AcceptValueDoubleEvent -= (AcceptValueDoubleHandler)del;
                    }
                }
            }
        }

        private bool _acceptNullValue;
        public bool AcceptNullValue
        {
            get { return _acceptNullValue; }
            set
            {
                _acceptNullValue = value;
            }
        }

        #region Constructors
        /// <summary>
        /// Both constructors reset name, brush and error text explicitly.
        /// </summary>
        public ValidatedPropEditDouble()
		{
            _name = "";
            _foreground = Brushes.Black;
            _error = "";
        }

        public ValidatedPropEditDouble(bool acceptNullValue)
        {
            _name = "";
            _foreground = Brushes.Black;
            _error = "";

            _acceptNullValue = acceptNullValue;
        }
        #endregion Constructors

        #region IDataErrorInfo Members
        [Browsable(false)]
        public string Error
        {
            // Always null, so object-level errors are never reported.
            get { return null; }
        }

        /// <summary>
        /// Only the "Value" column can report an error; every other column name returns null.
        /// </summary>
        public string this[string columnName]
        {
            get
            {
                string result = null;

                if (columnName == "Value")
                {
                    if (AcceptValueDoubleEvent != null)
                    {
                        try
                        {
                            // If no value was ever assigned, no error is reported.
                            if (_isValueValid.HasValue && !_isValueValid.Value)
                            {
                                if (!string.IsNullOrEmpty(_error))
                                {
                                    result = _error;
                                }
                                else
                                {
                                    result = StringTable.InvalidTagRagerException_Number;
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            // An exception raised while building the message becomes the reported
                            // error.
                            result = ex.Message;
                        }
                    }
                    else
                    {
                        // Error always returns null, so without a handler the generic message is
                        // reported for "Value" only when the value was rejected.
                        if (Error != null)
                        {
                            result = Error;
                        }
                        else if (_isValueValid == false)
                        {
                            result = StringTable.InvalidTagRagerException_Number;
                        }
                    }
                }

                return result;
            }
        }
        #endregion IDataErrorInfo Members

        #region ICloneable Members

        public override object Clone()
        {
            object copy = base.Clone();

            ((ValidatedPropEditDouble)copy).Name = Name;

            return copy;
        }
        #endregion ICloneable Members

        /// <summary>
        /// Returns 0 only for another ValidatedPropEditDouble whose base comparison is 0 and whose
        /// Name is equal; otherwise 1, never a negative value, so it works as an equality test
        /// rather than an ordering.
        /// </summary>
        public override int CompareTo(object obj)
        {
            ValidatedPropEditDouble propObj = obj as ValidatedPropEditDouble;
            if (propObj != null)
            {
                if (base.CompareTo(obj) == 0)
                {
                    if (propObj.Name.CompareTo(Name) == 0)
                    {
                        return 0;
                    }
                }
            }
            return 1;
        }

        public override void SetValue(object newValue, string propertyName)
        {
            // A new value of any other type is ignored.
            ValidatedPropEditDouble copy = newValue as ValidatedPropEditDouble;
            if (copy != null)
            {
                if (propertyName == "Value")
                {
                    // Goes through the validating setter, so the copied value can still be
                    // rejected.
                    this.Value = copy.Value;
                }
                else
                {
                    base.SetValue(newValue, propertyName);
                }
            }
        }

        /// <summary>
        /// Overridden only to hide the property from property grids through Browsable(false).
        /// </summary>
        [Browsable(false)]
        public override bool IsCommonPropertyEqual
        {
            get
            { return base.IsCommonPropertyEqual; }
            set
            {
                base.IsCommonPropertyEqual = value;   
            }
        }

        /// <summary>
        /// Overridden only to hide the property from property grids through Browsable(false).
        /// </summary>
        [Browsable(false)]
        public override bool IsSampleProperty
        {
            get
            { return base.IsSampleProperty; }
            set
            {
                base.IsSampleProperty = value;
            }
        }

        protected override void Dispose(bool disposing)
        {
            // The disposed flag makes repeated Dispose calls do nothing.
            if (!_disposed)
            {
                if (disposing)
                {
                    _name = null;
                    _foreground = null;
                }
                base.Dispose(disposing);
                _disposed = true;
            }
        }
    }
}
