// Stand-in for the VXL TCP/IP client library as the VXL engine (073) calls it: the client handler, the item header
// (CBodyTCPIP), the value record (CValorDado) and the callbacks a group registers. The VXL server is a host that is
// not rebuilt: the library starts, but no server is reachable, so Connect and every call on a connection return the
// error code the callers check (non-zero) and no callback is ever made.
using System;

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
    /// <summary>Error code of every call on a connection: the server cannot be reached.</summary>
    private const int ServerUnreachable = 1;

    public static int InitializeSuite(PhiTCPIPLogCallback logCallback)
    {
        return 0;
    }

    public static void Uninitialize()
    {
    }

    public static int Connect(string serverIP, int serverPort, int timeout, ref int index)
    {
        return ServerUnreachable;
    }

    public static int Disconnect(int index)
    {
        return ServerUnreachable;
    }

    /// <summary>0 when the connection is alive.</summary>
    public static int isServerOnline(int index)
    {
        return ServerUnreachable;
    }

    public static int AddGroupSuite(int index, ref int groupId, PhiTCPIPGetData getData, PhiTCPIPSetData setData,
        PhiTCPIPSetStatus setStatus, PhiTCPIPIncluiNaLista incluiNaLista)
    {
        return ServerUnreachable;
    }

    public static int AddItemGroupSuite(int index, int groupId, ref CBodyTCPIP item)
    {
        return ServerUnreachable;
    }

    public static int RemoveItemGroupSuite(int index, int groupId, ref CBodyTCPIP item)
    {
        return ServerUnreachable;
    }

    public static int ReadGroupValue(int index, int groupId)
    {
        return ServerUnreachable;
    }

    public static int WriteGroupValue(int index, int groupId)
    {
        return ServerUnreachable;
    }
}
