/*
 * Runs the history engine's worker thread by first applying the project's date and time settings
 * to the thread culture, then calling Starting and spinning off a processing thread. That thread
 * alternates event and task processing on a roughly 100 ms cadence until a cancellation token
 * fires. The outer thread blocks on _signal, then cancels and joins the processing thread if
 * _thread is set, and finally calls Stopping.
 */
using System.Diagnostics;
using System.Linq;
using System.Threading;
using ConfigSuite.ProjectSettings;
using HistoryEditor;
using Kernel.Engine;
using ConfigSuite.Internationalization;
using Kernel.DataBaseHelper;
using ConfigSuite;

namespace HistoryEngine
{
    public partial class HistoryEngine : AbstractEngine
    {
        protected override void ThreadFunc(object param)
        {
           var cInfo = InternationalizationHelper.GetCulture();
           if (cInfo !=null)
           {
                if (ProjectSettingsHandler.CurrentProjectSetting != null)
                {
                     // Each project override is applied only when non-empty, so unset values keep
                     // the culture's defaults.
                     if ( !string.IsNullOrEmpty(ProjectSettingsHandler.DateFormat) )
                    {
                        cInfo.DateTimeFormat.ShortDatePattern = ProjectSettingsHandler.DateFormat;
                    }
                    if ( !string.IsNullOrEmpty(ProjectSettingsHandler.DateSeparator) )
                    {
                        cInfo.DateTimeFormat.DateSeparator = ProjectSettingsHandler.DateSeparator;
                    }
                    if ( !string.IsNullOrEmpty(ProjectSettingsHandler.TimeFormat) )
                    {
                        cInfo.DateTimeFormat.LongTimePattern = ProjectSettingsHandler.TimeFormat;
                    }
                }
                Thread.CurrentThread.CurrentUICulture = cInfo;
                Thread.CurrentThread.CurrentCulture = cInfo;
           }
            
            this.m_bIsRunning = true;
            m_bIsStarting = true;
            Starting();

            _started = true;
            // The token is shared with the loop below, and cancelling it here is the only way that
            // loop ends.
            var cancel = new CancellationTokenSource();
            var s = new ThreadStart(() => {
                var sw = Stopwatch.StartNew();

                while (true)
                {
                    ProcessEvents();

                    if (cancel.IsCancellationRequested)
                        break;

                    ProcessTasks();

                    if (cancel.IsCancellationRequested)
                        break;

                    // Aims for one pass every 100 ms: if a pass took 30 ms, the wait is 70 ms; if
                    // it took 120 ms, the value is negative and the next pass starts at once.
                    var timeout = 100 - (int) sw.ElapsedMilliseconds;

                    if (timeout > 0)
                    {
                        var token = cancel.Token;

                        // WaitOne returns true when the token is cancelled during the wait, which
                        // exits the loop without finishing the delay.
                        if (token.WaitHandle.WaitOne(timeout))
                            break;
                    }

                    sw.Restart();
                }
            });

            processingThread = new Thread(s);

             processingThread.Start();

             // Blocks this thread until _signal is set.
             _signal.WaitOne();

            if (_thread != null)
            {
                cancel.Cancel();
                processingThread.Join();
            }

            Stopping();
        }

        /// <summary>
        /// Hands the merge of redundant history files to historyManager.
        /// </summary>
        private void MergeRedundantFiles()
        {
            historyManager.ProcessHistoryRedundancyFileMerge();
        }
    }
}
