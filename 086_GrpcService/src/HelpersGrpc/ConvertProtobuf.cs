/*
 * Translates values between the program's own domain types and the generated gRPC message types,
 * in both directions, through static methods with no shared state. Collection converters walk
 * their input and hand each element to a single-item converter, so the same rules for nulls and
 * defaults apply whether one item or many is sent. Outgoing DateTime values are turned to UTC
 * before becoming Timestamp values, and incoming ones are turned back to local time. Some
 * converters swallow every exception and return whatever they had filled so far; the others let
 * exceptions, such as duplicate-key errors from Dictionary.Add, reach the caller.
 */
using ConfigSuite.ProjectSettings;
using System;
using System.Collections.Generic;
using System.Linq;
using ConfigSuite.Security;
using System.Xml.Serialization;
using System.IO;
using Google.Protobuf.Collections;
using ConfigSuite.ProjectSettings.LogLevel;
using Kernel.DataBaseHelper;
using GrpcProto.Protos;
using ServiceCommonTypes.Tags;
using Kernel.Messages;
using Kernel.Alarm;

namespace GrpcService.HelpersGrpc
{
    /// <summary>
    /// Stateless holder of static converters; nothing here needs an instance or a call order.
    /// </summary>
    public class ConvertProtobuf
    {
        #region MultiTagViewer
        /// <summary>
        /// Returns null for a null config; otherwise RowsConfig must be non-null, because its
        /// Length is read with no check. Each row is converted in index order, so row 2 of the
        /// source becomes element 2 of RowsConfig in the message.
        /// </summary>
        public static MultiTagViewerConfigProto ConvertMultiTagViewerConfigToProto(MultiTagViewerConfig config)
        {
            MultiTagViewerRowConfigProto[] rowConfigs = null;

            if (config != null)
            {
                rowConfigs = new MultiTagViewerRowConfigProto[config.RowsConfig.Length];
                for (int index = 0; index < config.RowsConfig.Length; index++)
                {
                    MultiTagViewerRowConfig rowConfig = config.RowsConfig[index];

                    MultiTagViewerRowConfigProto rowConfigProto = ConvertMultiTagViewerRowConfigToProto(rowConfig);

                    rowConfigs[index] = rowConfigProto;
                }
            }
            else
                return null;

            // The collection initializer on the repeated RowsConfig field adds the whole array, so
            // the message keeps the source's row order.
            return new MultiTagViewerConfigProto() { LastIndex = config.LastIndex, RowsConfig = { rowConfigs }, TotalRows = config.TotalRows };
        }

        /// <summary>
        /// Expects a non-null row. Its ColumnsTagPath entries are added to the repeated field,
        /// which rejects null elements.
        /// </summary>
        private static MultiTagViewerRowConfigProto ConvertMultiTagViewerRowConfigToProto(MultiTagViewerRowConfig rowConfig)
        {
            return new MultiTagViewerRowConfigProto() { Index = rowConfig.Index, ColumnsTagPath = { rowConfig.ColumnsTagPath } };
        }
        #endregion MultiTagViewer

        /// <summary>
        /// Copies each string pair into an object-typed dictionary, so a map {"a":"1"} gives "a"
        /// -&gt; "1" boxed as object. MapField keys are unique, so Add cannot meet a duplicate
        /// here.
        /// </summary>
        public static Dictionary<string, object> ConvertToDicStringObject(MapField<string, string> map)
        {
            Dictionary<string, object> ret = new Dictionary<string, object>();

            foreach (KeyValuePair<string, string> row in map)
            {
                ret.Add(row.Key, row.Value);
            }

            return ret;
        }

        #region StateInfoWithTypeServer
        /// <summary>
        /// Each element goes through ConvertToStateInfoWithTypeServerProto, which catches its own
        /// errors, so the catch here mainly handles a null listInfo: the foreach throws at once and
        /// the caller gets an empty list, not an exception.
        /// </summary>
        public static List<StateInfoWithTypeServerProto> ConvertToListStateInfoWithTypeServerProto(List<StateInfoWithTypeServer> listInfo)
        {
            List<StateInfoWithTypeServerProto> protos = new List<StateInfoWithTypeServerProto>();

            try
            {
                foreach (StateInfoWithTypeServer info in listInfo)
                {
                    protos.Add(ConvertToStateInfoWithTypeServerProto(info));
                }
            }
            catch { }

            return protos;
        }

        /// <summary>
        /// Any exception leaves a partly filled message rather than reaching the caller. With a
        /// null info, for example, reading Action throws at once and a default message comes back.
        /// </summary>
        public static StateInfoWithTypeServerProto ConvertToStateInfoWithTypeServerProto(StateInfoWithTypeServer info)
        {
            StateInfoWithTypeServerProto ret = new StateInfoWithTypeServerProto();

            try
            {
                ret.Action = info.Action;

                if (info.TagsData != null)
                {
                    // ToList takes a snapshot first, so the loop runs over a fixed copy of
                    // TagsData.
                    foreach (ChangedItemWithTypeServer item in info.TagsData.ToList())
                    {
                        ChangedItemWithTypeServerProto itemProto = CovertToChangedItemWithTypeServer(item);

                        ret.TagsData.Add(itemProto);
                    }
                }

                // ViewerId is sent as its string form and is parsed back into a Guid only in the
                // ChangedItem direction.
                ret.ViewerId = info.ViewerId.ToString();
                ret.NeedsReload = info.NeedsReload;
            }
            catch { }

            return ret;
        }

