/*
 * Holds one editable text value for a property grid, together with a flag for the autocomplete
 * popup and flags used when several objects share a property. Assigning Text first asks any
 * registered AcceptValueHandler delegates whether the value is acceptable, then raises change
 * notifications through the base container. The validation result and error message from that step
 * are kept and later reported through the IDataErrorInfo indexer. Handlers are attached through a
 * thread-safe event, and the register/unregister helpers make sure each handler method is attached
 * only once.
 */
using System;
using System.ComponentModel;
using System.Runtime.Serialization;
using System.Threading;
using ConfigSuite;
using ConfigSuite.Internationalization;

namespace Editors.PropertyObjects
{
    [DataContract(Name = "PropEdit", Namespace = "Editors.PropertyObjects")]
    public class PropEdit : AbstractPropertyContainer, ICloneable, IComparable, ICommonTagProperty, IDataErrorInfo
    {
        /// <summary>
        /// Result of the last validation run by the Text setter; the error indexer reads it only
        /// when a validator is registered.
        /// </summary>
        bool? isValid;
        [DataMember(Name="Text")]
        string _text;
        [HideProperty]
        public virtual string Text
        {
            get { return _text; }
            set
            {
                // For a multicast delegate, the last handler's return value decides validity.
                // Handlers may write a message into _errorMessage through the ref parameter.
                if (delegateAcceptValue != null)
                    isValid = delegateAcceptValue(this, value, ref _errorMessage);
                else
                    isValid = true;
                // A rejected value is discarded without notification, so Text keeps its previous
                // value.
                if (isValid != true)
                    return;
                // If _text is null, this check is skipped and the value is always assigned.
                if (_text != null && _text.Equals(value))
                    return;
                
                // During undo/redo only SetChanged is raised, not SetChanging.
                if(InUndoRedo == false)
                    SetChanging("Text");
                _text = value;
                SetChanged("Text");
            }
        }

        public override string ToString()
        {
            return _text;
        }
        
        bool m_showAcPopup = true;
        [Browsable(false)]
        public bool ShowAcPopup { 
            get {return m_showAcPopup;}
            set
            {
                if (m_showAcPopup == value)
                    return;
                m_showAcPopup = value;
                SetChanged("ShowAcPopup");
            }
        }
        string _propertyName;
        bool _isCommonPropertyEqual = true;
        bool _isSampleProperty = false;
        string _errorMessage = "";

        public PropEdit()
        {
            _text = "";
            m_showAcPopup = true;
            _propertyName = "";
            _errorMessage = "";
            _isCommonPropertyEqual = true;
        }

        public string PropertyName
        {
            get { return _propertyName; }
            set { _propertyName = value; }
        }

        public delegate bool AcceptValueHandler(PropEdit sender, object obj, ref string errorMessage);
        private AcceptValueHandler delegateAcceptValue;

        public event AcceptValueHandler AcceptValueEvent
        {
            add
            {
                // Compare-and-swap loop: if another thread replaced the delegate between the read
                // and the exchange, CompareExchange returns that newer delegate and the combine is
                // retried on it.
                AcceptValueHandler oldHandler = delegateAcceptValue;
                AcceptValueHandler assumed;
                do
                {
                    assumed = oldHandler;
                    AcceptValueHandler newHandler = (AcceptValueHandler)Delegate.Combine(assumed, value);
                    oldHandler = Interlocked.CompareExchange(ref delegateAcceptValue, newHandler, assumed);
                }
                while (assumed != oldHandler);
            }
            remove
            {
                AcceptValueHandler oldHandler = delegateAcceptValue;
                AcceptValueHandler assumed;
                do
                {
                    assumed = oldHandler;
                    AcceptValueHandler newHandler = (AcceptValueHandler)Delegate.Remove(assumed, value);
                    oldHandler = Interlocked.CompareExchange(ref delegateAcceptValue, newHandler, assumed);
                }
                while (assumed != oldHandler);
            }
        }

