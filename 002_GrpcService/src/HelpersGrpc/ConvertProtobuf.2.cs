/*
 * Converts the service's kernel, configuration, security, history, alarm and message objects to
 * and from gRPC protobuf messages. All members are static and share no state. Collection methods
 * walk their input and hand each element to a single-item converter, then gather the results into
 * an array, list, dictionary or protobuf map. Null strings are replaced with "" before being set
 * on a message, and DateTime values go to UTC for a protobuf Timestamp and back to local time on
 * the way in. A few converters catch every exception and return whatever they had built so far.
 */
using ConfigSuite.ProjectSettings;
using ConfigSuite.Security;
using GrpcProto.Protos;
using Kernel;
using Kernel.Alarm;
using Kernel.DataBaseHelper;
using Kernel.Helpers;
using Kernel.Helpers.Drivers;
using Kernel.History;
using Kernel.Messages;
using System;
using System.Collections.Generic;
using System.Linq;
using ServiceCommonTypes.Tags;
using ConfigSuite.ProjectSettings.Network;
using TagsGroupEditor;

namespace GrpcService.HelpersGrpc
{
    public class ConvertProtobuf
    {

        /// <summary>
        /// Returns null for a null config. Otherwise the output rows array is sized from RowsConfig
        /// and filled index by index, so row order is kept, and the collection initializer adds
        /// every converted row to the repeated field.
        /// </summary>
        public static MultiTagViewerConfigProto ConvertMultiTagViewerConfigToProto(MultiTagViewerConfig config)
        {
            if (config != null)
            {
                MultiTagViewerRowConfigProto[] rows = new MultiTagViewerRowConfigProto[config.RowsConfig.Length];

                for (int i = 0; i < config.RowsConfig.Length; i++)
                {
                    MultiTagViewerRowConfig item = config.RowsConfig[i];
                    var proto = convert(item);
                    rows[i] = proto;
                }


                var result = new MultiTagViewerConfigProto
                {
                    LastIndex = config.LastIndex,
                    RowsConfig = { rows },
                    TotalRows = config.TotalRows
                };

                return result;
            }
            return null;

        }
        /// <summary>
        /// Takes an object and casts it to MultiTagViewerRowConfig, so any other type throws
        /// InvalidCastException. The initializer copies each entry of ColumnsTagPath into the
        /// repeated field.
        /// </summary>
        static MultiTagViewerRowConfigProto convert(object f)
        {
            return new MultiTagViewerRowConfigProto { Index = ((MultiTagViewerRowConfig)f).Index, ColumnsTagPath = { ((MultiTagViewerRowConfig)f).ColumnsTagPath } };
        }

        /// <summary>
        /// Each value is stored as its string, boxed to object. A protobuf MapField cannot hold a
        /// key twice, so Add never hits a duplicate here.
        /// </summary>
        public static Dictionary<string, object> ConvertToDicStringObject(Google.Protobuf.Collections.MapField<string, string> map)
        {
            Dictionary<string, object> result = new Dictionary<string, object>();
            foreach (var item in map)
            {
                result.Add(item.Key, item.Value);
            }
            return result;
        }

        #region StateInfoWithTypeServer
        /// <summary>
        /// Any exception ends the loop, and the caller gets the items converted before the failure.
        /// A null listInfo throws inside the try and yields an empty list, not an exception.
        /// </summary>
        public static List<StateInfoWithTypeServerProto> ConvertToListStateInfoWithTypeServerProto(List<StateInfoWithTypeServer> listInfo)
        {
            List<StateInfoWithTypeServerProto> returnList = new List<StateInfoWithTypeServerProto>();

            try
            {
                foreach (StateInfoWithTypeServer info in listInfo)
                {
                    returnList.Add(ConvertToStateInfoWithTypeServerProto(info));
                }
            }
            catch (Exception e)
            {

            }
            return returnList;
        }
        /// <summary>
        /// Exceptions are swallowed, so the caller can get a message where only the fields assigned
        /// before the failure are set.
        /// </summary>
        public static StateInfoWithTypeServerProto ConvertToStateInfoWithTypeServerProto(StateInfoWithTypeServer info)
        {
            StateInfoWithTypeServerProto toReturn = new StateInfoWithTypeServerProto();
            try
            {
                toReturn.Action = info.Action;
                // ViewerId goes over the wire as text, formatted by its own ToString.
                toReturn.ViewerId = info.ViewerId.ToString();

                // A null TagsData leaves the repeated field empty. Otherwise the loop runs over a
                // list copied from TagsData by ToList.
                if (info.TagsData != null)
                    foreach (ChangedItemWithTypeServer item in info.TagsData.ToList())
                        toReturn.TagsData.Add(CovertToChangedItemWithTypeServer(item));

                toReturn.NeedsReload = info.NeedsReload;
            }
            catch (Exception e)
            {

            }
            return toReturn;
        }

