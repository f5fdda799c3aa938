/*
 * Holds one editable row of a tag grid for a GE SRTP driver, pairing a tag's name with the
 * settings parsed from its communication URI. Property setters raise PropertyChanging and
 * PropertyChanged so an undo/redo layer can record edits, and the InUndoRedo flag suppresses the
 * "changing" notification while that layer replays values. OldTag keeps the tag name from before
 * the first edit. Equality and hasChangeConfig compare only TagName, DataFormatIndex and
 * SimulationTypeIndex, so Item and Tag differences are ignored there.
 */
using System;
using System.ComponentModel;
using Kernel.Helpers;
using Kernel.Logic;
using Kernel.Tag;
using Kernel.Helpers.Drivers;

namespace Editors.Controls.Driver
{
    /// <summary>
    /// Row model exposing change notifications, cloning and disposal; values live in the protected
    /// fields below.
    /// </summary>
    public class TagsGridGESrtpItem : IDriverItem, INotifyPropertyChanged, INotifyPropertyChanging, ICloneable, IDisposable
    {
        protected string _tag;
        protected string _tagName;
        protected int _dataFormatIndex;
        protected int _simulationTypeIndex;
        protected string _item;
        /// <summary>
        /// Tag value captured before the first edit made outside undo/redo; the Tag setter fills it
        /// only while it is null or empty.
        /// </summary>
        private string oldTag;
        /// <summary>
        /// When true, setters still raise PropertyChanged but skip PropertyChanging.
        /// </summary>
        protected bool _inUndoRedo;

        #region Constructors

        public TagsGridGESrtpItem()
        {
        }

        /// <summary>
        /// Splits the two inputs: the tagName argument becomes Tag, while TagName, the indexes and
        /// Item come from the parsed URI. Fields are assigned directly, so no events fire during
        /// construction.
        /// </summary>
        public TagsGridGESrtpItem(string commURI, string tagName)
        {
            _tag = tagName;
            IDriverGESrtpURI URI = new DriverGESrtpURI(commURI);
            _tagName = URI.TagName;
            _dataFormatIndex = URI.DataFormatIndex;
            _simulationTypeIndex = URI.SimulationTypeIndex;
            _item = URI.Item;
        }

        #endregion

        public string Tag
        {
            get
            {
                // Null is reported as "" so callers and Equals can call string methods on it.
                if (_tag != null)
                    return _tag;
                return "";
            }
            set
            {
                // One leading '@' is dropped, e.g. "@Pump1" is stored as "Pump1"; the comparison
                // below uses the stripped value.
                if (value.StartsWith('@'.ToString()))
                    value = value.Substring(1);
                if (_tag == value)
                    return;
                if (!_inUndoRedo)
                {
                    SetChanging("Tag");
                    // Captures only the first pre-edit value: after Tag goes "A" to "B" to "C",
                    // OldTag stays "A".
                    if (string.IsNullOrEmpty(oldTag))
                        oldTag = _tag;
                }
                _tag = value;
                // Raised even during undo/redo so bound views still refresh.
                SetChanged("Tag");
            }
        }

        public string TagName
        {
            get
            {
                if (_tagName != null)
                    return _tagName;
                return "";
            }
            set
            {
                if (_tagName == value)
                    return;
                if (!_inUndoRedo)
                    SetChanging("TagName");
                _tagName = value;
                SetChanged("TagName");
            }
        }

        public int DataFormatIndex
        {
            get { return _dataFormatIndex; }
            set
            {
                if (_dataFormatIndex == value)
                    return;
                if (!_inUndoRedo)
                    SetChanging("DataFormatIndex");
                _dataFormatIndex = value;
                SetChanged("DataFormatIndex");
            }
        }

        public int SimulationTypeIndex
        {
            get { return _simulationTypeIndex; }
            set
            {
                if (_simulationTypeIndex == value)
                    return;
                if (!_inUndoRedo)
                    SetChanging("SimulationTypeIndex");
                _simulationTypeIndex = value;
                SetChanged("SimulationTypeIndex");
            }
        }

        public string Item
        {
            get { return _item; }
            set
            {
                if (_item == value)
                    return;
                if (!_inUndoRedo)
                    SetChanging("Item");
                _item = value;
                SetChanged("Item");
            }
        }

        public string OldTag
        {
            get { return oldTag; }
            set { oldTag = value; }
        }

        public bool InUndoRedo
        {
            get { return _inUndoRedo; }
            set { _inUndoRedo = value; }
        }

        #region INotifyPropertyChanged Members

        public event PropertyChangingEventHandler PropertyChanging;

