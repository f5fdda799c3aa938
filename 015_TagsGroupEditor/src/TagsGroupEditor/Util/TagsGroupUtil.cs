/*
 * Static helpers that create, find, edit and delete tags group documents, and read or write the
 * alarm notification entries stored in them. Every lookup by name goes through
 * GetTagsGroupDocument, which scans the names returned by the shared TagsGroupEditor and builds
 * the matching document with CreateDocument. Methods that change data edit the in-memory document
 * and then call Save or SaveAs. Most rejected inputs are logged through RuntimeLogger and reported
 * as false, null or a numeric code rather than thrown. The dictionary keys produced by
 * AlarmNotificationItemAsDictionary are the same keys CreateNotification accepts.
 */
namespace TagsGroupEditor.Util
{
    using ConfigSuite.ProjectSettings;
    using Editors;
    using Kernel.Helpers;
    using Kernel.Tag;
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;

    /// <summary>
    /// All members are static and share the single TagsGroupEditor field, so every lookup, load and
    /// save in this class goes through that one editor instance.
    /// </summary>
    public class TagsGroupUtil
    {
        // Static TGroupEditor to create tags group docs.
        private static readonly TGroupEditor TagsGroupEditor = new();

        /// <summary>
        /// Create new tags group document in proj/config/tagsgroup.
        /// </summary>
        /// <returns>True if success.</returns>
        public static bool CreateTagsGroup(string groupName)
        {
            // Stays false unless SaveAs returns normally; any exception on the way leaves it
            // false.
            bool result = false;
            string error;
            try
            {
                // TagManager.CheckPathName rejects the name before any lookup or disk work, and
                // the method returns false after an Info log.
                if (!TagManager.CheckPathName(groupName))
                {
                    error = string.Format(ConfigSuite.Internationalization.StringTable.SVTags_Exception_InvalidCharacteres, "group name", "SVTags.CreateTagsGroup");
                    RuntimeLogger.Log(LogLevel.MessageSeverity.Info, Kernel.Messages.RuntimeSource.Tags, error);
                    return false;
                }
                // Existence is decided by GetTagsGroupDocument, which ignores case and any text
                // after the first dot, so "Pumps" is refused when "PUMPS" already exists.
                TagsGroupDocument doc = GetTagsGroupDocument(groupName);
                if (doc != null)
                {
                    string info = string.Format(ConfigSuite.Internationalization.StringTable.SVTags_CreateTagsGroup_DocumentExits, groupName);
                    RuntimeLogger.Log(LogLevel.MessageSeverity.Info, Kernel.Messages.RuntimeSource.Tags, info);
                    return false;
                }
                doc = new TagsGroupDocument();
                doc.Editor = TagsGroupEditor;
                // Path.Combine keeps any subfolders inside groupName, so the document can sit
                // below Paths.TagsGroupPath rather than directly in it.
                doc.Path = Path.Combine(Paths.TagsGroupPath, groupName);
                // The editor's extension is appended only when it is missing: "Pumps" gets the dot
                // and extension added, while a name that already ends with them is left as it is.
                if (!doc.Path.EndsWith("." + TagsGroupEditor.Extention))
                {
                    doc.Path += "." + TagsGroupEditor.Extention;
                }
                // Only the last path segment goes to SaveAs and the debug log, e.g. "Area1/Pumps"
                // becomes "Pumps"; the full location stays in doc.Path.
                groupName = Path.GetFileName(groupName);
                doc.SaveAs(groupName);
                string sucess = string.Format(ConfigSuite.Internationalization.StringTable.CreateTagsGroup_Debug, groupName, string.Empty);
                RuntimeLogger.Log(LogLevel.MessageSeverity.Debug, Kernel.Messages.RuntimeSource.Tags, sucess);
                result = true;
            }
            catch (Exception ex)
            {
                // Exceptions from path building or SaveAs are logged at Info level and the method
                // returns false, the same result as a rejected name, so callers can't tell the two
                // apart.
                error = string.Format(ConfigSuite.Internationalization.StringTable.SVTags_Exception, "SVTags.CreateTagsGroup", ex.Message);
                RuntimeLogger.Log(LogLevel.MessageSeverity.Info, Kernel.Messages.RuntimeSource.Tags, error);
            }

            return result;
        }