        /// <summary>
        /// Each slot holds the result of the single-item converter, which never returns null. A
        /// null element therefore becomes an empty message, not a null slot.
        /// </summary>
        public static ChangedItemWithTypeServerProto[] CovertToChangedItemsWithTypeServer(ChangedItemWithTypeServer[] items)
        {
            ChangedItemWithTypeServerProto[] result = new ChangedItemWithTypeServerProto[items.Length];

            for (int i = 0; i < items.Length; i++)
            {
                result[i] = CovertToChangedItemWithTypeServer(items[i]);
            }
            return result;
        }
        /// <summary>
        /// A null item yields a message with default field values.
        /// </summary>
        public static ChangedItemWithTypeServerProto CovertToChangedItemWithTypeServer(ChangedItemWithTypeServer item)
        {
            ChangedItemWithTypeServerProto result = new ChangedItemWithTypeServerProto();

            try
            {
                if (item != null)
                {
                    // This writes "" back into the caller's item as well as into the message.
                    // Generated protobuf string setters throw on null, so the key has to be
                    // non-null before it is set.
                    if (item.Key == null)
                        item.Key = "";
                    result.Key = item.Key;

                    result.Type = item.Type;

                    result.EventHashCode = item.EventHashCode;

                    // The cast widens PropertyIndex to int. CovertToChangedItem turns it back into
                    // a byte.
                    result.PropertyIndex = (int)item.PropertyIndex;

                    result.ViewerId = item.ViewerId.ToString();
                    result.IsDynamicTagSize = item.IsDynamicTagSize;

                    // A null Value leaves the message field at its default "". The reverse
                    // converter then reads that back as "" and not as null.
                    if (item.Value != null)
                        result.Value = item.Value.ToString();
                }
            }
            catch (Exception e)
            {

            }
           
            return result;
        }

        #endregion
        #region ChangedItem
        /// <summary>
        /// Maps items one to one by index. A null array throws NullReferenceException on Length.
        /// </summary>
        public static ChangedItemProto[] CovertToChangedItemsProto(ChangedItem[] items)
        {
            ChangedItemProto[] result = new ChangedItemProto[items.Length];

            for (int i = 0; i < items.Length; i++)
            {
                result[i] = CovertToChangedItemProto(items[i]);
            }
            return result;
        }
        /// <summary>
        /// Unlike the StateInfo variant, this does not modify the caller's item. It also sets no
        /// Type and no IsDynamicTagSize.
        /// </summary>
        public static ChangedItemProto CovertToChangedItemProto(ChangedItem item)
        {
            ChangedItemProto result = new ChangedItemProto();

            if (item != null)
            {
                result.Key = item.Key != null ? item.Key : "";

                result.EventHashCode = item.EventHashCode;

                result.PropertyIndex = (int)item.PropertyIndex;

                if (item.Value != null)
                    result.Value = item.Value.ToString();

                // ChangedItem.ViewerId is a Guid (CovertToChangedItem builds it with new Guid), so
                // the default hyphenated text written here parses back to the same value.
                result.ViewerId = item.ViewerId.ToString();
            }
            return result;
        }

