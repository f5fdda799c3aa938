/*
 * Models one member of a driver data structure: its name, source type, the PLC type derived from
 * it, array size, per-element length and offset. It notifies listeners through PropertyChanged
 * whenever a tracked value changes. The constructor translates the source type to a PLC type, and
 * setting PlcType takes the element length from DriverHelper.PlcTypes, so Length normally follows
 * the PLC type rather than being set by hand. GetItemLength combines array size and length into
 * the member's total size, and Clone copies the values but not the listeners.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace Kernel.Helpers.Drivers;

public class DriverStructureItem : INotifyPropertyChanged
{
    private string _member = null!;
    private string? _type;
    private string? _plcType;
    private int _arraySize;
    private int _length;
    private int _offset;
    private readonly Dictionary<string, string> _typeMap;
    private int _lowerBound1;
    private int _lowerBound2;
    private int _lowerBound3;
    private bool _disposed;

    /// <summary>
    /// Type names not in _typeMap, including the default empty string, are used unchanged as the
    /// PLC type; for example "Float" becomes "REAL" while "WORD" stays "WORD".
    /// </summary>
    public DriverStructureItem(string member = "", string type = "", int arraySize = 1)
    {
        string plcType;

        _arraySize = 1; // default over-written below
        _typeMap = new Dictionary<string, string>
        {
            { "Integer", "DWORD" },
            { "Float", "REAL" },
            { "Boolean", "BOOL" },
            { "String", "STRING" },
            { "DateTime", "DATETIME" },
        };

        Member = member;
        Type = type;
        ArraySize = arraySize;

        if (_typeMap.TryGetValue(type, out plcType))
        {
            PlcType = plcType;
        }
        else
        {
            PlcType = type;
        }
    }

    public string Member
    {
        get => _member;
        set
        {
            if (_member == value)
                return;
            _member = value;
            SetChanged("Member");
        }
    }

    public string? Type
    {
        get => _type;
        set
        {
            if (_type != value)
            {
                _type = value;
                SetChanged("Type");
            }
        }
    }

    public string? PlcType
    {
        get => _plcType;
        set
        {
            if (_plcType == value)
                return;
            _plcType = value;
            // Length is updated only when the PLC type is in the table, so an unknown type leaves
            // the previous Length in place; when it is updated, Length raises its own change event
            // before the PlcType event.
            if (value != null && DriverHelper.PlcTypes.TryGetValue(value, out int length))
            {
                Length = length;
            }

            SetChanged("PlcType");
        }
    }

    public int ArraySize
    {
        get => _arraySize;
        set
        {
            if (_arraySize == value)
                return;
            _arraySize = value;
            SetChanged("ArraySize");
        }
    }

    public int Length
    {
        get => _length;
        set
        {
            if (_length == value)
                return;
            _length = value;
            SetChanged("Length");
        }
    }

    public int Offset
    {
        get => _offset;
        set
        {
            if (_offset != value)
            {
                _offset = value;
                SetChanged("Offset");
            }
        }
    }

    public string? StringEncoding { get; set; }

    /// <summary>
    /// The three lower bounds are stored without raising PropertyChanged.
    /// </summary>
    public int LowerBound1
    {
        get => _lowerBound1;
        set => _lowerBound1 = value;
    }

    public int LowerBound2
    {
        get => _lowerBound2;
        set => _lowerBound2 = value;
    }

    public int LowerBound3
    {
        get => _lowerBound3;
        set => _lowerBound3 = value;
    }

    /// <summary>
    /// A negative array size or length gives 0; otherwise the product is checked, so an overflow
    /// throws OverflowException rather than wrapping. For example, ArraySize 3 and Length 4 give
    /// 12.
    /// </summary>
    public int GetItemLength() => ArraySize < 0 ? 0 : (Length < 0 ? 0 : checked(ArraySize * Length));

    public string GetLabelInfo() => string.Format("{0} - {1} (array size: {2}, length: {3}, offset: {4})", _member, _plcType, _arraySize, _length, _offset);

    public DriverStructureItem Clone()
    {
        // PlcType is assigned before Length, so the length looked up from the PLC type is then
        // overwritten by the copied Length; the clone starts with no PropertyChanged handlers.
        return new DriverStructureItem
        {
            Member = Member,
            Type = Type,
            PlcType = PlcType,
            ArraySize = ArraySize,
            Length = Length,
            StringEncoding = StringEncoding,
            LowerBound1 = LowerBound1,
            LowerBound2 = LowerBound2,
            LowerBound3 = LowerBound3,
            Offset = Offset
        };
    }

    public event PropertyChangedEventHandler? PropertyChanged;

    /// <summary>
    /// The property setters compare first and call this only when the stored value actually
    /// changed, so assigning an equal value raises no event.
    /// </summary>
    protected void SetChanged(string prop)
    {
        if (PropertyChanged != null)
            PropertyChanged(this, new PropertyChangedEventArgs(prop));
    }

    /// <summary>
    /// Any handler with the same method and target is removed first, so each method is registered
    /// at most once per target.
    /// </summary>
    public void RegisterOnPropertyChanged(PropertyChangedEventHandler handler)
    {
        if (PropertyChanged != null)
        {
            UnregisterOnPropertyChanged(handler);
            PropertyChanged += handler;
            return;
        }
        else
        {
            PropertyChanged += handler;
        }
    }

    public void UnregisterOnPropertyChanged(PropertyChangedEventHandler handler)
    {
        if (PropertyChanged == null)
            return;

        // GetInvocationList returns a snapshot array, so removing handlers inside the loop does
        // not disturb the iteration.
        foreach (var registered in PropertyChanged.GetInvocationList())
        {
            // Matching is by method and target, so handlers from other instances that use the
            // same method are kept.
            if (registered.Method == handler.Method && ReferenceEquals(registered.Target, handler.Target))
            {
                PropertyChanged -= (PropertyChangedEventHandler)registered;
            }
        }
    }

    public void Dispose()
    {
        Dispose(true);
        GC.SuppressFinalize(this);
    }

    /// <summary>
    /// The _disposed flag makes repeat calls do nothing, and the string fields are cleared only
    /// when disposing is true.
    /// </summary>
    protected virtual void Dispose(bool disposing)             //true = user or app. false = garbage
    {
        if (_disposed)
            return;

        if (disposing)
        {
            _plcType = null!;
            _member = null!;
            _type = null!;
        }

        _disposed = true;
    }
}