        /// <summary>
        /// Delete pre-existing tags group document in proj/config/tagsgroup.
        /// </summary>
        /// <param name="groupName">Name of the tag group document.</param>
        /// <returns>True if success.</returns>
        public static bool DeleteTagsGroup(string groupName)
        {
            try
            {
                bool result = false;
                string log, warning, error;

                // Null and empty names are rejected before any lookup; a whitespace-only name
                // passes this check and is handled by GetTagsGroupDocument.
                if (string.IsNullOrEmpty(groupName))
                {
                    error = string.Format(ConfigSuite.Internationalization.StringTable.SVTags_InvalidParam, "SVTags.DeleteTagsGroup");
                    RuntimeLogger.Log(LogLevel.MessageSeverity.Info, Kernel.Messages.RuntimeSource.Tags, error);
                    return false;
                }

                TagsGroupDocument doc = GetTagsGroupDocument(groupName);
                if (doc == null)
                {
                    warning = string.Format(ConfigSuite.Internationalization.StringTable.SVTags_DocumentNotFound, "SVTags.DeleteTagsGroup", groupName);
                    RuntimeLogger.Log(LogLevel.MessageSeverity.Info, Kernel.Messages.RuntimeSource.Tags, warning);
                    return false;
                }

                // The file is deleted only if it exists at doc.Path; when the document resolves
                // but no file is there, the method still logs success and returns true.
                if (File.Exists(doc.Path))
                {
                    File.Delete(doc.Path);
                }
                log = string.Format(ConfigSuite.Internationalization.StringTable.DeleteTagsGroup_Debug, groupName);
                RuntimeLogger.Log(LogLevel.MessageSeverity.Debug, Kernel.Messages.RuntimeSource.Tags, log);
                result = true;
                return result;
            }
            catch (Exception ex)
            {
                // IO or permission errors from File.Delete end here and become false.
                string error = string.Format(ConfigSuite.Internationalization.StringTable.SVTags_Exception, "SVTags.DeleteTagsGroup", ex.Message);
                RuntimeLogger.Log(LogLevel.MessageSeverity.Info, Kernel.Messages.RuntimeSource.Tags, error);
                return false;
            }
        }

        /// <summary>
        /// Add a list of tag to pre-existing tags group document.
        /// </summary>
        /// <param name="groupName">Tag group document name.</param>
        /// <param name="tagsName">List of tag names.</param>
        /// <returns>True if success.</returns>
        public static bool AddTagsToGroup(string groupName, List<string> tagsName)
        {
            try
            {
                // Null and empty group names return false before the document is looked up.
                if (string.IsNullOrEmpty(groupName))
                {
                    string error = string.Format(ConfigSuite.Internationalization.StringTable.SVTags_InvalidParam, "SVTags.AddTagsToGroup");
                    RuntimeLogger.Log(LogLevel.MessageSeverity.Info, Kernel.Messages.RuntimeSource.Tags, error);
                    return false;
                }

                var doc = GetTagsGroupDocument(groupName);
                if (doc == null)
                {
                    string warning = string.Format(ConfigSuite.Internationalization.StringTable.SVTags_DocumentNotFound, "SVTags.AddTagsToGroup", groupName);
                    RuntimeLogger.Log(LogLevel.MessageSeverity.Info, Kernel.Messages.RuntimeSource.Tags, warning);
                    return false;
                }

                bool docMofified = false;
                // A null tagsName makes this foreach throw a NullReferenceException, which the
                // catch below turns into false.
                foreach (var tagName in tagsName)
                {
                    // Filter invalid tags to add.
                    if (!string.IsNullOrEmpty(tagName))
                    {
                        // Warning for pre-existing tags names to add.
                        foreach (TagsGroupItem existItem in doc.Tags)
                        {
                            // This warning uses case-sensitive Equals, while the uniqueness test
                            // below compares upper-cased names, so "pump1" against an existing
                            // "PUMP1" is skipped without this warning.
                            if (existItem.TagName.Equals(tagName))
                            {
                                RuntimeLogger.Log(LogLevel.MessageSeverity.Warning, Kernel.Messages.RuntimeSource.Tags,
                                                  string.Format(ConfigSuite.Internationalization.StringTable.SVTags_Exception_AlreadyUsedTag, tagName, groupName));
                            }
                        }

                        // Add only new unique tags names.
                        TagsGroupItem item = doc.Tags.FirstOrDefault(i => i.TagName.ToUpper() == tagName.ToUpper());
                        // Only names with no case-insensitive match go on; when a name appears
                        // twice in tagsName, the second one matches the row added for the first
                        // and is skipped.
                        if (item == null)
                        {
                            // If tag exist in project.
                            ITypeString tag = TagManager.GetRuntimeTagFromTagName(tagName);
                            // The name must resolve to a runtime tag that isn't a dummy and
                            // implements ITag; otherwise an Info entry is logged and the loop goes
                            // on with the remaining names.
                            if (tag != null && !TagManager.IsDummyTag(tag) && (tag is ITag))
                            {
                                item = new TagsGroupItem(tagName);
                                // Add tag to item in second to last row. The last row is empty and tag must be added first to not break the empty Clipboard paste.
                                if (doc.Tags.Count > 0 && string.IsNullOrEmpty(doc.Tags[doc.Tags.Count - 1].TagName))
                                {
                                    // Example: rows [A, B, ""] become [A, B, X, ""], because X is
                                    // inserted at index Count - 1 = 2, in front of the blank last
                                    // row.
                                    doc.Tags.Insert(doc.Tags.Count - 1, item);
                                }
                                else
                                {
                                    doc.Tags.Add(item);
                                }
                                docMofified = true;
                            }
                            else
                            {
                                // Warning for tag not found.
                                string info = string.Format(ConfigSuite.Internationalization.StringTable.AddTagsToGroup_InvalidTag, tagName, groupName);
                                RuntimeLogger.Log(LogLevel.MessageSeverity.Info, Kernel.Messages.RuntimeSource.Tags, info);
                            }
                        }
                    }
                }
                // Save do document only if modified.
                if (!docMofified)
                {
                    // Returns false whenever nothing was added, even without an error, e.g. when
                    // every name was already present; the document is then not saved.
                    return false;
                }
                doc.Save();
                return true;
            }
            catch (Exception ex)
            {
                string error = string.Format(ConfigSuite.Internationalization.StringTable.SVTags_Exception, "SVTags.AddTagsToGroup", ex.Message);
                RuntimeLogger.Log(LogLevel.MessageSeverity.Info, Kernel.Messages.RuntimeSource.Tags, error);
                return false;
            }
        }