        /// <summary>
        /// Index-for-index inverse of CovertToChangedItemsProto.
        /// </summary>
        public static ChangedItem[] CovertToChangedItems(ChangedItemProto[] protoItems)
        {
            ChangedItem[] result = new ChangedItem[protoItems.Length];
            for (int i = 0; i < protoItems.Length; i++)
            {
                result[i] = CovertToChangedItem(protoItems[i]);
            }
            return result;
        }
        /// <summary>
        /// A null proto returns a ChangedItem with its constructor defaults.
        /// </summary>
        public static ChangedItem CovertToChangedItem(ChangedItemProto item)
        {
            ChangedItem toReturn = new ChangedItem();
            byte t_PropertyTag;
            if (item != null)
            {

                if (item.Key != null)
                    toReturn.Key = item.Key;

                toReturn.EventHashCode = item.EventHashCode;

                // The property tag is taken from the key's last dot-separated segment when that
                // segment names a limit. Otherwise it comes from PropertyIndex.
                int propIndex = item.PropertyIndex;
                // Split('.').Last() returns the whole key when there is no dot, and ToUpper makes
                // the match case-insensitive. For example, "Tank.Level.minValue" gives "MINVALUE",
                // which selects PropertyTagsList.MinValue whatever PropertyIndex holds.
                var f = item.Key.Split('.').Last().ToUpper();
                if (f == "MINVALUE")
                {
                    t_PropertyTag = (byte)PropertyTagsList.MinValue;
                }
                else if (f == "MAXVALUE")
                {
                    t_PropertyTag = (byte)PropertyTagsList.MaxValue;
                }
                else
                {
                    // Only 0..255 parse as a byte. For any other index, such as 300 or -1,
                    // TryParse fails and leaves t_PropertyTag at 0.
                    byte.TryParse(propIndex.ToString(), out t_PropertyTag);
                }

                toReturn.PropertyIndex = t_PropertyTag;
                // An empty or null ViewerId leaves the Guid at its default. Any other text that is
                // not in a Guid format makes the Guid constructor throw FormatException.
                if (!string.IsNullOrEmpty(item.ViewerId))
                    toReturn.ViewerId = new Guid(item.ViewerId.ToString());
                if (item.Value != null)
                    toReturn.Value = item.Value.ToString();
            }
            return toReturn;
        }


        #endregion
        #region TagFilters

        /// <summary>
        /// Converts the protobuf filter into a TagsFilter, despite the method name. It returns null
        /// for null input, and otherwise gives each key a new list holding its values. Filters.Add
        /// throws ArgumentException on a repeated key.
        /// </summary>
        public static TagsFilter ConvertToTagFilterProto(TagsFilterProto proto)
        {
            TagsFilter result = null;

            if (proto != null)
            {
                result = new TagsFilter();
                result.Filters = new Dictionary<string, List<string>>();

                foreach (var item in proto.Filters)
                {
                    result.Filters.Add(item.Key, item.Values.ToList());
                }
            }
            return result;
        }


        #endregion
        #region MessageDataProto

