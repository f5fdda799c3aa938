using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Threading;
using Kernel.Logic;
using CanUseValueHandler = LanguageEditor.LanguageDataGridItem.CanUseValueHandler;

namespace LanguageEditor
{
    /// <summary>
    /// Represents an item in the language editor data grid.
    /// </summary>
    public partial class LanguagesDataGridItem : INotifyPropertyChanged, INotifyPropertyChanging
    {
        public delegate void UpdateKeyHandler(string oldKey, string newKey);
        public delegate void UpdateValueHandler(string key, int languageIndex, string value);

        /// <summary>
        /// Raised when the key should be updated.
        /// </summary>
        public event UpdateKeyHandler UpdateKeyEvent
        {
            add
            {
                var oldHandler = _updateKeyEvent;
                UpdateKeyHandler newHandler;
                do
                {
                    // Lock-free subscribe: the combined list is built from the snapshot and
                    // published only if the field still holds that snapshot. Otherwise the loop
                    // retries from the newer value, so a concurrent add or remove is not lost.
                    newHandler = (UpdateKeyHandler)Delegate.Combine(oldHandler, value);
                    UpdateKeyHandler curHandler = Interlocked.CompareExchange(ref _updateKeyEvent, newHandler, oldHandler);
                    if (ReferenceEquals(curHandler, oldHandler))
                    {
                        break;
                    }

                    // The failed swap returned the value that won, so the retry starts from it
                    // without reading the field again.
                    oldHandler = curHandler;
                } while (true);
            }

            remove
            {
                var oldHandler = _updateKeyEvent;
                UpdateKeyHandler newHandler;
                do 
                {
                    // This uses the same compare-and-swap retry as add. Removing a delegate that
                    // is not subscribed leaves the list unchanged, and the swap still succeeds.
                    newHandler = (UpdateKeyHandler)Delegate.Remove(oldHandler, value);
                    UpdateKeyHandler curHandler = Interlocked.CompareExchange(ref _updateKeyEvent, newHandler, oldHandler);
                    if (ReferenceEquals(curHandler, oldHandler))
                    {
                        break;
                    }

                    oldHandler = curHandler;
                } while (true);
            }
        }

        /// <summary>
        /// Registers a delegate to handle the UpdateKeyEvent event.
        /// </summary>
        /// <param name="handler">The delegate to handle the UpdateKeyEvent event.</param>
        public void RegisterUpdateKey(UpdateKeyHandler handler)
        {
            // While LogicalCompiler.ValidatingApplication is set, nothing is subscribed and the
            // call has no effect.
            if (LogicalCompiler.ValidatingApplication)
            {
                return;
            }
            if (_updateKeyEvent != null)
            {
                // Removing first leaves one entry per handler method, so calling Register
                // repeatedly does not make the handler fire several times.
                UnregisterUpdateKey(handler);
            }
            UpdateKeyEvent += handler;
        }

        /// <summary>
        /// Unregisters a delegate from the UpdateKeyEvent event.
        /// </summary>
        /// <param name="handler">The delegate to unregister from the UpdateKeyEvent event.</param>
        public void UnregisterUpdateKey(UpdateKeyHandler handler)
        {
            // With no subscribers there is nothing to match. Leaving here also avoids reading the
            // invocation list of a null delegate.
            if (_updateKeyEvent == null)
            {
                return;
            }

            // The invocation list is a snapshot array, so removing entries inside the loop does
            // not change what is iterated.
            var delegates = _updateKeyEvent.GetInvocationList();
            for (int i = 0; i < delegates.Length; i++)
            {
                var curHandler = delegates[i];
                // Matching is by Method only, not Target, so entries with the same method but
                // bound to another instance are removed as well. Every match is removed, not just
                // the first.
                if (curHandler.Method == handler.Method)
                {
                    UpdateKeyEvent -= (UpdateKeyHandler)curHandler;
                }
            }
        }

