using System;
using System.Threading;
using System.ComponentModel;
using HistoryEditor;
using Kernel;
using Kernel.Engine;
using Kernel.History;
using DatabaseManager = Kernel.DataBaseHelper.DatabaseManager;
using HistoryItem = HistoryEditor.HistoryItem;
using System.IO;
using System.Collections.Generic;
using System.Collections.Concurrent;
using System.Linq;
using Kernel.Tag;
using Kernel.DataBaseHelper;


namespace HistoryEngine
{
    /// <summary>
    /// Central class to manage the history system. It maintains a list of active history items to log
    /// and the documents whose save expressions are loaded.
    /// </summary>
    public partial class HistoryManager
    {
        Dictionary<string, HistoryItem> HistoryItems;
        ConcurrentDictionary<HistoryDocument, List<ITag>> DocumentTags;
        ConcurrentDictionary<string, HistoryDocument> DocumentsByName;
        ConcurrentDictionary<string, DatabaseManager> DatabaseManagers;
        public Dictionary<string, HistoryItem> m_timedHistoryItems;
        List<HistoryDocument> OpenDocuments;

        public const string HistoryFilesFolder = "History";
        string HistoryFolderPath;

        private Dictionary<HistoryItem, Dictionary<string, List<HistoryEngItem>>> PendingEngItems;

        private Dictionary<HistoryItem, Dictionary<string, List<HistoryEngItem>>> ReadyEngItems;

        private Mutex WriteMutex;
        static List<HistoryDocument> ActiveDocuments;
        static List<DateTime> Timestamps;
        static Thread WorkerThread;
        static CancellationToken CancelToken;
        static CancellationTokenSource CancelSource;
        static int ActiveWorkers = 0;
        static int ProcessedCount = 0;
        static ConcurrentQueue<KeyValuePair<HistoryItem, Dictionary<string, List<HistoryEngItem>>>> PendingEngItemQueue;
        static ConcurrentQueue<(HistoryDocument, List<DataBaseItems>)> PendingDatabaseWrites;
        static int FlushCount = 500;

        private Dictionary<string, Dictionary<string, List<HistoryEngItem>>> EngItemsByDocument;

        private Timer FlushTimer;

        int RunningFileWriters = 0;

        int RunningDiscrepantWriters = 0;

        bool WritersUseReadyBuffer = false;

        private BackgroundWorker HistoryWorker;