        /// <summary>
        /// Returns null for null data.
        /// </summary>
        public static MessageDataProto ConvertToMessageDataProto(MessageData data)
        {
            MessageDataProto toReturn = null;

            if (data != null)
            {
                toReturn = new MessageDataProto();

                // Timestamp.FromDateTime accepts only DateTimeKind.Utc values, so the date is
                // converted first. An Unspecified date is treated as local by ToUniversalTime.
                toReturn.Date = Google.Protobuf.WellKnownTypes.Timestamp.FromDateTime(data.m_dtMessageDate.ToUniversalTime());
                // Each null string becomes "", because generated protobuf setters throw on null.
                toReturn.Message = data.m_sMessage != null ? data.m_sMessage : "";
                toReturn.File = data.m_sFile != null ? data.m_sFile : "";
                toReturn.Path = data.m_sFilePath != null ? data.m_sFilePath : "";
                toReturn.Line = data.m_sLine != null ? data.m_sLine : "";
                toReturn.ExceptionMessage = data.m_sExceptionMessage != null ? data.m_sExceptionMessage : "";
                toReturn.ExceptionStrackTrace = data.m_sExceptionStackTrace != null ? data.m_sExceptionStackTrace : "";
                // Severity and Type go over the wire as the underlying integer values of their
                // enums.
                toReturn.Severity = (int)data.m_Severity;
                toReturn.Type = (int)data.m_Type;
                toReturn.Reference = ConvertToEditorReferenceProto(data.m_Reference);
            }
            return toReturn;
        }
        /// <summary>
        /// Reverse of the overload above, from protobuf to MessageData. Returns null for null
        /// input.
        /// </summary>
        public static MessageData ConvertToMessageDataProto(MessageDataProto proto)
        {
            MessageData toReturn = null;

            if (proto != null)
            {
                DateTime dt;
                // When Date is unset, dt becomes default(DateTime), whose Kind is Unspecified, so
                // the check below keeps it unchanged. A set Timestamp always comes back from
                // ToDateTime with Kind Utc and is converted to local time.
                if (proto.Date == null)
                {
                    dt = new DateTime();
                }
                else
                {
                    dt = proto.Date.ToDateTime();
                }
                toReturn = new MessageData(proto.Message, proto.File);
                toReturn.m_dtMessageDate = dt.Kind == DateTimeKind.Utc ? dt.ToLocalTime() : dt;


                toReturn.m_sFilePath = proto.Path;
                toReturn.m_sLine = proto.Line;
                toReturn.m_sExceptionMessage = proto.ExceptionMessage;
                toReturn.m_sExceptionStackTrace = proto.ExceptionStrackTrace;
                // Enum.Parse accepts the integer's decimal text. A number with no named member
                // still yields an enum holding that value, so it does not throw.
                toReturn.m_Severity = (LogLevel.MessageSeverity)Enum.Parse(typeof(LogLevel.MessageSeverity), proto.Severity.ToString());
                toReturn.m_Type = (MessageType)Enum.Parse(typeof(MessageType), proto.Type.ToString());
                toReturn.m_Reference = ConvertToEditorReference(proto.Reference);
            }
            return toReturn;
        }
        /// <summary>
        /// Takes an object and casts it to EditorReferenceProto. Only the Type text
        /// "RuntimeReference" produces a RuntimeReference with its Source restored. A null or
        /// unknown type gives a plain EditorReference.
        /// </summary>
        private static EditorReference ConvertToEditorReference(object f)
        {
            EditorReference toReturn = new EditorReference();

            if (f != null)
            {
                switch (((EditorReferenceProto)f).Type)
                {
                    case "RuntimeReference":
                        RuntimeReference result = new RuntimeReference();
                        result.Source = (RuntimeSource)Enum.Parse(typeof(RuntimeSource), ((EditorReferenceProto)f).Source.ToString());
                        toReturn = result;
                        break;
                    default:
                        toReturn = new EditorReference();
                        break;
                }
            }
            return toReturn;
        }
        /// <summary>
        /// Records the runtime type name of the reference in Type, which is what
        /// ConvertToEditorReference switches on. Source is -1 for every type except
        /// RuntimeReference. A null reference returns an empty message, with no Type and Source 0.
        /// </summary>
        private static EditorReferenceProto ConvertToEditorReferenceProto(object f)
        {
            EditorReferenceProto toReturn = new EditorReferenceProto();
            string t_TypeName;

            if (f != null)
                t_TypeName = f.GetType().Name;
            else
            {
                return toReturn;
            }
            switch (t_TypeName)
            {
                case "RuntimeReference":
                    toReturn.Source = (int)((RuntimeReference)f).Source;
                    break;
                default:
                    toReturn.Source = -1;
                    break;
            }

            toReturn.Type = t_TypeName;
            return toReturn;
        }

