/*
 * Client-side tag and tag-group operations: each public method checks IsClientLost, builds one
 * request object, makes a single call on V6tqqqBjpt and returns one field of the reply. Every
 * method catches exceptions and falls back to a default (null, false, an empty list or an error
 * code), so callers cannot tell a lost client from a failed call or a negative reply. Some methods
 * log the exception through Logger or check names and report through RuntimeLogger; the rest
 * swallow failures silently. Name checks look for '.', '/' or '\\' and, in some methods, an empty
 * name.
 */
using ConfigSuite.Internationalization;
using ConfigSuite.ProjectSettings;
using GrpcProto.Protos;
using Kernel.Computing;
using Kernel.Connection;
using Kernel.Diagnostics;
using Kernel.Engine;
using Kernel.Helpers;
using Kernel.Messages;
using Kernel.ScriptParser;
using System;
using System.Collections.Generic;
using System.Linq;
using static Kernel.Messages.ProcessMessage.Types;
using MessageSeverity = ConfigSuite.ProjectSettings.LogLevel.MessageSeverity;

namespace Kernel.Clients
{
    public partial class TagsClientEngine : AbstractEngine
    {
        /// <summary>
        /// Returns null rather than an empty list when the client is lost or any exception is
        /// thrown, because d keeps its initial value in both cases; callers must check for null.
        /// </summary>
        public List<DataWatcherItem> LoadAllTagsDataWatcher(bool loadSystemTags, bool loadlAll = true, List<string> tagsToImport = null)
        {
            List<DataWatcherItem> d = null;
            try
            {
                if (IsClientLost()) goto ReturnDataWatcherItem;

                // A null tagsToImport is replaced so the collection initializer below always has a
                // list to add to the request; an empty list sends no names.
                if (tagsToImport == null) { tagsToImport = new List<string>(); }

                var request = new LoadAllTagsDataWatcherRequest()
                {
                    LoadSystemTags = loadSystemTags,
                    LoadAll = loadlAll,
                    TagsToImport = { tagsToImport }
                };

                var reply = this.V6tqqqBjpt.LoadAllTagsDataWatcher(request);

                // The reply items are copied to a list and converted; if conversion throws, the
                // catch leaves d null.
                d = ProtobufConverter.ConvertToListDataWatcherItem(reply.Items.ToList());
            }
            catch (Exception) { }

        ReturnDataWatcherItem:
            return d;
        }

        /// <summary>
        /// Returns the reply's HasCreated flag; false when the client is lost or the call throws,
        /// in which case the exception is logged under "TagsClientEngine.Create".
        /// </summary>
        public bool Create(string docName)
        {
            bool r = false;
            try
            {
                if (IsClientLost()) goto ReturnCreate;
                
                // The deadline is 60000 ms (one minute) after the UTC time at which the request is
                // built; a reply slower than that ends in the catch and a false result.
                r = V6tqqqBjpt.CreateTagDocument(new CreateTagDocumentRequest() { DocName = docName }, 
                    deadline: DateTime.UtcNow.AddMilliseconds(60000)).HasCreated;
            }
            catch (Exception ex)
            {
                Logger.Log(MessageSeverity.Error, ex, "TagsClientEngine.Create");
            }

        ReturnCreate:
            return r;
        }

        /// <summary>
        /// Same pattern as Create with the tag name and type added, the same one-minute deadline
        /// and its own log tag.
        /// </summary>
        public bool CreateTag(string docName, string tagName, string type)
        {
            bool r = false;
            try
            {
                if (IsClientLost()) goto ReturnCreateTag;


                r = V6tqqqBjpt.CreateTag(new CreateTagRequest() { DocName = docName, TagName = tagName, Type = type},
                    deadline: DateTime.UtcNow.AddMilliseconds(60000)).HasCreated;
            }
            catch (Exception ex)
            {
                Logger.Log(MessageSeverity.Error, ex, "TagsClientEngine.CreateTag");
            }

        ReturnCreateTag:
            return r;
        }

