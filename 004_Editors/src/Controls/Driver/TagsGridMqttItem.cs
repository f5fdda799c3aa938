/*
 * Holds one MQTT tag row for an editor grid: a tag name plus the item, topic, QoS and retain flag
 * parsed from a communication URI string. Property setters act only on a real change, raising
 * PropertyChanging before and PropertyChanged after it. While InUndoRedo is set, the changing
 * notification is skipped and Tag does not record OldTag. Equals and hasChangeConfig compare
 * topic, QoS and retain, Equals also the tag. Clone(bool) copies an item and marks its undo/redo
 * state.
 */
using Kernel.Helpers;
using Kernel.Helpers.Drivers;
using System;
using System.ComponentModel;

namespace Editors.Controls.Driver
{
    public class TagsGridMqttItem : IDriverItem, INotifyPropertyChanged, INotifyPropertyChanging, ICloneable, IDisposable
    {
        protected string _tag;
        protected string _item;
        private String OldTagField;
        protected string _topic;
        protected byte _qos;
        protected bool _retain;
        protected bool _inUndoRedo;

        public TagsGridMqttItem()
        {
        }

        /// <summary>
        /// Parses commURI once through DriverMqttURI and copies its parts into the fields. The tag
        /// name goes straight into the field, so no "@" stripping, OldTag recording or events
        /// happen here.
        /// </summary>
        public TagsGridMqttItem(string commURI, string tagName)
        {
            _tag = tagName;

            IDriverMqttURI driverURI = new DriverMqttURI(commURI);

            _item = driverURI.Item;
            _topic = driverURI.Topic;
            _qos = driverURI.QoS;
            _retain = driverURI.Retain;
        }

        #region INotifyPropertyChanging Members

        public event PropertyChangingEventHandler PropertyChanging;

        protected void SetChanging(string prop)
        {
            if (PropertyChanging != null)
            {
                PropertyChanging(this, new PropertyChangingEventArgs(prop));
            }
        }

        /// <summary>
        /// Does nothing while the application is being validated. Otherwise it first removes every
        /// subscriber whose Method equals handler.Method, then adds the handler, so registering the
        /// same handler twice still leaves one subscription.
        /// </summary>
        public void RegisterOnPropertyChanging(PropertyChangingEventHandler handler)
        {
            if (Kernel.Logic.LogicalCompiler.ValidatingApplication)
            {
                return;
            }

            if (PropertyChanging != null)
            {
                UnregisterOnPropertyChanging(handler);
            }

            PropertyChanging += handler;
        }

        public void UnregisterOnPropertyChanging(PropertyChangingEventHandler handler)
        {
            if (PropertyChanging != null)
            {
                // GetInvocationList returns a separate array, which lets the loop remove delegates
                // from the event while iterating. Matching is by Method alone, so delegates with
                // the same method on other target objects are removed too.
                foreach (Delegate d in PropertyChanging.GetInvocationList())
                {
                    if (d.Method == handler.Method)
                    {
                        PropertyChanging -= (PropertyChangingEventHandler)d;
                    }
                }
            }
        }

        #endregion

        #region INotifyPropertyChanged Members

        public event PropertyChangedEventHandler PropertyChanged;

