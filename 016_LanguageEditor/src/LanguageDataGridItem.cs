/*
 * Holds one editable text cell of a language grid together with its fixed column index, and
 * exposes border properties that turn red when the last edit was rejected. Each event has a
 * register method that first removes any subscription with the same target method, so registering
 * twice leaves one subscription. Registration is skipped entirely while
 * LogicalCompiler.ValidatingApplication is true. Writing Value checks the text through
 * CanUseValueEvent when Index is 0. An accepted value is stored, forwarded through
 * UpdateValueEvent and announced; a rejected one shows a warning, keeps the old text and marks the
 * item invalid.
 */
using WPFHelpers.Dialogs;
using ConfigSuite.Internationalization;
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Media;
using Kernel.Logic;

namespace LanguageEditor
{
    /// <summary>
    /// This Class uses INotifyPropertyChanged
    /// </summary>
    public class LanguageDataGridItem : INotifyPropertyChanged, INotifyPropertyChanging
    {
        public delegate bool CanUseValueHandler(string value);
        public delegate void UpdateValueHandler(int index, string value);
        public event UpdateValueHandler UpdateValueEvent;
        /// <summary>
        /// Removing earlier matches before adding keeps at most one subscription per method, even
        /// if a caller registers on every refresh.
        /// </summary>
        public void RegisterUpdateValue(UpdateValueHandler handler)
        {
            if (LogicalCompiler.ValidatingApplication)
                return;
            if (this.UpdateValueEvent != null)
                this.UnregisterUpdateValue(handler);

            this.UpdateValueEvent += handler;
        }
        /// <summary>
        /// Matching is by Method only, not Target, so a subscription from another object using the
        /// same method is removed too.
        /// </summary>
        public void UnregisterUpdateValue(UpdateValueHandler handler)
        {
            if (this.UpdateValueEvent == null)
                return;
            // The invocation list is a snapshot array, so removing from the event inside the loop
            // does not disturb the iteration.
            Delegate[] delegates = UpdateValueEvent.GetInvocationList();
            for (int i = 0; i < delegates.Length; i++)
            {
                Delegate del = delegates[i];
                if (del.Method == handler.Method)
                    this.UpdateValueEvent -= (UpdateValueHandler)del;
            }
        }

        public event CanUseValueHandler CanUseValueEvent;

        /// <summary>
        /// Same single-subscription rule as RegisterUpdateValue; the handler's answer decides
        /// whether an index-0 value is accepted.
        /// </summary>
        public void RegisterCanUseValue(CanUseValueHandler handler)
        {
            if (LogicalCompiler.ValidatingApplication)
                return;
            if (this.CanUseValueEvent != null)
                this.UnregisterCanUseValue(handler);

            this.CanUseValueEvent += handler;
        }
        public void UnregisterCanUseValue(CanUseValueHandler handler)
        {
            if (this.CanUseValueEvent == null)
                return;
            Delegate[] delegates = CanUseValueEvent.GetInvocationList();
            for (int i = 0; i < delegates.Length; i++)
            {
                Delegate del = delegates[i];
                if (del.Method == handler.Method)
                    this.CanUseValueEvent -= (CanUseValueHandler)del;
            }
        }

        public event PropertyChangingEventHandler PropertyChanging;

        /// <summary>
        /// Raised from the Value setter just before the new text is stored, so listeners still see
        /// the old value.
        /// </summary>
        private void OnPropertyChanging(string e)
        {
            if (this.PropertyChanging != null)
            {
                this.PropertyChanging(this, new PropertyChangingEventArgs(e));
            }
        }

        public void RegisterOnPropertyChanging(PropertyChangingEventHandler handler)
        {
            if (LogicalCompiler.ValidatingApplication)
                return;
            if (this.PropertyChanging != null)
                this.UnregisterOnPropertyChanging(handler);

            this.PropertyChanging += handler;
        }
        public void UnregisterOnPropertyChanging(PropertyChangingEventHandler handler)
        {
            if (this.PropertyChanging == null)
                return;
            Delegate[] delegates = PropertyChanging.GetInvocationList();
            for (int i = 0; i < delegates.Length; i++)
            {
                Delegate del = delegates[i];
                if (del.Method == handler.Method)
                    this.PropertyChanging -= (PropertyChangingEventHandler)del;
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        private void OnPropertyChanged(string e)
        {
            if (this.PropertyChanged != null)
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(e));
            }
        }