        #endregion
        #region DriversConfigureds
        /// <summary>
        /// Each DocType becomes a key holding a copy of its document names. Two entries with the
        /// same DocType make Add throw ArgumentException.
        /// </summary>
        public static Dictionary<string, List<string>> ConvertToDictionaryDriversConfigureds(List<DriverConfigureds> protos)
        {
            Dictionary<string, List<string>> toReturn = new Dictionary<string, List<string>>();
            foreach (var item in protos)
            {
                var protosD = new List<string>();
                foreach (var item2 in item.DocsName)
                {
                    protosD.Add(item2);
                }
                toReturn.Add(item.DocType, protosD);
            }
            return toReturn;
        }
        #endregion
        #region User
        /// <summary>
        /// Converts users one by one in input order. A null user makes the cast in GetUserProto
        /// throw NullReferenceException.
        /// </summary>
        public static List<UserProto> ConvertToUsersProto(List<User> lUsers)
        {
            List<UserProto> toReturn = new List<UserProto>();

            foreach (var user in lUsers)
            {
                toReturn.Add(GetUserProto(user));
            }
            return toReturn;
        }
        /// <summary>
        /// The parameter is cast to User on every access, so a non-User object throws
        /// InvalidCastException.
        /// </summary>
        private static UserProto GetUserProto(object f)
        {
            UserProto toReturn = new UserProto();

            toReturn.Id = ((User)f).Id;
            toReturn.Login = ((User)f).Login;
            toReturn.Name = ((User)f).Name;
            // The password value is whatever User.GetPasswordToProto returns.
            toReturn.Password = (((User)f).GetPasswordToProto());
            toReturn.FirstLogin = ((User)f).FirstLogin;
            toReturn.IsDomainUser = ((User)f).IsDomainUser;
            // The profile goes through GetUserProfileProto, so a null UserProfile throws there.
            toReturn.UserProfile = GetUserProfileProto(((User)f).UserProfile);

            foreach (var item in ((User)f).OldPasswords)
            {
                toReturn.OldPasswords.Add(item);
            }

            // Converted to UTC because Timestamp.FromDateTime rejects any other Kind.
            toReturn.LastPasswordChanged = Google.Protobuf.WellKnownTypes.Timestamp.FromDateTime(((User)f).LastPasswordChanged.ToUniversalTime());

            return toReturn;
        }
        /// <summary>
        /// Copies each permission flag one for one. DomainName alone is null-coalesced to "",
        /// because the other assignments are not strings.
        /// </summary>
        private static ProfileProto GetUserProfileProto(object f)
        {
            ProfileProto toReturn = new ProfileProto();

            toReturn.Id = ((Profile)f).Id;
            toReturn.Name = ((Profile)f).Name;
            toReturn.CanEditDoAction = ((Profile)f).CanEditDoAction;
            toReturn.CanEsign = ((Profile)f).CanEsign;
            toReturn.CanCloseGraphics = ((Profile)f).CanCloseGraphics;
            toReturn.CanOpenGraphics = ((Profile)f).CanOpenGraphics;
            toReturn.CanOpenTaskManager = ((Profile)f).CanOpenTaskManager;
            toReturn.CanShutdownApp = ((Profile)f).CanShutdownApp;
            toReturn.CanStartApp = ((Profile)f).CanStartApp;
            toReturn.CanSwitchTask = ((Profile)f).CanSwitchTask;
            toReturn.IsDomainProfile = ((Profile)f).IsDomainProfile;
            toReturn.IsReadOnly = ((Profile)f).IsReadOnly;
            toReturn.DomainName = ((Profile)f).DomainName != null ? ((Profile)f).DomainName : "";

            return toReturn;
        }

        #endregion
        #region ObjectsSecurity
        /// <summary>
        /// Builds the parent graphic's security and the two local configs through the helpers
        /// below. AuditMessage comes from GetAuditMessage on the object itself.
        /// </summary>
        public static ObjectSecurityProto ConvertObjectSecurity(IObjectSecurity obj)
        {
            ObjectSecurityProto toReturn = new ObjectSecurityProto();

            toReturn = new ObjectSecurityProto
            {
                ParentSecurity = GetParentSecurity(obj.ParentSecurity),
                CanEditDoAction = GetLocaSecurityConfigProto(obj.CanEditDoAction),
                CanEsign = GetLocaSecurityConfigProto(obj.CanEsign),
                AuditMessage = obj.GetAuditMessage()
            };

            return toReturn;
        }
        /// <summary>
        /// Casts to IGraphicSecurity and converts its three graphic-level configs through
        /// GetLocaSecurityConfigProto.
        /// </summary>
        private static GraphicSecurityProto GetParentSecurity(object f)
        {
            GraphicSecurityProto toReturn = new GraphicSecurityProto();

            toReturn = new GraphicSecurityProto
            {
                CanCloseThisGraphic = GetLocaSecurityConfigProto(((IGraphicSecurity)f).CanCloseThisGraphic),
                CanEditDoAction = GetLocaSecurityConfigProto(((IGraphicSecurity)f).CanEditDoAction),
                CanOpenThisGraphic = GetLocaSecurityConfigProto(((IGraphicSecurity)f).CanOpenThisGraphic),
            };

            return toReturn;
        }