        /// <summary>
        /// The three dimensions are forwarded as given with no range check here; the result is the
        /// reply's HasCreated, false on a lost client or exception.
        /// </summary>
        public bool CreateArray(string docName, string tagName, string type, int dim1, int dim2, int dim3)
        {
            bool r = false;
            try
            {
                if (IsClientLost()) goto ReturnCreateArray;

                r = V6tqqqBjpt.CreateArray(new CreateArrayRequest() { DocName = docName, TagName = tagName, Type = type, Dim1 = dim1, Dim2 = dim2, Dim3 = dim3},
                    deadline: DateTime.UtcNow.AddMilliseconds(60000)).HasCreated;
            }
            catch (Exception ex)
            {
                Logger.Log(MessageSeverity.Error, ex, "TagsClientEngine.CreateArray");
            }

        ReturnCreateArray:
            return r;
        }

        public bool CreateDynamicTag(string docName, string tagName, string type)
        {
            bool r = false;
            try
            {
                if (IsClientLost()) goto ReturnCreateDynamicTag;

                // Unlike Create, CreateTag and CreateArray, this call is made without a deadline
                // argument.
                r = V6tqqqBjpt.CreateDynamicTag(new CreateDynamicTagRequest() { DocName = docName, TagName = tagName, Type = type }).HasCreated;
            }
            catch (Exception ex)
            {
                Logger.Log(MessageSeverity.Error, ex, "TagsClientEngine.CreateDynamicTag");
            }

        ReturnCreateDynamicTag:
            return r;
        }

        /// <summary>
        /// Returns the reply's HasDeleted flag; false when the client is lost or the call throws,
        /// with the exception logged.
        /// </summary>
        public bool DeleteTag(string tagName)
        {
            bool r = false;
            try
            {
                if (IsClientLost()) goto ReturnDeleteTag;

                r = V6tqqqBjpt.DeleteTag(new DeleteTagRequest() { TagName = tagName}, 
                    deadline: DateTime.UtcNow.AddMilliseconds(60000)).HasDeleted;
            }
            catch (Exception ex)
            {
                Logger.Log(MessageSeverity.Error, ex, "TagsClientEngine.DeleteTag");
            }

        ReturnDeleteTag:
            return r;
        }

        /// <summary>
        /// Returns the reply's Info strings as a new list; a lost client or any exception gives an
        /// empty list, never null. The five Get…Info methods below follow the same pattern with
        /// their own request type.
        /// </summary>
        public List<string> GetCommunicationInfo(string tagName)
        {
            try
            {
                if (IsClientLost()) goto ReturnTagInfo;


                var reply = this.V6tqqqBjpt.GetCommunicationInfo(new GetCommunicationInfoRequest() { TagName = tagName });
                return reply.Info.ToList();
            }
            catch (Exception) { }

        ReturnTagInfo:
            return new List<string>();
        }
        public List<string> GetSimulationInfo(string tagName)
        {
            try
            {
                if (IsClientLost()) goto ReturnTagInfo;


                var reply = this.V6tqqqBjpt.GetSimulationInfo(new GetSimulationInfoRequest() { TagName = tagName });
                return reply.Info.ToList();
            }
            catch (Exception) { }

        ReturnTagInfo:
            return new List<string>();
        }

        public List<string> GetHistoryInfo(string tagName)
        {
            try
            {
                if (IsClientLost()) goto ReturnTagInfo;


                var reply = this.V6tqqqBjpt.GetHistoryInfo(new GetHistoryInfoRequest() { TagName = tagName});
                return reply.Info.ToList();
            }
            catch (Exception) { }

        ReturnTagInfo:
            return new List<string>();
        }
        public List<string> GetAlarmHistoryInfo(string tagName)
        {
            try
            {
                if (IsClientLost()) goto ReturnTagInfo;


                var reply = this.V6tqqqBjpt.GetAlarmHistoryInfo(new GetAlarmHistoryInfoRequest() { TagName = tagName });
                return reply.Info.ToList();
            }
            catch (Exception) { }

        ReturnTagInfo:
            return new List<string>();
        }
        public List<string> GetAlarmInfo(string tagName)
        {
            try
            {
                if (IsClientLost()) goto ReturnTagInfo;


                var reply = this.V6tqqqBjpt.GetAlarmInfo(new GetAlarmInfoRequest() { TagName = tagName });
                return reply.Info.ToList();
            }
            catch (Exception) { }

        ReturnTagInfo:
            return new List<string>();
        }
        public List<string> GetTriggersInfo(string tagName)
        {
            try
            {
                if (IsClientLost()) goto ReturnTagInfo;

                var reply = this.V6tqqqBjpt.GetTriggersInfo(new GetTriggersInfoRequest() { TagName = tagName });
                return reply.Info.ToList();
            }
            catch (Exception) { }

        ReturnTagInfo:
            return new List<string>();
        }

