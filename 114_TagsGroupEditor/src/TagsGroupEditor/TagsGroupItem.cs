/*
 * Holds one tag name for a tag-group editor and tells listeners when it changes. Setting TagName
 * is the main path. It strips a leading "@" and lets ValidateTagNameEvent veto the new name. An
 * empty or null name raises RemoveItemEvent instead of being stored. Otherwise it raises
 * PropertyChanging, stores the name, and raises PropertyChanged for TagName and the two properties
 * derived from it: HasError, which rechecks the name with TagsValidationRules, and TagDocument,
 * which finds the root of the tag's parent chain through TagManager. Each event changes its
 * handler list with a compare-and-swap loop, and the Register methods drop handlers for the same
 * method before adding one.
 */
using System.Text.Json.Serialization;
using System.Threading;
using Kernel;
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Linq;
using System.Xml.Serialization;
using Editors.Controls.Validation;
using Kernel.Messages;
using Kernel.Tag;
using System.ComponentModel;

namespace TagsGroupEditor
{
    public class TagsGroupItem : INotifyPropertyChanged, INotifyPropertyChanging, ICloneable, IReferencedObject, IDisposable
    {
        /// <summary>
        /// Stored error flag. HasError returns it as is only while TagName is null or empty;
        /// otherwise each read of HasError overwrites it.
        /// </summary>
        private bool _hasError;

        private string _tagName;
        /// <summary>
        /// Starts at -1 until a caller sets Index. Clone, Equals and GetHashCode use it, but no
        /// serializer does.
        /// </summary>
        private int _index = -1;
        private PropertyChangedEventHandler _onPropertyChanged;
        /// <summary>
        /// Defaults to true. Clone does not copy it, so a clone always starts with true.
        /// </summary>
        private bool _canPop = true;

        public TagsGroupItem()
        {
            _tagName = "";
        }

        public TagsGroupItem(string name)
        {
            _tagName = name;
        }

        public event PropertyChangedEventHandler PropertyChanged
        {
            add
            {
                // Adds the handler without a lock. The loop builds a combined list from the last
                // value it saw and writes it only if the field still holds that value. If another
                // thread changed the field first, CompareExchange returns the newer list and the
                // loop tries again with it.
                var propertyChanged = _onPropertyChanged;
                PropertyChangedEventHandler expected;
                do
                {
                    expected = propertyChanged;
                    var updated = (PropertyChangedEventHandler) Delegate.Combine(expected, value);
                    propertyChanged = Interlocked.CompareExchange(ref _onPropertyChanged, updated, expected);
                } while (propertyChanged != expected);
            }
            remove
            {
                var propertyChanged = _onPropertyChanged;
                PropertyChangedEventHandler expected;
                do
                {
                    expected = propertyChanged;
                    var updated = (PropertyChangedEventHandler) Delegate.Remove(expected, value);
                    propertyChanged = Interlocked.CompareExchange(ref _onPropertyChanged, updated, expected);
                } while (propertyChanged != expected);
            }
        }
        void OnPropertyChanged(string info)
        {
            // Does nothing when no handler is subscribed.
            if (_onPropertyChanged != null)
            {
                _onPropertyChanged(this, new PropertyChangedEventArgs(info));
            }
        }

        public void RegisterOnPropertyChanged(PropertyChangedEventHandler handler)
        {
            // Removing matching handlers first means that registering the same method twice leaves
            // one subscription, not two.
            if (_onPropertyChanged != null)
            {
                UnregisterOnPropertyChanged(handler);
            }
            PropertyChanged += handler;
        }
        public void UnregisterOnPropertyChanged(PropertyChangedEventHandler handler)
        {
            if (_onPropertyChanged != null)
            {
                // Loops over a copy of the invocation list, so removing entries during the loop
                // does not disturb it.
                Delegate[] invocationList = _onPropertyChanged.GetInvocationList();

                for (int i = 0; i < invocationList.Length; ++i)
                {
                    Delegate d = invocationList[i];
                    // Matches handlers by method only, not by target instance. If the list holds
                    // A.OnChanged and B.OnChanged, unregistering with A.OnChanged removes both.
                    if (d.Method == handler.Method)
                    {
                        PropertyChanged -= (PropertyChangedEventHandler)d;
                    }
                }
            }
        }

        private PropertyChangingEventHandler _onPropertyChanging;

        public event PropertyChangingEventHandler PropertyChanging
        {
            add
            {
                var propertyChanging = _onPropertyChanging;
                PropertyChangingEventHandler expected;
                do
                {
                    expected = propertyChanging;
                    var updated = (PropertyChangingEventHandler) Delegate.Combine(expected, value);
                    propertyChanging = Interlocked.CompareExchange(ref _onPropertyChanging, updated, expected);
                } while (propertyChanging != expected);
            }
            remove
            {
                var propertyChanging = _onPropertyChanging;
                PropertyChangingEventHandler expected;
                do
                {
                    expected = propertyChanging;
                    var updated = (PropertyChangingEventHandler) Delegate.Remove(expected, value);
                    propertyChanging = Interlocked.CompareExchange(ref _onPropertyChanging, updated, expected);
                } while (propertyChanging != expected);
            }
        }
        void OnPropertyChanging(string info)
        {
            if (_onPropertyChanging != null)
            {
                _onPropertyChanging(this, new PropertyChangingEventArgs(info));
            }
        }