        /// <summary>
        /// A null items array throws with no catch; null elements are allowed and each becomes a
        /// default message through the single-item converter.
        /// </summary>
        public static ChangedItemWithTypeServerProto[] CovertToChangedItemsWithTypeServer(ChangedItemWithTypeServer[] items)
        {
            ChangedItemWithTypeServerProto[] protoItems = new ChangedItemWithTypeServerProto[items.Length];

            for (int index = 0; index < items.Length; index++)
            {
                protoItems[index] = CovertToChangedItemWithTypeServer(items[index]);
            }

            return protoItems;
        }

        /// <summary>
        /// Protobuf string setters reject null, hence the checks: a null Key is sent as "", and a
        /// null Value leaves the field at its default. Exceptions are swallowed and a null item
        /// yields a message with every field at its default.
        /// </summary>
        public static ChangedItemWithTypeServerProto CovertToChangedItemWithTypeServer(ChangedItemWithTypeServer item)
        {
            ChangedItemWithTypeServerProto itemProto = new ChangedItemWithTypeServerProto();

            try
            {
                if (item != null)
                {
                    if (item.Key != null)
                        itemProto.Key = item.Key.ToString();
                    else
                        itemProto.Key = "";

                    if (item.Value != null)
                        itemProto.Value = item.Value.ToString();

                    itemProto.ViewerId = item.ViewerId.ToString();
                    itemProto.PropertyIndex = item.PropertyIndex;
                    itemProto.Type = item.Type;
                    itemProto.EventHashCode = item.EventHashCode;
                    itemProto.IsDynamicTagSize = item.IsDynamicTagSize;
                }
            }
            catch { }

            return itemProto;
        }
        #endregion StateInfoWithTypeServer

        #region ChangedItem
        /// <summary>
        /// Converts element by element, keeping positions; the array itself must be non-null, while
        /// null elements give default messages.
        /// </summary>
        public static ChangedItemProto[] CovertToChangedItemsProto(ChangedItem[] items)
        {
            ChangedItemProto[] protoItems = new ChangedItemProto[items.Length];

            for (int index = 0; index < items.Length; index++)
            {
                protoItems[index] = CovertToChangedItemProto(items[index]);
            }

            return protoItems;
        }

        /// <summary>
        /// Unlike the type-server variant there is no catch. A null Key or Value simply leaves the
        /// proto field at its default instead of being assigned null, which the protobuf setter
        /// would refuse.
        /// </summary>
        public static ChangedItemProto CovertToChangedItemProto(ChangedItem item)
        {
            ChangedItemProto itemProto = new ChangedItemProto();

            if (item != null)
            {
                if (item.Key != null)
                    itemProto.Key = item.Key.ToString();

                if (item.Value != null)
                    itemProto.Value = item.Value.ToString();

                itemProto.ViewerId = item.ViewerId.ToString();
                itemProto.PropertyIndex = item.PropertyIndex;
                itemProto.EventHashCode = item.EventHashCode;
            }

            return itemProto;
        }

        /// <summary>
        /// Reverse of CovertToChangedItemsProto: positions are kept, and an exception from any
        /// element, such as a malformed ViewerId, ends the whole call.
        /// </summary>
        public static ChangedItem[] CovertToChangedItems(ChangedItemProto[] protoItems)
        {
            ChangedItem[] items = new ChangedItem[protoItems.Length];

            for (int index = 0; index < protoItems.Length; index++)
            {
                items[index] = CovertToChangedItem(protoItems[index]);
            }

            return items;
        }

        /// <summary>
        /// Rebuilds a ChangedItem from the wire form. PropertyIndex is narrowed to a byte and can
        /// be overridden by the last segment of Key.
        /// </summary>
        public static ChangedItem CovertToChangedItem(ChangedItemProto item)
        {
            ChangedItem changedItem = new ChangedItem();

            if (item != null)
            {
                if (item.Key != null)
                    changedItem.Key = item.Key;

                if (item.Value != null)
                    changedItem.Value = item.Value.ToString();

                // An empty ViewerId leaves the default; a malformed one makes the Guid constructor
                // throw, and no catch surrounds it.
                if (!string.IsNullOrEmpty(item.ViewerId))
                    changedItem.ViewerId = new Guid(item.ViewerId.ToString());

                // The int goes through its string form into byte.TryParse, so 0 to 255 pass
                // through unchanged. Any other value, such as 300 or -1, fails the parse and
                // leaves theType at 0.
                int propertyIndex = item.PropertyIndex;
                byte theType;
                byte.TryParse(propertyIndex.ToString(), out theType);

                // Key must be non-null at this point, since Split is called on it without a check.
                // The text after the last dot decides the override: Key "Boiler.Temp.MinValue"
                // gives "MINVALUE" and theType 9 whatever PropertyIndex was, and a Key with no dot
                // is compared as a whole.
                string propertyName = item.Key.Split('.').Last().ToUpper();
                if (propertyName == "MINVALUE")
                    theType = 9;
                else if (propertyName == "MAXVALUE")
                    theType = 10;

                changedItem.PropertyIndex = theType;

                changedItem.EventHashCode = item.EventHashCode;
            }

            return changedItem;
        }
        #endregion ChangedItem