        /// <summary>
        /// Copies Permissions into a protobuf map keyed by long. The initializer then merges that
        /// map into the message. Type goes over as the integer value of its enum.
        /// </summary>
        private static LocalSecurityConfigProto GetLocaSecurityConfigProto(object lsc)
        {
            LocalSecurityConfigProto toReturn = new LocalSecurityConfigProto();

            var dic = new Google.Protobuf.Collections.MapField<long, bool>();
            foreach (var item in ((LocalSecurityConfig)lsc).Permissions)
            {
                dic.Add(item.Key, item.Value);
            }

            toReturn = new LocalSecurityConfigProto
            {
                Type = (int)((LocalSecurityConfig)lsc).Type,
                Permissions = { dic }
            };

            return toReturn;
        }
        /// <summary>
        /// ToDateTime returns UTC, and ToLocalTime turns it back into the server's local time. This
        /// mirrors ConvetToEventItemProto. For example, a local 10:00 event on a UTC+2 server is
        /// sent as 08:00Z and read back as 10:00.
        /// </summary>
        public static EventItem ConvetToEventItem(EventItemProto itemProto)
        {
            EventItem toReturn = new EventItem();
            toReturn.EventTime = itemProto.EventTime.ToDateTime().ToLocalTime();
            toReturn.PriorityInt = itemProto.Priority;
            toReturn.GroupString = itemProto.Group;
            toReturn.MessageString = itemProto.Message;
            return toReturn;
        }

        /// <summary>
        /// The event time is made UTC because Timestamp.FromDateTime accepts only Utc values.
        /// </summary>
        public static EventItemProto ConvetToEventItemProto(EventItem item)
        {
            EventItemProto toReturn = new EventItemProto();
            toReturn.EventTime = Google.Protobuf.WellKnownTypes.Timestamp.FromDateTime(item.EventTime.ToUniversalTime());
            toReturn.Priority = item.PriorityInt;
            toReturn.Group = item.GroupString;
            toReturn.Message = item.MessageString;
            return toReturn;
        }

        /// <summary>
        /// Builds one HistoryItemsProto per tag key and keeps each key's item order. An empty array
        /// still adds its key, with an empty container.
        /// </summary>
        public static Google.Protobuf.Collections.MapField<string, GrpcProto.Protos.HistoryItemsProto> ConvertToMapHistoryProto(Dictionary<string, HistoryItem[]> items)
        {
            var result = new Google.Protobuf.Collections.MapField<string, HistoryItemsProto>();

            foreach (var item in items)
            {
                var hisItems = new HistoryItemsProto();
                foreach (var item2 in item.Value)
                {
                    var hisItem = ConvertToHistoryItemProto(item2);
                    hisItems.Items.Add(hisItem);
                }
                result.Add(item.Key, hisItems);
            }
            return result;
        }

        /// <summary>
        /// The timestamp is made UTC for the protobuf Timestamp. Value and Quality are copied as
        /// they are.
        /// </summary>
        public static HistoryItemProto ConvertToHistoryItemProto(HistoryItem item)
        {
            HistoryItemProto toReturn = new HistoryItemProto();
            toReturn.Timestamp = Google.Protobuf.WellKnownTypes.Timestamp.FromDateTime(item.Timestamp.ToUniversalTime());
            toReturn.Value = item.Value;
            toReturn.Quality = item.Quality;
            return toReturn;
        }

        /// <summary>
        /// Alarm items are not mapped field by field. Each key's container holds the strings
        /// returned by each item's Serialize, in array order.
        /// </summary>
        public static Google.Protobuf.Collections.MapField<string, GrpcProto.Protos.AlarmItemsProto> ConvertToMapAlarmProto(Dictionary<string, AlarmEngItem[]> items)
        {
            var result = new Google.Protobuf.Collections.MapField<string, GrpcProto.Protos.AlarmItemsProto>();

            foreach (var item in items)
            {
                var hisItems = new GrpcProto.Protos.AlarmItemsProto();
                foreach (var item2 in item.Value)
                {
                    hisItems.Items.Add(item2.Serialize());
                }
                result.Add(item.Key, hisItems);
            }
            return result;
        }

