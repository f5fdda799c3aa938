// Stand-in for SvOpcDA.Runtime, the COM OPC DA bridge that 026 OPCDAServer and 004 OPCDABrowser reach by reflection
// (Connect, IsConnected, Disconnect, AddGroup, RemoveGroup, Subscribe, AddItems, Write, UpdateGroupActive, Browse,
// ClearBrowseV2, DataChangedEvent, FinishWriteEvent). There is no COM OPC DA server here: a server (by ProgID) keeps its
// items in memory in the process; an item exists once a client adds or writes it; a write stores the value, reports
// the write through FinishWriteEvent and the new value through DataChangedEvent to every active, subscribed group
// holding the item. A server on another host ("\\host\ProgID", not a loopback host) is unreachable.
using System;
using System.Collections.Generic;
using System.Linq;

namespace SvOpcDA
{
    public delegate void DataChangedEventHandler(int handleClient, object dataValue, short quality, long timestamp, int error);

    public delegate void FinishWriteEventHandler(int handleClient, int errorCode, string error);

    /// <summary>A node a browse returns: a branch (HasChildren) or an item (IsItem).</summary>
    public class BrowseElement
    {
        public string Name { get; set; }

        public string ItemID { get; set; }

        public bool HasChildren { get; set; }

        public bool IsItem { get; set; }
    }

    public class Runtime
    {
        private const short QualityGood = 192;
        private const short QualityBad = 0;
        private const int E_UNKNOWNITEMID = unchecked((int)0xC0040007);

        private sealed class Item
        {
            public object Value;
            public short Quality = QualityBad;
            public long Timestamp = DateTime.UtcNow.ToFileTimeUtc();
        }

        private sealed class Group
        {
            public bool Active;
            public bool Subscribed;
            // server handle -> (item id, client handle)
            public readonly Dictionary<int, (string Id, int Client)> Items = new Dictionary<int, (string, int)>();
        }

        // ProgID -> items by id (the servers of the process), and the connected bridges.
        private static readonly Dictionary<string, Dictionary<string, Item>> s_servers = new Dictionary<string, Dictionary<string, Item>>(StringComparer.OrdinalIgnoreCase);
        private static readonly List<Runtime> s_connected = new List<Runtime>();

        private readonly Dictionary<string, Group> groups = new Dictionary<string, Group>();
        private Dictionary<string, Item> server;
        private int nextHandle = 1;

        public event DataChangedEventHandler DataChangedEvent;

        public event FinishWriteEventHandler FinishWriteEvent;

        /// <summary>"" when connected, else the error text.</summary>
        public string Connect(string serverName, bool forceV2)
        {
            if (string.IsNullOrEmpty(serverName))
                return "No OPC DA server named";

            string progId = serverName;
            if (serverName.StartsWith(@"\\"))
            {
                int slash = serverName.IndexOf('\\', 2);
                string host = slash < 0 ? serverName.Substring(2) : serverName.Substring(2, slash - 2);
                if (!IsLoopback(host))
                    return string.Format("The OPC DA server {0} on {1} is not reachable", serverName, host);
                progId = slash < 0 ? string.Empty : serverName.Substring(slash + 1);
            }

            lock (s_servers)
            {
                if (!s_servers.TryGetValue(progId, out server))
                {
                    server = new Dictionary<string, Item>(StringComparer.OrdinalIgnoreCase);
                    s_servers.Add(progId, server);
                }
                if (!s_connected.Contains(this))
                    s_connected.Add(this);
            }
            return string.Empty;
        }

        public bool IsConnected()
        {
            return server != null;
        }

        public bool Disconnect()
        {
            lock (s_servers)
            {
                s_connected.Remove(this);
                groups.Clear();
                server = null;
            }
            return true;
        }

        public bool AddGroup(string groupName, bool setActive, int requestedUpdateRate, int clientHandle)
        {
            lock (s_servers)
            {
                if (server == null || groups.ContainsKey(groupName))
                    return false;
                groups.Add(groupName, new Group { Active = setActive });
                return true;
            }
        }

        public bool RemoveGroup(string groupName)
        {
            lock (s_servers)
            {
                return groups.Remove(groupName);
            }
        }

        public bool Subscribe(bool activate, string groupName)
        {
            lock (s_servers)
            {
                Group group;
                if (!groups.TryGetValue(groupName, out group))
                    return false;
                group.Subscribed = activate;
            }
            if (activate)
                SendGroupValues(groupName);
            return true;
        }

