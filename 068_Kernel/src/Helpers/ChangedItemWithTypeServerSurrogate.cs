using System.Runtime.CompilerServices;
using GrpcProto.Protos;
using ProtoBuf;
using ProtoBuf.Meta;
using ServiceCommonTypes.Tags;

namespace Kernel.Helpers
{
    /// <summary>
    /// The tags service and its clients pass ChangedItemWithTypeServer[] through protobuf-net (the properties of
    /// several tags: TagsService.InitializeGetPropertyFromTags/InitializeGetPropertiesFromTags and
    /// TagsClientEngine.GetPropertyFromTags/GetPropertiesFromTags). Its DataMembers carry no Order and its Value is an
    /// object, which protobuf-net does not write; each item goes through this form instead, the value as text, as the
    /// gRPC message ChangedItemWithTypeServerProto carries it, and is read back by ProtobufConverter.
    /// </summary>
    [ProtoContract]
    public class ChangedItemWithTypeServerSurrogate
    {
        [ProtoMember(1)] public string Key;
        [ProtoMember(2)] public int PropertyIndex;
        [ProtoMember(3)] public string Value;
        [ProtoMember(4)] public int Type;
        [ProtoMember(5)] public int EventHashCode;
        [ProtoMember(6)] public string ViewerId;
        [ProtoMember(7)] public bool IsDynamicTagSize;

        [ModuleInitializer]
        internal static void Register()
        {
            RuntimeTypeModel.Default.Add(typeof(ChangedItemWithTypeServer), false).SetSurrogate(typeof(ChangedItemWithTypeServerSurrogate));
        }

        public static implicit operator ChangedItemWithTypeServerSurrogate(ChangedItemWithTypeServer item)
        {
            if (item == null)
                return null;
            return new ChangedItemWithTypeServerSurrogate
            {
                Key = item.Key ?? "",
                PropertyIndex = item.PropertyIndex,
                Value = item.Value?.ToString(),
                Type = item.Type,
                EventHashCode = item.EventHashCode,
                ViewerId = item.ViewerId.ToString(),
                IsDynamicTagSize = item.IsDynamicTagSize
            };
        }

        public static implicit operator ChangedItemWithTypeServer(ChangedItemWithTypeServerSurrogate item)
        {
            if (item == null)
                return null;
            return new ChangedItemWithTypeServerProto
            {
                Key = item.Key ?? "",
                PropertyIndex = item.PropertyIndex,
                Value = item.Value ?? "",
                Type = item.Type,
                EventHashCode = item.EventHashCode,
                ViewerId = item.ViewerId ?? "",
                IsDynamicTagSize = item.IsDynamicTagSize
            }.CovertToChangedItemWithTypeServer();
        }
    }
}
