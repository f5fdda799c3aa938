/*
 * Wraps calls on the client V6tqqqBjpt for alarm notifications, viewer tag lists, alarm
 * configuration and save-history settings. Each public method sends its request only when
 * CheckIfConnectionWitBackendIsDown returns false, and swallows any exception. Failures come back
 * as a fallback value instead: empty collections for notification and tag reads, -1 for create and
 * delete, false for the setters, and null for the alarm-config and save-history reads.
 * Notification replies are flattened into string dictionaries by one shared converter.
 */
using ConfigSuite;
using ConfigSuite.Internationalization;
using Kernel.Engine;
using Kernel.Helpers;
using Kernel.Messages;
using System;
using System.Collections.Generic;
using System.Linq;
using GrpcProto.Protos;

namespace Kernel.Clients
{
    public partial class TagsClientEngine : AbstractEngine
    {
        #region Methods

        /// <summary>
        /// Builds a string-keyed view of a notification proto. The boolean flags become their
        /// ToString text ("True"/"False"). Notification items are split by NotificationType into
        /// semicolon-joined alias lists, so items (0,"a"), (1,"b"), (0,"c") give Email "a;c" and
        /// Whatsapp "b". Items of any other type appear in neither list.
        /// </summary>
        static Dictionary<string, string> AlarmNotificationItemProtoToDictionary(AlarmNotificationItemProto c)
        {
            // The case-insensitive comparer lets callers read "hihi" or "HIHI" and get the "HiHi"
            // entry.
            Dictionary<string, string>? result = new(StringComparer.OrdinalIgnoreCase)
            {
                {"Alias", c.Alias},
                {"LoLo", c.IsLoLo.ToString()},
                {"Lo", c.IsLo.ToString()},
                {"Hi", c.IsHi.ToString()},
                {"HiHi", c.IsHiHi.ToString()},
                {"Deviation", c.IsDeviation.ToString()},
                {"Freeze", c.IsFreeze.ToString()},
                {"True", c.IsTrue.ToString()},
                {"False", c.IsFalse.ToString()},
                {"Email", string.Join(";",c.NotificationItems.Where(notification => notification.NotificationType == 0).Select(notification => notification.Alias).ToList())},
                {"Whatsapp", string.Join(";", c.NotificationItems.Where(notification => notification.NotificationType == 1).Select(notification => notification.Alias).ToList())},
                {"Subject", c.Subject},
                {"Body", c.Body},
                {"IsEnabled", c.IsEnabled},
            };
            return result;
        }

        public List<Dictionary<string, string>> GetNotificationInfo(string groupName)
        {
            try
            {
                // A group name with characters from Constants.InvalidFolderChars is only logged at
                // Debug level; execution continues and the request is still sent with that name.
                if (groupName.Any(c => Constants.InvalidFolderChars.Contains(c)))
                {
                    string message = String.Format(StringTable.SVTags_Exception_InvalidCharacteres, "group name", "SVTags.GetNotificationInfo");
                    RuntimeLogger.Log(ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.Debug, RuntimeSource.FunctionLibrary, message);
                }

                if (!CheckIfConnectionWitBackendIsDown())
                {
                    var alarmNotificationList = this.V6tqqqBjpt.GetNotificationsInfo(new GetNotificationsInfoRequest
                    {
                        GroupName = groupName
                    }).Notifications;

                    // Produces one dictionary per returned notification, in the order the reply
                    // lists them.
                    return alarmNotificationList.Select(AlarmNotificationItemProtoToDictionary).ToList();
                }

            }
            catch (Exception)
            {
            }

            // Reached both when the backend is down and after a swallowed exception, so the caller
            // cannot tell a failure from a group with no notifications.
            return new List<Dictionary<string, string>>();
        }
        public Dictionary<string, string> GetNotificationInfo(string groupName, string notificationAlias)
        {
            try
            {
                if (groupName.Any(c => Constants.InvalidFolderChars.Contains(c)))
                {
                    string message = String.Format(StringTable.SVTags_Exception_InvalidCharacteres, "group name", "SVTags.GetNotificationInfo");
                    RuntimeLogger.Log(ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.Debug, RuntimeSource.FunctionLibrary, message);
                }

                if (!CheckIfConnectionWitBackendIsDown())
                {
                    // If the reply carries no Notification, the converter throws on the null
                    // proto; the catch below turns that into an empty dictionary.
                    AlarmNotificationItemProto notification = this.V6tqqqBjpt.GetNotificationInfo(new GetNotificationInfoRequest
                    {
                        GroupName = groupName,
                        NotificationAlias = notificationAlias
                    }).Notification;

                    return AlarmNotificationItemProtoToDictionary(notification);
                }

            }
            catch (Exception)
            {
            }

            // An empty dictionary stands for "backend down or call failed"; it has no Alias key,
            // which distinguishes it from a converted notification.
            return new Dictionary<string, string>();
        }