        #region TagsFilter
        /// <summary>
        /// Builds a TagsFilter from the message, or returns null for a null message. Any exception,
        /// for example a duplicate key on Add, is swallowed, so the caller gets the entries added
        /// up to that point.
        /// </summary>
        public static TagsFilter ConvertToTagFilterProto(TagsFilterProto proto)
        {
            if (proto == null)
                return null;

            TagsFilter filter = new TagsFilter();

            try
            {
                filter.Filters = new Dictionary<string, List<string>>();

                foreach (var filterItem in proto.Filters)
                {
                    filter.Filters.Add(filterItem.Key, filterItem.Values.ToList());
                }
            }
            catch { }

            return filter;
        }
        #endregion TagsFilter

        #region Messaging

        #region Send

        /// <summary>
        /// Maps every reference-typed field that may be null to "", because protobuf string setters
        /// reject null. The date becomes UTC before the Timestamp is made, since
        /// Timestamp.FromDateTime only accepts UTC values.
        /// </summary>
        public static MessageDataProto ConvertToMessageDataProto(MessageData data)
        {
            if (data == null)
                return null;

            MessageDataProto messageDataProto = new MessageDataProto();
            try
            {
                if (data != null)
                {
                    // Severity and Type travel as the underlying int values of their enums.
                    messageDataProto.Severity = (int)data.m_Severity;
                    messageDataProto.Date = Google.Protobuf.WellKnownTypes.Timestamp.FromDateTime(data.m_dtMessageDate.ToUniversalTime());
                    messageDataProto.Message = data.m_sMessage != null ? data.m_sMessage : "";
                    messageDataProto.Type = (int)data.m_Type;
                    messageDataProto.File = data.m_sFile != null ? data.m_sFile : "";
                    messageDataProto.Path = data.m_sFilePath != null ? data.m_sFilePath : "";
                    messageDataProto.Reference = ConvertToEditorReferenceProto(data.m_Reference);
                    messageDataProto.Line = data.m_sLine != null ? data.m_sLine : "";
                    messageDataProto.ExceptionMessage = data.m_sExceptionMessage != null ? data.m_sExceptionMessage : "";
                    messageDataProto.ExceptionStrackTrace = data.m_sExceptionStackTrace != null ? data.m_sExceptionStackTrace : "";
                }
            }
            catch { }
            // If anything above throws, the partly filled message is still returned.
            return messageDataProto;
        }

        /// <summary>
        /// Opposite direction of the overload above, chosen by parameter type. Message and File go
        /// through the constructor and the rest is assigned afterwards. A failure partway leaves
        /// the later fields at whatever the constructor set.
        /// </summary>
        public static MessageData ConvertToMessageDataProto(MessageDataProto proto) 
        {
            if (proto == null)
                return null;

            MessageData messageData = new MessageData(proto.Message, proto.File);
            try
            {
                if (proto != null)
                {
                    // Enum.Parse on the number's text succeeds for any integer, even one with no
                    // named member, so an unknown severity such as 42 comes through as
                    // (MessageSeverity)42 without an error.
                    messageData.m_Severity = (MessageSeverity)System.Enum.Parse(typeof(MessageSeverity), proto.Severity.ToString());
                    // A missing Date gives DateTime's default, whose Kind is Unspecified, so the
                    // check below leaves it as it is; a real Timestamp yields a UTC value that is
                    // then shown in local time.
                    messageData.m_dtMessageDate = (proto.Date != null) ? proto.Date.ToDateTime() : new DateTime();
                    if (messageData.m_dtMessageDate.Kind == DateTimeKind.Utc)
                        messageData.m_dtMessageDate = messageData.m_dtMessageDate.ToLocalTime();
                    messageData.m_Type = (MessageType)System.Enum.Parse(typeof(MessageType), proto.Type.ToString());
                    messageData.m_sFilePath = proto.Path;
                    messageData.m_Reference = ConvertToEditorReference(proto.Reference);
                    messageData.m_sLine = proto.Line;
                    messageData.m_sExceptionMessage = proto.ExceptionMessage;
                    messageData.m_sExceptionStackTrace = proto.ExceptionStrackTrace;
                }
            }
            catch { }
            return messageData;
        }

