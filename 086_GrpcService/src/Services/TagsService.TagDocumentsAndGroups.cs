/*
 * Exposes tag, data-type, tag-group, notification and alarm/history settings operations as gRPC
 * calls. Each call forwards the request fields to TagManager, SVTags or TagsGroupUtil and wraps
 * the result in an already-completed Task, so all the work runs on the calling thread. Clients
 * register callback channels into two shared lists. Tag deletions, and callers of the static
 * SendActionInfoToClients overloads, push change messages to every channel in
 * _tagChangedCallbackCollection, which drops any channel whose push throws.
 */
using ConfigSuite;
using Grpc.Core;
using GrpcProto.Protos;
using GrpcService.HelpersGrpc;
using Kernel;
using Kernel.Collections;
using Kernel.Tag;
using ZentaDex.Libs;
using ServiceCommonTypes.Tags;
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.Threading.Tasks;

namespace GrpcService.Services
{
    public partial class TagsService : Tags.TagsBase
    {
        /// <summary>
        /// Returns TagManager's bool unchanged; unlike DeleteTag, a successful create sends no
        /// notification to the registered channels.
        /// </summary>
        public override Task<CreateDynamicTagReply> CreateDynamicTag(CreateDynamicTagRequest request, ServerCallContext context)
        {
            bool hasCreated = TagManager.CreateDynamicTag(request.DocName, request.TagName, request.Type);
            return Task.FromResult(new CreateDynamicTagReply { HasCreated = hasCreated });
        }

        public override Task<CreateDataTypeDocReply> CreateDataTypeDoc(CreateDataTypeDocRequest request,
            ServerCallContext context)
        {
            // Success is judged only by CreateAndSaveDataType returning a non-null object; the
            // object itself is discarded.
            var created = Kernel.Tag.TagManager.CreateAndSaveDataType(request.DocName) != null;
            return Task.FromResult(new CreateDataTypeDocReply
            {
                HasCreated = created
            });
        }

        public override Task<CreateDataTypeTagReply> CreateDataTypeTag(CreateDataTypeTagRequest request,
            ServerCallContext context)
        {
            var created = Kernel.Tag.TagManager.CreateDataTypeTag(request.DocName, request.TagName, request.Type);
            return Task.FromResult(new CreateDataTypeTagReply
            {
                HasCreated = created
            });
        }

        public override Task<DeleteTagReply> DeleteTag(DeleteTagRequest request, ServerCallContext context)
        {
            var tag = request.TagName;
            // The request's tag name is kept in a local so the same string becomes both the delete
            // key and the Key of the notification.
            var hasDeleted = TagManager.DeleteTag(tag);

            // Clients are notified only when TagManager reports a real deletion, so a failed or
            // repeated delete sends nothing.
            if (hasDeleted)
            {
                // Builds a one-item message holding just the tag name; Value is not set here,
                // whereas the string-array overload sets it to -999.
                StateInfoWithTypeServer stateTag = new StateInfoWithTypeServer();
                stateTag.TagsData = new ChangedItemWithTypeServer[1];
                stateTag.Action = (int)ActionType.Delete;
                stateTag.TagsData[0] = new ChangedItemWithTypeServer();
                stateTag.TagsData[0].Key = tag;
                // The push runs synchronously under the collection lock before the reply is
                // returned, so one slow channel delays this reply.
                SendActionInfoToClients(stateTag);
            }

            return Task.FromResult(new DeleteTagReply { HasDeleted = hasDeleted });
        }

        public override Task<GetCommunicationInfoReply> GetCommunicationInfo(GetCommunicationInfoRequest request, ServerCallContext context)
        {
            // This and the five Get…Info calls below share one pattern: the tag name goes to
            // SVTags, and the returned list is copied into the reply's repeated Info field through
            // the collection initializer.
            List<string> info = SVTags.GetCommunicationInfo(request.TagName);
            return Task.FromResult(new GetCommunicationInfoReply { Info = { info } });
        }

        public override Task<GetSimulationInfoReply> GetSimulationInfo(GetSimulationInfoRequest request, ServerCallContext context)
        {
            List<string> info = SVTags.GetSimulationInfo(request.TagName);
            return Task.FromResult(new GetSimulationInfoReply { Info = { info } });
        }

        public override Task<GetHistoryInfoReply> GetHistoryInfo(GetHistoryInfoRequest request, ServerCallContext context)
        {
            List<string> info = SVTags.GetHistoryInfo(request.TagName);
            return Task.FromResult(new GetHistoryInfoReply { Info = { info } });
        }

