/*
 * Static helpers that create, delete and edit tag group documents, list the tags they hold, and
 * read, create and delete the alarm notification entries stored in a group. Every per-group
 * operation first resolves the group through GetTagsGroupDocument, which scans the paths listed by
 * the shared editor and builds a document from the first match. Edits change that document in
 * memory and then call Save on it. Most failures are logged through RuntimeLogger and returned to
 * the caller as false, null, an empty list or a numeric code.
 */
using ConfigSuite.Internationalization;
using ConfigSuite.Notifications;
using ConfigSuite.ProjectSettings;
using Editors;
using Kernel.Helpers;
using Kernel.Messages;
using System;
using System.Collections.Generic;
using System.Linq;
using Kernel.Tag;
using System.IO;

namespace TagsGroupEditor.Util
{
    public class TagsGroupUtil
    {
        /// <summary>
        /// One editor instance serves every static method. It supplies the list of group paths, the
        /// file extension and document construction from a path, and it is attached as the Editor
        /// of each newly created group.
        /// </summary>
        private static readonly TGroupEditor _tagsGroupEditor = new TGroupEditor();
        /// <summary>
        /// Returns true only when a new group file was written. It returns false for an invalid
        /// name, for a name that already resolves to an existing group, or for any exception.
        /// </summary>
        public static bool CreateTagsGroup(string groupName)
        {
            try
            {
                // TagManager decides which characters are allowed. A rejected name is logged and
                // nothing is created.
                if (!TagManager.CheckPathName(groupName))
                {
                    string message = String.Format(StringTable.SVTags_Exception_InvalidCharacteres, "group name", "SVTags.CreateTagsGroup");
                    RuntimeLogger.Log(LogLevel.MessageSeverity.Error, RuntimeSource.Tags, message);
                    return false;
                }

                TagsGroupDocument document = null;

                // The lookup cuts the name at its first dot and matches case-insensitively.
                // Because of that, a new name that differs from an existing group only by case or
                // by a suffix after a dot counts as already existing.
                document = GetTagsGroupDocument(groupName);

                if (document != null)
                {
                    string message = String.Format(StringTable.SVTags_CreateTagsGroup_DocumentExits, groupName);
                    RuntimeLogger.Log(LogLevel.MessageSeverity.Error, RuntimeSource.Tags, message);
                    return false;
                }
                else
                {
                    document = new TagsGroupDocument();

                    document.Editor = _tagsGroupEditor;
                    // Path.Combine keeps any folders in groupName, so "Area1/Pumps" becomes a path
                    // under TagsGroupPath ending in Area1/Pumps.
                    document.Path = Path.Combine(Paths.TagsGroupPath, groupName);

                    // The editor extension is appended only when the path does not already end
                    // with it. For example, "Pumps" gets ".<ext>" added, while "Pumps.<ext>" is
                    // left alone. The EndsWith check is case-sensitive.
                    if (!document.Path.EndsWith("." + _tagsGroupEditor.Extention))
                    {
                        document.Path = document.Path + "." + _tagsGroupEditor.Extention;
                    }

                    // Only the last segment is passed to SaveAs, so "Area1/Pumps" is saved under
                    // the name "Pumps", while document.Path keeps the folder.
                    groupName = Path.GetFileName(groupName);

                    document.SaveAs(groupName);

                    string debugMessage = string.Format(StringTable.CreateTagsGroup_Debug, groupName, string.Empty);
                    RuntimeLogger.Log(LogLevel.MessageSeverity.Debug, RuntimeSource.Tags, debugMessage);

                    return true;
                }

            }
            catch (Exception ex)
            {
                // Exceptions from validation, lookup or SaveAs all end here and become false.
                string message = String.Format(StringTable.SVTags_Exception, "SVTags.CreateTagsGroup", ex.Message);
                RuntimeLogger.Log(LogLevel.MessageSeverity.Error, RuntimeSource.Tags, message);
                return false;
            }
        }
        /// <summary>
        /// Deletes the file behind a resolved group. The result is true whenever the group
        /// resolves, even if no file was found to delete.
        /// </summary>
        public static bool DeleteTagsGroup(string groupName)
        {
            try
            {
                if (String.IsNullOrEmpty(groupName))
                {
                    string message = String.Format(StringTable.SVTags_InvalidParam, "SVTags.DeleteTagsGroup");
                    RuntimeLogger.Log(LogLevel.MessageSeverity.Error, RuntimeSource.Tags, message);
                    return false;
                }

                TagsGroupDocument document = GetTagsGroupDocument(groupName);

                if (document == null)
                {
                    string message = String.Format(StringTable.SVTags_DocumentNotFound, "SVTags.DeleteTagsGroup", groupName);
                    RuntimeLogger.Log(LogLevel.MessageSeverity.Error, RuntimeSource.Tags, message);
                    return false;
                }
                else
                {
                    // The document may resolve from the editor's list while its file is no longer
                    // on disk. In that case the delete is skipped and the method still reports
                    // success.
                    if (File.Exists(document.Path))
                    {
                        File.Delete(document.Path);
                    }

                    string message = string.Format(StringTable.DeleteTagsGroup_Debug, groupName);
                    RuntimeLogger.Log(LogLevel.MessageSeverity.Debug, RuntimeSource.Tags, message);

                    return true;
                }
            }
            catch (Exception ex)
            {
                string message = String.Format(StringTable.SVTags_Exception, "SVTags.DeleteTagsGroup", ex.Message);
                RuntimeLogger.Log(LogLevel.MessageSeverity.Error, RuntimeSource.Tags, message);
                return false;
            }
        }
        /// <summary>
        /// Adds each valid tag name that the group does not already contain, then saves once. It
        /// returns true if at least one tag was added, even when other names were rejected.
        /// </summary>
        public static bool AddTagsToGroup(string groupName, List<string> tagsName)
        {
            try
            {
                if (String.IsNullOrEmpty(groupName))
                {
                    string message = String.Format(StringTable.SVTags_InvalidParam, "SVTags.AddTagsToGroup");
                    RuntimeLogger.Log(LogLevel.MessageSeverity.Error, RuntimeSource.Tags, message);
                    return false;
                }

                TagsGroupDocument document = GetTagsGroupDocument(groupName);

                if (document == null)
                {
                    string message = String.Format(StringTable.SVTags_DocumentNotFound, "SVTags.AddTagsToGroup", groupName);
                    RuntimeLogger.Log(LogLevel.MessageSeverity.Error, RuntimeSource.Tags, message);
                    return false;
                }

                bool needToSave = false;
                // A null tagsName list throws here, and the catch below turns that into false.
                foreach (string tagName in tagsName)
                {
                    if (!String.IsNullOrEmpty(tagName))
                    {
                        // This scan only logs a warning, and only on an exact, case-sensitive
                        // match. Whether the tag is skipped is decided by the case-insensitive
                        // lookup that follows. For example, with "Pump1" already present, asking
                        // for "PUMP1" logs no warning and adds nothing.
                        foreach (var item in document.Tags)
                        {
                            if (item.TagName.Equals(tagName))
                            {
                                RuntimeLogger.Log(LogLevel.MessageSeverity.Warning, RuntimeSource.Tags, string.Format(StringTable.SVTags_Exception_AlreadyUsedTag, tagName, groupName));
                            }
                        }

                        // ToUpper uses the current culture, so the duplicate test depends on
                        // culture casing rules.
                        TagsGroupItem tgItem = document.Tags.FirstOrDefault(i => i.TagName.ToUpper() == tagName.ToUpper());

                        if (tgItem == null)
                        {
                            ITypeString tag = TagManager.GetRuntimeTagFromTagName(tagName);
                            // A name is accepted only if the runtime knows the tag, it is not a
                            // dummy tag, and it implements ITag. Anything else is logged as an
                            // invalid tag and skipped.
                            if (tag != null && !TagManager.IsDummyTag(tag) && tag is ITag)
                            {
                                tgItem = new TagsGroupItem(tagName);
                                // When the last row has an empty TagName, the new tag goes just
                                // before it so the blank row stays last. For example, [A, B, ""]
                                // plus C becomes [A, B, C, ""].
                                if (document.Tags.Count > 0 && string.IsNullOrEmpty(document.Tags[document.Tags.Count - 1].TagName))
                                {
                                    document.Tags.Insert(document.Tags.Count - 1, tgItem);
                                }
                                else
                                {
                                    document.Tags.Add(tgItem);
                                }
                                needToSave = true;
                            }
                            else
                            {
                                string message = String.Format(StringTable.AddTagsToGroup_InvalidTag, tagName, groupName);
                                RuntimeLogger.Log(LogLevel.MessageSeverity.Error, RuntimeSource.Tags, message);
                            }
                        }
                    }
                }
                // When nothing was added, because every name was blank, already present or
                // invalid, the document is not saved and the method returns false.
                if (!needToSave)
                {
                    return false;
                }
                document.Save();

                return true;
            }
            catch (Exception ex)
            {
                string message = String.Format(StringTable.SVTags_Exception, "SVTags.AddTagsToGroup", ex.Message);
                RuntimeLogger.Log(LogLevel.MessageSeverity.Error, RuntimeSource.Tags, message);
                return false;
            }
        }
        /// <summary>
        /// Removes, for each given name, the first row whose TagName matches ignoring case, and
        /// saves once if anything was removed. It returns false when no row matched.
        /// </summary>
        public static bool RemoveTagsFromGroup(string groupName, List<string> tagsName)
        {
            try
            {
                if (String.IsNullOrEmpty(groupName))
                {
                    string message = String.Format(StringTable.SVTags_InvalidParam, "SVTags.RemoveTagsFromGroup");
                    RuntimeLogger.Log(LogLevel.MessageSeverity.Error, RuntimeSource.Tags, message);
                    return false;
                }

                TagsGroupDocument document = GetTagsGroupDocument(groupName);

                if (document == null)
                {
                    string message = String.Format(StringTable.SVTags_DocumentNotFound, "SVTags.RemoveTagsFromGroup", groupName);
                    RuntimeLogger.Log(LogLevel.MessageSeverity.Error, RuntimeSource.Tags, message);
                    return false;
                }

                bool needToSave = false;
                foreach (string tagName in tagsName)
                {
                    if (!String.IsNullOrEmpty(tagName))
                    {
                        // Only one row is removed per requested name. If a group held the same
                        // name twice, one copy would remain.
                        TagsGroupItem tgItem = document.Tags.FirstOrDefault(i => i.TagName.ToUpper() == tagName.ToUpper());

                        if (tgItem != null)
                        {
                            document.Tags.Remove(tgItem);
                            needToSave = true;
                        }
                    }
                }

                if (!needToSave)
                {
                    return false;
                }
                document.Save();

                return true;
            }
            catch (Exception ex)
            {
                string message = String.Format(StringTable.SVTags_Exception, "SVTags.RemoveTagsFromGroup", ex.Message);
                RuntimeLogger.Log(LogLevel.MessageSeverity.Error, RuntimeSource.Tags, message);
                return false;
            }
        }
        /// <summary>
        /// Returns the group's tag names in document order and skips blank rows. A group that
        /// cannot be found yields an empty list, which is logged only when showError is true.
        /// Exceptions are not caught here.
        /// </summary>
        public static List<string> GetTagsFromGroup(string docName, bool showError = false)
        {
            List<string> tagsName = new List<string>();

            var group = GetTagsGroupDocument(docName);

            if (group == null)
            {
                if (showError)
                {
                    string message = String.Format(StringTable.SVTags_DocumentNotFound, "SVTags.GetTagsFromGroup", docName);
                    RuntimeLogger.Log(LogLevel.MessageSeverity.Error, RuntimeSource.Tags, message);
                }
                return tagsName;
            }
            else
            {
                foreach (var item in group.Tags)
                {
                    if (!String.IsNullOrEmpty(item.TagName))
                    {
                        tagsName.Add(item.TagName);
                    }
                }

                return tagsName;
            }
        }
        /// <summary>
        /// TagManager turns the id into a group name. A blank id or an unknown id gives an empty
        /// list without logging, because showError keeps its default of false.
        /// </summary>
        public static List<string> GetTagsFromGroupId(string groupId)
        {
            List<string> tagsName = new List<string>();

            if (string.IsNullOrEmpty(groupId))
                return tagsName;

            string groupName = TagManager.GetTagsGroupName(groupId);
            if (!string.IsNullOrEmpty(groupName))
                tagsName = GetTagsFromGroup(groupName);

            return tagsName;
        }
        /// <summary>
        /// Maps each listed group path, with backslashes changed to slashes and optionally
        /// upper-cased, to that group's non-blank tag names, which are always upper-cased. Paths
        /// that do not produce a TagsGroupDocument are left out.
        /// </summary>
        public static Dictionary<string, List<string>> GetAllTagsGroup(bool upperDocName)
        {
            Dictionary<string, List<string>> dic = new Dictionary<string, List<string>>();

            foreach (string path in TagsGroupDocs)
            {
                string docName = path.Replace("\\", "/");
                TagsGroupDocument document = _tagsGroupEditor.CreateDocument(path) as TagsGroupDocument;
                if (document != null)
                {
                    List<string> list = new List<string>();
                    foreach (var item in document.Tags)
                    {
                        if (!string.IsNullOrEmpty(item.TagName))
                        {
                            list.Add(item.TagName.ToUpper());
                        }
                    }
                    if (upperDocName)
                    {
                        docName = docName.ToUpper();
                    }
                    // Dictionary.Add throws if two paths produce the same key, for example two
                    // paths differing only by case when upperDocName is true. Nothing in this
                    // method catches that.
                    dic.Add(docName, list);
                }
            }

            return dic;
        }
        /// <summary>
        /// Builds an id-to-full-name map from every document the editor loads and hands it to
        /// TagManager. Non-group documents and documents without an Id are skipped.
        /// </summary>
        public static void PopulateTagsGroupDic()
        {
            var docs = _tagsGroupEditor.LoadAllDocuments();
            Dictionary<string, string> tagsGroupsDic = new Dictionary<string, string>();

            foreach (IDocument document in docs)
            {
                TagsGroupDocument doc = document as TagsGroupDocument;
                if (doc == null)
                    continue;

                if (string.IsNullOrEmpty(doc.Id))
                    continue;

                // The indexer is used instead of Add, so a repeated Id keeps the last document's
                // name instead of throwing.
                tagsGroupsDic[doc.Id] = doc.FullNameDocument;
            }

            TagManager.PopulateTagsGroupDic(tagsGroupsDic);
        }
        /// <summary>
        /// Each read asks the editor again, so nothing is cached in this class.
        /// </summary>
        public static IList<string> TagsGroupDocs
        {
            get
            {
                return _tagsGroupEditor.GetAllDocuments();
            }
        }
        /// <summary>
        /// Returns null for an empty name or an unknown group, and an empty list when the group has
        /// no notifications. The returned list is new, but it holds the document's own item
        /// objects.
        /// </summary>
        public static List<AlarmNotificationItem> GetNotificationInfo(string groupName)
        {
            if (string.IsNullOrEmpty(groupName))
            {
                string message = String.Format(StringTable.SVTags_EmptyTagsGroup, "SVTags.GetNotificationInfo");
                RuntimeLogger.Log(LogLevel.MessageSeverity.Error, RuntimeSource.Tags, message);
                return null;
            }

            var document = GetTagsGroupDocument(groupName);
            if (document == null)
            {
                string message = String.Format(StringTable.SVTags_InvalidTagsGroup, "SVTags.GetNotificationInfo", groupName);
                RuntimeLogger.Log(LogLevel.MessageSeverity.Error, RuntimeSource.Tags, message);
                return null;
            }

            List<AlarmNotificationItem> notifications = new List<AlarmNotificationItem>();

            foreach (var item in document.AlarmNotification.AlarmNotificationItems)
            {
                notifications.Add(item);
            }

            return notifications;
        }
        /// <summary>
        /// Returns one notification matched by alias ignoring case, or null after logging when the
        /// group or alias is empty or no entry matches.
        /// </summary>
        public static AlarmNotificationItem GetNotificationInfo(string groupName, string notificationAlias)
        {
            if (string.IsNullOrEmpty(groupName))
            {
                string message = String.Format(StringTable.SVTags_EmptyTagsGroup, "SVTags.GetNotificationInfo");
                RuntimeLogger.Log(LogLevel.MessageSeverity.Error, RuntimeSource.Tags, message);
                return null;
            }

            if (string.IsNullOrEmpty(notificationAlias))
            {
                string message = String.Format(StringTable.SVTags_EmptyNotification, "SVTags.GetNotificationInfo");
                RuntimeLogger.Log(LogLevel.MessageSeverity.Error, RuntimeSource.Tags, message);
                return null;
            }

            var document = GetTagsGroupDocument(groupName);
            if (document == null)
            {
                string message = String.Format(StringTable.SVTags_InvalidTagsGroup, "SVTags.GetNotificationInfo", groupName);
                RuntimeLogger.Log(LogLevel.MessageSeverity.Error, RuntimeSource.Tags, message);
                return null;
            }

            // This lookup ignores case, but CreateNotification and DeleteNotification compare
            // aliases exactly. So "Pump" and "pump" can be told apart there but not here.
            var notification = document.AlarmNotification.AlarmNotificationItems.FirstOrDefault(i => string.Equals(i.Alias, notificationAlias, StringComparison.OrdinalIgnoreCase));
            if (notification == null)
            {
                string message = String.Format(StringTable.SVTags_InvalidNotification, "SVTags.GetNotificationInfo", groupName);
                RuntimeLogger.Log(LogLevel.MessageSeverity.Error, RuntimeSource.Tags, message);
                return null;
            }

            return notification;
        }
        /// <summary>
        /// Flattens a notification into a case-insensitive string map. Flags become "True" or
        /// "False" via bool.ToString. Email and WhatsApp become the aliases of the matching
        /// notification type joined with ";", for example "ops;night". The keys are the ones
        /// CreateNotification interprets, so a map read here can be edited and passed back.
        /// </summary>
        public static Dictionary<string, string> AlarmNotificationItemAsDictionary(AlarmNotificationItem item)
        {
            return new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase)
            {
                ["Alias"] = item.Alias,
                ["LoLo"] = item.IsLoLo.ToString(),
                ["Lo"] = item.IsLo.ToString(),
                ["Hi"] = item.IsHi.ToString(),
                ["HiHi"] = item.IsHiHi.ToString(),
                ["Deviation"] = item.IsDeviation.ToString(),
                ["Freeze"] = item.IsFreeze.ToString(),
                ["True"] = item.IsTrue.ToString(),
                ["False"] = item.IsFalse.ToString(),
                ["Email"] = string.Join(";", item.NotificationItems.Where(notification => notification.NotificationType == (int)NotificationType.EMAIL).Select(notification => notification.Alias).ToList()),
                ["WhatsApp"] = string.Join(";", item.NotificationItems.Where(notification => notification.NotificationType == (int)NotificationType.WHATSAPP).Select(notification => notification.Alias).ToList()),
                ["Subject"] = item.Subject,
                ["Body"] = item.Body,
                ["IsEnabled"] = item.IsEnabled
            };
        }
        /// <summary>
        /// Null from the lookup, for a bad name or group, is passed through as null. Otherwise each
        /// item is converted in order.
        /// </summary>
        public static List<Dictionary<string, string>> GetNotificationInfoAsDictionaryList(string groupName)
        {
            var list = GetNotificationInfo(groupName);
            if (list == null)
            {
                return null;
            }
            return list.Select(item => AlarmNotificationItemAsDictionary(item)).ToList();
        }
        /// <summary>
        /// Null is returned whenever the single-item lookup fails.
        /// </summary>
        public static Dictionary<string, string> GetNotificationInfoAsDictionary(string groupName, string notificationAlias)
        {
            var item = GetNotificationInfo(groupName, notificationAlias);
            if (item == null)
            {
                return null;
            }
            return AlarmNotificationItemAsDictionary(item);
        }
        /// <summary>
        /// Creates or updates the notification named alias in a group and saves the document.
        /// Return codes are: 0 for success, 1 for an empty group name, 2 for an empty alias or new
        /// alias, 3 for an unknown group, 4 for an unknown or unsupported property, 5 for a value
        /// that is not a bool, 6 for an unknown email alias, 7 for an unknown WhatsApp alias, 8 for
        /// a duplicate email, 9 for a duplicate WhatsApp entry, and 10 for an alias already used by
        /// another notification.
        /// </summary>
        public static int CreateNotification(string groupName, string alias, Dictionary<string, string> properties)
        {
            if (string.IsNullOrEmpty(groupName))
            {
                string message = String.Format(StringTable.SVTags_EmptyTagsGroup, "SVTags.CreateNotification");
                RuntimeLogger.Log(LogLevel.MessageSeverity.Error, RuntimeSource.Tags, message);
                return 1;
            }

            if (string.IsNullOrEmpty(alias))
            {
                string message = String.Format(StringTable.SVTags_EmptyNotification, "SVTags.CreateNotification");
                RuntimeLogger.Log(LogLevel.MessageSeverity.Error, RuntimeSource.Tags, message);
                return 2;
            }

            var document = GetTagsGroupDocument(groupName);
            if (document == null)
            {
                string message = String.Format(StringTable.SVTags_InvalidTagsGroup, "SVTags.CreateNotification", groupName);
                RuntimeLogger.Log(LogLevel.MessageSeverity.Error, RuntimeSource.Tags, message);
                return 3;
            }

            int index;
            // The match is exact and case-sensitive, so "Pump" does not find an existing "pump"
            // and would create a second entry.
            var currentNotification = document.AlarmNotification.AlarmNotificationItems.Find(alarmNotification => alarmNotification.Alias == alias);
            if (currentNotification == null)
            {
                index = -1;
                currentNotification = new AlarmNotificationItem(alias);
            }
            else
            {
                // The position is remembered so the edited copy can replace the original in the
                // same place. A value of -1 marks a new entry.
                index = document.AlarmNotification.AlarmNotificationItems.IndexOf(currentNotification);
                // All edits go to a clone. An early error return therefore leaves the document's
                // list untouched and nothing is saved.
                currentNotification = (AlarmNotificationItem)currentNotification.Clone();
            }
            if (properties != null && properties.Count > 0)
            {
                // Keys are matched ignoring case, so "alias" or "EMAIL" work. A caller dictionary
                // that already uses OrdinalIgnoreCase is used as is, so the Remove calls below
                // change it. Copying a dictionary whose keys differ only by case, such as "Hi" and
                // "hi", throws, and this method does not catch that.
                if (properties.Comparer != StringComparer.OrdinalIgnoreCase)
                {
                    properties = new Dictionary<string, string>(properties, StringComparer.OrdinalIgnoreCase);
                }
                // A rename must be non-empty and must not match a different entry. Comparing
                // indexes lets an entry keep its own alias. For a new entry the index is -1, so
                // any existing match returns 10.
                if (properties.TryGetValue("Alias", out string newAlias))
                {
                    if (string.IsNullOrEmpty(newAlias))
                    {
                        string message = String.Format(StringTable.SVTags_EmptyNotification, "SVTags.CreateNotification");
                        RuntimeLogger.Log(LogLevel.MessageSeverity.Error, RuntimeSource.Tags, message);
                        return 2;
                    }

                    var otherNotification = document.AlarmNotification.AlarmNotificationItems.Find(alarmNotification => alarmNotification.Alias == newAlias);
                    if (otherNotification != null && document.AlarmNotification.AlarmNotificationItems.IndexOf(otherNotification) != index)
                    {
                        string message = String.Format(StringTable.SVTags_DuplicatedNotification, "SVTags.CreateNotification", newAlias);
                        RuntimeLogger.Log(LogLevel.MessageSeverity.Error, RuntimeSource.Tags, message);
                        return 10;
                    }

                    currentNotification.Alias = newAlias;
                    // Handled keys are removed so the reflection loop below does not treat them as
                    // properties.
                    properties.Remove("Alias");
                }
                // The given list replaces all existing WhatsApp entries. A blank or
                // whitespace-only value just clears them.
                if (properties.TryGetValue("WhatsApp", out string whatsAppList))
                {
                    foreach (var notificationItem in currentNotification.NotificationItems.Where(notification => notification.NotificationType == (int)NotificationType.WHATSAPP).ToList())
                    {
                        currentNotification.NotificationItems.Remove(notificationItem);
                    }
                    if (whatsAppList.Trim() != "")
                    {
                        string[] whatsApps = whatsAppList.Split(";");
                        foreach (string whatsApp in whatsApps)
                        {
                            string singleWhatsApp = whatsApp.Trim();
                            // Each trimmed alias must exist in the project's WhatsApp settings,
                            // compared ignoring case, or the method stops with 7.
                            if (ProjectSettingsHandler.WhatsApps.FirstOrDefault(whatsAppSetting => string.Equals(whatsAppSetting.Alias, singleWhatsApp, StringComparison.OrdinalIgnoreCase)) == null)
                            {
                                string message = String.Format(StringTable.SVTags_InvalidWhatsApp, "SVTags.CreateNotification", singleWhatsApp);
                                RuntimeLogger.Log(LogLevel.MessageSeverity.Error, RuntimeSource.Tags, message);
                                return 7;
                            }
                            // The duplicate check is exact and runs over all remaining items of
                            // any type. For example, "ops; ops" returns 9 on the second "ops".
                            if (currentNotification.NotificationItems.FirstOrDefault(item => item.Alias == singleWhatsApp) != null)
                            {
                                string message = String.Format(StringTable.SVTags_DuplicatedWhatsApp, "SVTags.CreateNotification", singleWhatsApp);
                                RuntimeLogger.Log(LogLevel.MessageSeverity.Error, RuntimeSource.Tags, message);
                                return 9;
                            }
                            currentNotification.AddItem(singleWhatsApp, false);
                        }
                    }

                    properties.Remove("WhatsApp");
                }
                // Email is handled after WhatsApp, so its duplicate check also sees the WhatsApp
                // entries just added. A null Email value skips this block and leaves the key for
                // the loop below, where the mapping turns it into IsEmail.
                if (properties.TryGetValue("Email", out string emailList) && emailList != null)
                {
                    foreach (var notificationItem in currentNotification.NotificationItems.Where(notification => notification.NotificationType == (int)NotificationType.EMAIL).ToList())
                    {
                        currentNotification.NotificationItems.Remove(notificationItem);
                    }
                    if (emailList.Trim() != "")
                    {
                        string[] mails = emailList.Split(";");
                        foreach (string mail in mails)
                        {
                            string singleMail = mail.Trim();
                            // Each trimmed alias must exist in the project's email settings,
                            // compared ignoring case, or the method stops with 6.
                            if (ProjectSettingsHandler.Emails.FirstOrDefault(emailSetting => string.Equals(emailSetting.Alias, singleMail, StringComparison.OrdinalIgnoreCase)) == null)
                            {
                                string message = String.Format(StringTable.SVTags_InvalidEmail, "SVTags.CreateNotification", singleMail);
                                RuntimeLogger.Log(LogLevel.MessageSeverity.Error, RuntimeSource.Tags, message);
                                return 6;
                            }
                            if (currentNotification.NotificationItems.FirstOrDefault(item => item.Alias == singleMail) != null)
                            {
                                string message = String.Format(StringTable.SVTags_DuplicatedEmail, "SVTags.CreateNotification", singleMail);
                                RuntimeLogger.Log(LogLevel.MessageSeverity.Error, RuntimeSource.Tags, message);
                                return 8;
                            }
                            currentNotification.AddItem(singleMail, true);
                        }
                    }

                    properties.Remove("Email");
                }

                // IgnoreCase lets a key such as "subject" find the Subject property.
                var flags = System.Reflection.BindingFlags.Public |
                            System.Reflection.BindingFlags.Instance |
                            System.Reflection.BindingFlags.IgnoreCase;

                foreach (var item in properties)
                {
                    string propertyName;
                    {
                        // Short flag names map to their Is-prefixed properties, for example "hi"
                        // maps to IsHi. Any other key, such as "Subject" or "IsEnabled", is used
                        // as the property name directly.
                        var values = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase)
                        {
                            ["LoLo"] = "IsLoLo",
                            ["Lo"] = "IsLo",
                            ["Hi"] = "IsHi",
                            ["HiHi"] = "IsHiHi",
                            ["Deviation"] = "IsDeviation",
                            ["Freeze"] = "IsFreeze",
                            ["True"] = "IsTrue",
                            ["False"] = "IsFalse",
                            ["Email"] = "IsEmail"
                        };
                        if (!values.TryGetValue(item.Key, out string value))
                        {
                            value = item.Key;
                        }
                        propertyName = value;
                    }
                    // A key that names no public instance property on the item stops the method
                    // with 4.
                    var property = currentNotification.GetType().GetProperty(propertyName, flags);
                    if (property is null)
                    {
                        string message = String.Format(StringTable.SVTags_InvalidProperty, "SVTags.CreateNotification", propertyName);
                        RuntimeLogger.Log(LogLevel.MessageSeverity.Error, RuntimeSource.Tags, message);
                        return 4;
                    }
                    // String properties take the raw value. Bool properties need a bool.TryParse
                    // value, such as "true" or "False" in any case, or the method returns 5.
                    // Properties of any other type return 4.
                    if (property.PropertyType == typeof(string))
                    {
                        property.SetValue(currentNotification, item.Value);
                    }
                    else if (property.PropertyType == typeof(bool))
                    {
                        if (!bool.TryParse(item.Value, out bool value))
                        {
                            string message = String.Format(StringTable.SVTags_InvalidPropertyValue, "SVTags.CreateNotification", propertyName);
                            RuntimeLogger.Log(LogLevel.MessageSeverity.Error, RuntimeSource.Tags, message);
                            return 5;
                        }
                        property.SetValue(currentNotification, value);
                    }
                    else
                    {
                        string message = String.Format(StringTable.SVTags_InvalidProperty, "SVTags.CreateNotification", propertyName);
                        RuntimeLogger.Log(LogLevel.MessageSeverity.Error, RuntimeSource.Tags, message);
                        return 4;
                    }
                }
            }

