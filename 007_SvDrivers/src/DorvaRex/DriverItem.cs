/*
 * Holds one data point, named by object, instance and property, together with its list of values
 * and a status code.
 */
using System.Collections.Generic;

namespace DorvaRex;

public class DriverItem
{
    string _object;
    uint _instance;
    string _property;
    List<object> _values;
    /// <summary>
    /// Status starts at 1 until a caller assigns another value.
    /// </summary>
    int _status = 1;

    public string? Object
    {
        get { return _object; }
        set { _object = value; }
    }


    public uint Instance
    {
        get { return _instance; }
        set
        {
            _instance = value;
        }
    }
    public string? Property
    {
        get { return _property; }
        set
        {
            _property = value;
        }
    }

    public List<object>? Values
    {
        get { return _values; }
        set
        {
            _values = value;
        }
    }

    public int Status
    {
        get { return _status; }
        set { _status = value; }
    }

    /// <summary>
    /// Only the exact, case-sensitive text System_Parameters gives true, and a null Object gives
    /// false.
    /// </summary>
    public bool IsSystemParameters
    {
        get { return Object == "System_Parameters"; }
    }
    
}