        /// <summary>
        /// Remove a list of tag from pre-existing tags group document.
        /// </summary>
        /// <param name="groupName">Tag group document name.</param>
        /// <param name="tagsName">List of tag names.</param>
        /// <returns>True if success.</returns>
        public static bool RemoveTagsFromGroup(string groupName, List<string> tagsName)
        {
            try
            {
                if (string.IsNullOrEmpty(groupName))
                {
                    string error = string.Format(ConfigSuite.Internationalization.StringTable.SVTags_InvalidParam, "SVTags.RemoveTagsFromGroup");
                    RuntimeLogger.Log(LogLevel.MessageSeverity.Info, Kernel.Messages.RuntimeSource.Tags, error);
                    return false;
                }

                var doc = GetTagsGroupDocument(groupName);
                if (doc == null)
                {
                    string error = string.Format(ConfigSuite.Internationalization.StringTable.SVTags_DocumentNotFound, "SVTags.RemoveTagsFromGroup", groupName);
                    RuntimeLogger.Log(LogLevel.MessageSeverity.Info, Kernel.Messages.RuntimeSource.Tags, error);
                    return false;
                }

                bool docMofified = false;
                foreach (var tagName in tagsName)
                {
                    // Filter invalid tags to remove.
                    if (!string.IsNullOrEmpty(tagName))
                    {
                        // Each name removes only the first row whose upper-cased name matches;
                        // unknown names are ignored without a log, and a name listed twice removes
                        // a second matching row if there is one.
                        TagsGroupItem item = doc.Tags.FirstOrDefault(i => i.TagName.ToUpper() == tagName.ToUpper());
                        // Remove only pre-existeing tags names.
                        if (item != null)
                        {
                            doc.Tags.Remove(item);
                            docMofified = true;
                        }
                    }
                }
                // Save do document only if modified.
                if (!docMofified)
                {
                    // As in AddTagsToGroup, false means nothing was removed and the file was left
                    // untouched.
                    return false;
                }
                doc.Save();
                return true;
            }
            catch (Exception ex)
            {
                string error = string.Format(ConfigSuite.Internationalization.StringTable.SVTags_Exception, "SVTags.RemoveTagsFromGroup", ex.Message);
                RuntimeLogger.Log(LogLevel.MessageSeverity.Info, Kernel.Messages.RuntimeSource.Tags, error);
                return false;
            }
        }

        /// <summary>
        /// Get a list of tag names from pre-existing tags group document.
        /// </summary>
        /// <param name="docName">Tag group document name.</param>
        /// <returns>List of tag names.</returns>
        public static List<string> GetTagsFromGroup(string docName, bool showError = false)
        {
            // The result is never null: it is an empty list when the document is missing. This
            // method has no try/catch, so exceptions from the lookup reach the caller.
            List<string> tagsName = new();
            var doc = GetTagsGroupDocument(docName);
            if (doc == null)
            {
                if (showError)
                {
                    string error = string.Format(ConfigSuite.Internationalization.StringTable.SVTags_DocumentNotFound, "SVTags.GetTagsFromGroup", docName);
                    RuntimeLogger.Log(LogLevel.MessageSeverity.Info, Kernel.Messages.RuntimeSource.Tags, error);
                }
                return tagsName;
            }
            foreach (TagsGroupItem item in doc.Tags)
            {
                // Rows with an empty name, such as the blank last row, are skipped; names keep
                // their stored casing and row order.
                if (!string.IsNullOrEmpty(item.TagName))
                {
                    tagsName.Add(item.TagName);
                }
            }
            return tagsName;
        }

        /// <summary>
        /// Get a list of tag names from pre-existing tags group document using Guid.
        /// </summary>
        /// <param name="groupId">Guid identifier of the tag group document.</param>
        /// <returns>List of tag names.</returns>
        public static List<string> GetTagsFromGroupId(string groupId)
        {
            List<string> tagsName = new();
            if (!string.IsNullOrEmpty(groupId))
            {
                // The id is resolved to a group name by TagManager; GetTagsFromGroup is then
                // called with showError left false, so a missing document isn't logged.
                string groupName = TagManager.GetTagsGroupName(groupId);
                if (!string.IsNullOrEmpty(groupName))
                {
                    tagsName = GetTagsFromGroup(groupName);
                }
            }
            return tagsName;
        }

