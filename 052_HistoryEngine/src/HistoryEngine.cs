using System;
using System.Collections.Generic;
using System.IO;
using System.Timers;
using GrpcService.Services;
using HistoryEditor;
using Kernel;
using Kernel.Engine;
using Kernel.History;
using Kernel.Tag;
using Kernel.Helpers;
using System.Linq;
using System.Threading.Tasks;
using ConfigSuite.ProjectSettings;
using GrpcService.Services.ExchangeServices;
using System.Collections.Concurrent;
using System.Threading;
using HistoryItem = Kernel.History.HistoryItem;

namespace HistoryEngine
{
    public partial class HistoryEngine : AbstractEngine
    {
        #region private member
        private Dictionary<ITagProperty, ITagEvent> propertyEvents; // Dizionario dei tag attivi
        /// <summary>
        /// gestisce la comunicazione tra il server degli storici e il software
        /// </summary>
        private HistoryManager historyManager;
        /// <summary>
        /// Dizionario degli storici con il tag collegato
        /// </summary>
        private Dictionary<HistoryDocument, ITagEvent> documentEvents;
        /// <summary>
        /// Dizionario delle date per tag
        /// </summary>
        private Dictionary<string, List<DateTime>> lastWriteTimesByTag;
        /// <summary>
        /// storici presenti sul server
        /// </summary>
        private Dictionary<string, List<HistoryEngItem>> historyItemsByKey;
        /// <summary>
        /// lista dei citati documenti storici
        /// </summary>
        private List<HistoryDocument> documentList;
        /// <summary>
        /// tag engine
        /// </summary>
        private TimedTagRemover tagRemover;
        private bool isRegistered;
        /// <summary>
        /// historic directory
        /// </summary>
        private string historyFilePath;
        protected List<System.Timers.Timer> lstTimer;
        private Dictionary<string, List<HistoryTagValues>> tagValues;
        /// <summary>
        /// mutex che gestisce gli accessi al file di storico
        /// </summary>
        private Mutex readWriteMutex;
        /// <summary>
        /// internal worker task of HistoryEngine
        /// </summary>
        private Task backgroundTask;
        /// <summary>
        /// internal thread for thread.sleep
        /// </summary>
        private Thread workerThread;
        private static HistoryEngine instance;
        #endregion
        /// <summary>
        /// Mutex key to read and write a file with a unique key
        /// </summary>
        public const string MUTEX_KEY_READWRITE_FILE = "MUTEX_KEYFILE";
        #region public property
        public HistoryManager Manager { get { return historyManager; } }
        public Dictionary<string, List<HistoryEngItem>> TagsHistory { get { return historyItemsByKey; } }
        #endregion
        #region constructor
        public HistoryEngine()
        {
            propertyEvents = new Dictionary<ITagProperty, ITagEvent>();
            historyManager = new HistoryManager();
            documentEvents = new Dictionary<HistoryDocument, ITagEvent>();
            lastWriteTimesByTag = new Dictionary<string, List<DateTime>>();
            historyItemsByKey = new Dictionary<string, List<HistoryEngItem>>();
            tagRemover = new TimedTagRemover();
            historyFilePath = Path.Combine(Paths.HistoryPath, "History");
            lstTimer = new List<System.Timers.Timer>();
            tagValues = new Dictionary<string, List<HistoryTagValues>>();
            // The handlers are attached to static events, which keep a reference to this instance
            // for as long as they stay attached.
            GrpcService.Services.HistoryService.GetHistory += new GrpcService.Services.GetHistoryHandler(HandleGetHistory);
            GrpcService.Services.HistoryService.GetTagsHistory += new GrpcService.Services.GetTagsHistoryHandler(HandleGetTagsHistory);
            GrpcService.Services.HistoryService.GetFirstHistoricDateEvent += new GrpcService.Services.GetFirstHistoricDateHandler(GetFirstHistoricDate);
        }
        #endregion
        #region private method
        private HistoryItem[] GetHistoryItems(string tagName, DateTime start, DateTime end, long sampleInterval, double bucketsNumberOrWidth)
            => ReadHistory(tagName, start, end, sampleInterval, bucketsNumberOrWidth);