        /// <summary>
        /// Raised when the value should be updated.
        /// </summary>
        public event UpdateValueHandler UpdateValueEvent
        {
            add
            {
                UpdateValueHandler oldHandler = _updateValueEvent;
                UpdateValueHandler newHandler;

                do
                {
                    newHandler = (UpdateValueHandler)Delegate.Combine(oldHandler, value);
                    UpdateValueHandler curHandler = Interlocked.CompareExchange(ref _updateValueEvent, newHandler, oldHandler);
                    if (ReferenceEquals(curHandler, oldHandler))
                    {
                        return;
                    }

                    oldHandler = curHandler;
                } while (true);
            }

            remove
            {
                UpdateValueHandler oldHandler = _updateValueEvent;
                UpdateValueHandler newHandler;
                do
                {
                    newHandler = (UpdateValueHandler)Delegate.Remove(oldHandler, value);
                    UpdateValueHandler curHandler = Interlocked.CompareExchange(ref _updateValueEvent, newHandler, oldHandler);
                    if (ReferenceEquals(curHandler, oldHandler))
                    {
                        return;
                    }

                    oldHandler = curHandler;
                } while (true);
            }
        }

        /// <summary>
        /// Registers a delegate to handle the UpdateValueEvent event.
        /// </summary>
        /// <param name="handler">The delegate to handle the UpdateValueEvent event.</param>
        public void RegisterUpdateValue(UpdateValueHandler handler)
        {
            if (LogicalCompiler.ValidatingApplication)
            {
                return;
            }
            if (_updateValueEvent != null)
            {
                // This follows the same rule as RegisterUpdateKey: any entry with the same method
                // is dropped before adding, so one entry per method remains.
                UnregisterUpdateValue(handler);
            }
            UpdateValueEvent += handler;
        }

        /// <summary>
        /// Unregisters a delegate from the UpdateValueEvent event.
        /// </summary>
        /// <param name="handler">The delegate to unregister from the UpdateValueEvent event.</param>
        public void UnregisterUpdateValue(UpdateValueHandler handler)
        {
            if (_updateValueEvent == null)
            {
                return;
            }

            var delegates = _updateValueEvent.GetInvocationList();
            for (int i = 0; i < delegates.Length; i++)
            {
                var curHandler = delegates[i];
                // Entries are matched by method alone, as in UnregisterUpdateKey, so every entry
                // with that method goes regardless of target.
                if (curHandler.Method == handler.Method)
                {
                    UpdateValueEvent -= (UpdateValueHandler)curHandler;
                }
            }
        }

        /// <summary>
        /// Raised when determining whether a value can be used.
        /// </summary>
        public event CanUseValueHandler CanUseValueEvent
        {
            add
            {
                CanUseValueHandler oldHandler = _canUseValueEvent;
                CanUseValueHandler newHandler;

                do
                {
                    newHandler = (CanUseValueHandler)Delegate.Combine(oldHandler, value);
                    CanUseValueHandler curHandler = Interlocked.CompareExchange(ref _canUseValueEvent, newHandler, oldHandler);
                    if (ReferenceEquals(curHandler, oldHandler))
                    {
                        break;
                    }

                    oldHandler = curHandler;
                } while (true);
            }

            remove
            {
                CanUseValueHandler oldHandler;
                CanUseValueHandler newHandler;
                do
                {
                    // Rereading the field on every try has the same effect as reusing the value
                    // returned by the failed swap.
                    oldHandler = _canUseValueEvent;
                    newHandler = (CanUseValueHandler)Delegate.Remove(oldHandler, value);
                    CanUseValueHandler curHandler = Interlocked.CompareExchange(ref _canUseValueEvent, newHandler, oldHandler);
                    if (ReferenceEquals(curHandler, oldHandler))
                    {
                        break;
                    }
                } while (true);
            }
        }

        /// <summary>
        /// Registers a delegate to handle the CanUseValueEvent event.
        /// </summary>
        /// <param name="handler">The delegate to handle the CanUseValueEvent event.</param>
        public void RegisterCanUseValue(CanUseValueHandler handler)
        {
            if (LogicalCompiler.ValidatingApplication)
            {
                return;
            }
            if (_canUseValueEvent != null)
            {
                UnregisterCanUseValue(handler);
            }
            CanUseValueEvent += handler;
        }

