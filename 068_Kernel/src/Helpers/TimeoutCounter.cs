/*
 * Measures milliseconds since the last reset using Environment.TickCount. IsTimedOut reports
 * expiry and restarts the window itself whenever it returns true.
 */
using System;

namespace Kernel.Helpers;

public class TimeoutCounter(int timeOut, bool ignoreFirst)
{
    private int _timeoutDuration = timeOut;
    private int _timeoutTime;
    /// <summary>
    /// When ignoreFirst is false, the first read of IsTimedOut returns true at once.
    /// </summary>
    private bool _first = !ignoreFirst;

    public bool IsTimedOut
    {
        get
        {
            int elapsed;
            if (Environment.TickCount >= _timeoutTime)
            {
                elapsed = Environment.TickCount - _timeoutTime;
            }
            else
            {
                // if TickCount have been reset between the last time timeoutTime is assigned and now
                elapsed = int.MaxValue - _timeoutTime - (_timeoutTime - Environment.TickCount) + 1;
            }
            elapsed = Math.Abs(elapsed);

            // The test is strictly greater-than: with a duration of 500, a reset at 1000 and a
            // read at 1600, elapsed is 600, so it returns true and restarts from 1600.
            var returnValue = elapsed > _timeoutDuration || _first;
            if (returnValue)
            {
                Reset();
                _first = false;
            }
            return returnValue;
        }
    }

    public void Reset() => _timeoutTime = Environment.TickCount;
}