        /// <summary>
        /// Null check avoids raising an event that has no subscribers.
        /// </summary>
        protected void SetChanging(string prop)
        {
            if (PropertyChanging != null)
                PropertyChanging(this, new PropertyChangingEventArgs(prop));
        }

        /// <summary>
        /// Does nothing while LogicalCompiler.ValidatingApplication is true. Otherwise any
        /// subscription with the same method is removed first, so registering one handler twice
        /// leaves a single subscription.
        /// </summary>
        public void RegisterOnPropertyChanging(PropertyChangingEventHandler handler)
        {
            if (LogicalCompiler.ValidatingApplication)
                return;
            if (PropertyChanging != null)
                UnregisterOnPropertyChanging(handler);
            PropertyChanging += handler;
        }

        public void UnregisterOnPropertyChanging(PropertyChangingEventHandler handler)
        {
            if (PropertyChanging == null)
                return;
            Delegate[] list = PropertyChanging.GetInvocationList();
            for (int i = 0; i < list.Length; i++)
            {
                Delegate d = (Delegate)list[i];
                // Matches on the method alone, ignoring the delegate's target, and removes only
                // the first match.
                if (d.Method == handler.Method)
                {
                    PropertyChanging -= (PropertyChangingEventHandler)d;
                    break;
                }
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        protected void SetChanged(string prop)
        {
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(prop));
        }

        /// <summary>
        /// Same replace-then-add pattern as RegisterOnPropertyChanging, with the same validation
        /// guard.
        /// </summary>
        public void RegisterOnPropertyChanged(PropertyChangedEventHandler handler)
        {
            if (LogicalCompiler.ValidatingApplication)
                return;
            if (PropertyChanged != null)
                UnregisterOnPropertyChanged(handler);
            PropertyChanged += handler;
        }

        public void UnregisterOnPropertyChanged(PropertyChangedEventHandler handler)
        {
            if (PropertyChanged == null)
                return;
            Delegate[] list = PropertyChanged.GetInvocationList();
            for (int i = 0; i < list.Length; i++)
            {
                Delegate d = list[i];
                if (d.Method == handler.Method)
                {
                    PropertyChanged -= (PropertyChangedEventHandler)d;
                    break;
                }
            }
        }

        #endregion

        #region ICloneable Members

        /// <summary>
        /// Copies values through the setters. The new object has no subscribers, so no events reach
        /// anyone. OldTag is copied last because setting Tag on the fresh copy has already written
        /// its null previous value into oldTag.
        /// </summary>
        public object Clone()
        {
            TagsGridGESrtpItem newItem = new TagsGridGESrtpItem();
            newItem.Tag = Tag;
            newItem.TagName = TagName;
            newItem.DataFormatIndex = DataFormatIndex;
            newItem.SimulationTypeIndex = SimulationTypeIndex;
            newItem.Item = Item;
            newItem.OldTag = OldTag;
            return newItem;
        }

        /// <summary>
        /// Parses the tag's Comm string and returns true as soon as TagName, DataFormatIndex or
        /// SimulationTypeIndex differs from this row. Item is not compared.
        /// </summary>
        public bool hasChangeConfig(ITag tag)
        {
            IDriverGESrtpURI conf = new DriverGESrtpURI(tag.Comm.ValueString);
            if (!conf.TagName.Equals(TagName))
                return true;
            Int32 data = conf.DataFormatIndex;
            if (!data.Equals(DataFormatIndex))
                return true;
            data = conf.SimulationTypeIndex;
            if (!data.Equals(SimulationTypeIndex))
                return true;

            return false;
        }

        /// <summary>
        /// Two rows are equal when TagName and both indexes match; Tag, Item and OldTag are
        /// ignored. TagName's getter returns "" for null, so the Equals call cannot hit a null.
        /// </summary>
        public override bool Equals(object obj)
        {
            TagsGridGESrtpItem b = obj as TagsGridGESrtpItem;
            if (b == null)
                return false;
            if (!TagName.Equals(b.TagName))
                return false;
            Int32 data = DataFormatIndex;
            if (!data.Equals(b.DataFormatIndex))
                return false;
            data = SimulationTypeIndex;
            return data.Equals(b.SimulationTypeIndex);
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        #endregion

        #region IDisposable Members

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        private bool disposedValue = false;

        /// <summary>
        /// Runs its body once. With disposing true it clears the two string fields and marks the
        /// object disposed.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (disposedValue)
                return;
            if (disposing)
            {
                _tag = null;
                _tagName = null;
                disposedValue = true;
            }
        }

        #endregion
    }
}
