/*
 * Sets up the shared collections of the partial Runtime class and keeps its auto-read list in step
 * with libplctag tags. Adding an item puts it on the list under AutoReadLock, initializes it and
 * restarts the auto-read loop. Removing an item takes it off the list and untracks it. Then, under
 * the readTags lock, removal unhooks the item's tag handlers, disposes the tag and removes its map
 * entries. NodeInfo is the record type stored in TagStates.
 */
using libplctag;
using libplctag.DataTypes;
using libplctag.DataTypes.Simple;
using System;
using System.Buffers.Binary;
using System.Collections.Generic;
using System.Linq;

namespace DorvaRex
{
    public partial class Runtime
    {
        public Runtime()
        {
            AddressTimestamps = new Dictionary<string, DateTime>();
            LastReadTimes = new Dictionary<DriverItem, DateTime>();
            LastWriteTimes = new Dictionary<DriverItem, DateTime>();
            ByoigN9vHsT = new HashSet<DriverItem>();
            Pm7ighl5FsP = new object();
            // Keys are compared ordinally, so names that differ only in case are kept apart.
            TagStates = new Dictionary<string, NodeInfo>(StringComparer.Ordinal);
            kyfigKBJunt = new Dictionary<int, UdtInfo>();
            // The auto-read period starts at 1000 ms.
            AutoReadIntervalMs = 1000;
            AutoReadLock = new object();
            AutoReadItems = new List<DriverItem>();
        }

        public int UpdateAutoRead(DriverItem item, bool add)
        {
            Tag tag;

            // Every path returns 0, including these early exits that change nothing.
            if(item == null)
                return(0);

            if(string.IsNullOrEmpty(item.Address))
                return(0);

            object timerLock = AutoReadLock;

            if(add)
            {
                lock(timerLock)
                {
                    // The Contains check keeps an item from being listed twice.
                    if(AutoReadItems != null && !AutoReadItems.Contains(item))
                        AutoReadItems.Add(item);
                }

                // Initialization and the loop restart run outside the lock.
                InitializeItem(item, true);
                RestartAutoReadLoop();
                return(0);
            }

            lock(timerLock)
            {
                if(AutoReadItems != null && AutoReadItems.Contains(item))
                    AutoReadItems.Remove(item);
            }

            item.triedAddRead = false;

            UntrackItem(item);

            lock(readTags)
            {
            // With no tag for the item, removal ends here, after the list and tracking updates are
            // already done.
            if(!readTags.TryGetValue(item, out tag))
                return(0);

            tag.ReadCompleted -= new EventHandler<TagEventArgs>(OnTagEvent);
            tag.WriteCompleted -= new EventHandler<TagEventArgs>(HandleTagEvent);

            if(tag.IsInitialized)
            {
                // Dispose errors are swallowed, so the map removals below still run.
                try
                {
                    tag.Dispose();
                }
                catch { }
            }

            if(itemsByTagName != null && itemsByTagName.ContainsKey(item.Address))
                itemsByTagName.Remove(item.Address);

            readTags.Remove(item);
            }
            return(0);
        }
        
        class NodeInfo
        {
            public object StateSlot1;
            public object StateSlot2;
            public object StateSlot3;
            public object StateSlot4;
            public object StateSlot5;
            public object StateSlot6;
            public object StateSlot7;
            public object StateSlot8;
            public object StateSlot9;
            public object StateSlot10;
            public int Counter1;
            public int Counter2;
            public int Counter3;
            public int Counter4;
            public int Counter5;
            public bool IsEnabled;
            public bool Flag2;
        }
    }
}
