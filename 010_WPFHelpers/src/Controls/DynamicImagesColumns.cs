/*
 * Holds one serializable row with an image name, a value and an index, and tells listeners when it
 * changes. Image and Value raise PropertyChanging before a change, unless InUndoRedo is set, and
 * always raise PropertyChanged after it. Edits that should be checked go through WriteValue: it
 * asks the CanAddValueEvent handlers and copies the text into Value only when they accept it. The
 * IDataErrorInfo indexer reports a rejection. The three event fields are updated with
 * compare-and-swap loops, and the Register/Unregister helpers remove earlier subscriptions by
 * method before adding a new one.
 */
using Kernel.Logic;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Runtime.Serialization;
using ConfigSuite.Internationalization;

namespace WPFHelpers.Controls
{
    /// <summary>
    /// Only _Image, _Value and Index are in the data contract, so WriteValue, the validation flag
    /// and InUndoRedo are not restored when an instance is deserialized.
    /// </summary>
    [DataContract(Name = "DynamicImagesColumns", Namespace = "Graphics.Dialogs")]
    public class DynamicImagesColumns : INotifyPropertyChanged, INotifyPropertyChanging, ICloneable, IComparable, IDataErrorInfo, IDisposable
    {
        #region DataMember
        [DataMember(Name = "Image")]
        private string _Image;
        [DataMember(Name = "Value")]
        private string _Value;
        private string _WriteValue;
        /// <summary>
        /// Set from the last CanAddValue check in WriteValue; true means the check rejected the
        /// text, and it keeps its old value when no handler is registered.
        /// </summary>
        private bool _valid;
        /// <summary>
        /// When true, the Image and Value setters skip PropertyChanging, so replaying an undo or
        /// redo step is not recorded as a new change.
        /// </summary>
        private bool inUndoRedo = false;
        private int _Index;

        #region property
        /// <summary>Gets or sets a value indicating whether the class is InUndoRedo</summary>
        public bool InUndoRedo {
            get {
                return inUndoRedo;
            }
            set {
                inUndoRedo = value;

            }
        }

        /// <summary>Gets or sets the Image</summary>
        public string Image {
            get {
                return _Image;
            }
            set {
                // The setter does nothing when the value is equal, so assigning the same string
                // raises no events.
                if (_Image != value) {
                    if (InUndoRedo) {
                        _Image = value;
                    } else {
                        SetChanging("Image");
                        _Image = value;
                    }
                    RaisePropertyChanged("Image"); 
                }

            }
        }
        /// <summary>Gets or sets the Value</summary>
        public string Value {
            get {
                return _Value;
            }
            set {
                if (_Value != value) {
                    if (InUndoRedo) {
                        _Value = value;
                    } else {
                        SetChanging("Value");
                        _Value = value;
                    }
                    RaisePropertyChanged("Value");
                }

            }
        }
        /// <summary>Gets or sets the WriteValue</summary>
        public string WriteValue {
            get {
                return _WriteValue;
            }
            set {
                // The raw text is always stored, even when it is rejected, so the error indexer
                // and later reads still see what was typed.
                _WriteValue = value;
                if (_canAddValueEvent != null) {
                    // For a multicast delegate only the last handler's return value counts; a true
                    // result ("can add") leaves _valid false.
                    _valid = !_canAddValueEvent(this);
                }
                if (_valid) {
                    return;
                }
                // Going through the Value setter raises the usual changing and changed events.
                Value = _WriteValue;
            }
        }
        /// <summary>Gets or sets the Index</summary>
        [DataMember(Name = "Index")]
        public int Index {
            get {
                return _Index;
            }
            set {
                if (InUndoRedo) {
                    _Index = value;
                } else {
                    _Index = value;
                }
            }
        }

        #endregion
        #endregion
        public const string DefaultImageValue = "_default_";



        public bool IsEmpty() {
            // True only when both Image and Value are null or empty; a row with just one of them
            // set is not empty.
            return !string.IsNullOrEmpty(Image) ? false : string.IsNullOrEmpty(Value);
        }

        public void SetChangingHelper() {
            // Sends a changing notice for the whole object instead of one property, using the
            // class name as the property name.
            SetChanging("DynamicImagesColumns");
        }

        private void RaisePropertyChanged(string name) {
            // Copying the field to a local first means another thread cannot clear it between the
            // null check and the call.
            var handler = _PropertyChanged;
            if (handler != null) {
                handler(this, new PropertyChangedEventArgs(name));
            }
        }

