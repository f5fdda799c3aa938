/*
 * Holds one chart series entry (header, legend, brush and tag-picker visibility) as a
 * data-contract object that can be bound to a UI. Each property setter raises PropertyChanging
 * before the store and PropertyChanged after it. PropertyChanging is skipped while InUndoRedo is
 * set, so replayed undo or redo steps are not recorded again. The Header setter also keeps
 * initial_header in step according to whether the header text parses as a valid tag. Clients
 * subscribe through the Register and Unregister methods, which keep at most one handler per method
 * and target pair.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.Serialization;
using System.Threading;
using System.Windows;
using System.Windows.Media;
using Kernel.Logic;
using Kernel.Tag;
using Color = System.Windows.Media.Color;

namespace Editors.PropertyObjects {
    [DataContract(Name = "ChartValue")]
    public class ChartValue: INotifyPropertyChanged, INotifyPropertyChanging, IComparable, ICloneable, IDisposable {
        [DataMember(Name = "InitialHeader")]
        private string initial_header;

        [DataMember(Name = "Header")]
        private string header;

        [DataMember(Name = "Legend")]
        private string legend;

        [DataMember(Name = "Color")]
        private Brush color;

        [DataMember(Name = "ShowTagPicker")] 
        private Visibility showTagPicker;

        [DataMember(Name = "HeaderWithAt")]
        private String header_with_at;

        /// <summary>
        /// When true, setters still raise PropertyChanged but skip PropertyChanging.
        /// </summary>
        private bool in_undo_redo = false;
        private PropertyChangedEventHandler onPropertyChanged;
        private PropertyChangingEventHandler onPropertyChanging;
        private bool disposed;

        public ChartValue(string name) {
            showTagPicker = Visibility.Collapsed;
            // Assignment runs right to left, so initial_header is set to name before the Header
            // setter runs. A null name leaves header null because the setter returns early.
            this.Header = this.initial_header = name;
        }

        public ChartValue(string name, string legend, bool isPie) {
            showTagPicker = Visibility.Collapsed;
            this.Header = this.initial_header = name;
            this.Legend = legend;
        }

        public string InitialHeader {
            get { return initial_header; }
        }

        public string HeaderWithAt {
            // Falls back to initial_header until a value is stored, so it returns null only when
            // both fields are null.
            get { return header_with_at ?? initial_header; }
            set { header_with_at = value; }
        }

        public String Header {
            get => header;
            set {
                if (header == value) {
                    return;
                }

                if (!InUndoRedo) {
                    SetChanging("Header");
                }

                header = value;

                SetChanged("Header");

                // Only the first tag in the text is examined. The header counts as valid when that
                // tag has the enum's default error code.
                TagEnumerator tagEnumerator = new GeneralTagEnumerator(header, null);
                if (tagEnumerator.MoveNext() && tagEnumerator.Current.ErrorCode.Key == default(EnumTagStringErrors)) {
                    initial_header = header;
                    tagEnumerator.Dispose();
                    return;
                }

                tagEnumerator.Dispose();

                // The header is not a valid tag, so the previous initial_header is checked
                // instead. If that one was valid, initial_header still follows the new header. An
                // older value is kept only when neither text parses cleanly.
                tagEnumerator = new GeneralTagEnumerator(initial_header, null);
                if (tagEnumerator.MoveNext() && tagEnumerator.Current.ErrorCode.Key == default(EnumTagStringErrors)) {
                    initial_header = header;
                }

                tagEnumerator.Dispose();
            }
        }

        public string Legend {
            get => legend;
            set {
                if (legend != value) {
                    if (!InUndoRedo) {
                        SetChanging("Legend");
                    }

                    legend = value;

                    SetChanged("Legend");
                }
            }
        }

        public Brush Color {
            get => color;
            set {
                // With a null current brush this check never matches, so assigning null over null
                // raises both events again.
                if (color != null && color.Equals(value)) {
                    return;
                }

                if (!InUndoRedo) {
                    SetChanging("Color");
                }

                color = value;

                SetChanged("Color");
            }
        }

        public Visibility ShowTagPicker {
            get => showTagPicker;
            set {
                // Unlike the other setters, there is no equality check and no PropertyChanging, so
                // every assignment raises PropertyChanged.
                showTagPicker = value;
                SetChanged("ShowTagPicker");
            }
        }


        public bool InUndoRedo {
            get => in_undo_redo;
            set => in_undo_redo = value;
        }

        public bool IsEmpty {
            get {
                // Color and ShowTagPicker are ignored, so an entry with only a brush still counts
                // as empty.
                return String.IsNullOrEmpty(header) && String.IsNullOrEmpty(legend);
            }
        }

        public object Clone() {
            // The constructor sets the clone's initial_header to this Header, not to this
            // initial_header. The setters run on a fresh object with no subscribers, so they raise
            // no visible events.
            return new ChartValue(this.Header) {
                Legend = this.Legend,
                Color = this.Color != null ? this.Color.Clone() as Brush : null,
                ShowTagPicker = this.ShowTagPicker,
                header_with_at = this.header_with_at
            };
        }


        public event PropertyChangedEventHandler PropertyChanged {
            add {
                // This is a lock-free update. If another thread replaced the delegate between the
                // read and the CompareExchange, the loop retries with the newer list, so
                // concurrent subscriptions are not lost.
                PropertyChangedEventHandler initial, computed;
                do {
                    initial = onPropertyChanged;
                    computed = initial + value;
                } while (initial != Interlocked.CompareExchange(ref onPropertyChanged, computed, initial));
            }
            remove {
                PropertyChangedEventHandler initial, computed;
                do {
                    initial = onPropertyChanged;
                    computed = initial - value;
                } while (initial != Interlocked.CompareExchange(ref onPropertyChanged, computed, initial));
            }
        }

        protected void SetChanged(string name) {
            if (onPropertyChanged != null) {
                onPropertyChanged.Invoke(this, new PropertyChangedEventArgs(name));
            }
        }

        public void RegisterOnPropertyChanged(PropertyChangedEventHandler handler) {
            // During application validation nothing is subscribed, and the call returns silently.
            if (LogicalCompiler.ValidatingApplication) {
                return;
            }

            if (onPropertyChanged != null) {
                foreach (PropertyChangedEventHandler del in onPropertyChanged.GetInvocationList()) {
                    // Matching is by method and target, so only an earlier handler of the same
                    // client object is dropped.
                    if (del.Method == handler.Method && del.Target == handler.Target) {
                        PropertyChanged -= del;
                    }
                }
            }

            // After the matching entries are removed, the handler appears exactly once even if it
            // is registered repeatedly.
            PropertyChanged += handler;
        }

        public void UnregisterOnPropertyChanged(PropertyChangedEventHandler handler) {
            if (onPropertyChanged != null) {
                // All entries whose method and target match are removed, even when they are
                // different delegate instances from the one passed in.
                foreach (PropertyChangedEventHandler del in onPropertyChanged.GetInvocationList()) {
                    if (del.Method == handler.Method && del.Target == handler.Target) {
                        PropertyChanged -= del;
                    }
                }
            }
        }

        public event PropertyChangingEventHandler PropertyChanging {
            add {
                PropertyChangingEventHandler initial, computed;
                do {
                    initial = onPropertyChanging;
                    // Same compare-and-swap retry as the PropertyChanged accessors, using
                    // Delegate.Combine and Delegate.Remove directly.
                    computed = (PropertyChangingEventHandler) Delegate.Combine(initial, value);
                } while (initial !=
                         Interlocked.CompareExchange(ref onPropertyChanging, computed, initial));
            }
            remove {
                PropertyChangingEventHandler initial, computed;
                do {
                    initial = onPropertyChanging;
                    computed = (PropertyChangingEventHandler) Delegate.Remove(initial, value);
                } while (initial !=
                         Interlocked.CompareExchange(ref onPropertyChanging, computed, initial));
            }
        }

        protected void SetChanging(string name) {
            if (onPropertyChanging == null) {
                return;
            }

            onPropertyChanging.Invoke(this, new PropertyChangingEventArgs(name));
        }

        public void RegisterOnPropertyChanging(PropertyChangingEventHandler handler) {
            if (LogicalCompiler.ValidatingApplication) {
                return;
            }

            if (onPropertyChanging != null) {
                foreach (PropertyChangingEventHandler del in onPropertyChanging.GetInvocationList()) {
                    if (del.Method == handler.Method && del.Target == handler.Target) {
                        PropertyChanging -= del;
                    }
                }
            }

            //Add it only once per client
            PropertyChanging += handler;
        }

        public void UnregisterOnPropertyChanging(PropertyChangingEventHandler handler) {
            if (onPropertyChanging != null) {
                foreach (PropertyChangingEventHandler del in onPropertyChanging.GetInvocationList()) {
                    if (del.Method == handler.Method && del.Target == handler.Target) {
                        PropertyChanging -= del;
                    }
                }
            }
        }

        public int CompareTo(object obj) {
            ChartValue cv = obj as ChartValue;
            if (cv != null) {
                // Returns 0 only when Header and Legend are equal and Color is the same reference
                // (Brush uses reference equality with ==). Everything else, including null or a
                // non-ChartValue, gives 1. The result therefore only tells equal from not equal.
                if (cv.Header == Header) {
                    if (cv.Legend == Legend && cv.Color == Color) {
                        return 0;
                    }
                }
            }

            return 1;
        }

        public void Dispose() {
            Dispose(true);
            // Suppress finalization.
            GC.SuppressFinalize(this);
        }

        //Where the Dispose actual happens
        protected void Dispose(bool disposing) {
            // A second call finds disposed set and returns without work.
            if (!disposed) {
                // Dispose managed resources
                if (disposing) {
                    // Fields are cleared without the setters, so no change events are raised.
                    header = null;
                    legend = null;
                    color = null;
                }
            }
            else {
                return;
            }

            // This is also reached with disposing false, which marks the object disposed without
            // clearing any fields.
            disposed = true;
        }
    }
}