        /// <summary>
        /// Gets all tags grouped by its tags group document.
        /// </summary>
        /// <param name="upperDocName">True to also convert the tags group document name to Upper case.</param>
        /// <returns>A dictionary where each item is a tags group document and tag names from this tags group document.</returns>
        public static Dictionary<string, List<string>> GetAllTagsGroup(bool upperDocName)
        {
            Dictionary<string, List<string>> tagsGroups = new();
            foreach (string item in TagsGroupDocs)
            {
                // The dictionary key uses forward slashes, while the document is still loaded with
                // the entry's original separators.
                string docName = item.Replace("\\", "/");
                // Entries that CreateDocument doesn't turn into a TagsGroupDocument are left out
                // of the result.
                if (TagsGroupEditor.CreateDocument(item) is TagsGroupDocument doc)
                {
                    List<string> tags = new();
                    foreach (TagsGroupItem tagItem in doc.Tags)
                    {
                        if (!string.IsNullOrEmpty(tagItem.TagName))
                        {
                            // Tag names are always upper-cased; upperDocName affects only the key.
                            tags.Add(tagItem.TagName.ToUpper());
                        }
                    }
                    if (upperDocName)
                    {
                        docName = docName.ToUpper();
                    }
                    // Dictionary.Add throws on a repeated key, e.g. when upperDocName is true and
                    // two entries differ only by case; nothing here catches it.
                    tagsGroups.Add(docName, tags);
                }
            }
            return tagsGroups;
        }

        /// <summary>
        /// Registers the id and full name of every tags group document in the tag manager.
        /// </summary>
        public static void PopulateTagsGroupDic()
        {
            // Maps each document Id to its FullNameDocument, built from LoadAllDocuments rather
            // than from the name list used elsewhere.
            Dictionary<string, string> map = new();
            IList<Editors.IDocument> docs = TagsGroupEditor.LoadAllDocuments();
            foreach (IDocument item in docs)
            {
                if ((item is TagsGroupDocument doc))
                {
                    // Documents without an Id are skipped, so they can't be found by id later.
                    if (string.IsNullOrEmpty(doc.Id))
                    {
                        continue;
                    }

                    // When two documents share an Id, the one loaded later overwrites the earlier
                    // entry.
                    if (map.ContainsKey(doc.Id))
                    {
                        map[doc.Id] = doc.FullNameDocument;
                        continue;
                    }

                    map.Add(doc.Id, doc.FullNameDocument);
                }
            }

            // The finished map is handed to TagManager in a single call after all documents have
            // been read.
            Kernel.Tag.TagManager.PopulateTagsGroupDic(map);
        }

        /// <summary>
        /// Gets all available tag group document names.
        /// </summary>
        public static IList<string> TagsGroupDocs => TagsGroupEditor.GetAllDocuments();

        /// <summary>
        /// Gets a list of alarm notification info registered on a tags group document.
        /// </summary>
        /// <param name="groupName">Tag group document name.</param>
        /// <returns>A list of alarm notification info.</returns>
        public static List<AlarmNotificationItem> GetNotificationInfo(string groupName)
        {
            // On an empty name or a missing document this overload returns null, not an empty
            // list.
            if (string.IsNullOrEmpty(groupName))
            {
                string error = string.Format(ConfigSuite.Internationalization.StringTable.SVTags_EmptyTagsGroup, "SVTags.GetNotificationInfo");
                RuntimeLogger.Log(LogLevel.MessageSeverity.Info, Kernel.Messages.RuntimeSource.Tags, error);
                return null;
            }

            var doc = GetTagsGroupDocument(groupName);
            if (doc == null)
            {
                string error = string.Format(ConfigSuite.Internationalization.StringTable.SVTags_InvalidTagsGroup, "SVTags.GetNotificationInfo", groupName);
                RuntimeLogger.Log(LogLevel.MessageSeverity.Info, Kernel.Messages.RuntimeSource.Tags, error);
                return null;
            }

            // A new list is returned, so callers can add or remove entries without touching the
            // document's collection; the items themselves are the same objects the document holds.
            var Infos = new List<AlarmNotificationItem>();
            foreach (var item in doc.AlarmNotification.AlarmNotificationItems)
            {
                Infos.Add(item);
            }
            return Infos;
        }

