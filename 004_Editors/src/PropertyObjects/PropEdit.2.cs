/*
 * PropEdit holds one editable text value whose changes can be screened by AcceptValueHandler
 * delegates. Setting Text invokes the registered handlers, records their verdict and error
 * message, and stores an accepted, different value between SetChanging and SetChanged
 * notifications. The IDataErrorInfo indexer later reads the recorded verdict to report an error
 * for "Text". Cloning, comparison and SetValue all go through Text, so the same validation and
 * change notifications apply to them.
 */
using System;
using System.Runtime.Serialization;
using ConfigSuite.Internationalization;

namespace Editors.PropertyObjects
{
    /// <summary>
    /// Eine Property, die editiert werden kann. -> Editor Controller
    /// </summary>
    [DataContract(Namespace = "Editors.PropertyObjects")]
    public class PropEdit : AbstractPropertyContainer, ICloneable, IComparable, ICommonTagProperty, System.ComponentModel.IDataErrorInfo
        {

        #region Private members


        /// <summary>
        /// Stays null until Text is first assigned; the indexer's call to Value then throws, and
        /// the indexer returns that exception's message instead.
        /// </summary>
        private bool? _isValid = null;
        [DataMember(Name = "Text")]
        private string _text;
        /// <summary>
        /// Zeigt an ob ein AutoComplete Popup auftreten soll.
        /// </summary>
        private bool _showAcPopup;

        private string _propertyName;

        public event AcceptValueHandler AcceptValueEvent=null;

        private bool _IsCommonPropertyEqual;
        private bool _IsSampleProperty;
        #endregion


        #region Public members


        [HideProperty]
        public virtual string Text
        {
            get { return _text; }
            set
            {
                // With several handlers registered, the multicast call returns the result and
                // error of the last handler in the invocation list.
                if (AcceptValueEvent != null)
                    _isValid = AcceptValueEvent(this, value, out _error);
                else
                    _isValid = true;

                // A rejected value leaves _text unchanged and raises no notification, but _isValid
                // and _error still hold the rejection for the indexer.
                if (_isValid.Value)
                {
                    // Re-assigning an equal value returns without notifying. When _text is null,
                    // any value is stored, including null.
                    if (_text != null && _text.Equals(value))
                        return;

                    // SetChanging is skipped while InUndoRedo is set, but SetChanged is always
                    // raised for a stored value.
                    if (!InUndoRedo)
                        SetChanging("Text");
                    _text = value;
                    SetChanged("Text");
                }
            }
        }

        public override string ToString()
        {
            return _text;
        }

        /// <summary>
        /// Zeigt an ob ein AutoComplete Popup auftreten soll.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public bool ShowAcPopup
        {
            get { return _showAcPopup; }
            set
            {
                if (_showAcPopup != value)
                {
                    _showAcPopup = value;
                    SetChanged("ShowAcPopup");
                }
            }
        }

        /// <summary>
        /// _isValid is not initialised here, so validation state exists only after the first Text
        /// assignment.
        /// </summary>
        public PropEdit()
        {
            _text = "";
            _showAcPopup = true;
            _propertyName = "";
            _error = "";
            _IsCommonPropertyEqual = true;
        }

        /// <summary>
        /// Gibt den Namen der Property an..
        /// </summary>
        public string PropertyName
        {
            get { return _propertyName; }
            set { _propertyName = value; }
        }

        /// <summary>
        /// Any handler with the same Method is removed first, so repeated registration leaves a
        /// single entry. Matching ignores the delegate target, so a handler bound to another
        /// instance with the same method is replaced too.
        /// </summary>
        public virtual void RegisteAcceptValueEvent(AcceptValueHandler handler)
        {
            if (AcceptValueEvent != null)
                UnregisterAcceptValueEvent(handler);

            AcceptValueEvent += handler;
        }

