/*
 * Holds one serializable column entry (a brush, its text and an image path, plus two flags and an
 * index) and reports edits through PropertyChanged and PropertyChanging. Text normally enters
 * through WriteValue, which asks the CanAddValueEvent handlers for approval and copies accepted
 * text into Value. It also sets a flag that the IDataErrorInfo indexer turns into an error message
 * for WriteValue. The three events live in private delegate fields updated with compare-and-swap
 * loops. The Register methods first remove any handler with the same method, so repeated
 * registration leaves one copy.
 */
using System.Runtime.Serialization;
using System.ComponentModel;
using System.Windows.Media;
using System.Windows;
using System.ComponentModel.DataAnnotations;
using System;
using Kernel.Logic;
using Kernel;
using System.Windows.Media.Effects;

namespace WPFHelpers.Controls {
    /// <summary>
    /// Object to contains an Infinity Color
    /// </summary>
    [DataContract(Namespace = "WPFHelpers.Controls", Name = "DynamicColorColumns")]
    public partial class DynamicColorColumns : INotifyPropertyChanged, INotifyPropertyChanging, ICloneable, IComparable, IDataErrorInfo, IDisposable {

        /// <summary>
        /// Dynamic color value constant
        /// </summary>
        public const string DefaultColorValue = "_default_";

        /// <summary>
        /// Brush color
        /// </summary>
        [DataMember(Name = "Color")]
        Brush brush;

        /// <summary>
        /// Text to be showed
        /// </summary>
        [DataMember(Name = "Value")]
        string value = "";

        /// <summary>
        /// Path of image
        /// </summary>
        [DataMember(Name = "PathPicture")]
        string _pathPicture = "";

        /// <summary> Whether the column has an image </summary>
        bool hasImage = true;

        /// <summary> Whether the column has a gradient </summary>
        bool hasGradient = true;

        /// <summary>
        /// Initializes a new instance with a white brush.
        /// </summary>
        public DynamicColorColumns() {
            // Goes through the Color setter: brush starts null, so white counts as a change and is
            // stored; no handler can be registered yet, so no event is seen.
            Color = Brushes.White;
        }

        /// <summary>
        /// Gets or sets whether the column has an image.
        /// </summary>
        public bool HasImage {
            get { return hasImage; }
            set {
                // Fires only on a real change, and only PropertyChanged: these flags never raise
                // PropertyChanging and ignore InUndoRedo.
                if (hasImage != value) {
                    hasImage = value;
                    UpdateProperty("HasImage");
                }
            }
        }

        /// <summary>
        /// Gets or sets whether the column has a gradient.
        /// </summary>
        public bool HasGradient {
            get { return hasGradient; }
            set {
                // Same rule as HasImage: no event when the value is unchanged.
                if (hasGradient != value) {
                    hasGradient = value;
                    UpdateProperty("HasGradient");
                }
            }
        }

        /// <summary>
        /// Gets or sets the path picture to store.
        /// </summary>
        /// <value>
        /// The path picture.
        /// </value>
        public string PathPicture {
            get { return _pathPicture; }
            // Unlike the other properties this raises no event; the Color setter also writes it
            // when an ImageBrush with a source is assigned.
            set { _pathPicture = value; }
        }

        #region WriteValue

        /// <summary> Value being written </summary>
        string writeValue = "";

        /// <summary>
        /// Write Value
        /// </summary>
        public string WriteValue {
            get { return writeValue; }
            set {
                // The raw text is kept even when rejected, so WriteValue returns the rejected text
                // while Value keeps its last accepted text.
                writeValue = value;

                // The callback receives this instance and reads WriteValue from it. With several
                // handlers, only the last handler's return value counts. With no handler,
                // the text is accepted.
                invalidText = canAddValue != null && !canAddValue(this);

                // Accepted text goes through the Value setter, which raises events only if the
                // string differs; rejected text leaves Value as it was, and the indexer reports
                // the error until a later write is accepted.
                if (!invalidText)
                    Value = writeValue;

            }
        } private bool invalidText = false;

        #endregion

        #region Index

        /// <summary> Index </summary>
        int index = -1;

        /// <summary>
        /// Gets or sets the index.
        /// </summary>
        /// <value>The index.</value>
        public int Index {
            get { return index; }
            // Raises no events; -1 is the starting value, and CompareTo treats differing indices
            // as unequal.
            set { index = value; }
        }

        #endregion

        #region PropertyChanged

        PropertyChangedEventHandler propertyChanged;

