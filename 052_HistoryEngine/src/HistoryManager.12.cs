/*
 * Keeps the registries that drive historization: tags that need continuous history, the subset
 * historized by time frequency, the history documents whose save expressions are bound to an
 * engine, and a static list of active documents shared by all instances. Tag entries are keyed by
 * the upper-cased tag name, so lookups ignore case, and time-frequency items are written into
 * m_timedHistoryItems under a Monitor lock on that dictionary. Documents are added once their save
 * expression is loaded and are unloaded together through UnloadSaveTriggers. HistoryItems and
 * Documents are used without null checks when adding, so they must be set before those calls.
 */
using HistoryEditor;
using Kernel.CommandPattern;
using Kernel.DataBaseHelper;
using Kernel.Engine;
using Kernel.Exceptions;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data.Common;
using System.IO;
using System.Linq;
using System.Threading;
using Kernel.Helpers;
using Compress = ComponentManager.FileCompression;
using System.IO.Compression;
using System.ComponentModel;
using Kernel.History;
using SPCClient;
using Kernel.Options;
using Kernel.Settings;
using ComponentManager.SPCClient;
using SqlHelper;
using System.Windows;
using MES_DMDataSet_gen;
using HistoryConfig;

namespace HistoryEngine
{
    /// <summary>
    /// The history manager
    /// </summary>
    public partial class HistoryManager
    {
        /// <summary>
        /// The name of the folder where all the binary history files are stored.
        /// </summary>
        public const string HistoryFilesFolder = "History";

        /// <summary>
        /// This is the dictionary that contains all of the tags that require continuous historization.
        /// </summary>
        Dictionary<string, HistoryItem> HistoryItems;
        /// <summary>
        /// Tags grouped per history document, and documents indexed by name, held in concurrent
        /// dictionaries.
        /// </summary>
        ConcurrentDictionary<HistoryDocument, List<Kernel.Tag.ITag>> DocumentTags;
        ConcurrentDictionary<string, HistoryDocument> DocumentsByName;
        Dictionary<string, DatabaseManager> DatabaseManagers;

        /// <summary>
        /// Contains the items that are historized by time frequency.
        /// </summary>
        public Dictionary<string, HistoryItem> m_timedHistoryItems;

        #region private members
        List<HistoryDocument> Documents;
        string FolderPath;
        Dictionary<HistoryItem, Dictionary<string, List<HistoryEngItem>>> ItemsToLoad;
        Dictionary<HistoryItem, Dictionary<string, List<HistoryEngItem>>> ItemsToUnload;
        Mutex FileMutex;
        static List<HistoryDocument> ActiveDocuments;
        static List<DateTime> Timestamps;
        static Thread WorkerThread;
        static CancellationToken CancelToken;
        static CancellationTokenSource CancelSource;
        static int PendingCount;
        static int ProcessedCount;
        static ConcurrentQueue<KeyValuePair<HistoryItem, Dictionary<string, List<HistoryEngItem>>>> LoadQueue;
        static ConcurrentQueue<(HistoryDocument doc, List<DataBaseItems> db)> SaveQueue;
        static int QueueVersion;
        DatabaseManager CurrentDatabaseManager;
        Dictionary<string, Dictionary<string, List<HistoryEngItem>>> CachedEngineItems;
        System.Threading.Timer FlushTimer;
        int RetryCount;
        bool IsRunning;
        public bool _isUndoRedo;

        int Version;
        BackgroundWorker Worker;
        #endregion

        readonly string[] TagNames;

        internal static HistoryManager Instance;

        /// <summary>
        /// Takes the last path segment and returns the text before its last underscore; for example
        /// "a/b/Tank1_x.bin" gives "Tank1". A segment with no underscore gives -1 as the length,
        /// and Substring throws ArgumentOutOfRangeException.
        /// </summary>
        string ExtractTagFromPath(string c)
        {
            // Forward slashes are turned into the platform separator first, so paths in either
            // style split at the same place.
            c = c.Replace("/", Path.DirectorySeparatorChar.ToString());
            // With no separator, LastIndexOf returns -1 and the +1 makes the segment start at 0,
            // so the whole string is used.
            int nameStart = c.LastIndexOf(Path.DirectorySeparatorChar)+1;           
            // The index is taken within the segment, so it counts from nameStart and can serve
            // directly as the Substring length.
            int underscoreIndex = c.Substring(nameStart).LastIndexOf("_");
            return c.Substring(nameStart, underscoreIndex);
        }      
        