        /// <summary>
        /// Chiamato quando viene richiesto la restituzione della storicizzazione di un tag
        /// </summary>
        private HistoryItem[] HandleGetHistory(string tagName, DateTime start, DateTime end, long sampleInterval, double bucketsNumberOrWidth)
            => ReadHistory(tagName, start, end, sampleInterval, bucketsNumberOrWidth);

        private HistoryItem[] HandleGetTagsHistory(List<string> tagNames, DateTime start, DateTime end, long sampleInterval, double bucketsNumberOrWidth)
            => ReadTagsHistory(tagNames, start, end, sampleInterval, bucketsNumberOrWidth);

        private HistoryItem[] ReadHistory(string tagName, DateTime start, DateTime end, long sampleInterval, double bucketsNumberOrWidth)
        {
            //ritorno null se tagName è nullo
            if (string.IsNullOrEmpty(tagName))
            {
                // Callers get null, not an empty array, for an empty name or a tag with no history
                // configuration.
                return null;
            }
            HistoryEditor.HistoryItem item = Manager.GetHistoryItem(tagName);
            if (item == null) return null;
            //con il path è scritto su file
            List<HistoryItem> items;
            // Tags configured with a path are read from daily files; any other history type goes
            // to the database.
            if (item.HistoryType == (int)HistoryType.Path)
                items = GetHistoryFromOwnerFile(tagName, start, end, sampleInterval);
            else items = GetHistoryFromDatabase(tagName, item, start, end, bucketsNumberOrWidth);
            return items.ToArray();
        }

        /// <summary>
        /// gestisce la chiamata effettuata dalla storicizzazione per recuperare lo storico di più tag
        /// di cui si conosce il nome
        /// </summary>
        private HistoryItem[] ReadTagsHistory(List<string> tagNames, DateTime start, DateTime end, long sampleInterval, double bucketsNumberOrWidth)
        {
            // A null or empty list gives null, not an empty array.
            if (tagNames == null || tagNames.Count == 0) return null;

            List<HistoryItem> resultHistPathList = new List<HistoryItem>();
            List<string> visitedList = new List<string>();

            foreach (var tagName in tagNames)
            {
                // Names differing only in case count as the same tag, so each is answered once.
                if (visitedList.Contains(tagName, StringComparer.OrdinalIgnoreCase)) continue;

                // A missing manager discards everything gathered so far and returns null for the
                // whole request.
                if (Manager == null) return null;
                HistoryEditor.HistoryItem item = Manager.GetHistoryItem(tagName);
                //Path giusto
                if (item != null)
                {
                    //storico da file
                    if (item.HistoryType == (int)HistoryType.Path)
                    {
                        resultHistPathList.AddRange(GetHistoryFromOwnerFile(tagName, start, end, sampleInterval));
                        visitedList.Add(tagName);
                    }
                    //storico da sql
                    else
                    {
                        //recupero documento single table e verifico se contiene una tabella di storico quadra
                        //questa storicizzazione permette di ridurre numero di query perchè effettua una query della 
                        //somma di tutte le colonne
                        HistoryDocument singleTable = Manager.GetSingleTableDocument(tagName);
                        //se non c'è il singletable questa diventa la situazione standard di un tag alla volta
                        if (singleTable != null)
                        {
                            ///effettuo la query per recuperare tutti i tag
                            List<HistoryItem> resultHistList = GetHistoryFromDatabase(tagName, tagNames, item, start, end, bucketsNumberOrWidth);

                            //itero su ogni elemento del documento storico
                            foreach (var historyItem in singleTable.Items)
                            {
                                if (string.IsNullOrEmpty(historyItem.TagName)) continue;
                                ITypeString conversion = TagManager.GetRuntimeTagFromTagName(historyItem.TagName);

                                //itero per ogni tag
                                if (conversion is ITag conv)
                                {
                                    // Only the last '/'-separated segment is kept, e.g.
                                    // "Area/Temp" gives "Temp". It is compared with the requested
                                    // names without regard to case.
                                    string tagN = conv.Name.ValueString.Contains('/') ? conv.Name.ValueString.Split('/').Last() : conv.Name.ValueString;
                                    //i primi quattro controlli verificano se il tag che considero è nella chiamata
                                    //una vol fatto, controllo se non si tratta di un vettore di tag o un singolo tag
                                    //nel caso di vettore li itero, nel caso di un tag singolo lo storicizzo e aggiungo
                                    //alla storicizzaione
                                    if(tagNames.Contains(tagN, StringComparer.OrdinalIgnoreCase))
                                    {
                                        List<HistoryItem> historyTagList = resultHistList.Where(h => String.Equals(tagN, h.Tag, StringComparison.InvariantCultureIgnoreCase)).ToList();
                                        if (historyTagList != null) resultHistPathList.AddRange(historyTagList);
                                    }
                                    //aggiunto alla lista di quelli visitati
                                    visitedList.Add(tagN);
                                }
                                //caso di vettore
                                else if (conversion is AbstractVector vect) foreach (ITypeString tag in vect.GetTags())
                                    {
                                        if (tag is ITag vectorTag)
                                        {
                                            string tagN = vectorTag.Name.ValueString.Contains('/') ? vectorTag.Name.ValueString.Split('/').Last() : vectorTag.Name.ValueString;
                                            if (tagNames.Contains(tagN, StringComparer.OrdinalIgnoreCase))
                                            {
                                                List<HistoryItem> histTagList = resultHistList.Where(h => String.Equals(tagN, h.Tag, StringComparison.InvariantCultureIgnoreCase)).ToList();
                                                if (histTagList != null) resultHistPathList.AddRange(histTagList);
                                            }
                                            visitedList.Add(tagN);
                                        }
                                    }
                            }
                            // The requested name is marked too, because it may not match any
                            // document item name after the '/' split.
                            visitedList.Add(tagName);
                        }
                        //codice eseguito quando non è trovato il single table
                        else
                        {
                            List<HistoryItem> list = GetHistoryFromDatabase(tagName, item, start, end, bucketsNumberOrWidth);
                            resultHistPathList.AddRange(list);
                            visitedList.Add(tagName);
                        }
                    }
                }
            }
            return resultHistPathList.ToArray();
        }

