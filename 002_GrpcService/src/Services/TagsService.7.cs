using Grpc.Core;
using GrpcProto.Protos;
using GrpcService.Common;
using GrpcService.HelpersGrpc;
using Kernel.Collections;
using Kernel.Enums;
using Kernel.Types;
using ZentaDex.Libs;
using ServiceCommonTypes;
using ServiceCommonTypes.Tags;
using System.IO.Compression;
using Kernel.Tag;

namespace GrpcService.Services;

/// <summary>
/// Tags total o parcial ,con estado y datos
/// </summary>

public partial class TagsService : Tags.TagsBase
{
    #region tags total o parcial
    /// <summary>
    /// Eliminar grupo de datos de tags con nombre 'groupName'
    /// </summary>
    public override Task<DeleteTagsGroupReply> DeleteTagsGroup(DeleteTagsGroupRequest request, ServerCallContext context)
    {
        bool ok =TagsGroupEditor.Util.TagsGroupUtil.DeleteTagsGroup(request.GroupName);
        return Task.FromResult(new DeleteTagsGroupReply
        {
            Deleted = ok
        });
    }
    /// <summary>
    /// Añadir tags con nombres TagsName a un cierto grupo con nombre groupName
    /// </summary>
    public override Task<AddTagsToGroupReply> AddTagsToGroup(AddTagsToGroupRequest request, ServerCallContext context)
    {
        // The repeated field is copied into a List for TagsGroupUtil, and an empty request passes
        // an empty list.
        bool ok=TagsGroupEditor.Util.TagsGroupUtil.AddTagsToGroup(request.GroupName,request.TagsName.ToList());
        return Task.FromResult(new AddTagsToGroupReply
        {
            Added = ok
        });
    }
    /// <summary>
    /// Eliminar los tags con nombre del grupo con nombre groupName
    /// </summary>
    public override Task<RemoveTagsFromGroupReply> RemoveTagsFromGroup(RemoveTagsFromGroupRequest request, ServerCallContext context)
    {
        bool ok=TagsGroupEditor.Util.TagsGroupUtil.RemoveTagsFromGroup(request.GroupName,request.TagsName.ToList());
        return Task.FromResult(new RemoveTagsFromGroupReply
        {
            Removed = ok
        });
    }
    /// <summary>
    /// Obtener las notificaciones de un cierto grupo con nombre groupName
    /// </summary>
    public override Task<GetNotificationsInfoReply> GetNotificationsInfo(GetNotificationsInfoRequest request, ServerCallContext context)
    {
        List<TagsGroupEditor.AlarmNotificationItem> alarmNotificationItemList = TagsGroupEditor.Util.TagsGroupUtil.GetNotificationInfo(request.GroupName);
        // Starts as an empty list because adding null to a protobuf repeated field throws. A group
        // with no notification list yields an empty Notifications rather than an error.
        List<AlarmNotificationItemProto> notificationInfo=new List<AlarmNotificationItemProto>();
        if(alarmNotificationItemList!=null)
            notificationInfo =ConvertProtobuf.ConvertAlarmNotificationItemListProto(alarmNotificationItemList);
        return Task.FromResult(new GetNotificationsInfoReply
        {
            Notifications = {notificationInfo}
        });

    }
    /// <summary>
    /// Obtener las notificaciones con alias del grupo con nombre groupName 
    /// </summary>
    public override Task<GetNotificationInfoReply> GetNotificationInfo(GetNotificationInfoRequest request, ServerCallContext context)
    {
        TagsGroupEditor.AlarmNotificationItem alarmNotificationItem = TagsGroupEditor.Util.TagsGroupUtil.GetNotificationInfo(request.GroupName,request.NotificationAlias);
        // When no notification matches the alias, the reply carries a default-valued item instead
        // of an unset field.
        AlarmNotificationItemProto notificationInfo=new AlarmNotificationItemProto();
        if(alarmNotificationItem!=null)
            notificationInfo =ConvertProtobuf.ConvertAlarmNotificationItemProto(alarmNotificationItem);
        return Task.FromResult(new GetNotificationInfoReply
        {
            Notification = notificationInfo,
        });
    }
    /// <summary>
    /// Crear una notificación para un cierto grupo con nombre groupName 
    /// </summary>
    public override Task<CreateNotificationReply> CreateNotification(CreateNotificationRequest request, ServerCallContext context)
    {
        // The request's property map is turned into a dictionary before it reaches TagsGroupUtil.
        var properties=ConvertProtobuf.ConvertToDictionary(request.Properties);
        // The code from TagsGroupUtil is returned unchanged, and its meaning is defined there.
        int errorCode=TagsGroupEditor.Util.TagsGroupUtil.CreateNotification(request.GroupName, request.Alias, properties);
        return Task.FromResult(new CreateNotificationReply
        {
            Error = errorCode
        });
    }
    /// <summary>
    /// Eliminar una notificación con alias para un cierto grupo con nombre groupName 
    /// </summary>
    public override Task<DeleteNotificationReply> DeleteNotification(DeleteNotificationRequest request, ServerCallContext context)
    {
        int errorCode=TagsGroupEditor.Util.TagsGroupUtil.DeleteNotification(request.GroupName, request.Alias);
        return Task.FromResult(new DeleteNotificationReply
        {
            Error = errorCode
        });
    }
    /// <summary>
    /// Obtener tags visuales y nombres de los mismos
    /// </summary>
    public override Task<GetViewerTagsReply> GetViewerTags(GetViewerTagsRequest request, ServerCallContext context)
    {
        List<ITag> tags = TagManager.GetViewerTags();
        var tagsName=new List<string>();
        var retentivesName=new List<string>();
        foreach (var tag in tags)
        {
            string tagName=tag.Name.ValueString;
            // Only the segment after the last "/" is kept, so "Area/Motor1" is returned as
            // "MOTOR1". Two tags whose last segments match under different paths both appear, so
            // names may repeat. A name ending in "/" becomes empty.
            if(tagName.Contains("/"))
                tagName=tagName.Split("/").Last();
            tagsName.Add(tagName.ToUpper());
            // Retentives uses the same shortened, upper-cased name as Tags, so every entry in it
            // also appears in Tags.
            if(tag.RetentiveValue.ValueBool)
                retentivesName.Add(tagName.ToUpper());
        }
        return Task.FromResult(new GetViewerTagsReply
        {
            Tags={tagsName},
            Retentives = { retentivesName }
        });
    }
    /// <summary>
    /// Get config in alarms editor
    /// </summary>
    public override Task<GetAlarmConfigReply> GetAlarmConfig(GetAlarmConfigRequest request, ServerCallContext context)
    {
        List<string> config = SVTags.GetAlarmConfig(request.DocName);
        GetAlarmConfigReply reply;
        // A null result marks failure with HasError and an empty Config. An empty list is not an
        // error and returns HasError false.
        if (config == null)
        {
            reply = new GetAlarmConfigReply();
            reply.HasError = true;
        }
        else
        {
            reply = new GetAlarmConfigReply();
            // Adds every string of the list to the repeated field, keeping their order.
            reply.Config.Add(config);
            reply.HasError = false;
        }
        
        return Task.FromResult(reply);
    }
    /// <summary>
    /// Set config in alarms editor
    /// </summary>
    public override Task<SetAlarmConfigReply> SetAlarmConfig(SetAlarmConfigRequest request, ServerCallContext context)
    {
        var ok=SVTags.SetAlarmConfig(request.DocName,request.SaveType,request.ConnItem, request.FormattedTs);
        
        return Task.FromResult(new SetAlarmConfigReply
        {
            Ok = ok
        });
    }
    /// <summary>
    /// Get hist config for tag
    /// </summary>
    public override Task<GetSaveHistReply> GetSaveHist(GetSaveHistRequest request, ServerCallContext context)
    {
        List<string> config = SVTags.GetSaveHist(request.TagName);
        GetSaveHistReply reply;
        // Same rule as GetAlarmConfig: null means error, and an empty list is a valid result.
        if (config == null)
        {
            reply = new GetSaveHistReply();
            reply.HasError = true;
        }
        else
        {
            reply = new GetSaveHistReply();
            reply.Config.Add(config);
            reply.HasError = false;
        }
        
        return Task.FromResult(reply);
    }
    /// <summary>
    /// Set hist config of a tag
    /// </summary>
    public override Task<SetSaveHistReply> SetSaveHist(SetSaveHistRequest request, ServerCallContext context)
    {
        var ok=SVTags.SetSaveHist(request.TagName,request.SaveAlarmHist, request.DaysToKeep);
        
        return Task.FromResult(new SetSaveHistReply
        {
            Ok = ok
        });
    }
    #endregion
}
