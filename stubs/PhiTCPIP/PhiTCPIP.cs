// Stand-in for the VXL TCP/IP client library as the VXL engine (073) calls it: the client handler, the item header
// (CBodyTCPIP), the value record (CValorDado) and the callbacks a group registers. The VXL server is a device that is
// not rebuilt: a server (IP and port) keeps in memory, per item, the last value written to it and gives it back on a
// read. A write asks each group's items to write (IncluiNaLista) for their value (GetData); a read hands each item to
// read its stored value (SetData). A server that is not a loopback host (or port 0) is unreachable: Connect returns the
// error code the callers check (non-zero).
using System;
using System.Collections.Generic;
using System.Net;

/// <summary>Receives the library's log lines.</summary>
public delegate void PhiTCPIPLogCallback(string sLog);

/// <summary>Hands the value to write for an item to the library.</summary>
public delegate void PhiTCPIPSetValorDado(ref CBodyTCPIP pDado, ref CValorDado pValor);

/// <summary>Reads the value at an index of the item's value vector from the library.</summary>
public delegate void PhiTCPIPGetValorDado(ref CBodyTCPIP pDado, uint nIndex, ref CValorDado pValor);

/// <summary>The library asks a group for the value to write of an item; 0 is success.</summary>
public delegate int PhiTCPIPGetData(ref CBodyTCPIP pDado, PhiTCPIPSetValorDado pCallback);

/// <summary>The library gives a group the values read for an item; 0 is success.</summary>
public delegate int PhiTCPIPSetData(ref CBodyTCPIP pDado, PhiTCPIPGetValorDado pCallback);

/// <summary>The library gives a group the status of an item; 0 is success.</summary>
public delegate int PhiTCPIPSetStatus(ref CBodyTCPIP pDado, PhiTCPIPGetValorDado pCallback);

/// <summary>The library asks a group whether an item is in its read or write list.</summary>
public delegate bool PhiTCPIPIncluiNaLista(ref CBodyTCPIP pDado, bool bRead);

/// <summary>Header of an item of a group.</summary>
public struct CBodyTCPIP
{
    public int m_nIndexBody;
    public bool m_bHistorico;
    public int m_nTamVetorValorDado;
    public IntPtr m_pValorDado;
    public string m_pszItem;
    public bool m_bValidItem;
}

/// <summary>A value with its type code, timestamp, quality and error.</summary>
public struct CValorDado
{
    public int m_nTipoValor;
    public short m_snValor;
    public int m_nValor;
    public long m_llValor;
    public ushort m_usnValor;
    public uint m_unValor;
    public ulong m_ullValor;
    public float m_fValor;
    public double m_dValor;
    public bool m_bValor;
    public string m_szValor;
    public int m_nTipoTimestamp;
    public int m_nTimestamp;
    public long m_llTimestamp;
    public byte m_nQualidade;
    public bool m_bDadoComErro;
    public int m_nCodigoErro;
}

public static class PhiTCPIPClientHandler
{
    /// <summary>Error code of a call that cannot be served: the server cannot be reached or the connection or group is unknown.</summary>
    private const int ServerUnreachable = 1;

    private sealed class Group
    {
        public PhiTCPIPGetData GetData;
        public PhiTCPIPSetData SetData;
        public PhiTCPIPIncluiNaLista IncluiNaLista;
        public readonly List<CBodyTCPIP> Items = new List<CBodyTCPIP>();
    }

    private sealed class Connection
    {
        public Dictionary<string, CValorDado> Server;
        public readonly Dictionary<int, Group> Groups = new Dictionary<int, Group>();
    }

    // "ip:port" -> the server's values by item; the open connections by index.
    private static readonly Dictionary<string, Dictionary<string, CValorDado>> s_servers = new Dictionary<string, Dictionary<string, CValorDado>>();
    private static readonly Dictionary<int, Connection> s_connections = new Dictionary<int, Connection>();
    private static int s_nextIndex = 1;
    private static int s_nextGroup = 1;

    public static int InitializeSuite(PhiTCPIPLogCallback logCallback)
    {
        return 0;
    }

    public static void Uninitialize()
    {
        lock (s_connections)
            s_connections.Clear();
    }

