using System.ComponentModel;
using System.Runtime.Serialization;

using Kernel.Logic;


namespace OPCUAClientEditor.Objects.Properties
{
    /// <summary>
    /// Class that describes the properties of a OPC UA item
    /// </summary>
    [DataContract(Name = "OPCUASubscriptionProperty", Namespace = "OPCUAClientEditor.Objects.Properties")]
    public class OPCUASubscriptionProperties : INotifyPropertyChanging, INotifyPropertyChanged
    {
        /// <summary>
        /// The Name values are the keys in saved files, so fields can be renamed but these names
        /// cannot without losing stored values. Deserialization skips the constructor, so a member
        /// missing from a file stays 0 or false rather than taking the defaults.
        /// </summary>
        [DataMember(Name = "PublishingInterval")]
        private int _PublishingInterval;
        [DataMember(Name = "MaxNotificationPerPublish")]
        private uint _MaxNotificationPerPublish;
        [DataMember(Name = "Priority")]
        private byte _Priority;
        [DataMember(Name = "SamplingInterval")]
        private int _SamplingInterval;
        [DataMember(Name = "QueueSize")]
        private uint _QueueSize;
        [DataMember(Name = "DiscardOldest")]
        private bool _DiscardOldest;

        /// <summary>
        /// Nothing can be registered yet, so setting defaults through the properties raises no
        /// events.
        /// </summary>
        public OPCUASubscriptionProperties()
        {
            PublishingInterval = 1000;   // publishing interval 
            MaxNotificationPerPublish = 1000; // max notification per publishing interval
            Priority = 0; // subscription priority
            SamplingInterval = 500; // (milliseconds) This interval defines the rate at which the server should sample its underlying source for changes.
            QueueSize = 1; // The server provides a queue for each monitored item. The queueSize parameter is used to indicate the size of the queue. It essentially defines the number of updates for each item under scrutiny the server will queue.
            DiscardOldest = false; // The discardOldest parameter can be used to indicate whether to leave the earliest values in the queue.
        }

        /// <summary>
        /// Each setter raises PropertyChanging, assigns, then raises PropertyChanged, even when the
        /// value is the same.
        /// </summary>
        public int PublishingInterval { get { return _PublishingInterval; } set { SetChanging(nameof(PublishingInterval)); _PublishingInterval = value; SetChanged(nameof(PublishingInterval)); } }
        public uint MaxNotificationPerPublish { get { return _MaxNotificationPerPublish; } set { SetChanging(nameof(MaxNotificationPerPublish)); _MaxNotificationPerPublish = value; SetChanged(nameof(MaxNotificationPerPublish)); } }
        public byte Priority { get { return _Priority; } set { SetChanging(nameof(Priority)); _Priority = value; SetChanged(nameof(Priority)); } }
        public int SamplingInterval { get { return _SamplingInterval; } set { SetChanging(nameof(SamplingInterval)); _SamplingInterval = value; SetChanged(nameof(SamplingInterval)); } }
        public uint QueueSize { get { return _QueueSize; } set { SetChanging(nameof(QueueSize)); _QueueSize = value; SetChanged(nameof(QueueSize)); } }
        public bool DiscardOldest { get { return _DiscardOldest; } set { SetChanging(nameof(DiscardOldest)); _DiscardOldest = value; SetChanged(nameof(DiscardOldest)); } }

        #region INotifyPropertyChange

        /// <summary>
        /// The copy starts with no handlers, so listeners of this instance hear nothing from the
        /// copy.
        /// </summary>
        public OPCUASubscriptionProperties Clone()
        {
            var c = new OPCUASubscriptionProperties();
            c.PublishingInterval = this.PublishingInterval;
            c.MaxNotificationPerPublish = this.MaxNotificationPerPublish;
            c.Priority = this.Priority;
            c.SamplingInterval = this.SamplingInterval;
            c.QueueSize = this.QueueSize;
            c.DiscardOldest = this.DiscardOldest;
            return c;
        }

        // PropertyChanged handler just after the property value changed
        public event PropertyChangedEventHandler PropertyChanged;

        public void SetChanged(string name)
        {
            if (this.PropertyChanged != null)
                this.PropertyChanged(this, new PropertyChangedEventArgs(name));
        }


        /// <summary>
        /// While the application is being validated this returns without attaching anything, so the
        /// handler will never be called for changes made then.
        /// </summary>
        public virtual void RegisterOnPropertyChanged(PropertyChangedEventHandler handler)
        {
            // should have this check, else very hard to find bugs!
            if (LogicalCompiler.ValidatingApplication == true)
                return;

            if (this.PropertyChanged == null)
            {
                this.PropertyChanged += handler;
                return;
            }

            // Any handler with the same method is removed first, so registering twice still gives
            // one call per change.
            UnregisterOnPropertyChanged(handler);
            PropertyChanged += handler;
        }

        public virtual void UnregisterOnPropertyChanged(PropertyChangedEventHandler handler)
        {
            if (this.PropertyChanged == null)
                return;

            // The loop runs over this snapshot, so removing handlers from the event inside it does
            // not disturb the iteration.
            var targets = this.PropertyChanged.GetInvocationList();
            if (targets == null)
                return;

            for (var i = 0; i < targets.Length; i++)
            {
                if (targets[i] == null)
                    continue;

                // Matching is by method alone, not by target object, so a handler with the same
                // method bound to another instance is removed too.
                if (targets[i].Method == handler.Method)
                {
                    this.PropertyChanged -= (PropertyChangedEventHandler) targets[i];
                }
            }
        }


        // PropertyChanging handler just before the property value changes
        public event PropertyChangingEventHandler PropertyChanging;

        public void SetChanging(string name)
        {
            if (PropertyChanging != null)
            {
                PropertyChanging(this, new PropertyChangingEventArgs(name));
            }
        }

        /// <summary>
        /// Registers a property changing handler
        /// </summary>
        /// <param name="handler"></param>
        public void RegisterOnPropertyChanging(PropertyChangingEventHandler handler)
        {
            if (LogicalCompiler.ValidatingApplication == true)
                return;

            if (this.PropertyChanging == null)
            {
                this.PropertyChanging += handler;
                return;
            }

            UnregisterOnPropertyChanging(handler);
            PropertyChanging += handler;
        }

        /// <summary>
        /// This method unregisters a handler from a specific object
        /// <param name="handler"></param>
        /// </summary>
        public void UnregisterOnPropertyChanging(PropertyChangingEventHandler handler)
        {
            if (PropertyChanging == null)
                return;

            var targets = PropertyChanging.GetInvocationList();
            if (targets == null)
                return;

            for (var i = 0; i < targets.Length; i++ )
            {
                if (targets[i] == null)
                    continue;

                if (targets[i].Method == handler.Method)
                {
                    PropertyChanging -= (PropertyChangingEventHandler) targets[i];
                }
            }
        }



        #endregion



    }
}
