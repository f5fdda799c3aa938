using Grpc.Core;
using Microsoft.AspNetCore.Mvc.Formatters;
using SVClientApi.Classes;
using SVClientApi.Data;
using ServiceCommonTypes.Tags;
using System;
using System.Collections.Generic;
using System.Linq;
using ConfigSuite.Security;
using Kernel.Security;
using ConfigSuite.ProjectSettings;

namespace WebAppServerApi.Classes
{
    /// <summary>
    /// Server-side state for one connected web viewer: open screens, pending updates per screen,
    /// doc reference counts, liveness, viewer tags, current user and login blocking.
    /// </summary>
    public class WebViewer
    {
        #region Properties

        #region Private

        /// <summary>
        /// Web viewer ID
        /// </summary>
        private string _id;

        /// <summary>
        /// Collection of tags with their properties and values
        /// </summary>
        private List<ViewerTagItem> _viewerTags;

        /// <summary>
        /// Dictionary that associates screen names with their dependent items
        /// </summary>
        private Dictionary<string, List<ChangedItemWithType>> _items;

        /// <summary>
        /// List with viewer screens
        /// </summary> 
        private List<string> _screens;

        /// <summary>
        /// List that maps items to docs for reference count
        /// </summary>
        private Dictionary<string, HashSet<string>> _itemsSubscribeByDoc;

        /// <summary>
        /// List of alive docs
        /// </summary>
        private Dictionary<string, int> _docsAlives;

        /// <summary>
        /// List with event items
        /// </summary>
        private List<AlarmEventHistItem> _eventItems;

        /// <summary>
        /// Set of property indexes
        /// </summary>
        private HashSet<string> _propertyIndexes;

        /// <summary>
        /// List of removed properties
        /// </summary>
        private List<string> _removedProperties;

        /// <summary>
        /// Dictionary that map alive property indexes to tags
        /// </summary>
        private Dictionary<string, int> _tagManagerVersion;

        /// <summary>
        /// Indicates whether the viewer needs to be reloaded
        /// </summary>
        private bool _needsReload;

        /// <summary>
        /// Count of viewer alive check that wasn't executed
        /// </summary>
        private int _count;

        /// <summary>
        /// Current user object
        /// </summary>
        private User _currentUser;

        /// <summary>
        /// Time of the last viewer activation
        /// </summary>
        private DateTime _activatedTime;

        /// <summary>
        /// Set only by BlockLogin. It is the start of the current login block.
        /// </summary>
        private DateTime _loginBlockedTime;
        /// <summary>
        /// Failed login attempts since the last reset or block.
        /// </summary>
        private int _loginAttempts;
        #endregion

        #region Public
        /// <summary>
        /// Web viewer ID
        /// </summary>
        public string Id { get => _id; set => _id = value; }

        /// <summary>
        /// Collection of tags with their properties and values
        /// </summary>
        public List<ViewerTagItem> ViewerTags { get => _viewerTags; set => _viewerTags = value; }

        /// <summary>
        /// Dictionary that associates screen names with their dependent items
        /// </summary>
        public Dictionary<string, List<ChangedItemWithType>> Items { get => _items; set => _items = value; }

        /// <summary>
        /// List with viewer screens
        /// </summary>
        public List<string> Screens { get => _screens; set => _screens = value; }

        /// <summary>
        /// List that maps items to docs for reference count
        /// </summary>
        public Dictionary<string, HashSet<string>> ItemsSubscribeByDoc { get => _itemsSubscribeByDoc; set => _itemsSubscribeByDoc = value; }

        /// <summary>
        /// List of alive docs
        /// </summary>
        public Dictionary<string, int> DocsAlives { get => _docsAlives; set => _docsAlives = value; }

        /// <summary>
        /// List with event items
        /// </summary>
        public List<AlarmEventHistItem> EventItems { get => _eventItems; set => _eventItems = value; }

        /// <summary>
        /// Set of property indexes
        /// </summary>
        public HashSet<string> PropertyIndexes { get => _propertyIndexes; set => _propertyIndexes = value; }

        /// <summary>
        /// List of removed properties
        /// </summary>
        public List<string> RemovedProperties { get => _removedProperties; set => _removedProperties = value; }

        /// <summary>
        /// Dictionary that map alive property indexes to tags
        /// </summary>
        public Dictionary<string, int> TagManagerVersion { get => _tagManagerVersion; set => _tagManagerVersion = value; }

        /// <summary>
        /// Indicates whether the viewer needs to be reloaded
        /// </summary>
        public bool NeedsReload { get => _needsReload; set => _needsReload = value; }

        /// <summary>
        /// Current user object
        /// </summary>
        public User CurrentUser { get => _currentUser; set => _currentUser = value; }

