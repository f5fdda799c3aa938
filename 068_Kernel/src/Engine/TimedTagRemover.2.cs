/*
 * Runs a cleanup pass every twenty minutes to purge old data. The pass first removes timestamped
 * rows from each registered table through its DatabaseManager. At most once per calendar day, it
 * then deletes date-stamped files derived from each registered base path. Registrations live in
 * two concurrent dictionaries that callers change through the Add and Remove methods, while the
 * timer thread reads them. A static flag makes a pass return at once while an earlier one is still
 * flagged as running, across all instances.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using System.Timers;
using Kernel.DataBaseHelper;
using Timer = System.Timers.Timer;

namespace Kernel.Engine
{
    public class TimedTagRemover
    {
        private ConcurrentDictionary<string, (int, DatabaseManager, string)> _protectedTables = new ConcurrentDictionary<string, (int, DatabaseManager, string)>();
        private ConcurrentDictionary<string, int> _protectedProprietaryFile = new ConcurrentDictionary<string, int>();
        /// <summary>
        /// Starts at today's date, so the first file sweep happens only on a later day than
        /// construction.
        /// </summary>
        private DateTime _lastRun = DateTime.Now.Date;
        private Timer _timer;

        private static bool _running = false;

        public void Start()
        {
            if (_timer == null)
            {
                // 20*60*1000 ms is 1,200,000 ms, or 20 minutes; Enabled = true already starts the
                // timer, and Start below covers the case where it was stopped.
                _timer = new Timer(20*60*1000) { Enabled = true, AutoReset = true };

                _timer.Elapsed += _timerRemove;
            }

            _timer.Start();
        }

        private void _timerRemove(object source, ElapsedEventArgs e)
        {
            if (_running)
                return;

            // The flag must be cleared on every exit path, which is why it is reset before the
            // rethrow and before each return below.
            _running = true;

            foreach (var item in _protectedTables)
            {
                int daysAfter;
                DatabaseManager? databaseManager;
                string tag;
                (daysAfter, databaseManager, tag) = item.Value;

                if (databaseManager == null)
                    continue;

                // With daysAfter = 7, the cutoff is the current moment minus seven days, passed as
                // ticks along with the key and tag.
                DateTime removeBefore = DateTime.Now.AddDays(-daysAfter);

                long ticks = removeBefore.Ticks;

                try
                {
                    databaseManager.RemoveItemByTimestamp(item.Key, ticks, tag);
                }
                catch (Exception)
                {
                    _running = false;
                    throw;
                }
            }

            // The table purge runs on every tick, but the file sweep below runs only when the date
            // has moved past _lastRun.
            if (DateTime.Now.Date <= this._lastRun)
            {
                _running = false;
                return;
            }

            this._lastRun = DateTime.Now.Date;

            // Caches directory listings for this pass, so several entries in one directory list it
            // only once.
            Dictionary<string, string[]> cache = new Dictionary<string, string[]>();

            foreach (var item in _protectedProprietaryFile)
            {
                try
                {
                    var uniqueFileName = item.Key;

                    // The loop body runs once; break lets a directory listing failure skip just
                    // this entry.
                    while (true)
                    {
                        string[] filesInDir;
                        
                        var dir = Path.GetDirectoryName(uniqueFileName);
                        var fileNamePattern = Path.GetFileNameWithoutExtension(uniqueFileName);

                        if (!cache.TryGetValue(dir, out filesInDir))
                        {
                            try
                            {
                                filesInDir = Directory.GetFiles(dir);
                                cache[dir] = filesInDir;
                            }
                            catch (Exception ex)
                            {
                                break;
                            }
                        }

                        // Keeps files whose full path starts with the directory plus the
                        // registered name without its extension.
                        var files = filesInDir.Where((file) => file.StartsWith(Path.Combine(dir, fileNamePattern)))
                            .ToArray();

                        for (int j = 0; j < files.Length; j++)
                        {
                            var file = files[j];

                            Mutex? mutex = null;
                            bool ownsMutex = false;
                            try
                            {
                                string dateStr = Path.GetFileNameWithoutExtension(file);

                                // Expects the name to end with an underscore followed by an
                                // eight-digit yyyyMMdd stamp; a missing underscore skips the file,
                                // and a short or bad stamp throws into the empty catch below.
                                var delIndex = dateStr.LastIndexOf('_');

                                if (delIndex < 0)
                                    continue;

                                DateTime dt = DateTime.ParseExact(dateStr.Substring(delIndex + 1, 8),
                                    "yyyyMMdd",
                                    CultureInfo.InvariantCulture);

                                // With daysToKeep = 30, a file stamped 30 days before today
                                // satisfies dt + 30 <= today and is deleted.
                                if (dt.AddDays(item.Value) <= _lastRun)
                                {
                                    // The mutex is named after the path with separators replaced
                                    // by underscores, so anything else taking that name blocks the
                                    // delete until it releases.
                                    mutex = new Mutex(true, file.Replace(Path.DirectorySeparatorChar.ToString(), "_"), out ownsMutex);

                                    if (!ownsMutex)
                                    {
                                        mutex.WaitOne();
                                        ownsMutex = true;
                                    }

                                    if (File.Exists(file))
                                    {
                                        File.Delete(file);
                                    }
                                }
                            }
                            catch (Exception ex)
                            {
                            }

                            // Release happens only once ownership is held, and the mutex is
                            // disposed for every file that created one.
                            if (mutex != null && ownsMutex)
                                mutex.ReleaseMutex();
                            mutex?.Dispose();
                        }

                        break;
                    }
                }
                catch (Exception ex)
                {
                    continue;
                }

            }

            _running = false;
        }

        public void Stop()
        {
            if (this._timer != null)
                _timer.Stop();
        }

        /// <summary>
        /// Stop then Start begins a fresh twenty-minute interval.
        /// </summary>
        public void Restart()
        {
            _timer.Stop();
            _timer.Start();
        }

        public void AddDatabaseItem(string tableName, int daysToKeep, DatabaseManager? databaseManager, string? tag = null)
        {
            // TryAdd keeps the first registration for a table name and ignores later duplicates; a
            // null manager is stored but skipped on each pass.
            _ = this._protectedTables.TryAdd(tableName, (daysToKeep, databaseManager, tag));
        }

        /// <summary>
        /// Add a proprietary file into the removal, it's assumption is it's a unique filename that may split into multiple files.
        /// </summary>
        /// <param name="path">A unique file name</param>
        /// <param name="daysToKeep">Number of days to keep the file</param>
        public void AddProprietaryFile(string path, int daysToKeep)
        {
            _ = this._protectedProprietaryFile.TryAdd(path, daysToKeep);
        }

        public void RemoveDatabaseItem(string name)
        {
            // Removing an unregistered name is ignored.
            _protectedTables.TryRemove(name, out var _);
        }

        public void RemoveProprietaryFile(string filename)
        {
            _protectedProprietaryFile.TryRemove(filename, out var _);
        }
    }
}
