namespace WebAppServerApi.Classes
{
    using ConfigSuite;
    using ConfigSuite.ProjectSettings;
    using ConfigSuite.Security;
    using Kernel.Tag;
    using ServiceCommonTypes.Tags;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Threading;

    public class WebViewer
    {
        /// <summary>
        /// ID of the web viewer.
        /// </summary>
        private string m_id;

        /// <summary>
        /// List of the tags (Id + value) of the web viewer.
        /// </summary>
        private List<ViewerTagItem> m_viewerTags;

        /// <summary>
        /// Dictionary of the changed items by screen of the web viewer.
        /// </summary>
        private Dictionary<string, List<ChangedItemWithType>> m_items;

        /// <summary>
        /// List of the screens of the web viewer.
        /// </summary>
        private List<string> m_screens;

        /// <summary>
        /// Dictionary with the Items subscribe by doc
        /// </summary>
        private Dictionary<string, HashSet<string>> m_itemsSubscribeByDoc;

        /// <summary>
        /// Dictionary with the Docs alive
        /// </summary>
        private Dictionary<string, int> m_docsAlives;

        /// <summary>
        /// List of the Event items of the web viewer.
        /// </summary>
        private List<AlarmEventHistItem> m_eventItems;

        /// <summary>
        /// Set of the Properties Indexes of the web viewer.
        /// </summary>
        private HashSet<string> m_propertyIndexes;

        /// <summary>
        /// Set of the Removed Properties of the web viewer.
        /// </summary>
        private List<string> m_removedProperties;

        /// <summary>
        /// Storage the version of every Tag of the web viewer.
        /// </summary>
        private Dictionary<string, int> m_tagManagerVersion;

        /// <summary>
        /// If the web viewer needs to redraw the tags after reconnection with the backend.
        /// </summary>
        private bool m_needsReload;

        /// <summary>
        /// Web viewer number of requests.
        /// </summary>
        private int m_count;

        /// <summary>
        /// Security user attributes associates with the web viewer.
        /// </summary>
        private User m_currentUser;

        /// <summary>
        /// Time of log in of current user in the application, its used when a user log in, to set the expiry date.
        /// </summary>
        private DateTime m_activatedTime;
        public string Id { get => m_id; set => m_id = value; }
        public List<ViewerTagItem> ViewerTags { get => m_viewerTags; set => m_viewerTags = value; }
        public Dictionary<string, List<ChangedItemWithType>> Items { get => m_items; set => m_items = value; }
        public List<string> Screens { get => m_screens; set => m_screens = value; }
        public Dictionary<string, HashSet<string>> ItemsSubscribeByDoc { get => m_itemsSubscribeByDoc; set => m_itemsSubscribeByDoc = value; }
        public Dictionary<string, int> DocsAlives { get => m_docsAlives; set => m_docsAlives = value; }
        public List<AlarmEventHistItem> EventItems { get => m_eventItems; set => m_eventItems = value; }
        public HashSet<string> PropertyIndexes { get => m_propertyIndexes; set => m_propertyIndexes = value; }
        public List<string> RemovedProperties { get => m_removedProperties; set => m_removedProperties = value; }
        public Dictionary<string, int> TagManagerVersion { get => m_tagManagerVersion; set => m_tagManagerVersion = value; }
        public bool NeedsReload { get => m_needsReload; set => m_needsReload = value; }
        public User CurrentUser { get => m_currentUser; set => m_currentUser = value; }
        public DateTime ActivatedTime { get => m_activatedTime; set => m_activatedTime = value; }

        /// <summary>
        /// Used to store the last login block time when the limits are reached, initial value its <see cref="DateTime.MinValue"/>, to not lock login if the application just start.
        /// </summary>
        private DateTime m_loginBlockedTime = DateTime.MinValue;

        /// <summary>
        /// Gets the last login blocked time, used for inform the login time left.
        /// </summary>
        public DateTime LoginBlockedTime => m_loginBlockedTime;

