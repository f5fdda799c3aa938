using System;
using System.ComponentModel;
using System.Linq;
using System.Runtime.Serialization;
using System.Windows;
using System.Windows.Media;

using ConfigSuite.Internationalization;


namespace Editors.PropertyObjects
{
    [DataContract(Name = "ValidatedPropEditInt", Namespace = "Editors.PropertyObjects")]
    public class ValidatedPropEditInt : PropEditInt, IDataErrorInfo
    {
		#region Main

        #region Variables

        private bool? valid;
        /// <summary>
        /// name of this property
        /// </summary>
        private string m_sName;
        /// <summary>
        /// foreground of this property
        /// </summary>
        private Brush m_Foreground;
        private string validationMsg;
        #endregion

        public ValidatedPropEditInt()
        {
            m_sName = "";
            m_Foreground = Brushes.Black;
            validationMsg = "";
        }

        #region PropVar property

        /// <summary>
        /// validated value of this property
        /// </summary>
        [HideProperty]
        public override int Value
        {
            get { return m_nValue; }
            set
            {
                // An equal value skips the validators. It is the stored value, so the result is set
                // to valid and any earlier rejection message is cleared.
                if (m_nValue.Equals(value))
                {
                    if (valid != true)
                    {
                        valid = true;
                        validationMsg = "";
                    }
                    return;
                }

                // With several handlers attached, only the last handler's return value and message
                // are kept, as with any multicast delegate.
                if (AcceptValueIntEvent != null)
                    valid = AcceptValueIntEvent(this, value, ref validationMsg);
                else
                    valid = true;

                // A rejected value leaves m_nValue unchanged and raises no change. Only valid and
                // validationMsg record the rejection, and the indexer reports them.
                if (valid.Value)
                {
                    if (InUndoRedo == true)
                    {
                        m_nValue = value;
                    }
                    else
                    {
                        // SetChanging runs before the assignment, while the field still holds the
                        // old value. It is skipped while InUndoRedo is true.
                        SetChanging("Value");
                        m_nValue = value;
                    }
                    SetChanged("Value");
                }
            }
        }

        #endregion

        #region Foreground  Property
        public System.Windows.Media.Brush Foreground
        {
            get { return m_Foreground; }
            set
            {
                // Brush is compared by reference, so a different brush of the same colour still
                // counts as a change.
                if (m_Foreground != value)
                {
                    m_Foreground = value;
                    SetChanged("Foreground");
                }
            }
        }
        #endregion Foreground  Property


        #region SettingName  Property
        /// <summary>
        /// gets/sets property name
        /// </summary>
        public string Name
        {
            get { return m_sName; }
            set
            {
                if (m_sName != value)
                {
                    m_sName = value;
                    SetChanged("Name");
                }
            }
        }
        #endregion SettingName  Property

        #endregion
		#region AcceptValueIntEvent
        public event AcceptValueIntHandler AcceptValueIntEvent;

        public virtual void RegisteAcceptValueIntEvent(AcceptValueIntHandler handler)
        {
            if (AcceptValueIntEvent == null)
            {
                AcceptValueIntEvent += handler;
            }
            else
            {
                // Removes any handler with the same method before adding, so each method is
                // subscribed at most once.
                UnregisterAcceptValueIntEvent(handler);
                AcceptValueIntEvent += handler;
            }
        }

        public virtual void UnregisterAcceptValueIntEvent(AcceptValueIntHandler handler)
        {
            if (AcceptValueIntEvent != null)
            {
                var invocationList = AcceptValueIntEvent.GetInvocationList();
                for (int i = 0; i < invocationList.Length; i++)
                {
                    var d = invocationList[i];
                    // Matching is by method only, not by target. The same method subscribed from
                    // another instance is removed too.
                    if (d.Method == handler.Method)
                    {
                        // Removing is safe inside the loop because invocationList is a snapshot
                        // taken before it.
                        AcceptValueIntEvent -= (AcceptValueIntHandler)d;
                    }

                }
            }
        }

        #endregion
        #region IDataErrorInfo

        /// <summary>
        /// Makes this class compatible with <see cref="IDataErrorInfo"/>. 
        /// Always returns <c>null</c>. Not used.
        /// </summary>
        /// <value>Always <c>null</c>.</value>
        [Browsable(false)]
        public string Error
        {
            get { return null; }
        }

        /// <summary>
        /// Returns an error message indicating what is wrong with this object. This uses the
        /// related <see cref="ValidatedPropEditInt.AcceptValueIntEvent"/> to validate.
        /// </summary>
        /// <value>The error message.</value>
        public string this[string columnName]
        {
            get
            {
                string val = null;
                // Only the "Value" column is ever reported. Every other name yields null, meaning
                // no error.
                if (columnName == "Value")
                {
                    if (AcceptValueIntEvent != null)
                    {
                        // valid is null until Value has been set once, which reports no error.
                        try
                        {
                            if (valid == false)
                            {
                                if (!string.IsNullOrEmpty(validationMsg))
                                {
                                    val = validationMsg;
                                }
                                else
                                {
                                    // A rejection without its own message falls back to the
                                    // generic localised text.
                                    val = ConfigSuite.Internationalization.StringTable.InvalidTagRagerException_Number;
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            val = ex.Message;
                        }
                    }
                    else if (Error == null)
                    {
                        val = Error;
                    }
                    else
                    {
                        val = Error;
                    }
                }
                return val;
            }
        }

        #endregion /IDataErrorInfo

		#region Main

        public override object Clone()
        {
            return base.Clone();
        }

        public override int CompareTo(object obj)
        {
            return base.CompareTo(obj);
        }

        public override void SetValue(object newValue, string propertyName)
        {
            base.SetValue(newValue, propertyName);
        }

        /// <summary>
        /// gets/sets whether some objects have different properties
        /// </summary>
        [Browsable(false)]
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

        /// <summary>
        ///  Gets/Sets whether this property is selected as a sample property
        /// </summary>
        [Browsable(false)]
        public override bool IsSampleProperty
        {
            get { return base.IsSampleProperty; }
            set
            {
                base.IsSampleProperty = value;
            }
        }

        #endregion

		#region IDisposable Members

        /// <summary>
        /// Dispose(bool disposing) executes in two distinct scenarios.
        /// If disposing equals true, the method has been called directly
        /// or indirectly by a user's code. Managed and unmanaged resources
        /// can be disposed.
        /// If disposing equals false, the method has been called by the 
        /// runtime from inside the finalizer and you should not reference 
        /// other objects. Only unmanaged resources can be disposed.
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            // The _disposed flag makes repeated calls do nothing. Base disposal runs before the
            // flag is set.
            if (!_disposed)
            {
                if (disposing)
                {
                    m_sName = null;
                    m_Foreground = null;
                }
                base.Dispose(disposing);
                _disposed = true;
            }
        }

        #endregion
	}

    public class PropValidated : ValidatedPropEditInt, IDataErrorInfo
    {

		#region Main
        public override int Value
        {
            get { return base.Value; }
            set
            {
                // Equal values return at once, with no notification.
                if (m_nValue.Equals(value))
                    return;
                if (InUndoRedo == true)
                {
                    m_nValue = value;
                    // m_nValue is already assigned here, so the base setter takes its equal-value
                    // path. The validators are never called, and valid is only initialised if it
                    // was still null.
                    base.Value = value;
                    SetChanged("Value");
                }
                else
                {
                    // The base setter runs the validators and, for an accepted value, calls
                    // SetChanging before the assignment and SetChanged after it.
                    base.Value = value;
                }

            }
        }

        #endregion
    }
}