        /// <summary>
        /// Rebuilds a reference from its type-name text. Only "RuntimeReference" recreates a
        /// subclass and reads Source; every other name, and a null message, gives a plain
        /// EditorReference.
        /// </summary>
        private static EditorReference ConvertToEditorReference(EditorReferenceProto referenceProto)
        {
            if (referenceProto == null)
                return new EditorReference();

            EditorReference editorReference = null;
            string type = referenceProto.Type;
            switch (type)
            {
                case "RuntimeReference":
                    RuntimeReference runtimeReference = new RuntimeReference();
                    // Source comes back through Enum.Parse on its number, so it is not checked
                    // against the defined RuntimeSource members.
                    runtimeReference.Source = (RuntimeSource)System.Enum.Parse(typeof(RuntimeSource), referenceProto.Source.ToString());
                    editorReference = runtimeReference;
                    break;
                default:
                    editorReference = new EditorReference();
                    break;
            }

            return editorReference;
        }

        /// <summary>
        /// Sends the runtime type name as Type; a null reference gives a message with Type and
        /// Source left at their defaults.
        /// </summary>
        private static EditorReferenceProto ConvertToEditorReferenceProto(EditorReference reference)
        {
            EditorReferenceProto editorReferenceProto = new EditorReferenceProto();

            if (reference == null)
                return editorReferenceProto;

            // GetType().Name compares the exact runtime class. A class derived from
            // RuntimeReference would have a different name, fall to the default branch, and send
            // Source -1.
            string nameType = reference.GetType().Name;
            editorReferenceProto.Type = nameType;
            switch (nameType)
            {
                case "RuntimeReference":
                    editorReferenceProto.Source = (int)((RuntimeReference)reference).Source;
                    break;
                default:
                    editorReferenceProto.Source = -1;
                    break;
            }

            return editorReferenceProto;
        }
        #endregion Send
        #endregion Messaging

        #region Drivers
        /// <summary>
        /// Builds DocType -&gt; document names. A repeated DocType makes Dictionary.Add throw, and
        /// a null list throws at the foreach; neither is caught.
        /// </summary>
        public static Dictionary<string, List<string>> ConvertToDictionaryDriversConfigureds(List<DriverConfigureds> protos)
        {
            Dictionary<string, List<string>> dic = new Dictionary<string, List<string>>();

            foreach (DriverConfigureds driverProto in protos)
            {
                List<string> names = new List<string>();

                foreach (string docName in driverProto.DocsName)
                {
                    names.Add(docName);
                }

                dic.Add(driverProto.DocType, names);
            }

            return dic;
        }
        #endregion Drivers

        #region Security
        /// <summary>
        /// Converts users in list order; a null user or profile throws, since the single-user
        /// converter reads their members directly.
        /// </summary>
        public static List<UserProto> ConvertToUsersProto(List<User> lUsers)
        {
            List<UserProto> protos = new List<UserProto>();

            foreach (User item in lUsers)
            {
                protos.Add(ConvertToUserProto(item));
            }

            return protos;
        }

        /// <summary>
        /// Copies identity, password and login data as the domain type supplies them; the password
        /// comes from GetPasswordToProto, not from a property. LastPasswordChanged is turned to UTC
        /// because Timestamp.FromDateTime refuses other kinds.
        /// </summary>
        private static UserProto ConvertToUserProto(User user)
        {
            UserProto ret = new UserProto();
            ret.Id = user.Id;
            ret.IsDomainUser = user.IsDomainUser;
            ret.Name = user.Name;
            ret.Password = user.GetPasswordToProto();
            ret.Login = user.Login;
            ret.FirstLogin = user.FirstLogin;
            ret.LastPasswordChanged = Google.Protobuf.WellKnownTypes.Timestamp.FromDateTime(user.LastPasswordChanged.ToUniversalTime());
            ret.UserProfile = ConvertToProfileProto(user.UserProfile);

            // Old passwords are appended in their source order; a null entry is refused by the
            // repeated string field.
            foreach (string password in user.OldPasswords)
            {
                ret.OldPasswords.Add(password);
            }

            return ret;
        }
        
        /// <summary>
        /// Only DomainName gets a "" substitute for null; Name is assigned directly, so it must be
        /// non-null for the protobuf setter to accept it.
        /// </summary>
        private static ProfileProto ConvertToProfileProto(Profile profile)
        {
            ProfileProto ret = new ProfileProto();

            ret.Id = profile.Id;
            ret.DomainName = (profile.DomainName != null) ? profile.DomainName : "";
            ret.IsDomainProfile = profile.IsDomainProfile;
            ret.Name = profile.Name;
            ret.CanSwitchTask = profile.CanSwitchTask;
            ret.CanStartApp = profile.CanStartApp;
            ret.CanCloseGraphics = profile.CanCloseGraphics;
            ret.CanEditDoAction = profile.CanEditDoAction;
            ret.CanEsign = profile.CanEsign;
            ret.CanOpenGraphics = profile.CanOpenGraphics;
            ret.CanOpenTaskManager = profile.CanOpenTaskManager;
            ret.IsReadOnly = profile.IsReadOnly;
            ret.CanShutdownApp = profile.CanShutdownApp;

            return ret;
        }

