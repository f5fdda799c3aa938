/*
 * Holds the server-side state of one web viewer session: tag changes queued for each open screen,
 * per-document read counters, per-document tag subscriptions and login throttling.
 * AddItemForUpdate copies each change into the queue of every screen in Screens, merging by Key so
 * each screen keeps only the latest value per key. Read tracking works in periods: IncrementCount
 * and IncrementCount(docName) raise counters, IsAlive and CheckCloseDocs read them, and ResetCount
 * and ResetViewerDocsCount zero them. Login blocking is time-based, measured from BlockLogin
 * against the minutes set in ProjectSettingsHandler.
 */
using ConfigSuite.ProjectSettings;
using Kernel;
using Kernel.Tag;
using System;
using System.Collections.Generic;
using System.Linq;

namespace WebAppServerApi.Classes
{
    public class WebViewer
    {
        /// <summary>
        /// Session-wide activity counter, raised by IncrementCount, zeroed by ResetCount and read
        /// by IsAlive.
        /// </summary>
        private int aliveCount;
        /// <summary>
        /// MinValue means the login was never blocked. DateTime.Now minus MinValue is far larger
        /// than any block span, so IsLoginBlocked stays false until BlockLogin runs.
        /// </summary>
        private DateTime loginBlockedTime = DateTime.MinValue;

        public string Id { get; set; }
        public List<ViewerTagItem> ViewerTags { get; set; }

        /// <summary>
        /// Keyed by screen name. Each list holds at most one entry per item Key, because
        /// AddItemForUpdate updates a matching entry in place instead of adding a second one.
        /// </summary>
        public Dictionary<string, List<ServiceCommonTypes.Tags.ChangedItemWithType>> Items { get; set; }
        public List<string> Screens { get; set; }
        /// <summary>
        /// Maps a document name to its tag names. CheckTagsToUnsubscribe reads it to find the tags
        /// that no other document still uses.
        /// </summary>
        public Dictionary<string, HashSet<string>> ItemsSubscribeByDoc { get; set; }

        //aumentado por cada leitura de documento e zerado em ResetViewerDocsCount.
        public Dictionary<string, int> DocsAlives { get; set; }
        public List<AlarmEventHistItem> EventItems { get; set; }
        public HashSet<string> PropertyIndexes { get; set; }

        public List<string> RemovedProperties { get; set; } //lista de propriedades a serem removidas no client

        public Dictionary<string, int> TagManagerVersion { get; set; } //versão atual do tag-manager, para cada propriedade da edificação
        public bool NeedsReload { get; set; } //quando true indica que deve-se recarregar o viewer(edifício) e as classes e tags devem ser novamente lidas do servidor
        public ConfigSuite.Security.User CurrentUser { get; set; }
        public DateTime ActivatedTime { get; set; }
        public DateTime LoginBlockedTime { get { return loginBlockedTime; } }
        /// <summary>
        /// Converts the configured minutes to seconds and subtracts the whole seconds elapsed since
        /// the block. Example: with a 5 minute setting and a block 70.6 seconds ago, the result is
        /// 300 - 70 = 230. The value becomes negative once the block has ended.
        /// </summary>
        public int LoginBlockSecondsLeft
        {
            get 
            {
                TimeSpan ts = DateTime.Now - LoginBlockedTime;
                TimeSpan block = new TimeSpan(0, ProjectSettingsHandler.SecuritySettings.LoginBlockedTime,0);
                int i = (int)ts.TotalSeconds;
                int d = (int)block.TotalSeconds;
                return d - i;
            }
        }
        public int LoginAttempts { get; private set; }
        /// <summary>
        /// True while fewer than the configured number of minutes have passed since BlockLogin.
        /// </summary>
        public bool IsLoginBlocked 
        { 
            get 
            { 
                return (DateTime.Now - LoginBlockedTime) < new TimeSpan(0, ProjectSettingsHandler.SecuritySettings.LoginBlockedTime, 0); 
            } 
        }

        /// <summary>
        /// The attempt limit is not in this class; SecurityHelper decides whether the current count
        /// is still acceptable.
        /// </summary>
        public bool ShouldBlockLogin 
        { 
            get
            {
                return !ConfigSuite.Security.SecurityHelper.CheckBlockLoginTries(LoginAttempts); 
            } 
        }
        public WebViewer()
        {
            Items = new Dictionary<string, List<ServiceCommonTypes.Tags.ChangedItemWithType>>();
            Screens = new List<string>();
            RemovedProperties = new List<string>();
            TagManagerVersion = new Dictionary<string, int>();
            ActivatedTime = DateTime.Now;
            CurrentUser = Kernel.Security.SecurityHandler.DefaultUser;
            DocsAlives = new Dictionary<string, int>();
            EventItems = new List<AlarmEventHistItem>();
            PropertyIndexes= new HashSet<string>();
            ItemsSubscribeByDoc=new Dictionary<string, HashSet<string>>();

            // Runs last and reads TagManager once, so ViewerTags reflects the viewer tags as they
            // were at construction.
            LoadViewerTagCollection();

        }

