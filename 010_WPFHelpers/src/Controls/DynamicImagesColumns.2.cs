/*
 * Holds one serializable row of an image key, a value and an index, and raises PropertyChanging
 * before and PropertyChanged after each real edit of Image or Value. User input enters through
 * WriteValue, which keeps the raw text, asks the CanAddValue handler whether it may be accepted,
 * and copies it into Value only when allowed. A refusal sets a flag that the IDataErrorInfo
 * indexer reports as an error on WriteValue. Handlers are attached through Register methods that
 * first detach any handler with the same method, so repeated registration does not stack.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Runtime.Serialization;
using System.Threading;
using System.Windows;
using System.Collections.Generic;
using System.Windows.Controls.Primitives;
using System.Windows.Controls;
using Kernel.Cloning;
using Kernel.Logic;
using ConfigSuite.ConsoleHelpers;
using ConfigSuite.Internationalization;
using WPFHelpers.Controls;

namespace WPFHelpers.Controls
{
    [DataContract(Name = "DynamicImagesColumns", Namespace = "Graphics.Dialogs")]

    public class DynamicImagesColumns : INotifyPropertyChanged, INotifyPropertyChanging, ICloneable, IComparable, IDataErrorInfo, IDisposable
    {

        private bool _InUndoRedo;

        /// <summary>
        /// While true, Image and Value setters skip PropertyChanging but still raise
        /// PropertyChanged.
        /// </summary>
        public bool InUndoRedo { get => _InUndoRedo; set { _InUndoRedo = value; } }

        public const string DefaultImageValue = "_default_";

        /// <summary>
        /// DataMember sits on the backing fields, so the serializer writes them directly and no
        /// change events fire while a row is being read back.
        /// </summary>
        [DataMember(Name = "Image")]

        private string _Image = "";

        /// <summary>
        /// What gets loaded for this Image Button. Set value to _default_ for a graphical value to appear.
        /// </summary>

        public string Image
        { get { return _Image; } set { if (_Image != value) { if (InUndoRedo == false) { SetChanging("Image"); } _Image = value; OnPropertyChanged("Image"); } } }

        [DataMember(Name = "Value")]

        private string _V = "";

        /// <summary>
        /// The inequality check means assigning the current string raises neither event.
        /// </summary>
        public string Value
        { get { return _V; } set { if (_V != value) { if (InUndoRedo == false) { SetChanging("Value"); } _V = value; OnPropertyChanged("Value"); } } }

        private string _DV = "";

        public string WriteValue
        { get { return _DV; } set { 
                _DV = value; 
                // Only the last handler's return value counts when several are attached. With no
                // handler, FEmptyValue keeps its previous state, which starts as false, so input
                // is accepted.
                if (dtCanAddValue != null) FEmptyValue = !dtCanAddValue(this); 
                // Example: the handler returns false, FEmptyValue becomes true, Value keeps its
                // old text, and this[WriteValue] returns the error string.
                if (FEmptyValue == false) Value = _DV; } }

        private int _Index = -1;

        [DataMember(Name = "Index")]

        public int Index { get { return _Index; } set { _Index = value; } }

        /// <summary>
        /// A row is empty only when both Image and Value are null or empty. A row with an image but
        /// no value counts as filled.
        /// </summary>
        public bool IsEmpty()
        {
            if (String.IsNullOrEmpty(Image) == false) return false;
            return String.IsNullOrEmpty(Value);
        }

        public void SetChangingHelper()
        {
            SetChanging("DynamicImagesColumns");
        }

        private void OnPropertyChanged(string p)
        {
            System.ComponentModel.PropertyChangedEventArgs C;
            // Does nothing when there are no subscribers.
            if (dt == null) return; C = new System.ComponentModel.PropertyChangedEventArgs(p);
            dt(this, C);
        }

        public void RegisterOnPropertyChanged(PropertyChangedEventHandler handler)
        {
            // While LogicalCompiler.ValidatingApplication is true, nothing is attached.
            if (LogicalCompiler.ValidatingApplication) return;

            if (dt != null) UnregisterOnPropertyChanged(handler);

            PropertyChanged += handler;
        }

        public void UnregisterOnPropertyChanged(PropertyChangedEventHandler handler)
        {
            if (dt == null) return;

            Delegate[] Delegates = dt.GetInvocationList();

            for (int i = 0; i < Delegates.Length; i++)
            {
                Delegate Dl = Delegates[i];

                // Handlers are matched by method only and not by target, so a handler with the
                // same method on another instance is also removed.
                if (Dl.Method != handler.Method) continue;

                PropertyChanged -= (PropertyChangedEventHandler)Dl;
            }
        }

        PropertyChangedEventHandler dt;
        PropertyChangingEventHandler dtChanging;

        public event PropertyChangedEventHandler PropertyChanged
        {
            // The compare-exchange loop retries until no other thread has replaced the delegate
            // between reading and writing it, so concurrent subscriptions are not lost.
            add { PropertyChangedEventHandler Current = this.dt, Previous, Combined; do { Previous = Current; Combined = (PropertyChangedEventHandler)System.Delegate.Combine(Previous, value); Current = System.Threading.Interlocked.CompareExchange(ref this.dt, Combined, Previous); } while (Current != Previous); }
            remove { PropertyChangedEventHandler Current = this.dt, Previous, Combined; do { Previous = Current; Combined = (PropertyChangedEventHandler)System.Delegate.Remove(Previous, value); Current = System.Threading.Interlocked.CompareExchange(ref this.dt, Combined, Previous); } while (Current != Previous); }
        }

        public event PropertyChangingEventHandler PropertyChanging
        {
            add { PropertyChangingEventHandler Current = this.dtChanging, Previous, Combined; do { Previous = Current; Combined = (PropertyChangingEventHandler)System.Delegate.Combine(Previous, value); Current = System.Threading.Interlocked.CompareExchange(ref this.dtChanging, Combined, Previous); } while (Current != Previous); }
            remove { PropertyChangingEventHandler Current = this.dtChanging, Previous, Combined; do { Previous = Current; Combined = (PropertyChangingEventHandler)System.Delegate.Remove(Previous, value); Current = System.Threading.Interlocked.CompareExchange(ref this.dtChanging, Combined, Previous); } while (Current != Previous); }
        }

        public void SetChanging(string propertyName)
        {
            if (dtChanging == null) return;

            dtChanging(this, new System.ComponentModel.PropertyChangingEventArgs(propertyName));
        }

        public void RegisterOnPropertyChanging(PropertyChangingEventHandler handler)
        {
            if (LogicalCompiler.ValidatingApplication) return;

            // Does the same same-method removal as UnregisterOnPropertyChanging, but inline.
            if (dtChanging != null)
            {
                Delegate[] Delegates = dtChanging.GetInvocationList();

                for (int i = 0; i < Delegates.Length; i++)
                {
                    Delegate Dl = Delegates[i];

                    if (Dl.Method != handler.Method) continue;

                    PropertyChanging -= (PropertyChangingEventHandler)Dl;
                }
            }

            PropertyChanging += handler;
        }

        public void UnregisterOnPropertyChanging(PropertyChangingEventHandler handler)
        {
            if (dtChanging == null) return;

            Delegate[] Delegates = dtChanging.GetInvocationList();

            for (int i = 0; i < Delegates.Length; i++)
            {
                Delegate Dl = Delegates[i];

                if (Dl.Method != handler.Method) continue;

                PropertyChanging -= (PropertyChangingEventHandler)Dl;
            }
        }

        /// <summary>
        /// Subscribers and CanAddValue handlers are not carried over to the copy.
        /// </summary>
        public object Clone()
        {
            DynamicImagesColumns C = new DynamicImagesColumns();
            C.Image = this.Image;
            C.Value = this.Value;
            // The copy has no CanAddValue handler and FEmptyValue is false, so this reassigns the
            // same text to Value and raises no event.
            C.WriteValue = this.Value;
            C.Index = this.Index;

            return C;
        }

        /// <summary>
        /// Returns 0 only when Index, Value and Image all match, and 1 otherwise. It never returns
        /// -1, so it works as an equality test and gives no ordering.
        /// </summary>
        public int CompareTo(object obj)
        {
            DynamicImagesColumns C = obj as DynamicImagesColumns;
            // A null argument or any other type counts as different.
            if (C == null) return 1;

            if (C.Index != this.Index) return 1;
            if (C.Value.Equals(this.Value) == false) return 1;

            if (C.Image.Equals(this.Image) == false) return 1;

            return 0;
        }

        public delegate bool CanAddValueHandler(DynamicImagesColumns C);

        CanAddValueHandler dtCanAddValue;

        /// <summary>
        /// True when the latest CanAddValue check refused the text given to WriteValue.
        /// </summary>
        bool FEmptyValue;

        public event CanAddValueHandler CanAddValueEvent
        {
            add { CanAddValueHandler Current = this.dtCanAddValue, Previous, Combined; do { Previous = Current; Combined = (CanAddValueHandler)System.Delegate.Combine(Previous, value); Current = System.Threading.Interlocked.CompareExchange(ref this.dtCanAddValue, Combined, Previous); } while (Current != Previous); }
            remove { CanAddValueHandler Current = this.dtCanAddValue, Previous, Combined; do { Previous = Current; Combined = (CanAddValueHandler)System.Delegate.Remove(Previous, value); Current = System.Threading.Interlocked.CompareExchange(ref this.dtCanAddValue, Combined, Previous); } while (Current != Previous); }
        }

        public void RegisterCanAddValue(CanAddValueHandler handler)
        {
            if (LogicalCompiler.ValidatingApplication) return;

            if (dtCanAddValue != null) UnregisterCanAddValue(handler);

            CanAddValueEvent += handler;
        }

        public void UnregisterCanAddValue(CanAddValueHandler handler)
        {
            if (dtCanAddValue == null) return;

            Delegate[] Delegates = dtCanAddValue.GetInvocationList();

            for (int i = 0; i < Delegates.Length; i++)
            {
                Delegate Dl = Delegates[i];

                if (Dl.Method != handler.Method) continue;

                CanAddValueEvent -= (CanAddValueHandler)Dl;
            }
        }

        /// <summary>
        /// No object-level error is ever reported. Validation is per column through the indexer.
        /// </summary>
        public string Error { get { return null; } }

        public string this[string columnName]
        {
            get
            {            
                // An empty string means no error. Only the WriteValue column can carry one.
                if(columnName != "WriteValue") return "";

                if (FEmptyValue == false) return "";

                return StringTable.DynamicColError;
            }
        }

        public void Dispose()
        {
            // After this, IsEmpty returns true, because Image and Value are both null.
            _V = null;
            _Image = null;
            _DV = null;
        }
    }
}
