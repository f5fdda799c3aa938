/*
 * Holds the settings for an OPC UA subscription and its monitored items: publishing and sampling
 * intervals in milliseconds, the notification limit per publish, priority, queue size and discard
 * policy. The private fields are persisted through data contract serialization. Each property
 * setter ignores an unchanged value; otherwise it raises PropertyChanging, stores the value, then
 * raises PropertyChanged with the property's name. Listeners attach through the Register methods,
 * which replace any existing handler sharing the same method and do nothing while the kernel's
 * ValidatingApplication flag is set.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.Serialization;

namespace OPCUAClientEditor.Objects.Properties
{
    /// <summary>
    /// Saved data is identified by the contract and member names, not the C# names, so changing
    /// them stops previously saved settings from loading; the field maxNotificationsPerPublish, for
    /// instance, is stored as MaxNotificationPerPublish.
    /// </summary>
    [DataContract(Name = "OPCUASubscriptionProperty", Namespace = "OPCUAClientEditor.Objects.Properties")]
    public class OPCUASubscriptionProperties : INotifyPropertyChanging, INotifyPropertyChanged
    {
        #region Fields 
        /// <summary>
        /// Subscription publishing interval in ms
        /// </summary>
        [DataMember(Name = "PublishingInterval")]
        private int publishingInterval;

        /// <summary>
        /// Subscription maximum notification number used with subscription publish
        /// </summary>
        [DataMember(Name = "MaxNotificationPerPublish")]
        private uint maxNotificationsPerPublish;

        /// <summary>
        /// Subscription priority
        /// </summary>
        [DataMember(Name = "Priority")]
        private byte priority;

        /// <summary>
        /// Monitored item sampling interval in ms
        /// </summary>
        [DataMember(Name = "SamplingInterval")]
        private int samplingInterval;


        /// <summary>
        /// Queue size associated with monitored item
        /// </summary>
        [DataMember(Name = "QueueSize")]
        private uint queueSize;

        /// <summary>
        /// Flag to determine if oldest data is discard when queue overflows
        /// </summary>
        [DataMember(Name = "DiscardOldest")]
        private bool discardOldest;
        #endregion

        #region Constructors
        /// <summary>
        /// Default Constructor
        /// </summary>
        public OPCUASubscriptionProperties()
        {
            // Defaults go through the property setters, but no handler can be attached yet, so no
            // events fire. The data contract serializer does not run this constructor, so a member
            // missing from saved data keeps its type default, such as 0 for QueueSize rather than
            // 1.
            this.PublishingInterval = 1000; // 1 second
            this.MaxNotificationPerPublish = 1000;
            this.Priority = 0;
            this.SamplingInterval = 500; // 0.5 second
            this.QueueSize = 1;
            this.DiscardOldest = false;
        }
        #endregion        

        #region Properties
        public int PublishingInterval
        {
            get
            {
                return publishingInterval;
            }
            set
            {
                // An equal value returns without raising either event, so reassigning 1000 to an
                // interval of 1000 notifies nobody.
                if (publishingInterval != value)
                {
                    this.SetChanging("PublishingInterval");
                    publishingInterval = value;
                    this.SetChanged("PublishingInterval");
                }
            }
        }

        public uint MaxNotificationPerPublish
        {
            get
            {
                return maxNotificationsPerPublish;
            }
            set
            {
                if (maxNotificationsPerPublish != value)
                {
                    this.SetChanging("MaxNotificationPerPublish");
                    maxNotificationsPerPublish = value;
                    this.SetChanged("MaxNotificationPerPublish");

                }
            }
        }

        public byte Priority
        {
            get
            {
                return priority;
            }
            set
            {
                if (priority != value)
                {
                    this.SetChanging("Priority");
                    priority = value;
                    this.SetChanged("Priority");
                }
            }
        }

        public int SamplingInterval
        {
            get
            {
                return samplingInterval;
            }
            set
            {
                // Compares through the getter, which returns the same field.
                if (SamplingInterval != value)
                {
                    this.SetChanging("SamplingInterval");
                    samplingInterval = value;
                    this.SetChanged("SamplingInterval");

                }
            }
        }
        public uint QueueSize
        {
            get
            {
                return queueSize;
            }
            set
            {
                // Same pattern as the other setters, written as an early return.
                if (queueSize == value)
                {
                    return;
                }
                else
                {
                    this.SetChanging("QueueSize");
                    queueSize = value;
                    this.SetChanged("QueueSize");
                }
            }
        }

        public bool DiscardOldest
        {
            get
            {
                return discardOldest;
            }
            set
            {
                if (discardOldest != value)
                {
                    this.SetChanging("DiscardOldest");
                    discardOldest = value;
                    this.SetChanged("DiscardOldest");
                }
            }
        }
        #endregion  

        #region INotify Members
        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Raises PropertyChanged only when at least one handler is attached; with none it returns
        /// without effect.
        /// </summary>
        public void SetChanged(String name)
        {
            if (PropertyChanged == null)
            {
                return;
            }
            PropertyChanged(this, new PropertyChangedEventArgs(name));
        }
        /// <summary>
        /// While ValidatingApplication is true the handler is not attached at all. Unregistering
        /// first keeps a single subscription, so registering the same handler twice still yields
        /// one call per change.
        /// </summary>
        public virtual void RegisterOnPropertyChanged(PropertyChangedEventHandler handler)
        {
            if (Kernel.Logic.LogicalCompiler.ValidatingApplication)
            {
                return;
            }

            UnregisterOnPropertyChanged(handler);
            PropertyChanged += handler;
        }
        public virtual void UnregisterOnPropertyChanged(PropertyChangedEventHandler handler)
        {
            if (PropertyChanged != null)
            {
                // Handlers are matched by method only, not by target object, so a delegate to the
                // same method bound to a different instance is removed as well. The loop walks a
                // snapshot taken by GetInvocationList, so removing entries from the event does not
                // disturb the iteration.
                var arr = PropertyChanged.GetInvocationList();
                for (int i = 0; i < arr.Length; i++)
                {
                    var curr = arr[i];
                    if (curr.Method == handler.Method) PropertyChanged -= (PropertyChangedEventHandler)curr;
                }
            }
            return;
        }

        public event PropertyChangingEventHandler PropertyChanging;
        /// <summary>
        /// Each setter calls this before writing its field, so a handler reading the property still
        /// sees the old value.
        /// </summary>
        public void SetChanging(String name)
        {
            if (PropertyChanging == null) return;
            PropertyChanging(this, new PropertyChangingEventArgs(name));
        }
        public void RegisterOnPropertyChanging(PropertyChangingEventHandler handler)
        {
            if (Kernel.Logic.LogicalCompiler.ValidatingApplication)
            {
                return;
            }

            // Follows the same order as RegisterOnPropertyChanged: skip while validating, remove
            // matching handlers, then add once.
            UnregisterOnPropertyChanging(handler);
            PropertyChanging += handler;
        }
        public void UnregisterOnPropertyChanging(PropertyChangingEventHandler handler)
        {
            if (PropertyChanging != null)
            {
                var arr = PropertyChanging.GetInvocationList();
                for (int i = 0; i < arr.Length; i++)
                {
                    var curr = arr[i];
                    // Uses the same method-only match as UnregisterOnPropertyChanged, so handlers
                    // on other targets with that method are dropped too.
                    if (curr.Method == handler.Method) PropertyChanging -= (PropertyChangingEventHandler)curr;
                }
            }
        }
        #endregion  
    }
}