        /// <summary>
        /// Gets the number of seconds left to unblock the login.
        /// </summary>
        public int LoginBlockSecondsLeft
        {
            get
            {
                // The setting is passed as the minutes argument, so a value of 5 gives a
                // five-minute block. If the block started 90 seconds ago, 300 - 90 leaves 210
                // seconds. Once the block has run out, the result is negative.
                TimeSpan duration = new(0, ProjectSettingsHandler.SecuritySettings.LoginBlockedTime, 0);
                TimeSpan elapsed = DateTime.Now - m_loginBlockedTime;
                TimeSpan timeLeft = duration - elapsed;

                return (int)timeLeft.TotalSeconds;
            }
        }

        private int m_loginAttempts = 0;
        /// <summary>
        /// Gets actual login attempts number
        /// </summary>
        public int LoginAttempts => m_loginAttempts;

        /// <summary>
        /// Gets whether login is blocked or not
        /// </summary>
        public bool IsLoginBlocked
        {
            get
            {
                // This value goes into the minutes position of the TimeSpan, so it is read as
                // minutes, the same as in LoginBlockSecondsLeft.
                int blockSeconds = ProjectSettingsHandler.SecuritySettings.LoginBlockedTime;
                TimeSpan duration = new(0, blockSeconds, 0);
                TimeSpan elapsed = DateTime.Now - m_loginBlockedTime;
                // Because m_loginBlockedTime starts at DateTime.MinValue, the elapsed time is huge
                // until BlockLogin runs, so a freshly started viewer is never blocked.
                return elapsed < duration;
            }
        }

        /// <summary>
        /// Gets whether actual login attempts are 
        /// greater than login attemps indicated in the project properties settings
        /// </summary>
        public bool ShouldBlockLogin
        {
            get
            {
                // CheckBlockLoginTries returns true while more tries are still allowed, so its
                // negation means the attempt limit has been reached.
                return !SecurityHelper.CheckBlockLoginTries(m_loginAttempts);
            }
        }

        public WebViewer()
        {
            Items = new Dictionary<string, List<ChangedItemWithType>>();
            Screens = new List<string>();
            LoadViewerTagItems();
            ItemsSubscribeByDoc = new Dictionary<string, HashSet<string>>();
            DocsAlives = new Dictionary<string, int>();
            EventItems = new List<AlarmEventHistItem>();
            PropertyIndexes = new HashSet<string>();
            RemovedProperties = new List<string>();
            TagManagerVersion = new Dictionary<string, int>();
            // A new viewer starts as the default user until someone signs in.
            CurrentUser = Kernel.Security.SecurityHandler.DefaultUser;
            // The time is set at construction and is replaced when a user signs in, which sets the
            // expiry.
            ActivatedTime = DateTime.Now;
        }

        public void AddItemForUpdate(ChangedItemWithType item)
        {
            /// Look in the items of the web viewer, add the changed item with the TAG value. 
            try
            {
                // The same item instance is added to every screen that does not hold this key yet.
                // A screen with no entry in Items gets a new list containing just this item.
                foreach (string i in Screens)
                {
                    List<ChangedItemWithType>? s;
                    if (Items.TryGetValue(i, out s))
                    {
                        ChangedItemWithType? iwt = s.FirstOrDefault(i => i.Key == item.Key);

                        if (iwt != null)
                        {
                            // An existing entry for the key is updated in place, so each screen
                            // keeps one entry per key, holding the latest type and value.
                            iwt.Type = item.Type;
                            iwt.Value = item.Value;
                        }
                        else
                        {
                            s.Add(item);
                        }
                    }
                    else
                    {
                        s = new List<ChangedItemWithType>
                        {
                            item
                        };
                        Items.Add(i, s);
                    }
                }
            }
            catch
            {
                // If anything fails, all pending changes for all screens are discarded instead of
                // leaving them partly updated.
                Items.Clear();
            }
        }