        /// <summary>
        /// Like the alarm map, each event is sent as the string returned by its Serialize, in list
        /// order.
        /// </summary>
        public static List<string> ConvertToListEventProto(List<EventEngItem> items)
        {
            var result = new List<string>();

            foreach (var item in items)
            {
                result.Add(item.Serialize());
            }
            return result;
        }

        /// <summary>
        /// Turns the key/value pairs into a dictionary. A repeated Key makes Add throw
        /// ArgumentException.
        /// </summary>
        public static Dictionary<string, string> ConvertToDictionary(DbConnectionDictionary[] protoDic)
        {
            var result = new Dictionary<string, string>();

            foreach (var item in protoDic)
            {
                result.Add(item.Key, item.Value);
            }
            return result;
        }

        /// <summary>
        /// Maps each tag name to its deadband. A tag name listed twice throws on Add.
        /// </summary>
        public static Dictionary<string, double> ConvertTagDeadbandToDictionary(List<TagDeadbandProto> protos)
        {
            var result = new Dictionary<string, double>();

            foreach (var item in protos)
            {
                result.Add(item.TagName, item.Deadband);
            }
            return result;
        }

        /// <summary>
        /// NotificationItems is projected lazily by Select. The repeated-field initializer
        /// enumerates it at once, copying each alias and notification type.
        /// </summary>
        public static GrpcProto.Protos.AlarmNotificationItemProto ConvertAlarmNotificationItemProto(AlarmNotificationItem alarmNotificationItem)
        {
            var proto = new GrpcProto.Protos.AlarmNotificationItemProto
            {
                Alias = alarmNotificationItem.Alias,
                IsLoLo = alarmNotificationItem.IsLoLo,
                IsLo = alarmNotificationItem.IsLo,
                IsHi = alarmNotificationItem.IsHi,
                IsHiHi = alarmNotificationItem.IsHiHi,
                IsDeviation = alarmNotificationItem.IsDeviation,
                IsFreeze = alarmNotificationItem.IsFreeze,
                IsTrue = alarmNotificationItem.IsTrue,
                IsFalse = alarmNotificationItem.IsFalse,
                NotificationItems = { alarmNotificationItem.NotificationItems.Select(item => new GrpcProto.Protos.NotificationItemProto { Alias = item.Alias, NotificationType = item.NotificationType }) },
                Subject = alarmNotificationItem.Subject,
                Body = alarmNotificationItem.Body,
                IsEnabled = alarmNotificationItem.IsEnabled
            };
            return proto;
        }

        /// <summary>
        /// Keeps input order, with one protobuf item per notification item.
        /// </summary>
        public static List<GrpcProto.Protos.AlarmNotificationItemProto> ConvertAlarmNotificationItemListProto(List<AlarmNotificationItem> alarmNotificationItems)
        {
            return (from item in alarmNotificationItems
                    select  ConvertAlarmNotificationItemProto(item)).ToList();
        }

        /// <summary>
        /// Each tag name maps to a new list copied from its AlarmTypes. A repeated tag name throws
        /// on Add.
        /// </summary>
        public static Dictionary<string, List<int>> ConvertUpdateTagProtoToDic(List<UpdateTagProto> protos)
        {
            var result = new Dictionary<string, List<int>>();
            foreach (var item in protos)
            {
                var f = new List<int>();
                foreach (var item2 in item.AlarmTypes)
                {
                    f.Add(item2);
                }

                result.Add(item.TagName, f);
            }
            return result;
        }

        /// <summary>
        /// Name/value pairs become a dictionary. A repeated Name throws ArgumentException.
        /// </summary>
        public static Dictionary<string, string> ConvertConfigurationItem(List<ConfigurationItem> protos)
        {
            var result = new Dictionary<string, string>();
            foreach (var item in protos)
            {
                result.Add(item.Name, item.Value);
            }
            return result;
        }

        /// <summary>
        /// Builds a nested dictionary keyed by tag name, whose inner dictionary comes from the
        /// single-list overload above. A duplicate tag name or a duplicate config name inside one
        /// tag both throw.
        /// </summary>
        public static Dictionary<string, Dictionary<string, string>> ConvertConfigurationItem(List<AppendTagsDriverProto> protos)
        {
            var result = new Dictionary<string, Dictionary<string, string>>();

            foreach (var item in protos)
            {
                var config = ConvertConfigurationItem(item.Config.ToList());
                result.Add(item.TagName, config);
            }
            return result;
        }