        /// <summary>
        /// Null in, null out. Each nested piece converts to null when it is null, and assigning
        /// null to a message field leaves that field unset.
        /// </summary>
        public static ObjectSecurityProto ConvertObjectSecurity(IObjectSecurity obj)
        {
            if (obj == null)
                return null;

            return new ObjectSecurityProto()
            {
                ParentSecurity = ConvertToGraphicSecurityProto(obj.ParentSecurity),
                CanEditDoAction = ConvertToLocalSecurityConfigProto(obj.CanEditDoAction),
                CanEsign = ConvertToLocalSecurityConfigProto(obj.CanEsign),
                AuditMessage = obj.GetAuditMessage()
            };
        }

        /// <summary>
        /// Converts the three per-graphic rights through the same local-config converter, so a
        /// missing right stays unset in the message.
        /// </summary>
        private static GraphicSecurityProto ConvertToGraphicSecurityProto(IGraphicSecurity graphicSecurity)
        {
            if (graphicSecurity == null)
                return null;

            return new GraphicSecurityProto()
            {
                CanCloseThisGraphic = ConvertToLocalSecurityConfigProto(graphicSecurity.CanCloseThisGraphic),
                CanEditDoAction = ConvertToLocalSecurityConfigProto(graphicSecurity.CanEditDoAction),
                CanOpenThisGraphic = ConvertToLocalSecurityConfigProto(graphicSecurity.CanOpenThisGraphic)
            };
        }

        /// <summary>
        /// Copies the permission pairs into a MapField and then merges it through the initializer.
        /// MapField.Add throws on a repeated key, so the source's keys must be unique.
        /// </summary>
        private static LocalSecurityConfigProto ConvertToLocalSecurityConfigProto(LocalSecurityConfig securityConfig)
        {
            if (securityConfig == null)
                return null;

            var permissions = new MapField<long, bool>();

            foreach (KeyValuePair<long, bool> permission in securityConfig.Permissions)
            {
                permissions.Add(permission.Key, permission.Value);
            }

            LocalSecurityConfigProto ret = new LocalSecurityConfigProto()
            {
                Type = (int)securityConfig.Type,
                Permissions = { permissions }
            };

            return ret;
        }
        #endregion Security

        #region EventItem

        /// <summary>
        /// EventTime must be present, since ToDateTime is called on it without a null check. The
        /// UTC value it yields is turned to local time, reversing ConvetToEventItemProto.
        /// </summary>
        public static EventItem ConvetToEventItem(EventItemProto itemProto)
        {
            EventItem eventItem = new EventItem();

            eventItem.EventTime = itemProto.EventTime.ToDateTime().ToLocalTime();
            eventItem.GroupString = itemProto.Group;
            eventItem.MessageString = itemProto.Message;
            eventItem.PriorityInt = itemProto.Priority;

            return eventItem;
        } 

        /// <summary>
        /// The time becomes UTC first because Timestamp.FromDateTime refuses non-UTC kinds. An
        /// Unspecified time is treated as local by ToUniversalTime.
        /// </summary>
        public static EventItemProto ConvetToEventItemProto(EventItem item)
        {
            EventItemProto eventItemProto = new EventItemProto();

            eventItemProto.EventTime = Google.Protobuf.WellKnownTypes.Timestamp.FromDateTime(item.EventTime.ToUniversalTime());
            eventItemProto.Group = item.GroupString;
            eventItemProto.Message = item.MessageString;
            eventItemProto.Priority = item.PriorityInt;

            return eventItemProto;
        }

        #endregion EventItem

        #region HistoryItem

        /// <summary>
        /// Produces one HistoryItemsProto per tag key, with its items in array order. A null array
        /// for a key throws at its foreach.
        /// </summary>
        public static MapField<string,HistoryItemsProto> ConvertToMapHistoryProto (Dictionary<string, Kernel.History.HistoryItem[]> items)
        {
            MapField<string,HistoryItemsProto> proto = new MapField<string,HistoryItemsProto> ();

            foreach (KeyValuePair<string, Kernel.History.HistoryItem[]> item in items)
            {
                HistoryItemsProto historyItem = new HistoryItemsProto ();

                foreach (Kernel.History.HistoryItem itemProto in item.Value)
                {
                    HistoryItemProto historyItemProto = ConvertToHistoryItemProto (itemProto);

                    historyItem.Items.Add (historyItemProto);
                }

                proto.Add (item.Key, historyItem);
            }

            return proto;
        }

        public static HistoryItemProto ConvertToHistoryItemProto (Kernel.History.HistoryItem item)
        {
            HistoryItemProto historyItemProto = new HistoryItemProto ();

            // Time is sent as UTC, as with the other Timestamp fields in this class.
            historyItemProto.Timestamp = Google.Protobuf.WellKnownTypes.Timestamp.FromDateTime (item.Timestamp.ToUniversalTime());
            historyItemProto.Quality = item.Quality;
            historyItemProto.Value = item.Value;

            return historyItemProto;
        }

