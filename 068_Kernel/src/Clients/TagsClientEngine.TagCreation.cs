/*
 * Wraps the tags server's gRPC calls for creating and deleting tags, arrays and data-type
 * documents, querying tag usage and tag lists, copying data types, managing tag groups and reading
 * alarm notification settings. Every method first checks IsTagsServerNull, then builds a request
 * message, makes one blocking call on tagsServer and unwraps a single field of the reply into a
 * bool, list, dictionary or int. No exception leaves these methods: some catch blocks log through
 * Logger, most discard the exception, and each falls back to false, an empty collection or an
 * error code. Some methods validate names against Constants.TagNameInvalidChars first; a few stop
 * on bad input, while others only log and still call the server.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ConfigSuite.Internationalization;
using Grpc.Core;
using Kernel.Engine;
using Kernel.Helpers;
using Kernel.Messages;
using GrpcProto.Protos;
using Google.Protobuf.Collections;

namespace Kernel.Clients
{
    public partial class TagsClientEngine : AbstractEngine
    {
        #region Create methods

        /// <summary>
        /// Asks the server to create a tag named tagName of the given type inside docName and
        /// returns the reply's HasCreated flag.
        /// </summary>
        public bool CreateTag(string docName, string tagName, string type)
        {
            try
            {
                // With no server, it returns false without logging, so callers see the same result
                // as a refused creation.
                if (IsTagsServerNull) return false;

                // The deadline is 60000 ms (60 seconds) after the call starts; if the server has
                // not answered by then, gRPC throws an RpcException, which the catch below logs.
                return tagsServer.CreateTag(new CreateTagRequest { DocName = docName, TagName = tagName, Type = type }, deadline: DateTime.UtcNow.AddMilliseconds(60000)).HasCreated;
            }
            catch (Exception ex)
            {
                // After logging, control falls through to return false, so a transport failure and
                // a server-side refusal look the same to the caller.
                Logger.Log(ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.Error, ex, "TagsClientEngine.CreateTag");
            }
            return false;
        }

        /// <summary>
        /// Same contract as CreateTag, but for a data-type tag; the result is held in hasCreated,
        /// which stays false if the call throws.
        /// </summary>
        public bool CreateDataTypeTag(string docName, string tagName, string type)
        {
            bool hasCreated = false;

            try
            {
                if (IsTagsServerNull) return false;

                hasCreated = tagsServer.CreateDataTypeTag(new CreateDataTypeTagRequest { DocName = docName, TagName = tagName, Type = type }, deadline: DateTime.UtcNow.AddMilliseconds(60000)).HasCreated;
            }
            catch (Exception ex)
            {
                Logger.Log(ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.Error, ex, "TagsClientEngine.CreateDataTypeTag");
            }
            return hasCreated;
        }

        /* 3 Parameter version */
        public bool CreateArray(string docName, string tagName, string type, int dim1, int dim2, int dim3)
        {
            // The three dimensions go to the server unchanged; no range or sign check happens on
            // this side, so any limit on them is enforced by the server.
            try
            {
                if (IsTagsServerNull) return false;

                return tagsServer.CreateArray(new CreateArrayRequest { DocName = docName, TagName = tagName, Type = type, Dim1 = dim1, Dim2 = dim2, Dim3 = dim3 }, deadline: DateTime.UtcNow.AddMilliseconds(60000)).HasCreated;
            }
            catch (Exception ex)
            {
                Logger.Log(ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.Error, ex, "TagsClientEngine.CreateArray");
            }
            return false;
        }

        /// <summary>
        /// Unlike the other create methods, this call has no deadline and the catch discards the
        /// exception without logging, so a hung or failed call gives no trace here.
        /// </summary>
        public bool CreateDynamicTag(string docName, string tagName, string type)
        {
            try
            {
                if (IsTagsServerNull) return false;

                return tagsServer.CreateDynamicTag(new CreateDynamicTagRequest { DocName = docName, TagName = tagName, Type = type }).HasCreated;
            }
            catch (Exception)
            {
            }
            return false;
        }

        /// <summary>
        /// Creates a data-type document with only a name and returns the server's HasCreated flag,
        /// or false on a missing server or any exception.
        /// </summary>
        public bool CreateDataTypeDoc(string docName)
        {
            bool hasCreated = false;
            try
            {
                if (IsTagsServerNull) return hasCreated;

                hasCreated = tagsServer.CreateDataTypeDoc(new CreateDataTypeDocRequest { DocName = docName }, deadline: DateTime.UtcNow.AddMilliseconds(60000)).HasCreated;
            }
            catch (Exception ex)
            {
                // Resets the flag so that a value set before the exception cannot leak out; the
                // call itself throws before assignment, so it is already false in practice.
                hasCreated = false;
                Logger.Log(ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.Error, ex, "TagsClientEngine.CreateDataTypeDoc");
            }
            return hasCreated;
        }

        #endregion

        #region Delete methods
        /// <summary>
        /// Deletes by tag name alone, with no document name, and returns HasDeleted; failures are
        /// logged and reported as false.
        /// </summary>
        public bool DeleteTag(string tagName)
        {
            try
            {
                if (IsTagsServerNull) return false;

                return tagsServer.DeleteTag(new DeleteTagRequest { TagName = tagName }, deadline: DateTime.UtcNow.AddMilliseconds(60000)).HasDeleted;
            }
            catch (Exception ex)
            {
                Logger.Log(ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.Error, ex, "TagsClientEngine.DeleteTag");
            }
            return false;
        }
        #endregion

        #region Get methods

        /// <summary>
        /// Returns a list containing the Devices/Drivers that a Tag is using.
        /// </summary>
        public List<string> GetCommunicationInfo(string tagName)
        {
            // Each Get…Info method below follows one pattern: send the tag name, take the reply's
            // repeated Info field and copy it with ToList into a new list the caller may change
            // freely.
            try
            {
                if (IsTagsServerNull) return new List<string>();

                // No deadline is set on this call, so it waits as long as the channel allows; any
                // exception, including a null Info, ends in an empty list.
                return tagsServer.GetCommunicationInfo(new GetCommunicationInfoRequest { TagName = tagName }).Info.ToList();
            }
            catch (Exception)
            {
            }
            return new List<string>();
        }

        /// <summary>
        /// Same pattern as GetCommunicationInfo, using the simulation query.
        /// </summary>
        public List<string> GetSimulationInfo(string tagName)
        {
            try
            {
                if (IsTagsServerNull) return new List<string>();

                return tagsServer.GetSimulationInfo(new GetSimulationInfoRequest { TagName = tagName }).Info.ToList();
            }
            catch (Exception)
            {
            }
            return new List<string>();
        }

        /// <summary>
        /// Same pattern, using the history query.
        /// </summary>
        public List<string> GetHistoryInfo(string tagName)
        {
            try
            {
                if (IsTagsServerNull) return new List<string>();

                return tagsServer.GetHistoryInfo(new GetHistoryInfoRequest { TagName = tagName }).Info.ToList();
            }
            catch (Exception)
            {
            }
            return new List<string>();
        }
        /// <summary>
        /// Same pattern, using the alarm-history query.
        /// </summary>
        public List<string> GetAlarmHistoryInfo(string tagName)
        {
            try
            {
                if (IsTagsServerNull) return new List<string>();

                return tagsServer.GetAlarmHistoryInfo(new GetAlarmHistoryInfoRequest { TagName = tagName }).Info.ToList();
            }
            catch (Exception)
            {
            }
            return new List<string>();
        }

        /// <summary>
        /// Same pattern, using the alarm query.
        /// </summary>
        public List<string> GetAlarmInfo(string tagName)
        {
            try
            {
                if (IsTagsServerNull) return new List<string>();

                return tagsServer.GetAlarmInfo(new GetAlarmInfoRequest { TagName = tagName }).Info.ToList();
            }
            catch (Exception)
            {
            }
            return new List<string>();
        }

        /// <summary>
        /// Same pattern, using the triggers query.
        /// </summary>
        public List<string> GetTriggersInfo(string tagName)
        {
            try
            {
                if (IsTagsServerNull) return new List<string>();

                return tagsServer.GetTriggersInfo(new GetTriggersInfoRequest { TagName = tagName }).Info.ToList();
            }
            catch (Exception)
            {
            }
            return new List<string>();
        }

        /// <summary>
        /// Gets the List of Tags from the specified document.
        /// </summary>
        public List<string> GetListOfTags(string docName)
        {
            try
            {
                // A name that is empty or holds any character from Constants.TagNameInvalidChars
                // is logged as an error, yet execution continues and the server is still asked. A
                // null docName makes Any throw, and the catch turns that into an empty list.
                if (docName.Any(p => Constants.TagNameInvalidChars.Contains(p))
                    || docName.Equals(""))
                {
                    // The message template is filled with a label for the bad argument and the
                    // function name the user sees in the runtime log.
                    string message = string.Format(StringTable.SVTags_Exception_InvalidCharacteres, "document name", "SVTags.GetListOfTags");
                    RuntimeLogger.Log(ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.Error, RuntimeSource.FunctionLibrary, message);
                }

                if (IsTagsServerNull) return new List<string>();

                return tagsServer.GetListOfTags(new GetListOfTagsRequest { DocName = docName }).Tags.ToList();
            }
            catch (Exception)
            {
            }
            return new List<string>();
        }

        /// <summary>
        /// Gets the List of Tags from a group, with the specified name.
        /// </summary>
        /// <param name="groupName">The name of the concerned group.</param>
        public List<string> GetTagsFromGroup(string groupName, bool showError)
        {
            try
            {
                // Same validation as GetListOfTags: invalid or empty group names are logged but
                // not rejected before the call.
                if (groupName.Any(p => Constants.TagNameInvalidChars.Contains(p))
                    || groupName.Equals(""))
                {
                    string message = string.Format(StringTable.SVTags_Exception_InvalidCharacteres, "group Name", "SVTags.GetTagsFromGroup");
                    RuntimeLogger.Log(ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.Error, RuntimeSource.FunctionLibrary, message);
                }

                if (IsTagsServerNull) return new List<string>();

                // showError is forwarded so the server decides whether to report a missing group;
                // this method itself returns an empty list on any failure.
                return tagsServer.GetTagsFromGroup(new GetTagsFromGroupRequest { GroupName = groupName, ShowError = showError }).Tags.ToList();
            }
            catch (Exception)
            {
            }
            return new List<string>();
        }

        /// <summary>
        /// Gets the List of Tags from a group, with the specified id.
        /// </summary>
        public List<string> GetTagsFromGroupId(string groupId)
        {
            try
            {
                // Group ids get no character check here, unlike group names, and go to the server
                // as given.
                if (IsTagsServerNull) return new List<string>();

                return tagsServer.GetTagsFromGroupId(new GetTagsFromGroupIdRequest { GroupId = groupId }).Tags.ToList();
            }
            catch (Exception)
            {
            }
            return new List<string>();
        }

        #endregion

        #region Modify methods

        /// <summary>
        /// Copies all the Properties of the 1st Tag onto the 2nd Tag's properties.
        /// </summary>
        /// <param name="tagToCopy">Tag to be used as reference.</param>
        /// <param name="tagToPaste">Tag that will recieve the properties.</param>
        public int CopyDataTypes(string tagToCopy, string tagToPaste, bool copyAllProperties)
        {
            // Result codes: -1 when there is no server, 1 when the call throws, otherwise whatever
            // Error value the server returns.
            int errorCode = -1;

            try
            {
                if (IsTagsServerNull) return -1;

                // copyAllProperties is passed through untouched; which properties count as "all"
                // is decided on the server side.
                errorCode = tagsServer.CopyDataTypes(new CopyDataTypesRequest { TagToCopy = tagToCopy, TagToPaste = tagToPaste, CopyAllProperties = copyAllProperties }).Error;
            }
            catch
            {
                // A bare catch, so every exception type ends here and becomes code 1.
                errorCode = 1;
            }

            return errorCode;
        }

        #endregion

        #region TagsGroup methods

        /// <summary>
        /// Creates a new Tags group.
        /// </summary>
        public bool CreateTagsGroup(string groupName)
        {
            try
            {
                if (IsTagsServerNull) return false;

                // Creation returns the reply's Created flag; the group name gets no character
                // check here.
                return tagsServer.CreateTagsGroup(new CreateTagsGroupRequest { GroupName = groupName }).Created;
            }
            catch (Exception)
            {
            }
            return false;
        }

        /// <summary>
        /// Deletes an existing Tags group.
        /// </summary>
        public bool DeleteTagsGroup(string groupName)
        {
            try
            {
                // Here an invalid character stops the method with false before any server call. An
                // empty name is not checked, unlike GetListOfTags.
                if (groupName.Any(p => Constants.TagNameInvalidChars.Contains(p)))
                {
                    string message = string.Format(StringTable.SVTags_Exception_InvalidCharacteres, "group name", "SVTags.DeleteTagsGroup");
                    RuntimeLogger.Log(ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.Error, RuntimeSource.FunctionLibrary, message);
                    return false;
                }

                if (IsTagsServerNull) return false;

                return tagsServer.DeleteTagsGroup(new DeleteTagsGroupRequest { GroupName = groupName }).Deleted;
            }
            catch (Exception)
            {
            }
            return false;
        }

        /// <summary>
        /// Adds a list of Tags to an existing Tags group.
        /// </summary>
        public bool AddTagsToGroup(string groupName, List<string> tagsName)
        {
            try
            {
                // Same early rejection of invalid group names as DeleteTagsGroup.
                if (groupName.Any(p => Constants.TagNameInvalidChars.Contains(p)))
                {
                    string message = string.Format(StringTable.SVTags_Exception_InvalidCharacteres, "group name", "SVTags.AddTagsToGroup");
                    RuntimeLogger.Log(ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.Error, RuntimeSource.FunctionLibrary, message);
                    return false;
                }

                if (IsTagsServerNull) return false;

                // The collection initializer adds every entry of tagsName to the repeated TagsName
                // field; a null list or element throws there, and the catch returns false.
                return tagsServer.AddTagsToGroup(new AddTagsToGroupRequest { GroupName = groupName, TagsName = { tagsName } }).Added;
            }
            catch (Exception)
            {
            }
            return false;
        }

        /// <summary>
        /// Removes a list of Tags from an existing Tags group.
        /// </summary>
        public bool RemoveTagsFromGroup(string groupName, List<string> tagsName)
        {
            try
            {
                // Same early rejection of invalid group names before the removal request.
                if (groupName.Any(p => Constants.TagNameInvalidChars.Contains(p)))
                {
                    string message = string.Format(StringTable.SVTags_Exception_InvalidCharacteres, "group name", "SVTags.RemoveTagsFromGroup");
                    RuntimeLogger.Log(ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.Error, RuntimeSource.FunctionLibrary, message);
                    return false;
                }

                if (IsTagsServerNull) return false;

                // Returns the server's Removed flag; which of the listed tags were actually in the
                // group is not reported.
                return tagsServer.RemoveTagsFromGroup(new RemoveTagsFromGroupRequest { GroupName = groupName, TagsName = { tagsName } }).Removed;
            }
            catch (Exception)
            {
            }
            return false;
        }

        #endregion

        #region Notification methods
        /// <summary>
        /// Flattens one notification proto into string pairs with case-insensitive keys, so "hihi"
        /// and "HiHi" find the same entry. Booleans become "True" or "False" via ToString. For the
        /// Email and Whatsapp entries, each item's Type is upper-cased with the invariant culture
        /// and compared with the matching constant, and the matching Property values are joined
        /// with ";". For example, two email items with properties a and b give "a;b", and none
        /// gives "".
        /// </summary>
        private static Dictionary<string, string> ConvertToDictionary(AlarmNotificationItemProto notification)
        {
            return new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase)
            {
                ["Alias"] = notification.Alias,
                ["LoLo"] = notification.IsLoLo.ToString(),
                ["Lo"] = notification.IsLo.ToString(),
                ["Hi"] = notification.IsHi.ToString(),
                ["HiHi"] = notification.IsHiHi.ToString(),
                ["Deviation"] = notification.IsDeviation.ToString(),
                ["Freeze"] = notification.IsFreeze.ToString(),
                ["True"] = notification.IsTrue.ToString(),
                ["False"] = notification.IsFalse.ToString(),
                ["Email"] = string.Join(";", notification.NotificationItems.Where(n => n.Type.ToUpperInvariant() == Constants.NotificationTypeEmailValue).Select(n => n.Property).ToList()),
                ["Whatsapp"] = string.Join(";", notification.NotificationItems.Where(n => n.Type.ToUpperInvariant() == Constants.NotificationTypeWhatsappValue).Select(n => n.Property).ToList()),
                ["Subject"] = notification.Subject,
                ["Body"] = notification.Body,
                ["IsEnabled"] = notification.IsEnabled,
            };
        }

        /// <summary>
        /// Returns one dictionary per notification configured for the group; invalid characters are
        /// only logged and the query still runs.
        /// </summary>
        public List<Dictionary<string, string>> GetNotificationInfo(string groupName)
        {
            try
            {
                if (groupName.Any(p => Constants.TagNameInvalidChars.Contains(p)))
                {
                    string message = string.Format(StringTable.SVTags_Exception_InvalidCharacteres, "group name", "SVTags.GetNotificationInfo");
                    RuntimeLogger.Log(ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.Error, RuntimeSource.FunctionLibrary, message);
                }

                if (IsTagsServerNull) return new List<Dictionary<string, string>>();

                RepeatedField<AlarmNotificationItemProto> response = tagsServer.GetNotificationsInfo(new GetNotificationsInfoRequest { GroupName = groupName }).Notifications;
                // The method group ConvertToDictionary is applied to each proto in server order,
                // so the list keeps the reply's ordering.
                return response.Select(ConvertToDictionary).ToList();
            }
            catch (Exception)
            {
            }
            return new List<Dictionary<string, string>>();
        }

        /// <summary>
        /// Looks up a single notification by alias. If the reply carries no Notification message,
        /// reading its fields in ConvertToDictionary throws, and the catch returns an empty
        /// dictionary.
        /// </summary>
        public Dictionary<string, string> GetNotificationInfo(string groupName, string notificationAlias)
        {
            try
            {
                if (groupName.Any(p => Constants.TagNameInvalidChars.Contains(p)))
                {
                    string message = string.Format(StringTable.SVTags_Exception_InvalidCharacteres, "group name", "SVTags.GetNotificationInfo");
                    RuntimeLogger.Log(ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.Error, RuntimeSource.FunctionLibrary, message);
                }

                if (IsTagsServerNull) return new Dictionary<string, string>();

                // notificationAlias is not checked for invalid characters; only groupName is.
                return ConvertToDictionary(tagsServer.GetNotificationInfo(new GetNotificationInfoRequest { GroupName = groupName, NotificationAlias = notificationAlias }).Notification);
            }
            catch (Exception)
            {
            }
            return new Dictionary<string, string>();
        }

        #endregion
    }
}