    public static int Connect(string serverIP, int serverPort, int timeout, ref int index)
    {
        IPAddress address;
        bool loopback = serverIP == "localhost" || (IPAddress.TryParse(serverIP, out address) && IPAddress.IsLoopback(address));
        if (!loopback || serverPort == 0)
            return ServerUnreachable;

        lock (s_connections)
        {
            string key = serverIP + ":" + serverPort;
            Dictionary<string, CValorDado> server;
            if (!s_servers.TryGetValue(key, out server))
                s_servers.Add(key, server = new Dictionary<string, CValorDado>());
            index = s_nextIndex++;
            s_connections.Add(index, new Connection { Server = server });
        }
        return 0;
    }

    public static int Disconnect(int index)
    {
        lock (s_connections)
            return s_connections.Remove(index) ? 0 : ServerUnreachable;
    }

    /// <summary>0 when the connection is alive.</summary>
    public static int isServerOnline(int index)
    {
        lock (s_connections)
            return s_connections.ContainsKey(index) ? 0 : ServerUnreachable;
    }

    public static int AddGroupSuite(int index, ref int groupId, PhiTCPIPGetData getData, PhiTCPIPSetData setData,
        PhiTCPIPSetStatus setStatus, PhiTCPIPIncluiNaLista incluiNaLista)
    {
        lock (s_connections)
        {
            Connection connection;
            if (!s_connections.TryGetValue(index, out connection))
                return ServerUnreachable;
            groupId = s_nextGroup++;
            connection.Groups.Add(groupId, new Group { GetData = getData, SetData = setData, IncluiNaLista = incluiNaLista });
        }
        return 0;
    }

    public static int AddItemGroupSuite(int index, int groupId, ref CBodyTCPIP item)
    {
        Group group = Find(index, groupId);
        if (group == null || string.IsNullOrEmpty(item.m_pszItem))
            return ServerUnreachable;
        item.m_bValidItem = true;
        lock (group)
            group.Items.Add(item);
        return 0;
    }

    public static int RemoveItemGroupSuite(int index, int groupId, ref CBodyTCPIP item)
    {
        Group group = Find(index, groupId);
        if (group == null)
            return ServerUnreachable;
        int body = item.m_nIndexBody;
        lock (group)
            group.Items.RemoveAll(i => i.m_nIndexBody == body);
        return 0;
    }

    /// <summary>Hands each item of the group to read (that the server holds a value for) its value.</summary>
    public static int ReadGroupValue(int index, int groupId)
    {
        Connection connection;
        Group group = Find(index, groupId, out connection);
        if (group == null)
            return ServerUnreachable;
        CBodyTCPIP[] items;
        lock (group)
            items = group.Items.ToArray();
        foreach (CBodyTCPIP listed in items)
        {
            CBodyTCPIP item = listed;
            CValorDado stored;
            lock (s_connections)
                if (!connection.Server.TryGetValue(item.m_pszItem, out stored))
                    continue;
            if (!group.IncluiNaLista(ref item, true))
                continue;
            item.m_nTamVetorValorDado = 1;
            group.SetData(ref item, (ref CBodyTCPIP dado, uint i, ref CValorDado valor) => valor = stored);
        }
        return 0;
    }

    /// <summary>Asks each item of the group to write for its value and keeps it on the server.</summary>
    public static int WriteGroupValue(int index, int groupId)
    {
        Connection connection;
        Group group = Find(index, groupId, out connection);
        if (group == null)
            return ServerUnreachable;
        CBodyTCPIP[] items;
        lock (group)
            items = group.Items.ToArray();
        foreach (CBodyTCPIP listed in items)
        {
            CBodyTCPIP item = listed;
            if (!group.IncluiNaLista(ref item, false))
                continue;
            item.m_nTamVetorValorDado = 0;
            group.GetData(ref item, (ref CBodyTCPIP dado, ref CValorDado valor) =>
            {
                lock (s_connections)
                    connection.Server[dado.m_pszItem] = valor;
            });
        }
        return 0;
    }

    private static Group Find(int index, int groupId)
    {
        Connection connection;
        return Find(index, groupId, out connection);
    }

    private static Group Find(int index, int groupId, out Connection connection)
    {
        Group group = null;
        lock (s_connections)
            if (s_connections.TryGetValue(index, out connection))
                connection.Groups.TryGetValue(groupId, out group);
        return group;
    }
}
