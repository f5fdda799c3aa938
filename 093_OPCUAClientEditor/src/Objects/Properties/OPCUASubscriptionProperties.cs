/*
 * Holds six subscription settings as a data-contract object that raises change notifications
 * around every real change. Each property setter ignores a value equal to the current one.
 * Otherwise it raises PropertyChanging, stores the value in its serialized backing field, and then
 * raises PropertyChanged. Handlers for both events live in private delegate fields that are
 * updated by a compare-and-swap loop. The Register and Unregister helpers attach a handler without
 * duplicating it. Clone copies values only, not handlers.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;

using System.Runtime.Serialization;
using Kernel.Logic;

namespace OPCUAClientEditor.Objects.Properties
{
    [DataContract(Name = "OPCUASubscriptionProperty", Namespace = $"{nameof(OPCUAClientEditor)}.{nameof(OPCUAClientEditor.Objects)}.{nameof(Properties)}")]
    public class OPCUASubscriptionProperties : INotifyPropertyChanging, INotifyPropertyChanged
    {

        [DataMember(Name = nameof(PublishingInterval))]
        int _PublishingInterval;

        /// <summary>
        /// Each DataMember name comes from nameof on the property rather than the field, so
        /// serialized names follow the property names. For example, this field is written as
        /// "MaxNotificationPerPublish", and renaming the property changes the stored name.
        /// </summary>
        [DataMember(Name = nameof(MaxNotificationPerPublish))]
        uint _MaxNotificationsPerPublish;

        [DataMember(Name = nameof(Priority))]
        byte _Priority;
        
        [DataMember(Name = nameof(SamplingInterval))]
        int _SamplingInterval;

        [DataMember(Name = nameof(QueueSize))]
        uint _QueueSize;

        [DataMember(Name = nameof(DiscardOldest))]
        bool _DiscardOldest;

        #region PropertyChanged
        /// <summary>
        /// These delegate fields carry no DataMember, so subscribers are not part of the serialized
        /// data.
        /// </summary>
        PropertyChangedEventHandler _propertyChanged;
        PropertyChangingEventHandler _propertyChanging;

        public event PropertyChangedEventHandler PropertyChanged
        {
            add
            {
                // Lock-free add: build the combined delegate from a snapshot, then publish it only
                // if the field still equals that snapshot. If another thread changed the field in
                // between, CompareExchange returns the newer value and the loop retries against
                // it, so no concurrent add or remove is lost.
                PropertyChangedEventHandler cur, cmp, now;

                now = _propertyChanged;
                do
                {
                    cmp = now;
                    cur = (PropertyChangedEventHandler)System.Delegate.Combine(cmp, value);
                    now = System.Threading.Interlocked.CompareExchange(ref _propertyChanged, cur, cmp);
                }
                while (now != cmp);
            }
            // Same retry loop as add, using Delegate.Remove. Removing a handler that is not
            // present leaves the list unchanged.
            remove
            {
                PropertyChangedEventHandler cur, cmp, now;

                now = _propertyChanged;
                do
                {
                    cmp = now;
                    cur = (PropertyChangedEventHandler)System.Delegate.Remove(cmp, value);
                    now = System.Threading.Interlocked.CompareExchange(ref _propertyChanged, cur, cmp);
                }
                while (now != cmp);
            }
        }
        public void SetChanged(string name)
        {
            if (_propertyChanged == null)
            {
                return;
            }

            _propertyChanged(this, new PropertyChangedEventArgs(name));
        }

        /// <summary>
        /// While LogicalCompiler.ValidatingApplication is true, nothing is attached. Otherwise any
        /// existing entry with the same method is removed before adding, so registering the same
        /// handler twice leaves one subscription instead of two.
        /// </summary>
        public virtual void RegisterOnPropertyChanged(PropertyChangedEventHandler handler)
        {

            if (!LogicalCompiler.ValidatingApplication)
            {
                if (_propertyChanged != null)
                {
                    UnregisterOnPropertyChanged(handler);
                }

                PropertyChanged += handler;
            }
            else
            {
                return;
            }

        }

        public virtual void UnregisterOnPropertyChanged(PropertyChangedEventHandler handler)
        {
            if (_propertyChanged == null)
            {
                return;
            }

            var invList = _propertyChanged.GetInvocationList();
            for (int i = 0; i < invList.Length; i++)
            {
                var d = invList[i];

                // Matching is on the method alone, not the target. A handler for the same method
                // bound to a different object is therefore removed too.
                if (d.Method == handler.Method)
                {
                    PropertyChanged -= (PropertyChangedEventHandler)d;
                }
            }
        }

        /// <summary>
        /// Mirrors PropertyChanged, with the same compare-and-swap add and remove.
        /// </summary>
        public event PropertyChangingEventHandler PropertyChanging
        {
            add
            {
                PropertyChangingEventHandler cur, cmp, now;

                now = _propertyChanging;
                do
                {
                    cmp = now;
                    cur = (PropertyChangingEventHandler)System.Delegate.Combine(cmp, value);
                    now = System.Threading.Interlocked.CompareExchange(ref _propertyChanging, cur, cmp);
                }
                while (now != cmp);
            }
            remove
            {
                PropertyChangingEventHandler cur, cmp, now;

                now = _propertyChanging;
                do
                {
                    cmp = now;
                    cur = (PropertyChangingEventHandler)System.Delegate.Remove(cmp, value);
                    now = System.Threading.Interlocked.CompareExchange(ref _propertyChanging, cur, cmp);
                }
                while (now != cmp);
            }
        }

        public void SetChanging(string name)
        {
            if (_propertyChanging == null)
            {
                return;
            }

            _propertyChanging(this, new PropertyChangingEventArgs(name));
        }

        /// <summary>
        /// Same rules as RegisterOnPropertyChanged, but for the PropertyChanging list.
        /// </summary>
        public void RegisterOnPropertyChanging(PropertyChangingEventHandler handler)
        {
            if (!LogicalCompiler.ValidatingApplication)
            {
                if (_propertyChanging != null)
                {
                    UnregisterOnPropertyChanging(handler);
                }

                PropertyChanging += handler;
            }
            else
            {
                return;
            }
        }

        public void UnregisterOnPropertyChanging(PropertyChangingEventHandler handler)
        {
            if (_propertyChanging == null)
            {
                return;
            }

            var invList = _propertyChanging.GetInvocationList();
            for (int i = 0; i < invList.Length; i++)
            {
                var d = invList[i];

                // Compares only the method, as in UnregisterOnPropertyChanged.
                if (d.Method == handler.Method)
                {
                    PropertyChanging -= (PropertyChangingEventHandler)d;
                }
            }
        }

        #endregion


        public int PublishingInterval
        {
            get { return _PublishingInterval; }
            set
            {
                // The equality guard keeps repeated assignments silent. With the default 1000,
                // setting 1000 raises nothing. Setting 2000 raises PropertyChanging while the
                // getter still returns 1000, then PropertyChanged once it returns 2000. The other
                // five setters follow the same order.
                if (_PublishingInterval == value) return;
                SetChanging(nameof(PublishingInterval)); _PublishingInterval = value; SetChanged(nameof(PublishingInterval));
            }
        }

        public uint MaxNotificationPerPublish
        {
            get { return _MaxNotificationsPerPublish; }

            set
            {
                if (_MaxNotificationsPerPublish == value) return;
                SetChanging(nameof(MaxNotificationPerPublish)); _MaxNotificationsPerPublish = value; SetChanged(nameof(MaxNotificationPerPublish));
            }
        }

        public byte Priority
        {
            get { return _Priority; }
            set
            {
                if (_Priority == value) return;
                SetChanging(nameof(Priority)); _Priority = value; SetChanged(nameof(Priority));
            }
        }

        public int SamplingInterval
        {
            get
            {
                return _SamplingInterval;
            }
            set
            {
                if (_SamplingInterval == value) return;
                SetChanging(nameof(SamplingInterval)); _SamplingInterval = value; SetChanged(nameof(SamplingInterval));
            }
        }

        public uint QueueSize
        {
            get { return _QueueSize; }
            set
            {
                if (_QueueSize == value) return;
                SetChanging(nameof(QueueSize)); _QueueSize = value; SetChanged(nameof(QueueSize));
            }
        }

        public bool DiscardOldest
        {
            get { return _DiscardOldest; }
            set
            {
                if (_DiscardOldest == value) return;
                SetChanging(nameof(DiscardOldest)); _DiscardOldest = value; SetChanged(nameof(DiscardOldest));
            }
        }

        /// <summary>
        /// Values go through the setters of a fresh instance that has no handlers, so no
        /// notifications reach anyone. Values equal to the constructor defaults are skipped by the
        /// guards. Subscribers of the source are not carried over.
        /// </summary>
        public OPCUASubscriptionProperties Clone() => new()
        {
            PublishingInterval = PublishingInterval,
            MaxNotificationPerPublish = _MaxNotificationsPerPublish,
            Priority = _Priority,
            SamplingInterval = _SamplingInterval,
            QueueSize = _QueueSize,
            DiscardOldest = _DiscardOldest
        };

        /// <summary>
        /// Defaults for a new instance: publishing interval 1000, max notifications 1000, priority
        /// 0, sampling interval 500, queue size 1, and discard-oldest off. Fields are assigned
        /// directly, so no change events fire here.
        /// </summary>
        public OPCUASubscriptionProperties()
        {
            _PublishingInterval = 1000;
            _MaxNotificationsPerPublish = 1000;
            _Priority = 0;
            _SamplingInterval = 500;
            _QueueSize = 1;
            _DiscardOldest = false;
        }
    }
}