        /// <summary>
        /// Gets a specific tag alarm notification info registered on a tags group document.
        /// </summary>
        /// <param name="groupName">Tag group document name.</param>
        /// <param name="notificationAlias">Tag alias on the tag group document.</param>
        /// <returns>The alarm notification info.</returns>
        public static AlarmNotificationItem GetNotificationInfo(string groupName, string notificationAlias)
        {
            if (string.IsNullOrEmpty(groupName))
            {
                string error = string.Format(ConfigSuite.Internationalization.StringTable.SVTags_EmptyTagsGroup, "SVTags.GetNotificationInfo");
                RuntimeLogger.Log(LogLevel.MessageSeverity.Info, Kernel.Messages.RuntimeSource.Tags, error);
                return null;
            }

            if (string.IsNullOrEmpty(notificationAlias))
            {
                string error = string.Format(ConfigSuite.Internationalization.StringTable.SVTags_EmptyNotification, "SVTags.GetNotificationInfo");
                RuntimeLogger.Log(LogLevel.MessageSeverity.Info, Kernel.Messages.RuntimeSource.Tags, error);
                return null;
            }

            var doc = GetTagsGroupDocument(groupName);
            if (doc == null)
            {
                string error = string.Format(ConfigSuite.Internationalization.StringTable.SVTags_InvalidTagsGroup, "SVTags.GetNotificationInfo", groupName);
                RuntimeLogger.Log(LogLevel.MessageSeverity.Info, Kernel.Messages.RuntimeSource.Tags, error);
                return null;
            }

            // The alias is matched ignoring case here, while CreateNotification and
            // DeleteNotification compare with ==, so "hi alarm" finds a stored "Hi Alarm" here but
            // not there.
            AlarmNotificationItem notification = doc.AlarmNotification.AlarmNotificationItems.FirstOrDefault(notification => string.Equals(notification.Alias, notificationAlias, StringComparison.OrdinalIgnoreCase));
            if (notification is null)
            {
                string error = string.Format(ConfigSuite.Internationalization.StringTable.SVTags_InvalidNotification, "SVTags.GetNotificationInfo", groupName);
                RuntimeLogger.Log(LogLevel.MessageSeverity.Info, Kernel.Messages.RuntimeSource.Tags, error);
                return null;
            }

            return notification;
        }