            // A new entry is appended. An existing one is replaced at its original index, so the
            // order of notifications does not change.
            if (index == -1)
            {
                document.AlarmNotification.AlarmNotificationItems.Add(currentNotification);
            }
            else
            {
                document.AlarmNotification.AlarmNotificationItems[index] = currentNotification;
            }

            // Save is reached only after every property has passed its checks. With null or empty
            // properties, this saves a new entry holding just the alias, or an unchanged copy of
            // an existing one.
            document.Save();

            return 0;
        }
        /// <summary>
        /// Removes the notification whose alias matches exactly and saves. It returns 0 on success,
        /// 1 for an empty group name, 2 for an empty alias, 3 for an unknown group, and 4 when no
        /// entry has that alias.
        /// </summary>
        public static int DeleteNotification(string groupName, string alias)
        {
            if (string.IsNullOrEmpty(groupName))
            {
                string message = String.Format(StringTable.SVTags_EmptyTagsGroup, "SVTags.DeleteNotification");
                RuntimeLogger.Log(LogLevel.MessageSeverity.Error, RuntimeSource.Tags, message);
                return 1;
            }

            if (string.IsNullOrEmpty(alias))
            {
                string message = String.Format(StringTable.SVTags_EmptyNotification, "SVTags.DeleteNotification");
                RuntimeLogger.Log(LogLevel.MessageSeverity.Error, RuntimeSource.Tags, message);
                return 2;
            }

            var document = GetTagsGroupDocument(groupName);
            if (document == null)
            {
                string message = String.Format(StringTable.SVTags_InvalidTagsGroup, "SVTags.DeleteNotification", groupName);
                RuntimeLogger.Log(LogLevel.MessageSeverity.Error, RuntimeSource.Tags, message);
                return 3;
            }

            var notification = document.AlarmNotification.AlarmNotificationItems.FirstOrDefault(item => item.Alias == alias);
            if (notification == null)
            {
                string message = String.Format(StringTable.SVTags_InvalidNotification, "SVTags.DeleteNotification", groupName);
                RuntimeLogger.Log(LogLevel.MessageSeverity.Error, RuntimeSource.Tags, message);
                return 4;
            }

            document.AlarmNotification.AlarmNotificationItems.Remove(notification);

            document.Save();

            return 0;
        }
        /// <summary>
        /// Resolves a group name or path to a document, or returns null. Every per-group method in
        /// this class goes through here.
        /// </summary>
        public static TagsGroupDocument GetTagsGroupDocument(string docPath)
        {
            if (string.IsNullOrEmpty(docPath))
                return null;

            // Everything from the first dot on is dropped, so "Pumps.x" becomes "Pumps". A dot in
            // a folder name also cuts there, so "Area.1/Pumps" becomes "Area".
            docPath = docPath.Split('.')[0];

            foreach (string groupId in TagsGroupDocs)
            {
                string path = groupId.Replace("\\", "/");
                if (path.Contains("/"))
                {
                    // Only the last path segment is kept for the short-name comparison. For
                    // example, "Area1/Pumps" compares as "Pumps".
                    path = path.Split('/')[path.Split('/').Length - 1];
                }

                // Both the short name and the full listed path are compared with slashes
                // normalized and case ignored under the current culture. The first listed entry
                // that matches either comparison wins.
                if (path.Equals(docPath, StringComparison.CurrentCultureIgnoreCase)
                    || groupId.Replace("\\", "/").Equals(docPath.Replace("\\", "/"), StringComparison.CurrentCultureIgnoreCase))
                {
                    // The as cast yields null when the editor builds some other document type for
                    // this path.
                    var doc = _tagsGroupEditor.CreateDocument(groupId) as TagsGroupDocument;
                    return doc;
                }
            }

            return null;
        }
    }
}