        public void RegisterOnPropertyChanged(PropertyChangedEventHandler handler) {
            // While the application is being validated, no subscription is made at all.
            if (LogicalCompiler.ValidatingApplication) return;
            if (_PropertyChanged != null) {
                // Removing first keeps the same method from being subscribed twice when this is
                // called again.
                UnregisterOnPropertyChanged(handler);
            }
            PropertyChanged += handler;
        }

        public void UnregisterOnPropertyChanged(PropertyChangedEventHandler handler) {
            if (_PropertyChanged == null) return;
            Delegate[] invocationList = _PropertyChanged.GetInvocationList();
            int i = 0;
            while (true) {
                if (i >= invocationList.Length) return;

                var current = invocationList[i];
                // Compares only the method and not the target, so a handler from another object
                // with the same method is also removed.
                if (current.Method == handler.Method) {
                    PropertyChanged -= (PropertyChangedEventHandler)current;
                }
                i++;
            }
        }

        #region PropertyChanged
        private PropertyChangedEventHandler _PropertyChanged;
        public event PropertyChangedEventHandler PropertyChanged {
            add {
                var initial = _PropertyChanged;
                PropertyChangedEventHandler check;
                do {
                    check = initial;
                    // Lock-free add: builds the combined list from a snapshot and swaps it in only
                    // if the field still holds that snapshot; otherwise it retries with the newer
                    // value.
                    var comb = (PropertyChangedEventHandler)Delegate.Combine(check, value);
                    initial = System.Threading.Interlocked.CompareExchange(ref _PropertyChanged, comb, check);
                } while (initial != check);
            }

            remove {
                var initial = _PropertyChanged;
                PropertyChangedEventHandler check;
                do {
                    check = initial;
                    // Same retry loop as add, removing value from the snapshot.
                    var gira = (PropertyChangedEventHandler)Delegate.Remove(check, value);
                    initial = System.Threading.Interlocked.CompareExchange(ref _PropertyChanged, gira, check);
                } while (initial != check);
            }
        }
        #endregion

        #region PropertyChanging
        private PropertyChangingEventHandler _PropertyChanging;
        public event PropertyChangingEventHandler PropertyChanging {
            add {
                PropertyChangingEventHandler check, initial = _PropertyChanging;
                do {
                    check = initial;
                    var comb = (PropertyChangingEventHandler)Delegate.Combine(check, value);
                    initial = System.Threading.Interlocked.CompareExchange(ref _PropertyChanging, comb, check);
                } while (initial != check);
            }

            remove {
                PropertyChangingEventHandler check, initial = _PropertyChanging;
                do {
                    check = initial;
                    var gira = (PropertyChangingEventHandler)Delegate.Remove(check, value);
                    initial = System.Threading.Interlocked.CompareExchange(ref _PropertyChanging, gira, check);
                } while (initial != check);
            }
        }

        public void SetChanging(string propertyName) {
            // Does nothing when no one is listening.
            if (_PropertyChanging != null) {
                _PropertyChanging(this, new PropertyChangingEventArgs(propertyName));
            }
        }
        #endregion
        public void RegisterOnPropertyChanging(PropertyChangingEventHandler handler) {
            if (LogicalCompiler.ValidatingApplication) return;
            // With no subscribers yet, the handler is added at once without scanning.
            if (_PropertyChanging == null) {
                PropertyChanging += handler;
                return;
            }
            Delegate[] invocationList = _PropertyChanging.GetInvocationList();
            int i = 0;
            while (true) {
                // After every entry with the same method has been removed, the new handler is
                // added. The end result matches RegisterOnPropertyChanged.
                if (i >= invocationList.Length) {
                    PropertyChanging += handler;
                    return;
                }

                var current = invocationList[i];
                if (current.Method == handler.Method) {
                    PropertyChanging -= (PropertyChangingEventHandler)current;
                }
                i++;
            }
        }

        public void UnregisterOnPropertyChanging(PropertyChangingEventHandler handler) {
            if (_PropertyChanging == null) return;
            Delegate[] invocationList = _PropertyChanging.GetInvocationList();
            // The loop walks a copy of the list, so removing entries while iterating is allowed.
            for (int i = 0; i < invocationList.Length; i++) {
                var gira = invocationList[i];
                if (gira.Method == handler.Method) {
                    PropertyChanging -= (PropertyChangingEventHandler)gira;
                }
            }
        }