        public List<string> GetListOfTags(string docName)
        {
            try
            {
                // A name containing '.', '/' or '\\', or an empty name, is reported with the
                // FunctionLibrary source, but there is no jump here, so the request is still sent.
                // A null docName makes Any throw, and the catch then returns an empty list.
                if (docName.Any(ch => ch == '.' || ch == '/' || ch == '\\')
                    || (docName.Equals("")))
                {
                    string error = string.Format(StringTable.SVTags_Exception_InvalidCharacteres, "document name", "SVTags.GetListOfTags");
                    RuntimeLogger.Log(MessageSeverity.Error, RuntimeSource.FunctionLibrary, error);
                }

                if (IsClientLost()) goto ReturnTags;

                var reply = this.V6tqqqBjpt.GetListOfTags(new GetListOfTagsRequest() { DocName = docName });

                return reply.Tags.ToList();
            }
            catch (Exception) { }

        ReturnTags:
            return new List<string>();
        }

        /// <summary>
        /// showError is forwarded to the request as given.
        /// </summary>
        public List<string> GetTagsFromGroup(string groupName, bool showError)
        {
            try
            {
                // Same check as GetListOfTags: the name is logged as invalid and the request is
                // still sent; a null groupName ends in the catch and an empty list.
                if (groupName.Any(ch => ch == '.' || ch == '/' || ch == '\\')
                    || (groupName.Equals("")))
                {
                    string error = string.Format(StringTable.SVTags_Exception_InvalidCharacteres, "group Name", "SVTags.GetTagsFromGroup");
                    RuntimeLogger.Log(MessageSeverity.Error, RuntimeSource.FunctionLibrary, error);
                }

                if (IsClientLost()) goto ReturnTags;

                var reply = this.V6tqqqBjpt.GetTagsFromGroup(new GetTagsFromGroupRequest() { GroupName = groupName, ShowError = showError });

                return reply.Tags.ToList();
            }
            catch (Exception) { }

        ReturnTags:
            return new List<string>();
        }

        /// <summary>
        /// The group id is sent without any character or empty check.
        /// </summary>
        public List<string> GetTagsFromGroupId(string groupId)
        {
            try
            {
                if (IsClientLost()) goto ReturnTags;

                var reply = this.V6tqqqBjpt.GetTagsFromGroupId(new GetTagsFromGroupIdRequest() { GroupId = groupId});

                return reply.Tags.ToList();
            }
            catch (Exception) { }

        ReturnTags:
            return new List<string>();
        }

        /// <summary>
        /// Result codes: -1 when the client is lost (the initial value), 1 when the call throws,
        /// otherwise the Error value from the reply. The caller has to read -1 and 1 alongside
        /// whatever codes the reply can carry.
        /// </summary>
        public int CopyDataTypes(string tagToCopy, string tagToPaste, bool copyAllProperties)
        {
            int err = -1;
            try
            {
                if (IsClientLost()) goto ReturnCopyDataTypes;

                err = V6tqqqBjpt.CopyDataTypes(new CopyDataTypesRequest() { TagToCopy = tagToCopy, TagToPaste = tagToPaste, CopyAllProperties = copyAllProperties }).Error;

            }
            catch (Exception)
            {
                err = 1;
            }

        ReturnCopyDataTypes:
            return err;
        }