        /// <summary>
        /// Removing first means calling this twice with the same handler leaves a single copy
        /// attached.
        /// </summary>
        public virtual void RegisteAcceptValueEvent(AcceptValueHandler handler)
        {
            if (delegateAcceptValue != null)
                UnregisterAcceptValueEvent(handler);
            AcceptValueEvent += handler;
        }

        public virtual void UnregisterAcceptValueEvent(AcceptValueHandler handler)
        {
            if (delegateAcceptValue == null)
                return;
            Delegate[] invokers = delegateAcceptValue.GetInvocationList();
            for (int i = 0; i < invokers.Length; ++i)
            {
                Delegate d = invokers[i];
                // Matching is by Method only, so handlers bound to other targets but sharing the
                // same method are removed too.
                if (d.Method != handler.Method)
                    continue;
                AcceptValueEvent -= (AcceptValueHandler)d;
            }
        }

        [Browsable(false)]
        public string Error 
        {
            get
            {
                return null;
            }
        }
        public string this[string columnName] { 
            get 
            {
                string msg = null;
                // Only "Text" can report an error; every other column returns null.
                if (columnName == "Text")
                {
                    if (delegateAcceptValue != null)
                    {
                        try
                        {
                            // An exception raised here is caught below, and its message becomes
                            // the reported error.
                            if (!isValid.Value)
                            {
                                if ((this._errorMessage != null) && (this._errorMessage != ""))
                                {
                                    msg = this._errorMessage;
                                }
                                else
                                {
                                    // Used when the validator rejected the value but gave no
                                    // message.
                                    msg = StringTable.InvalidTagRagerException_Number;
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            msg = ex.Message;
                        }
                    }
                }
                return msg;
            }
        }

        public virtual object Clone()
        {
            // Creates the runtime type through its parameterless constructor, so subclasses clone
            // as themselves. Only Text and ShowAcPopup are copied; the clone has no validators, so
            // its Text assignment always passes.
            var obj = Activator.CreateInstance(GetType());
            (obj as PropEdit).Text = this.Text;
            (obj as PropEdit).ShowAcPopup = this.ShowAcPopup;
            return obj;
        }
        /// <summary>
        /// Returns only 0 or 1, never a negative value, so this works as an equality test and not
        /// as an ordering. For example, comparing "a" with "b" gives 1 in either direction.
        /// </summary>
        public virtual int CompareTo(object obj)
        {
            PropEdit pe = obj as PropEdit;
            if (pe == null)
                return 1;
            return TextEquals(pe.Text) ? 0 : 1;
        }
        private bool TextEquals(string text)
        {
            // Two null texts count as equal. A null text compared with a non-null text counts as
            // unequal.
            if (text == null && this.Text == null)
                return true;

            if (text != null && this.Text != null)
                return this.Text.CompareTo(text) == 0;
            return false;
        }
        public virtual void SetValue(object newValue, string propertyName)
        {
            // Anything that is not a PropEdit is ignored. The copied text still goes through the
            // Text setter's validation.
            var pe = newValue as PropEdit;
            if (pe == null)
                return;
            this.Text = pe.Text;
        }
        [Browsable(false)]
        public virtual bool IsCommonPropertyEqual 
        {
            get { return _isCommonPropertyEqual; }
            set
            {
                if (_isCommonPropertyEqual == value)
                    return;
                _isCommonPropertyEqual = value;
                SetChanged("IsCommonPropertyEqual");
            }
        }

        [Browsable(false)]
        public virtual bool IsSampleProperty
        {
            get { return _isSampleProperty; }
            set
            {
                // Unlike the other flags, this setter raises no change notification.
                _isSampleProperty = value;
                return;
            }
        }

        protected override void Dispose(bool disposing)
        {
            // The guard makes repeated Dispose calls no-ops. The flag is set only after the base
            // class has finished disposing.
            if (_disposed)
                return;
            
            if (disposing)
            {
                _text = null;
            }

            base.Dispose(disposing);
            _disposed = true;
        }
    }
}