        /// <summary>
        /// Only screens currently listed in Screens receive the change; with Screens empty, the
        /// item is dropped. The same object is added to every screen's list, so updating an
        /// existing entry's Type and Value is visible in each list that holds that object.
        /// </summary>
        public void AddItemForUpdate(ServiceCommonTypes.Tags.ChangedItemWithType item)
        {
            foreach (var doc in Screens)
            {
                List<ServiceCommonTypes.Tags.ChangedItemWithType> items;
                if (!Items.TryGetValue(doc, out items))
                {
                    items = new List<ServiceCommonTypes.Tags.ChangedItemWithType>();
                    Items.Add(doc, items);
                }

                // Linear search by Key, so the cost grows with the number of items queued per
                // screen.
                var existItem = items.FirstOrDefault(x => x.Key == item.Key);
                if (existItem != null)
                {
                    existItem.Type = item.Type;
                    existItem.Value = item.Value;
                }
                else
                    items.Add(item);
            }
        }

        public void IncrementCount()
        {
            aliveCount++;
        }
        /// <summary>
        /// Recreates the dictionary if the public setter left it null. It then counts reads per
        /// document under a lock on the dictionary, starting a new document at 1.
        /// </summary>
        public void IncrementCount(string docName)
        {
            if(DocsAlives == null)
                DocsAlives = new Dictionary<string, int>();
            lock (DocsAlives)
            {
                if (DocsAlives.ContainsKey(docName))
                    DocsAlives[docName]++;
                else
                    DocsAlives.Add(docName, 1);
            }


        }
        public void ResetCount()
        {
            aliveCount = 0;
        }
        /// <summary>
        /// Keeps every known document key but sets its count to 0. A document that is not read
        /// again before CheckCloseDocs will then be reported as closed.
        /// </summary>
        public void ResetViewerDocsCount()
        {
            if (DocsAlives != null)
            {
                lock (DocsAlives)
                {
                    foreach (var key in DocsAlives.Keys)
                    {
                        DocsAlives[key] = 0;
                    }
                }
            }
            else
                DocsAlives = new Dictionary<string, int>();
        }
        /// <summary>
        /// Returns true if there was any activity since the last ResetCount. Otherwise it clears
        /// the queued updates for all screens under a lock on Items and returns false. The
        /// lockTaken flag makes sure Exit runs only if Enter actually acquired the lock.
        /// </summary>
        public bool IsAlive()
        {
            if (aliveCount != 0)
                return true;
            bool lockTaken = false;
            try
            {
                System.Threading.Monitor.Enter(Items, ref lockTaken);
                Items.Clear();
            }
            finally
            {
                if (lockTaken) System.Threading.Monitor.Exit(Items);
            }

            return false;
        }

        /// <summary>
        /// Returns documents with a zero count, meaning no reads since the last reset. A document
        /// that was never read has no key, so it is never reported.
        /// </summary>
        public HashSet<string> CheckCloseDocs()
        {
            HashSet<string> result = new HashSet<string>();
            lock (DocsAlives)
            {
                foreach (var item in DocsAlives.Keys)
                {
                    if (DocsAlives[item] == 0)
                        result.Add(item);
                }
            }
            return result;

        }

        /// <summary>
        /// Keeps a tag only if no other document's set contains it. FirstOrDefault on a dictionary
        /// yields a default pair with a null Value when nothing matches. Example: closing "A", tag
        /// "t1" also listed under "B" is not returned, while "t2", found only under "A", is
        /// returned.
        /// </summary>
        public List<string> CheckTagsToUnsubscribe(string docName,HashSet<string> tags)
        {
            List<string> result = new List<string>();
            foreach(var tag in tags)
            {
                if (ItemsSubscribeByDoc.FirstOrDefault(kvp => kvp.Key != docName && kvp.Value != null && kvp.Value.Contains(tag)).Value == null)
                   result.Add(tag);
            }
            return result;
        }

        //Carregar listagem de tags de viewer da cena, usado posteriormente nas pesquisas para evitar parse de strings com nome de equipamento
        private void LoadViewerTagCollection()
        {
            List<ITag> allViewerTags = TagManager.GetViewerTags();
            string documentPath = "";

            ViewerTags = new List<ViewerTagItem>();
            foreach (ITag viewerTag in allViewerTags)
            {
                documentPath = viewerTag.Name.ValueString;  //combina caminho do ecrã com o nome da tag

                // Keeps only the text after the last slash, so "x/y/z" becomes "z". A name with no
                // slash is used whole.
                if (documentPath.Contains("/"))
                {
                    documentPath = documentPath.Split("/").Last();
                }

                ViewerTagItem item = new ViewerTagItem(documentPath, (int)viewerTag.Type, viewerTag.InitialValue.Value);
                ViewerTags.Add(item);
            }
        }
        public ViewerTagItem GetViewerTagValue(string tagName)
        {
            if (ViewerTags == null)
                return null;

            if (string.IsNullOrEmpty(tagName))
                return null;

            foreach (ViewerTagItem item in ViewerTags)
            {
                if (item.TagName == null)
                    continue;

                // Matching ignores spaces and letter case, so "Tag A" matches "taga". The first
                // match in load order wins.
                if (item.TagName.Replace(" ","").ToUpper() == tagName.Replace(" ", "").ToUpper())
                    return item;
            }

            return null;
        }
        public void ResetLoginAttempts()
        {
            LoginAttempts = 0;
        }
        public void IncrementLoginAttempts()
        {
            LoginAttempts++;
        }
        /// <summary>
        /// Zeroes the attempt count so counting starts over after the block.
        /// </summary>
        public void BlockLogin()
        {
            //remove login attempts
            ResetLoginAttempts();
            //block login
            loginBlockedTime = System.DateTime.Now;
        }
    }
}