        /// <summary>
        /// legge lo storico da File
        /// </summary>
        /// <param name="tagName"></param>
        /// <param name="start"></param>
        /// <param name="end"></param>
        /// <param name="interval"></param>
        /// <returns></returns>
        public List<HistoryItem> GetHistoryFromOwnerFile(string tagName, DateTime start, DateTime end, long interval)
        {
            List<HistoryEngItem> ret = new List<HistoryEngItem>();
            // Values not yet written to file are merged only when the span reaches within two
            // minutes of now. Older spans come from files alone.
            if (end.AddMinutes(2) > DateTime.Now)
                ret.AddRange(historyManager.GetUnsavedHistories(tagName));
            // The end is clamped after the unsaved check, so a future end still picks up unsaved
            // values, and the day loop never reads past today.
            if (end > DateTime.Now) end = DateTime.Now;
            DateTime firstDate = ZentaDex.Libs.SVHistory.getFirstHistoricDate(tagName);
            // Days before the first recorded date are skipped, so no files are opened for a span
            // that has no history.
            if (start < firstDate) start = firstDate;
            // Reads one daily file per step. The bound end.AddDays(1).AddTicks(-1) makes sure
            // end's own day is read even when start's time of day is later than end's: start 1st
            // 10:00, end 3rd 08:00 reads the 1st, 2nd and 3rd. Any extra day read here is removed
            // by the timestamp filter below.
            for (var dt = start; dt <= end.AddDays(1).AddTicks(-1); dt = dt.AddDays(1))
            {
                ret.AddRange(historyManager.GetHistoryDataFromFile(tagName, dt));
            }
            // Filters with inclusive bounds on both sides, then sorts. This interleaves unsaved
            // values with file values in time order before conversion.
            var items = ret.Cast<HistoryEngItem>()
                           .Where(s => s.Timestamp >= start.Ticks && s.Timestamp <= end.Ticks)
                           .OrderBy(s => s.Timestamp);
            return historyManager.ConvertItems(tagName, items.ToList(), interval);
        }
        /// <summary>
        /// restituisce lo storico da database
        /// </summary>
        /// <param name="tagName"></param>
        /// <param name="item"></param>
        /// <param name="start"></param>
        /// <param name="end"></param>
        /// <param name="bucketsNumber"></param>
        /// <returns></returns>
        public List<HistoryItem> GetHistoryFromDatabase(string tagName, HistoryEditor.HistoryItem item, DateTime start, DateTime end, double bucketsNumber)
        {
            return Manager.GetHistoryItemFromDatabase(tagName, null, item.DatabaseConnection, start, end, bucketsNumber);
        }