        public void IncrementCount()
        {
            m_count++;
        }

        /// <summary>
        /// Increments the alive counter for the specified document name.
        /// </summary>
        /// <remarks>If the document name does not exist in the collection, it is added with a counter
        /// initialized to 1. This method is thread-safe.</remarks>
        /// <param name="docName">The name of the document whose alive count will be incremented. Cannot be null.</param>
        public void IncrementCount(string docName)
        {
            var lockTaken = false;

            try
            {
                var docsAlives = DocsAlives;
                if (docsAlives != null)
                {
                    // The lock is taken on the local reference, so other threads using the same
                    // dictionary instance are excluded while the counter changes.
                    Monitor.Enter(docsAlives, ref lockTaken);
                    if (DocsAlives.ContainsKey(docName))
                    {
                        DocsAlives[docName]++;
                    }
                    else
                    {
                        DocsAlives.Add(docName, 1);
                    }
                }
                else
                {
                    // When the dictionary was null, only an empty one is created, and this call
                    // does not count docName.
                    DocsAlives = new Dictionary<string, int>();
                }
            }
            finally
            {
                if (lockTaken)
                    Monitor.Exit(DocsAlives!);
            }
        }

        /// <summary>
        /// Reset the count of the web viewer.
        /// </summary>
        public void ResetCount()
        {
            m_count = 0;
        }

        /// <summary>
        /// Resets the alive counter for all viewer documents to zero.
        /// </summary>
        /// <remarks>This method thread-safely updates the document alive counters in the DocsAlives
        /// collection. If DocsAlives is null, it is initialized before resetting.</remarks>
        public void ResetViewerDocsCount()
        {
            if (DocsAlives == null)
                DocsAlives = new Dictionary<string, int>();
            var docsAlives = DocsAlives!;
            var lockTaken = false;

            try
            {
                Monitor.Enter(docsAlives, ref lockTaken);
                // Assigning to an existing key does not change the dictionary's structure, so on
                // .NET 6 the enumeration over Keys is not invalidated.
                foreach (var document in DocsAlives.Keys)
                {
                    // Every known document is set to 0. Documents that call
                    // IncrementCount(docName) before the next CheckCloseDocs move above 0, and the
                    // rest are reported as closed.
                    DocsAlives[document] = 0;
                }
            }
            finally
            {
                if (lockTaken)
                    Monitor.Exit(docsAlives);
            }
        }

        /// <summary>
        /// Identifies if the web viewer is not answering to the backend request.
        /// </summary>
        /// <returns>
        /// Return <see langword="true"/> if it is alive.
        /// </returns>
        public bool IsAlive()
        {
            var lockTaken = false;

            try
            {
                // Items is the lock object, so pending changes are not cleared while another
                // holder of this lock is working with them.
                Monitor.Enter(Items, ref lockTaken);
                // m_count counts requests since the last ResetCount. Zero means the client sent
                // nothing in that period, so its pending changes are dropped and it is reported as
                // not alive.
                if (m_count == 0)
                {
                    Items.Clear();
                    return false;
                }
                return true;
            }
            catch
            {
                // Any failure drops the pending changes and the method returns false, the same
                // result as an inactive viewer.
                Items.Clear();
            }
            finally
            {
                if (lockTaken)
                    Monitor.Exit(Items);
            }

            return false;
        }

        /// <summary>
        /// Finds if the web viewer of the session have document or documents close.
        /// </summary>
        /// <returns>The document with value = 0.</returns>
        public HashSet<string> CheckCloseDocs()
        {
            // Documents whose counter is 0 are the ones that did not report since the last
            // ResetViewerDocsCount.
            var listOfClose = new HashSet<string>();

            lock (DocsAlives)
            {
                // Retrives close docs
                foreach (var doc in DocsAlives.Keys)
                {
                    if (DocsAlives[doc] == 0)
                    {
                        listOfClose.Add(doc);
                    }
                }
            }

            return listOfClose;
        }