        public void RegisterOnPropertyChanged(PropertyChangedEventHandler handler)
        {
            if (LogicalCompiler.ValidatingApplication)
                return;
            if (this.PropertyChanged != null)
                this.UnregisterOnPropertyChanged(handler);

            this.PropertyChanged += handler;
        }
        public void UnregisterOnPropertyChanged(PropertyChangedEventHandler handler)
        {
            if (this.PropertyChanged == null)
                return;
            Delegate[] delegates = PropertyChanged.GetInvocationList();
            for (int i = 0; i < delegates.Length; i++)
            {
                Delegate del = delegates[i];
                if (del.Method == handler.Method)
                    this.PropertyChanged -= (PropertyChangedEventHandler)del;
            }
        }

        /// <summary>
        /// Starts false and is changed only by the Value setter; it drives both ItemBorderThickness
        /// and ItemBorderColor.
        /// </summary>
        bool m_isInvalid;
        string m_value;
        int m_Index;

        public LanguageDataGridItem(string value, int index)
        {
            m_value = "";
            m_Index = index;
            m_value = value;
        }


        #region Interface Properties

        /// <summary>
        /// A valid item gets a zero-width border and an invalid one a 1-unit border, so the black
        /// brush from ItemBorderColor is effectively invisible.
        /// </summary>
        public Thickness ItemBorderThickness
        {
            get
            {
                if (m_isInvalid == false)
                {
                    return new Thickness();
                }
                return new Thickness(1);
            }
        }
        public Brush ItemBorderColor
        {
            get
            {
                if (m_isInvalid == false)
                {
                    return (Brushes.Black);
                }
                return (Brushes.Red);
            }
        }


        #endregion Interface Properties

        #region External Properties

        public string Value
        {
            get
            {
                return m_value;
            }
            set
            {
                // Assigning the current text again does nothing: no validation, no events, and
                // m_isInvalid keeps its state.
                if (m_value != value)
                {
                    bool? validValue = null;
                    // Only the index-0 cell is validated; with several subscribers, the delegate
                    // returns the last handler's result.
                    if (Index == 0 && CanUseValueEvent != null)
                        validValue = CanUseValueEvent.Invoke(value);

                    // Null means no check ran, which counts as accepted, so non-zero indexes
                    // always accept.
                    if (validValue == null || validValue.Value)
                    {
                        m_isInvalid = false;
                        OnPropertyChanging("Value");
                        m_value = value;

                        // Subscribers get the index and new text after it is stored but before
                        // PropertyChanged fires.
                        UpdateValueEvent?.Invoke(Index, value);

                        OnPropertyChanged("Value");
                        // The border properties are re-announced because m_isInvalid may just have
                        // gone from true to false.
                        OnPropertyChanged("ItemBorderThickness");
                        OnPropertyChanged("ItemBorderColor");
                    }
                    else
                    {
                        // Example: with Index 0 and a handler returning false for "Save", the
                        // warning names "Save", m_value keeps its old text and the border becomes
                        // 1 and red.
                        CustomMessageBox.Show(String.Format(StringTable.Language_KeyInUse, value), StringTable.Warning, MessageBoxButton.OK, MessageBoxImage.Warning);
                        m_isInvalid = true;
                        // Raising Value without changing m_value makes bound views re-read the old
                        // text, so the rejected input disappears from the cell.
                        OnPropertyChanged("Value");
                        OnPropertyChanged("ItemBorderThickness");
                        OnPropertyChanged("ItemBorderColor");
                    }

                }
            }
        }

        /// <summary>
        /// Read-only; fixed by the constructor, and it is the index passed to UpdateValueEvent
        /// handlers.
        /// </summary>
        public int Index
        {
            get { return m_Index; }
        }

        #endregion External Properties
    }
}
