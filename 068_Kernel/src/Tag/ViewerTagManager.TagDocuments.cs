using System;
using System.Collections.Generic;
using System.Timers;
using Kernel.Clients;
using Kernel.Helpers;

namespace Kernel.Tag
{
    /// <summary>
    /// Used to: 
    /// 1) Create tags dynamically through the tags client engine
    /// 2) Provide static access to tags
    /// </summary>
    public partial class ViewerTagManager
    {		
        #region External

        /// <summary>
        /// Returns all notification info from the notifications group passed as parameter
        /// </summary>
        /// <param name="groupName">Name of the notoification group</param>
        /// <returns>List of Dictionaries containing notification info</returns>
        public static List<Dictionary<string, string>> GetNotificationInfo(string groupName)
        {
            return m_tstRTagActions.GetNotificationInfo(groupName);
        }

        /// <summary>
        /// Returns info from the notification passed as parameter
        /// </summary>
        /// <param name="groupName"></param>
        /// <param name="notificationAlias"></param>
        /// <returns>Dictionary containing notification info</returns>
        public static Dictionary<string, string> GetNotificationInfo(string groupName, string notificationAlias)
        {
            return m_tstRTagActions.GetNotificationInfo(groupName, notificationAlias);
        }

        /// <summary>
        /// Creates a notification with the specified alias and info in the group specified as parameter
        /// </summary>
        /// <param name="groupName"></param>
        /// <param name="alias"></param>
        /// <param name="properties">Dictionary containing notification info</param>
        /// <returns>0: Success, 1: The notification group specified not found, 2: Error, 3: Duplicated alias</returns>
        public static int CreateNotification(
            string groupName,
            string alias,
            Dictionary<string, string> properties)
        {
            return m_tstRTagActions.CreateNotification(groupName, alias, properties);
        }

        /// <summary>
        /// Deletes the specified notification of the specified group
        /// </summary>
        /// <param name="groupName"></param>
        /// <param name="alias"></param>
        /// <returns>0: Success, 1: The notification group specified not found, 2: Error, 3: The specified notification was not found</returns>
        public static int DeleteNotification(string groupName, string alias)
        {
            return m_tstRTagActions.DeleteNotification(groupName, alias);
        }


        #endregion

        // The cached fake tags of GetFakeTag for the integer and string types (the other types use the viewer tag
        // fields).
        private static TagInteger fakeIntegerTag;
        private static TagString fakeStringTag;

        /// <summary>
        /// Gets a fake Tag filled with hard coded value. Used for backups
        /// </summary>
        /// <param name="tagType">Type of tag</param>
        /// <returns>A fake tag of desired type</returns>
        public static ITypeString GetFakeTag(string tagType)
        {
            // Each known type returns one cached instance that is created on first use, so callers
            // share the same object across calls.
            switch (tagType)
            {
                case "Integer":
                    if (fakeIntegerTag == null)
                        fakeIntegerTag = new TagFactory().Create(EnumTagType.Integer) as TagInteger;

                    return fakeIntegerTag;
                case "Boolean":
                    if (m_tgBoolIsPartOfRecipe == null)
                        m_tgBoolIsPartOfRecipe = new TagFactory().Create(EnumTagType.Boolean) as TagBool;

                    return m_tgBoolIsPartOfRecipe;
                case "Float":
                    if (m_tgMilliSeconds == null)
                        m_tgMilliSeconds = new TagFactory().Create(EnumTagType.Float) as TagFloat;

                    return m_tgMilliSeconds;
                case "String":
                    if (fakeStringTag == null)
                        fakeStringTag = new TagFactory().Create(EnumTagType.String) as TagString;

                    return fakeStringTag;
                case "DateTime":
                    if (m_tgDateCurrentTime == null)
                        m_tgDateCurrentTime = new TagFactory().Create(EnumTagType.DateTime) as TagDateTime;

                    return m_tgDateCurrentTime;
            }

            // An unknown type name gets a fresh None tag on every call. This result is not cached.
            return new TagFactory().Create(EnumTagType.None);
        }


        public static bool Create(string docName)
        {
            // Until the client engine is set, every facade method here returns false or an empty
            // list instead of throwing.
            if (m_tstRTagActions == null)
            {
                return false;
            }

            return m_tstRTagActions.Create(docName);
        }