        /// <summary>
        /// Checks which tags must be unsubscribed if the specified document is closed.
        /// </summary>
        /// <remarks>This method identifies tags that are only referenced by the specified document and
        /// should be unsubscribed if that document is closed. Tags referenced by other documents are
        /// excluded from the returned list.</remarks>
        /// <param name="docName">The name of the document to check for tag subscriptions.
        /// </param>
        /// <param name="tags">A <see cref="HashSet{T}"/> of tag names to evaluate. Only tags that are not referenced by any other document
        /// will be included in the result.
        /// </param>
        /// <returns>A <see cref="List{T}"/> containing the names of tags that are not referenced by any other document.
        /// Returns an empty list if no such tags exist.
        /// </returns>
        public List<string> CheckTagsToUnsubscribe(string docName, HashSet<string> tags)
        {
            var listToUnsub = new List<string>();

            // An empty tags set returns an empty list.
            foreach (var tag in tags)
            {
                // When no other document matches, FirstOrDefault on the dictionary returns a
                // default KeyValuePair whose Value is null. A null Value therefore means no other
                // document subscribes to the tag. The entry for docName itself is skipped, so its
                // own subscription never keeps a tag alive.
                var docSubCotains = ItemsSubscribeByDoc.FirstOrDefault(kvp => kvp.Key != docName && kvp.Value is not null && kvp.Value.Contains(tag)).Value == null;
                if (docSubCotains)
                    listToUnsub.Add(tag);
            }

            return listToUnsub;
        }

        private void LoadViewerTagItems()
        {
            try
            {
                var viewerTags = TagManager.GetViewerTags();

                // The list is created only after GetViewerTags succeeds. If that call throws,
                // ViewerTags stays null. If a later tag throws, the list holds only the tags read
                // before it.
                ViewerTags = new List<ViewerTagItem>();
                foreach (var tag in viewerTags)
                {
                    string tgValue = tag.Name.ValueString;
                    if (tgValue.Contains("/"))
                    {
                        // Only the text after the last "/" is kept, so "Area/Pump1" is stored as
                        // "Pump1". Lookups by name must use this short form.
                        tgValue = tgValue.Split("/").Last();
                    }

                    ViewerTagItem viewerTag = new(tgValue, (int)tag.Type, tag.InitialValue.Value);
                    ViewerTags.Add(viewerTag);
                }
            }
            catch { }
        }

        /// <summary>
        /// Gets a TAG object with the value of the the tag name specified.
        /// </summary>
        public ViewerTagItem? GetViewerTagValue(string tagName)
        {
            try
            {
                if (ViewerTags != null)
                {
                    if (!string.IsNullOrEmpty(tagName))
                    {
                        foreach (ViewerTagItem tv in ViewerTags)
                        {
                            // The comparison ignores case, and the first match in list order is
                            // returned.
                            if (tv.TagName.ToUpper() == tagName.ToUpper())
                            {
                                return tv;
                            }
                        }
                    }
                }
            }
            catch { }

            // Also returned when ViewerTags is null, the name is null or empty, no tag matches, or
            // the lookup throws.
            return null;
        }

        /// <summary>
        /// Reset the login attempts of the web viewer.
        /// </summary>
        public void ResetLoginAttempts()
        {
            m_loginAttempts = 0;
        }

        /// <summary>
        /// Increment the login attempts of the web viewer.
        /// </summary>
        public void IncrementLoginAttempts()
        {
            m_loginAttempts++;
        }

        /// <summary>
        /// Blocks the login and saves the lock time.
        /// </summary>
        public void BlockLogin()
        {
            // Attempts are cleared together with setting the block time, so counting starts again
            // from zero once the block expires.
            ResetLoginAttempts();
            m_loginBlockedTime = DateTime.Now;
        }
    }
}
