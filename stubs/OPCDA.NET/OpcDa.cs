// Stand-in for the OPCDA.NET client library (namespaces OPC, OPCDA, OPCDA.NET): only the members that 094 OPCUAGroup and
// OPCUAServer call. There is no COM OPC DA server here: an OpcServer keeps its groups and items in memory, a write stores
// the values, reports them through WriteCompleted and, for an active group, through DataChanged.
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace OPC
{
    /// <summary>HRESULT helpers: negative codes are failures.</summary>
    public static class HRESULTS
    {
        public const int S_OK = 0;
        public const int E_FAIL = unchecked((int)0x80004005);
        public const int OPC_E_INVALIDHANDLE = unchecked((int)0xC0040001);

        public static bool Failed(int hr) => hr < 0;
        public static bool Succeeded(int hr) => hr >= 0;
    }
}

namespace OPCDA
{
    public enum OpcServerState
    {
        Running = 1,
        Failed,
        NoConfig,
        Suspended,
        Test,
        CommFault
    }

    public struct SERVERSTATUS
    {
        public OpcServerState eServerState;
        public DateTime ftCurrentTime;
    }
}

namespace OPCDA.NET
{
    using OPC;
    using OPCDA;

    public class OPCItemDef
    {
        public string ItemID;
        public bool Active;
        public int HandleClient;
        public VarEnum RequestedDataType;

        public OPCItemDef(string itemID, bool active, int handleClient, VarEnum requestedDataType)
        {
            ItemID = itemID;
            Active = active;
            HandleClient = handleClient;
            RequestedDataType = requestedDataType;
        }
    }

    public class OPCItemResult
    {
        public int Error;
        public int HandleServer;
    }

    public class OPCItemState
    {
        public int HandleClient;
        public int Error;
        public object DataValue;
        public short Quality;
        public long TimeStamp;
    }

    public class OPCWriteResult
    {
        public int HandleClient;
        public int Error;
    }

    public class DataChangeEventArgs : EventArgs
    {
        public int transactionID;
        public int groupHandleClient;
        public OPCItemState[] sts;
    }

    public class WriteCompleteEventArgs : EventArgs
    {
        public int transactionID;
        public int groupHandleClient;
        public OPCWriteResult[] res;
    }

    public delegate void DataChangeEventHandler(object sender, DataChangeEventArgs e);
    public delegate void WriteCompleteEventHandler(object sender, WriteCompleteEventArgs e);

    public class OpcServer
    {
        private readonly List<OpcGroup> groups = new List<OpcGroup>();
        private OpcServerState state = OpcServerState.Running;

        public string ServerName { get; set; }
        public bool ErrorsAsExecptions { get; set; }

        public OpcGroup AddGroup(string groupName, bool setActive, int requestedUpdateRate, int groupHandleClient)
        {
            var group = new OpcGroup(groupName, setActive, requestedUpdateRate, groupHandleClient);
            lock (groups) groups.Add(group);
            return group;
        }

        public void RemoveGroup(OpcGroup group, bool force)
        {
            lock (groups) groups.Remove(group);
        }

        public void Disconnect()
        {
            lock (groups) groups.Clear();
            state = OpcServerState.CommFault;
        }

        public int GetStatus(out SERVERSTATUS serverStatus)
        {
            serverStatus = new SERVERSTATUS { eServerState = state, ftCurrentTime = DateTime.Now };
            return HRESULTS.S_OK;
        }

        /// <summary>
        /// Gives only the code in hexadecimal and ignores localeID, whereas an OPC DA server's
        /// GetErrorString returns a text message for the code.
        /// </summary>
        public string GetErrorString(int error, int localeID)
        {
            return "0x" + error.ToString("X8");
        }
    }

    public class OpcGroup
    {
        private sealed class Item
        {
            public int HandleClient;
            public object Value;
        }

        private readonly Dictionary<int, Item> items = new Dictionary<int, Item>();
        private int nextHandle = 1;
        private bool advised;

        public event DataChangeEventHandler DataChanged;
        public event WriteCompleteEventHandler WriteCompleted;

        public string Name { get; set; }
        public bool Active { get; set; }
        public int UpdateRate { get; set; }
        public int HandleClient { get; }

        public OpcGroup(string name, bool active, int updateRate, int handleClient)
        {
            Name = name;
            Active = active;
            UpdateRate = updateRate;
            HandleClient = handleClient;
        }

        public void AdviseIOPCDataCallback()
        {
            advised = true;
        }

        /// <summary>
        /// Every definition is accepted without looking at ItemID or RequestedDataType: each gets
        /// the next server handle and S_OK, whereas an OPC DA server rejects an item ID it does not
        /// know.
        /// </summary>
        public int AddItems(OPCItemDef[] definitions, out OPCItemResult[] results)
        {
            results = new OPCItemResult[definitions.Length];
            lock (items)
            {
                for (int i = 0; i < definitions.Length; i++)
                {
                    int handle = nextHandle++;
                    items[handle] = new Item { HandleClient = definitions[i].HandleClient };
                    results[i] = new OPCItemResult { HandleServer = handle, Error = HRESULTS.S_OK };
                }
            }
            return HRESULTS.S_OK;
        }

        /// <summary>Synchronous write: stores the values; one error code per handle.</summary>
        public int Write(int[] serverHandles, object[] values, out int[] errors)
        {
            errors = Store(serverHandles, values, out _);
            return Array.Exists(errors, e => e != HRESULTS.S_OK) ? 1 : HRESULTS.S_OK;
        }

        /// <summary>Asynchronous write: stores the values, then raises WriteCompleted (and DataChanged for an active,
        /// advised group).</summary>
        public int Write(int[] serverHandles, object[] values, int transactionID, out int cancelID, out int[] errors)
        {
            cancelID = transactionID;
            errors = Store(serverHandles, values, out var written);
            var results = new List<OPCWriteResult>();
            for (int i = 0; i < serverHandles.Length; i++)
                results.Add(new OPCWriteResult { HandleClient = written[i]?.HandleClient ?? -1, Error = errors[i] });
            // WriteCompleted is raised on the caller's thread before Write returns, unlike OPC DA,
            // where the completion comes later through the group's callback; DataChanged here
            // comes only from such writes, never from a device or the update rate.
            WriteCompleted?.Invoke(this, new WriteCompleteEventArgs { transactionID = transactionID, groupHandleClient = HandleClient, res = results.ToArray() });
            if (Active && advised)
            {
                var states = new List<OPCItemState>();
                foreach (var item in written)
                    if (item != null)
                        states.Add(new OPCItemState { HandleClient = item.HandleClient, DataValue = item.Value, Quality = 0xC0, TimeStamp = DateTime.Now.ToFileTime() });
                DataChanged?.Invoke(this, new DataChangeEventArgs { transactionID = transactionID, groupHandleClient = HandleClient, sts = states.ToArray() });
            }
            return Array.Exists(errors, e => e != HRESULTS.S_OK) ? 1 : HRESULTS.S_OK;
        }

        private int[] Store(int[] serverHandles, object[] values, out Item[] written)
        {
            var errors = new int[serverHandles.Length];
            written = new Item[serverHandles.Length];
            lock (items)
            {
                for (int i = 0; i < serverHandles.Length; i++)
                {
                    if (items.TryGetValue(serverHandles[i], out var item) && i < values.Length)
                    {
                        item.Value = values[i];
                        written[i] = item;
                    }
                    else
                        errors[i] = HRESULTS.OPC_E_INVALIDHANDLE;
                }
            }
            return errors;
        }
    }
}