        /// <summary>
        /// Unregisters a delegate from the CanUseValueEvent event.
        /// </summary>
        /// <param name="handler">The delegate to unregister from the CanUseValueEvent event.</param>
        public void UnregisterCanUseValue(CanUseValueHandler handler)
        {
            if (_canUseValueEvent == null)
            {
                return;
            }

            var delegates = _canUseValueEvent.GetInvocationList();
            for (int i = 0; i < delegates.Length; i++)
            {
                var curHandler = delegates[i];
                if (curHandler.Method == handler.Method)
                {
                    CanUseValueEvent -= (CanUseValueHandler)curHandler;
                }
            }
        }

        /// <summary>
        /// Raised before a property is changed.
        /// </summary>
        public event PropertyChangingEventHandler PropertyChanging
        {
            add
            {
                PropertyChangingEventHandler oldHandler = _propertyChangingEvent;
                PropertyChangingEventHandler newHandler;

                do
                {
                    newHandler = (PropertyChangingEventHandler)Delegate.Combine(oldHandler, value);
                    PropertyChangingEventHandler curHandler = Interlocked.CompareExchange(ref _propertyChangingEvent, newHandler, oldHandler);
                    if (ReferenceEquals(curHandler, oldHandler))
                    {
                        break;
                    }

                    oldHandler = curHandler;
                } while (true);
            }

            remove
            {
                PropertyChangingEventHandler oldHandler = _propertyChangingEvent;
                PropertyChangingEventHandler newHandler;
                do
                {
                    newHandler = (PropertyChangingEventHandler)Delegate.Remove(oldHandler, value);
                    PropertyChangingEventHandler curHandler = Interlocked.CompareExchange(ref _propertyChangingEvent, newHandler, oldHandler);
                    if (ReferenceEquals(curHandler, oldHandler))
                    {
                        return;
                    }

                    oldHandler = curHandler;
                } while (true);
            }
        }

        /// <summary>
        /// Notifies listeners that a certain property is being changed.
        /// </summary>
        /// <param name="property">The property which is being changed.</param>
        private void NotifyPropertyChanging(string property)
        {
            // The local copy keeps an unsubscribe on another thread, between the check and the
            // call, from leaving a null delegate.
            PropertyChangingEventHandler handler = _propertyChangingEvent;
            if (handler != null)
            {
                handler(this, new PropertyChangingEventArgs(property));
            }
        }

        /// <summary>
        /// Registers a callback to handle the PropertyChanging event.
        /// </summary>
        /// <param name="handler">The delegate to handle the PropertyChanging event.</param>
        public void RegisterOnPropertyChanging(PropertyChangingEventHandler handler)
        {
            if (LogicalCompiler.ValidatingApplication)
            {
                return;
            }
            if (_propertyChangingEvent != null)
            {
                UnregisterOnPropertyChanging(handler);
            }
            PropertyChanging += handler;
        }

        /// <summary>
        /// Unregisters a delegate from the PropertyChanging event.
        /// </summary>
        /// <param name="handler">The delegate to unregister from the PropertyChanging event.</param>
        public void UnregisterOnPropertyChanging(PropertyChangingEventHandler handler)
        {
            if (_propertyChangingEvent == null)
            {
                return;
            }

            var delegates = _propertyChangingEvent.GetInvocationList();
            for (int i = 0; i < delegates.Length; i++)
            {
                var curHandler = delegates[i];
                if (curHandler.Method == handler.Method)
                {
                    PropertyChanging -= (PropertyChangingEventHandler)curHandler;
                }
            }
        }

        /// <summary>
        /// Raised when a property has been changed.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged
        {
            add
            {
                PropertyChangedEventHandler oldHandler = _propertyChangedEvent;
                PropertyChangedEventHandler newHandler;

                do
                {
                    newHandler = (PropertyChangedEventHandler)Delegate.Combine(oldHandler, value);
                    PropertyChangedEventHandler curHandler = Interlocked.CompareExchange(ref _propertyChangedEvent, newHandler, oldHandler);
                    if (ReferenceEquals(curHandler, oldHandler))
                    {
                        break;
                    }

                    oldHandler = curHandler;
                } while (true);
            }

            remove
            {
                PropertyChangedEventHandler oldHandler;
                PropertyChangedEventHandler newHandler;
                do
                {
                    oldHandler = _propertyChangedEvent;
                    newHandler = (PropertyChangedEventHandler)Delegate.Remove(oldHandler, value);
                    PropertyChangedEventHandler curHandler = Interlocked.CompareExchange(ref _propertyChangedEvent, newHandler, oldHandler);
                    if (ReferenceEquals(curHandler, oldHandler))
                    {
                        break;
                    }
                } while (true);
            }
        }