        /// <summary>
        /// Converts the protobuf TagIntegrationItem to the kernel type with the same name. The
        /// local variable proto holds the kernel-side object being built.
        /// </summary>
        public static List<Kernel.Helpers.Drivers.TagIntegrationItem> ConvertTagIntegrationItem(List<GrpcProto.Protos.TagIntegrationItem> protos)
        {
            var result = new List<Kernel.Helpers.Drivers.TagIntegrationItem>();
            foreach (var item in protos)
            {
                var proto = new Kernel.Helpers.Drivers.TagIntegrationItem();
                proto.TagName = item.TagName;
                proto.TagType = item.TagType;
                proto.Comm = ConvertTagIntegrationCommItem(item.Comm.ToList());
                result.Add(proto);
            }
            return result;
        }

        /// <summary>
        /// Converts comm settings to a dictionary. A repeated Key makes Add throw.
        /// </summary>
        public static Dictionary<string, string> ConvertTagIntegrationCommItem(List<TagIntegrationCommItem> protos)
        {
            var result = new Dictionary<string, string>();
            foreach (var item in protos)
            {
                result.Add(item.Key, item.Value);
            }
            return result;
        }
        /// <summary>
        /// Each inner list becomes one AuditItem of string values, with null entries skipped. This
        /// shifts the positions after them: the row [1, null, "x"] gives Values ["1", "x"].
        /// </summary>
        public static List<AuditItem> ConvertAuditItem(List<List<object>> values)
        {
            var lstResult = new List<AuditItem>();
            foreach (var item in values)
            {
                var auditItem = new AuditItem();
                foreach (var item2 in item)
                {
                    if (item2 != null)
                    {
                        auditItem.Values.Add(item2.ToString());
                    }
                }
                lstResult.Add(auditItem);
            }
            return lstResult;
        }



        /// <summary>
        /// Same shape as ConvertAuditItem but for strings. Null entries are dropped, so a row's
        /// DbValues can hold fewer items than its source row.
        /// </summary>
        public static List<DbItem> ConvertDbItem(List<List<string>> values)
        {
            var items = new List<DbItem>();
            foreach (var item in values)
            {
                var item1 = new DbItem();
                item1.DbValues = new List<string>();
                foreach (var item2 in item)
                {
                    if (item2 != null)
                    {
                        item1.DbValues.Add(item2);
                    }
                }
                items.Add(item1);
            }
            return items;
        }


        #endregion

        #region DataWatcherItem

        /// <summary>
        /// Converts items one by one in input order. A null element throws NullReferenceException
        /// in ConvertToDataWatcherItemProto.
        /// </summary>
        public static List<DataWatcherItemProto> ConvertToListDataWatcherItemProto(List<DataWatcherItem> listInfo)
        {
            List<DataWatcherItemProto> returnList = new List<DataWatcherItemProto>();
            foreach (DataWatcherItem info in listInfo)
                returnList.Add(ConvertToDataWatcherItemProto(info));
            return returnList;
        }
        public static DataWatcherItemProto ConvertToDataWatcherItemProto(DataWatcherItem dwi)
        {
            DataWatcherItemProto toReturn = new DataWatcherItemProto();
            toReturn.Index = dwi.Index;
            // RowType goes over as the integer value of its enum.
            toReturn.RowType = (int)dwi.RowType;
            toReturn.TagName = dwi.TagName;
            toReturn.Type = dwi.Type;
            return toReturn;
        }

        #endregion

        /// <summary>
        /// Unlike the Add-based converters, the indexer overwrites a key instead of throwing. A
        /// MapField's keys are already unique, so the result holds one entry per map entry.
        /// </summary>
        public static Dictionary<string, string> ConvertToDictionary(Google.Protobuf.Collections.MapField<string, string> mapField)
        {
            var dictionary = new Dictionary<string, string>();
            foreach (var item in mapField)
            {
                dictionary[item.Key] = item.Value;
            }
            return dictionary;
        }
    }
}