        public void RegisterOnPropertyChanging(PropertyChangingEventHandler handler)
        {
            // Same same-method replacement as RegisterOnPropertyChanged, but for PropertyChanging.
            if (_onPropertyChanging != null)
            {
                UnregisterOnPropertyChanging(handler);
            }
            PropertyChanging += handler;
        }
        public void UnregisterOnPropertyChanging(PropertyChangingEventHandler handler)
        {
            if (_onPropertyChanging != null)
            {
                Delegate[] invocationList = _onPropertyChanging.GetInvocationList();

                for (int i = 0; i < invocationList.Length; ++i)
                {
                    Delegate d = invocationList[i];
                    if (d.Method == handler.Method)
                    {
                        PropertyChanging -= (PropertyChangingEventHandler)d;
                    }
                }
            }
        }

        public EditorReference GetEditorReference()
        {
            // Builds the reference from TagName, which never has a leading "@" once the setter has
            // stored it.
            return new TagsGroupEditorReference(TagName);
        }

        public delegate void RemoveItemHandler(TagsGroupItem item);
        private RemoveItemHandler _onRemoveItemHandler;
        public event RemoveItemHandler RemoveItemEvent
        {
            add
            {
                // Same compare-and-swap subscription as PropertyChanged. The TagName setter raises
                // this event when a caller tries to set an empty or null name.
                var removeItemHandler = _onRemoveItemHandler;
                RemoveItemHandler expected;
                do
                {
                    expected = removeItemHandler;
                    var updated = (RemoveItemHandler) Delegate.Combine(expected, value);
                    removeItemHandler = Interlocked.CompareExchange(ref _onRemoveItemHandler, updated, expected);
                } while (removeItemHandler != expected);
            }
            remove
            {
                var removeItemHandler = _onRemoveItemHandler;
                RemoveItemHandler expected;
                do
                {
                    expected = removeItemHandler;
                    var updated = (RemoveItemHandler) Delegate.Remove(expected, value);
                    removeItemHandler = Interlocked.CompareExchange(ref _onRemoveItemHandler, updated, expected);
                } while (removeItemHandler != expected);
            }
        }

        public void RegisterRemoveItem(RemoveItemHandler handler)
        {
            if (_onRemoveItemHandler != null)
            {
                UnregisterRemoveItem(handler);
            }
            RemoveItemEvent += handler;
        }
        public void UnregisterRemoveItem(RemoveItemHandler handler)
        {
            if (_onRemoveItemHandler != null)
            {
                Delegate[] invocationList = _onRemoveItemHandler.GetInvocationList();

                for (int i = 0; i < invocationList.Length; ++i)
                {
                    Delegate d = invocationList[i];
                    if (d.Method == handler.Method)
                    {
                        RemoveItemEvent -= (RemoveItemHandler)d;
                    }
                }
            }
        }

        /// <summary>
        /// The TagName setter calls this with the name after the "@" is stripped. Returning false
        /// rejects the change.
        /// </summary>
        public delegate bool ValidateTagNameHandler(string tagName);
        private ValidateTagNameHandler _onValidateTagNameHandler;
        public event ValidateTagNameHandler ValidateTagNameEvent
        {
            add
            {
                // Same compare-and-swap subscription. When several handlers are subscribed, a
                // multicast call returns only the last handler's result, so that handler alone
                // decides.
                var validateTagNameHandler = _onValidateTagNameHandler;
                ValidateTagNameHandler expected;
                do
                {
                    expected = validateTagNameHandler;
                    var updated = (ValidateTagNameHandler) Delegate.Combine(expected, value);
                    validateTagNameHandler = Interlocked.CompareExchange(ref _onValidateTagNameHandler, updated, expected);
                } while (validateTagNameHandler != expected);
            }
            remove
            {
                var validateTagNameHandler = _onValidateTagNameHandler;
                ValidateTagNameHandler expected;
                do
                {
                    expected = validateTagNameHandler;
                    var updated = (ValidateTagNameHandler) Delegate.Remove(expected, value);
                    validateTagNameHandler = Interlocked.CompareExchange(ref _onValidateTagNameHandler, updated, expected);
                } while (validateTagNameHandler != expected);
            }
        }

        /// <summary>
        /// Like the other Register methods, it removes earlier handlers with the same method, so
        /// the setter calls only one validator per method.
        /// </summary>
        public void RegisterValidateTagName(ValidateTagNameHandler handler)
        {
            if (_onValidateTagNameHandler != null)
            {
                UnregisterValidateTagName(handler);
            }
            ValidateTagNameEvent += handler;
        }
        public void UnregisterValidateTagName(ValidateTagNameHandler handler)
        {
            if (_onValidateTagNameHandler != null)
            {
                Delegate[] invocationList = _onValidateTagNameHandler.GetInvocationList();

                for (int i = 0; i < invocationList.Length; ++i)
                {
                    Delegate d = invocationList[i];
                    if (d.Method == handler.Method)
                    {
                        ValidateTagNameEvent -= (ValidateTagNameHandler)d;
                    }
                }
            }
        }

