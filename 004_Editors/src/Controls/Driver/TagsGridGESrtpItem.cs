using System;
using System.ComponentModel;

using Kernel;
using Kernel.Helpers;
using Kernel.Helpers.Drivers;
using Kernel.Logic;
using Kernel.Tag;


namespace Editors.Controls.Driver
{
    /// <summary>
    /// Grid row item describing a GE SRTP driver tag
    /// </summary>
    public class TagsGridGESrtpItem : IDriverItem, INotifyPropertyChanged, INotifyPropertyChanging, ICloneable, IDisposable
    {
        protected string _tag;
        protected string _tagName;
        protected int _dataFormatIndex;
        protected int _simulationTypeIndex;
        protected string _item;
        private string oldTag;
        // Flag: Has Dispose already been called?
        protected bool disposedValue = false;
        protected bool _inUndoRedo = false;

        #region INotifyPropertyChanging implementation
        /// <summary>
        /// This event fires before a property actually changes.
        /// </summary>
        public event PropertyChangingEventHandler PropertyChanging;

        /// <summary>
        /// This fires the PropertyChanging event.
        /// </summary>
        /// <param name="prop">The property that is getting changed.</param>
        protected void SetChanging(string prop)
        {
            if (PropertyChanging != null)
                PropertyChanging(this, new PropertyChangingEventArgs(prop));
        }

        /// <summary>
        /// Register to get notice when a property in this
        /// instance is getting changed.
        /// </summary>
        /// <param name="handler">the event handling method to register</param>
        public void RegisterOnPropertyChanging(PropertyChangingEventHandler handler)
        {
            //It is not necessary, in validating version of application because the data is set in the 
            //code not by the designer
            if (LogicalCompiler.ValidatingApplication)
                return;

            if (this.PropertyChanging != null)
            {
                // Removing any earlier subscription of the same method first means repeated
                // registration leaves exactly one subscription, so each change is reported once
                // per method.
                UnregisterOnPropertyChanging(handler);
            }

            this.PropertyChanging += handler;
        }

        /// <summary>
        /// Unregister you handler to stop receiving Changing events
        /// </summary>
        /// <param name="handler">the event handling method to unregister</param>
        public void UnregisterOnPropertyChanging(PropertyChangingEventHandler handler)
        {
            if (this.PropertyChanging != null)
            {
                Delegate[] delegates = this.PropertyChanging.GetInvocationList();
                
                for (int i = 0; i < delegates.Length; i++)
                {
                    Delegate d = delegates[i];

                    // Matches on the method alone, not the target, so every subscribed handler
                    // that uses the same method is removed, even one bound to another instance.
                    if (d.Method == handler.Method)
                    {
                        this.PropertyChanging -= (PropertyChangingEventHandler)d;
                    }
                }
            }
        }
        #endregion

        #region INotifyPropertyChanged implementation
        /// <summary>
        /// This event fires after a property changes.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// This fires the PropertyChanged event.
        /// </summary>
        /// <param name="prop">The property that changed.</param>
        protected void SetChanged(string prop)
        {
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(prop));
        }

        /// <summary>
        /// Register to get notice when a property in this
        /// instance is finished changing.
        /// </summary>
        /// <param name="handler">the event handling method to register</param>
        public void RegisterOnPropertyChanged(PropertyChangedEventHandler handler)
        {
            //It is not necessary, in validating version of application because the data is set in the 
            //code not by the designer
            if (LogicalCompiler.ValidatingApplication)
                return;

            if (this.PropertyChanged != null)
            {
                UnregisterOnPropertyChanged(handler);
            }
            
            this.PropertyChanged += handler;
        }