        /// <summary>
        /// Time of the last viewer activation
        /// </summary>
        public DateTime ActivatedTime { get => _activatedTime; set => _activatedTime = value; }
        public DateTime LoginBlockedTime { get => _loginBlockedTime; }

        public int LoginBlockSecondsLeft
        {
            get
            {
                // Converts the configured block length from minutes to seconds and subtracts the
                // seconds already elapsed since BlockLogin. For example, a 5-minute setting
                // blocked 120 seconds ago gives 300 - 120 = 180. The result goes negative once the
                // block has expired.
                int seconds = (int)new TimeSpan(0, ConfigSuite.ProjectSettings.ProjectSettingsHandler.SecuritySettings.LoginBlockedTime, 0).TotalSeconds;
                int diferenceTime = (int)(DateTime.Now - _loginBlockedTime).TotalSeconds;
                return seconds - diferenceTime;
            }
        }

        public int LoginAttempts { get => _loginAttempts; }
        /// <summary>
        /// True only while less than the configured number of minutes has passed since BlockLogin.
        /// Because the block time starts at DateTime.MinValue, a new viewer is never blocked.
        /// </summary>
        public bool IsLoginBlocked { get => DateTime.Now - _loginBlockedTime < new TimeSpan(0, ConfigSuite.ProjectSettings.ProjectSettingsHandler.SecuritySettings.LoginBlockedTime, 0); }

        /// <summary>
        /// True when SecurityHelper.CheckBlockLoginTries rejects the current attempt count. Callers
        /// then call BlockLogin.
        /// </summary>
        public bool ShouldBlockLogin { get => !SecurityHelper.CheckBlockLoginTries(_loginAttempts); }

        #endregion

        #endregion

        #region Class constructors
        /// <summary>
        /// Every collection starts empty and non-null. The user starts as the default user, and the
        /// viewer tags are loaded once here.
        /// </summary>
        public WebViewer()
        {
            Items = new Dictionary<string, List<ChangedItemWithType>>();
            Screens = new List<string>();
            ItemsSubscribeByDoc = new Dictionary<string, HashSet<string>>();
            DocsAlives = new Dictionary<string, int>();
            EventItems = new List<AlarmEventHistItem>();
            PropertyIndexes = new HashSet<string>();
            RemovedProperties = new List<string>();
            TagManagerVersion = new Dictionary<string, int>();
            CurrentUser = SecurityHandler.DefaultUser;
            ActivatedTime = DateTime.Now;
            // MinValue means no block has been set yet.
            _loginBlockedTime = DateTime.MinValue;

            LoadViewerTags();
        }
        #endregion

        #region Methods
        /// <summary>
        /// Add a item to the update dictionary
        /// </summary>
        /// <param name="item">Item for update</param>
        public void AddItemForUpdate(ChangedItemWithType item)
        {
            // Pending updates are kept per open screen. With no screens listed, the item is
            // dropped.
            foreach (string screen in Screens)
            {
                if (!Items.TryGetValue(screen, out List<ChangedItemWithType> itemsList))
                {
                    itemsList = new List<ChangedItemWithType>();
                    Items.Add(screen, itemsList);
                }

                // Each screen holds at most one pending entry per key. A newer change overwrites
                // the value and type of that entry instead of adding another.
                ChangedItemWithType itemForUpdate = itemsList.FirstOrDefault(i => i.Key == item.Key);

                if (itemForUpdate == null)
                {
                    // The same instance can go into several screen lists. A later in-place update
                    // through one list is then seen by all of them.
                    itemsList.Add(item);
                }
                else
                {
                    itemForUpdate.Value = item.Value;
                    itemForUpdate.Type = item.Type;
                }
            }
        }

        /// <summary>
        /// Incerement count property.
        /// </summary>
        public void IncrementCount()
        {
            // Must be called at least once between ResetCount calls, or IsAlive returns false.
            _count++;
        }

        /// <summary>
        /// Adds client tag referece cont to _docsAlive  in a syncronized manner 
        /// </summary>
        /// <param name="docName">Name od a viewer component/screen</param>
        public void IncrementCount(string docName)
        {
            if (DocsAlives == null)
            {
                DocsAlives = new Dictionary<string, int>();
            }

            var _docsAlives = DocsAlives;

            // Locks the dictionary instance itself. This is the same object that
            // ResetViewerDocsCount and CheckCloseDocs lock.
            lock (_docsAlives)
            {
                if (!DocsAlives.ContainsKey(docName))
                {
                    // The first reference to a doc starts its count at 1.
                    DocsAlives.Add(docName, 1);
                    return;
                }

                DocsAlives[docName]++;
            }
        }