        /// <summary>
        /// Converts the tag's alarm notification info to a dictionary with available info.
        /// </summary>
        /// <param name="item">Alarm notification info to be converted.</param>
        public static Dictionary<string, string> AlarmNotificationItemAsDictionary(AlarmNotificationItem item)
        {
            // The keys ignore case and match the keys CreateNotification accepts, so the result
            // can be passed back to it. Flags become "True" or "False" through bool.ToString, and
            // contacts are joined with ";", e.g. email aliases ops and lead give ["Email"] =
            // "ops;lead". A null item throws.
            return new(StringComparer.OrdinalIgnoreCase)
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
        /// Gets information about the notification as a list of dictionaries.
        /// </summary>
        /// <param name="groupName">Tag group document name.</param>
        /// <returns>A list of tag information as a dictionary.</returns>
        public static List<Dictionary<string, string>> GetNotificationInfoAsDictionaryList(string groupName)
        {
            List<AlarmNotificationItem> item = GetNotificationInfo(groupName);
            if (item == null)
            {
                return null;
            }

            // A null from GetNotificationInfo is passed on as null; a document with no
            // notification items gives an empty list.
            return item.Select(item => AlarmNotificationItemAsDictionary(item)).ToList();
        }

        /// <summary>
        /// Gets information about tag's alarm notification as a dictionary.
        /// </summary>
        public static Dictionary<string, string> GetNotificationInfoAsDictionary(string groupName, string notificationAlias)
        {
            AlarmNotificationItem item = GetNotificationInfo(groupName, notificationAlias);
            if (item == null)
            {
                return null;
            }
            return AlarmNotificationItemAsDictionary(item);
        }

        /// <summary>
        /// Add one alarm notfication information.
        /// </summary>
        /// <param name="groupName">Tag group document name.</param>
        /// <param name="alias">Alarm tag to create notification.</param>
        /// <param name="properties">Alarm configuration.</param>
        /// <returns>Error code.</returns>
        public static int CreateNotification(string groupName, string alias, Dictionary<string, string> properties)
        {
            // Return codes: 0 saved; 1 empty group name; 2 empty alias or empty new alias; 3
            // document not found; 4 unknown or unsupported property; 5 bad boolean; 6 unknown
            // email contact; 7 unknown WhatsApp contact; 8 duplicate email; 9 duplicate WhatsApp;
            // 10 alias already used.
            string error;
            if (string.IsNullOrEmpty(groupName))
            {
                error = string.Format(ConfigSuite.Internationalization.StringTable.SVTags_EmptyTagsGroup, "SVTags.CreateNotification");
                RuntimeLogger.Log(LogLevel.MessageSeverity.Info, Kernel.Messages.RuntimeSource.Tags, error);
                return 1;
            }

            if (string.IsNullOrEmpty(alias))
            {
                error = string.Format(ConfigSuite.Internationalization.StringTable.SVTags_EmptyNotification, "SVTags.CreateNotification");
                RuntimeLogger.Log(LogLevel.MessageSeverity.Info, Kernel.Messages.RuntimeSource.Tags, error);
                return 2;
            }

            var doc = GetTagsGroupDocument(groupName);
            if (doc is null)
            {
                error = string.Format(ConfigSuite.Internationalization.StringTable.SVTags_InvalidTagsGroup, "SVTags.CreateNotification", groupName);
                RuntimeLogger.Log(LogLevel.MessageSeverity.Info, Kernel.Messages.RuntimeSource.Tags, error);
                return 3;
            }

            var index = -1;
            // The alias is compared case-sensitively; a match means the existing entry is updated,
            // and no match means a new entry is created with this alias.
            var notification = doc.AlarmNotification.AlarmNotificationItems.Find(alarmNotification => alarmNotification.Alias == alias);
            if (notification is null)
            {
                notification = new AlarmNotificationItem(alias);
            }
            else
            {
                // Save the index notification for future updating.
                index = doc.AlarmNotification.AlarmNotificationItems.IndexOf(notification);
                // Now create a new item based on the original, so the original stays untouched on error.
                notification = (AlarmNotificationItem)notification.Clone();
            }

            // Every change below is made either on the clone or on a new item that isn't in the
            // list yet, so any early return leaves the document unchanged and unsaved. With null
            // or empty properties a bare item is still added and saved.
            if (properties != null && properties.Count > 0)
            {
                // Reassign properties using case insensitive keys.
                if (properties.Comparer != StringComparer.OrdinalIgnoreCase)
                {
                    // When the caller's dictionary already uses OrdinalIgnoreCase no copy is made,
                    // so the Remove calls below change the caller's own dictionary.
                    properties = new Dictionary<string, string>(properties, StringComparer.OrdinalIgnoreCase);
                }

                // An "Alias" key renames the entry; an empty value returns 2 before anything else
                // is applied.
                if (properties.TryGetValue("Alias", out string newAlias))
                {
                    if (string.IsNullOrEmpty(newAlias))
                    {
                        error = string.Format(ConfigSuite.Internationalization.StringTable.SVTags_EmptyNotification, "SVTags.CreateNotification");
                        RuntimeLogger.Log(LogLevel.MessageSeverity.Info, Kernel.Messages.RuntimeSource.Tags, error);
                        return 2;
                    }

                    // Check for duplicated notification alias.
                    var duplicatedNotification = doc.AlarmNotification.AlarmNotificationItems.Find(alarmNotification => alarmNotification.Alias == newAlias);
                    // A match at a different position means the alias is taken. Example: renaming
                    // the entry at index 1 to "B" while "B" sits at index 3 returns 10; renaming
                    // it to its own alias passes. For a new entry (index -1), any match fails.
                    if (duplicatedNotification != null && doc.AlarmNotification.AlarmNotificationItems.IndexOf(duplicatedNotification) != index)
                    {
                        error = string.Format(ConfigSuite.Internationalization.StringTable.SVTags_DuplicatedNotification, "SVTags.CreateNotification", newAlias);
                        RuntimeLogger.Log(LogLevel.MessageSeverity.Info, Kernel.Messages.RuntimeSource.Tags, error);
                        return 10;
                    }
                    notification.Alias = newAlias;
                    // Handled keys are removed so the reflection loop below doesn't treat them as
                    // property names.
                    properties.Remove("Alias");
                }
                if (properties.TryGetValue("WhatsApp", out string whatsapp))
                {
                    // All WhatsApp contacts are dropped first, so the value replaces the whole
                    // list; an empty or whitespace-only value clears it.
                    var items = notification.NotificationItems.Where(notification => notification.NotificationType == (int)NotificationType.WHATSAPP).ToList();
                    foreach (var item in items)
                    {
                        notification.NotificationItems.Remove(item);
                    }

                    if (whatsapp.Trim() != "")
                    {
                        var contacts = whatsapp.Split(";");
                        for (int i = 0; i < contacts.Length; i++)
                        {
                            string contact = contacts[i];
                            var contactName = contact.Trim();
                            // Each trimmed name must match a WhatsApp alias in the project
                            // settings, ignoring case; the first unknown name returns 7.
                            var contactSetting = ConfigSuite.ProjectSettings.ProjectSettingsHandler.WhatsApps.FirstOrDefault(whatsApp => string.Equals(whatsApp.Alias, contactName, StringComparison.OrdinalIgnoreCase));
                            if (contactSetting is null)
                            {
                                string info = string.Format(ConfigSuite.Internationalization.StringTable.SVTags_InvalidWhatsApp, "SVTags.CreateNotification", contactName);
                                RuntimeLogger.Log(LogLevel.MessageSeverity.Info, Kernel.Messages.RuntimeSource.Tags, info);
                                return 7;
                            }
                            // The duplicate test is case-sensitive and checks items of both types,
                            // so "ops;ops" returns 9, and so does a WhatsApp name already used by
                            // an email contact.
                            var duplicatedContact = notification.NotificationItems.FirstOrDefault(item => item.Alias == contactName);
                            if (duplicatedContact != null)
                            {
                                string info = string.Format(ConfigSuite.Internationalization.StringTable.SVTags_DuplicatedWhatsApp, "SVTags.CreateNotification", contactName);
                                RuntimeLogger.Log(LogLevel.MessageSeverity.Info, Kernel.Messages.RuntimeSource.Tags, info);
                                return 9;
                            }
                            // false is passed for WhatsApp contacts, and true for email contacts
                            // further down.
                            notification.AddItem(contactName, false);
                        }
                    }
                    properties.Remove("WhatsApp");
                }
                // A null Email value skips this block and leaves the key in place, so the loop
                // below maps it to the IsEmail property.
                if (properties.TryGetValue("Email", out string email) && email != null)
                {
                    // As with WhatsApp, the existing email contacts are cleared before the new
                    // list is applied.
                    var items = notification.NotificationItems.Where(notification => notification.NotificationType == (int)NotificationType.EMAIL).ToList();
                    foreach (var item in items)
                    {
                        notification.NotificationItems.Remove(item);
                    }

                    if (email.Trim() != "")
                    {
                        var contacts = email.Split(";");
                        for (int i = 0; i < contacts.Length; i++)
                        {
                            string contact = contacts[i];
                            var contactName = contact.Trim();
                            // Email names must match a configured email alias ignoring case; the
                            // first unknown name returns 6.
                            var contactSetting = ConfigSuite.ProjectSettings.ProjectSettingsHandler.Emails.FirstOrDefault(emailSetting => string.Equals(emailSetting.Alias, contactName, StringComparison.OrdinalIgnoreCase));
                            if (contactSetting is null)
                            {
                                string info = string.Format(ConfigSuite.Internationalization.StringTable.SVTags_InvalidEmail, "SVTags.CreateNotification", contactName);
                                RuntimeLogger.Log(LogLevel.MessageSeverity.Info, Kernel.Messages.RuntimeSource.Tags, info);
                                return 6;
                            }
                            // Same case-sensitive duplicate test over all contacts, including the
                            // WhatsApp ones just added; a hit returns 8.
                            var duplicatedContact = notification.NotificationItems.FirstOrDefault(item => item.Alias == contactName);
                            if (duplicatedContact != null)
                            {
                                string info = string.Format(ConfigSuite.Internationalization.StringTable.SVTags_DuplicatedEmail, "SVTags.CreateNotification", contactName);
                                RuntimeLogger.Log(LogLevel.MessageSeverity.Info, Kernel.Messages.RuntimeSource.Tags, info);
                                return 8;
                            }
                            notification.AddItem(contactName, true);
                        }
                    }
                    properties.Remove("Email");
                }

                // IgnoreCase lets a key such as "subject" find the Subject property.
                var flags = System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.IgnoreCase;
                foreach (var item in properties)
                {
                    // Short alarm names map to their Is-prefixed properties; keys not in this
                    // table are used as property names exactly as given.
                    var aliases = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase)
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
                    string propertyName;
                    if (!aliases.TryGetValue(item.Key, out string alias2))
                    {
                        propertyName = item.Key;
                    }
                    else
                    {
                        propertyName = alias2;
                    }
                    // Example: "hihi" goes through the table to "IsHiHi" and finds that public
                    // instance property; "Color" finds nothing and returns 4.
                    System.Reflection.PropertyInfo p = notification.GetType().GetProperty(propertyName, flags);
                    if (p == null)
                    {
                        string info = string.Format(ConfigSuite.Internationalization.StringTable.SVTags_InvalidProperty, "SVTags.CreateNotification", propertyName);
                        RuntimeLogger.Log(LogLevel.MessageSeverity.Info, Kernel.Messages.RuntimeSource.Tags, info);
                        return 4;
                    }

                    // String properties take the raw value unchanged, including null.
                    if (p.PropertyType == typeof(string))
                    {
                        p.SetValue(notification, item.Value);
                    }
                    else if (p.PropertyType == typeof(bool))
                    {
                        // bool.TryParse accepts "true" or "FALSE" in any case, but rejects "1" or
                        // "yes", which return 5.
                        if (!bool.TryParse(item.Value, out bool boolValue))
                        {
                            string info = string.Format(ConfigSuite.Internationalization.StringTable.SVTags_InvalidPropertyValue, "SVTags.CreateNotification", propertyName);
                            RuntimeLogger.Log(LogLevel.MessageSeverity.Info, Kernel.Messages.RuntimeSource.Tags, info);
                            return 5;
                        }
                        p.SetValue(notification, boolValue);
                    }
                    else
                    {
                        // Properties that are neither string nor bool can't be set through this
                        // path and return 4.
                        string info = string.Format(ConfigSuite.Internationalization.StringTable.SVTags_InvalidProperty, "SVTags.CreateNotification", propertyName);
                        RuntimeLogger.Log(LogLevel.MessageSeverity.Info, Kernel.Messages.RuntimeSource.Tags, info);
                        return 4;
                    }
                }
            }

            // index -1 means a new entry is appended; otherwise the edited clone replaces the
            // original at its old position, so the order of entries is kept.
            if (index == -1)
            {
                // Create a new item.
                doc.AlarmNotification.AlarmNotificationItems.Add(notification);
            }
            else
            {
                // Update an already existing item.
                doc.AlarmNotification.AlarmNotificationItems[index] = notification;
            }
            // Save isn't wrapped in try/catch, so its exceptions reach the caller instead of
            // becoming a code.
            doc.Save();
            return 0;
        }

