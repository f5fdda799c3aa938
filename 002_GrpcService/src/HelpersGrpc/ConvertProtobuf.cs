/*
 * Translates between the application's domain objects (tag viewer layouts, change notifications,
 * log messages, users and security settings, history, alarm and event data, filters and driver
 * settings) and their generated gRPC protobuf messages, in both directions. Every method is static
 * and stateless: each builds a new target object and copies fields across, with no dependence on
 * call order. Protobuf string fields do not accept null, so nullable strings are replaced with an
 * empty string. DateTime values are moved to UTC for Timestamp and back to local time on the way
 * in. Enums travel as integers or as names.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ConfigSuite.ProjectSettings;
using System.Security.Cryptography.X509Certificates;
using Google.Protobuf;
using GrpcProto.Protos;
using Kernel.Alarm;
using Kernel.Helpers;
using Kernel.Helpers.Drivers;
using Kernel.History;
using Kernel.Messages;
using Kernel.DataBaseHelper;
using ServiceCommonTypes;
using ServiceCommonTypes.Tags;
using TagsGroupEditor;
using ConfigSuite.Security;
using Kernel;
using Google.Protobuf.WellKnownTypes;

namespace GrpcService.HelpersGrpc
{
    /// <summary>
    /// Stateless converter: each method reads only its argument and returns a newly built object.
    /// </summary>
    public class ConvertProtobuf
    {
        /// <summary>
        /// Returns null for a null config so the caller can tell that no layout exists. Each row is
        /// converted in order, so position i in the proto matches RowsConfig[i].
        /// </summary>
        public static MultiTagViewerConfigProto ConvertMultiTagViewerConfigToProto(
            ServiceCommonTypes.Tags.MultiTagViewerConfig config)
        {
            if (config == null)
                return null;
            // RowsConfig must not be null. Its length fixes the array size, and the loop fills
            // every slot.
            MultiTagViewerRowConfigProto[] cfg = new MultiTagViewerRowConfigProto[config.RowsConfig.Length];
            for (int i = 0; i < config.RowsConfig.Length; i++)
            {
                ServiceCommonTypes.Tags.MultiTagViewerRowConfig cfgUI = config.RowsConfig[i];
                MultiTagViewerRowConfigProto roConfig = ConvertMultiTagViewerRowConfigToProto(cfgUI);
                cfg[i] = roConfig;
            }

            // The collection initializer RowsConfig = { cfg } adds the whole array to the repeated
            // field, which the generated message exposes as read-only.
            MultiTagViewerConfigProto ret = new MultiTagViewerConfigProto
            {
                LastIndex = config.LastIndex,
                RowsConfig = { cfg },
                TotalRows = config.TotalRows
            };

            return ret;
        }

        /// <summary>
        /// No null check is done on the row. ColumnsTagPath is appended element by element into the
        /// repeated field.
        /// </summary>
        private static MultiTagViewerRowConfigProto ConvertMultiTagViewerRowConfigToProto(
            MultiTagViewerRowConfig f)
        {
            return new MultiTagViewerRowConfigProto()
            {
                Index = f.Index,
                ColumnsTagPath = { f.ColumnsTagPath }
            };

        }

        /// <summary>
        /// Boxes each string value as object so the map can be passed where a string-to-object
        /// dictionary is expected. Keys stay unique because protobuf map keys are unique.
        /// </summary>
        public static Dictionary<string, object> ConvertToDicStringObject(Google.Protobuf.Collections.MapField<string, string> map)
        {
            Dictionary<string, object> ret = new Dictionary<string, object>();
            foreach (var row in map)
            {
                ret.Add(row.Key, row.Value);
            }
            return ret;
        }

        /// <summary>
        /// Converts the items one at a time. If any exception occurs during the loop, it is
        /// swallowed and the items converted so far are returned. For example, a failure on the
        /// third of five items yields a list of two.
        /// </summary>
        public static List<StateInfoWithTypeServerProto> ConvertToListStateInfoWithTypeServerProto(List<StateInfoWithTypeServer> listInfo)
        {
            var ret = new List<StateInfoWithTypeServerProto>();
            try
            {
                foreach (var item in listInfo)
                {
                    ret.Add(ConvertToStateInfoWithTypeServerProto(item));
                }
            }
            catch (Exception e)
            {

            }
            return ret;
        }

        /// <summary>
        /// A null input gives an empty proto rather than null. Any exception inside the block is
        /// also swallowed, and the partly filled proto is returned.
        /// </summary>
        public static StateInfoWithTypeServerProto ConvertToStateInfoWithTypeServerProto(StateInfoWithTypeServer info)
        {
            StateInfoWithTypeServerProto ret = new StateInfoWithTypeServerProto();
            try
            {

                if (info == null)
                    return ret;
                ret.Action = info.Action;
                if (info.TagsData != null)
                {
                    // ToList takes a snapshot of TagsData before iterating, so the loop walks a
                    // separate list rather than the source collection.
                    foreach (var item in info.TagsData.ToList())
                    {
                        ret.TagsData.Add(CovertToChangedItemWithTypeServer(item));
                    }
                }
                // The ViewerId Guid is sent as its string form. CovertToChangedItem parses it back
                // with new Guid(string).
                ret.ViewerId = info.ViewerId.ToString();
                ret.NeedsReload = info.NeedsReload;
            }
            catch (Exception e)
            {

            }
            return ret;
        }

        /// <summary>
        /// Output has the same length and order as the input. The item converter maps a null
        /// element to an empty proto, so no slot stays null.
        /// </summary>
        public static ChangedItemWithTypeServerProto[] CovertToChangedItemsWithTypeServer(ChangedItemWithTypeServer[] items)
        {
            ChangedItemWithTypeServerProto[] ret = new ChangedItemWithTypeServerProto[items.Length];

            for (int i = 0; i < items.Length; i++)
            {
                ret[i] = CovertToChangedItemWithTypeServer(items[i]);
            }
            return ret;
        }

        /// <summary>
        /// A null item gives an empty proto, and any exception is swallowed with the partial result
        /// returned. Key becomes "" when null, because generated protobuf string setters reject
        /// null.
        /// </summary>
        public static ChangedItemWithTypeServerProto CovertToChangedItemWithTypeServer(ChangedItemWithTypeServer item)
        {
            ChangedItemWithTypeServerProto ret = new ChangedItemWithTypeServerProto();
            try
            {
                if (item == null)
                    return ret;

                if (item.Key != null)
                {
                    ret.Key = item.Key;
                }
                else
                {
                    ret.Key = "";
                }
                ret.PropertyIndex = item.PropertyIndex;

                // A null Value is left unset, so the proto carries its default empty string.
                // Non-null values are sent through ToString.
                if (item.Value != null)
                {
                    ret.Value = item.Value.ToString();
                }
                ret.ViewerId = item.ViewerId.ToString();
                ret.IsDynamicTagSize = item.IsDynamicTagSize;
                ret.Type = item.Type;
                ret.EventHashCode = item.EventHashCode;
            }
            catch (Exception e)
            {

            }
            return ret;
        }

        /// <summary>
        /// Keeps length and order. Each element goes through CovertToChangedItemProto, which
        /// tolerates null elements.
        /// </summary>
        public static ChangedItemProto[] CovertToChangedItemsProto(ChangedItem[] items)
        {
            var ret = new ChangedItemProto[items.Length];

            for (int i = 0; i < items.Length; i++)
            {
                ret[i] = CovertToChangedItemProto(items[i]);
            }
            return ret;
        }

        /// <summary>
        /// Unlike the server-side variant, a null Key or Value is simply not assigned, leaving the
        /// proto defaults. No exception handling wraps the copy.
        /// </summary>
        public static ChangedItemProto CovertToChangedItemProto(ChangedItem item)
        {
            var ret = new ChangedItemProto();
            if (item != null)
            {
                if (item.Key != null)
                {
                    ret.Key = item.Key;
                }

                if (item.Value != null)
                {
                    ret.Value = item.Value.ToString();
                }
                ret.ViewerId = item.ViewerId.ToString();
                ret.PropertyIndex = item.PropertyIndex;
                ret.EventHashCode = item.EventHashCode;
            }
            return ret;
        }

        /// <summary>
        /// Reverse of CovertToChangedItemsProto. Length and order are preserved.
        /// </summary>
        public static ChangedItem[] CovertToChangedItems(ChangedItemProto[] protoItems)
        {
            var ret = new ChangedItem[protoItems.Length];

            for (int i = 0; i < protoItems.Length; i++)
            {
                ret[i] = CovertToChangedItem(protoItems[i]);
            }
            return ret;
        }

        /// <summary>
        /// Rebuilds a domain ChangedItem from the wire. PropertyIndex is narrowed to byte, and a
        /// key whose last dotted segment names a min or max value overrides the index.
        /// </summary>
        public static ChangedItem CovertToChangedItem(ChangedItemProto item)
        {
            var ret = new ChangedItem();
            byte propertyIndex = 0;
            if (item != null)
            {
                // The proto index is narrowed to byte through its string form. A value outside
                // 0..255, for example 300, fails TryParse, and the out value becomes 0.
                byte.TryParse(item.PropertyIndex.ToString(), out propertyIndex);

                if (item.Key != null)
                {
                    ret.Key = item.Key;

                    // The override takes only the text after the last dot, compared upper-cased.
                    // For example, "Area.Tank1.MinValue" gives "MINVALUE", so propertyIndex
                    // becomes 9 whatever the proto sent. "...MaxValue" gives 10, and any other
                    // segment keeps the parsed value.
                    string propName = item.Key.Split('.').Last().ToUpper();
                    if (propName == "MINVALUE")
                        propertyIndex = 9;
                    else if (propName == "MAXVALUE")
                        propertyIndex = 10;
                }
                else
                {
                    ret.Key = "";
                }

                ret.PropertyIndex = propertyIndex;

                if (item.Value != null)
                {
                    ret.Value = item.Value.ToString();
                }
                // An empty ViewerId leaves ViewerId as the ChangedItem constructor sets it. A
                // non-empty string that is not a valid Guid makes the Guid constructor throw, and
                // nothing here catches it.
                if (!string.IsNullOrEmpty(item.ViewerId))
                {
                    ret.ViewerId = new Guid(item.ViewerId.ToString());
                }

                ret.EventHashCode = item.EventHashCode;
            }
            return ret;
        }
        /// <summary>
        /// Proto to domain, despite the method's name. Returns null for a null proto. Each filter
        /// key maps to a new list copied from its values, and a repeated key makes Dictionary.Add
        /// throw.
        /// </summary>
        public static TagsFilter ConvertToTagFilterProto(TagsFilterProto proto)
        {
            if (proto == null)
                return null;
            TagsFilter ret = new TagsFilter();
            ret.Filters = new Dictionary<string, List<string>>();
            foreach (var row in proto.Filters)
            {
                ret.Filters.Add(row.Key, row.Values.ToList());
            }
            return ret;
        }
        /// <summary>
        /// Null message data maps to null. The enums are sent as their integer values, and every
        /// nullable string is turned into "" because protobuf string setters reject null.
        /// </summary>
        public static MessageDataProto ConvertToMessageDataProto(MessageData data)
        {
            if (data == null)
                return null;
            MessageDataProto ret = new MessageDataProto();
            ret.Severity = (int)data.m_Severity;
            ret.Reference = ConvertReferenceToEditorReferenceProto(data.m_Reference);
            ret.Type = (int)data.m_Type;
            // ToUniversalTime is required because Timestamp.FromDateTime only accepts UTC-kind
            // values. A DateTime of Unspecified kind is treated as local time by this call.
            ret.Date = Timestamp.FromDateTime(data.m_dtMessageDate.ToUniversalTime());
            ret.Message = data.m_sMessage != null ? data.m_sMessage : "";
            ret.File = data.m_sFile != null ? data.m_sFile : "";
            ret.Path = data.m_sFilePath != null ? data.m_sFilePath : "";
            ret.Line = data.m_sLine != null ? data.m_sLine : "";
            ret.ExceptionMessage = data.m_sExceptionMessage != null ? data.m_sExceptionMessage : "";
            ret.ExceptionStrackTrace = data.m_sExceptionStackTrace != null ? data.m_sExceptionStackTrace : "";

            return ret;
        }
        /// <summary>
        /// Reverse of the overload above. Message and File go through the MessageData constructor,
        /// and the remaining fields are assigned afterwards.
        /// </summary>
        public static MessageData ConvertToMessageDataProto(MessageDataProto proto)
        {
            DateTime dt;
            if (proto == null)
                return null;
            var ret = new MessageData(proto.Message, proto.File);
            // Enum.Parse accepts the numeric string, so the integer maps back to the enum value
            // with that number. For example, Severity 2 becomes "2" and then the member whose
            // value is 2.
            ret.m_Severity = (LogLevel.MessageSeverity)System.Enum.Parse(typeof(LogLevel.MessageSeverity), proto.Severity.ToString());

            // A missing Date leaves dt as default(DateTime). That value has Unspecified kind, so
            // it is stored unchanged rather than converted.
            if (proto.Date != null)
                dt = proto.Date.ToDateTime();
            else
                dt = default;

            ret.m_Reference = ConvertToEditorReference(proto.Reference);
            ret.m_Type = (MessageType)System.Enum.Parse(typeof(MessageType), proto.Type.ToString());
            // Timestamp.ToDateTime yields a UTC-kind value, so received dates are shifted back to
            // local time to mirror the UTC conversion on send.
            ret.m_dtMessageDate = dt.Kind == DateTimeKind.Utc ? dt.ToLocalTime() : dt;
            ret.m_sFilePath = proto.Path;
            ret.m_sLine = proto.Line;
            ret.m_sExceptionMessage = proto.ExceptionMessage;
            ret.m_sExceptionStackTrace = proto.ExceptionStrackTrace;

            return ret;
        }
        /// <summary>
        /// A null proto gives a plain EditorReference rather than null. A message sent with a null
        /// reference therefore arrives with a non-null base reference.
        /// </summary>
        private static EditorReference ConvertToEditorReference(EditorReferenceProto f)
        {
            if (f == null)
                return new EditorReference();

            // The Type string carries the runtime class name. Only "RuntimeReference" restores a
            // subtype, with Source parsed back from its integer. Any other name falls back to a
            // base EditorReference.
            return f.Type switch
            {
                nameof(RuntimeReference) => new RuntimeReference()
                {
                    Source = (RuntimeSource)System.Enum.Parse(typeof(RuntimeSource), f.Source.ToString()),
                },
                _ => new EditorReference(),
            };
        }
        /// <summary>
        /// Writes the concrete runtime type name into Type so ConvertToEditorReference can choose
        /// the class.
        /// </summary>
        private static EditorReferenceProto ConvertReferenceToEditorReferenceProto(EditorReference f)
        {
            if (f == null)
                return new EditorReferenceProto();

            var type = f.GetType().Name;

            // Only a RuntimeReference carries a real Source. Every other type sends -1, which the
            // receiving side ignores because it builds a base EditorReference for those names.
            return type switch
            {
                nameof(RuntimeReference) => new EditorReferenceProto
                {
                    Source = (int)((RuntimeReference)f).Source,
                    Type = type

                },
                _ => new EditorReferenceProto
                {
                    Source = -1,
                    Type = type
                },
            };

        }
        /// <summary>
        /// Keys the result by DocType, and each value is a copy of that driver's DocsName entries.
        /// Two entries with the same DocType make Dictionary.Add throw.
        /// </summary>
        public static Dictionary<string, List<string>> ConvertToDictionaryDriversConfigureds(
            List<DriverConfigureds> protos)
        {
            Dictionary<string, List<string>> ret = new Dictionary<string, List<string>>();
            foreach (var dr in protos)
            {
                var lClient = new List<string>();
                foreach (var cli in dr.DocsName)
                {
                    lClient.Add(cli);
                }
                ret.Add(dr.DocType, lClient);
            }
            return ret;
        }

        /// <summary>
        /// Converts each user in list order. The element converter has no null check.
        /// </summary>
        public static List<UserProto> ConvertToUsersProto(List<ConfigSuite.Security.User> lUsers)
        {
            var ret = new List<UserProto>();
            foreach (var user in lUsers)
            {
                ret.Add(ConvertToUserProto(user));
            }
            return ret;
        }
        /// <summary>
        /// Password comes from GetPasswordToProto rather than a direct field. Email defaults to ""
        /// when null. LastPasswordChanged is moved to UTC for the Timestamp.
        /// </summary>
        private static UserProto ConvertToUserProto(ConfigSuite.Security.User f)
        {
            var ret = new UserProto()
            {
                Id = f.Id,
                Name = f.Name,
                Login = f.Login,
                Password = f.GetPasswordToProto(),
                Email = f.Email != null ? f.Email : "",
                IsDomainUser = f.IsDomainUser,
                FirstLogin = f.FirstLogin,
                TwoFactorAuthentication = f.TwoFactorAuthentication,
                SecretKey = f.SecretKey,
                LastPasswordChanged = Timestamp.FromDateTime(f.LastPasswordChanged.ToUniversalTime()),
                UserProfile = ConvertToUserProfileProto(f.UserProfile),
            };
            // OldPasswords is a read-only repeated field on the proto, so entries are appended one
            // by one after construction.
            foreach (var item in f.OldPasswords)
            {
                ret.OldPasswords.Add(item);
            }

            return ret;
        }
        /// <summary>
        /// Copies the profile's permission flags one to one. DomainName is the only string given a
        /// null fallback.
        /// </summary>
        private static ProfileProto ConvertToUserProfileProto(ConfigSuite.Security.Profile f)
        {
            return new ProfileProto()
            {
                Id = f.Id,
                Name = f.Name,
                CanStartApp = f.CanStartApp,
                CanShutdownApp = f.CanShutdownApp,
                CanOpenGraphics = f.CanOpenGraphics,
                CanSwitchTask = f.CanSwitchTask,
                CanOpenTaskManager = f.CanOpenTaskManager,
                DomainName = f.DomainName != null ? f.DomainName : "",
                IsDomainProfile = f.IsDomainProfile,
                IsReadOnly = f.IsReadOnly,
                CanCloseGraphics = f.CanCloseGraphics,
                CanEditDoAction = f.CanEditDoAction,
                IsDataWatcherEditor = f.IsDataWatcherEditor,
                CanEsign = f.CanEsign,
            };
        }

        /// <summary>
        /// Builds the security proto from the parent graphic's settings, two local settings and the
        /// audit message, each converted by the helpers below.
        /// </summary>
        public static ObjectSecurityProto ConvertObjectSecurity(IObjectSecurity obj)
        {
            return new ObjectSecurityProto()
            {
                ParentSecurity = ConvertToGraphicSecurityProto(obj.ParentSecurity),
                CanEditDoAction = ConvertToLocalSecurityConfigProto(obj.CanEditDoAction),
                CanEsign = ConvertToLocalSecurityConfigProto(obj.CanEsign),
                AuditMessage = obj.GetAuditMessage()
            };
        }
        private static GraphicSecurityProto ConvertToGraphicSecurityProto(IGraphicSecurity f)
        {
            return new GraphicSecurityProto()
            {
                CanCloseThisGraphic = ConvertToLocalSecurityConfigProto(f.CanCloseThisGraphic),
                CanEditDoAction = ConvertToLocalSecurityConfigProto(f.CanEditDoAction),
                CanOpenThisGraphic = ConvertToLocalSecurityConfigProto(f.CanOpenThisGraphic),
            };
        }
        /// <summary>
        /// Copies each permission pair into a protobuf map, then adds that map to the message's
        /// read-only Permissions field through the initializer. The config's Type enum is sent as
        /// its integer value.
        /// </summary>
        private static LocalSecurityConfigProto ConvertToLocalSecurityConfigProto(LocalSecurityConfig f)
        {
            var permissions = new Google.Protobuf.Collections.MapField<long, bool>();

            foreach (var per in f.Permissions)
            {
                permissions.Add(per.Key, per.Value);
            }
            return new LocalSecurityConfigProto()
            {
                Type = (int)f.Type,
                Permissions = { permissions }
            };
        }
        /// <summary>
        /// Timestamp.ToDateTime returns UTC, which is converted to local time to match how
        /// ConvetToEventItemProto sends it.
        /// </summary>
        public static EventItem ConvetToEventItem(EventItemProto itemProto)
        {
            EventItem ret = new EventItem();
            ret.EventTime = itemProto.EventTime.ToDateTime().ToLocalTime();
            ret.GroupString = itemProto.Group;
            ret.MessageString = itemProto.Message;
            ret.PriorityInt = itemProto.Priority;
            return ret;
        }
        /// <summary>
        /// The event time is moved to UTC because Timestamp.FromDateTime rejects non-UTC kinds.
        /// </summary>
        public static EventItemProto ConvetToEventItemProto(EventItem item)
        {
            var ret = new EventItemProto();
            ret.EventTime = Timestamp.FromDateTime(item.EventTime.ToUniversalTime());
            ret.Group = item.GroupString;
            ret.Message = item.MessageString;
            ret.Priority = item.PriorityInt;
            return ret;
        }
        /// <summary>
        /// Groups history per key. Each array becomes one HistoryItemsProto with items in array
        /// order. Timestamps are converted in ConvertToHistoryItemProto.
        /// </summary>
        public static Google.Protobuf.Collections.MapField<string, HistoryItemsProto> ConvertToMapHistoryProto(
            Dictionary<string, HistoryItem[]> items)
        {
            Google.Protobuf.Collections.MapField<string, HistoryItemsProto> ret = new Google.Protobuf.Collections.MapField<string, HistoryItemsProto>();
            foreach (var dic in items)
            {
                HistoryItemsProto itemsProto = new HistoryItemsProto();
                foreach (var item in dic.Value)
                {
                    var proto = ConvertToHistoryItemProto(item);
                    itemsProto.Items.Add(proto);
                }
                ret.Add(dic.Key, itemsProto);
            }
            return ret;
        }
        /// <summary>
        /// Quality and Value are copied as they are. Only the timestamp needs a UTC conversion for
        /// the Timestamp type.
        /// </summary>
        public static HistoryItemProto ConvertToHistoryItemProto(HistoryItem item)
        {
            var ret = new HistoryItemProto();
            ret.Quality = item.Quality;
            ret.Timestamp =
                Timestamp.FromDateTime(item.Timestamp.ToUniversalTime());
            ret.Value = item.Value;

            return ret;

        }

        /// <summary>
        /// Alarm items are not mapped field by field. Each is sent as the string returned by its
        /// own Serialize, in array order, under the same key.
        /// </summary>
        public static Google.Protobuf.Collections.MapField<string, AlarmItemsProto> ConvertToMapAlarmProto(
            Dictionary<string, AlarmEngItem[]> items)
        {
            Google.Protobuf.Collections.MapField<string, AlarmItemsProto> ret = new Google.Protobuf.Collections.MapField<string, AlarmItemsProto>();
            foreach (var dic in items)
            {
                AlarmItemsProto itemsProto = new AlarmItemsProto();
                foreach (var item in dic.Value)
                {
                    itemsProto.Items.Add(item.Serialize());
                }
                ret.Add(dic.Key, itemsProto);
            }
            return ret;
        }

        /// <summary>
        /// Like the alarm map, each event is carried as its Serialize string, and list order is
        /// preserved.
        /// </summary>
        public static List<string> ConvertToListEventProto(
            List<EventEngItem> items)
        {
            List<string> ret = new List<string>();
            foreach (var item in items)
            {
                ret.Add(item.Serialize());
            }
            return ret;
        }

        /// <summary>
        /// A repeated key in the array makes Dictionary.Add throw. The null checks the proto-side
        /// conversions use are not applied here.
        /// </summary>
        public static Dictionary<string, string> ConvertToDictionary(DbConnectionDictionary[] protoDic)
        {
            Dictionary<string, string> result = new Dictionary<string, string>();
            foreach (var pair in protoDic)
            {
                result.Add(pair.Key, pair.Value);
            }
            return result;
        }

        /// <summary>
        /// Maps tag name to deadband. A tag name listed twice makes Add throw.
        /// </summary>
        public static Dictionary<string, double> ConvertTagDeadbandToDictionary(List<TagDeadbandProto> protos)
        {
            Dictionary<string, double> result = new Dictionary<string, double>();
            foreach (var tag in protos)
            {
                result.Add(tag.TagName, tag.Deadband);
            }
            return result;
        }

        /// <summary>
        /// Returns null for a null proto. Filters go through the case-insensitive dictionary
        /// builder. Limit is passed to the constructor and then assigned again in the initializer.
        /// </summary>
        public static AlarmHistFilter ConvetToAlarmHistFilter(AlarmHistFilterProto proto)
        {
            if (proto == null)
                return null;
            var dicFilters = ConvertToDictionary(proto.Filters.ToList());
            var ret = new AlarmHistFilter(proto.Limit)
            {
                Limit = proto.Limit,
                Offset = proto.Offset,
                SortProperty = proto.SortProperty,
                SortDirection = proto.SortDirection,
                Filters = dicFilters
            };
            return ret;
        }

        /// <summary>
        /// The dictionary ignores case, so "Tag" and "TAG" collide, and the second Add throws.
        /// Values are boxed as object so callers can hold mixed types.
        /// </summary>
        public static Dictionary<string, List<object>> ConvertToDictionary(List<FilterProto> items)
        {

            if (items == null) return null;
            var ret = new Dictionary<string, List<object>>(StringComparer.OrdinalIgnoreCase);
            foreach (var item in items)
            {
                var lList = new List<object>();
                foreach (var i in item.Values)
                {
                    lList.Add(i);
                }
                ret.Add(item.Key, lList);
            }
            return ret;
        }
        /// <summary>
        /// Copies the alarm-level flags, subject and body. Each nested notification becomes a
        /// NotificationItemProto carrying only its Alias and NotificationType.
        /// </summary>
        public static AlarmNotificationItemProto ConvertAlarmNotificationItemProto(
            AlarmNotificationItem alarmNotificationItem)
        {
            return new AlarmNotificationItemProto()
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
                NotificationItems = { alarmNotificationItem.NotificationItems.Select(item => new NotificationItemProto { Alias = item.Alias, NotificationType = item.NotificationType }) },
                Subject = alarmNotificationItem.Subject,
                Body = alarmNotificationItem.Body,
                IsEnabled = alarmNotificationItem.IsEnabled
            };
        }

        /// <summary>
        /// Converts element by element in list order, using the single-item converter above.
        /// </summary>
        public static List<AlarmNotificationItemProto> ConvertAlarmNotificationItemListProto(
            List<AlarmNotificationItem> alarmNotificationItems)
        {
            return alarmNotificationItems.Select(item => ConvertAlarmNotificationItemProto(item)).ToList();
        }
        /// <summary>
        /// Each tag name maps to a copy of its alarm type integers. A repeated tag name makes Add
        /// throw.
        /// </summary>
        public static Dictionary<string, List<int>> ConvertUpdateTagProtoToDic(List<UpdateTagProto> protos)
        {
            var dic = new Dictionary<string, List<int>>();
            foreach (var item in protos)
            {
                var list = new List<int>();
                foreach (var i in item.AlarmTypes)
                {
                    list.Add(i);
                }
                dic.Add(item.TagName, list);
            }
            return dic;
        }

        /// <summary>
        /// Name-to-value map. A repeated Name makes Add throw, unlike
        /// ConvertTagIntegrationCommItem, which keeps the last value.
        /// </summary>
        public static Dictionary<string, string> ConvertConfigurationItem(List<ConfigurationItem> protos)
        {
            var dic = new Dictionary<string, string>();
            foreach (var item in protos)
            {
                dic.Add(item.Name, item.Value);
            }

            return dic;
        }

        /// <summary>
        /// Builds a per-tag configuration map by reusing the flat overload for each tag's Config
        /// entries. A repeated TagName makes Add throw.
        /// </summary>
        public static Dictionary<string, Dictionary<string, string>> ConvertConfigurationItem(List<AppendTagsDriverProto> protos)
        {
            var dic = new Dictionary<string, Dictionary<string, string>>();
            foreach (var item in protos)
            {
                var d = ConvertConfigurationItem(item.Config.ToList());
                dic.Add(item.TagName, d);
            }

            return dic;
        }

        /// <summary>
        /// Copies name and type, and flattens each tag's Comm entries into a key/value dictionary.
        /// </summary>
        public static List<Kernel.Helpers.Drivers.TagIntegrationItem> ConvertTagIntegrationItem(List<GrpcProto.Protos.TagIntegrationItem> protos)
        {
            var lst = new List<Kernel.Helpers.Drivers.TagIntegrationItem>();
            foreach (var item in protos)
            {
                var d = new Kernel.Helpers.Drivers.TagIntegrationItem();
                d.TagName = item.TagName;
                d.TagType = item.TagType;
                d.Comm = ConvertTagIntegrationCommItem(item.Comm.ToList());
                lst.Add(d);
            }

            return lst;
        }

        /// <summary>
        /// Uses the indexer, so a repeated Key does not throw. The last occurrence wins, for
        /// example [("ip","a"),("ip","b")] gives ip = "b".
        /// </summary>
        public static Dictionary<string, string> ConvertTagIntegrationCommItem(List<GrpcProto.Protos.TagIntegrationCommItem> protos)
        {
            var dic = new Dictionary<string, string>();
            foreach (var dict in protos)
            {
                dic[dict.Key] = dict.Value;
            }
            return dic;
        }

        /// <summary>
        /// Each inner list becomes one AuditItem of strings. Null cells are dropped rather than
        /// kept as placeholders, so positions shift. For example, [a, null, b] gives ["a","b"].
        /// </summary>
        public static List<GrpcProto.Protos.AuditItem> ConvertAuditItem(List<List<object>> values)
        {
            var lstRet = new List<GrpcProto.Protos.AuditItem>();
            foreach (var items in values)
            {
                var auditItem = new GrpcProto.Protos.AuditItem();
                foreach (var item in items)
                {
                    if (item != null)
                        auditItem.Values.Add(item.ToString());
                }
                lstRet.Add(auditItem);
            }
            return lstRet;
        }

        /// <summary>
        /// Same row handling as ConvertAuditItem, using strings already: null cells are skipped, so
        /// a row's DbValues can be shorter than its source list.
        /// </summary>
        public static List<DbItem> ConvertDbItem(List<List<string>> values)
        {
            var lstRet = new List<DbItem>();
            foreach (var items in values)
            {
                var auditItem = new DbItem();
                auditItem.DbValues = new List<string>();
                foreach (var item in items)
                {
                    if (item != null)
                        auditItem.DbValues.Add(item);
                }
                lstRet.Add(auditItem);
            }
            return lstRet;
        }

        /// <summary>
        /// One proto per item, in list order. There is no null handling here or in the element
        /// converter.
        /// </summary>
        public static List<DataWatcherItemProto> ConvertToListDataWatcherItemProto(List<DataWatcherItem> listInfo)
        {
            var ret = new List<DataWatcherItemProto>();
            foreach (var item in listInfo)
            {
                ret.Add(ConvertToDataWatcherItemProto(item));
            }
            return ret;
        }

        public static DataWatcherItemProto ConvertToDataWatcherItemProto(DataWatcherItem dwi)
        {
            var ret = new DataWatcherItemProto();
            ret.TagName = dwi.TagName;
            ret.Type = dwi.Type;
            // RowType is an enum and is sent as its integer value.
            ret.RowType = (int)dwi.RowType;
            ret.Index = dwi.Index;
            return ret;
        }

        /// <summary>
        /// Uses the indexer, so assignment cannot fail on a repeated key. Protobuf map keys are
        /// unique in any case, so the output has exactly the input's entries.
        /// </summary>
        public static Dictionary<string, string> ConvertToDictionary(Google.Protobuf.Collections.MapField<string, string> mapField)
        {
            var ret = new Dictionary<string, string>();
            foreach (var item in mapField)
            {
                ret[item.Key] = item.Value;
            }
            return ret;
        }
    }
}
