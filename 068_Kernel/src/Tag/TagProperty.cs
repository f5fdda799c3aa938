/*
 * Holds one tag's current value together with the list of events subscribed to it. Writes arrive
 * through Value, ValueComm, SetValueFromClient, SetValueFromRedundantServer and the serialized
 * members, and all of them pass through SetValue with different flag pairs. For DataContract
 * serialization the value is spread over five nullable members, and only the one matching the
 * stored value's runtime type carries it. Subscribe keeps the subscriber list and registers the
 * property with TagManager on the first subscription while NeedsSync is set. In remote mode it
 * drops the manager-side subscription once only tag-only subscribers remain.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Threading;
using Kernel.Engine;
using ServiceCommonTypes.Tags;

namespace Kernel.Tag
{
    [DataContract(Name = "TagProperty", Namespace = "Kernel.Tag")]
    public partial class TagProperty : ITagProperty, IComparable, IDisposable, ICloneable
    {
        /// <summary>
        /// Owner passed in by the constructor; when it is a TagKey, unsubscribing under
        /// ViewerTagManager removes the subscription by this key.
        /// </summary>
        private object tag;
        [DataMember(Name = "Type", Order = 1)] private EnumTagType type;
        private string fromViewerId;
        private List<IEvent> subscribers;
        private byte propIndex;
        /// <summary>
        /// Starts true, so the first subscribing call registers the property with TagManager and
        /// clears it; later subscriptions skip registration until NeedsSync is set again.
        /// </summary>
        private bool needsSync = true;
        /// <summary>
        /// The constructors reset this to false; ValueComm raises it only around its own SetValue
        /// call.
        /// </summary>
        private bool updateQuality = true;
        /// <summary>
        /// While true, ValueComm does not call _updateQuality after writing.
        /// </summary>
        private bool skipQualityUpdate = true;
        private object valueObject;
        private PropertyChangingHandler PropertyChanging;
        private CanChangingHandler canChanging;
        private UpdateQualityInCommHandler updateQualityInComm;
        private static GetEngineName engineNameGetter;
        private readonly object _lock = new object();
        private EngineInfo engineInfo;
        private bool _disposed;
        private bool isTagHasEvent;
        private static TagProperty Empty = new TagProperty();

        // Values SetValue stores when a write cannot be converted to the property's type.
        private static readonly int _fallbackInt = 0;
        private static readonly string _fallbackString = "";
        private static readonly double _fallbackFloat = 0.0;
        private static readonly bool _fallbackBool = false;
        private static readonly DateTime _fallbackDateTime = DateTime.MinValue;

        /// <summary>
        /// Returns the value only when its boxed runtime type is exactly T, e.g. a stored int 5
        /// yields 5 for valInt but null for valReal, since a boxed int is not a double.
        /// </summary>
        private T? GetNullableValue<T>() where T : struct
        {
            if (valueObject == null || !(valueObject is T))
                return null;
            return (T?)valueObject;
        }

        private string GetStringValue()
        {
            if (valueObject == null || !(valueObject is string))
                return null;
            return (string)valueObject;
        }

        /// <summary>
        /// Null is ignored, and a value is written only when nothing is stored yet or the stored
        /// type matches; boxing a filled T? gives T, so a valInt of 3 is dropped if a double is
        /// held.
        /// </summary>
        private void SetNullableValue<T>(T? value) where T : struct
        {
            if (!value.HasValue)
                return;
            if (valueObject == null || valueObject.GetType() == ((object)value).GetType())
                SetValue((object)value, true, true);
        }

        /// <summary>
        /// Same rule as SetNullableValue for strings: null is ignored and a string is written only
        /// over null or an existing string.
        /// </summary>
        private void SetStringValue(string value)
        {
            if (value == null)
                return;
            if (valueObject == null || valueObject.GetType() == value.GetType())
                SetValue(value, true, true);
        }

        //协议需要这些属性
        [DataMember(Name = "valInt", Order = 2)]
        private int? valInt
        {
            // When serializing, at most one of the five members is non-null, chosen by the stored
            // value's runtime type, so the stream carries the value under one typed name.
            get => GetNullableValue<int>();
            set => SetNullableValue(value);
        }

        [DataMember(Name = "valReal", Order = 3)]
        private double? valReal
        {
            get => GetNullableValue<double>();
            set => SetNullableValue(value);
        }

        [DataMember(Name = "valBool", Order = 4)]
        private bool? valBool
        {
            get => GetNullableValue<bool>();
            set => SetNullableValue(value);
        }

        [DataMember(Name = "valString", Order = 5)]
        private string valString
        {
            get => GetStringValue();
            set
            {
                if (value == null) return;
                SetStringValue(value);
            }
        }

        [DataMember(Name = "valDatetime", Order = 6)]
        private DateTime? valDatetime
        {
            get => GetNullableValue<DateTime>();
            set => SetNullableValue(value);
        }

        public TagProperty()
        {
            updateQuality = false;
        }

        public TagProperty(object tag):this()
        {
            this.tag = tag;
        }

        /// <summary>
        /// Stores the initial value directly instead of going through SetValue.
        /// </summary>
        public TagProperty(object tag, EnumTagType type, byte propIndex, object value):this(tag)
        {
            this.type = type;
            valueObject = value;
            this.propIndex = propIndex;
        }

        public EnumTagType Type => type;

        /// <summary>
        /// Copies the list reference and locks that list while scanning; any exception is swallowed
        /// and the result is false.
        /// </summary>
        public bool HasEventsSubscribedByClients()
        {
            try
            {
                var sub = subscribers;
                if (sub != null)
                {
                    lock (sub)
                    foreach (var s in sub)
                    {
                        if (s.To?.EngineName == "TagsEngine" || s.To?.EngineName == "WebTagsService")
                            return true;
                    } 
                }
            }
            catch
            {
                // ignored
            }

            return false;
        }

        /// <summary>
        /// Removes the viewer from every subscriber's ViewerIds; events left with no viewers are
        /// gathered first, because Subscribe removes them from subscribers, which cannot change
        /// while being enumerated.
        /// </summary>
        public void RemoveEvents(string viewerId)
        {
            if (subscribers == null)
                return;
            List<IEvent> tmpEvents = new List<IEvent>();
            foreach (var e in subscribers)
            {
                if (e.ViewerIds != null)
                {
                    if (e.ViewerIds.Contains(viewerId))
                    {
                        e.ViewerIds.Remove(viewerId);
                        if (e.ViewerIds.Count == 0)
                            tmpEvents.Add(e);
                    }
                }
            }

            foreach (var e in tmpEvents)
            {
                Subscribe(e, false);
                TagManager.RemoveEventSubscribeEvent.Invoke(e);
            }
        }

        public void Subscribe(IEvent ev, bool subscribe, bool forceforceSendProperties = false)
        {
            // _lock guards only the lazy creation of the list; the add, remove and sync steps
            // below lock on the list itself.
            lock (_lock)
            if (subscribers == null)
                subscribers = new List<IEvent>();
            lock (subscribers)
            {
                // 更新订阅
                if (subscribe)
                {
                    // IsSubscribed locks the same list again, which Monitor allows on this thread,
                    // and keeps duplicates out by reference.
                    if (!IsSubscribed(ev))
                        subscribers.Add(ev);
                }
                else
                {
                    subscribers.Remove(ev);
                    // In remote mode, once the remaining subscribers are all tag-only or none are
                    // left, the upstream subscription is dropped through ViewerTagManager if it is
                    // running, else through TagManager.
                    if (ConfigSuite.RuntimeConfiguration.Program.IsRemote && OnlyTagSubscribers())
                    {
                        if (ViewerTagManager.IsRunning)
                        {
                            if (tag is TagKey)
                                ViewerTagManager.RemoveSubscription(tag as TagKey);
                        }
                        else
                        {
                            TagManager.RemoveSubscription(this);
                        }
                    }
                }

                if (subscribe && needsSync)
                {
                    needsSync = false;
                    TagManager.AddSubscription(this, forceforceSendProperties);
                }
            }
        }

        public bool IsSubscribed(IEvent ev)
        {
            if (subscribers == null) return false;
            var sub = subscribers;

            bool taken = false;
            try
            {
                Monitor.Enter(sub, ref taken);

                for (var i = 0; i < subscribers.Count; i++)
                {
                    // Matches by reference, not Equals.
                    if (subscribers[i] == ev) 
                        return true;
                }

                return false;
            }
            finally
            {
                if (taken) Monitor.Exit(sub);
            }
        }

        /// <summary>
        /// True for a null or empty list; otherwise true only when every subscriber passes _isTag.
        /// </summary>
        internal bool OnlyTagSubscribers()
        {
            if (this.subscribers == null)
                return true;

            if (subscribers.Count == 0)
                return true;

            for (int i = 0; i < subscribers.Count; i++)
                if (!_isTag(subscribers[i])) return false;

            return true;
        }

        static private bool _isTag(IEvent c)
        {
            // Tag-only means Info is a TagKey and no Handler is attached.
            return c != null && c.Info is TagKey && c.Handler == null;
        }

        public string FromViewerId
        {
            get => fromViewerId;
            set => fromViewerId = value;
        }

        public bool NeedsSync
        {
            get => needsSync;
            set
            {
                // Locks on this instance, a different object from _lock and from the subscriber
                // list.
                lock (this)
                {
                    needsSync = value;
                }
            }
        }

        public bool UpdateQuality => updateQuality;

        #region kernel方法
        /// <summary>
        /// Comm通讯更新的值
        /// </summary>
        public object ValueComm
        {
            set
            {
                // The order matters: updateQuality is true during the write, the optional quality
                // update follows, then the flag is cleared.
                updateQuality = true;
                SetValue(value, true, true);
                if (!skipQualityUpdate)
                    _updateQuality();
                updateQuality = false;
            }
        }
        #endregion

        /// <summary>
        /// Client方法，接收客户端传入值
        /// </summary>
        /// <param name="value"></param>
        /// <param name="clientId"></param>
        public void SetValueFromClient(object value, string clientId)
        {
            // Stores the client id before the write, so it is readable through FromViewerId; the
            // call differs from the Value setter only in the first SetValue flag.
            fromViewerId = clientId;
            SetValue(value, false, true);
        }

        /// <summary>
        /// Redundant服务器标签值同步
        /// </summary>
        /// <param name="value"></param>
        public void SetValueFromRedundantServer(object value)
        {
            // Differs from the Value setter only in the second SetValue flag.
            SetValue(value, true, false);
        }

        /// <summary>
        /// 对外接口
        /// </summary>
        public object Value
        {
            get
            {
                // Float tags are read through ValueReal rather than the raw stored object.
                if (type == EnumTagType.Float)
                    return ValueReal;
                return valueObject;
            }
            set => SetValue(value, true, true);
        }
    }
}
