/*
 * Holds driver connection settings as plain get/set properties: type, address, port, timeout,
 * structures, local net id, remote address and a local-route value kept as a string. Most setters
 * store what they are given, but the LocalNetId and UseLocalRoute setters drop null assignments,
 * and the constructor starts Type as an empty string.
 */
namespace SvDrivers;

using System;

public class Configuration
{
    private string _type;
    private string _ip;
    private int _port;
    private int _timeOut;
    private string _structures;
    private string _localNetId;
    private string _remoteIp;
    private string _useLocalRoute;

    static Configuration instance = null;

    public string Type
    {
        get { return _type; }       
        set
        {
            _type = value;
        }
    }

    public string Ip
    {
        get { return _ip; }
        set { _ip = value; }
    }

    public int Port
    {
        get { return _port; }
        set { _port = value; }

    }

    public int Timeout
    {
        get { return _timeOut; }
        set { _timeOut = value; }

    }

    public string Structures
    {
        get { return _structures; }        
        set { _structures = value; }
    }

    public string LocalNetId
    {
        get { return _localNetId; }
        // A null assignment is ignored and the previous value stays, so LocalNetId reads null only
        // until a non-null value is first set.
        set {
            if (value != null)
            {
                _localNetId = value;
            }
            else
            {
                return;
            }
            
        }
    }
    public string RemoteIp
    {
        get { return _remoteIp; }
        set { _remoteIp = value; }
        
    }

    public string UseLocalRoute
    {
        get { return _useLocalRoute; }
        // Same null rule as LocalNetId: null is dropped and the last non-null string is kept.
        set
        {
            if (value != null)
            {
                _useLocalRoute = value;
            }
            else
            {
                return;
            }
            
        }
    }
    public Configuration()
    {
        // On a new object Type is always still null here, so each instance starts with Type set to
        // an empty string.
        if (Type == null)
        {
            Type = "";
        }
    }
}
