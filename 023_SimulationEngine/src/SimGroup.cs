/*
 * Drives a set of SimItem blocks from a background thread that wakes every _sampleTime
 * milliseconds and asks each unpaused item for its next value. StartGroupSimulation creates the
 * thread and gives it its own cancellation token. StopGroupSimulation cancels that token and drops
 * the thread, so a later start builds a fresh one. In random-number mode each tick only refreshes
 * the random items. Otherwise each tick turns the time since the period start into a sample index,
 * which drives the linear and sine items.
 */
#region

using System.Collections.Generic;
using System.Threading;
using Kernel.Helpers;

#endregion

namespace SimulationEngine
{
    /// <summary>
    /// contains a group of simulation group items (simulation blocks)
    /// </summary>
    public class SimGroup
    {
        private IList<SimItem> _items;

        private ISimURI _simUri;

        /// <summary>
        /// Stays true until the first periodic step records _startTick, then is set to false.
        /// </summary>
        private bool _useFirstModel;

        private double _sampleTime;

        /// <summary>
        /// Starts at -1 so that index 0 on the first step does not count as a repeat.
        /// </summary>
        private int _sampleCounter;

        private int _startTick;

        private int _samplesPerPeriod;

        private bool _isTimerRunning;

        private Thread _workerThread;

        private CancellationToken _cancellationToken;

        private CancellationTokenSource _cancellationTokenSource;

        /// <summary>
        /// Each worker thread stores the token it was started with, so a thread from an earlier
        /// start still sees its own cancelled token after a restart replaces the instance fields.
        /// </summary>
        [System.ThreadStatic]
        private static CancellationToken _workerCancellationToken;

        public SimGroup(ISimURI uri)
        {
            _items = new List<SimItem>();
            _useFirstModel = true;
            _sampleCounter = -1;

            _simUri = uri;
            if (uri.SimType == SimulationType.RandomNumbers)
            {
                // Random mode ticks once per Frequency milliseconds, but never faster than every
                // 500 ms.
                _sampleTime = System.Math.Max(500, _simUri.Frequency);
                return;
            }

            // Integer division gives the time per sample: Frequency 10000 and Samples 10 give 1000
            // ms, while Frequency 2000 and Samples 10 give 200, which is raised to 500.
            _sampleTime = System.Math.Max(500, _simUri.Frequency/_simUri.Samples);

            _samplesPerPeriod = _simUri.Frequency/2;
        }

        /// <summary>
        /// add a group simulation item to this group
        /// </summary>
        /// <param name="item">a group simulation item</param>
        public void Add(SimItem item)
        {
            _items.Add(item);
        }

        public bool IsTimerRunning => _isTimerRunning;

        /// <summary>
        /// start the group simulation
        /// </summary>
        public void StartGroupSimulation()
        {
            // A second start while a thread exists only sets the running flag again.
            if (_workerThread == null)
            {
                _cancellationTokenSource = new CancellationTokenSource();
                _cancellationToken = _cancellationTokenSource.Token;
                // The token is copied into a local so the lambda captures this start's token, not
                // whatever the field holds later.
                var cancellationToken = _cancellationToken;
                _workerThread = new Thread(() =>
                {
                    _workerCancellationToken = cancellationToken;
                    WorkerThreadStart();
                });
                _workerThread.Start();
            }

            _isTimerRunning = true;
        }

        /// <summary>
        /// stop the group simulation
        /// </summary>
        public void StopGroupSimulation()
        {
            if (_workerThread != null)
            {
                _cancellationTokenSource.Cancel();
                _cancellationTokenSource.Dispose();
                _cancellationTokenSource = null;
                _workerThread = null;
            }

            _isTimerRunning = false;
        }

        private void RunSimulationLoop()
        {
            // thread for continuously simulating values
            try
            {
                var nextSimTime = System.DateTime.Now;
                // loop until the simulation is cancelled
                int milliseconds;
                while (true)
                {
                    // The next wake time moves forward from the previous target rather than from
                    // now, so time spent in SimulateStep does not add up as drift.
                    nextSimTime = nextSimTime.AddMilliseconds(_sampleTime);
                    var timespan = nextSimTime - System.DateTime.Now;
                    milliseconds = (int) timespan.TotalMilliseconds;
                    if (_workerCancellationToken.IsCancellationRequested)
                        break;

                    // If the loop has fallen behind, the schedule restarts from now, so missed
                    // ticks are skipped instead of run in a burst.
                    if (milliseconds > 0)
                    {
                        // WaitOne returns true when cancellation is signalled, which ends the loop
                        // without running another step.
                        if (_workerCancellationToken.WaitHandle.WaitOne(milliseconds))
                            break;
                    }
                    else
                    {
                        nextSimTime = System.DateTime.Now;
                    }

                    SimulateStep();
                }
            }
            catch
            {
            }
        }

        private void SimulateStep()
        {
            try
            {
                if (_simUri.SimType == SimulationType.RandomNumbers)
                {
                    foreach (var simItem in _items)
                    {
                        if (simItem._simType == SimulationType.RandomNumbers && !simItem.IsPaused)
                            simItem.SimulateRandomNumbers();
                    }
                    return;
                }

                int time = System.Environment.TickCount;
                if (_useFirstModel)
                {
                    _startTick = time;
                    _useFirstModel = false;
                }

                // Example with 1000 ms per sample: an elapsed time of 3400 ms gives index 3.
                var elapsed = time - _startTick;
                var sampleCounter =
                    (int) (elapsed/_sampleTime);
                // If this index was already simulated, nothing is emitted.
                if (sampleCounter == _sampleCounter)
                    return;

                if (sampleCounter > _simUri.Samples)
                    sampleCounter = _simUri.Samples;
                _sampleCounter = sampleCounter;

                // Elapsed time is folded into one period, and the start tick is moved to match.
                // For example, with Frequency 10000, an elapsed time of 10200 gives index 10,
                // which is then held at Samples, and the start tick moves so the next step
                // measures from 200.
                while (elapsed >= _simUri.Frequency)
                {
                    elapsed -= _simUri.Frequency;
                }

                _startTick = time - elapsed;

                var linearTime = (int) (_sampleCounter*_sampleTime);

                foreach (var simGroupItem in _items)
                {
                    if (simGroupItem.IsPaused)
                        continue;

                    if (simGroupItem._simType == SimulationType.RandomNumbers)
                        continue;

                    if (simGroupItem._simType == SimulationType.Linear)
                        simGroupItem.SimulateLinear(linearTime, _samplesPerPeriod);
                    else
                        simGroupItem.SimulateSine(_sampleCounter%_simUri.Samples*
                                                  (System.Math.PI*2/_simUri.Samples));
                }
            }
            catch
            {
            }
        }

        private void WorkerThreadStart()
        {
            RunSimulationLoop();
        }
    }
}