        public override Task<GetAlarmHistoryInfoReply> GetAlarmHistoryInfo(GetAlarmHistoryInfoRequest request, ServerCallContext context)
        {
            List<string> info = SVTags.GetAlarmHistoryInfo(request.TagName);
            return Task.FromResult(new GetAlarmHistoryInfoReply { Info = { info } });
        }

        public override Task<GetAlarmInfoReply> GetAlarmInfo(GetAlarmInfoRequest request, ServerCallContext context)
        {
            List<string> info = SVTags.GetAlarmInfo(request.TagName);
            return Task.FromResult(new GetAlarmInfoReply { Info = { info } });
        }

        public override Task<GetTriggersInfoReply> GetTriggersInfo(GetTriggersInfoRequest request, ServerCallContext context)
        {
            List<string> info = SVTags.GetTriggersInfo(request.TagName);
            return Task.FromResult(new GetTriggersInfoReply { Info = { info } });
        }

        public override Task<GetListOfTagsReply> GetListOfTags(GetListOfTagsRequest request, ServerCallContext context)
        {
            // Lists the tags of the named document and copies them into the reply's repeated Tags
            // field.
            List<string> tags = SVTags.GetListOfTags(request.DocName);
            return Task.FromResult(new GetListOfTagsReply { Tags = { tags } });
        }

        public override Task<RegisterClientCallbackReply> RegisterClientCallback(RegisterClientCallbackRequest request, ServerCallContext context)
        {
            // The same channel is added to both lists under one lock, so after a register the two
            // lists hold it together; only _tagChangedCallbackCollection loses channels whose callback fails.
            lock (_tagChangedCallbacks)
            lock (_tagChangedCallbackCollection)
            {
                // With no current OperationContext nothing is registered, yet the same empty reply
                // is returned, so the caller cannot tell whether registration happened.
                if (OperationContext.Current != null)
                {
                    // The callback channel is fetched separately for each list; both calls read
                    // the same OperationContext.
                    _tagChangedCallbacks.Add(OperationContext.Current.GetCallbackChannel<ITagChangedCallback>());
                    _tagChangedCallbackCollection.Add(OperationContext.Current.GetCallbackChannel<ITagChangedCallback>());
                }
            }

            return Task.FromResult(new RegisterClientCallbackReply());
        }

        public override Task<UnregisterClientCallbackReply> UnregisterClientCallback(UnregisterClientCallbackRequest request, ServerCallContext context)
        {
            // The locks are taken in the same order as in RegisterClientCallback, so these two
            // methods cannot each hold one lock while waiting for the other.
            lock (_tagChangedCallbacks)
            lock (_tagChangedCallbackCollection)
            {
                if (OperationContext.Current != null)
                {
                    _tagChangedCallbacks.Remove(OperationContext.Current.GetCallbackChannel<ITagChangedCallback>());
                    _tagChangedCallbackCollection.Remove(OperationContext.Current.GetCallbackChannel<ITagChangedCallback>());
                }
            }

            return Task.FromResult(new UnregisterClientCallbackReply());
        }

        /// <summary>
        /// Builds one message that carries every given tag name with the chosen action, then pushes
        /// that same instance to every registered channel.
        /// </summary>
        public static void SendActionInfoToClients(string[] tagNames, ActionType action)
        {
            // Locks the notification list itself, as register and unregister do.
            lock (_tagChangedCallbackCollection)
            {
                StateInfoWithTypeServer stateInfo = new StateInfoWithTypeServer();
                int index = 0;
                // An empty tagNames array still produces a zero-length TagsData array, and that
                // message is still sent to every channel.
                stateInfo.TagsData = new ChangedItemWithTypeServer[tagNames.Length];
                stateInfo.Action = (int)action;

                foreach (string tagName in tagNames)
                {
                    stateInfo.TagsData[index] = new ChangedItemWithTypeServer();
                    stateInfo.TagsData[index].Key = tagName;
                    // Every item gets the same fixed Value of -999; only Key differs between
                    // items, in the order of tagNames.
                    stateInfo.TagsData[index].Value = -999;
                    index++;
                }

                // The index advances only after a successful push. When a channel throws, it is
                // removed and the next channel shifts into the same index. Example: with channels
                // A, B and C where B throws, A succeeds (i=1), B is removed (count 2, C now at
                // index 1), and C succeeds (i=2), which ends the loop.
                for (int i = 0; i < _tagChangedCallbackCollection.Count;)
                {
                    try
                    {
                        _tagChangedCallbackCollection[i].UpdateChangedTags(stateInfo);
                        i++;
                    }
                    catch
                    {
                        // Any exception drops the channel from this list only. Because i is not
                        // incremented, the loop retries the same index, which now holds the next
                        // channel.
                        _tagChangedCallbackCollection.Remove(_tagChangedCallbackCollection[i]);
                    }
                }
            }
        }

