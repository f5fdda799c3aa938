/*
 * Converts between the gRPC protobuf messages and the kernel's own types for tags, messages,
 * users, security, alarms, history, drivers and notification settings, in both directions.
 * Conversions toward protobuf replace null strings with "" where they check, because generated
 * protobuf string setters and map values reject null. Conversions from protobuf shift Timestamp
 * values from UTC to local time, and the outgoing ones shift back. Tag change items carry a
 * numeric type code that decides how their string value is parsed, which relies on TryParseDouble
 * and ConvertToDatetime. ConvertToDatetime and the driver and rule-set list builders read static
 * settings from ProjectSettingsHandler, so their results follow the current project configuration.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GrpcProto.Protos;
using ServiceCommonTypes.Tags;
using ConfigSuite.Security;
using Google.Protobuf.WellKnownTypes;
using Google.Protobuf.Collections;
using ConfigSuite.Notifications;
using System.Globalization;
using ConfigSuite.ProjectSettings;
using Kernel.Alarm;
using Kernel.History;
using LogLevel = ConfigSuite.ProjectSettings.LogLevel;

namespace Kernel.Helpers
{
    /// <summary>
    /// The class holds no state of its own: every member works on its arguments. List and array
    /// converters build new collections in the input's enumeration order, one output per input,
    /// except where a method below skips nulls.
    /// </summary>
    public static class ProtobufConverter
    {
        public static ServiceCommonTypes.Tags.MultiTagViewerConfig ConvertMultiTagViewerConfig(MultiTagViewerConfigProto proto)
        {
            // Stays null for a null proto, so callers get null rather than an empty config.
            ServiceCommonTypes.Tags.MultiTagViewerConfig config = null;
            if (proto != null)
            {
                // The second constructor argument is the number of row entries, which matches the
                // assignments the loop makes by index. TotalRows is passed through separately and
                // need not equal it.
                config = new ServiceCommonTypes.Tags.MultiTagViewerConfig(proto.TotalRows, proto.RowsConfig.Count);
                for (int i = 0; i < proto.RowsConfig.Count; i++)
                {
                    // Rows are copied in proto order, so slot i of RowsConfig holds the proto's
                    // i-th row whatever that row's own Index value is.
                    config.RowsConfig[i] = ConvertMultiTagViewerRowConfig(proto.RowsConfig[i]);
                }
            }
            return config;
        }

        private static ServiceCommonTypes.Tags.MultiTagViewerRowConfig ConvertMultiTagViewerRowConfig(MultiTagViewerRowConfigProto proto)
        {
            // Unlike its public caller, this helper does no null check on proto. The column paths
            // are copied by position into a row sized to their count.
            ServiceCommonTypes.Tags.MultiTagViewerRowConfig row = new ServiceCommonTypes.Tags.MultiTagViewerRowConfig(proto.Index, proto.ColumnsTagPath.Count);
            for (int i = 0; i < proto.ColumnsTagPath.Count; i++)
            {
                row.ColumnsTagPath[i] = proto.ColumnsTagPath[i];
            }
            return row;
        }

        public static MapField<string, string> ConvertToMapField(Dictionary<string, object> dic)
        {
            // Always returns a map, which is empty when dic is null.
            MapField<string, string> fields = new MapField<string, string>();

            if (dic != null)
            {
                foreach (var itemConfig in dic)
                {

                    // MapField refuses null values, so a null object value is stored as "". Other
                    // values go through ToString, e.g. the int 5 becomes "5" and true becomes
                    // "True". Keys come from a Dictionary and are therefore unique, which keeps
                    // Add from meeting a duplicate key.
                    fields.Add(itemConfig.Key, itemConfig.Value?.ToString() ?? "");
                }
            }

            return fields;
        }
        public static List<StateInfoWithTypeServer> ConvertToListStateInfoWithTypeServer(List<StateInfoWithTypeServerProto> protos)
        {
            List<StateInfoWithTypeServer> listTemp = new List<StateInfoWithTypeServer>();
            // Each proto maps to one entry. Entries whose conversion fails stay in the list as
            // null, because ConvertToStateInfoWithTypeServer returns null instead of throwing.
            foreach (var proto in protos)
            {
                listTemp.Add(ConvertToStateInfoWithTypeServer(proto));
            }
            return listTemp;
        }

        public static StateInfoWithTypeServer ConvertToStateInfoWithTypeServer(StateInfoWithTypeServerProto proto)
        {
            StateInfoWithTypeServer state = null;

            // The whole conversion sits in one try, so any failure, such as a malformed ViewerId
            // or a tag item that throws, yields null instead of a half-filled state.
            try
            {
                state = new StateInfoWithTypeServer();

                state.Action = proto.Action;
                state.NeedsReload = proto.NeedsReload;
                // ViewerId must be a valid Guid string here. Unlike the per-item conversion there
                // is no empty check, so an empty id throws and the method returns null.
                state.ViewerId = new Guid(proto.ViewerId);
                // The array is sized from TagsData.Count and filled by a running index in
                // enumeration order, so every slot is written exactly once.
                state.TagsData = new ChangedItemWithTypeServer[proto.TagsData.Count];

                int index = 0;

                using (var enumerator = proto.TagsData.GetEnumerator())
                {
                    while (enumerator.MoveNext())
                    {
                        ChangedItemWithTypeServer tagChanged = CovertToChangedItemWithTypeServer(enumerator.Current);
                        state.TagsData[index] = tagChanged;
                        ++index;
                    }
                }
            }
            catch
            {
                // Discards any partly built state, so callers only ever see a complete result or
                // null.
                state = null;
            }
            return state;
        }

        /// <summary>
        /// Declared as an extension method, so it can also be called as
        /// proto.CovertToChangedItemWithTypeServer(). A null proto still gives a new, unfilled item
        /// rather than null.
        /// </summary>
        public static ChangedItemWithTypeServer CovertToChangedItemWithTypeServer(this ChangedItemWithTypeServerProto proto)
        {
            ChangedItemWithTypeServer item = new ChangedItemWithTypeServer();

            if (proto != null)
            {
                item.Key = proto.Key;
                item.Type = proto.Type;
                item.EventHashCode = proto.EventHashCode;
                item.IsDynamicTagSize = proto.IsDynamicTagSize;

                // PropertyIndex arrives as an int but the target is a byte, and the round trip
                // through a string accepts only 0 to 255. So 7 is copied, while 300 or -1 fail to
                // parse and leave the item's PropertyIndex unchanged.
                byte tmp;
                int num = proto.PropertyIndex;
                if (byte.TryParse(num.ToString(), out tmp)) item.PropertyIndex = tmp;

                // An empty or missing id leaves ViewerId unset. A non-empty malformed id makes the
                // Guid constructor throw out of this method.
                if (!string.IsNullOrEmpty(proto.ViewerId)) item.ViewerId = new Guid(proto.ViewerId);

                num = proto.Type;

                // The Type code picks the CLR type of Value: 1 is int, 2 is string, 3 is double, 4
                // is bool and 5 is DateTime. Any other code keeps the raw string.
                switch (num)
                {
                    case 1:
                        // If parsing fails, Value is not assigned: type 1 with "abc" leaves Value
                        // as the new item holds it. Cases 3 and 4 behave the same way.
                        if (int.TryParse(proto.Value, out int v)) item.Value = v;
                        break;

                    case 2:
                        item.Value = proto.Value;
                        break;

                    case 3:
                        // Goes through TryParseDouble, so both "3.5" and "3,5" can be read
                        // whatever the machine's decimal separator is.
                        if (TryParseDouble(proto.Value, out double val)) item.Value = val;
                        break;

                    case 4:
                        if (bool.TryParse(proto.Value, out bool v2)) item.Value = v2;
                        break;

                    case 5:
                        // Unlike the other typed cases there is no try-parse here.
                        // ConvertToDatetime either returns a value or lets its final
                        // Convert.ToDateTime exception out of this method.
                        item.Value = ConvertToDatetime(proto.Value);
                        break;

                    default:
                        item.Value = proto.Value;
                        break;
                }
            }

            return item;
        }

        /// <summary>
        /// Normalises the decimal mark to the current culture before parsing, then falls back to
        /// the invariant culture. Under a culture whose separator is ",", "2.75" becomes "2,75" and
        /// parses to 2.75. Under a "." culture, "2,75" becomes "2.75" and parses the same way.
        /// Cultures using any other separator go straight to the invariant parse.
        /// </summary>
        public static bool TryParseDouble(string input, out double result)
        {
            if (CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator == ".")
            {
                if (input.Contains(',')) input = input.Replace(',', '.');
                // NumberStyles.Any also admits signs, exponents, currency symbols and group
                // separators, so an input like "1e3" parses to 1000.
                if (double.TryParse(input, NumberStyles.Any, CultureInfo.CurrentCulture, out result)) return true;
            }
            else if (CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator == ",")
            {
                if (input.Contains('.')) input = input.Replace('.', ',');
                if (double.TryParse(input, NumberStyles.Any, CultureInfo.CurrentCulture, out result)) return true;
            }

            // The invariant attempt sees the input after any replacement made above, not the
            // original string.
            if (double.TryParse(input, NumberStyles.Any, CultureInfo.InvariantCulture, out result)) return true;

            // On failure result holds 0, as double.TryParse sets it.
            return false;
        }

        public static ChangedItemProto[] CovertToChangedItemsProto(ChangedItem[] items)
        {
            // One proto per item in the same order. A null item still yields an empty proto rather
            // than a null slot.
            ChangedItemProto[] protoItems = new ChangedItemProto[items.Length];

            for (int i = 0; i < items.Length; i++)
            {
                protoItems[i] = CovertToChangedItemProto(items[i]);
            }

            return protoItems;
        }

        public static ChangedItemProto CovertToChangedItemProto(ChangedItem item)
        {
            ChangedItemProto protoItem = new ChangedItemProto();
            if (item != null)
            {
                protoItem.Key = item.Key;

                // Value is set only when present, because proto strings cannot be null. A null
                // value leaves the proto's default empty string.
                if (item.Value != null)
                    protoItem.Value = item.Value.ToString();

                protoItem.PropertyIndex = item.PropertyIndex;
                protoItem.EventHashCode = item.EventHashCode;
                // ViewerId is always written, and an unset id is sent as the text of the default
                // Guid.
                protoItem.ViewerId = item.ViewerId.ToString();
            }

            return protoItem;
        }

        public static ChangedItem[] CovertToChangedItems(ChangedItemProto[] protoItems)
        {
            // Mirror of CovertToChangedItemsProto: same length and order, with null protos giving
            // empty items.
            ChangedItem[] items = new ChangedItem[protoItems.Length];

            for (int i = 0; i < protoItems.Length; i++)
            {
                items[i] = CovertToChangedItem(protoItems[i]);
            }

            return items;
        }

        public static ChangedItem CovertToChangedItem(ChangedItemProto item)
        {
            ChangedItem protoItem = new ChangedItem();
            if (item != null)
            {
                protoItem.Key = item.Key;

                // byte.TryParse sets its out value to 0 on failure, so an index outside 0 to 255,
                // such as 256, is stored here as 0. CovertToChangedItemWithTypeServer instead
                // leaves the field untouched in that case.
                int prop = item.PropertyIndex;
                byte propIndex;
                byte.TryParse(prop.ToString(), out propIndex);
                protoItem.PropertyIndex = propIndex;

                protoItem.EventHashCode = item.EventHashCode;

                // A null or empty id is skipped and leaves ViewerId at its default. A malformed
                // string makes the Guid constructor throw.
                if (!string.IsNullOrEmpty(item.ViewerId)) protoItem.ViewerId = new Guid(item.ViewerId.ToString());

                // Value stays a string on this path. No type code is applied, unlike in
                // CovertToChangedItemWithTypeServer.
                if (item.Value != null) protoItem.Value = item.Value.ToString();
            }

            return protoItem;
        }
        /// <summary>
        /// Tries a fixed sequence of formats and returns the first that parses, so an input
        /// matching two formats is read by the earlier one. The order is the historic format with
        /// separator, the format with separator, then DateFormat plus TimeFormat, then the same
        /// with a one-digit month, a one-digit day and both. After those come culture-sensitive
        /// DateTime.TryParse and finally Convert.ToDateTime. The exact attempts use the invariant
        /// culture, so only the pattern from ProjectSettingsHandler matters, not the machine's
        /// settings.
        /// </summary>
        public static DateTime ConvertToDatetime(string value)
        {
            // Starts at DateTime's default, which is also what the special-case string below maps
            // to.
            DateTime dateTime = new DateTime();
            try
            {

                //Adicionado teste pois foi observado em alguns projetos e versões diferentes do .NET que não estava convertendo para DateTime e retornando este valor.
                if (value.ToString() == "01/01/01 00:00:00")
                    dateTime = new DateTime();
                else
                {
                    // The four exact attempts after the two separator formats build patterns from
                    // DateFormat and TimeFormat joined by a space. Replacing MM with M or dd with
                    // d lets a one-digit month or day through: a dd/MM/yyyy setting also yields
                    // dd/M/yyyy, d/MM/yyyy and d/M/yyyy.
                    if (DateTime.TryParseExact(value.ToString(), ProjectSettingsHandler.DateTimeHistoricsFormatWithSeparator, CultureInfo.InvariantCulture, DateTimeStyles.None, out DateTime dateTimeHistWithSpearator))
                        dateTime = dateTimeHistWithSpearator;
                    else if (DateTime.TryParseExact(value.ToString(), ProjectSettingsHandler.DateTimeFormatWithSeparator, CultureInfo.InvariantCulture, DateTimeStyles.None, out DateTime dateTimeWithSpearator))
                        dateTime = dateTimeWithSpearator;
                    else if (DateTime.TryParseExact(value.ToString(), ProjectSettingsHandler.DateFormat + " " + ProjectSettingsHandler.TimeFormat, CultureInfo.InvariantCulture, DateTimeStyles.None, out DateTime dateFormatWithDDMMyyHHmm))
                        dateTime = dateFormatWithDDMMyyHHmm;
                    else if (DateTime.TryParseExact(value.ToString(), ProjectSettingsHandler.DateFormat.Replace("MM", "M") + " " + ProjectSettingsHandler.TimeFormat, CultureInfo.InvariantCulture, DateTimeStyles.None, out DateTime dateFormatWithMM_dM))
                        dateTime = dateFormatWithMM_dM;
                    else if (DateTime.TryParseExact(value.ToString(), ProjectSettingsHandler.DateFormat.Replace("dd", "d") + " " + ProjectSettingsHandler.TimeFormat, CultureInfo.InvariantCulture, DateTimeStyles.None, out DateTime dateFormatWithdd_d))
                        dateTime = dateFormatWithdd_d;
                    else if (DateTime.TryParseExact(value, ProjectSettingsHandler.DateFormat.Replace("MM", "M").Replace("dd", "d") + " " + ProjectSettingsHandler.TimeFormat, CultureInfo.InvariantCulture, DateTimeStyles.None, out DateTime dateFormatWithMM_d))
                        dateTime = dateFormatWithMM_d;
                    else if (DateTime.TryParse(value.ToString(), out DateTime dateFormat))
                        dateTime = dateFormat;
                    else
                    {
                        // Reached only when every TryParse attempt has failed, so this call
                        // normally throws. The exception is caught below and the same conversion
                        // runs once more.
                        dateTime = Convert.ToDateTime(value);
                    }
                }

            }
            catch
            {
                // Also reached when value is null, because value.ToString() throws first.
                // Convert.ToDateTime returns DateTime.MinValue for a null string, so null input
                // gives the default date. A string that no pattern accepts throws again here, and
                // that exception leaves the method.
                dateTime = Convert.ToDateTime(value);
            }

            return dateTime;
        }

        public static int[] ConvertToArrayInt(byte[] array)
        {
            // Each byte widens to an int in the range 0 to 255, position for position.
            int[] convertedArray = new int[array.Length];
            for (int i = 0; i < array.Length; i++)
            {
                convertedArray[i] = Convert.ToInt32(array[i]);
            }

            return convertedArray;
        }

        public static TagsFilterProto ConvertToTagFilterProto(TagsFilter filter)
        {
            TagsFilterProto temp = new TagsFilterProto();

            // Each filter key becomes one item carrying all of its values in enumeration order.
            // filter and its Filters must be non-null.
            foreach (var item in filter.Filters)
            {
                var filterItem = new TagsFilterItemProto();
                filterItem.Key = item.Key;

                foreach (var val in item.Value)
                {
                    filterItem.Values.Add(val);
                }
                temp.Filters.Add(filterItem);
            }

            return temp;
        }

        public static Kernel.Messages.MessageData[] ConvertToMessageDatasProto(MessageDataProto[] protos)
        {
            // Same length and order as the input. Null entries stay null, because
            // ConvertToMessageData returns null for them.
            Kernel.Messages.MessageData[] datas = new Kernel.Messages.MessageData[protos.Length];

            for (int i = 0; i < protos.Length; i++)
            {
                datas[i] = ConvertToMessageData(protos[i]);
            }

            return datas;
        }

        public static Kernel.Messages.MessageData ConvertToMessageData(MessageDataProto proto)
        {
            Kernel.Messages.MessageData data = null;

            if (proto != null)
            {
                // Message and File go through the constructor, and the remaining fields are
                // assigned directly afterwards.
                data = new Kernel.Messages.MessageData(proto.Message, proto.File);

                // Timestamp.ToDateTime yields a UTC DateTime, which is shifted to local time. A
                // missing Date gives DateTime's default with Unspecified kind, which the Kind
                // check leaves untouched.
                var dateTimeUTC = (proto.Date != null) ? proto.Date.ToDateTime() : new DateTime();
                data.m_dtMessageDate = dateTimeUTC.Kind == DateTimeKind.Utc ? dateTimeUTC.ToLocalTime() : dateTimeUTC;
                // Enum.Parse accepts the numeric text of the proto int, so the value maps by
                // number: 2 becomes whichever MessageType member has the value 2. Severity below
                // uses the same scheme, matching the int casts in ConvertToMessageDataProto.
                data.m_Type = (Kernel.Messages.MessageType)System.Enum.Parse(typeof(Kernel.Messages.MessageType), proto.Type.ToString());
                data.m_sFilePath = proto.Path;
                // Passing through ConvertEditorReference means the result's reference is never
                // null, even when the proto has none.
                data.m_Reference = ConvertEditorReference(proto.Reference);
                data.m_Severity = (LogLevel.MessageSeverity)System.Enum.Parse(typeof(LogLevel.MessageSeverity), proto.Severity.ToString());
                data.m_sLine = proto.Line;
                data.m_sExceptionMessage = proto.ExceptionMessage;
                data.m_sExceptionStackTrace = proto.ExceptionStrackTrace;
            }

            return data;
        }

        public static MessageDataProto ConvertToMessageDataProto(this Kernel.Messages.MessageData data)
        {
            MessageDataProto proto = null;

            if (data != null)
            {
                // Timestamp.FromDateTime accepts only UTC values, so the message date is converted
                // with ToUniversalTime first. That call treats a date of Unspecified kind as
                // local.
                proto = new MessageDataProto()
                {
                    Date = Timestamp.FromDateTime(data.m_dtMessageDate.ToUniversalTime()),

                };
                // Generated proto string setters reject null, so each nullable string falls back
                // to "".
                proto.Message = data.m_sMessage != null ? data.m_sMessage : "";
                proto.Type = (int)data.m_Type;
                proto.File = data.m_sFile != null ? data.m_sFile : "";
                proto.Path = data.m_sFilePath != null ? data.m_sFilePath : "";
                // Always produces a reference proto, with Source set to -1 when there is no
                // RuntimeReference.
                proto.Reference = ConvertEditorReferenceToProto(data.m_Reference);
                proto.Date = Timestamp.FromDateTime(data.m_dtMessageDate.ToUniversalTime());
                proto.Severity = (int)data.m_Severity;
                proto.Line = data.m_sLine != null ? data.m_sLine : "";
                proto.ExceptionMessage = data.m_sExceptionMessage != null ? data.m_sExceptionMessage : "";
                proto.ExceptionStrackTrace = data.m_sExceptionStackTrace != null ? data.m_sExceptionStackTrace : "";
            }

            return proto;
        }

        /// <summary>
        /// The proto's Type string acts as a discriminator. Only "RuntimeReference" rebuilds that
        /// subclass; any other name or a null proto gives a plain EditorReference, so other
        /// subclasses do not survive a round trip.
        /// </summary>
        private static Kernel.Messages.EditorReference ConvertEditorReference(EditorReferenceProto proto)
        {
            Kernel.Messages.EditorReference reference = new Kernel.Messages.EditorReference();

            if (proto != null)
            {
                if (proto.Type == "RuntimeReference")
                {
                    reference = new Kernel.Messages.RuntimeReference()
                    {
                        Source = (Kernel.Messages.RuntimeSource)System.Enum.Parse(typeof(Kernel.Messages.RuntimeSource), proto.Source.ToString())
                    };
                }
            }

            return reference;
        }

        private static EditorReferenceProto ConvertEditorReferenceToProto(Kernel.Messages.EditorReference reference)
        {
            EditorReferenceProto protoClass = new EditorReferenceProto();

            if (reference != null)
            {
                // Uses the runtime class name, which is exactly what ConvertEditorReference
                // compares against. Renaming RuntimeReference would therefore break the match when
                // the proto is read back.
                string typeName = reference.GetType().Name;
                protoClass.Type = typeName;
                if (typeName == "RuntimeReference")
                {
                    protoClass.Source = (int)((Kernel.Messages.RuntimeReference)reference).Source;
                }
                else protoClass.Source = -1;
            }
            else protoClass.Source = -1;

            return protoClass;
        }

        /// <summary>
        /// Returns null instead of a list when the project logs every runtime source or when the
        /// input is null. Otherwise each document type key becomes one entry listing its document
        /// names.
        /// </summary>
        public static List<DriverConfigureds> ConvertToListOfDriverConfigureds(Dictionary<string, List<string>> driverConfigureds)
        {
            if (ProjectSettingsHandler.RuntimeLoggerSourceAll || driverConfigureds == null) return null;

            var listOfConfig = new List<DriverConfigureds>();
            foreach (var driver in driverConfigureds)
            {
                var configured = new DriverConfigureds();
                configured.DocType = driver.Key;
                foreach (var item in driver.Value)
                {
                    configured.DocsName.Add(item);
                }
                listOfConfig.Add(configured);
            }
            return listOfConfig;
        }

        public static List<RbsConfigureds> ConvertToListOfRbsConfigureds(Dictionary<string, List<string>> rbsConfigureds)
        {
            // Follows the same rule as the driver list: null when every runtime source is logged
            // or the input is null, otherwise one entry per rule set with its document names.
            if (ProjectSettingsHandler.RuntimeLoggerSourceAll || rbsConfigureds == null) return null;

            var listOfConfig = new List<RbsConfigureds>();
            foreach (var rbs in rbsConfigureds)
            {
                var configured = new RbsConfigureds();
                configured.RuleSet = rbs.Key;
                foreach (var item in rbs.Value)
                {
                    configured.DocsName.Add(item);
                }
                listOfConfig.Add(configured);
            }
            return listOfConfig;
        }

        /// <summary>
        /// One user per proto, in input order.
        /// </summary>
        public static List<User> ConvertToUsers(List<UserProto> lUsersProto)
        {
            var users = new List<User>();
            foreach (var item in lUsersProto)
            {
                users.Add(ConvertToUser(item));
            }
            return users;
        }

        private static User ConvertToUser(UserProto proto)
        {
            var u = new User();
            u.SetId(proto.Id);
            u.IsDomainUser = proto.IsDomainUser;
            u.Login = proto.Login;
            u.Name = proto.Name;
            u.setPasswordFromProto(proto.Password);
            u.UserProfile = ConvertToProfile(proto.UserProfile);
            // LastPasswordChanged arrives as a UTC Timestamp and is stored as local time.
            u.LastPasswordChanged = proto.LastPasswordChanged.ToDateTime().ToLocalTime();
            u.FirstLogin = proto.FirstLogin;
            // OldPasswords is copied into a new List, so later changes to the proto's repeated
            // field do not reach the user.
            u.OldPasswords = proto.OldPasswords.ToList<string>();
            u.TwoFactorAuthentication = proto.TwoFactorAuthentication;
            u.Email = proto.Email;
            u.SecretKey = proto.SecretKey;
            return u;
        }

        private static Profile ConvertToProfile(ProfileProto proto)
        {
            // Profile permissions are copied field by field, so a flag added to both ProfileProto
            // and Profile needs its own line here.
            var p = new Profile() { Name = proto.Name };
            p.SetId(proto.Id);
            p.DomainName = proto.DomainName;
            p.IsReadOnly = proto.IsReadOnly;
            p.IsDomainProfile = proto.IsDomainProfile;
            p.CanCloseGraphics = proto.CanCloseGraphics;
            p.CanEditDoAction = proto.CanEditDoAction;
            p.CanEsign = proto.CanEsign;
            p.CanOpenGraphics = proto.CanOpenGraphics;
            p.CanOpenTaskManager = proto.CanOpenTaskManager;
            p.CanShutdownApp = proto.CanShutdownApp;
            p.CanStartApp = proto.CanStartApp;
            p.CanSwitchTask = proto.CanSwitchTask;
            p.IsDataWatcherEditor = proto.IsDataWatcherEditor;
            return p;
        }

        /// <summary>
        /// Builds the object security and, through the GraphicSecurityProto overload, its parent
        /// graphic security. Each piece returns null for a null proto, so absent parts stay null
        /// rather than being defaulted.
        /// </summary>
        public static IObjectSecurity ConvertObjectSecurity(ObjectSecurityProto proto)
        {
            if (proto != null)
            {
                return new ObjectSecurity()
                {
                    ParentSecurity = ConvertObjectSecurity(proto.ParentSecurity),
                    CanEditDoAction = ConvertLocalSecurityConfig(proto.CanEditDoAction),
                    CanEsign = ConvertLocalSecurityConfig(proto.CanEsign),
                    AuditMessage = proto.AuditMessage,
                };
            }

            return null;
        }

        /// <summary>
        /// This overload is chosen by parameter type. It shares its name with the public method but
        /// handles graphic-level permissions.
        /// </summary>
        private static IGraphicSecurity ConvertObjectSecurity(GraphicSecurityProto proto)
        {
            if (proto != null)
            {
                return new GraphicSecurity()
                {
                    CanCloseThisGraphic = ConvertLocalSecurityConfig(proto.CanCloseThisGraphic),
                    CanEditDoAction = ConvertLocalSecurityConfig(proto.CanEditDoAction),
                    CanOpenThisGraphic = ConvertLocalSecurityConfig(proto.CanOpenThisGraphic),
                };
            }

            return null;
        }

        private static LocalSecurityConfig ConvertLocalSecurityConfig(LocalSecurityConfigProto proto)
        {
            if (proto != null)
            {
                // Map keys are unique in protobuf, so Add cannot meet a duplicate. The copy gives
                // the config its own dictionary.
                Dictionary<long, bool> permissions = new Dictionary<long, bool>();
                using (var enumerator = proto.Permissions.GetEnumerator())
                {
                    while (enumerator.MoveNext())
                    {
                        var item = enumerator.Current;
                        permissions.Add(item.Key, item.Value);
                    }
                }

                return new LocalSecurityConfig()
                {
                    Type = (ConfigSuite.Security.EPermissionType)proto.Type,
                    Permissions = permissions,
                };
            }
            return null;
        }

        public static Kernel.Alarm.EventItem ConvetToEventItem(EventItemProto itemProto)
        {
            // Event time comes in as UTC and is stored as local time, mirroring
            // ConvetToEventItemProto, which converts back with ToUniversalTime.
            return new Kernel.Alarm.EventItem()
            {
                EventTime = itemProto.EventTime.ToDateTime().ToLocalTime(),
                GroupString = itemProto.Group,
                MessageString = itemProto.Message,
                PriorityInt = itemProto.Priority,
            };
        }

        public static EventItemProto ConvetToEventItemProto(Kernel.Alarm.EventItem item)
        {
            EventItemProto itemProto = new EventItemProto()
            {
                EventTime = Timestamp.FromDateTime(item.EventTime.ToUniversalTime()),
            };
            // Group falls back to "" because proto string setters reject null.
            itemProto.Group = item.GroupString != null ? item.GroupString : "";
            itemProto.Message = item.MessageString;
            itemProto.Priority = item.PriorityInt;

            return itemProto;
        }

        public static Dictionary<string, Kernel.History.HistoryItem[]> ConvertToDicHistoryItems(MapField<string, HistoryItemsProto> mapItems)
        {
            // Each map key gets an array of converted items in the proto's order. An empty item
            // list gives an empty array, not a missing key.
            var dic = new Dictionary<string, Kernel.History.HistoryItem[]>();
            foreach (var item in mapItems)
            {
                List<Kernel.History.HistoryItem> hItems = new List<Kernel.History.HistoryItem>();
                foreach (var protoItems in item.Value.Items)
                {
                    var itemConverted = ConvertToHistoryItem(protoItems);
                    hItems.Add(itemConverted);
                }
                dic.Add(item.Key, hItems.ToArray());
            }
            return dic;
        }

        public static Kernel.History.HistoryItem ConvertToHistoryItem(HistoryItemProto protoItem)
        {
            // Value and Quality are copied as they are, and the timestamp moves from UTC to local
            // time.
            return new Kernel.History.HistoryItem()
            {
                Value = protoItem.Value,
                Quality = protoItem.Quality,
                Timestamp = protoItem.Timestamp.ToDateTime().ToLocalTime()
            };
        }

        public static Dictionary<string, Kernel.Alarm.AlarmEngItem[]> ConvertToDicAlarmItems(MapField<string, AlarmItemsProto> mapItems)
        {
            var dic = new Dictionary<string, Kernel.Alarm.AlarmEngItem[]>();
            foreach (var item in mapItems)
            {
                List<Kernel.Alarm.AlarmEngItem> hItems = new List<Kernel.Alarm.AlarmEngItem>();
                foreach (var protoItems in item.Value.Items)
                {
                    // Alarm items are not mapped field by field. Each one is handed to
                    // AlarmEngItem.Deserialize as it is, and the arrays keep the proto's order per
                    // key.
                    var itemConverted = Kernel.Alarm.AlarmEngItem.Deserialize(protoItems);
                    hItems.Add(itemConverted);
                }
                dic.Add(item.Key, hItems.ToArray());
            }
            return dic;
        }

        public static List<EventEngItem> ConvertToListEventItems(List<string> mapItems)
        {
            var events = new List<EventEngItem>();
            foreach (var item in mapItems)
            {
                // Each string goes through EventEngItem.Deserialize, and the output order matches
                // the input list.
                var eitem =  EventEngItem.Deserialize(item);
                events.Add(eitem);
            }
            return events;
        }

        public static DbConnectionDictionary[] ConvertToDbConnectionDictionary(Dictionary<string, string> dic)
        {
            // The array is sized from Count and filled in the dictionary's enumeration order, one
            // key/value pair per slot.
            var dicConverted = new DbConnectionDictionary[dic.Count];
            int index = 0;
            foreach (var item in dic)
            {
                var val = new DbConnectionDictionary();
                val.Key = item.Key;
                val.Value = item.Value;
                dicConverted[index] = val;
                index++;
            }
            return dicConverted;
        }

        public static List<TagDeadbandProto> ConvertToListTagDeadbandProto(Dictionary<string, double> tags)
        {
            List<TagDeadbandProto> tagsChanged = new List<TagDeadbandProto>();
            foreach (var item in tags)
            {
                // One proto per tag, carrying its name and deadband value unchanged.
                tagsChanged.Add(new TagDeadbandProto() { TagName = item.Key, Deadband = item.Value });
            }
            return tagsChanged;
        }

        public static List<UpdateTagProto> ConvertDicToUpdateTagProto(Dictionary<string, List<int>> dic)
        {
            List<UpdateTagProto> protos = new List<UpdateTagProto>();
            foreach (var item in dic)
            {
                var proto = new UpdateTagProto();
                proto.TagName = item.Key;
                // Alarm type numbers are copied in list order, duplicates included.
                foreach (var ala in item.Value)
                {
                    proto.AlarmTypes.Add(ala);
                }
                protos.Add(proto);
            }
            return protos;
        }

        public static List<AlarmItemProto> ConvertListToAlarmItemProto(List<Tuple<string, AlarmFields>> listProto)
        {
            var listItems = new List<AlarmItemProto>();
            foreach (var item in listProto)
            {
                var itemProto = new AlarmItemProto();

                itemProto.TagName = item.Item1;
                // The AlarmFields enum is sent as its underlying int.
                itemProto.Field = (int)item.Item2;
                listItems.Add(itemProto);
            }
            return listItems;
        }

        /// <summary>
        /// Shares its name with the list overload but converts a history filter. A null filter
        /// gives an empty proto rather than null.
        /// </summary>
        public static AlarmHistFilterProto ConvertListToAlarmItemProto(Kernel.Alarm.AlarmHistFilter alarmHistFilterProto)
        {
            if (alarmHistFilterProto == null)
                return new AlarmHistFilterProto();

            var filters = ConvertToListFilterProto(alarmHistFilterProto.Filters);

            // Sort strings fall back to "" because proto strings cannot be null. The collection
            // initializer adds every converted filter to the repeated Filters field.
            return new AlarmHistFilterProto()
            {
                Limit = alarmHistFilterProto.Limit,
                Offset = alarmHistFilterProto.Offset,
                SortProperty = alarmHistFilterProto.SortProperty == null ? "" : alarmHistFilterProto.SortProperty,
                SortDirection = alarmHistFilterProto.SortDirection == null ? "" : alarmHistFilterProto.SortDirection,
                Filters = { filters }
            };
        }

        public static List<FilterProto> ConvertToListFilterProto(Dictionary<string, List<object>> dic)
        {
            var filters = new List<FilterProto>();
            // Null gives an empty list, so the filter proto then carries no filters.
            if (dic == null)
                return filters;

            foreach (var filter in dic)
            {
                List<string> values = new List<string>();
                foreach (var v in filter.Value)
                {
                    // Null values are dropped and the rest are stored as their ToString text. A
                    // filter list of 1, null and "a" therefore sends "1" and "a".
                    if(v != null)
                        values.Add(v.ToString());
                }
                filters.Add(new FilterProto() { Key = filter.Key, Values = { values } });
            }
            return filters;
        }

        public static List<ConfigurationItem> ConvertDicToConfigurationItem(Dictionary<string, string> dic)
        {
            List<ConfigurationItem> protos = new List<ConfigurationItem>();
            // One configuration item per entry, with name and value copied unchanged.
            foreach (var item in dic)
            {
                var proto = new ConfigurationItem();
                proto.Name = item.Key;
                proto.Value = item.Value;
                protos.Add(proto);
            }
            return protos;
        }

        public static List<AppendTagsDriverProto> ConvertDicToAppendTagsDriverProto(Dictionary<string, Dictionary<string, string>> dic)
        {
            List<AppendTagsDriverProto> protos = new List<AppendTagsDriverProto>();
            foreach (var item in dic)
            {
                var proto = new AppendTagsDriverProto();
                proto.TagName = item.Key;
                // Each tag's inner dictionary is turned into configuration items by
                // ConvertDicToConfigurationItem and appended in order.
                foreach (var ala in ConvertDicToConfigurationItem(item.Value))
                {
                    proto.Config.Add(ala);
                }
                protos.Add(proto);
            }
            return protos;
        }

        public static List<TagIntegrationItem> ConvertToTagIntegrationItems(List<Kernel.Helpers.Drivers.TagIntegrationItem> tags)
        {
            var listOfTags = new List<TagIntegrationItem>();
            foreach (var item in tags)
            {
                var tagIntegration = new TagIntegrationItem();
                tagIntegration.TagName = item.TagName;
                tagIntegration.TagType = item.TagType;
                // A null Comm dictionary gives no comm items rather than an error, because
                // ConvertToTagIntegrationCommItems returns an empty list for it.
                foreach (var comm in ConvertToTagIntegrationCommItems(item.Comm))
                {
                    tagIntegration.Comm.Add(comm);
                }
                listOfTags.Add(tagIntegration);
            }
            return listOfTags;
        }

        public static List<TagIntegrationOpcUaItem> ConvertToTagIntegrationOpcUaItems(IEnumerable<Kernel.Helpers.Drivers.TagIntegrationOpcUaItem> tags)
        {
            var listOfTags = new List<TagIntegrationOpcUaItem>();
            // Null input gives an empty list, null entries are skipped and null strings become "".
            // Every emitted proto therefore has all five text fields set.
            if (tags == null)
                return listOfTags;

            foreach (var item in tags)
            {
                if (item == null)
                    continue;

                var tagIntegration = new TagIntegrationOpcUaItem
                {
                    TagName = item.TagName ?? string.Empty,
                    TagType = item.TagType ?? string.Empty,
                    Item = item.Item ?? string.Empty,
                    VariableType = item.VariableType ?? string.Empty,
                    Path = item.Path ?? string.Empty,
                };

                // Add with a list appends all the comm items to the repeated field in one call.
                tagIntegration.Comm.Add(ConvertToTagIntegrationCommItems(item.Comm));

                listOfTags.Add(tagIntegration);
            }

            return listOfTags;
        }

        public static List<TagIntegrationCommItem> ConvertToTagIntegrationCommItems(Dictionary<string, string> dic)
        {
            var listOfComm = new List<TagIntegrationCommItem>();
            // Null gives an empty list.
            if (dic == null)
                return listOfComm;

            foreach (var item in dic)
            {
                var itemIntegration = new TagIntegrationCommItem();
                itemIntegration.Key = item.Key;
                itemIntegration.Value = item.Value;
                listOfComm.Add(itemIntegration);
            }
            return listOfComm;
        }

        public static List<TagIntegrationDataTypeDefinition> ConvertToTagIntegrationDataTypeDefinitions(IEnumerable<Kernel.Helpers.Drivers.TagIntegrationDataTypeDefinition> definitions)
        {
            var listOfDefinitions = new List<TagIntegrationDataTypeDefinition>();
            if (definitions == null)
                return listOfDefinitions;

            // Null definitions are dropped, because the helper returns null for them.
            foreach (var definition in definitions)
            {
                var converted = ConvertToTagIntegrationDataTypeDefinition(definition);
                if (converted != null)
                    listOfDefinitions.Add(converted);
            }

            return listOfDefinitions;
        }

        private static TagIntegrationDataTypeDefinition ConvertToTagIntegrationDataTypeDefinition(Kernel.Helpers.Drivers.TagIntegrationDataTypeDefinition definition)
        {
            if (definition == null)
                return null;

            var converted = new TagIntegrationDataTypeDefinition
            {
                Name = definition.Name ?? string.Empty,
                SourceDataTypeName = definition.SourceDataTypeName ?? string.Empty,
                ByteSize = definition.ByteSize,
                ReplaceStructureLayout = definition.ReplaceStructureLayout,
                ReplaceExisting = definition.ReplaceExisting,
            };

            // A null member list is treated as empty.
            var members = definition.Members ?? new List<Kernel.Helpers.Drivers.TagIntegrationDataTypeMember>();
            foreach (var member in members)
            {
                var convertedMember = new TagIntegrationDataTypeMember
                {
                    Name = member.Name ?? string.Empty,
                    Type = member.Type ?? string.Empty,
                    PlcType = member.PlcType ?? string.Empty,
                    ByteOffset = member.ByteOffset,
                    ElementByteSize = member.ElementByteSize,
                    StringEncoding = member.StringEncoding ?? string.Empty,
                    Dimension = member.Dimension,
                    Size1 = member.Size1,
                    Size2 = member.Size2,
                    Size3 = member.Size3,
                    LowerBound1 = member.LowerBound1,
                    LowerBound2 = member.LowerBound2,
                    LowerBound3 = member.LowerBound3,
                };

                // Nested structure definitions are converted by calling this method again, so a
                // member's definition tree is copied to its full depth.
                if (member.Definition != null)
                    convertedMember.Definition = ConvertToTagIntegrationDataTypeDefinition(member.Definition);

                converted.Members.Add(convertedMember);
            }

            return converted;
        }

        public static List<List<object>> ConvertAuditValues(List<AuditItem> auditItems)
        {
            List<List<object>> lValuesConvertedFromProto = new List<List<object>>();

            // Each audit row becomes its own list, with its values in order, held as objects.
            foreach (var auditItem in auditItems)
            {
                List<object> auditValues = new List<object>();
                foreach (var item in auditItem.Values)
                {
                    auditValues.Add(item);
                }
                lValuesConvertedFromProto.Add(auditValues);
            }

            return lValuesConvertedFromProto;
        }
        public static List<List<string>> ConvertDatabaseValues(List<Kernel.DataBaseHelper.DbItem> dbItems)
        {
            List<List<string>> itemsConvertedFromProto = new List<List<string>>();

            // Null gives an empty outer list. Each database item's values are copied as one inner
            // list.
            if (dbItems != null)
            {
                foreach (var dbItem in dbItems)
                {
                    List<string> dbValues = new List<string>();
                    foreach (var item in dbItem.DbValues)
                    {
                        dbValues.Add(item);
                    }
                    itemsConvertedFromProto.Add(dbValues);
                }
            }

            return itemsConvertedFromProto;
        }

        public static List<DataWatcherItem> ConvertToListDataWatcherItem(List<DataWatcherItemProto> protos)
        {
            List<DataWatcherItem> items = new List<DataWatcherItem>();
            foreach (var proto in protos)
            {
                items.Add(ConvertToDataWatcherItem(proto));
            }
            return items;
        }

        public static DataWatcherItem ConvertToDataWatcherItem(DataWatcherItemProto proto)
        {
            // RowType is cast from int straight to RowStructType, while Type and Index are passed
            // to the constructor as they are.
            return new DataWatcherItem(proto.TagName, (Kernel.Tag.RowStructType)proto.RowType, proto.Type, proto.Index);
        }

        public static EmailSettingProto ConvertToEmailSettingProto(EmailSetting emailSetting)
        {
            var proto = new EmailSettingProto()
            {
                Alias = emailSetting.Alias,
                Email = emailSetting.Email,
            };
            // Optional fields fall back to "" because proto strings cannot be null.
            proto.Username = emailSetting.UserName != null ? emailSetting.UserName : "";
            proto.Password = emailSetting.Password != null ? emailSetting.Password : "";
            proto.DisplayName = emailSetting.DisplayName != null ? emailSetting.DisplayName : "";
            proto.SmtpHost = emailSetting.SmtpClientHost != null ? emailSetting.SmtpClientHost : "";
            // The port travels as text: a port of 25 becomes "25".
            proto.SmtpPort = emailSetting.SmtpClientPort.ToString();
            return proto;
        }

        public static WhatsAppSettingProto ConvertToWhatsAppSettingProto(WhatsAppSetting whatsAppSetting)
        {
            var proto = new WhatsAppSettingProto()
            {
                Alias = whatsAppSetting.Alias,
                PhoneNumber = whatsAppSetting.Phone,
            };
            // The SID falls back to "" when unset, following the same null rule.
            proto.TwilioAccountSID = whatsAppSetting.TwilioAccountSID != null ? whatsAppSetting.TwilioAccountSID : "";
            return proto;
        }
    }
}