        /// <summary>
        /// Eseguo storicizzazione nel caso di unica table.
        /// Questo provvede alla riduzione delle query verso la table, visto che dovrebbero essere in numero minore di un
        /// document storico con multi tabelle(standard da piattaforma).
        /// Il tag da storicizzare secondo la chiamata è compreso nella lista dei tag di cui devo effettuare una query
        /// </summary>
        /// <param name="tagName">tag considerato in questo iterazione nello iteratore che ho effettuato su Manager.GetSingleTableDocument(tagName)</param>
        /// <param name="allTags">lista dei tag di cui effettuare la query della table</param>
        /// <param name="item">item storicio</param>
        /// <param name="start">start storicizzaione</param>
        /// <param name="end">end storicizzazione</param>
        /// <param name="bucketsNumber">bucket di campionamento</param> 
        /// <returns>ritorna la lista di storico trovato sulla table</returns>
        public List<HistoryItem> GetHistoryFromDatabase(string tagName, List<string> allTags, HistoryEditor.HistoryItem item, DateTime start, DateTime end, double bucketsNumber)
        {
            return Manager.GetHistoryItemFromDatabase(tagName, allTags, item.DatabaseConnection, start, end, bucketsNumber);
        }

        /// <summary>
        /// Chiamata che restituisce la data del primo storico presente sul server
        /// </summary>
        /// <param name="tagName"></param>
        /// <returns></returns>
        private DateTime GetFirstHistoricDate(string tagName)
        {
            return Manager.GetFirstHistoricDate(tagName);
        }

        /// <summary>
        /// restituisce il range di date degli storici
        /// </summary>
        /// <param name="from"></param>
        /// <param name="thru"></param>
        /// <returns></returns>
        private IEnumerable<DateTime> GetDateRange(DateTime from, DateTime thru)
        {
            // Days counts calendar days between the two dates. 1st 00:00 to 3rd 12:00 gives Days 2, so three dates:
            // the 1st, 2nd and 3rd at 00:00.
            return Enumerable.Range(0, thru.Date.Subtract(from.Date).Days + 1).Select(offset => from.AddDays(offset));
        }
        /// <summary>
        /// restituisce i valori storici di un range specifico di date
        /// </summary>
        /// <param name="tagNames"></param>
        /// <param name="start"></param>
        /// <param name="end"></param>
        /// <returns></returns>
        public Dictionary<string, IEnumerable<HistoryEngItem>> getHistoryData(List<string> tagNames, DateTime start, DateTime end)
        {
            Dictionary<string, IEnumerable<HistoryEngItem>> ret = new Dictionary<string, IEnumerable<HistoryEngItem>>();
            if (start > end) return ret;
            IEnumerable<DateTime> dates = GetDateRange(start, end);
            bool newMutex = false;
            // The mutex is named, so it is shared by every process using MUTEX_KEY_READWRITE_FILE.
            // With initiallyOwned true, the caller owns it only if it was just created; otherwise
            // it must wait for it.
            readWriteMutex = new Mutex(true, MUTEX_KEY_READWRITE_FILE, out newMutex);
            if (!newMutex) readWriteMutex.WaitOne();
            try
            {
            foreach (string tagName in tagNames)
            {
                List<HistoryEngItem> li = new List<HistoryEngItem>();
                foreach (DateTime day in dates)
                {
                    IList<HistoryEngItem> hist = new List<HistoryEngItem>();
                    hist = historyManager.GetHistoryDataFromFile(tagName, day);
                    if (hist.Count > 0)
                    {
                        foreach (HistoryEngItem h in hist)
                            li.Add(h);
                    }
                }
                if (li.Count > 0)
                {
                    // Where is deferred, so the filter runs each time the caller enumerates the
                    // result.
                    IEnumerable<HistoryEngItem> engItems = li.Where(d => d.Timestamp >= start.Ticks && d.Timestamp <= end.Ticks);
                    // tagNames must not repeat a name: Dictionary.Add throws ArgumentException on
                    // a duplicate key. Tags with no data in the span get no key at all.
                    ret.Add(tagName, engItems);
                }
            }
            }
            finally
            {
            // Must match the acquisition above, since a named mutex can only be released by the
            // thread that owns it.
            readWriteMutex.ReleaseMutex();
            readWriteMutex.Dispose();
            }
            return ret;
        }
        /// <summary>
        /// ritorna una sequenza di datetime che vanno dall'ora di start a quella di end
        /// </summary>
        /// <param name="start"></param>
        /// <param name="end"></param>
        /// <returns></returns>
        private List<DateTime> GetDays(DateTime start, DateTime end)
        {
            // Returns null, not an empty list, when the span is empty or reversed. The end is
            // exclusive: 1st 08:00 to 3rd 08:00 gives the 1st and 2nd.
            if (start >= end)
                return null;

            List<DateTime> dtRange = new List<DateTime>();

            for (DateTime dt = start; dt < end; dt = dt.AddDays(1))
            {
                // Building from Ticks gives a DateTime of Kind Unspecified whatever the Kind of
                // start.
                dtRange.Add(new DateTime(dt.Ticks));
            }
            return dtRange;
        }
        /// <summary>
        /// inizializza il tag in input
        /// </summary>
        /// <param name="tag"></param>
        private void WalkTags(ITypeString tag, bool triggerEvent)
        {
            if (tag == null)
                return;
            else if (tag is AbstractVector vt)
            {
                // Reset puts the vector back to its first element before walking it.
                vt.Reset();
                while (vt.MoveNext())
                    WalkTags(vt.Current, triggerEvent);
                return;
            }
            else if (tag is TagManager tm)
            {
                var tags = tm.Tags;
                for (int i = 0; i < tags.Count; i++)
                    WalkTags(tags[i] as ITypeString, triggerEvent);
                return;
            }
            else if (!(tag is ITag))
                return;

            SubscribeTag((ITag)tag, 0, triggerEvent);
        }
        /// <summary>
        /// inizializza il tag 
        /// </summary>
        /// <param name="tag"></param>
        /// <param name="id"></param>
        private void SubscribeTag(ITag tag, int id, bool triggerEvent)
        {
            // Value and Quality are subscribed separately, each with its own event.
            UpdateTagEvents(tag.Value, tag, id, triggerEvent);
            UpdateTagEvents(tag.Quality, tag, id, triggerEvent);
        }