        /// <summary>
        /// Sends an update built by the caller (DeleteTag) to each registered callback channel, as the overload above does.
        /// </summary>
        public static void SendActionInfoToClients(StateInfoWithTypeServer stateInfo)
        {
            lock (_tagChangedCallbackCollection)
            {
                // Uses the same advance-on-success, remove-on-failure loop as the overload above,
                // sending the caller's stateInfo instance unchanged to each channel.
                for (int i = 0; i < _tagChangedCallbackCollection.Count;)
                {
                    try
                    {
                        _tagChangedCallbackCollection[i].UpdateChangedTags(stateInfo);
                        i++;
                    }
                    catch
                    {
                        _tagChangedCallbackCollection.Remove(_tagChangedCallbackCollection[i]);
                    }
                }
            }
        }

        public override Task<GetTagsFromGroupReply> GetTagsFromGroup(GetTagsFromGroupRequest request, ServerCallContext context)
        {
            // ShowError is passed straight through to TagsGroupUtil; this method adds no error
            // handling of its own.
            List<string> tags = TagsGroupEditor.Util.TagsGroupUtil.GetTagsFromGroup(request.GroupName, request.ShowError);
            return Task.FromResult(new GetTagsFromGroupReply { Tags = { tags } });
        }

        public override Task<GetTagsFromGroupIdReply> GetTagsFromGroupId(GetTagsFromGroupIdRequest request, ServerCallContext context)
        {
            List<string> tags = TagsGroupEditor.Util.TagsGroupUtil.GetTagsFromGroupId(request.GroupId);
            return Task.FromResult(new GetTagsFromGroupIdReply { Tags = { tags } });
        }

        public override Task<CopyDataTypesReply> CopyDataTypes(CopyDataTypesRequest request, ServerCallContext context)
        {
            // The int error code from TagManager is returned unchanged, and no clients are
            // notified of the copy.
            int error = TagManager.CopyDataTypes(request.TagToCopy, request.TagToPaste, request.CopyAllProperties);
            return Task.FromResult(new CopyDataTypesReply { Error = error });
        }

        public override Task<CreateTagsGroupReply> CreateTagsGroup(CreateTagsGroupRequest request, ServerCallContext context)
        {
            var created = TagsGroupEditor.Util.TagsGroupUtil.CreateTagsGroup(request.GroupName);
            return Task.FromResult(new CreateTagsGroupReply { Created = created });
        }

        public override Task<DeleteTagsGroupReply> DeleteTagsGroup(DeleteTagsGroupRequest request, ServerCallContext context)
        {
            var deleted = TagsGroupEditor.Util.TagsGroupUtil.DeleteTagsGroup(request.GroupName);
            return Task.FromResult(new DeleteTagsGroupReply { Deleted = deleted });
        }

        public override Task<AddTagsToGroupReply> AddTagsToGroup(AddTagsToGroupRequest request, ServerCallContext context)
        {
            // The repeated TagsName field is copied into a List because TagsGroupUtil takes a
            // List.
            var added = TagsGroupEditor.Util.TagsGroupUtil.AddTagsToGroup(request.GroupName, request.TagsName.ToList());
            return Task.FromResult(new AddTagsToGroupReply { Added = added });
        }

        public override Task<RemoveTagsFromGroupReply> RemoveTagsFromGroup(RemoveTagsFromGroupRequest request, ServerCallContext context)
        {
            var removed = TagsGroupEditor.Util.TagsGroupUtil.RemoveTagsFromGroup(request.GroupName, request.TagsName.ToList());
            return Task.FromResult(new RemoveTagsFromGroupReply { Removed = removed });
        }

        public override Task<GetNotificationsInfoReply> GetNotificationsInfo(GetNotificationsInfoRequest request, ServerCallContext context)
        {
            var notifications = TagsGroupEditor.Util.TagsGroupUtil.GetNotificationInfo(request.GroupName);
            // A null result becomes an empty list, so a missing group and a group without
            // notifications give the same reply.
            List<AlarmNotificationItemProto> notificationsInfo = notifications != null ? ConvertProtobuf.ConvertAlarmNotificationItemListProto(notifications) : new List<AlarmNotificationItemProto>();
            return Task.FromResult(new GetNotificationsInfoReply { Notifications = { notificationsInfo } });
        }