        /// <summary>
        /// No name check is made here, unlike DeleteTagsGroup; true only when the reply's Created
        /// flag is set.
        /// </summary>
        public bool CreateTagsGroup(string groupName)
        {
            bool done = false;
            try
            {
                if(IsClientLost()) goto ReturnCreateTagsGroup;


                done = V6tqqqBjpt.CreateTagsGroup(new CreateTagsGroupRequest() { GroupName = groupName }).Created;

            }
            catch (Exception)
            {
                // Both the lost-client jump and the catch land on the label, which returns false
                // instead of done.
                goto ReturnCreateTagsGroup;
            }
            return done;

        ReturnCreateTagsGroup:
            return false;
        }

        /// <summary>
        /// Returns false without any call when the name is empty or contains '.', '/' or '\\'; a
        /// null name throws inside Any and also ends as false via the catch.
        /// </summary>
        public bool DeleteTagsGroup(string groupName)
        {
            bool done = false;
            string error;
            try
            {
                // For example "line.1" or "" is logged and rejected here, while "line1" goes on to
                // the client check.
                if (groupName.Any(ch => ch == '.' || ch == '/' || ch == '\\')
                    || (groupName.Equals("")))
                {
                    error = string.Format(StringTable.SVTags_Exception_InvalidCharacteres, "group name", "SVTags.DeleteTagsGroup");
                    RuntimeLogger.Log(MessageSeverity.Error, RuntimeSource.FunctionLibrary, error);
                    goto ReturnDeleteTagsGroup;
                }

                if (IsClientLost()) goto ReturnDeleteTagsGroup;

                done = V6tqqqBjpt.DeleteTagsGroup(new DeleteTagsGroupRequest() { GroupName = groupName }).Deleted;
            }
            catch (Exception)
            {
                goto ReturnDeleteTagsGroup;
            }
            return done;
        
        ReturnDeleteTagsGroup:
            return false;
        }

        public bool AddTagsToGroup(string groupName, List<string> tagsName)
        {
            // done stays false unless the call returns; the label path returns false directly.
            bool done = false;
            string error;

            try
            {
                // Only the characters are checked here: an empty group name is not rejected and
                // goes to the call.
                if (groupName.Any(ch => ch == '.' || ch == '/' || ch == '\\'))
                {
                    error = string.Format(StringTable.SVTags_Exception_InvalidCharacteres, "group name", "SVTags.AddTagsToGroup");
                    RuntimeLogger.Log(MessageSeverity.Error, RuntimeSource.FunctionLibrary, error);
                    goto ReturnAddTagsToGroup;
                }

                if (IsClientLost()) goto ReturnAddTagsToGroup;

                // The tag names are added to the request's repeated field; the reply's Added flag
                // is the result.
                done = V6tqqqBjpt.AddTagsToGroup(new AddTagsToGroupRequest() { GroupName = groupName, TagsName = { tagsName } }).Added;
            }
            catch (Exception)
            {
                goto ReturnAddTagsToGroup;
            }
            return done;

        ReturnAddTagsToGroup:
            return false;
        }

        /// <summary>
        /// Mirrors AddTagsToGroup: an invalid character in the group name logs and returns false,
        /// an empty name is passed through, and a lost client or exception returns false.
        /// </summary>
        public bool RemoveTagsFromGroup(string groupName, List<string> tagsName)
        {
            bool done = false;
            string error;
            try
            {
                if (groupName.Any(ch => ch == '.' || ch == '/' || ch == '\\'))
                {
                    error = string.Format(StringTable.SVTags_Exception_InvalidCharacteres, "group name", "SVTags.RemoveTagsFromGroup");
                    RuntimeLogger.Log(MessageSeverity.Error, RuntimeSource.FunctionLibrary, error);
                    goto ReturnRemoveTagsFromGroup;
                }

                if (IsClientLost()) goto ReturnRemoveTagsFromGroup;

                // The reply's Removed flag is the result; done is only returned when this call
                // completes without throwing.
                done = V6tqqqBjpt.RemoveTagsFromGroup(new RemoveTagsFromGroupRequest() { GroupName = groupName, TagsName = { tagsName } }).Removed;
            }
            catch (Exception)
            {
                goto ReturnRemoveTagsFromGroup;
            }
            return done;

        ReturnRemoveTagsFromGroup:
            return false;
        }

    }
}