        /// <summary>
        /// Delete one alarm notfication information.
        /// </summary>
        /// <param name="groupName">Tag group document name.</param>
        /// <param name="alias">Alarm notification name.</param>
        /// <returns>Error code.</returns>
        public static int DeleteNotification(string groupName, string alias)
        {
            // Return codes: 0 removed and saved; 1 empty group name; 2 empty alias; 3 document not
            // found; 4 no entry with that alias.
            string error;
            if (string.IsNullOrEmpty(groupName))
            {
                error = string.Format(ConfigSuite.Internationalization.StringTable.SVTags_EmptyTagsGroup, "SVTags.DeleteNotification");
                RuntimeLogger.Log(LogLevel.MessageSeverity.Info, Kernel.Messages.RuntimeSource.Tags, error);
                return 1;
            }

            if (string.IsNullOrEmpty(alias))
            {
                error = string.Format(ConfigSuite.Internationalization.StringTable.SVTags_EmptyNotification, "SVTags.DeleteNotification");
                RuntimeLogger.Log(LogLevel.MessageSeverity.Info, Kernel.Messages.RuntimeSource.Tags, error);
                return 2;
            }

            var doc = GetTagsGroupDocument(groupName);
            if (doc is null)
            {
                error = string.Format(ConfigSuite.Internationalization.StringTable.SVTags_InvalidTagsGroup, "SVTags.DeleteNotification", groupName);
                RuntimeLogger.Log(LogLevel.MessageSeverity.Info, Kernel.Messages.RuntimeSource.Tags, error);
                return 3;
            }

            // The alias must match exactly, including case.
            var notification = doc.AlarmNotification.AlarmNotificationItems.FirstOrDefault(notification => notification.Alias == alias);
            if (notification is null)
            {
                error = string.Format(ConfigSuite.Internationalization.StringTable.SVTags_InvalidNotification, "SVTags.DeleteNotification", groupName);
                RuntimeLogger.Log(LogLevel.MessageSeverity.Info, Kernel.Messages.RuntimeSource.Tags, error);
                return 4;
            }

            // Remove it from the document and save it to the file.
            doc.AlarmNotification.AlarmNotificationItems.Remove(notification);
            // The file is rewritten only after an entry was found and removed.
            doc.Save();
            return 0;
        }