        /// <summary>
        /// Reset count property.
        /// </summary>
        public void ResetCount()
        {
            _count = 0;
        }

        /// <summary>
        /// Reset the count of all alive docs for viewer
        /// </summary>
        public void ResetViewerDocsCount()
        {
            if (DocsAlives == null)
            {
                DocsAlives = new Dictionary<string, int>();
                return;
            }

            var _docsAlives = DocsAlives;

            lock (_docsAlives)
            {
                foreach (string doc in DocsAlives.Keys)
                {
                    // Keys are kept and only their counts are zeroed. Until a doc is incremented
                    // again, CheckCloseDocs reports it as closed.
                    DocsAlives[doc] = 0;
                }
            }
        }

        /// <summary>
        /// Check if this web viewer wasn't stopped or a docName is still binded to the viewer
        /// </summary>
        /// <returns> Bool that representing if a viewer is still alive </returns>
        public bool IsAlive()
        {
            // Any doc whose reference count is zero discards the pending updates of every screen,
            // not only that doc's updates.
            lock (Items)
            {
                if (CheckCloseDocs().Count > 0)
                {
                    Items.Clear();
                }
            }

            // The viewer is dead when no alive check was counted since the last ResetCount, or
            // when it tracks no docs. A null docs dictionary does not count as dead here.
            if (_count == 0 || _docsAlives?.Count == 0)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Check which docs are closed
        /// </summary>
        /// <returns>HashSet of keys whose pair value is 0 </returns>
        public HashSet<string> CheckCloseDocs()
        {
            // Collects docs whose reference count is exactly zero. Docs absent from the dictionary
            // are not reported.
            HashSet<string> closeDocs = new HashSet<string>();

            lock (_docsAlives)
            {
                foreach (var docKey in DocsAlives.Keys)
                {
                    if (DocsAlives[docKey] == 0)
                    {
                        closeDocs.Add(docKey);
                    }
                }
            }

            return closeDocs;
        }
        /// <summary>
        /// Checks whether any of the screen's tags are alive in other screens
        /// </summary>
        /// <param name="docName">Screen name</param>
        /// <param name="tags">Screen's tags</param>
        /// <returns> List ofscreen's tags that are not being used in other screens</returns>
        public List<string> CheckTagsToUnsubscribe(string docName, HashSet<string> tags)
        {
            List<string> notUsedTags = new List<string>();

            foreach (string tag in tags)
            {
                // The default KeyValuePair has a null Value. A null result therefore means no
                // other doc subscribes this tag. An empty tag set yields an empty list.
                var taglist = ItemsSubscribeByDoc.FirstOrDefault(kvp => kvp.Key != docName && kvp.Value != null && kvp.Value.Contains(tag));

                if (taglist.Value == null)
                {
                    notUsedTags.Add(tag);
                }
            }
            return notUsedTags;
        }

        /// <summary>
        /// Filters the server tag collection to retrieve all viewer tags
        /// </summary>
        private void LoadViewerTags()
        {
            ViewerTags = new List<ViewerTagItem>();

            // The viewer tags are a snapshot taken when this viewer is constructed. Later changes
            // in TagManager are not reflected here.
            List<Kernel.Tag.ITag> tags = Kernel.Tag.TagManager.GetViewerTags();

            foreach (Kernel.Tag.ITag tag in tags)
            {
                string tagName = tag.Name.ValueString;

                ViewerTagItem existentTag = new ViewerTagItem(tagName, (int)tag.Type, tag.InitialValue.Value);

                ViewerTags.Add(existentTag);
            }
        }

        /// <summary>
        /// Get Viewertag by tagname
        /// </summary>
        /// <param name="tagName">ViewerTag Name</param>
        /// <returns>ViewerTag object or null if a tag with that name doesn't exist</returns>
        public ViewerTagItem GetViewerTagValue(string tagName)
        {
            // A null or empty name, or a missing tag list, yields null instead of a search.
            if (string.IsNullOrEmpty(tagName) || ViewerTags == null)
            {
                return null;
            }

            foreach (var i in ViewerTags)
            {
                // Matching ignores case by upper-casing both names. The first match in list order
                // is returned.
                if (i.TagName.ToUpper() == tagName.ToUpper())
                {
                    return i;
                }
            }

            return null;
        }

        public void ResetLoginAttempts()
        {
            _loginAttempts = 0;
        }

        public void IncrementLoginAttempts()
        {
            _loginAttempts++;
        }

        public void BlockLogin()
        {
            _loginBlockedTime = DateTime.Now;
            // Attempts restart from zero, so after the block ends the full number of tries is
            // available again.
            ResetLoginAttempts();
        }
        #endregion
    }
}