        #endregion HistoryItem        

        #region AlarmEngItem

        /// <summary>
        /// Each alarm is sent as the string its own Serialize method returns, grouped per key in
        /// array order; the format comes from that method.
        /// </summary>
        public static MapField<string, AlarmItemsProto> ConvertToMapAlarmProto(Dictionary<string, Kernel.Alarm.AlarmEngItem[]> items)
        {
            MapField<string, AlarmItemsProto> proto = new MapField<string, AlarmItemsProto>();

            foreach (KeyValuePair<string, Kernel.Alarm.AlarmEngItem[]> item in items)
            {
                AlarmItemsProto alarmItem = new AlarmItemsProto();

                foreach (Kernel.Alarm.AlarmEngItem itemProto in item.Value)
                {
                    alarmItem.Items.Add (itemProto.Serialize());
                }

                proto.Add(item.Key, alarmItem);
            }

            return proto;
        }
        /// <summary>
        /// Same approach as the alarm map: one Serialize string per event, in list order.
        /// </summary>
        public static List<string> ConvertToListEventProto (List<EventEngItem> items)
        {
            List<string> proto = new List<string>();

            foreach (EventEngItem item in items)
            {
                proto.Add(item.Serialize());
            }

            return proto;
        }
        #endregion AlarmEngItem

        /// <summary>
        /// Builds Key -&gt; Value; a repeated Key makes Dictionary.Add throw, and the exception is
        /// not caught.
        /// </summary>
        public static Dictionary<string, string> ConvertToDictionary(DbConnectionDictionary[] protoDic)
        {
            Dictionary<string, string> dic = new Dictionary<string, string>();

            foreach (DbConnectionDictionary item in protoDic)
            {
                dic.Add(item.Key, item.Value);
            }

            return dic;
        }
        /// <summary>
        /// A tag named twice throws on Add, so each TagName may appear only once in the list.
        /// </summary>
        public static Dictionary<string, double> ConvertTagDeadbandToDictionary (List<TagDeadbandProto> protos)
        {
            Dictionary<string, double> dic = new Dictionary<string, double>();

            foreach (TagDeadbandProto item in protos)
            {
                dic.Add(item.TagName, item.Deadband);
            }

            return dic;
        }
        /// <summary>
        /// Limit is given to the constructor and then assigned again from the same value. Filters
        /// go through the case-insensitive ConvertToDictionary overload.
        /// </summary>
        public static AlarmHistFilter ConvetToAlarmHistFilter (AlarmHistFilterProto proto)
        {
            if (proto == null)
                return null;

            AlarmHistFilter alarmHistFilter = new AlarmHistFilter (proto.Limit);

            alarmHistFilter.Limit = proto.Limit;
            alarmHistFilter.Offset = proto.Offset;
            alarmHistFilter.SortProperty = proto.SortProperty;
            alarmHistFilter.SortDirection = proto.SortDirection;
            alarmHistFilter.Filters = ConvertToDictionary (proto.Filters.ToList ());

            return alarmHistFilter;
        }

