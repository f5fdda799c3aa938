/*
 * Models one grid row that pairs a tag name with an item string whose columns are separated by
 * '¨', and raises change notifications around each edit. The Tag and Item setters raise
 * PropertyChanging before a change and PropertyChanged after it. While InUndoRedo is true, the
 * Changing event is skipped, and TemplateItem writes are ignored entirely. TemplateItem takes a
 * "value¨column" pair, writes that column into Item, then applies the DisabledValues rules to
 * force other columns. Handlers are stored through lock-free compare-exchange loops, and the
 * Register methods drop any existing handler with the same method before adding.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Threading;
using ConfigSuite;
using Kernel.Logic;
using Kernel.Tag;

namespace Kernel.Helpers.Drivers
{
    public class TagsGridDriverItem : IDriverItem, INotifyPropertyChanged, INotifyPropertyChanging, ICloneable, IDisposable
    {
        private string _tagValue;
        private string _itemValue;
        /// <summary>
        /// Holds the tag as it was before the first non-undo edit, until it is cleared through
        /// OldTag.
        /// </summary>
        private string _oldTagValue;
        private bool _inUndoRedo;
        /// <summary>
        /// Receives the previous Item value each time Item changes.
        /// </summary>
        private string _stringValue;
        private List<string> _templateItems;
        private List<TagsGridColumnDisabledValues> _columnsDisabledValues;
        private PropertyChangingEventHandler _propertyChanging;
        private PropertyChangedEventHandler _propertyChanged;
        private bool _disposed;

        public TagsGridDriverItem(string defalutValue = "")
        {
            _stringValue = "";
            _itemValue = defalutValue;
        }

        public TagsGridDriverItem(string commURI, string tagName)
        {
            // The item text is taken from the parsed comm URI, not from the raw string.
            _itemValue = new CommURI(commURI).Item;
            _tagValue = tagName;
            _stringValue = "";
        }

        public string Tag
        {
            get { return _tagValue != null ? _tagValue : ""; }
            set
            {
                // Only one leading '@' is stripped, so "@@A" is stored as "@A".
                if (value.StartsWith('@'.ToString())) value = value.Substring(1);
                if (_tagValue == value)
                    return;

                if (!_inUndoRedo)
                {
                    SetChanging("Tag");
                    // Only the earliest tag is kept: edits "A" to "B" to "C" leave OldTag as "A"
                    // while it stays non-empty.
                    if (string.IsNullOrEmpty(_oldTagValue)) _oldTagValue = _tagValue;
                }

                _tagValue = value;
                SetChanged("Tag");
            }
        }

        public string Item
        {
            get { return _itemValue; }
            set
            {
                if (_itemValue != value)
                {
                    if (!_inUndoRedo)
                    {
                        SetChanging("Item");
                    }

                    // The previous value is saved before the overwrite, so it reflects the value
                    // just replaced.
                    _stringValue = _itemValue;
                    _itemValue = value;
                    SetChanged("Item");
                    // TemplateItem reads through Item, so listeners bound to it are notified as
                    // well.
                    SetChanged("TemplateItem");
                }
            }
        }

        public string TemplateItem
        {
            get { return Item; }
            set
            {
                if (_inUndoRedo)
                    return;

                // For input "X¨2", str1 is "X" and column 2 is targeted; inputs with no '¨' or
                // more than one are ignored.
                var strArray = value.Split('¨');

                if (strArray.Length != 2)
                {
                    return;
                }

                var str1 = strArray[0];
                var str2 = strArray[1];
                int result;
                if (!int.TryParse(str2, out result))
                    return;

                var item = StringLine.SetElement(Item ?? "", result, str1, '¨');
                // When the column already holds that value, nothing is written and no events fire.
                if (item == Item)
                    return;

                if (DisabledValues != null)
                {
                    // Only rules whose ColumnOrigin text equals the edited column text apply.
                    foreach (TagsGridColumnDisabledValues disabledValue in DisabledValues)
                    {
                        if (str2 != disabledValue.ColumnOrigin)
                            continue;

                        var flag = true;
                        // ValuesEnabled is a ';' list. When the new value is in it, the rule is
                        // skipped. With ValuesEnabled "A;B" and value "C", the ColumnDisabled
                        // column is forced to DisabledValue.
                        var stringArray = disabledValue.ValuesEnabled.Split(';');

                        for (var num = 0; num < stringArray.Length; num++)
                        {
                            if (stringArray[num] == str1)
                            {
                                flag = false;
                                break;
                            }
                        }

                        if (!flag)
                            continue;

                        string str3;
                        if (Item != null)
                            str3 = Item;
                        else
                            str3 = "";
                        // The check reads the Item held before this edit, while the write goes
                        // into the new item string.
                        if (StringLine.GetElement(str3, disabledValue.ColumnDisabled, '¨') !=
                            disabledValue.DisabledValue)
                            item = StringLine.SetElement(item, disabledValue.ColumnDisabled,
                                disabledValue.DisabledValue, '¨');
                    }
                }

                // Assigning through the Item setter raises one Changing/Changed pair for the
                // combined edit.
                Item = item;
            }
        }

        public List<string> TemplateItems
        {
            get
            {
                // Created lazily, so the getter returns a list even after the property is set to
                // null.
                if (_templateItems == null)
                    _templateItems = new List<string>();
                return _templateItems;
            }
            set
            {
                _templateItems = value;
                SetChanged("TemplateItems");
            }
        }

        public List<TagsGridColumnDisabledValues> DisabledValues
        {
            get { return _columnsDisabledValues; }
            set { _columnsDisabledValues = value; }
        }

        public string OldTag
        {
            get { return _oldTagValue; }
            set { _oldTagValue = value; }
        }

        public bool InUndoRedo
        {
            get { return _inUndoRedo; }
            set { _inUndoRedo = value; }
        }

        /// <summary>
        /// Emptiness depends on the tag alone; an item string with no tag still counts as empty.
        /// </summary>
        public bool IsEmpty()
        {
            return string.IsNullOrEmpty(_tagValue);
        }

        public event PropertyChangingEventHandler PropertyChanging
        {
            // Compare-exchange loop: if another thread replaced the delegate between the read and
            // the exchange, a and b differ and the combine is retried on the newer value.
            add
            {
                PropertyChangingEventHandler a;
                var b = _propertyChanging;
                do
                {
                    a = b;
                    var c = (PropertyChangingEventHandler) Delegate.Combine(a, value);
                    b = Interlocked.CompareExchange(ref _propertyChanging, c, a);
                } while (a != b);
            }
            remove
            {
                PropertyChangingEventHandler a;
                var b = _propertyChanging;
                do
                {
                    a = b;
                    var c = (PropertyChangingEventHandler) Delegate.Remove(a, value);
                    b = Interlocked.CompareExchange(ref _propertyChanging, c, a);
                } while (a != b);
            }
        }

        protected void SetChanging(string prop)
        {
            if (_propertyChanging == null)
                return;
            // Listeners run synchronously on the calling thread before the field changes.
            _propertyChanging(this, new PropertyChangingEventArgs(prop));
        }

        public void RegisterOnPropertyChanging(PropertyChangingEventHandler handler)
        {
            // While LogicalCompiler.ValidatingApplication is true, no handler is attached.
            if (LogicalCompiler.ValidatingApplication)
                return;
            // Removes handlers with the same method first, so registering the same method twice
            // leaves a single subscription.
            if (_propertyChanging != null)
                UnregisterOnPropertyChanging(handler);
            PropertyChanging += handler;
        }

        public void UnregisterOnPropertyChanging(PropertyChangingEventHandler handler)
        {
            if (_propertyChanging == null)
                return;
            var invocationList = _propertyChanging.GetInvocationList();
            // The invocation list is a snapshot, so removing entries inside the loop does not
            // disturb the iteration.
            for (var index = 0; index < invocationList.Length; ++index)
            {
                var del = invocationList[index];
                // Matching uses only the method, not the target, so a handler with that method
                // bound to a different object is removed too.
                if (del.Method == handler.Method)
                {
                    PropertyChanging -= (PropertyChangingEventHandler) del;
                }
            }
        }

        public event PropertyChangedEventHandler PropertyChanged
        {
            add
            {
                PropertyChangedEventHandler a;
                var b = _propertyChanged;
                do
                {
                    a = b;
                    var c = (PropertyChangedEventHandler) Delegate.Combine(a, value);
                    b = Interlocked.CompareExchange(ref _propertyChanged, c, a);
                } while (a != b);
            }
            remove
            {
                PropertyChangedEventHandler b;
                var a = _propertyChanged;
                do
                {
                    b = a;
                    var c = (PropertyChangedEventHandler) Delegate.Remove(b, value);
                    a = Interlocked.CompareExchange(ref _propertyChanged, c, b);
                } while (b != a);
            }
        }

        /// <summary>
        /// Raised after the new value is stored, including during undo/redo.
        /// </summary>
        protected void SetChanged(string prop)
        {
            if (_propertyChanged == null)
                return;
            _propertyChanged(this, new PropertyChangedEventArgs(prop));
        }

        public void RegisterOnPropertyChanged(PropertyChangedEventHandler handler)
        {
            if (LogicalCompiler.ValidatingApplication)
                return;
            if (_propertyChanged != null)
                UnregisterOnPropertyChanged(handler);
            PropertyChanged += handler;
        }

        public void UnregisterOnPropertyChanged(PropertyChangedEventHandler handler)
        {
            if (_propertyChanged == null)
                return;
            var invocationList = _propertyChanged.GetInvocationList();
            for (var index = 0; index < invocationList.Length; ++index)
            {
                var del = invocationList[index];
                if (del.Method == handler.Method)
                {
                    PropertyChanged -= (PropertyChangedEventHandler) del;
                }
            }
        }

        /// <summary>
        /// Only Tag and Item are copied. Handlers, TemplateItems, DisabledValues and OldTag start
        /// fresh, and the new object has no listeners, so no events fire.
        /// </summary>
        public object Clone()
        {
            return new TagsGridDriverItem("")
            {
                Tag = Tag,
                Item = Item
            };
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// A second call does nothing. The strings are cleared only when called from Dispose, not
        /// from a finalizer.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (_disposed)
                return;
            if (disposing)
            {
                _tagValue = null;
                _itemValue = null;
            }
            _disposed = true;
        }

        /// <summary>
        /// Returns true when the item parsed from the tag's comm string differs from this row's
        /// Item, including when Item is null.
        /// </summary>
        public bool hasChangeConfig(ITag tag)
        {
            return !((ICommURI) new CommURI(tag.Comm.ValueString)).Item.Equals(Item);
        }
    }
}