        readonly string[] TimestampFormats = new string[] { "/", @"\" };

        public bool _isUndoRedo;

        private static HistoryManager Instance;

        /// <summary>
        /// Gets the file name part before the last underscore.
        /// </summary>            
        /// <param name="sFileName">Filename</param>
        /// <returns>Filename part before the last underscore</returns>
        private string GetFileNamePrefix(string sFileName)
        {
            string sFile;
            // Forward slashes become the platform separator so that paths in either style find the
            // same last separator.
            sFileName = sFileName.Replace("/", Path.DirectorySeparatorChar.ToString());
            int iPosition1 = sFileName.LastIndexOf(Path.DirectorySeparatorChar) + 1;
            sFile = sFileName.Substring(iPosition1);
            int iPosition2 = sFile.LastIndexOf("_");
            // The length is iPosition2, counted inside the name after the last separator and
            // starting at iPosition1, so the result is that name up to its last underscore. With
            // no underscore, iPosition2 is -1 and Substring throws.
            return sFileName.Substring(iPosition1, iPosition2);
        }

        /// <summary>
        /// Add a HistoryItem to one of the cached Dictionaries (variable and time).
        /// </summary>
        /// <param name="sTagName">Tag name</param>
        /// <param name="item">HistoryItem</param>
        public void AddHistoryItem(string sTagName, HistoryItem item)
        {
            if (item == null)
                return;
            if (string.IsNullOrEmpty(sTagName))
                return;
            // Keys are upper-cased, so tag names differing only in case share one entry. If a name
            // is already present, the first item is kept and this one is not stored.
            if (!HistoryItems.ContainsKey(sTagName.ToUpper()))
                HistoryItems.Add(sTagName.ToUpper(), item);
            if (item.IsTimeFrequency)
            {
                // The timed dictionary is public and locked on itself, so any other code touching
                // it has to take the same lock.
                lock (m_timedHistoryItems)
                {
                    // After one Add the key exists, so the loop runs at most once; an existing
                    // entry is left as it is.
                    while (!m_timedHistoryItems.ContainsKey(sTagName.ToUpper()))
                    {
                        m_timedHistoryItems.Add(sTagName.ToUpper(), item);
                    }
                }
            }
        }

        /// <summary>
        /// Remove history item.
        /// </summary>
        /// <param name="sTagName">Tag name</param>
        /// <param name="item">History item</param>
        public void RemoveHistoryItem(string sTagName, HistoryItem item)
        {
            if (item == null)
                return;

            if (string.IsNullOrEmpty(sTagName))
                return;

            // Removal is by upper-cased name only; whatever item is stored under that name goes,
            // whether or not it is the item passed in.
            if (HistoryItems.ContainsKey(sTagName.ToUpper()))
                HistoryItems.Remove(sTagName.ToUpper());

            // The timed entry is removed only when the passed item is time-based, so a mismatched
            // item leaves the timed entry in place.
            if (item.IsTimeFrequency) //remove period variable
            {
                Dictionary<string, HistoryItem> pDict = m_timedHistoryItems;
                lock (pDict)
                    while (m_timedHistoryItems.ContainsKey(sTagName.ToUpper()))
                        m_timedHistoryItems.Remove(sTagName.ToUpper());
            }
        }

        /// <summary>
        /// Load or subscribe (i.e. load save expressions in Datasource Manager)
        /// </summary>
        /// <param name="doc">History document</param>
        /// <param name="eng">Engine</param>
        public void LoadSaveIsEnabled(HistoryDocument doc, IEngine eng)
        {
            if (doc != null)
            {
                // The save expression is loaded before the document is listed, so
                // UnloadSaveTriggers only reaches documents whose load returned without throwing.
                doc.LoadSaveExpression(eng); 
                // A document loaded twice is listed twice; Remove deletes one occurrence per call.
                OpenDocuments.Add(doc);
            }
        }

        /// <summary>
        /// Unsubscribe to database load expressions
        /// </summary>
        /// <param name="doc">History document</param>
        public void RemoveOpenDocument(HistoryDocument doc)
        {
            if (doc != null)
            {
                if (OpenDocuments != null)
                    OpenDocuments.Remove(doc);
            }
        }

        /// <summary>
        /// Get Document by Document name.
        /// </summary>
        /// <param name="docName">Document name</param>
        /// <returns>History document</returns>
        public HistoryDocument GetCurrentDocument(string docName)
        {
            //Find document
            if (OpenDocuments == null || string.IsNullOrEmpty(docName))
                return null;

            // Names are compared with ordinal case sensitivity, unlike the upper-cased tag keys.
            // The first match in load order wins.
            return OpenDocuments.FirstOrDefault(a => a.Name == docName);
        }
        
        /// <summary>
        /// Unsubscribe from load trigger (i.e. unload save expressions in Datasource Manager for each engine)
        /// </summary>
        /// <param name="eng">Engine</param>
        public void UnloadSaveTriggers(IEngine eng)
        {
            // Documents stay in the list after unloading; removal happens only through
            // RemoveOpenDocument.
            foreach (HistoryDocument doc in OpenDocuments)
                doc.UnloadSaveExpression(eng);
        }

        /// <summary>
        /// Update current active documents
        /// </summary>
        /// <param name="doc"></param>
        public void UpdateActiveHistoryDocuments(HistoryDocument doc)
        {
            if (doc == null)
                return;

            if (ActiveDocuments == null)
                return;
           
            lock (ActiveDocuments)
            {
                var d = ActiveDocuments.FirstOrDefault(a => a.Name == doc.Name);
                if (d != null)
                    ActiveDocuments.Remove(d);

                // At most one document per name is replaced; the new instance goes to the end of
                // the list.
                ActiveDocuments.Add(doc);
            }
           
        }
    }
}