        protected void SetChanged(string prop)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(prop));
            }
        }

        /// <summary>
        /// Same pattern as RegisterOnPropertyChanging: skipped during validation, and prior
        /// subscribers with the same Method are removed before adding.
        /// </summary>
        public void RegisterOnPropertyChanged(PropertyChangedEventHandler handler)
        {
            if (Kernel.Logic.LogicalCompiler.ValidatingApplication)
            {
                return;
            }

            if (PropertyChanged != null)
            {
                UnregisterOnPropertyChanged(handler);
            }

            PropertyChanged += handler;
        }

        public void UnregisterOnPropertyChanged(PropertyChangedEventHandler handler)
        {
            if (PropertyChanged != null)
            {
                foreach (Delegate d in PropertyChanged.GetInvocationList())
                {
                    if (d.Method == handler.Method)
                    {
                        PropertyChanged -= (PropertyChangedEventHandler)d;
                    }
                }
            }
        }

        #endregion

        #region ICloneable Members

        /// <summary>
        /// Copies Tag, Item, Topic, QoS, Retain and OldTag. The new object has no subscribers yet,
        /// so its setters raise nothing. InUndoRedo stays false. The Tag assignment sets OldTag to
        /// null, and the later OldTag assignment then overwrites it.
        /// </summary>
        public object Clone()
        {
            return new TagsGridMqttItem()
            {
                Tag = this.Tag,
                Item = this.Item,
                Topic = this.Topic,
                QoS = this.QoS,
                Retain = this.Retain,
                OldTag = this.OldTag,
            };
        }
        
        #endregion
        
        #region IDriverItem Members
        
        /// <summary>
        /// Parses the ITag's Comm string and returns true at the first difference in topic, retain
        /// or QoS. Item and the tag name are not compared, so a change in either one alone gives
        /// false.
        /// </summary>
        public bool hasChangeConfig(Kernel.Tag.ITag tag)
        {
            
            var driverURI = new DriverMqttURI(tag.Comm.ValueString);

            if (!driverURI.Topic.Equals(this.Topic))
                return true;
            
            bool retain = driverURI.Retain; 

            if (!retain.Equals(this.Retain))
                return true;

            byte qos = driverURI.QoS;
            
            if (!qos.Equals(this.QoS))
                return true;

            return false;
        }

        #endregion
        
        /// <summary>
        /// Item is not copied. OldTag falls back to the current Tag when none was recorded; for
        /// example, Tag "A" with no OldTag gives a clone whose OldTag is "A". Tag is assigned
        /// before InUndoRedo in the initializer.
        /// </summary>
        public virtual TagsGridMqttItem Clone(bool inUndoRedo)
        {
            return new TagsGridMqttItem() 
            { 
                Tag = this.Tag,
                OldTag = (!String.IsNullOrEmpty(OldTag) ? OldTag : this.Tag),
                InUndoRedo = inUndoRedo,
                Topic = this.Topic,
                QoS = this.QoS,
                Retain = this.Retain
            };
        }
        
        /// <summary>
        /// Reads a null field as "", so callers can call Equals on the result.
        /// </summary>
        public string Tag
        {
            get
            {
                if (_tag != null)
                    return _tag;
                   
                return "";
            }

            set
            {
                const string prefix = "@";

                // Strips one leading "@", so "@Pump1" is stored as "Pump1", and the comparison
                // below uses the stripped value.
                if (value.StartsWith(prefix))
                {
                    value = value.Substring(1);
                }

                if (_tag != value)
                {
                    if (!_inUndoRedo)
                    {
                        SetChanging("Tag");

                        // Only the first change outside undo/redo is recorded. Renaming A to B and
                        // then to C leaves OldTag as "A" until OldTag is cleared.
                        if (String.IsNullOrEmpty(OldTagField))
                        {
                            OldTagField = _tag;
                        }
                    }

                    _tag = value;
                    // PropertyChanged is raised even during undo/redo; only the changing
                    // notification is suppressed.
                    SetChanged("Tag");
                }
            }
        }

        public string Item
        {
            get { return _item; }
            set
            {
                if (_item != value)
                {
                    if (!_inUndoRedo)
                    {
                        SetChanging("Item");
                    }

                    _item = value;
                    SetChanged("Item");
                }
            }
        }

        /// <summary>
        /// Plain accessor for the name held before the first rename. Setting it raises no events.
        /// </summary>
        public String OldTag
        {
            get
            {   
                return this.OldTagField;
            }
            set 
            {
                this.OldTagField = value;
            }
        }

        /// <summary>
        /// Like Tag, a null topic reads as "", which keeps the Equals calls in Equals and
        /// hasChangeConfig from running on null.
        /// </summary>
        public string Topic
        {
            get
            {
                if (_topic != null)
                    return _topic;

                return "";
            }

            set
            {
                if (_topic != value)
                {
                    if (!_inUndoRedo)
                    {
                        SetChanging("Topic");
                    }

                    _topic = value;
                    SetChanged("Topic");
                }
            }
        }

        public byte QoS
        {
            get { return _qos; }
            // Stores any byte value; this code does no range check.
            set
            {
                if (_qos != value)
                {
                    if (!_inUndoRedo)
                    {
                        SetChanging("QoS");
                    }

                    _qos = value;
                    SetChanged("QoS");
                }
            }
        }

        public bool Retain
        {
            get { return _retain; }
            set
            {
                if (_retain != value)
                {
                    if (!_inUndoRedo)
                    {
                        SetChanging("Retain");
                    }

                    _retain = value;
                    SetChanged("Retain");
                }
            }
        }

        /// <summary>
        /// When true, all setters skip SetChanging, and Tag also skips recording OldTag.
        /// </summary>
        public bool InUndoRedo
        {
            get
            {
                return _inUndoRedo;
            }

            set 
            {
                _inUndoRedo = value;
            }
        }

        /// <summary>
        /// Compares Tag, Topic, QoS and Retain in that order and stops at the first mismatch. Item,
        /// OldTag and InUndoRedo are ignored.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj == null)
                return false;

            TagsGridMqttItem p = obj as TagsGridMqttItem;

            if ((object)p == null)
                return false;

            if (!(Tag.Equals(p.Tag)))
                return false;
            
            if (!(Topic.Equals(p.Topic)))
                return false;
            
            byte qos = QoS;
            
            if (!(qos.Equals(p.QoS)))
                return false;
            
            bool retain = Retain;
            
            return retain.Equals(p.Retain);
        } 

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        #region Functions to free buffers
        public void Dispose()
        {
            this.Dispose(true);
            // This object will be cleaned up by the Dispose method.
            // Therefore, you should call GC.SupressFinalize to
            // take this object off the finalization queue
            // and prevent finalization code for this object
            // from executing a second time.
            GC.SuppressFinalize(this);
        }

        private bool _disposed = false;

        /// <summary>
        /// The _disposed flag makes repeat calls do nothing. The string fields are cleared only
        /// when called from Dispose(). Afterwards Tag and Topic read as "", while Item and OldTag
        /// return null.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (_disposed)
                return;

            if (disposing)
            {
                _tag = null;
                _item = null;
                OldTagField = null;
                _topic = null;
            }

            _disposed = true;
        }
        #endregion
    
    }
}