        /// <summary>
        /// Adds a history item to the dictionary that needs continuous historization.
        /// </summary>
        /// <param name="sTagName">the name of the tag</param>
        /// <param name="item">the historizatiion item</param>
        public void AddHistoryItem(string sTagName, HistoryItem item)
        {
            //If the name or the item is null, drop everything.
            if (item == null || string.IsNullOrEmpty(sTagName))
                return;
            
            // The dictionary is copied to a local before locking, so Exit releases the same object
            // that Enter locked even if the field is reassigned meanwhile.
            void AddTimedItem()
            {
                bool lockTaken = false;
                Dictionary<string, HistoryItem> timedItems = m_timedHistoryItems;
                try
                {
                    System.Threading.Monitor.Enter(timedItems, ref lockTaken);
                    // A name that is already registered keeps its first item; a later item for the
                    // same tag is dropped.
                    if (!m_timedHistoryItems.ContainsKey(sTagName.ToUpper()))
                        m_timedHistoryItems.Add(sTagName.ToUpper(), item);
                }
                finally
                {
                    if (lockTaken)
                    {
                        System.Threading.Monitor.Exit(timedItems);
                    }
                }
            }
            // The key is upper-cased so "tank1" and "TANK1" map to one entry. This dictionary is
            // not locked, unlike the timed one.
            if (!HistoryItems.ContainsKey(sTagName.ToUpper()))
                HistoryItems.Add(sTagName.ToUpper(), item);
            // Time-frequency items are kept in both dictionaries.
            if (item.IsTimeFrequency)
                AddTimedItem();
        }

        /// <summary>
        /// removes a history item for the dictionary that needs continous historization.
        /// </summary>
        /// <param name="sTagName">the name of the tag to stop continous historization for.</param>
        /// <param name="item">the historization item that is associated with that tag</param>
        public void RemoveHistoryItem(string sTagName, HistoryItem item)
        {
            //If the name or the item are null, drop everything.
            if (item == null || string.IsNullOrEmpty(sTagName))
                return;

            // Removal goes by name alone, so whatever item is stored under the tag is removed,
            // even if it differs from the one passed in; the passed item only decides whether the
            // timed dictionary is touched.
            if (HistoryItems.ContainsKey(sTagName.ToUpper()))
                HistoryItems.Remove(sTagName.ToUpper());

            if (item.IsTimeFrequency)
            {
                void RemoveTimedItem()
                {
                    bool lockTaken = false;
                    Dictionary<string, HistoryItem> timedItems = m_timedHistoryItems;
                    try
                    {
                        System.Threading.Monitor.Enter(timedItems, ref lockTaken);
                        // Dictionary.Remove returns false for a missing key instead of throwing,
                        // so no ContainsKey check is needed here.
                        m_timedHistoryItems.Remove(sTagName.ToUpper());
                    }
                    finally
                    {
                        if (lockTaken)
                        {
                            System.Threading.Monitor.Exit(timedItems);
                        }
                    }
                }
                RemoveTimedItem();
            }
        } 

        /// <summary>
        /// Loads the document's save expression against the engine, then appends the document.
        /// There is no duplicate check, so adding the same document twice lists it twice; a null
        /// document is ignored.
        /// </summary>
        public void LoadSaveIsEnabled(HistoryDocument doc, IEngine eng)
        {
            if (doc != null)
            {
                doc.LoadSaveExpression(eng);
                Documents.Add(doc);
            }
        }

        /// <summary>
        /// List.Remove drops only the first matching occurrence.
        /// </summary>
        public void RemoveDocumentLis(HistoryDocument doc)
        {
            if (doc != null && Documents != null)
            {
                Documents.Remove(doc);
            }
        }
        /// <summary>
        /// Gets the history document that matches the given docName parameter.
        /// </summary>
        /// <param name="docName">the name of the document to fetch</param>
        /// <returns>the history document that has been fetched</returns>
        public HistoryDocument GetCurrentDocument(string docName)
        {

            // Returns null for an empty name or an unset list; otherwise it returns the first
            // document whose Name matches exactly, case included, or null if none does.
            if (string.IsNullOrEmpty(docName)|| Documents == null)
                return null;
            
            bool MatchesName(HistoryDocument doc)
            {

                return doc.Name == docName;
            }
            return Documents.FirstOrDefault(MatchesName);
        }

        /// <summary>
        /// Counterpart to LoadSaveIsEnabled: it unloads each document's save expression but leaves
        /// the documents in the list.
        /// </summary>
        public void UnloadSaveTriggers(IEngine eng)
        {
           if (Documents != null)
            {
               
                foreach (HistoryDocument item in Documents)
                    item.UnloadSaveExpression(eng);
            }
        }

        /// <summary>
        /// Puts doc into the static active list in place of any document with the same name, so the
        /// newest instance for a name sits at the end of the list.
        /// </summary>
        public void UpdateActiveHistoryDocuments(HistoryDocument doc)
        {
            if (doc == null || ActiveDocuments == null)
                return;
             {
                UpdateActiveList();
               
                void UpdateActiveList()
                {
                    bool lockTaken = false;
                    List<HistoryDocument> activeDocs = ActiveDocuments;
                    try
                    {
                        System.Threading.Monitor.Enter(activeDocs, ref lockTaken);
                        // Only the first same-named entry is removed, so the list holds one entry
                        // per name only as long as every addition goes through this method.
                        var temp = ActiveDocuments.FirstOrDefault(IsSameName);
                        if (temp != null)
                            ActiveDocuments.Remove(temp);
                        ActiveDocuments.Add(doc);
                    }
                    finally
                    {
                        if (lockTaken)
                        {
                            System.Threading.Monitor.Exit(activeDocs);
                        }
                    }

                    // Names are compared with ==, so two documents whose names are both null also
                    // count as the same.
                    bool IsSameName(HistoryDocument d) => d.Name == doc.Name;
                }
                
            }
        }


    }
}