        /// <summary>
        /// Unregister you handler to stop receiving Changed events.
        /// </summary>
        /// <param name="handler">the event handling method to unregister</param>
        public void UnregisterOnPropertyChanged(PropertyChangedEventHandler handler)
        {
            if (this.PropertyChanged != null)
            {
                Delegate[] delegates = this.PropertyChanged.GetInvocationList();

                for (int i = 0; i < delegates.Length; i++)
                {
                    Delegate d = delegates[i];

                    if (d.Method == handler.Method)
                    {
                        this.PropertyChanged -=
                            (PropertyChangedEventHandler)d;
                    }
                }
            }
        }
        #endregion
        /// <summary>
        /// TagsGridGESrtpItem constructor
        /// </summary>
        /// <remarks>None.</remarks>
        public TagsGridGESrtpItem()
        {
        }

        /// <summary>
        /// TagsGridGESrtpItem constructor
        /// </summary>
        /// <param name="commURI"></param>
        /// <param name="tagName"></param>
        public TagsGridGESrtpItem(string commURI, string tagName)
        {
            // The row's Tag comes from the tagName argument, while TagName, Item and both indexes
            // are parsed from the communication URI.
            this._tag = tagName;

            IDriverGESrtpURI uri = new DriverGESrtpURI(commURI);

            this._tagName = uri.TagName;
            this._item = uri.Item;
            this._dataFormatIndex = uri.DataFormatIndex;
            this._simulationTypeIndex = uri.SimulationTypeIndex;
        }

        public string Tag
        {
            // An unset tag reads as "", so callers never receive null.
            get { return (_tag != null)?_tag:""; }
            set
            {
                // A leading "@" is stripped before comparing and storing, so "@Pump1" and "Pump1"
                // count as the same value and raise no events.
                if (value.StartsWith(@"@"))
                {
                    value = value.Substring(1);
                }

                if (_tag != value)
                {
                    // During undo/redo neither PropertyChanging nor OldTag is touched; only
                    // PropertyChanged is raised after the store.
                    if (!this._inUndoRedo)
                    {
                        this.SetChanging("Tag");

                        // The previous name is captured only while OldTag is empty, so it keeps
                        // the name from before the first edit: "A" to "B" to "C" leaves OldTag as
                        // "A".
                        if (string.IsNullOrEmpty(oldTag) == true)
                        {
                            this.oldTag = this._tag;
                        }
                    }

                    this._tag = value;
                    this.SetChanged("Tag");
                }
            }
        }

        public string TagName
        {
            // An unset name reads as "", so callers never receive null.
            get { return (_tagName != null) ? _tagName : ""; }
            set
            {
                if (_tagName != value)
                {
                    // While undo/redo is running only PropertyChanged is raised, so no
                    // PropertyChanging notice comes before the new value is stored.
                    if (this._inUndoRedo)
                    {
                        this._tagName = value;
                        this.SetChanged("TagName");
                    }
                    else
                    {
                        this.SetChanging("TagName");
                        this._tagName = value;
                        this.SetChanged("TagName");
                    }


                }
            }
        }

        public int DataFormatIndex
        {
            get { return this._dataFormatIndex; }
            set
            {
                if (this._dataFormatIndex != value)
                {
                    if (this._inUndoRedo)
                    {
                        this._dataFormatIndex = value;
                        this.SetChanged("DataFormatIndex");
                    }
                    else
                    {
                        this.SetChanging("DataFormatIndex");
                        this._dataFormatIndex = value;
                        this.SetChanged("DataFormatIndex");
                    }
                }
            }
        }

        public int SimulationTypeIndex
        {
            get { return _simulationTypeIndex; }
            set
            {
                if (this._simulationTypeIndex != value)
                {
                    if (this._inUndoRedo)
                    {
                        this._simulationTypeIndex = value;
                        this.SetChanged("SimulationTypeIndex");
                    }
                    else
                    {
                        this.SetChanging("SimulationTypeIndex");
                        this._simulationTypeIndex = value;
                        this.SetChanged("SimulationTypeIndex");
                    }
                }
            }
        }