        /// <summary>
        /// Keys compare ignoring case, so "Tag" and "tag" count as the same key and a second one
        /// throws on Add. Values are kept as strings inside object lists, and a null list gives
        /// null rather than an empty dictionary.
        /// </summary>
        public static Dictionary<string, List<object>> ConvertToDictionary(List<GrpcProto.Protos.FilterProto> items)
        {
            if (items == null)
                return null;

            Dictionary<string, List<object>> dic = new Dictionary<string, List<object>>(StringComparer.OrdinalIgnoreCase);

            foreach (GrpcProto.Protos.FilterProto filter in items)
            {
                List<object> values = new List<object>();

                foreach (string value in filter.Values)
                {
                    values.Add(value);
                }

                dic.Add(filter.Key, values);
            }

            return dic;
        }
        #region TagsGroupEditor
        /// <summary>
        /// Copies the alias, limit flags, mail text and enabled state. The notification list is
        /// projected lazily, and the repeated field's initializer enumerates it, creating one
        /// NotificationItemProto per source entry.
        /// </summary>
        public static AlarmNotificationItemProto ConvertAlarmNotificationItemProto(TagsGroupEditor.AlarmNotificationItem alarmNotificationItem)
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
                NotificationItems = { alarmNotificationItem.NotificationItems.Select(item => new NotificationItemProto() { Alias = item.Alias, NotificationType = item.NotificationType }) },
                Subject = alarmNotificationItem.Subject,
                Body = alarmNotificationItem.Body,
                IsEnabled = alarmNotificationItem.IsEnabled
            };
        }
        /// <summary>
        /// Converts each item in order; a null list or a null element throws.
        /// </summary>
        public static List<AlarmNotificationItemProto> ConvertAlarmNotificationItemListProto(List<TagsGroupEditor.AlarmNotificationItem> alarmNotificationItems)
        {
            return alarmNotificationItems.Select(item => ConvertAlarmNotificationItemProto(item)).ToList();
        }
        #endregion TagsGroupEditor

        #region DriversModbus
        /// <summary>
        /// Maps TagName to the list of alarm type ints in their message order; a repeated TagName
        /// throws on Add.
        /// </summary>
        public static Dictionary<string, List<int>> ConvertUpdateTagProtoToDic (List<UpdateTagProto> protos)
        {
            Dictionary<string, List<int>> dic = new Dictionary<string, List<int>>();

            foreach (UpdateTagProto proto in protos)
            {
                List<int> ret = new List<int>();

                foreach (int alarm in proto.AlarmTypes)
                {
                    ret.Add(alarm);
                }

                dic.Add(proto.TagName, ret);
            }

            return dic;
        }
        /// <summary>
        /// Name -&gt; Value pairs; a repeated Name throws on Add and is not caught.
        /// </summary>
        public static Dictionary<string, string> ConvertConfigurationItem (List<ConfigurationItem> protos)
        {
            Dictionary<string, string> dic = new Dictionary<string, string>();

            foreach (ConfigurationItem proto in protos)
            {
                dic.Add(proto.Name, proto.Value);
            }

            return dic;
        }
        /// <summary>
        /// Each driver's Config list goes through the overload above, so a repeated Name within one
        /// tag and a repeated TagName across tags both throw.
        /// </summary>
        public static Dictionary<string, Dictionary<string, string>> ConvertConfigurationItem (List<AppendTagsDriverProto> protos)
        {
            Dictionary<string, Dictionary<string, string>> dic = new Dictionary<string, Dictionary<string, string>>();

            foreach (AppendTagsDriverProto proto in protos)
            {
                Dictionary<string, string> value = ConvertConfigurationItem(proto.Config.ToList());

                dic.Add(proto.TagName, value);
            }

            return dic;
        }
        #endregion DriversModbus

        #region DriversDimension

        /// <summary>
        /// Name and type are copied as they stand, and the Comm pairs become a dictionary whose
        /// keys must be unique.
        /// </summary>
        public static List<Kernel.Helpers.Drivers.TagIntegrationItem> ConvertTagIntegrationItem (List<TagIntegrationItem> protos)
        {
            List<Kernel.Helpers.Drivers.TagIntegrationItem> lst = new List<Kernel.Helpers.Drivers.TagIntegrationItem>();

            foreach (TagIntegrationItem proto in protos)
            {
                Kernel.Helpers.Drivers.TagIntegrationItem tagIntegration = new Kernel.Helpers.Drivers.TagIntegrationItem();

                tagIntegration.TagName = proto.TagName;
                tagIntegration.TagType = proto.TagType;
                tagIntegration.Comm = ConvertTagIntegrationCommItem(proto.Comm.ToList());

                lst.Add(tagIntegration);
            }

            return lst;
        }
        /// <summary>
        /// Shared by both tag-integration converters; a repeated Key throws on Add.
        /// </summary>
        public static Dictionary<string, string> ConvertTagIntegrationCommItem (List<TagIntegrationCommItem> protos)
        {
            Dictionary<string, string> dic = new Dictionary<string, string>();

            foreach (TagIntegrationCommItem proto in protos)
            {
                dic.Add(proto.Key, proto.Value);
            }

            return dic;
        }

        /// <summary>
        /// Tolerant of missing input: a null sequence gives an empty list and null entries are
        /// skipped, so the result can be shorter than the input. The Comm pairs are set after the
        /// constructor through the object initializer.
        /// </summary>
        public static List<Kernel.Helpers.Drivers.TagIntegrationOpcUaItem> ConvertTagIntegrationOpcUaItems(
            IEnumerable<GrpcProto.Protos.TagIntegrationOpcUaItem> protos)
        {
            var lst = new List<Kernel.Helpers.Drivers.TagIntegrationOpcUaItem>();
            if (protos == null)
                return lst;

            foreach (var item in protos)
            {
                if (item == null)
                    continue;

                var d = new Kernel.Helpers.Drivers.TagIntegrationOpcUaItem(
                    item.TagName,
                    item.TagType,
                    item.Item,
                    item.VariableType,
                    item.Path)
                {
                    Comm = ConvertTagIntegrationCommItem(item.Comm.ToList())
                };
                lst.Add(d);
            }

            return lst;
        }

        /// <summary>
        /// Null definitions are dropped, so an input of three entries with one null yields two
        /// results.
        /// </summary>
        public static List<Kernel.Helpers.Drivers.TagIntegrationDataTypeDefinition> ConvertTagIntegrationDataTypeDefinitions(
            IEnumerable<GrpcProto.Protos.TagIntegrationDataTypeDefinition> protos)
        {
            var lst = new List<Kernel.Helpers.Drivers.TagIntegrationDataTypeDefinition>();
            if (protos == null)
                return lst;

            foreach (var proto in protos)
            {
                var definition = ConvertTagIntegrationDataTypeDefinition(proto);
                if (definition != null)
                    lst.Add(definition);
            }

            return lst;
        }

        /// <summary>
        /// Member definitions that themselves carry a definition are converted by calling this
        /// method again. The recursion therefore goes as deep as the definition nesting in the
        /// message.
        /// </summary>
        private static Kernel.Helpers.Drivers.TagIntegrationDataTypeDefinition ConvertTagIntegrationDataTypeDefinition(
            GrpcProto.Protos.TagIntegrationDataTypeDefinition proto)
        {
            if (proto == null)
                return null;

            var ret = new Kernel.Helpers.Drivers.TagIntegrationDataTypeDefinition()
            {
                Name = proto.Name,
                SourceDataTypeName = proto.SourceDataTypeName,
                ByteSize = proto.ByteSize,
                ReplaceStructureLayout = proto.ReplaceStructureLayout,
                ReplaceExisting = proto.ReplaceExisting
            };

            foreach (var member in proto.Members)
            {
                // Every layout number, including the offset, element size, dimension count, three
                // sizes and three lower bounds, is copied without any check.
                var dataMember = new Kernel.Helpers.Drivers.TagIntegrationDataTypeMember()
                {
                    Name = member.Name,
                    Type = member.Type,
                    PlcType = member.PlcType,
                    ByteOffset = member.ByteOffset,
                    ElementByteSize = member.ElementByteSize,
                    StringEncoding = member.StringEncoding,
                    Dimension = member.Dimension,
                    Size1 = member.Size1,
                    Size2 = member.Size2,
                    Size3 = member.Size3,
                    LowerBound1 = member.LowerBound1,
                    LowerBound2 = member.LowerBound2,
                    LowerBound3 = member.LowerBound3,
                    Definition = member.Definition == null
                        ? null
                        : ConvertTagIntegrationDataTypeDefinition(member.Definition)
                };
                ret.Members.Add(dataMember);
            }

            return ret;
        }
        #endregion DriversDimension
        
        #region Util

        /// <summary>
        /// Each inner list becomes one AuditItem holding the ToString text of its values. Nulls are
        /// skipped rather than kept as gaps, so [5, null, "x"] becomes ["5", "x"] and later values
        /// move forward one position.
        /// </summary>
        public static List<AuditItem> ConvertAuditItem (List<List<object>> values)
        {
            List<AuditItem> auditItems = new List<AuditItem>();

            foreach (List<object> list in values)
            {
                AuditItem auditItem = new AuditItem();

                foreach (object value in list)
                {
                    if (value != null)
                        auditItem.Values.Add(value.ToString());
                }

                auditItems.Add(auditItem);
            }

            return auditItems;
        }

        /// <summary>
        /// Same pattern for database rows: null strings are dropped, so a row keeps fewer values
        /// than it started with. DbValues is set to a fresh list before any value is added.
        /// </summary>
        public static List<DbItem> ConvertDbItem (List<List<string>> values)
        {
            List<DbItem> dbItems = new List<DbItem>();

            foreach (List<string> list in values)
            {
                DbItem dbItem = new DbItem();
                dbItem.DbValues = new List<string>();

                foreach (string value in list)
                {
                    if (value != null)
                        dbItem.DbValues.Add(value);
                }

                dbItems.Add(dbItem);
            }

            return dbItems;
        }

        /// <summary>
        /// Converts in list order; a null list or element throws.
        /// </summary>
        public static List<DataWatcherItemProto> ConvertToListDataWatcherItemProto(List<Kernel.Helpers.DataWatcherItem> listInfo)
        {
            List<DataWatcherItemProto> protos = new List<DataWatcherItemProto>();

            foreach (Kernel.Helpers.DataWatcherItem info in listInfo)
            {
                protos.Add(ConvertToDataWatcherItemProto(info));
            }

            return protos;
        }

        public static DataWatcherItemProto ConvertToDataWatcherItemProto(Kernel.Helpers.DataWatcherItem dwi)
        {
            DataWatcherItemProto ret = new DataWatcherItemProto();
            ret.TagName = dwi.TagName;
            ret.Type = dwi.Type;
            ret.Index = dwi.Index;
            // RowType travels as its enum's underlying int.
            ret.RowType = (int)dwi.RowType;
            return ret;
        } 

        /// <summary>
        /// Uses the indexer rather than Add, so a repeated key would overwrite instead of throw;
        /// MapField keys are unique anyway, and the result has the same pairs as the map.
        /// </summary>
        public static Dictionary<string, string> ConvertToDictionary(MapField<string, string> mapField)
        {
            Dictionary<string, string> dic = new Dictionary<string, string>();

            foreach (KeyValuePair<string, string> item in mapField)
            {
                dic[item.Key] = item.Value;
            }

            return dic;
        }
        #endregion Util       
    }
}
