/*
 * Holds one tag name inside a tags group and turns edits of that name into notifications for
 * whoever owns the item. The TagName setter strips one leading '@', asks a validation handler
 * about the new name, and logs a warning if it is rejected. An empty name makes the item ask to be
 * removed instead of storing it. Otherwise the setter raises PropertyChanging, stores the name,
 * then raises PropertyChanged for the name and the two values derived from it. HasError and
 * TagDocument are worked out from the stored name each time they are read. Every event is backed
 * by a delegate field updated with compare-and-swap, and the Register methods drop handlers with
 * the same method before adding.
 */
using ConfigSuite.Internationalization;
using ConfigSuite.ProjectSettings;

using Editors.Controls.Validation;
using Kernel.Helpers;
using Kernel.Tag;
using Kernel.Messages;

using System;
using System.ComponentModel;
using System.Threading;


namespace TagsGroupEditor
{
    public class TagsGroupItem
        : INotifyPropertyChanged,
          INotifyPropertyChanging,
          ICloneable,
          IReferencedObject,
          IDisposable
    {
        #region Private fields

        /// <summary>
        /// Cache only: the HasError getter overwrites it whenever TagName is non-empty, so a value
        /// set through the setter survives only while the name is empty.
        /// </summary>
        private bool hasError;
        private string tagName;
        /// <summary>
        /// Starts at -1 in both constructors; only the Index setter and Clone change it.
        /// </summary>
        private int index;
        /// <summary>
        /// Starts true; Clone does not copy it, so a clone always has true.
        /// </summary>
        private bool canPop;
        private bool disposed;

        #endregion

        #region Private event fields

        /// <summary>
        /// Backing delegates for the four events; the add and remove accessors swap new combined
        /// lists into them with Interlocked.CompareExchange.
        /// </summary>
        private PropertyChangedEventHandler _propertyChanged;
        private PropertyChangingEventHandler _PropertyChanging;
        private RemoveItemHandler _removeItemEvent;
        private ValidateTagNameHandler _validateTagNameEvent;

        #endregion

        #region methods

        public TagsGroupItem()
        {
            tagName = "";
            index = -1;
            canPop = true;
        }

        /// <summary>
        /// Stores the name as given, without stripping '@', validating or raising events, so a null
        /// or '@'-prefixed name can be set here but not through the setter.
        /// </summary>
        public TagsGroupItem(string name)
        {
            index = -1;
            canPop = true;
            tagName = name;
        }

        #endregion

        #region Public properties

        public bool HasError
        {
            get
            {
                // The stored name has no '@', so it is put back before validating: "Motor1" is
                // checked as "@Motor1". For an empty name the cached field is returned unchanged.
                if (!string.IsNullOrEmpty(TagName))
                    hasError = !TagsValidationRules.ValidateTag("@" + TagName, true);
                return hasError;
            }
            set
            {
                hasError = value;
            }
        }

        public string TagName
        {
            get
            {
                return tagName;
            }
            set
            {
                // If the tagname starts with @, remove it
                if (value.StartsWith('@'.ToString())) value = value.Substring(1);

                // The comparison runs after stripping, so setting "@Pump" when "Pump" is already
                // stored does nothing and raises no events.
                if (tagName != value)
                {
                    // A rejected name is only logged and is still assigned below. With several
                    // handlers attached, only the last handler's return value is tested.
                    if (_validateTagNameEvent != null)
                        if (!_validateTagNameEvent(value))
                        {
                            var value1 = string.Format(StringTable.TagsGroup_Error_TagDuplicate, value);
                            Logger.Log(LogLevel.MessageSeverity.Warning, value1);
                        }

                    // An empty result, for example from "@", raises the remove request and
                    // returns, leaving the stored name and all notifications untouched.
                    if (string.IsNullOrEmpty(value))
                    {
                        _removeItemEvent?.Invoke(this);
                        return;
                    }

                    // Changing is raised before the field changes and Changed after it.
                    // TagDocument and HasError are announced too, because both are computed from
                    // the name.
                    OnPropertyChanging("TagName");

                    tagName = value;

                    OnPropertyChanged("TagName");
                    OnPropertyChanged("TagDocument");
                    OnPropertyChanged("HasError");
                }
            }
        }

        public string TagDocument
        {
            get
            {
                if (string.IsNullOrEmpty(tagName))
                    return "";

                // An empty name or a tag that TagManager cannot find both give "".
                var _iTag = TagManager.GetITag(tagName);

                if (_iTag == null)
                    return "";

                // The tag must implement ITypeString, or this cast throws.
                var parent = ((ITypeString)_iTag).GetParent();

                // Climbs to the topmost ancestor: for a chain Tag → Folder → Doc this stops at Doc
                // and returns "Doc". A tag whose parent has no parent returns that parent's name.
                while (parent?.GetParent() != null)
                    parent = parent.GetParent();

                if (parent == null)
                    return "";

                return parent.Name;
            }
        }

        public int Index
        {
            get
            {
                return index;
            }
            set
            {
                index = value;
            }
        }

        public bool CanPop
        {
            get
            {
                return canPop;
            }

            set
            {
                canPop = value;
            }
        }

        #endregion


        #region Public events

        public event PropertyChangedEventHandler PropertyChanged
        {
            add
            {
                // Lock-free add: combine onto a snapshot and publish only if the field still
                // equals that snapshot. Otherwise retry with the newer value CompareExchange
                // returned.
                var propertyChanged = _propertyChanged;
                PropertyChangedEventHandler compareExchange;
                do
                {
                    var comparand = propertyChanged;
                    var updated = (PropertyChangedEventHandler)Delegate.Combine(comparand, value);
                    compareExchange = Interlocked.CompareExchange(
                        ref _propertyChanged, updated, comparand);
                    propertyChanged = compareExchange;
                    if (compareExchange != comparand) continue;
                    break;
                } while (true);
            }
            // Same retry loop using Delegate.Remove; removing a handler that is not attached
            // leaves the list as it was.
            remove
            {
                var propertyChanged = _propertyChanged;
                PropertyChangedEventHandler compareExchange;
                do
                {
                    var comparand = propertyChanged;
                    var updated = (PropertyChangedEventHandler)Delegate.Remove(comparand, value);
                    compareExchange = Interlocked.CompareExchange(
                        ref _propertyChanged, updated, comparand);
                    propertyChanged = compareExchange;
                    if (compareExchange != comparand) continue;
                    break;
                } while (true);
            }
        }

        #endregion


        private void OnPropertyChanged(string propertyName)
        {
            if (_propertyChanged == null) return;
            var eventArgs = new PropertyChangedEventArgs(propertyName);
            _propertyChanged(this, eventArgs);
        }

        /// <summary>
        /// Removing first keeps the handler from being attached twice when Register is called
        /// again. Matching is by Method only, so handlers running the same method on other targets
        /// are removed as well.
        /// </summary>
        public void RegisterOnPropertyChanged(PropertyChangedEventHandler handler)
        {
            if (_propertyChanged != null) UnregisterOnPropertyChanged(handler);
            PropertyChanged += handler;
        }

        public void UnregisterOnPropertyChanged(PropertyChangedEventHandler handler)
        {
            if (_propertyChanged == null) return;
            // GetInvocationList returns a separate array, so removing entries while looping over
            // it does not disturb the loop.
            var invocationList = _propertyChanged.GetInvocationList();
            for (var index = 0; index < invocationList.Length; index++)
            {
                var @delegate = invocationList[index];
                if (@delegate.Method == handler.Method)
                {
                    PropertyChanged -= (PropertyChangedEventHandler)@delegate;
                }
            }
        }

        /// <summary>
        /// Same compare-and-swap pattern as PropertyChanged, applied to _PropertyChanging.
        /// </summary>
        public event PropertyChangingEventHandler PropertyChanging
        {
            add
            {
                var propertyChanging = _PropertyChanging;
                PropertyChangingEventHandler compareExchange;
                do
                {
                    var comparand = propertyChanging;
                    var updated = (PropertyChangingEventHandler)Delegate.Combine(comparand, value);
                    compareExchange = Interlocked.CompareExchange(
                        ref _PropertyChanging, updated, comparand);
                    propertyChanging = compareExchange;
                    if (compareExchange != comparand) continue;
                    break;
                } while (true);
            }
            remove
            {
                var propertyChanging = _PropertyChanging;
                PropertyChangingEventHandler compareExchange;
                do
                {
                    var comparand = propertyChanging;
                    var updated = (PropertyChangingEventHandler)Delegate.Remove(comparand, value);
                    compareExchange = Interlocked.CompareExchange(
                        ref _PropertyChanging, updated, comparand);
                    propertyChanging = compareExchange;
                    if (compareExchange != comparand) continue;
                    break;
                } while (true);
            }
        }

        private void OnPropertyChanging(string propertyName)
        {
            if (_PropertyChanging == null) return;
            _PropertyChanging(this, new PropertyChangingEventArgs(propertyName));
        }

        /// <summary>
        /// Same remove-then-add behaviour as RegisterOnPropertyChanged, so repeated registration
        /// leaves a single copy.
        /// </summary>
        public void RegisterOnPropertyChanging(PropertyChangingEventHandler handler)
        {
            if (_PropertyChanging != null) UnregisterOnPropertyChanging(handler);
            PropertyChanging += handler;
        }

        public void UnregisterOnPropertyChanging(PropertyChangingEventHandler handler)
        {
            if (_PropertyChanging == null) return;
            var invocationList = _PropertyChanging.GetInvocationList();
            for (var index = 0; index < invocationList.Length; index++)
            {
                var @delegate = invocationList[index];
                if (@delegate.Method != handler.Method) continue;
                PropertyChanging -= (PropertyChangingEventHandler)@delegate;
            }
        }

        /// <summary>
        /// Built from the current name, so a reference taken before a rename keeps the old name.
        /// </summary>
        public EditorReference GetEditorReference()
        {
            return new TagsGroupEditorReference(TagName);
        }

        #region Public Events

        /// <summary>
        /// Raised with this item as sender when the name is set to an empty value.
        /// </summary>
        public delegate void RemoveItemHandler(object sender);

        /// <summary>
        /// Same compare-and-swap pattern as the other events, on _removeItemEvent.
        /// </summary>
        public event RemoveItemHandler RemoveItemEvent
        {
            add
            {
                var removeItemEvent = _removeItemEvent;
                RemoveItemHandler compareExchange;
                do
                {
                    var comparand = removeItemEvent;
                    var updated = (RemoveItemHandler)Delegate.Combine(comparand, value);
                    compareExchange = Interlocked.CompareExchange(
                        ref _removeItemEvent, updated, comparand);
                    removeItemEvent = compareExchange;
                    if (compareExchange != comparand) continue;
                    break;
                } while (true);
            }
            remove
            {
                var removeItemEvent = _removeItemEvent;
                RemoveItemHandler compareExchange;
                do
                {
                    var comparand = removeItemEvent;
                    var updated = (RemoveItemHandler)Delegate.Remove(comparand, value);
                    compareExchange = Interlocked.CompareExchange(
                        ref _removeItemEvent, updated, comparand);
                    removeItemEvent = compareExchange;
                    if (compareExchange != comparand) continue;
                    break;
                } while (true);
            }
        }

        /// <summary>
        /// Drops handlers sharing the method before adding, as for the property events.
        /// </summary>
        public void RegisterRemoveItem(RemoveItemHandler handler)
        {
            if (_removeItemEvent != null)
                UnregisterRemoveItem(handler);

            RemoveItemEvent += handler;
        }

        /// <summary>
        /// Removes every attached handler whose Method matches, whatever its target.
        /// </summary>
        public void UnregisterRemoveItem(RemoveItemHandler handler)
        {
            if (_removeItemEvent == null) return;
            var invocationList = _removeItemEvent.GetInvocationList();
            for (var index = 0; index < invocationList.Length; index++)
            {
                var @delegate = invocationList[index];
                if (@delegate.Method != handler.Method) continue;
                RemoveItemEvent -= (RemoveItemHandler)@delegate;
            }
        }

        /// <summary>
        /// Return false to reject a name; the setter then logs a duplicate warning but still
        /// applies the name.
        /// </summary>
        public delegate bool ValidateTagNameHandler(string name);

        /// <summary>
        /// Same compare-and-swap pattern as the other events, on _validateTagNameEvent.
        /// </summary>
        public event ValidateTagNameHandler ValidateTagNameEvent
        {
            add
            {
                var validateTagNameEvent = _validateTagNameEvent;
                ValidateTagNameHandler compareExchange;
                do
                {
                    var comparand = validateTagNameEvent;
                    var updated = (ValidateTagNameHandler)Delegate.Combine(comparand, value);
                    compareExchange = Interlocked.CompareExchange(
                        ref _validateTagNameEvent, updated, comparand);
                    validateTagNameEvent = compareExchange;
                    if (compareExchange != comparand) continue;
                    break;
                } while (true);
            }
            remove
            {
                var validateTagNameEvent = _validateTagNameEvent;
                ValidateTagNameHandler compareExchange;
                do
                {
                    var comparand = validateTagNameEvent;
                    var updated = (ValidateTagNameHandler)Delegate.Remove(comparand, value);
                    compareExchange = Interlocked.CompareExchange(
                        ref _validateTagNameEvent, updated, comparand);
                    validateTagNameEvent = compareExchange;
                    if (compareExchange != comparand) continue;
                    break;
                } while (true);
            }
        }

        /// <summary>
        /// Drops handlers sharing the method before adding, so one validator per method stays
        /// attached.
        /// </summary>
        public void RegisterValidateTagName(ValidateTagNameHandler handler)
        {
            if (_validateTagNameEvent != null)
                UnregisterValidateTagName(handler);
            ValidateTagNameEvent += handler;
        }

        /// <summary>
        /// Removes every attached validator whose Method matches, whatever its target.
        /// </summary>
        public void UnregisterValidateTagName(ValidateTagNameHandler handler)
        {
            if (_validateTagNameEvent == null) return;
            var invocationList = _validateTagNameEvent.GetInvocationList();
            for (var index = 0; index < invocationList.Length; index++)
            {
                var @delegate = invocationList[index];
                if (@delegate.Method != handler.Method) continue;
                ValidateTagNameEvent -= (ValidateTagNameHandler)@delegate;
            }
        }

        #endregion

        #region ICloneable Members

        /// <summary>
        /// Writes tagName directly, skipping the setter's '@' stripping, validation and events.
        /// Index is copied, but CanPop goes back to true and no handlers are carried over. HasError
        /// is recomputed when read.
        /// </summary>
        public object Clone()
        {
            return new TagsGroupItem
            {
                tagName = tagName,
                Index = Index
            };
        }

        #endregion

        #region Object overrides

        public override bool Equals(object obj)
        {
            // For anything other than a TagsGroupItem this falls back to object equality.
            if (!(obj is TagsGroupItem _item))
                return base.Equals(obj);

            // Names are compared only when both are non-null, so an item with a null name can
            // equal one with any name if the other fields match.
            if (TagName != null && _item.TagName != null)
            {
                if (!TagName.Equals(_item.TagName))
                    return false;
            }

            if (!CanPop.Equals(_item.CanPop))
                return false;

            // Reading HasError on both items re-runs validation, so this compares the current
            // validity of the two names.
            if (!HasError.Equals(_item.HasError))
                return false;

            return Index.Equals(_item.Index);
        }

        public override int GetHashCode()
        {
            // Only fields that Equals always compares are used, so equal items hash alike.
            return Index.GetHashCode() ^ CanPop.GetHashCode();
        }

        #endregion

        #region IDisposable Members
        /// <summary>
        /// Disposes managed state and skips finalization; no finalizer is declared in this class.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// A second call returns at once. After disposal the name is null, so TagDocument returns
        /// "" and HasError returns its cached value.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (disposed)
                return;

            if (disposing)
                tagName = null;

            disposed = true;
        }
        #endregion

    }
}
