/*
 * Pairs a tag with a subscription id and a monitored-item id, both unsigned numbers that callers
 * fill in after construction.
 */
using System;
using System.Text.Json.Serialization;


namespace LibUA
{
    public class TagMonitoredItem: IDisposable
    {
        private Kernel.Tag.ITag TagMonitoredItemTag;
        private uint TagMonitoredItemSubscriptionId;
        private uint TagMonitorIds;

        public Kernel.Tag.ITag Tag
        {
            get{return TagMonitoredItemTag;}
            set{TagMonitoredItemTag = value;}
        }
        public uint SubscriptionId
        {
            get{return TagMonitoredItemSubscriptionId;}
            set{TagMonitoredItemSubscriptionId = value;}
        }
        public uint MonitorIds
        {
            get{return TagMonitorIds;}
            set{TagMonitorIds = value;}
        }
        /// <summary>
        /// Only the tag is stored here; SubscriptionId and MonitorIds stay zero until assigned.
        /// </summary>
        public TagMonitoredItem(Kernel.Tag.ITag tag)
        {
            Tag = tag;
            return;
        }
        /// <summary>
        /// Disposing only clears the tag reference; both ids keep their values.
        /// </summary>
        public void Dispose()
        {
            Tag = null;
            return;
        }
    }
}