        public event PropertyChangedEventHandler PropertyChanged {
            add {
                // Lock-free add: combine with the last seen list and publish it only if the field
                // still holds that list; if another thread changed it meanwhile, CompareExchange
                // returns the newer list and the loop retries with it, so no subscription is lost.
                PropertyChangedEventHandler oh = propertyChanged,  // read old handler
                  ev, nh;      // ev = exchange value
                do {
                    ev = oh;
                    nh = (PropertyChangedEventHandler)Delegate.Combine(oh, value);
                    oh = System.Threading.Interlocked.CompareExchange<PropertyChangedEventHandler>(
                                                                    ref propertyChanged, nh, ev);
                } while (ev != oh);
            }
            remove {
                // Same retry loop as add, with Delegate.Remove; removing a handler not in the list
                // leaves the list unchanged.
                PropertyChangedEventHandler oh = propertyChanged, ev,       // read old handler
                  nh;      // nh = new handler
                do {
                    ev = oh;
                    nh = (PropertyChangedEventHandler)Delegate.Remove(oh, value);
                    oh = System.Threading.Interlocked.CompareExchange<PropertyChangedEventHandler>(
                                                                    ref propertyChanged, nh, ev);
                } while (ev != oh);
            }
        }// event

        #endregion

        #region UpdateProperty

        /// <summary>
        /// Raises PropertyChanged with the given property name; with no subscribers nothing
        /// happens.
        /// </summary>
        void UpdateProperty(string sender) {
            if (propertyChanged != null)   // event registered ?
                propertyChanged(this, new PropertyChangedEventArgs(sender));
        }

        #endregion

        #region RegisterOnPropertyChanged

        public void RegisterOnPropertyChanged(PropertyChangedEventHandler handler) {

            // While the application is being validated, no handler is attached at all.
            if (LogicalCompiler.ValidatingApplication) {
                return;
            }

            if (propertyChanged == null) {
                PropertyChanged += handler;
            } else {
                // Drops every existing handler whose method matches before adding, so calling this
                // twice with the same handler leaves one subscription instead of two
                // notifications.
                UnregisterOnPropertyChanged(handler);
                PropertyChanged += handler;
            }

        }

        #endregion

        #region UnregisterOnPropertyChanged

        public void UnregisterOnPropertyChanged(PropertyChangedEventHandler handler) {

            Delegate[] delegates;

            if (propertyChanged == null) return;

            // Works on a snapshot of the invocation list, so removals inside the loop do not
            // disturb the iteration.
            delegates = propertyChanged.GetInvocationList();

            for (int i = 0; i < delegates.Length; i++) {
                Delegate delegateItem = delegates[i];

                // Matches on the method alone, not the target object, so a handler of the same
                // method bound to another object is removed too.
                if (delegateItem.Method == handler.Method) {
                    PropertyChanged -= (PropertyChangedEventHandler) delegateItem;
                }
            }

        }

        #endregion

        #region PropertyChanging

        /// <summary>
        /// Backing field for PropertyChanging, managed the same way as the PropertyChanged field.
        /// </summary>
        PropertyChangingEventHandler propertyChanging;

        public event PropertyChangingEventHandler PropertyChanging {
            add {
                PropertyChangingEventHandler oh = propertyChanging,  // read old handler
                  ev, nh;      // ev = exchange value
                do {
                    ev = oh;
                    nh = (PropertyChangingEventHandler)Delegate.Combine(oh, value);
                    oh = System.Threading.Interlocked.CompareExchange<PropertyChangingEventHandler>(
                                                                    ref propertyChanging, nh, ev);
                } while (ev != oh);
            }
            remove {
                PropertyChangingEventHandler oh = propertyChanging, ev,       // read old handler
                  nh;      // nh = new handler
                do {
                    ev = oh;
                    nh = (PropertyChangingEventHandler)Delegate.Remove(oh, value);
                    oh = System.Threading.Interlocked.CompareExchange<PropertyChangingEventHandler>(
                                                                    ref propertyChanging, nh, ev);
                } while (ev != oh);
            }
        }// event

        #endregion

        #region UpdatePropertyChanging

        /// <summary>
        /// Raised by the Color and Value setters before the new value is stored, and skipped by
        /// them while InUndoRedo is true.
        /// </summary>
        void UpdatePropertyChanging(string sender) {
            if (propertyChanging != null)   // event registered ?
                propertyChanging(this, new PropertyChangingEventArgs(sender));
        }

        #endregion

        #region RegisterOnPropertyChanging

        public void RegisterOnPropertyChanging(PropertyChangingEventHandler handler) {
            // Same validation guard and duplicate removal as RegisterOnPropertyChanged.
            if (LogicalCompiler.ValidatingApplication) {
                return;
            }
            if (propertyChanging == null) {
                PropertyChanging += handler;
            } else {
                UnregisterOnPropertyChanging(handler);
                PropertyChanging += handler;
            }
        }

        #endregion

        #region UnregisterOnPropertyChanging