        public virtual void UnregisterAcceptValueEvent(AcceptValueHandler handler)
        {
            if (AcceptValueEvent == null) return;

            // GetInvocationList returns a snapshot array, so removing entries from the event
            // inside the loop does not disturb the iteration.
            foreach (Delegate d in AcceptValueEvent.GetInvocationList())
            {
                if (d.Method == handler.Method)
                {
                    AcceptValueEvent -= (AcceptValueHandler)d;
                }
            }
        }

        #endregion

        #region Interface members

        #region IDataErrorInfo Members

        [System.ComponentModel.Browsable(false)]
        public string Error
        {
            // Object-level errors are never reported; validation errors surface only through the
            // column indexer.
            get { return null; }
        }
        #endregion


        #region IDataErrorInfo Members
        public string this[string columnName]
        {
            get
            {
                string result = null;
                // Only "Text" is checked, and only while a handler is registered; every other case
                // returns null, meaning no error. A rejection with an empty message falls back to
                // the StringTable text.
                if (columnName == "Text" && AcceptValueEvent != null)
                {
                    try
                    {
                        if (!_isValid.Value) 
                        { 
                            result = _error;

                            if (string.IsNullOrEmpty(_error))
                            {
                                result = StringTable.InvalidTagRagerException_Number;
                            }
                        }
                   }
                    catch (Exception ex)
                    {
                        result = ex.Message;
                    }
                }
                return result;
            }
        }

        #endregion

        #region ICloneable Members

        /// <summary>
        /// Führt eine Deep Copy des Objekts durch.
        /// </summary>
        /// <returns>Kopie auf Objekt</returns>
        public virtual object Clone()
        {
            // The runtime type must have a public parameterless constructor. Only Text and
            // ShowAcPopup are copied; the copy has no handlers, so its Text setter accepts the
            // value unconditionally.
            var prop = Activator.CreateInstance(this.GetType()) as PropEdit;

            prop.Text = this.Text;
            prop.ShowAcPopup = this.ShowAcPopup;

            return prop;
        }

        #endregion

        #region ICompareable Members

        /// <summary>
        /// Returns 0 for equal texts and 1 otherwise, never a negative value. Comparing "a" with
        /// "b" and "b" with "a" both give 1, so this only tests equality.
        /// </summary>
        public virtual int CompareTo(object obj)
        {
            PropEdit tmp = obj as PropEdit;

            if (obj == null)
                return 1;

            if (tmp == null)
                return 1;


            return AlwaysOnEquals(tmp.Text) ? 0 : 1;

        }

        private bool AlwaysOnEquals(string a)
        {
            if (Text == null && a == null)
                return true;
            
            if (a == null)
                return false;

            if (Text == null)
                return false;

            return (Text.CompareTo(a) == 0);
        }

        #endregion

        #region IValue Members


        /// <summary>
        /// propertyName is ignored, and values that are not PropEdit are silently dropped. The copy
        /// passes through the Text setter and is validated.
        /// </summary>
        public virtual void SetValue(object newValue,string propertyName)
        {
            PropEdit text = newValue as PropEdit;

            if (text != null)    
                    this.Text = text.Text;
        }

        #endregion

        #region ICommonTagProperty Members

        public delegate bool AcceptValueHandler(object sender, string value, out string error);

        private string _error;

        [System.ComponentModel.Browsable(false)]
        public virtual bool IsCommonPropertyEqual
        {
            get { return _IsCommonPropertyEqual; }
            set
            {
                if (_IsCommonPropertyEqual != value)
                {
                    _IsCommonPropertyEqual = value;
                    SetChanged("IsCommonPropertyEqual");
                }
            }
        }

        /// <summary>
        /// Unlike IsCommonPropertyEqual, changes here raise no notification.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public virtual bool IsSampleProperty
        {
            get { return _IsSampleProperty; }
            set { _IsSampleProperty = value; }
        }

        #endregion


    #endregion

        #region IDispose Members
        protected override void Dispose(bool disposing)
        {
            // Repeated calls return immediately. The flag is set only after the base class has
            // finished disposing.
            if (_disposed)
                return;

            if (disposing)
            {
                _text = null;
            }

            base.Dispose(disposing);

            _disposed = true;
        }
        #endregion

    }
}