        public object Clone() {

            // The copy has no subscribers, so its setters raise no events. WriteValue is taken
            // from Value, and because the copy has no CanAddValue handler, _valid stays false and
            // Value is assigned again with the same text. Event handlers are not carried over.
            DynamicImagesColumns copy = new DynamicImagesColumns {
                Image = this.Image,
                Value = this.Value,
                WriteValue = this.Value,
                Index = this.Index
            };
            return copy;
        }

        public int CompareTo(object obj) {
            // The only results are 0 and 1. Any other type, null, or a difference in Index, Value
            // or Image gives 1, so this only tests equality and does not give an order.
            DynamicImagesColumns col = obj as DynamicImagesColumns;
            if (col == null) {
                return 1;
            }
            if (col.Index != this.Index || !col.Value.Equals(this.Value) ||
                 !col.Image.Equals(Image)) {
                return 1;
            }

            return 0;
        }
        /// <summary>Defines method type for CanAddValue.</summary>
        /// <param name="col">The column to check.</param>
        /// <returns>Returns `true` if the value can be added; otherwise, `false`.</returns>
        public delegate bool CanAddValueHandler(DynamicImagesColumns col);

        #region CanAddValueEvent
        /// <summary>
        /// Backing field for CanAddValueEvent. WriteValue reads it directly to decide whether new
        /// text may become Value.
        /// </summary>
        private CanAddValueHandler _canAddValueEvent;
        ///<summary>Register a CanAddValueEvent event to class.</summary>
        public event CanAddValueHandler CanAddValueEvent {
            add {
                // Same compare-and-swap pattern as the PropertyChanged accessors.
                CanAddValueHandler check, initial = _canAddValueEvent;
                do {
                    check = initial;
                    CanAddValueHandler comb = (CanAddValueHandler)Delegate.Combine(check, value);
                    initial = System.Threading.Interlocked.CompareExchange(ref _canAddValueEvent, comb, check);
                } while (initial != check);
            }
            remove {
                CanAddValueHandler check, initial = _canAddValueEvent;
                do {
                    check = initial;
                    CanAddValueHandler comb = (CanAddValueHandler)Delegate.Remove(check, value);
                    initial = System.Threading.Interlocked.CompareExchange(ref _canAddValueEvent, comb, check);
                } while (initial != check);
            }
        }
        /// <summary>Register a CanAddValueEvent event to class.</summary>
        /// <param name="handler">The handler.</param>
        public void RegisterCanAddValue(CanAddValueHandler handler) {
            // Drops any earlier subscription with the same method before adding, so repeated
            // registration leaves one entry for that method.
            if (_canAddValueEvent != null)
            {
                UnregisterCanAddValue(handler);
            }
            CanAddValueEvent += handler;
        }

        /// <summary>Unregister a CanAddValueEvent event from class.</summary>
        /// <param name="handler">The handler.</param>
        public void UnregisterCanAddValue(CanAddValueHandler handler) {
            if (_canAddValueEvent == null) return;
            Delegate[] invocationList = _canAddValueEvent.GetInvocationList();
            for (int i = 0; i < invocationList.Length; i++) {
                var gira = invocationList[i];
                // Matching is by method only, just as in UnregisterOnPropertyChanging.
                if (gira.Method == handler.Method) {
                    CanAddValueEvent -= (CanAddValueHandler)gira;
                }
            }

        }

        #endregion


        #region IDataErrorInfo members

        public string Error {
            // There is never an object-level error; errors are only reported per property through
            // the indexer.
            get { return null; }
        }

        public string this[string columnName] {
            get {

                // Only WriteValue can report an error, and only after the last CanAddValue check
                // rejected the text. For example, if a handler returns false, the value is not
                // applied and a binding on WriteValue shows StringTable.DynamicColError.
                if ((columnName == "WriteValue") && _valid)
                    return StringTable.DynamicColError;

                else return "";
            }
        }

        #endregion
        public void Dispose() {
            // Clears the strings without raising events; subscriptions stay in place.
            _Image = null;
            _Value = null;
            _WriteValue = null;
        }

        // Constructor
        public DynamicImagesColumns() {
            // Starts with empty strings rather than null, so IsEmpty is true and the Equals calls
            // in CompareTo work on a new instance.
            _Image = "";
            _Value = "";
            _WriteValue = "";
            // -1 means the row has not been given an index yet.
            _Index = -1;
        }
    }
}
