using System;
using System.Collections.Generic;
using System.Timers;
using Kernel.Clients;
using Kernel.Helpers;
using Kernel.Tag.Retentive;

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
            return THJV2XL7nV.GetNotificationInfo(groupName);
        }

        /// <summary>
        /// Returns info from the notification passed as parameter
        /// </summary>
        /// <param name="groupName"></param>
        /// <param name="notificationAlias"></param>
        /// <returns>Dictionary containing notification info</returns>
        public static Dictionary<string, string> GetNotificationInfo(string groupName, string notificationAlias)
        {
            return THJV2XL7nV.GetNotificationInfo(groupName, notificationAlias);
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
            return THJV2XL7nV.CreateNotification(groupName, alias, properties);
        }

        /// <summary>
        /// Deletes the specified notification of the specified group
        /// </summary>
        /// <param name="groupName"></param>
        /// <param name="alias"></param>
        /// <returns>0: Success, 1: The notification group specified not found, 2: Error, 3: The specified notification was not found</returns>
        public static int DeleteNotification(string groupName, string alias)
        {
            return THJV2XL7nV.DeleteNotification(groupName, alias);
        }


        #endregion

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
                    if (lb6VC49a7Z == null)
                        lb6VC49a7Z = new TagFactory().Create(EnumTagType.Integer) as FPOf2x8tlV0Q7YwqUWn.FvIsl28LZmeAG9RohtE;

                    return lb6VC49a7Z;
                case "Boolean":
                    if (RrhVGw5bfk == null)
                        RrhVGw5bfk = new TagFactory().Create(EnumTagType.Boolean) as TagBool;

                    return RrhVGw5bfk;
                case "Float":
                    if (ntbV0WvRFY == null)
                        ntbV0WvRFY = new TagFactory().Create(EnumTagType.Float) as TagFloat;

                    return ntbV0WvRFY;
                case "String":
                    if (IVbVKdbM5M == null)
                        IVbVKdbM5M = new TagFactory().Create(EnumTagType.String) as GoGYNErcxuv1lDb9P17.Q29gDarxo3EJGXqqHGD;

                    return IVbVKdbM5M;
                case "DateTime":
                    if (XiaV366I1d == null)
                        XiaV366I1d = new TagFactory().Create(EnumTagType.DateTime) as TagDateTime;

                    return XiaV366I1d;
            }

            // An unknown type name gets a fresh None tag on every call. This result is not cached.
            return new TagFactory().Create(EnumTagType.None);
        }


        public static bool Create(string docName)
        {
            // Until the client engine is set, every facade method here returns false or an empty
            // list instead of throwing.
            if (THJV2XL7nV == null)
            {
                return false;
            }

            return THJV2XL7nV.Create(docName);
        }


        public static bool CreateTag(
                string docName,
                string tagName,
                string type)
        {
            if (THJV2XL7nV == null)
                return false;

            return THJV2XL7nV.CreateTag(
                    docName,
                    tagName,
                    type);
        }

        public static bool CreateDataTypeTag(
            string docName,
            string tagName,
            string type)
        {
            if (THJV2XL7nV == null)
                return false;

            return THJV2XL7nV.CreateDataTypeTag(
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
            if (THJV2XL7nV == null)
                return false;

            return THJV2XL7nV.CreateArray(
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
            return THJV2XL7nV.CopyDataTypes(tagToCopy, tagToPaste, CopyAllProperties);
        }



        public static bool CreateDynamicTag(
    string docName,
    string tagName,
    string type)
        {
            if (THJV2XL7nV == null)
                return false;

            return THJV2XL7nV.CreateDynamicTag(docName,
                    tagName,
                    type);
        }


        public static bool DeleteTag(string tagName)
        {

            if (THJV2XL7nV == null)
                return false;

            return THJV2XL7nV.DeleteTag(tagName);
        }


        public static List<string> GetCommunicationInfo(string tagName)
        {
            if (THJV2XL7nV == null)
                return new List<string>();

            return THJV2XL7nV.GetCommunicationInfo(tagName);
        }


        public static List<string> GetSimulationInfo(string tagName)
        {
            if (THJV2XL7nV == null)
                return new List<string>();

            return THJV2XL7nV.GetSimulationInfo(tagName);
        }


        public static List<string> GetHistoryInfo(string tagName)
        {
            if (THJV2XL7nV == null)
                return new List<string>();

            return THJV2XL7nV.GetHistoryInfo(tagName);
        }


        public static List<string> GetAlarmHistoryInfo(string tagName)
        {
            if (THJV2XL7nV == null)
                return new List<string>();

            return THJV2XL7nV.GetAlarmHistoryInfo(tagName);
        }


        public static List<string> GetAlarmInfo(string tagName)
        {
            if (THJV2XL7nV == null)
                return new List<string>();

            return THJV2XL7nV.GetAlarmInfo(tagName);
        }


        public static List<string> GetTriggersInfo(string tagName)
        {
            if (THJV2XL7nV == null)
                return new List<string>();

            return THJV2XL7nV.GetTriggersInfo(tagName);
        }


        public static List<string> GetListOfTags(string docName)
        {
            if (THJV2XL7nV == null)
                return new List<string>();

            return THJV2XL7nV.GetListOfTags(docName);
        }


        /// <summary>
        /// Creates a tageGroup on the ViewerTags server
        /// </summary>
        /// <param name="groupName">Name of the group</param>
        /// <returns>True is succeeds</returns>
        public static bool CreateTagsGroup(string groupName)
        {
            if (THJV2XL7nV == null)
                return false;

            return THJV2XL7nV.CreateTagsGroup(groupName);
        }


        /// <summary>
        /// Deletes the specified tagsGroup
        /// </summary>
        /// <param name="groupName">Name of the group</param>
        /// <returns>True is succeeds</returns>
        public static bool DeleteTagsGroup(string groupName)
        {
            if (THJV2XL7nV == null)
                return false;

            return THJV2XL7nV.DeleteTagsGroup(groupName);
        }


        /// <summary>
        /// Adds tags to the specified tagsGroup
        /// </summary>
        /// <param name="groupName">Name of the group</param>
        /// <param name="tagsName">List of tag names</param>
        /// <returns>True is succeeds</returns>
        public static bool AddTagsToGroup(string groupName, List<string> tagsName)
        {
            if (THJV2XL7nV == null)
                return false;

            return THJV2XL7nV.AddTagsToGroup(groupName, tagsName);
        }


        /// <summary>
        /// Removes the specified tags from the tagsGroup
        /// </summary>
        /// <param name="groupName">Name of the tagsGroup</param>
        /// <param name="tagsName">Name of the tags</param>
        /// <returns>True is succeeds</returns>
        public static bool RemoveTagsFromGroup(string groupName, List<string> tagsName)
        {
            if (THJV2XL7nV == null)
                return false;

            return THJV2XL7nV.RemoveTagsFromGroup(groupName, tagsName);
        }


        /// <summary>
        /// Gets a list of ViewerTags (Tags which are generated by ViewerTags)
        /// </summary>
        public static void FillViewerTags()
        {
            if (THJV2XL7nV == null)
                return;

            // tags is filled through the ref parameter. It is kept apart from the returned list,
            // which only fills the viewer-tag membership set.
            List<string> tags = new List<string>();
            List<string> viewerTags = THJV2XL7nV.GetViewerTags(ref tags);

            // Lazy initialization. Ensures that the namespace starts from clean.
            if (oYaVAWcKaO != null)
                oYaVAWcKaO.Clear();
            else
                oYaVAWcKaO = new HashSet<string>();

            oYaVAWcKaO.UnionWith(viewerTags);

            // With no retentive tags, the method returns before the timer code. A timer started by
            // an earlier call keeps running.
            if (tags.Count <= 0)
                return;

            if (BnOVLPhucb == null)
            {
                BnOVLPhucb = new Dictionary<string, object>();
            }

            // TryAdd keeps any pending value already stored under the same upper-case key. Calling
            // this again only adds entries; it never removes ones registered earlier.
            foreach (string t in tags)
            {
                BnOVLPhucb.TryAdd(t.ToUpper(), null);
            }

            // The old timer is disposed before a new one is created, so repeated calls never leave
            // two timers saving the same file. The interval is 1000 ms, so a changed value reaches
            // the file about one second later.
            if (HM7VtA5eRj != null)
            {
                HM7VtA5eRj.Dispose();
                HM7VtA5eRj = null;
            }

            HM7VtA5eRj = new System.Timers.Timer(1000);
            HM7VtA5eRj.Elapsed += new ElapsedEventHandler(OnTimerElapsed);
            HM7VtA5eRj.Start();
        }


        /// <summary>
        /// Runs on a thread-pool thread about once a second. It moves each pending value into the
        /// retentive store and writes the file only if at least one value moved, so an idle second
        /// causes no disk write. BnOVLPhucb is never null here because the timer is created only
        /// after the dictionary is assigned.
        /// </summary>
        private static void OnTimerElapsed(object o, ElapsedEventArgs e)
        {
            lock (BnOVLPhucb)
            {
                try
                {
                    // The store is loaded lazily on the first tick or first read, whichever comes
                    // first.
                    if (cvwVfdhrR3 == null)
                        LoadViewerTagsValues();

                    if (cvwVfdhrR3 == null)
                        return;

                    bool update = false;

                    foreach (var loadedTag in BnOVLPhucb)
                    {
                        object objValue = BnOVLPhucb[loadedTag.Key];

                        // A null value means there is no pending change for this tag. A tag whose
                        // new value is itself null is therefore never written to the file.
                        if (objValue == null)
                            continue;

                        // Resetting the entry to null marks the change as consumed, so the same
                        // value is not copied again on the next tick unless
                        // CheckViewerTagRetentive sets it again.
                        BnOVLPhucb[loadedTag.Key] = null;
                        cvwVfdhrR3[loadedTag.Key] = objValue;
                        update = true;
                    }

                    if (!update)
                        return;

                    string path = Paths.FormPath(Paths.RemoteTagsPath, "ViewerTags.rv");
                    cvwVfdhrR3.Save(path);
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
            if (BnOVLPhucb == null)
                return null;

            // Membership is checked with the upper-case name, the same form used as keys when the
            // tags were registered.
            if (string.IsNullOrEmpty(tagName) ||
                !BnOVLPhucb.ContainsKey(tagName.ToUpper()))
            {
                return null;
            }

            if (cvwVfdhrR3 == null)
                LoadViewerTagsValues();
            if (cvwVfdhrR3 == null)
                return null;

            return cvwVfdhrR3[tagName];
        }


        /// <summary>
        /// After this method runs, cvwVfdhrR3 is never null. A file that cannot be loaded falls
        /// back to an empty store, so the first save creates the file from scratch.
        /// </summary>
        private static void LoadViewerTagsValues()
        {
            cvwVfdhrR3 = RetentiveValue.Load(Paths.FormPath(Paths.RemoteTagsPath, "ViewerTags.rv"));

            if (cvwVfdhrR3 == null)
                cvwVfdhrR3 = new RetentiveValue();

            return;
        }


        /// <summary>
        /// Updates viewer tag value
        /// </summary>
        /// <param name="tagName"></param>
        /// <param name="newValue"></param>
        public static void CheckViewerTagRetentive(string tagName, object newValue)
        {
            if (BnOVLPhucb == null)
                return;

            // Names that were not registered by FillViewerTags are ignored, so only retentive
            // viewer tags are queued for saving.
            if (string.IsNullOrEmpty(tagName) ||
                !BnOVLPhucb.ContainsKey(tagName.ToUpper()))
            {
                return;
            }

            // Only the latest value per tag is kept. Several updates within the same second result
            // in one write of the last value.
            BnOVLPhucb[tagName.ToUpper()] = newValue;
        }


        /// <summary>
        /// Checks the provided tagName is from ViewerTags
        /// </summary>
        /// <param name="tagName">Name of the tag to evalute</param>
        /// <returns>True if the tag is a ViewerTag</returns>
        public static bool IsViewerTag(string tagName)
        {
            if (oYaVAWcKaO == null)
                return false;

            if (string.IsNullOrEmpty(tagName))
                return false;

            // The name is upper-cased before the lookup, so an entry in the set matches only in
            // its upper-case form.
            return oYaVAWcKaO.Contains(tagName.ToUpper());
        }


        /// <summary>
        /// Returns the alarm configuration in the currently open Surface or in the Surface specified as parameter
        /// </summary>
        /// <param name="docName"></param>
        /// <returns></returns>
        public static List<string> GetAlarmConfig(string docName)
        {
            if (THJV2XL7nV == null)
                return new List<string>();

            return THJV2XL7nV.GetAlarmConfig(docName);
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
            if (THJV2XL7nV == null)
                return false;

            return THJV2XL7nV.SetAlarmConfig(docName, saveType, connItem, formattedTs);
        }


        /// <summary>
        /// Gets save history properties
        /// </summary>
        /// <param name="tagName"></param>
        /// <returns></returns>
        public static List<string> GetSaveHist(string tagName)
        {
            if (THJV2XL7nV == null)
                return new List<string>();

            return THJV2XL7nV.GetSaveHist(tagName);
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
            if (THJV2XL7nV == null)
                return false;

            return THJV2XL7nV.SetSaveHist(tagName, SaveAlarmHist, daysToKeep);
        }
    }
}
