/*
 * Exposes the tag library over gRPC: most overrides copy request fields into a call on TagManager,
 * SVTags or TagsGroupUtil and wrap the result in a reply with Task.FromResult, so each call
 * finishes synchronously. ReadAllManagers and ReadAllUDTs page through lazily created memory
 * streams, one framed chunk per call, and keep the stream position in fields between calls.
 * DeleteTag and SendActionInfoToClients push change notifications to subscribers. The register and
 * unregister calls maintain two shared callback lists, taken from OperationContext.Current.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel;
using System.Threading.Tasks;
using Grpc.Core;
using GrpcService.HelpersGrpc;
using Kernel;
using Kernel.Collections;
using Kernel.Tag;
using ZentaDex.Libs;
using ServiceCommonTypes.Tags;
using TagsGroupEditor.Util;
using Protos = GrpcProto.Protos;

namespace GrpcService.Services
{
    public partial class TagsService : Protos.Tags.TagsBase
    {
        /// <summary>
        /// Returns the next chunk of the tag-manager stream as a 16384-byte frame whose first two
        /// bytes hold the payload length, big-endian. It returns null when no tag library is loaded
        /// or the stream has no more data. The array is always full size, so callers must read the
        /// prefix rather than use its Length.
        /// </summary>
        public byte[] ReadAllManagers()
        {
            int numBytesRead;
            // The stream is created only on the first call and kept in a field, so each later call
            // continues from where the previous read stopped.
            if (managersStream == null)
            {
                if (TagManager.TagsLib == null)
                    return null;
                managersStream = TagManager.MemStrGrpc();
            }
            // A fresh buffer is allocated each call, so an array returned earlier is not
            // overwritten by the next chunk.
            HistoryBytes = new byte[16384];

            // Reading starts at offset 2 so the length prefix fits in front of the data. At most
            // 16382 bytes are read, and that always fits in the two prefix bytes.
            numBytesRead = managersStream.Read(HistoryBytes, 2, HistoryBytes.Length - 2);
            if (numBytesRead <= 0) return null;

            // High byte of the count. For a full read of 16382 (0x3FFE) this gives 0x3F, and the
            // next line stores 0xFE. For 300 bytes (0x012C) the prefix is 0x01, 0x2C.
            HistoryBytes[0] = (byte)((numBytesRead & 0xFF00) >> 8);

            HistoryBytes[1] = (byte)(numBytesRead & 0xFF);

            return HistoryBytes;

        }
        
        /// <summary>
        /// Same framing as ReadAllManagers, applied to the UDT library stream. It keeps its own
        /// stream field, so both streams advance independently. It assigns the same HistoryBytes
        /// field, which therefore holds whichever frame was built last.
        /// </summary>
        public byte[] ReadAllUDTs()
        {
            int numBytesRead;
            if (udtsStream == null)
            {
                if (UdtManager.LibUdt == null)
                    return null;
                udtsStream = UdtManager.MemStrGrpc();
            }
            HistoryBytes = new byte[16384];

            numBytesRead = udtsStream.Read(HistoryBytes, 2, HistoryBytes.Length - 2);
            if (numBytesRead <= 0)
                return null;

            HistoryBytes[0] = (byte)((numBytesRead & 0xFF00) >> 8);

            HistoryBytes[1] = (byte)(numBytesRead & 0xFF);

            return HistoryBytes;
        }

        /// <summary>
        /// Returns TagManager's boolean result as HasCreated. Nothing is caught here, so an
        /// exception from TagManager surfaces to the client as a failed call, not as false.
        /// </summary>
        public override Task<Protos.CreateTagDocumentReply> CreateTagDocument(Protos.CreateTagDocumentRequest request, ServerCallContext context)
        {
            var created = TagManager.Create(request.DocName);
            return Task.FromResult(new Protos.CreateTagDocumentReply
            {
                HasCreated = created
            });
        }
        
        public override Task<Protos.CreateTagReply> CreateTag(Protos.CreateTagRequest request, ServerCallContext context)
        {
            var created = TagManager.CreateTag(request.DocName, request.TagName, request.Type);
            return Task.FromResult(new Protos.CreateTagReply
            {
                HasCreated = created
            });
        }
        
        /// <summary>
        /// The three dimensions are forwarded unchecked, so any range rules are left to
        /// TagManager.CreateArray.
        /// </summary>
        public override Task<Protos.CreateArrayReply> CreateArray(Protos.CreateArrayRequest request, ServerCallContext context)
        {
            var created = TagManager.CreateArray(request.DocName, request.TagName, request.Type,
                request.Dim1, request.Dim2, request.Dim3);
            return Task.FromResult(new Protos.CreateArrayReply
            {
                HasCreated = created
            });
        }
        
        public override Task<Protos.CreateDynamicTagReply> CreateDynamicTag(Protos.CreateDynamicTagRequest request, ServerCallContext context)
        {
            var created = TagManager.CreateDynamicTag(request.DocName, request.TagName, request.Type);
            return Task.FromResult(new Protos.CreateDynamicTagReply
            {
                HasCreated = created
            });
        }
        
        /// <summary>
        /// Subscribers are notified only when the delete succeeded. A failed delete just returns
        /// false.
        /// </summary>
        public override Task<Protos.DeleteTagReply> DeleteTag(Protos.DeleteTagRequest request, ServerCallContext context)
        {
            var tagName = request.TagName;
            var deleted = TagManager.DeleteTag(tagName);
            if (deleted)
            {
                // The notification carries a single item whose Key is the deleted tag name. Its
                // Value is left at the default, unlike SendActionInfoToClients, which sets one.
                var stateServerInfo = new StateInfoWithTypeServer();
                stateServerInfo.TagsData = new ChangedItemWithTypeServer[1];
                stateServerInfo.Action = (int)ActionType.DeleteTag;
                stateServerInfo.TagsData[0] = new ChangedItemWithTypeServer();
                stateServerInfo.TagsData[0].Key = tagName;
                AddStateInfoToSubscribers(stateServerInfo);
            }
            return Task.FromResult(new Protos.DeleteTagReply
            {
                HasDeleted = deleted
            });
        }
        
        /// <summary>
        /// The braces form a collection initializer on the reply's repeated field, so the returned
        /// items are added to it rather than assigned. The Get*Info methods below follow the same
        /// pattern.
        /// </summary>
        public override Task<Protos.GetCommunicationInfoReply> GetCommunicationInfo(Protos.GetCommunicationInfoRequest request, ServerCallContext context)
        {
            var communicationInfo = SVTags.GetCommunicationInfo(request.TagName);
            return Task.FromResult(new Protos.GetCommunicationInfoReply
            {
                Info = { communicationInfo }
            });
        }
        
        public override Task<Protos.GetSimulationInfoReply> GetSimulationInfo(Protos.GetSimulationInfoRequest request, ServerCallContext context)
        {
            var simulationInfo =
                SVTags.GetSimulationInfo(request.TagName);
            return Task.FromResult(new Protos.GetSimulationInfoReply
            {
                Info = { simulationInfo }
            });
        }
        
        public override Task<Protos.GetHistoryInfoReply> GetHistoryInfo(Protos.GetHistoryInfoRequest request, ServerCallContext context)
        {
            var historyInfo = SVTags.GetHistoryInfo(request.TagName);
            return Task.FromResult(new Protos.GetHistoryInfoReply
            {
                Info = { historyInfo }
            });
        }
        
        public override Task<Protos.GetAlarmHistoryInfoReply> GetAlarmHistoryInfo(
            Protos.GetAlarmHistoryInfoRequest request, ServerCallContext context)
        {
            var alarmHistoryInfo = SVTags.GetAlarmHistoryInfo(request.TagName);
            return Task.FromResult(new Protos.GetAlarmHistoryInfoReply
            {
                Info = { alarmHistoryInfo }
            });
        }
        
        public override Task<Protos.GetAlarmInfoReply> GetAlarmInfo(Protos.GetAlarmInfoRequest request, ServerCallContext context)
        {
            var alarmInfo = SVTags.GetAlarmInfo(request.TagName);
            return Task.FromResult(new Protos.GetAlarmInfoReply
            {
                Info = { alarmInfo }
            });
        }
        
        public override Task<Protos.GetTriggersInfoReply> GetTriggersInfo(Protos.GetTriggersInfoRequest request, ServerCallContext context)
        {
            var triggersInfo = SVTags.GetTriggersInfo(request.TagName);
            return Task.FromResult(new Protos.GetTriggersInfoReply
            {
                Info = { triggersInfo }
            });
        }
        
        public override Task<Protos.GetListOfTagsReply> GetListOfTags(Protos.GetListOfTagsRequest request, ServerCallContext context)
        {
            var listTags = SVTags.GetListOfTags(request.DocName);
            return Task.FromResult(new Protos.GetListOfTagsReply
            {
                Tags = { listTags }
            });
        }
        
        /// <summary>
        /// Holds the clientCallbacks lock while adding to both lists. When OperationContext.Current
        /// is null, nothing is registered and the empty reply is still returned, so the client
        /// cannot tell the difference.
        /// </summary>
        public override Task<Protos.RegisterClientCallbackReply> RegisterClientCallback(Protos.RegisterClientCallbackRequest request, 
            ServerCallContext context)
        {
            lock (clientCallbacks)
            {
                if (OperationContext.Current != null)
                {
                    clientCallbacks.Add(OperationContext.Current.GetCallbackChannel<ITagChangedCallback>());
                    TagChangedCallbacks.Add(OperationContext.Current.GetCallbackChannel<ITagChangedCallback>());
                }
            }

            return Task.FromResult(new Protos.RegisterClientCallbackReply
            {
            });
        }
        /// <summary>
        /// Mirrors RegisterClientCallback: removes the current channel from both lists under the
        /// same lock, and does nothing when there is no operation context.
        /// </summary>
        public override Task<Protos.UnregisterClientCallbackReply> UnregisterClientCallback(Protos.UnregisterClientCallbackRequest request, 
            ServerCallContext context)
        {
            lock (clientCallbacks)
            {
                if (OperationContext.Current != null)
                {
                    clientCallbacks.Remove(OperationContext.Current.GetCallbackChannel<ITagChangedCallback>());
                    TagChangedCallbacks.Remove(OperationContext.Current.GetCallbackChannel<ITagChangedCallback>());
                }
            }

            return Task.FromResult(new Protos.UnregisterClientCallbackReply
            {
            });
        }
        
        /// <summary>
        /// Sends one StateInfoWithTypeServer per registered callback. Each carries every tag name
        /// in order, with Value set to -999. Any callback that throws is dropped from
        /// TagChangedCallbacks, so failed subscribers do not receive later notifications. An empty
        /// tagNames array still sends a message with zero items.
        /// </summary>
        public static void SendActionInfoToClients(string[] tagNames, ActionType action)
        {
            var cbs = TagChangedCallbacks;

            lock (cbs)
            {
                int i;
                StateInfoWithTypeServer sws = null;

                // Count is re-read on every pass because the catch block can shrink the list
                // during the loop.
                for (i = 0; (i < TagChangedCallbacks.Count); i++)
                {
                    ITagChangedCallback cb = TagChangedCallbacks[i];
                    int numTag;
                    try
                    {
                        // The message is rebuilt for each callback, so every callback gets its own
                        // instance.
                        sws = new StateInfoWithTypeServer();
                        sws.Action = (int)action;
                        sws.TagsData = new ChangedItemWithTypeServer[tagNames.Length];
                        for (numTag = 0; numTag < tagNames.Length; numTag++)
                        {
                            var item = tagNames[numTag];
                            sws.TagsData[numTag] = new ChangedItemWithTypeServer();
                            sws.TagsData[numTag].Key = item;
                            sws.TagsData[numTag].Value = -999;
                        }
                        cb.UpdateChangedTags(sws);
                    }
                    catch
                    {
                        // Removing the failed callback shifts the later entries down one slot. The
                        // decrement makes the next pass visit the entry that moved into slot i.
                        // With three callbacks where index 1 throws, i goes back to 0, then the
                        // loop increment brings it to 1, which now holds the former third
                        // callback.
                        TagChangedCallbacks.Remove(cb);
                        i--;
                    }
                }
            }
        }
        
        /// <summary>
        /// The group name and a fixed true flag go to TagsGroupUtil, and the resulting tag list is
        /// copied into the reply.
        /// </summary>
        public override Task<Protos.GetTagsFromGroupReply> GetTagsFromGroup(Protos.GetTagsFromGroupRequest request, 
            ServerCallContext context)
        {
            var groupTags = TagsGroupUtil.GetTagsFromGroup(request.GroupName, true);
            return Task.FromResult(new Protos.GetTagsFromGroupReply
            {
                Tags = { groupTags }
            });
        }
        
        public override Task<Protos.GetTagsFromGroupIdReply> GetTagsFromGroupId(Protos.GetTagsFromGroupIdRequest request, 
            ServerCallContext context)
        {
            var groupTags = TagsGroupUtil.GetTagsFromGroupId(request.GroupId);
            return Task.FromResult(new Protos.GetTagsFromGroupIdReply
            {
                Tags = { groupTags }
            });
        }

        /// <summary>
        /// TagManager's result is returned in the reply's Error field, which the client reads to
        /// learn the outcome of the copy.
        /// </summary>
        public override Task<Protos.CopyDataTypesReply> CopyDataTypes(Protos.CopyDataTypesRequest request,
           ServerCallContext context)
        {
            var newConfig = TagManager.CopyDataTypes(request.TagToCopy, request.TagToPaste, request.CopyAllProperties);
            return Task.FromResult(new Protos.CopyDataTypesReply
            {
                Error = newConfig
            });
        }
        
        public override Task<Protos.CreateTagsGroupReply> CreateTagsGroup(Protos.CreateTagsGroupRequest request, 
            ServerCallContext context)
        {
            var created = TagsGroupUtil.CreateTagsGroup(request.GroupName);
            return Task.FromResult(new Protos.CreateTagsGroupReply
            {
                Created = created
            });
        }
        
        public override Task<Protos.DeleteTagsGroupReply> DeleteTagsGroup(Protos.DeleteTagsGroupRequest request, 
            ServerCallContext context)
        {
            var deleted = TagsGroupUtil.DeleteTagsGroup(request.GroupName);
            return Task.FromResult(new Protos.DeleteTagsGroupReply
            {
                Deleted = deleted
            });
        }
        
        public override Task<Protos.AddTagsToGroupReply> AddTagsToGroup(Protos.AddTagsToGroupRequest request, 
            ServerCallContext context)
        {
            // ToList copies the protobuf repeated field into a List<string> before handing it to
            // TagsGroupUtil.
            var added = TagsGroupUtil.AddTagsToGroup(request.GroupName, request.TagsName.ToList());
            return Task.FromResult(new Protos.AddTagsToGroupReply
            {
                Added = added
            });
        }
        
        public override Task<Protos.RemoveTagsFromGroupReply> RemoveTagsFromGroup(Protos.RemoveTagsFromGroupRequest request, 
            ServerCallContext context)
        {
            // Like AddTagsToGroup, the repeated field is copied into a list, and the boolean
            // outcome is returned as Removed.
            var removed = TagsGroupUtil.RemoveTagsFromGroup(request.GroupName, request.TagsName.ToList());
            return Task.FromResult(new Protos.RemoveTagsFromGroupReply
            {
                Removed = removed
            });
        }
        
        public override Task<Protos.GetNotificationsInfoReply> GetNotificationsInfo(
            Protos.GetNotificationsInfoRequest request, ServerCallContext context)
        {
            var infoNotifications = TagsGroupUtil.GetNotificationInfo(request.GroupName);
            // A null result from TagsGroupUtil becomes an empty list. The reply then has no
            // notifications instead of the conversion receiving null.
            var notifications = infoNotifications != null ?
                HelpersGrpc.ConvertProtobuf.ConvertAlarmNotificationItemListProto(infoNotifications) :
                new List<Protos.AlarmNotificationItemProto>();
            return Task.FromResult(new Protos.GetNotificationsInfoReply
            {
                Notifications = { notifications }
            });
        }

        public override Task<Protos.GetNotificationInfoReply> GetNotificationInfo(
            Protos.GetNotificationInfoRequest request, ServerCallContext context)
        {
            var infoNotification = TagsGroupUtil.GetNotificationInfo(request.GroupName, request.NotificationAlias);
            // A null result becomes a default, empty notification message, so the reply always has
            // a Notification. A missing alias can only be recognised by its empty fields.
            var notification = infoNotification != null ?
                HelpersGrpc.ConvertProtobuf.ConvertAlarmNotificationItemProto(infoNotification) :
                new Protos.AlarmNotificationItemProto();

            return Task.FromResult(new Protos.GetNotificationInfoReply
            {
                Notification = notification
            });
        }
        
        public override Task<Protos.CreateNotificationReply> CreateNotification(Protos.CreateNotificationRequest request, 
            ServerCallContext context)
        {
            // The request's property map is converted to a dictionary first, because TagsGroupUtil
            // takes that form. Any error is returned in Error.
            var properties = HelpersGrpc.ConvertProtobuf.ConvertToDictionary(request.Properties);
            var error = TagsGroupUtil.CreateNotification(request.GroupName, request.Alias, properties);
            return Task.FromResult(new Protos.CreateNotificationReply
            {
                Error = error
            });
        }

        public override Task<Protos.DeleteNotificationReply> DeleteNotification(Protos.DeleteNotificationRequest request,
            ServerCallContext context)
        {
            var error = TagsGroupUtil.DeleteNotification(request.GroupName, request.Alias);
            return Task.FromResult(new Protos.DeleteNotificationReply
            {
                Error = error
            });
        }

        /// <summary>
        /// Builds two upper-cased name lists from the viewer tags: all of them, and the retentive
        /// subset. Both keep the order TagManager returns. Names that become equal after stripping
        /// are kept as separate entries.
        /// </summary>
        public override Task<Protos.GetViewerTagsReply> GetViewerTags(Protos.GetViewerTagsRequest request,
            ServerCallContext context)
        {
            var tags = TagManager.GetViewerTags();
            var namesTag = new List<string>();
            var retentiveTags = new List<string>();
            foreach (var tag in tags)
            {
                var name = tag.Name.ValueString;
                // Only the part after the last slash is kept. For example, "Area/Line1/Speed"
                // splits into three parts, and Last gives "Speed", which is then upper-cased to
                // "SPEED". Names without a slash are used as they are.
                if (name.Contains("/"))
                {
                    name = name.Split("/").Last();
                }
                namesTag.Add(name.ToUpper());
                // Retentive names go through the same stripping and upper-casing, so every entry
                // in Retentives matches an entry in Tags.
                if (tag.RetentiveValue.ValueBool)
                    retentiveTags.Add(name.ToUpper());
            }
            return Task.FromResult(new Protos.GetViewerTagsReply
            {
                Tags = { namesTag },
                Retentives = { retentiveTags }
            });
        }
    }
}