        /// <summary>
        /// Gets a tags group document by its path.
        /// </summary>
        /// <param name="docPath">The path to the tags group document to be searched.</param>
        /// <returns>A TagsGroupDocument object or null.</returns>
        public static TagsGroupDocument GetTagsGroupDocument(string docPath)
        {
            // Null or empty input returns null with no log; callers do their own logging.
            if (string.IsNullOrEmpty(docPath))
            {
                return null;
            }

            // Everything from the first dot on is dropped, so "Pumps.ext" becomes "Pumps", and
            // "Line1.Pumps" is looked up as "Line1".
            docPath = docPath.Split('.')[0];

            // Each read of TagsGroupDocs calls GetAllDocuments again, and the first entry that
            // matches in that order wins. The class keeps no cache, so each call goes back to
            // CreateDocument.
            foreach (string docs in TagsGroupDocs)
            {
                // Backslashes are turned into forward slashes so the entry can be split into
                // segments on '/'.
                string d = docs.Replace("\\", "/");
                if (d.Contains("/"))
                {
                    // Keeps only the part after the last '/', e.g. "Area1/Pumps" gives "Pumps";
                    // two documents with the same last segment resolve to whichever is listed
                    // first.
                    d = d.Split(new char[] { '/' })[d.Split(new char[] { '/' }).Length - 1];
                }
                // Bare-name match, ignoring case under the current culture.
                if (d.Equals(docPath, StringComparison.CurrentCultureIgnoreCase))
                {
                    TagsGroupDocument doc = TagsGroupEditor.CreateDocument(docs) as TagsGroupDocument;
                    return doc;
                }

                // Otherwise the whole entry is compared with the input, with slashes normalized on
                // both sides, so a caller can also pass a path with subfolders.
                if (docs.Replace("\\", "/").Equals(docPath.Replace("\\", "/"), StringComparison.CurrentCultureIgnoreCase))
                {
                    TagsGroupDocument doc = TagsGroupEditor.CreateDocument(docs) as TagsGroupDocument;
                    return doc;
                }
            }
            // Null when no entry matches either way.
            return null;
        }
    }
}
