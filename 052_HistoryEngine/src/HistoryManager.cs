/*
 * Keeps lookups of history items by tag and of history documents, and schedules documents whose
 * default item samples on a fixed time frequency. Items added under a tag go into an upper-cased
 * map; time-frequency items also go into a separately locked timed map. Documents passed to
 * LoadSaveIsEnabled have their save expression loaded against an engine; they can later be found
 * by save expression field, or unloaded together. timerCreateByTagFrequency checks a document and
 * adds it to the static active-document list with its next due time, under a lock on that list. It
 * then starts the timer thread. activeDocuments must already be assigned before that call, because
 * locking a null reference throws.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Threading;
using HistoryEditor;
using Kernel.DataBaseHelper;
using Kernel.Engine;
using Kernel.History;
using Kernel.Tag;

namespace HistoryEngine
{
    public partial class HistoryManager
    {

        /// <summary>
        /// Keys are upper-cased tag names. The first item added for a tag stays; later adds for the
        /// same tag are ignored.
        /// </summary>
        private Dictionary<string, HistoryItem> historyItems = new Dictionary<string, HistoryItem>();

        private ConcurrentDictionary<HistoryDocument, List<ITag>> DocumentTags = new ConcurrentDictionary<HistoryDocument, List<ITag>>();

        private ConcurrentDictionary<string, HistoryDocument> documentsByName = new ConcurrentDictionary<string, HistoryDocument>();

        private ConcurrentDictionary<string, DatabaseManager> DatabaseManagersByConnection = new ConcurrentDictionary<string, DatabaseManager>();

        /// <summary>
        /// Holds only the time-frequency items of historyItems, with the same upper-cased keys. The
        /// dictionary itself is the lock object for every read and write here.
        /// </summary>
        public Dictionary<string, HistoryItem> m_timedHistoryItems = new Dictionary<string, HistoryItem>();



        /// <summary>
        /// Static and shared across instances. timerCreateByTagFrequency appends a document here
        /// and its due time to timerTimestamps inside the same lock.
        /// </summary>
        private static List<HistoryDocument> activeDocuments;

        private static List<DateTime> timerTimestamps = new List<DateTime>();

        private List<HistoryDocument> documents = new List<HistoryDocument>();

        public const string HistoryFilesFolder = "History";

        private string KeyPrefix = "";

        private Dictionary<HistoryItem, Dictionary<string, List<HistoryEngItem>>> engItemsByItem = new Dictionary<HistoryItem, Dictionary<string, List<HistoryEngItem>>>();
        private Dictionary<HistoryItem, Dictionary<string, List<HistoryEngItem>>> engItemsByItemSnapshot = new Dictionary<HistoryItem, Dictionary<string, List<HistoryEngItem>>>();
        private Mutex fileMutex = new Mutex();
        private static Thread timerThread = null;

        private static CancellationToken cancelToken;
        private static CancellationTokenSource cancelSource;

        private static int pendingTagWrites = 0;
        private static int activeTimerCount = 0;

        private static ConcurrentQueue<KeyValuePair<HistoryItem, Dictionary<string, List<HistoryEngItem>>>> engItemQueue = new ConcurrentQueue<KeyValuePair<HistoryItem, Dictionary<string, List<HistoryEngItem>>>>();

        private static ConcurrentQueue<(HistoryDocument, List<DataBaseItems>)> dataBaseItemQueue = new ConcurrentQueue<(HistoryDocument, List<DataBaseItems>)>();

        private static int totalItemCount;

        private Dictionary<string, Dictionary<string, List<HistoryEngItem>>> engItemsByTag = new Dictionary<string, Dictionary<string, List<HistoryEngItem>>>();

        private System.Threading.Timer frequencyTimer;

        private int pendingWorkerCount;

        private bool isRunning;

        private System.ComponentModel.BackgroundWorker backgroundWorker;
        private readonly string[] excludedTags = new[] { "4", "5", "6", "7", "9", "13", "14" };
        public bool _isUndoRedo = false;

        private int LoadCount;

        internal static HistoryManager Instance;




        private string ParseDocumentName(string c)
        {
            c = c.Replace("/", System.IO.Path.DirectorySeparatorChar.ToString());
            var i = c.LastIndexOf(System.IO.Path.DirectorySeparatorChar) + 1;
            var d = c.Substring(i).LastIndexOf("_");
            return c.Substring(i, d);
        }
        /// <summary>
        /// A null item is ignored. An empty tag means the item is stored in neither map.
        /// </summary>
        public void AddHistoryItem(string sTagName, HistoryItem item)
        {
            if (item == null)
                return;

            if (!string.IsNullOrEmpty(sTagName))
            {
                if(!historyItems.ContainsKey(sTagName.ToUpper()))
                    historyItems.Add(sTagName.ToUpper(), item);
            }
            // The timed map receives the item only when it samples by time frequency and has a
            // usable tag.
            if (!item.IsTimeFrequency || string.IsNullOrEmpty(sTagName))
                return;

            lock (m_timedHistoryItems)
            {
                if (!m_timedHistoryItems.ContainsKey(sTagName.ToUpper()))
                    m_timedHistoryItems.Add(sTagName.ToUpper(), item);
            }
        }

        /// <summary>
        /// Removal goes by tag key alone. The item argument only decides whether the timed map is
        /// checked as well.
        /// </summary>
        public void RemoveHistoryItem(string sTagName, HistoryItem item)
        {
            if (item == null)
                return;

            if (string.IsNullOrEmpty(sTagName))
                return;

            if (historyItems.ContainsKey(sTagName.ToUpper()))
                historyItems.Remove(sTagName.ToUpper());

            if (item.IsTimeFrequency)
            {
                lock (m_timedHistoryItems)
                {
                    if (m_timedHistoryItems.ContainsKey(sTagName.ToUpper()))
                        m_timedHistoryItems.Remove(sTagName.ToUpper());
                }
            }
        }
        /// <summary>
        /// The save expression is loaded before the document is listed. Duplicates are not checked,
        /// so registering the same document twice lists it twice.
        /// </summary>
        public void LoadSaveIsEnabled(HistoryDocument doc, Kernel.Engine.IEngine eng)
        {
            if (doc == null)
                return;

            doc.LoadSaveExpression(eng);
            documents.Add(doc);
        }

        public void RemoveDocumentLis(HistoryDocument doc)
        {
            if (doc != null && documents != null)
                documents.Remove(doc);
        }

        public HistoryDocument GetCurrentDocument(string docName)
        {
            if (string.IsNullOrEmpty(docName))
                return null;
            
            if (documents == null)
                return null;

            // Exact, case-sensitive match on SaveExpressionField; the first match is returned.
            return documents.FirstOrDefault(x => (x.SaveExpressionField == docName));

        }

        public void UnloadSaveTriggers(Kernel.Engine.IEngine eng)
        {
            foreach (var x in documents)
                x.UnloadSaveExpression(eng);
        }

        /// <summary>
        /// Swaps out the first active document with the same HistoryTag for the new one, or just
        /// appends the new one if none matches. Nothing happens while activeDocuments is
        /// unassigned.
        /// </summary>
        public void UpdateActiveHistoryDocuments(HistoryDocument doc)
        {
            if (doc == null)
                return;

            if (activeDocuments == null)
                return;

            lock (activeDocuments)
            {
                // find old doc related to passed in doc
                HistoryDocument olddoc = activeDocuments.FirstOrDefault(x => (x.HistoryTag == doc.HistoryTag));

                if (olddoc != null)
                    activeDocuments.Remove(olddoc);

                activeDocuments.Add(doc);
            }
        }



        public void timerCreateByTagFrequency(HistoryDocument doc, IEngine engine)
        {
            if (doc == null)
                return;

            bool enabled;

            // Only an explicit "false" stops scheduling. An Enable value that does not parse as a
            // bool counts as enabled.
            if (bool.TryParse(doc.Enable, out enabled) && !enabled)
                return;

            if (doc.Items.Count == 0)
                return;

            // A single item with an empty tag is treated the same as having no items.
            if (doc.Items.Count == 1 && string.IsNullOrEmpty(doc.Items[0].Tag))
                return;

            if (doc.DefaultItem == null)
                return;

            if (doc.DefaultItem.IsTimeFrequency)
            {
                if (string.IsNullOrEmpty(doc.DefaultItem.TimeFrequency))
                    return;

                // Frequencies starting with '@' are not scheduled by this method.
                if (doc.DefaultItem.TimeFrequency.StartsWith('@'))
                    return;

                double sec;

                if (!double.TryParse(doc.DefaultItem.TimeFrequency, out sec) || sec <= 0.0)
                    return;

                lock (activeDocuments)
                {
                    activeDocuments.Add(doc);

                    var dt = DateTime.Now;

                    // Strips the current millisecond and adds the interval. For example, at
                    // 10:00:00.250 with sec = 5, this adds 4750 ms, giving 10:00:05.000.
                    dt = dt.AddMilliseconds(sec * 1000.0 - (double)dt.Millisecond);

                    // When sec is shorter than the current millisecond fraction, the step above
                    // lands in the past, so one more interval is added.
                    if (dt < DateTime.Now)
                        dt += TimeSpan.FromSeconds(sec);

                    timerTimestamps.Add(dt);
                    // Running total of the items across every document scheduled here.
                    totalItemCount += doc.Items.Count;
                }

                // Called after the lock is released, once per scheduled document.
                StartTimerThread(engine);

            }
        }
    }

}
