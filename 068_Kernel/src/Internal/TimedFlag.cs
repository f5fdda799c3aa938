/*
 * Pairs a boolean with a timestamp, both fixed at construction and only readable afterward.
 */
using System;
namespace Kernel.Internal;

internal class TimedFlag
{
    private readonly bool _value;
    private readonly DateTime _timestamp;

    public TimedFlag(bool value, DateTime timestamp)
    {
        this._value = value;
        this._timestamp = timestamp;
    }

    public bool Value => _value;

    public DateTime Timestamp => _timestamp;
}