        public static bool CreateTag(
                string docName,
                string tagName,
                string type)
        {
            if (m_tstRTagActions == null)
                return false;

            return m_tstRTagActions.CreateTag(
                    docName,
                    tagName,
                    type);
        }

        public static bool CreateDataTypeTag(
            string docName,
            string tagName,
            string type)
        {
            if (m_tstRTagActions == null)
                return false;

            return m_tstRTagActions.CreateDataTypeTag(
                docName,
                tagName,
                type);
        }


        public static bool CreateArray(
            string docName,
            string tagName,
            string type,
            int dim1,
            int dim2,
            int dim3)
        {
            if (m_tstRTagActions == null)
                return false;

            return m_tstRTagActions.CreateArray(
                docName,
                tagName,
                type,
                dim1,
                dim2,
                dim3);

        }

        /// <summary>
        /// Copies child tags
        /// </summary>
        /// <param name="tagToCopy"></param>
        /// <param name="tagToPaste"></param>
        /// <param name="CopyAllProperties"></param>
        /// <returns>Result code: 0: Success, 1:Error, 2: The original tag was not found,
        /// 3: The destination tag was not found, 4: Tags have different types</returns>
        public static int CopyDataTypes(string tagToCopy, string tagToPaste, bool CopyAllProperties)
        {
            return m_tstRTagActions.CopyDataTypes(tagToCopy, tagToPaste, CopyAllProperties);
        }



        public static bool CreateDynamicTag(
    string docName,
    string tagName,
    string type)
        {
            if (m_tstRTagActions == null)
                return false;

            return m_tstRTagActions.CreateDynamicTag(docName,
                    tagName,
                    type);
        }


        public static bool DeleteTag(string tagName)
        {

            if (m_tstRTagActions == null)
                return false;

            return m_tstRTagActions.DeleteTag(tagName);
        }


        public static List<string> GetCommunicationInfo(string tagName)
        {
            if (m_tstRTagActions == null)
                return new List<string>();

            return m_tstRTagActions.GetCommunicationInfo(tagName);
        }


        public static List<string> GetSimulationInfo(string tagName)
        {
            if (m_tstRTagActions == null)
                return new List<string>();

            return m_tstRTagActions.GetSimulationInfo(tagName);
        }


        public static List<string> GetHistoryInfo(string tagName)
        {
            if (m_tstRTagActions == null)
                return new List<string>();

            return m_tstRTagActions.GetHistoryInfo(tagName);
        }


        public static List<string> GetAlarmHistoryInfo(string tagName)
        {
            if (m_tstRTagActions == null)
                return new List<string>();

            return m_tstRTagActions.GetAlarmHistoryInfo(tagName);
        }


        public static List<string> GetAlarmInfo(string tagName)
        {
            if (m_tstRTagActions == null)
                return new List<string>();

            return m_tstRTagActions.GetAlarmInfo(tagName);
        }


        public static List<string> GetTriggersInfo(string tagName)
        {
            if (m_tstRTagActions == null)
                return new List<string>();

            return m_tstRTagActions.GetTriggersInfo(tagName);
        }


        public static List<string> GetListOfTags(string docName)
        {
            if (m_tstRTagActions == null)
                return new List<string>();

            return m_tstRTagActions.GetListOfTags(docName);
        }


        /// <summary>
        /// Creates a tageGroup on the ViewerTags server
        /// </summary>
        /// <param name="groupName">Name of the group</param>
        /// <returns>True is succeeds</returns>
        public static bool CreateTagsGroup(string groupName)
        {
            if (m_tstRTagActions == null)
                return false;

            return m_tstRTagActions.CreateTagsGroup(groupName);
        }


        /// <summary>
        /// Deletes the specified tagsGroup
        /// </summary>
        /// <param name="groupName">Name of the group</param>
        /// <returns>True is succeeds</returns>
        public static bool DeleteTagsGroup(string groupName)
        {
            if (m_tstRTagActions == null)
                return false;

            return m_tstRTagActions.DeleteTagsGroup(groupName);
        }


        /// <summary>
        /// Adds tags to the specified tagsGroup
        /// </summary>
        /// <param name="groupName">Name of the group</param>
        /// <param name="tagsName">List of tag names</param>
        /// <returns>True is succeeds</returns>
        public static bool AddTagsToGroup(string groupName, List<string> tagsName)
        {
            if (m_tstRTagActions == null)
                return false;

            return m_tstRTagActions.AddTagsToGroup(groupName, tagsName);
        }


