/*
 * Wraps a nullable double property for a WPF property editor. Each new Value first passes through
 * an optional snap to the float limits, then through a registered accept handler, before it is
 * stored. The Value setter records the outcome in isValid and Detail, and the IDataErrorInfo
 * indexer reads them to report an error for the "Value" column, so the indexer reflects the latest
 * assignment. Handlers attach through a lock-free event accessor, and
 * RegisteAcceptValueDoubleEvent first removes any handler with the same method so repeated
 * registration does not stack. Name also takes part in cloning, comparison and the float-limit
 * snap.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Runtime.Serialization;
using System.Windows.Media;
using WPFHelpers.Converters;
using ConfigSuite.ProjectSettings;
using System.Threading;
using Kernel.Helpers;

namespace Editors.PropertyObjects {
    [DataContract(Name = "ValidatedPropEditDouble", Namespace = "Editors.PropertyObjects")]
    public class ValidatedPropEditDouble : PropEditDouble, IDataErrorInfo {
        /// <summary>
        /// Stays null until Value is first assigned; after that it holds whether the last assigned
        /// value was accepted, and the error indexer reads it.
        /// </summary>
        private bool? isValid = null;
        private string name = "";
        private Brush foreground = Brushes.Black;
        /// <summary>
        /// This validator is multicast. When several handlers are combined, invoking it returns the
        /// result and Detail of the last one, so only that handler decides acceptance.
        /// </summary>
        private AcceptValueDoubleHandler AcceptValueDoubleHandler = null;
        private bool accept_null_value = false;
        /// <summary>
        /// Rejection message filled through the handler's out parameter; when it is not empty, the
        /// indexer reports it in place of the generic number message.
        /// </summary>
        private string Detail = "";
        /// <summary>
        /// This can override value setting, don't assign to m_dValue directly.
        /// </summary>
        [HideProperty]
        public override double? Value {
            get { return m_dValue; }
            set {
                // Nullable Equals treats two nulls as equal, so assigning the value already
                // stored, including null, skips validation and falls to the reset branch below.
                if (!this.m_dValue.Equals( value )) {
                    double? inValue = value;
                    // Only acts for properties named MaxValue or MinValue; on false the out value
                    // is ignored and the original candidate is kept.
                    if (this.isNumsOutOfRange( value, out inValue ))
                        value = inValue;
                    // Without a registered handler every value is accepted.
                    if (this.AcceptValueDoubleHandler != null)
                        this.isValid = this.AcceptValueDoubleHandler( this, value, out this.Detail );
                    else
                        this.isValid = true;
                    if (this.isValid.Value) {
                        var inDec = ExponentialToDoubleConverter.getDecimalCount( value, CultureInfo.CurrentCulture );
                        var curDec = ExponentialToDoubleConverter.getDecimalCount( this.m_dValue, CultureInfo.CurrentCulture );
                        // Even accepted values are stored only when their precision or text
                        // changes. Differing decimal counts always store; equal zero counts
                        // compare plain ToString text; equal positive counts compare exponential
                        // text at that count, e.g. counts 2 and 2 compare both values formatted
                        // with "e2", so two doubles with the same "e2" text are not stored.
                        if (inDec != curDec
                            || (inDec == 0 && curDec == 0 && m_dValue.ToString() != value.ToString())
                            || (inDec > 0 && curDec > 0 && this.m_dValue.Value.ToString( "e" + curDec, CultureInfo.CurrentCulture ) != value.Value.ToString( "e" + inDec, CultureInfo.CurrentCulture ))) {
                            // During undo/redo the pre-change notification is skipped, but the
                            // post-change notification below is still raised.
                            if (!this.InUndoRedo)
                                this.SetChanging( "Value" );
                            this.m_dValue = value;
                            this.SetChanged( "Value" );
                        }
                    }
                    else {
                        // A rejected value leaves m_dValue unchanged; only the foreground is reset
                        // and the handler's Detail is logged as a warning.
                        this.Foreground = Brushes.Black;
                        Logger.Log( LogLevel.MessageSeverity.Warning, Detail );
                    }
                }
                else if (this.isValid != true) {
                    this.isValid = true;
                    this.Detail = "";
                }
            }
        }
        [Browsable( true )]
        [ReadOnly( false )]
        [Category( "Base Parameter" )]
        [DisplayName( "Display Name" )]
        [Description( "The Display Name of the property." )]
        [DefaultValue( "" )]
        public string Name {
            get { return this.name; }
            set {
                if (this.name != value) {
                    this.name = value;
                    this.SetChanged( "Name" );
                }
            }
        }
        [Browsable( false )]
        [ReadOnly( false )]
        [Category( "Parameter" )]
        [DisplayName( "Foreground" )]
        [Description( "The foreground of the value is placed on it, for example, the color for a string value." )]
        [DefaultValue( typeof( SolidColorBrush ), "Black" )]
        public Brush Foreground {
            get { return this.foreground; }
            set {
                if (this.foreground != value) {
                    this.foreground = value;
                    this.SetChanged( "Foreground" );
                }
            }
        }
        /// <summary>
        /// Event that determines whether the new <see cref="Value"/> of the <see cref="ValidatedPropEditDouble"/> is allowed to be accepted.
        /// </summary>
        public event AcceptValueDoubleHandler AcceptValueDoubleEvent {
            // Lock-free subscription: combine the new handler with a snapshot of the field and
            // publish it with CompareExchange only if the field still holds that snapshot; if
            // another thread changed it meanwhile, retry with the value CompareExchange returned.
            add {
                AcceptValueDoubleHandler prevHandler;
                AcceptValueDoubleHandler newHandler = this.AcceptValueDoubleHandler;
                do {
                    prevHandler = newHandler;
                    AcceptValueDoubleHandler newHandler2 = (AcceptValueDoubleHandler)System.Delegate.Combine( prevHandler, value );
                    newHandler = System.Threading.Interlocked.CompareExchange( ref this.AcceptValueDoubleHandler, newHandler2, prevHandler );
                } while (prevHandler != newHandler);
            }
            // Same retry loop as add, using Delegate.Remove, so concurrent subscribe and
            // unsubscribe calls do not lose each other's changes.
            remove {
                AcceptValueDoubleHandler prevHandler;
                AcceptValueDoubleHandler newHandler = this.AcceptValueDoubleHandler;
                do {
                    prevHandler = newHandler;
                    AcceptValueDoubleHandler newHandler2 = (AcceptValueDoubleHandler)System.Delegate.Remove( prevHandler, value );
                    newHandler = System.Threading.Interlocked.CompareExchange( ref this.AcceptValueDoubleHandler, newHandler2, prevHandler );
                } while (prevHandler != newHandler);
            }
        }
        /// <summary>
        /// Method used to register the <see cref="AcceptValueDoubleEvent"/> event.
        /// </summary>
        /// <param name="handler"><see cref="AcceptValueDoubleHandler"/></param>
        public virtual void RegisteAcceptValueDoubleEvent(AcceptValueDoubleHandler handler) {//using this way to clear delegates.
            // Removing first keeps at most one subscription per handler method, so registering the
            // same method repeatedly does not make the validator run several times.
            this.UnregisterAcceptValueDoubleEvent( handler );
            this.AcceptValueDoubleEvent += handler;
        }
        /// <summary>
        /// Method used to unregister the <see cref="AcceptValueDoubleEvent"/> event.
        /// </summary>
        /// <param name="handler"><see cref="AcceptValueDoubleHandler"/></param>
        public virtual void UnregisterAcceptValueDoubleEvent(AcceptValueDoubleHandler handler) {
            AcceptValueDoubleHandler delegates;
            Delegate[] d;
            if (null == AcceptValueDoubleHandler)
                return;
            // Works on a snapshot array, so removing entries inside the loop does not disturb the
            // iteration.
            d = AcceptValueDoubleHandler.GetInvocationList();
            for (int i = 0; i < d.Length; i++) {
                delegates = (AcceptValueDoubleHandler)d[i];
                // Matches by method only, not by target instance, so handlers bound to the same
                // method on other objects are removed as well.
                if (delegates.Method == handler.Method)
                    AcceptValueDoubleEvent -= delegates;
            }
        }
        [Browsable( true )]
        [ReadOnly( false )]
        [Category( "Parameter" )]
        [DisplayName( "Accept Null" )]
        [Description( "While null value is not accepted, return null value from user will throw an exception(InvalidTagRagerException). Unolease you have try catch to this result." )]
        [DefaultValue( false )]
        public bool AcceptNullValue {
            get { return this.accept_null_value; }
            set {
                if (this.accept_null_value != value) {
                    this.accept_null_value = value;
                    this.SetChanged( "AcceptNullValue" );
                }
            }
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        public ValidatedPropEditDouble()
            : base() {
        }
        /// <summary>
        /// Constructor, with empty value initiallly.
        /// </summary>
        public ValidatedPropEditDouble(bool acceptNullValue)
            : base() {
            // Goes through the property setter, so passing true raises an AcceptNullValue change
            // notification during construction.
            this.AcceptNullValue = acceptNullValue;
        }
        #region IDataErrorInfo Members
        [Browsable( false )]
        public string Error {
            // Always null, so the indexer's check on Error below always passes and only per-column
            // messages are reported.
            get { return null; }
        }
        /// <summary>
        /// In WPF applications, it is useful to mark Property object instances as invalid if rules are violated. Property object now implements the IDataErrorInfo interface to mark property value as invalid.
        /// </summary>
        public string this[string columnName] {
            get {
                string msg;
                // With no handler registered, the number-range message is returned only for the
                // Value column, and only when its value was rejected.
                if (columnName == "Value" && this.isValid == false && null == this.AcceptValueDoubleHandler) {
                    msg = ConfigSuite.Internationalization.StringTable.InvalidTagRagerException_Number;
                }
                else
                    msg = null;

                // For the Value column this block replaces the earlier message. A rejection
                // returns Detail when it is set and otherwise the generic number message; an
                // accepted value returns null.
                if (columnName == "Value")
                    if (this.Error == null) {
                        // Before the first assignment isValid has no value, and no error is
                        // reported.
                        try {
                            if (this.isValid.HasValue && !this.isValid.Value) {
                                if (!string.IsNullOrEmpty( this.Detail ))
                                    msg = this.Detail;
                                else
                                    msg = ConfigSuite.Internationalization.StringTable.InvalidTagRagerException_Number;
                            }
                        }
                        catch (Exception ex) {
                            msg = ex.Message;
                        }
                        return msg;
                    }
                // Columns other than Value always get null here.
                return msg;
            }
        }
        #endregion
        /// <summary>
        /// Clone PropEditDouble.
        /// </summary>
        /// <seealso cref="IClonable"/>
        /// <returns>This <see cref="PropEditDouble"/></returns>
        public override Object Clone() {
            // This method copies only Name onto the base clone; the validator delegate and the
            // validation state are not copied here.
            var c = base.Clone();
            ((ValidatedPropEditDouble)c).Name = this.Name;
            return c;
        }
        /// <summary>
        /// Works as an equality test rather than an ordering. It returns 0 only for another
        /// instance of this type with the same Name and a base comparison of 0, and 1 in every
        /// other case.
        /// </summary>
        public override int CompareTo(object obj) {
            var tgt = obj as ValidatedPropEditDouble;
            if (tgt != null) {
                if (tgt.Name.CompareTo( this.Name ) == 0)
                    if (base.CompareTo( obj ) == 0)
                        return 0;
            }
            return 1;
        }

        /// <summary>
        /// Applies only another instance of this type. Value goes through the validating setter, so
        /// it is checked like user input; any other property is delegated to base and then
        /// announced.
        /// </summary>
        public override void SetValue(object newValue, string propertyName) {
            ValidatedPropEditDouble newProp = newValue as ValidatedPropEditDouble;
            if (newProp != null) {
                if (propertyName == "Value")
                    this.Value = newProp.Value;
                else {
                    base.SetValue( newValue, propertyName );
                    this.SetChanged(propertyName);
                }
            }
        }
        [Browsable( false )]
        public override bool IsCommonPropertyEqual {
            get { return base.IsCommonPropertyEqual; }
            set {
                base.IsCommonPropertyEqual = value;
            }
        }
        [Browsable( false )]
        public override bool IsSampleProperty {
            get { return base.IsSampleProperty; }
            set {
                // Assigns the base flag only when it actually changes.
                if (base.IsSampleProperty != value)
                    base.IsSampleProperty = value;
            }
        }
        protected override void Dispose(bool disposing) {
            // Releases the name and brush only on an explicit dispose and calls base.Dispose once.
            // The object is then marked disposed, so later calls do nothing.
            if (!_disposed) {
                if (disposing) {
                    name = null; foreground = null;
                }
                base.Dispose(disposing);
            }
            _disposed = true;
        }
        /// <summary>
        /// Snaps a value that narrows to exactly float.MaxValue or float.MinValue onto the double
        /// parsed from that limit's current-culture text, and returns true with the snapped value
        /// in b. For example, a double that differs from the parsed text of float.MaxValue but
        /// still casts to float.MaxValue becomes the parsed double, so the stored limit matches the
        /// printed float limit.
        /// </summary>
        bool isNumsOutOfRange(double? a, out double? b) {
            b = null;
            if (this.Name == "MaxValue" || this.Name == "MinValue") {
                double m;
                // If the culture's text for a float limit cannot be parsed back, that bound stays
                // null and no snapping happens for it.
                double? maxF = double.TryParse( float.MaxValue.ToString(), out m ) ? m : null;
                double o;
                double? minF = double.TryParse( float.MinValue.ToString(), out o ) ? o : null;
                // Skips values already equal to the parsed bound, so they are not reported as
                // needing a change.
                if (maxF != null && a != maxF && ((float?)a) == float.MaxValue) {
                    b = maxF;
                    return true;
                }
                if (minF != null && a != minF && ((float?)a) == float.MinValue) {
                    b = minF;
                    return true;
                }

            }
            return false;
        }
    }
}