        /// <summary>
        /// With triggerEvent false, any subscription is removed. With true: a property still
        /// subscribed to its stored event is left alone; a known but detached property gets a fresh
        /// event without recording; a new property is subscribed and may record its current value.
        /// </summary>
        private void UpdateTagEvents(ITagProperty property, ITag tag, int id, bool triggerEvent)
        {
            bool isNewProperty;
            if (triggerEvent)
            {
                isNewProperty = true;
                if (propertyEvents.ContainsKey(property))
                {
                    if (property.IsSubscribed(propertyEvents[property]))
                        return;
                    isNewProperty = false;
                }
            }
            else
            {
                // rimuovo la sottoscrizione esistente
                if (propertyEvents.ContainsKey(property))
                {
                    ITagEvent oldEvent = propertyEvents[property];
                    property.Subscribe(oldEvent, false, false);
                    propertyEvents.Remove(property);
                }
                return;
            }

            // The event is filled before Subscribe so it is complete as soon as it is attached.
            ITagEvent tagEvent = (ITagEvent)CreateEvent(EngEventType.Modified, TagEventType.TagValueChanged);
            tagEvent.Tag = tag;
            tagEvent.Info = property;
            tagEvent.Id = id;

            property.Subscribe(tagEvent, true, false);

            if (!isNewProperty)
            {
                // A reattached property replaces its stored event and returns before the initial
                // recording, so the value is recorded once per property.
                propertyEvents[property] = tagEvent;
                return;
            }

            propertyEvents.Add(property, tagEvent);

            // Only the property with Index 0 records an initial value.
            if (property.Index != 0)
                return;

            // Registro il valore iniziale solo se il server non è ridondante oppure non è in stato secondario
            if (ProjectSettingsHandler.IsAppRedundant
                && (RedundancyHelper.ServerStatus == RedundancyHelper.StatusOfServer.Secondary
                    || RedundancyHelper.ServerStatus == RedundancyHelper.StatusOfServer.Standby))
                return;

            string tagName = GetLastPathSegment(tag.Name.ValueString);
            historyManager.OnTagEvent(tagName, new HistoryEngItem(tag), false);
        }
        #endregion
    }
}