        /// <summary>
        /// Removes the specified tags from the tagsGroup
        /// </summary>
        /// <param name="groupName">Name of the tagsGroup</param>
        /// <param name="tagsName">Name of the tags</param>
        /// <returns>True is succeeds</returns>
        public static bool RemoveTagsFromGroup(string groupName, List<string> tagsName)
        {
            if (m_tstRTagActions == null)
                return false;

            return m_tstRTagActions.RemoveTagsFromGroup(groupName, tagsName);
        }


        /// <summary>
        /// Gets a list of ViewerTags (Tags which are generated by ViewerTags)
        /// </summary>
        public static void FillViewerTags()
        {
            if (m_tstRTagActions == null)
                return;

            // tags is filled through the ref parameter. It is kept apart from the returned list,
            // which only fills the viewer-tag membership set.
            List<string> tags = new List<string>();
            List<string> viewerTags = m_tstRTagActions.GetViewerTags(ref tags);

            // Lazy initialization. Ensures that the namespace starts from clean.
            if (m_tabViewPathTags != null)
                m_tabViewPathTags.Clear();
            else
                m_tabViewPathTags = new HashSet<string>();

            m_tabViewPathTags.UnionWith(viewerTags);

            // With no retentive tags, the method returns before the timer code. A timer started by
            // an earlier call keeps running.
            if (tags.Count <= 0)
                return;

            if (m_dLastValues == null)
            {
                m_dLastValues = new Dictionary<string, object>();
            }

            // TryAdd keeps any pending value already stored under the same upper-case key. Calling
            // this again only adds entries; it never removes ones registered earlier.
            lock (m_dLastValues)
            {
                foreach (string t in tags)
                {
                    m_dLastValues.TryAdd(t.ToUpper(), null);
                }
            }

            // The old timer is disposed before a new one is created, so repeated calls never leave
            // two timers saving the same file. The interval is 1000 ms, so a changed value reaches
            // the file about one second later.
            if (m_tmrRemoveViewSubscription != null)
            {
                m_tmrRemoveViewSubscription.Dispose();
                m_tmrRemoveViewSubscription = null;
            }

            m_tmrRemoveViewSubscription = new System.Timers.Timer(1000);
            m_tmrRemoveViewSubscription.Elapsed += new ElapsedEventHandler(OnTimerElapsed);
            m_tmrRemoveViewSubscription.Start();
        }


        /// <summary>
        /// Runs on a thread-pool thread about once a second. It moves each pending value into the
        /// retentive store and writes the file only if at least one value moved, so an idle second
        /// causes no disk write. m_dLastValues is never null here because the timer is created only
        /// after the dictionary is assigned.
        /// </summary>
        private static void OnTimerElapsed(object o, ElapsedEventArgs e)
        {
            lock (m_dLastValues)
            {
                try
                {
                    // The store is loaded lazily on the first tick or first read, whichever comes
                    // first.
                    if (m_rmvRValue == null)
                        LoadViewerTagsValues();

                    if (m_rmvRValue == null)
                        return;

                    bool update = false;

                    foreach (var loadedTag in m_dLastValues)
                    {
                        object objValue = m_dLastValues[loadedTag.Key];

                        // A null value means there is no pending change for this tag. A tag whose
                        // new value is itself null is therefore never written to the file.
                        if (objValue == null)
                            continue;

                        // Resetting the entry to null marks the change as consumed, so the same
                        // value is not copied again on the next tick unless
                        // CheckViewerTagRetentive sets it again.
                        m_dLastValues[loadedTag.Key] = null;
                        m_rmvRValue[loadedTag.Key] = objValue;
                        update = true;
                    }

                    if (!update)
                        return;

                    string path = Paths.FormPath(Paths.RemoteTagsPath, "ViewerTags.rv");
                    m_rmvRValue.Save(path);
                }
                catch { }
            }
        }


        /// <summary>
        /// Returns the value of the loaded ViewerTag retentive value
        /// </summary>
        /// <param name="tagName"></param>
        /// <returns></returns>
        public static object LoadViewerTagRetentive(string tagName)
        {
            if (m_dLastValues == null)
                return null;

