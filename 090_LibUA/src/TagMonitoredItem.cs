/*
 * Pairs a tag with the subscription id and monitored-item id it is registered under, and disposal
 * drops the tag reference.
 */
using System;
namespace LibUA
{
    public class TagMonitoredItem : IDisposable
    {
        private Kernel.Tag.ITag _tag;

        private uint _subscriptionId;

        private uint _monitorIds;

        public Kernel.Tag.ITag Tag
        {
            get
            {
                return _tag;
            }
            set
            {
                _tag = value;
            }
        }

        public uint SubscriptionId
        {
            get
            {
                return _subscriptionId;
            }
            set
            {
                _subscriptionId = value;
            }
        }

        public uint MonitorIds
        {
            get
            {
                return _monitorIds;
            }
            set
            {
                _monitorIds = value;
            }
        }

        /// <summary>
        /// Only the tag is set here; both ids stay zero until they are assigned.
        /// </summary>
        public TagMonitoredItem(Kernel.Tag.ITag tag)
        {
            Tag = tag;
        }

        /// <summary>
        /// Only the tag reference is cleared; SubscriptionId and MonitorIds keep their values, and
        /// nothing is unsubscribed here.
        /// </summary>
        public void Dispose()
        {
            Tag = null;
        }
    }
}