        public override Task<GetNotificationInfoReply> GetNotificationInfo(GetNotificationInfoRequest request, ServerCallContext context)
        {
            var notification = TagsGroupEditor.Util.TagsGroupUtil.GetNotificationInfo(request.GroupName, request.NotificationAlias);
            // A null result becomes a default message, so the client gets all default fields
            // rather than an error flag.
            AlarmNotificationItemProto notificationInfo = notification != null ? ConvertProtobuf.ConvertAlarmNotificationItemProto(notification) : new AlarmNotificationItemProto();
            return Task.FromResult(new GetNotificationInfoReply { Notification = notificationInfo });
        }

        public override Task<CreateNotificationReply> CreateNotification(CreateNotificationRequest request, ServerCallContext context)
        {
            // The protobuf property map is converted to a Dictionary before being handed to
            // TagsGroupUtil.
            Dictionary<string, string> properties = ConvertProtobuf.ConvertToDictionary(request.Properties);
            int error = TagsGroupEditor.Util.TagsGroupUtil.CreateNotification(request.GroupName, request.Alias, properties);
            return Task.FromResult(new CreateNotificationReply { Error = error });
        }

        public override Task<DeleteNotificationReply> DeleteNotification(DeleteNotificationRequest request, ServerCallContext context)
        {
            int error = TagsGroupEditor.Util.TagsGroupUtil.DeleteNotification(request.GroupName, request.Alias);
            return Task.FromResult(new DeleteNotificationReply { Error = error });
        }

        public override Task<GetViewerTagsReply> GetViewerTags(GetViewerTagsRequest request, ServerCallContext context)
        {
            var allViewerTags = TagManager.GetViewerTags();
            var viewerTags = new List<string>();
            var retentivesTags = new List<string>();

            foreach (var tag in allViewerTags)
            {
                var nameToSend = tag.Name.ValueString;

                // Only names that contain a slash are trimmed, down to the text after the last
                // slash; for example, "Area/Line1/Pump" becomes "Pump".
                if (nameToSend.Contains("/"))
                {
                    nameToSend = nameToSend.Split("/").Last();
                }

                // Names are uppercased after trimming, so "Area/Line1/Pump" is sent as "PUMP".
                // Tags whose trimmed names match appear more than once.
                viewerTags.Add(nameToSend.ToUpper());

                // Retentive tags appear in both lists under the same trimmed, uppercased name, so
                // Retentives is always a subset of Tags.
                if (tag.RetentiveValue.ValueBool)
                {
                    retentivesTags.Add(nameToSend.ToUpper());
                }
            }

            return Task.FromResult(new GetViewerTagsReply { Tags = { viewerTags }, Retentives = { retentivesTags } });
        }

        public override Task<GetAlarmConfigReply> GetAlarmConfig(GetAlarmConfigRequest request, ServerCallContext context)
        {
            var info = SVTags.GetAlarmConfig(request.DocName);
            GetAlarmConfigReply result;

            // A null result is reported through HasError with an empty Config, rather than by
            // throwing an RpcException.
            if (info == null)
            {
                result = new GetAlarmConfigReply();
                result.HasError = true;
            }
            else
            {
                result = new GetAlarmConfigReply();
                // Config is filled only when SVTags returned data, and HasError is then set to
                // false.
                result.Config.Add(info);
                result.HasError = false;
            }

            return Task.FromResult(result);
        }

        public override Task<SetAlarmConfigReply> SetAlarmConfig(SetAlarmConfigRequest request, ServerCallContext context)
        {
            // SaveType and ConnItem are passed through as given, and SVTags' bool becomes Ok.
            bool ok = SVTags.SetAlarmConfig(request.DocName, request.SaveType, request.ConnItem);
            return Task.FromResult(new SetAlarmConfigReply() { Ok = ok });
        }

        public override Task<GetSaveHistReply> GetSaveHist(GetSaveHistRequest request, ServerCallContext context)
        {
            var info = SVTags.GetSaveHist(request.TagName);
            GetSaveHistReply result;

            // Uses the same null-to-HasError mapping as GetAlarmConfig, keyed by tag name instead
            // of document name.
            if (info == null)
            {
                result = new GetSaveHistReply();
                result.HasError = true;
            }
            else
            {
                result = new GetSaveHistReply();
                result.Config.Add(info);
                result.HasError = false;
            }

            return Task.FromResult(result);
        }

        public override Task<SetSaveHistReply> SetSaveHist(SetSaveHistRequest request, ServerCallContext context)
        {
            // SaveAlarmHist and DaysToKeep are forwarded without any range check here, and SVTags'
            // result becomes Ok.
            bool ok = SVTags.SetSaveHist(request.TagName, request.SaveAlarmHist, request.DaysToKeep);
            return Task.FromResult(new SetSaveHistReply() { Ok = ok });
        }
    }
}