            // Membership is checked with the upper-case name, the same form used as keys when the
            // tags were registered.
            if (string.IsNullOrEmpty(tagName) ||
                !m_dLastValues.ContainsKey(tagName.ToUpper()))
            {
                return null;
            }

            if (m_rmvRValue == null)
                LoadViewerTagsValues();
            if (m_rmvRValue == null)
                return null;

            return m_rmvRValue[tagName];
        }


        /// <summary>
        /// After this method runs, m_rmvRValue is never null. A file that cannot be loaded falls
        /// back to an empty store, so the first save creates the file from scratch.
        /// </summary>
        private static void LoadViewerTagsValues()
        {
            m_rmvRValue = RetentiveValue.Load(Paths.FormPath(Paths.RemoteTagsPath, "ViewerTags.rv"));

            if (m_rmvRValue == null)
                m_rmvRValue = new RetentiveValue();

            return;
        }


        /// <summary>
        /// Updates viewer tag value
        /// </summary>
        /// <param name="tagName"></param>
        /// <param name="newValue"></param>
        public static void CheckViewerTagRetentive(string tagName, object newValue)
        {
            if (m_dLastValues == null)
                return;

            // The lock keeps a timer tick from clearing a newer value unsaved.
            lock (m_dLastValues)
            {
                // Names that were not registered by FillViewerTags are ignored, so only retentive
                // viewer tags are queued for saving.
                if (string.IsNullOrEmpty(tagName) ||
                    !m_dLastValues.ContainsKey(tagName.ToUpper()))
                {
                    return;
                }

                // Only the latest value per tag is kept. Several updates within the same second
                // result in one write of the last value.
                m_dLastValues[tagName.ToUpper()] = newValue;
            }
        }


        /// <summary>
        /// Checks the provided tagName is from ViewerTags
        /// </summary>
        /// <param name="tagName">Name of the tag to evalute</param>
        /// <returns>True if the tag is a ViewerTag</returns>
        public static bool IsViewerTag(string tagName)
        {
            if (m_tabViewPathTags == null)
                return false;

            if (string.IsNullOrEmpty(tagName))
                return false;

            // The name is upper-cased before the lookup, so an entry in the set matches only in
            // its upper-case form.
            return m_tabViewPathTags.Contains(tagName.ToUpper());
        }


        /// <summary>
        /// Returns the alarm configuration in the currently open Surface or in the Surface specified as parameter
        /// </summary>
        /// <param name="docName"></param>
        /// <returns></returns>
        public static List<string> GetAlarmConfig(string docName)
        {
            if (m_tstRTagActions == null)
                return new List<string>();

            return m_tstRTagActions.GetAlarmConfig(docName);
        }


        /// <summary>
        /// Sets the alarm configuration
        /// </summary>
        /// <param name="docName">null/empty for active surface</param>
        /// <param name="saveType">SaveOFF = 0, SaveOnScreen = 1, SaveAlways = 2, SaveAndEvent = 3</param>
        /// <param name="connItem">Name of the tag/connItem for onscreen</param>
        /// <param name="formattedTs">Timestamps of the alarms events are writted in the format "MM-DD-YY HH:MM:SS"</param>
        /// <returns></returns>
        public static bool SetAlarmConfig(string docName, int saveType, string connItem, int formattedTs)
        {
            if (m_tstRTagActions == null)
                return false;

            return m_tstRTagActions.SetAlarmConfig(docName, saveType, connItem, formattedTs);
        }


        /// <summary>
        /// Gets save history properties
        /// </summary>
        /// <param name="tagName"></param>
        /// <returns></returns>
        public static List<string> GetSaveHist(string tagName)
        {
            if (m_tstRTagActions == null)
                return new List<string>();

            return m_tstRTagActions.GetSaveHist(tagName);
        }


        /// <summary>
        /// Sets save history properties
        /// </summary>
        /// <param name="tagName"></param>
        /// <param name="SaveAlarmHist">False to save values, True to save alarms</param>
        /// <param name="daysToKeep"></param>
        /// <returns></returns>
        public static bool SetSaveHist(string tagName, bool SaveAlarmHist, int daysToKeep)
        {
            if (m_tstRTagActions == null)
                return false;

            return m_tstRTagActions.SetSaveHist(tagName, SaveAlarmHist, daysToKeep);
        }
    }
}
