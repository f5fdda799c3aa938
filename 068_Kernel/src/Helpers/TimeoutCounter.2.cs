/*
 * Reports whether a number of milliseconds, measured with Environment.TickCount, has passed since
 * the last reset, and restarts the window on each true answer.
 */
using System;

namespace Kernel.Helpers
{
    public class TimeoutCounter
    {
        #region Private Fields

        private int _timeOut;
        /// <summary>
        /// Starts at 0, so a read before any Reset measures from tick 0.
        /// </summary>
        private int _tickCount;

        private bool _isFirst = true;

        #endregion Private Fields

        #region Public Constructors

        public TimeoutCounter(int timeOut, bool ignoreFirst)
        {

            _timeOut = timeOut;
            // With ignoreFirst false, the first read returns true even inside the window.
            _isFirst = !ignoreFirst;
        }

        #endregion Public Constructors

        #region Public Properties

        public bool IsTimedOut
        {
            get
            {
                int distance;
                if (Environment.TickCount < _tickCount)
                {
                    distance = int.MaxValue - _tickCount - (_tickCount - Environment.TickCount) + 1;
                }
                else
                {
                    distance = Environment.TickCount - _tickCount;
                }
                distance = Math.Abs(distance);

                // Timeout 1000, reset at 5000: a read at 5400 returns the first-read flag, and a
                // read at 6200 returns true and moves the start to 6200.
                bool result = distance <= _timeOut ? _isFirst : true;

                if (result)
                {
                    Reset();
                    _isFirst = false;
                }
                return result;
            }
        }
        #endregion Public Properties

        #region Public Methods

        public void Reset() => _tickCount = Environment.TickCount;

        #endregion Public Methods
    }
}