        public void UpdateGroupActive(string groupName, bool active)
        {
            lock (s_servers)
            {
                Group group;
                if (groups.TryGetValue(groupName, out group))
                    group.Active = active;
            }
            if (active)
                SendGroupValues(groupName);
        }

        /// <summary>{server handle, client handle, error} of the item added to the group (created on the server when
        /// new); null when not connected or the group is unknown.</summary>
        public int[] AddItems(string groupName, string id, bool activate)
        {
            lock (s_servers)
            {
                Group group;
                if (server == null || string.IsNullOrEmpty(id) || !groups.TryGetValue(groupName, out group))
                    return null;

                if (!server.ContainsKey(id))
                    server.Add(id, new Item());

                int handle = nextHandle++;
                group.Items.Add(handle, (id, handle));
                return new[] { handle, handle, 0 };
            }
        }

        /// <summary>Stores the value on the server; the result comes through FinishWriteEvent, the change through
        /// DataChangedEvent.</summary>
        public void Write(string groupName, int handleServer, object value, int handleClient, bool sync)
        {
            string id = null;
            List<(Runtime Bridge, int Client, bool Send)> targets = new List<(Runtime, int, bool)>();
            Item item = null;
            lock (s_servers)
            {
                Group group;
                (string Id, int Client) entry;
                if (server != null && groups.TryGetValue(groupName, out group) && group.Items.TryGetValue(handleServer, out entry))
                {
                    id = entry.Id;
                    item = server[id];
                    item.Value = value;
                    item.Quality = QualityGood;
                    item.Timestamp = DateTime.UtcNow.ToFileTimeUtc();

                    foreach (Runtime bridge in s_connected.Where(b => b.server == server))
                        foreach (Group other in bridge.groups.Values.Where(g => g.Active && g.Subscribed))
                            foreach ((string Id, int Client) held in other.Items.Values.Where(i => i.Id == id))
                                targets.Add((bridge, held.Client, true));
                }
            }

            if (id == null)
            {
                FinishWriteEvent?.Invoke(handleClient, E_UNKNOWNITEMID, "Unknown item handle");
                return;
            }

            FinishWriteEvent?.Invoke(handleClient, 0, string.Empty);
            foreach (var target in targets)
                target.Bridge.DataChangedEvent?.Invoke(target.Client, item.Value, item.Quality, item.Timestamp, 0);
        }

        /// <summary>The branches and items under itemId (null or "" for the root); item ids are dotted paths.</summary>
        public object[] Browse(string itemId)
        {
            lock (s_servers)
            {
                if (server == null)
                    return null;

                string prefix = string.IsNullOrEmpty(itemId) ? string.Empty : itemId + ".";
                var nodes = new Dictionary<string, BrowseElement>(StringComparer.OrdinalIgnoreCase);
                foreach (string id in server.Keys.Where(k => k.StartsWith(prefix, StringComparison.OrdinalIgnoreCase)))
                {
                    string rest = id.Substring(prefix.Length);
                    int dot = rest.IndexOf('.');
                    string name = dot < 0 ? rest : rest.Substring(0, dot);
                    BrowseElement node;
                    if (!nodes.TryGetValue(name, out node))
                        nodes.Add(name, node = new BrowseElement { Name = name, ItemID = prefix + name });
                    if (dot < 0)
                        node.IsItem = true;
                    else
                        node.HasChildren = true;
                }
                return nodes.Values.OrderBy(n => n.Name).ToArray<object>();
            }
        }

        /// <summary>Browse keeps no cache here: nothing to clear.</summary>
        public void ClearBrowseV2()
        {
        }

        // The current values of a group's items, as a server sends them when the group is activated or subscribed.
        private void SendGroupValues(string groupName)
        {
            List<(int Client, Item Item)> values = new List<(int, Item)>();
            lock (s_servers)
            {
                Group group;
                if (server == null || !groups.TryGetValue(groupName, out group) || !group.Active || !group.Subscribed)
                    return;
                foreach ((string Id, int Client) held in group.Items.Values)
                    if (server[held.Id].Value != null)
                        values.Add((held.Client, server[held.Id]));
            }
            foreach (var value in values)
                DataChangedEvent?.Invoke(value.Client, value.Item.Value, value.Item.Quality, value.Item.Timestamp, 0);
        }

        private static bool IsLoopback(string host)
        {
            if (string.Equals(host, "localhost", StringComparison.OrdinalIgnoreCase) || string.Equals(host, Environment.MachineName, StringComparison.OrdinalIgnoreCase))
                return true;
            System.Net.IPAddress address;
            return System.Net.IPAddress.TryParse(host, out address) && System.Net.IPAddress.IsLoopback(address);
        }
    }
}