        public void UnregisterOnPropertyChanging(PropertyChangingEventHandler handler) {

            Delegate[] delegates;
            if (propertyChanging == null) return;
            delegates = propertyChanging.GetInvocationList();
            for (int i = 0; i < delegates.Length; i++) {
                Delegate delegateItem = delegates[i];
                if (delegateItem.Method == handler.Method) {
                    PropertyChanging -= (PropertyChangingEventHandler)delegateItem;
                }
            }
        }

        #endregion

        #region Clone

        public object Clone() {
            // A fresh instance already holds white; when the source color is null the clone keeps
            // white rather than null.
            DynamicColorColumns cloned = new DynamicColorColumns();
            if (Color != null)
                cloned.Color = Color;
            // Copied after Color because assigning an ImageBrush to Color overwrites the path;
            // this order keeps the source's own path.
            cloned.PathPicture = PathPicture;
            cloned.Value = Value;
            // Taken from Value, not from the source's pending text; the clone has no CanAddValue
            // handlers, so it is accepted and a rejected write on the source is not carried over.
            cloned.WriteValue = Value;
            cloned.Index = Index;
            cloned.HasImage = HasImage;
            cloned.HasGradient = HasGradient;

            // Event handlers and InUndoRedo are not copied, and the brush object itself is shared
            // with the source.
            return cloned;
        }

        #endregion

        #region CompareTo

        /// <summary>
        /// Acts only as an equality test: returns 0 when index, text and brush all match and 1
        /// otherwise, never a negative value, so it gives no ordering.
        /// </summary>
        public int CompareTo(object obj) {
            DynamicColorColumns entity = obj as DynamicColorColumns;
            if (entity == null)
                return 1;
            if (entity.Index != Index)
                return 1;

            // String
            if (!entity.Value.Equals(Value))
                return 1;

            if (entity.IsColorEquals(Color))
                return 0;

            return 1;
        }

        #endregion

        #region CanAddValue

        /// <summary>
        /// Read by WriteValue; null means every text is accepted.
        /// </summary>
        CanAddValueHandler canAddValue;

        public event CanAddValueHandler CanAddValueEvent {
            add {
                CanAddValueHandler oh = canAddValue,  // read old handler
                  ev, nh;      // ev = exchange value
                do {
                    ev = oh;
                    nh = (CanAddValueHandler)Delegate.Combine(oh, value);
                    oh = System.Threading.Interlocked.CompareExchange<CanAddValueHandler>(
                                                                    ref canAddValue, nh, ev);
                } while (ev != oh);
            }
            remove {
                CanAddValueHandler oh = canAddValue, ev,       // read old handler
                  nh;      // nh = new handler
                do {
                    ev = oh;
                    nh = (CanAddValueHandler)Delegate.Remove(oh, value);
                    oh = System.Threading.Interlocked.CompareExchange<CanAddValueHandler>(
                                                                    ref canAddValue, nh, ev);
                } while (ev != oh);
            }
        }// event

        public void RegisterCanAddValue(CanAddValueHandler handler) {
            // Unlike the property-change registrations, this has no validation-mode guard;
            // handlers with the same method are still removed before adding.
            if (canAddValue == null) {
                CanAddValueEvent += handler;
            } else {
                UnregisterCanAddValue(handler);
                CanAddValueEvent += handler;
            }
        }

        public void UnregisterCanAddValue(CanAddValueHandler handler) {

            Delegate[] delegates;

            if (canAddValue == null) return;

            delegates = canAddValue.GetInvocationList();

            for (int i = 0; i < delegates.Length; i++) {
                Delegate delegateItem = delegates[i];

                if (delegateItem.Method == handler.Method) {
                    CanAddValueEvent -= (CanAddValueHandler)delegateItem;
                }
            }

        }


        #endregion

        #region IDataErrorInfo

        public string this[string columnName] {
            get {

                // Only WriteValue can report an error, and only while the last write was rejected;
                // an empty string means no error for the column.
                if (columnName == "WriteValue") {
                    if (invalidText) {
                        return ConfigSuite.Internationalization.StringTable.DynamicColError;
                    }
                }

                return "";
            }
        }

        /// <summary>
        /// No object-level error is reported; errors are given per column through the indexer.
        /// </summary>
        public string Error => null;

        #endregion

        #region Dispose

        public void Dispose() {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing) {

            if (isDisposed) return;

            // Only clears references; handlers attached to the three events stay attached.
            if (disposing) {
                brush = null;
                value = null;
                _pathPicture = null;
                writeValue = null;
            }

            isDisposed = true;
        }

        #endregion

        #region Disposed state

        /// <summary> isDisposed </summary>
        bool isDisposed = false;
        #endregion

        /// <summary>
        /// Indica se o controle será modificado
        /// </summary>
        public bool InUndoRedo { get; set; }

    }
}