        /// <summary>
        /// Notifies listeners that a certain property has been changed.
        /// </summary>
        /// <param name="property">The property which has been changed.</param>
        private void NotifyPropertyChanged(string property)
        {
            // This takes a local copy for the same reason as in NotifyPropertyChanging.
            PropertyChangedEventHandler handler = _propertyChangedEvent;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(property));
            }
        }

        /// <summary>
        /// Registers a callback to handle the PropertyChanged event.
        /// </summary>
        /// <param name="handler">The delegate to handle the PropertyChanged event.</param>
        public void RegisterOnPropertyChanged(PropertyChangedEventHandler handler)
        {
            if (LogicalCompiler.ValidatingApplication)
            {
                return;
            }
            if (_propertyChangedEvent != null)
            {
                UnregisterOnPropertyChanged(handler);
            }
            PropertyChanged += handler;
        }

        /// <summary>
        /// Unregisters a delegate from the PropertyChanged event.
        /// </summary>
        /// <param name="handler">The delegate to unregister from the PropertyChanged event.</param>
        public void UnregisterOnPropertyChanged(PropertyChangedEventHandler handler)
        {
            if (_propertyChangedEvent == null)
            {
                return;
            }

            var delegates = _propertyChangedEvent.GetInvocationList();
            for (int i = 0; i < delegates.Length; i++)
            {
                var curHandler = delegates[i];
                if (curHandler.Method == handler.Method)
                {
                    PropertyChanged -= (PropertyChangedEventHandler)curHandler;
                }
            }
        }

        /// <summary>
        /// The handler fields are changed only through the compare-and-swap accessors. They are
        /// read into a local before use.
        /// </summary>
        private UpdateKeyHandler _updateKeyEvent;
        private UpdateValueHandler _updateValueEvent;
        private CanUseValueHandler _canUseValueEvent;
        private PropertyChangingEventHandler _propertyChangingEvent;
        private PropertyChangedEventHandler _propertyChangedEvent;
        private string _key;
        private List<LanguageDataGridItem> _languages;

        /// <summary>
        /// Initializes a new instance of the <see cref="LanguagesDataGridItem"/> class.
        /// </summary>
        /// <param name="key">The key to initialize this instance with.</param>
        /// <param name="values">The values to initialize this instance with.</param>
        public LanguagesDataGridItem(string key, List<string> values)
        {
            _key = key;
            _languages = new List<LanguageDataGridItem>();
            // A null list is treated like an empty one. Duplicate values each get their own cell.
            if (values != null)
            {
                int i = 0;
                foreach (string value in values)
                {
                    // Each cell's index is its position in values. For values ["k", "Hallo"] the
                    // cells get indexes 0 and 1. Null values give a row with no cells.
                    LanguageDataGridItem cell = new LanguageDataGridItem(value, i);
                    cell.RegisterUpdateValue(UpdateValue);
                    cell.RegisterOnPropertyChanging(ValidateProperty);
                    cell.RegisterCanUseValue(CanUseValue);
                    _languages.Add(cell);
                    i++;
                }
            }
        }

        private bool CanUseValue(string value)
        {
            // The local copy keeps the delegate from turning null between the check and the call.
            // With several subscribers only the last one's result is returned. With none, the
            // value is allowed.
            CanUseValueHandler handler = _canUseValueEvent;
            bool? result = null;
            if (handler != null)
            {
                result = handler(value);
            }

            if (result.HasValue)
            {
                return result.Value;
            }

            return true;
        }

        private void ValidateProperty(object sender, System.ComponentModel.PropertyChangingEventArgs e)
        {
            // A cell's PropertyChanging is relayed as this row's own, with the row as sender and
            // the same property name.
            NotifyPropertyChanging(e.PropertyName);
        }

        /// <summary>
        /// Adds a new language column.
        /// </summary>
        /// <param name="value">The new value to add to this instance.</param>
        public void AddColumn(string value)
        {
            // The new cell takes the next index, for example 3 when three cells exist. Only
            // UpdateValue is subscribed here.
            LanguageDataGridItem cell = new LanguageDataGridItem(value, _languages.Count);
            cell.RegisterUpdateValue(UpdateValue);
            _languages.Add(cell);
        }

        /// <summary>
        /// Updates the value of this instance.
        /// </summary>
        /// <param name="languageIndex">The index of the language to update.</param>
        /// <param name="value">The value to update with.</param>
        private void UpdateValue(int languageIndex, string value)
        {
            UpdateValueHandler handler = _updateValueEvent;
            if (handler != null)
            {
                handler(_key, languageIndex, value);
            }

            // Cell 0 holds the key, so an edit there also becomes the row's key. UpdateValueEvent
            // receives the key as it was before this edit. The field is set directly, so Key's
            // change notifications and UpdateKeyEvent do not fire.
            if (languageIndex != 0)
            {
                return;
            }

            _key = value;
        }

        /// <summary>
        /// Gets or sets the key.
        /// </summary>
        public string Key
        {
            get
            {
                return _key;
            }

            set
            {
                // Equal keys, compared ordinally with ==, raise no events. This includes null
                // replaced by null.
                if (_key == value)
                {
                    return;
                }
                // Order matters here. PropertyChanging sees the old key, UpdateKeyEvent receives
                // the old and the new key, and PropertyChanged fires only once the field holds the
                // new value.
                NotifyPropertyChanging("Key");
                string oldKey = _key;
                _key = value;
                UpdateKeyHandler handler = _updateKeyEvent;
                if (handler != null)
                {
                    handler(oldKey, value);
                }
                NotifyPropertyChanged("Key");
            }
        }

        /// <summary>
        /// Gets or sets the languages.
        /// </summary>
        public List<LanguageDataGridItem> Languages
        {
            get
            {
                return _languages;
            }
            set
            {
                // Cells in an assigned list are used as they are. This row subscribes only to
                // cells it creates itself.
                _languages = value;
            }
        }

        /// <summary>
        /// Returns a value indicating whether this item is empty.
        /// </summary>
        /// <returns><c>true</c> if the item is empty, otherwise <c>false</c>.</returns>
        public bool IsEmpty()
        {
            // Only cell 0 decides. Values ["", "Hallo"] make the row empty, and so does a null
            // list or a list with no cells.
            return !(Languages != null && Languages.Count != 0 && !string.IsNullOrEmpty(Languages[0].Value));
        }

        /// <summary>
        /// Compares two items.
        /// </summary>
        /// <param name="item1">The first item.</param>
        /// <param name="item2">The second item.</param>
        /// <returns>Zero when the strings are equal; -1 when the first gets ordered before the second; 1 when the second gets ordered before the first.</returns>
        public static int CompareItems(LanguagesDataGridItem item1, LanguagesDataGridItem item2)
        {
            // Null items are ordered before any non-null item, and two nulls compare equal.
            if (item1 == null)
            {
                if (item2 == null)
                {
                    return 0;
                }

                return -1;
            }

            if (item2 == null)
            {
                return 1;
            }

            // When the first item's key is null or empty, it is ordered after any item with a
            // non-empty key. Two null or empty keys compare equal.
            if (string.IsNullOrEmpty(item1.Key))
            {
                if (string.IsNullOrEmpty(item2.Key))
                {
                    return 0;
                }

                return 1;
            }

            if (string.IsNullOrEmpty(item2.Key))
            {
                return -1;
            }

            // string.CompareTo uses the current culture, so the order can change with culture
            // settings.
            return item1.Key.CompareTo(item2.Key);
        }

        /// <summary>
        /// Clones this instance.
        /// </summary>
        /// <returns>A clone of this instance.</returns>
        public LanguagesDataGridItem Clone()
        {
            // Only the key and the cell values are copied. Subscribers of this row are not carried
            // over, and the new cells get the new row's own handlers.
            List<string> localValues = new List<string>();
            foreach (LanguageDataGridItem item in _languages)
            {
                localValues.Add(item.Value);
            }

            // The new row's key is taken from this row's key field, not from cell 0, so the two
            // may differ if the key was set through Key.
            LanguagesDataGridItem result = new LanguagesDataGridItem(_key, localValues);
            return result;
        }
    }
}
