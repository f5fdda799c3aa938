/*
 * Stores one tag property's current value as an untyped object and exposes it to data-contract
 * serialization through nullable typed members. Only the member whose type matches the stored
 * value returns non-null, so only that slot carries data. The class also keeps a list of event
 * subscriptions, guarded by locking on the list instance itself. The first subscription registers
 * the property with TagManager. In remote mode, removing the last event drops that registration.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Threading;
using ConfigSuite;
using ConfigSuite.RuntimeConfiguration.DataStorageOptions;
using Kernel.Engine;
using Kernel.Operator;
using Kernel.SCADAConnector;
using Kernel.SCADAScripts;
using Newtonsoft.Json;
using ServiceCommonTypes;
using ServiceCommonTypes.Data;
using ServiceCommonTypes.Quality;
using ServiceCommonTypes.Tags;
using ServiceCommonTypes.Tags.Events;

namespace Kernel.Tag
{
    [DataContract(Name = "TagProperty", Namespace = "Kernel.Tag")]
    public partial class TagProperty : ITagProperty, IComparable, IDisposable, ICloneable
    {
        /// <summary>
        /// The runtime type of this object decides which typed member below yields a value. Each
        /// setter refuses to change that type once it is set.
        /// </summary>
        private object value;

        [DataMember(Name = "Type", Order = 1)]
        private EnumTagType type;

        private string valString;
        
        private List<IEvent> events;

        private byte propIndex; //propertyIndex

        /// <summary>
        /// Every constructor chains to the parameterless one, which sets this to false, so the
        /// initializer value does not survive construction.
        /// </summary>
        private bool isFE = true;

        /// <summary>
        /// Cleared by the first subscribing call, so TagManager.AddSubscription runs at most once
        /// per instance. Nothing here sets it back to true.
        /// </summary>
        private bool onFirstSet = true;

        private bool forceSendProperties = true;

        private object tag; //tag

        public TagProperty()
        {
            isFE = false;
        }

        public TagProperty(object tag) : this()
        {
            this.tag = tag;
        }

        public TagProperty(object tag, EnumTagType type, byte propIndex, object value) : this(tag)
        {
            this.type = type;
            this.propIndex = propIndex;
            this.value = value;
        }

        public EnumTagType Type { get => type; }

        [DataMember(Name = "valInt", Order = 2)]
        private int? IntValue
        {
            get
            {
                // For example, if the stored value is the double 3.5, IntValue yields null and
                // RealValue yields 3.5.
                return this.GetValueAs<int>();
            }
            set
            {
                this.SetValueFrom<int>(value);
            }
        }
        /// <summary>
        /// Returns an empty nullable when the stored value is null or of any type other than T.
        /// </summary>
        private T? GetValueAs<T>() where T : struct
        {
            if (this.value == null || !(this.value is T))
            {
                return new T?();
            }
            return (T?)this.value;
        }
        /// <summary>
        /// Null input is ignored. A non-null input is accepted only when nothing is stored yet or
        /// the stored value already has exactly type T. For example, with int 5 stored, assigning
        /// 2.0 through RealValue changes nothing.
        /// </summary>
        private void SetValueFrom<T>(T? c) where T : struct
        {
            if (c != null && (this.value == null || (this.value != null && this.value.GetType() == typeof(T))))
            {
                this.SetValue(c, true, true);
            }
        }
        [DataMember(Name = "valReal", Order = 3)]
        private double? RealValue
        {
            get
            {
                return this.GetValueAs<double>();
            }
            set
            {
                this.SetValueFrom<double>(value);
            }
        }

        [DataMember(Name = "valBool", Order = 4)]
        private bool? BoolValue
        {
            get
            {
                return this.GetValueAs<bool>();
            }
            set
            {
                this.SetValueFrom<bool>(value);
            }
        }

        [DataMember(Name = "valString", Order = 5)]
        private string StringValue
        {
            get
            {
                return this.GetStringValue();
            }
            set
            {
                this.SetStringValue(value);
            }
        }
        private string GetStringValue()
        {
            if (this.value is string)
            {
                return (string)this.value;
            }
            return null;
        }
        private void SetStringValue(string c)
        {
            // The same acceptance rule as SetValueFrom, applied to strings: null is ignored, and a
            // string cannot replace a value of another type.
            if (c != null && (value == null || (value != null && this.value.GetType() == typeof(string))))
            {
                this.SetValue(c, true, true);
            }
        }
        [DataMember(Name = "valDatetime", Order = 6)]
        private DateTime? DateTimeValue
        {
            get
            {
                return this.GetValueAs<DateTime>();
            }
            set
            {
                this.SetValueFrom<DateTime>(value);
            }
        }

        /// <summary>
        /// Events with no target are skipped. Any exception during the scan makes the method report
        /// false.
        /// </summary>
        public bool HasEventsSubscribedByClients()
        {
            try
            {
                if (this.events == null)
                {
                    return false;
                }
                foreach (IEvent @event in this.events)
                {
                    if (@event.To == null)
                    {
                        continue;
                    }

                    if (@event.To.EngineName == "TagsEngine" || @event.To.EngineName == "WebTagsService")
                    {
                        return true;
                    }
                }
            }
            catch
            {
            }
            return false;
        }

        private static TagProperty.GetEngineName getEngineName;

        public void RemoveEvents(string viewerId)
        {
            // The work is split into two passes. Subscribe removes entries from this.events, and
            // doing that while enumerating the same list would invalidate the first enumerator.
            List<IEvent> list = null;
            if (this.events != null)
            {
                list = new List<IEvent>();
                using (List<IEvent>.Enumerator enumerator = this.events.GetEnumerator())
                {
                    while (enumerator.MoveNext())
                    {
                        IEvent eventN = enumerator.Current;
                        // Only events that list this viewer are touched. An event whose viewer set
                        // becomes empty is queued for full removal, while events shared with other
                        // viewers stay subscribed.
                        if (eventN.ViewerIds == null || !eventN.ViewerIds.Contains(viewerId))
                        {
                            continue;
                        }

                        eventN.ViewerIds.Remove(viewerId);
                        if (eventN.ViewerIds.Count == 0)
                        {
                            list.Add(eventN);
                        }
                    }
                }
                using (List<IEvent>.Enumerator enumerator = list.GetEnumerator())
                {
                    while (enumerator.MoveNext())
                    {
                        IEvent eventN = enumerator.Current;
                        // Unsubscribing removes the event from this property and, in remote mode,
                        // may drop the whole tag subscription once no events remain.
                        Subscribe(eventN, false, false);
                        TagManager.RemoveEventSubscribeEvent(eventN);
                    }
                }
            }
        }

        private PropertyChangingHandler propertyChanging;

        private CanChangingHandler canChanging;

        public void Subscribe(IEvent ev, bool subscribe, bool forceforceSendProperties = false)
        {
            // The list is created lazily because it doubles as the lock object, so it must exist
            // before Monitor.Enter.
            if (this.events == null)
            {
                this.events = new List<IEvent>();
            }
            List<IEvent> lockObject = this.events;
            bool lockTaken = false;
            try
            {
                Monitor.Enter(lockObject, ref lockTaken);
                if (subscribe)
                {
                    // IsSubscribed enters the same monitor again, which Monitor allows on the
                    // owning thread. It prevents the same event instance from being added twice.
                    if (!this.IsSubscribed(ev))
                    {
                        this.events.Add(ev);
                    }
                    if (this.onFirstSet)
                    {
                        this.onFirstSet = false;
                        TagManager.AddSubscription(this, forceforceSendProperties);
                    }
                    return;
                }
                // Removing an event that is not in the list has no effect.
                this.events.Remove(ev);
                if (ConfigSuite.RuntimeConfiguration.Program.IsRemote)
                {
                    if (this.events.Count == 0)
                    {
                        // When the last event goes, the subscription is dropped through TagManager
                        // if ViewerTagManager is not running. Otherwise it goes through
                        // ViewerTagManager, but only when the tag is a TagKey; any other tag
                        // object leaves the subscription in place.
                        if (!ViewerTagManager.IsRunning)
                        {
                            TagManager.RemoveSubscription(this);
                        }
                        else if (this.tag is TagKey)
                        {
                            ViewerTagManager.RemoveSubscription(this.tag as TagKey);
                        }
                    }
                }
            }
            finally
            {
                if (lockTaken)
                {
                    Monitor.Exit(lockObject);
                }
            }
        }

        public bool IsSubscribed(IEvent ev)
        {
            if (this.events == null)
            {
                return false;
            }
            List<IEvent> lockObject = this.events;
            bool lockTaken = false;
            try
            {
                Monitor.Enter(lockObject, ref lockTaken);
                for (int i = 0; i < this.events.Count; i++)
                {
                    // Matching uses reference equality on the interface, so two distinct event
                    // objects with equal content count as different subscriptions.
                    if (this.events[i] == ev)
                    {
                        return true;
                    }
                }
            }
            finally
            {
                if (lockTaken)
                {
                    Monitor.Exit(lockObject);
                }
            }
            return false;
        }

        private Kernel.Engine.EngineInfo engineInfo;

        private bool isEngineInfoResolved;
    }
}
