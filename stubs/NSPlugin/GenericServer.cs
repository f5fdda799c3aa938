// Stand-in for the OPC server toolkit's plug-in base NSPlugin.GenericServer (the OPC server host, SVOPCServer.exe, is
// not rebuilt): the host's item cache, kept in memory in the process. A plug-in adds its items, hands value changes
// on with SetItemValue, and the host (or its client) reads them back with GetItemInfo.
using System;
using System.Collections.Generic;

namespace NSPlugin
{
    public class GenericServer
    {
        private static readonly object s_lock = new object();
        private static readonly Dictionary<int, CacheItemInfo> s_items = new Dictionary<int, CacheItemInfo>();
        private static readonly Dictionary<string, int> s_handles = new Dictionary<string, int>(StringComparer.OrdinalIgnoreCase);

        public GenericServer()
        {
        }

        /// <summary>Adds an item to the host's cache under the plug-in's handle; a name already there fails.</summary>
        public static int AddItem(int handle, string name, short accessRights, object value, short quality, DateTime timestamp, int updateRate)
        {
            lock (s_lock)
            {
                if (s_handles.ContainsKey(name))
                    return HRESULTS.E_FAIL;

                s_handles[name] = handle;
                s_items[handle] = new CacheItemInfo(handle, name, (OPCAccess)accessRights, value, quality, timestamp, updateRate);
                return HRESULTS.S_OK;
            }
        }

        /// <summary>A value change the plug-in hands on: the cached value, quality and time of the item.</summary>
        public static int SetItemValue(int handle, object value, short quality, DateTime timestamp)
        {
            lock (s_lock)
            {
                CacheItemInfo item;
                if (!s_items.TryGetValue(handle, out item))
                    return HRESULTS.OPC_E_INVALIDHANDLE;

                item.Value = value;
                item.Quality = quality;
                item.Timestamp = timestamp;
                return HRESULTS.S_OK;
            }
        }

        /// <summary>The cached item of that name (a copy), or OPC_E_UNKNOWNITEMID.</summary>
        public static int GetItemInfo(string name, out CacheItemInfo info)
        {
            lock (s_lock)
            {
                int handle;
                if (name == null || !s_handles.TryGetValue(name, out handle))
                {
                    info = null;
                    return HRESULTS.OPC_E_UNKNOWNITEMID;
                }

                info = s_items[handle].Copy();
                return HRESULTS.S_OK;
            }
        }

        /// <summary>The plug-in asks the host to end (the runtime is gone): the host drops its items.</summary>
        public static void ShutDownRequest(string reason)
        {
            lock (s_lock)
            {
                s_items.Clear();
                s_handles.Clear();
            }
        }
    }

    /// <summary>An item as the host's cache holds it.</summary>
    public class CacheItemInfo
    {
        public CacheItemInfo()
        {
        }

        internal CacheItemInfo(int handle, string name, OPCAccess accessRights, object value, short quality, DateTime timestamp, int updateRate)
        {
            Handle = handle;
            Name = name;
            AccessRights = accessRights;
            Value = value;
            Quality = quality;
            Timestamp = timestamp;
            UpdateRate = updateRate;
        }

        public int Handle { get; set; }

        public string Name { get; set; }

        public OPCAccess AccessRights { get; set; }

        public object Value { get; set; }

        public short Quality { get; set; }

        public DateTime Timestamp { get; set; }

        public int UpdateRate { get; set; }

        internal CacheItemInfo Copy()
        {
            return (CacheItemInfo)MemberwiseClone();
        }
    }
}
