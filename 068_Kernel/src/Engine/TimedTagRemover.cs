/*
 * Runs a 20-minute repeating timer that purges old data in two ways. On every tick, each
 * registered table gets a removal call with a cutoff timestamp based on its days-to-keep. At most
 * once per calendar day, files whose names start with a registered path stem and end in a yyyyMMdd
 * date are deleted once older than their limit. Registrations can be added or removed at any time
 * through the concurrent dictionaries, while Start, Stop and Restart control the timer.
 */
using System.Collections.Concurrent;
using System.Timers;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;

namespace Kernel.Engine;

public class TimedTagRemover
{

        /// <summary>
        /// The tag is passed unchanged to the manager's removal call and may be null.
        /// </summary>
        private readonly ConcurrentDictionary<string, (int, DataBaseHelper.DatabaseManager,string)> tagsToRemove;//tablename, (days, databaseManager, tag)
        /// <summary>
        /// Key is a registered file path whose folder and name without extension form a prefix, and
        /// the value is days to keep.
        /// </summary>
        private readonly ConcurrentDictionary<string, int> proprietaryFiles;

        /// <summary>
        /// Holds the date of the last file pass, which gates file cleanup to once per day.
        /// </summary>
        private DateTime lastUpdate;
        private System.Timers.Timer timer;

        /// <summary>
        /// Static, so the busy flag is shared by every instance, and a tick that finds it set does
        /// nothing.
        /// </summary>
        private static bool running;

    public void Start()
    {
        if (timer is null)
        {
            // 20 * 60 * 1000 = 1,200,000 ms, a 20-minute interval, and AutoReset repeats it until
            // Stop.
            timer = new System.Timers.Timer(20 * 60 * 1000) { Enabled = true, AutoReset = true };
            timer.Elapsed += EventTimedRemover;
        }

        timer.Start();
    }

    void EventTimedRemover(object? sender, ElapsedEventArgs e)
    {
        if (running)
        {
            return;
        }
        running = true;
        try
        {

        foreach (var (tablename, (days, manager,tag)) in tagsToRemove)
        {
            if (manager is null)
            {
                continue;
            }
            // With days = 30, the cutoff is the current UTC time minus 30 days, passed to the
            // manager as DateTime ticks.
            DateTime checkUntil = DateTime.Now.ToUniversalTime().AddDays(-days);
            long timestamp = checkUntil.Ticks;
            manager.RemoveItemByTimestamp(tablename, timestamp,tag);

        }

        // The constructor sets lastUpdate to today, so the first file pass only runs after the
        // date changes.
        if (DateTime.Now.Date <= lastUpdate)
        {
            running = false;
            return;
        }
        DateTime now = DateTime.Now.Date;
        lastUpdate = now;

        // Caches each folder's listing for this pass, so several registrations in one folder list
        // it once.
        Dictionary<string, string[]> directories = new();

        foreach (var (path, days) in proprietaryFiles)
        {
            bool mutexCreated = false;
            try
            {
                //Check file age and if needed delete it
                string foldername = Path.GetDirectoryName(path);
                string[] files;
                if (!directories.TryGetValue(foldername, out files))
                {
                    try
                    {
                        files = Directory.GetFiles(foldername);
                        directories[foldername] = files;
                    }
                    catch
                    {
                    }
                }
                // If listing the folder threw, files stays null and that registration is skipped.
                if (files is null)
                {
                    continue;
                }
                //U kan niet kijken naar de datum van een folder omdat die pas verandered als je werkt in de folder, of de naam verander
                string otherStuff = Path.Combine(foldername, Path.GetFileNameWithoutExtension(path));
                string[] fileList = files.Where(file =>
                {
                    return file.StartsWith(otherStuff);
                }).ToArray();
                for (int i = 0; i < fileList.Length; i++)
                {
                    string file = fileList[i];
                    Mutex? mutex = null;
                    try
                    {
                        string fileNoEx = Path.GetFileNameWithoutExtension(file);
                        // Expects names like stem_yyyyMMdd; a name without '_' is skipped, and a
                        // suffix shorter than 8 characters or not a date throws and is caught
                        // below.
                        int lastUnderScore = fileNoEx.LastIndexOf('_');
                        if (lastUnderScore < 0)
                        {
                            continue;
                        }
                        DateTime date = DateTime.ParseExact(
                            fileNoEx.Substring(lastUnderScore + 1, "yyyyMMdd".Length),
                            "yyyyMMdd",
                            System.Globalization.CultureInfo.InvariantCulture);
                        // With days = 7, a file stamped 8 days before today has date + 7 days
                        // before today, so it is deleted, while a file stamped 6 days ago is kept.
                        if (date.AddDays(days) > now)
                        {
                            continue;
                        }
                        //This is the nicest way to try to not make conflict between different running file remover on different thread(in case of scalability/different engine instance)
                        mutex = new Mutex(true, file.Replace(Path.DirectorySeparatorChar.ToString(), "_"), out mutexCreated);
                        if (!mutexCreated)
                        {
                            mutex.WaitOne();
                            mutexCreated = true;
                        }
                        if (File.Exists(file))
                        {
                            File.Delete(file);
                        }
                    }
                    catch
                    {
                    }

                    // Releases only a mutex this thread owns, whether it created it or acquired it
                    // by waiting.
                    if (mutex is not null & mutexCreated)
                    {
                        mutex.ReleaseMutex();
                    }
                    mutex?.Dispose();
                }
            }
            catch
            {
                continue;
            }
        }


        running = false;
        }
        finally
        {
            running = false;
        }

    }

    public void Stop()
    {
        if (timer != null && timer.Enabled)
        {
            timer.Stop();
        }
    }

    /// <summary>
    /// Needs Start to have run first, because the timer is only created there.
    /// </summary>
    public void Restart()
    {
        if (timer.Enabled)
        {
            timer.Stop();
        }
        timer.Start();
    }

    public void AddDatabaseItem(string tableName, int daysToKeep, DataBaseHelper.DatabaseManager databaseManager,string? tag=null)
    {
        // TryAdd leaves an existing table's settings in place, so registering the same name again
        // has no effect until it is removed.
        tagsToRemove.TryAdd(tableName, (daysToKeep, databaseManager,tag));
    }
    public void AddProprietaryFile(string path, int daysToKeep)
    {
        proprietaryFiles.TryAdd(path, daysToKeep);
    }


    public void RemoveDatabaseItem(string name)
    {
        tagsToRemove.TryRemove(name, out _);
    }

    public void RemoveProprietaryFile(string filename)
    {
        proprietaryFiles.TryRemove(filename, out _);
    }
    public TimedTagRemover()
    {

        tagsToRemove = new();
        proprietaryFiles = new();
        lastUpdate = DateTime.Now.Date;
    }
}