        public object Clone()
        {
            // Assigns _tagName directly, not through TagName, so the copy skips validation and
            // raises no events. Handlers, CanPop and the stored error flag are not copied.
            TagsGroupItem item = new()
            {
                _tagName = _tagName,
                Index = Index
            };

            return item;
        }
        public override bool Equals(object obj)
        {
            if (obj is not TagsGroupItem item)
            {
                return false;
            }

            // The names are compared only when both are non-null. An item with a null name can
            // therefore equal an item with any name, as long as the other fields match.
            if (TagName != null && item.TagName != null)
            {
                if (TagName != item.TagName)
                {
                    return false;
                }
            }
            if (CanPop != item.CanPop)
            {
                return false;
            }
            // Reading HasError on either item can recompute and overwrite its stored flag.
            if (HasError != item.HasError)
            {
                return false;
            }
            if (Index != item.Index)
            {
                return false;
            }

            return true;
        }
        public override int GetHashCode()
        {
            // Only fields that Equals always compares are used, so equal items hash alike.
            return Index.GetHashCode() ^ CanPop.GetHashCode();
        }

        [JsonIgnore]
        [IgnoreDataMember]
        [XmlIgnore]
        private bool _disposed = false;
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            // A second call returns here, so disposing is repeatable.
            if (_disposed)
            {
                return;
            }
            _disposed = true;

            if (disposing)
            {
                // Only the name is cleared. After disposal TagName reads null and TagDocument
                // returns "". Subscribed handlers stay attached.
                _tagName = null;
            }
        }

        [IgnoreDataMember]
        [JsonIgnore]
        [XmlIgnore]
        public bool HasError
        {
            get
            {
                // With no name there is nothing to validate, so the value last given to the setter
                // is returned.
                if (string.IsNullOrEmpty(TagName))
                {
                    return _hasError;
                }
                // The name is stored without its "@", so the prefix is added back before
                // validation. A value set through the setter lasts only until the next read while
                // a name is present.
                _hasError = !TagsValidationRules.ValidateTag("@" + TagName, true);
                return _hasError;
            }
            set { _hasError = value; }
        }
        public string TagName
        {
            get { return _tagName; }
            set
            {
                // A leading "@" is removed once, so "@Pump" is stored as "Pump". Plain "@" becomes
                // "", which then goes down the removal path below.
                if (value != null && value.StartsWith("@"))
                {
                    value = value.Substring(1);
                }
                // A name equal to the stored one is ignored, with no validation and no events.
                // This also covers null when _tagName is null, as after Dispose.
                if (_tagName == value)
                {
                    return;
                }

                if (_onValidateTagNameHandler != null)
                {
                    // The validator runs before the empty check, so it also sees "" or null and
                    // can stop the removal event from being raised.
                    if (!_onValidateTagNameHandler(value))
                    {
                        return;
                    }
                }

                // An empty or null name is never stored. The old name stays, and subscribers to
                // RemoveItemEvent decide what happens to the item.
                if (string.IsNullOrEmpty(value))
                {
                    _onRemoveItemHandler?.Invoke(this);
                    return;
                }

                // Changing is raised before the field is assigned and Changed after. TagDocument
                // and HasError are also announced because both are computed from the name.
                OnPropertyChanging("TagName");
                _tagName = value;
                OnPropertyChanged("TagName");
                OnPropertyChanged("TagDocument");
                OnPropertyChanged("HasError");
            }
        }

        [IgnoreDataMember]
        [JsonIgnore]
        [XmlIgnore]
        public string TagDocument
        {
            get
            {
                if (!string.IsNullOrEmpty(_tagName))
                {
                    // Looks the name up without the "@". If the lookup returns null, the
                    // null-conditional leaves parent null and the getter returns "".
                    ITag tag = TagManager.GetITag(_tagName);
                    
                    ITypeString parent = tag?.GetParent();
                    // Climbs to the parent that has no parent of its own. For a chain Tag, then X,
                    // then Y, then Z at the root, the loop moves from X to Z and returns Z's
                    // AtomicName. A tag with no parent yields "".
                    while (parent != null && parent.GetParent() != null)
                    {
                        parent = parent.GetParent();
                    }
                    
                    if (parent != null)
                    {
                        return parent.AtomicName;
                    }
                }
                return "";
            }
        }

        /// <summary>
        /// HasError, TagDocument, Index and CanPop all carry the three ignore attributes, so
        /// TagName is the only public property the JSON, XML and data-contract serializers include.
        /// </summary>
        [IgnoreDataMember]
        [JsonIgnore]
        [XmlIgnore]
        public int Index
        {
            get { return _index; }
            set { _index = value; }
        }

        [IgnoreDataMember]
        [JsonIgnore]
        [XmlIgnore]
        public bool CanPop
        {
            // Equals compares this flag and GetHashCode mixes it in, but no code in this class
            // reads it for any other purpose.
            get { return _canPop; }
            set { _canPop = value; }
        }
    }
}