        public string Item
        {
            get { return _item; }
            set
            {
                if (this._item != value)
                {
                    if (this._inUndoRedo)
                    {
                        this._item = value;
                        this.SetChanged("Item");
                    }
                    else
                    {
                        this.SetChanging("Item");
                        this._item = value;
                        this.SetChanged("Item");
                    }
                }
            }
        }

        public string OldTag
        {
            get { return oldTag; }
            set
            {
                this.oldTag = value;
            }
        }

        //Operations are done always on underlying structure 
        // during undo/redo processing
        public bool InUndoRedo
        {
          get { return _inUndoRedo; }
          set { _inUndoRedo = value; }
        }

        #region ICloneable Members

        #region OPC specific members

        public object Clone()
        {
            // The new item has no handlers registered yet, so the property setters here raise
            // events that nobody receives.
            TagsGridGESrtpItem triggerItem = new TagsGridGESrtpItem();
            // The Tag getter never returns null, so the leading "@" check in the setter always has
            // a string to work on.
            triggerItem.Tag = this.Tag;
            triggerItem.TagName = this.TagName;
            triggerItem.DataFormatIndex = this.DataFormatIndex;
            triggerItem.SimulationTypeIndex = this.SimulationTypeIndex;
            triggerItem.Item = this.Item;
            // OldTag is assigned after Tag so that the source's value replaces whatever the Tag
            // setter recorded on the new item.
            triggerItem.OldTag = this.OldTag;

            return triggerItem;
        }

        /// <summary>
        /// Compare two DriveItems
        /// </summary>
        /// <param name="tag"></param>
        /// <returns></returns>
        public bool hasChangeConfig(ITag tag)
        {
            // The stored configuration is parsed from the tag's communication string, then
            // compared field by field.
            IDriverGESrtpURI uri = new DriverGESrtpURI(tag.Comm.ValueString);

            int aux;

            // Only TagName, DataFormatIndex and SimulationTypeIndex are compared; a difference in
            // Tag or Item alone returns false.
            if (!uri.TagName.Equals(this.TagName))
            {
                return true;
            }

            aux = uri.DataFormatIndex;

            if (!aux.Equals(this.DataFormatIndex))
            {
                return true;
            }

            aux = uri.SimulationTypeIndex;

            if (!aux.Equals(this.SimulationTypeIndex))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Compare with another DriverItem
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public override bool Equals(object obj)
        {
            // Equality covers TagName, DataFormatIndex and SimulationTypeIndex; Tag, Item and
            // OldTag are ignored.
            TagsGridGESrtpItem tag = obj as TagsGridGESrtpItem;

            if (tag == null)
            {
                return false;
            }

            // TagName never returns null, so an unset name compares as "" and equals another unset
            // name.
            if (!this.TagName.Equals(tag.TagName))
            {
                return false;
            }

            int aux = this.DataFormatIndex;
            
            if (!aux.Equals(tag.DataFormatIndex))
            {
                return false;
            }

            aux = this.SimulationTypeIndex;

            return aux.Equals(tag.SimulationTypeIndex);
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        #endregion
        #endregion

        #region IDisposable Pattern Members

        //This code added to correctly implement the disposable pattern.
        public void Dispose()
        {
            Dispose(true);

            // Remove the object from the Garbage Collector's queue
            // because we handled it ourselves.
            GC.SuppressFinalize(this);
        }

        // The bulk of the clean-up code is implemented in Dispose(bool)
        protected virtual void Dispose(bool disposing)
        {
            // Check to see if Dispose has already been called.
            if (!this.disposedValue)
            {
                // If disposing equals true, dispose all managed 
                // and unmanaged resources.
                if (disposing)
                {
                    // Only the two name fields are cleared; afterwards their getters return "".
                    _tag = null;
                    _tagName = null;
                }
            }

            // The flag is set after every call, so calls after the first skip the clean-up.
            this.disposedValue = true;
        }

        #endregion
    }
}