        /// <summary>
        /// Returns the reply's Error code when the request reaches the backend, and -1 otherwise.
        /// </summary>
        public int CreateNotification(string groupName, string alias, Dictionary<string, string> properties)
        {
            try
            {
                if (groupName.Any(c => Constants.InvalidFolderChars.Contains(c)))
                {
                    string message = String.Format(StringTable.SVTags_Exception_InvalidCharacteres, "group name", "SVTags.CreateNotification");
                    RuntimeLogger.Log(ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.Debug, RuntimeSource.FunctionLibrary, message);
                }

                if (!CheckIfConnectionWitBackendIsDown())
                {
                    // The collection initializer on Properties adds every entry of the caller's
                    // dictionary to the request map.
                    return this.V6tqqqBjpt.CreateNotification(new CreateNotificationRequest()
                    {
                        GroupName = groupName,
                        Alias = alias,
                        Properties =
                        {
                            properties
                        }
                    }).Error;
                }

            }
            catch
            {
            }
            // -1 is returned both when the backend is down and when the call or request
            // construction throws.
            return -1;
        }

        /// <summary>
        /// Same group-name logging, connection check and -1 fallback as CreateNotification.
        /// </summary>
        public int DeleteNotification(string groupName, string alias)
        {
            try
            {
                if (groupName.Any(c => Constants.InvalidFolderChars.Contains(c)))
                {
                    string message = String.Format(StringTable.SVTags_Exception_InvalidCharacteres, "group name", "SVTags.DeleteNotification");
                    RuntimeLogger.Log(ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.Debug, RuntimeSource.FunctionLibrary, message);
                }


                if (!CheckIfConnectionWitBackendIsDown())
                {
                    return this.V6tqqqBjpt.DeleteNotification(new DeleteNotificationRequest()
                    {
                        GroupName = groupName,
                        Alias = alias
                    }).Error;
                }

            }
            catch
            {
            }
            return -1;
        }

        /// <summary>
        /// Returns the tag list and appends the reply's retentive entries to the caller's list.
        /// Existing entries in that list are kept, not replaced.
        /// </summary>
        public List<string> GetViewerTags(ref List<string> retentives)
        {
            try
            {
                if (!CheckIfConnectionWitBackendIsDown())
                {
                    GetViewerTagsReply tags = this.V6tqqqBjpt.GetViewerTags(new GetViewerTagsRequest());
                    // With a null retentives list, the reply's retentives are dropped and only the
                    // tags are returned.
                    retentives?.AddRange(tags.Retentives.ToList());
                    return tags.Tags.ToList();
                }

            }
            catch
            {
            }
            return new List<string>();
        }

        public List<string> GetAlarmConfig(string docName)
        {
            try
            {
                if (!CheckIfConnectionWitBackendIsDown())
                {
                    GetAlarmConfigReply r = this.V6tqqqBjpt.GetAlarmConfig(new GetAlarmConfigRequest
                    {
                        DocName = docName
                    });

                    // When the reply reports an error, control falls through to the null return
                    // instead of handing back a partial config.
                    if (!r.HasError)
                    {
                        // A missing Config yields null rather than an empty list.
                        return r.Config?.ToList();
                    }
                }

            }
            catch (Exception)
            {
            }

            // Unlike the notification readers, this read signals failure with null, so callers
            // must null-check the result.
            return null;
        }

        /// <summary>
        /// Returns the reply's Ok flag, or false when the backend is down or the call throws.
        /// </summary>
        public bool SetAlarmConfig(string docName, int saveType, string connItem)
        {
            try
            {
                if (!CheckIfConnectionWitBackendIsDown())
                {
                    return this.V6tqqqBjpt.SetAlarmConfig(new SetAlarmConfigRequest
                    {
                        DocName = docName,
                        SaveType = saveType,
                        ConnItem = connItem
                    }).Ok;
                }

            }
            catch (Exception)
            {
            }

            return false;
        }

        /// <summary>
        /// Mirrors GetAlarmConfig but is keyed by tag name, with the same null result on error,
        /// exception or unavailable backend.
        /// </summary>
        public List<string> GetSaveHist(string tagName)
        {
            try
            {
                if (!CheckIfConnectionWitBackendIsDown())
                {
                    GetSaveHistReply r = this.V6tqqqBjpt.GetSaveHist(new GetSaveHistRequest
                    {
                        TagName = tagName
                    });

                    if (!r.HasError)
                    {
                        return r.Config?.ToList();
                    }
                }

            }
            catch (Exception)
            {
            }

            return null;
        }

        /// <summary>
        /// Sends whether alarm history is saved and how many days it is kept, and returns the
        /// reply's Ok flag. Returns false if the request was not sent or threw.
        /// </summary>
        public bool SetSaveHist(string tagName, bool saveAlarmHist, int daysToKeep)
        {
            try
            {
                if (!CheckIfConnectionWitBackendIsDown())
                {
                    return this.V6tqqqBjpt.SetSaveHist(new SetSaveHistRequest
                    {
                        TagName = tagName,
                        SaveAlarmHist = saveAlarmHist,
                        DaysToKeep = daysToKeep
                    }).Ok;
                }

            }
            catch (Exception)
            {
            }

            return false;
        }

        #endregion
    }
}
