/*
 * Converts between the gRPC protobuf messages and the kernel's own objects, in both directions:
 * viewer state, changed tag values, log messages, users and security, alarm, event and history
 * results, database, driver and notification settings. Each collection converter loops over its
 * input and hands each element to a single-item converter, so a change to one element's mapping
 * applies everywhere that element type travels. Values cross the wire as strings and are rebuilt
 * by a numeric type code. Dates use UTC protobuf Timestamps and are turned into local time on
 * arrival. The class keeps no state; it reads only the current culture and
 * ProjectSettingsHandler's date formats and logger flag.
 */
using ConfigSuite.ProjectSettings;
using ConfigSuite.Security;
using GrpcProto.Protos;
using Kernel.Alarm;
using Kernel.History;
using Kernel.Messages;
using Kernel.Objects;
using ServiceCommonTypes.Tags;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace Kernel.Helpers
{
    /// <summary>
    /// Holds only static methods and no fields, so calls need no order and can be made from any
    /// thread. The results depend only on the inputs, the current culture and the project settings
    /// the methods read.
    /// </summary>
    public class ProtobufConverter
    {
        /// <summary>
        /// Rebuilds a viewer grid configuration from its message, or returns null when the message
        /// is null.
        /// </summary>
        public static MultiTagViewerConfig ConvertMultiTagViewerConfig(MultiTagViewerConfigProto proto)
        {
            if (proto == null)
                return null;

            // The second constructor argument is the number of rows actually sent. The loop below
            // writes into RowsConfig by index, so it relies on the new object having a slot for
            // each sent row.
            var config = new MultiTagViewerConfig(proto.TotalRows, proto.RowsConfig.Count);
            for (int row = 0; row < proto.RowsConfig.Count; row++)
            {
                config.RowsConfig[row] = ConvertMultiTagViewerRowConfig(proto.RowsConfig[row]);
            }
            return config;
        }

        /// <summary>
        /// Takes object and casts on every access, so anything other than a
        /// MultiTagViewerRowConfigProto throws InvalidCastException. Columns are copied position by
        /// position into an array sized by the constructor from the same count.
        /// </summary>
        private static MultiTagViewerRowConfig ConvertMultiTagViewerRowConfig(object c)
        {
            var config = new MultiTagViewerRowConfig(((MultiTagViewerRowConfigProto)c).Index, ((MultiTagViewerRowConfigProto)c).ColumnsTagPath.Count);
            for (int i = 0; i < ((MultiTagViewerRowConfigProto)c).ColumnsTagPath.Count; i++)
            {
                config.ColumnsTagPath[i] = ((MultiTagViewerRowConfigProto)c).ColumnsTagPath[i];
            }
            return config;
        }

        /// <summary>
        /// Flattens a dictionary into a protobuf string map. A null dictionary gives an empty map,
        /// and null values become "". Other values use ToString under the current culture, so 3.5
        /// is sent as "3,5" where the decimal separator is a comma.
        /// </summary>
        public static Google.Protobuf.Collections.MapField<string, string> ConvertToMapField(Dictionary<string, object> dic)
        {
            var map = new Google.Protobuf.Collections.MapField<string, string>();
            if (dic != null)
            {
                foreach (var item in dic)
                {
                    // Dictionary keys are unique, so MapField.Add cannot hit a duplicate key here.
                    map.Add(item.Key, item.Value != null ? item.Value.ToString() : "");
                }
            }
            return map;
        }

        /// <summary>
        /// Converts each message in order. An element that fails to convert is added as null
        /// instead of being skipped, so the result always has as many entries as the input.
        /// </summary>
        public static List<StateInfoWithTypeServer> ConvertToListStateInfoWithTypeServer(List<StateInfoWithTypeServerProto> protos)
        {
            var result = new List<StateInfoWithTypeServer>();
            foreach (var proto in protos)
            {
                result.Add(ConvertToStateInfoWithTypeServer(proto));
            }
            return result;
        }

        /// <summary>
        /// Builds a viewer state update with its changed tag values. Any exception, such as a
        /// ViewerId that is not a valid Guid string or a null message, is swallowed and the method
        /// returns null instead of a partly filled object.
        /// </summary>
        public static StateInfoWithTypeServer ConvertToStateInfoWithTypeServer(StateInfoWithTypeServerProto proto)
        {
            StateInfoWithTypeServer item = null;
            try
            {
                item = new StateInfoWithTypeServer();
                item.ViewerId = new Guid(proto.ViewerId);
                // The array is sized from the message count before the loop fills it, and each
                // index i matches the position in proto.TagsData.
                item.TagsData = new ChangedItemWithTypeServer[proto.TagsData.Count];
                item.Action = proto.Action;
                item.NeedsReload = proto.NeedsReload;

                var i = 0;
                foreach (var tagData in proto.TagsData)
                {
                    var valueOk = CovertToChangedItemWithTypeServer(tagData);
                    item.TagsData[i] = valueOk;
                    i++;
                }
            }
            catch
            {
                item = null;
            }
            return item;
        }

        /// <summary>
        /// Turns one changed tag value back into a typed value, using the numeric Type code. A null
        /// message yields an empty item instead of null. When the text does not parse for its type,
        /// the item is returned early with Key, Type and the other fields set but Value never
        /// assigned.
        /// </summary>
        public static ChangedItemWithTypeServer CovertToChangedItemWithTypeServer(ChangedItemWithTypeServerProto proto)
        {
            var item = new ChangedItemWithTypeServer();

            if (proto == null)
                return item;

            item.Key = proto.Key;
            item.Type = proto.Type;
            item.EventHashCode = proto.EventHashCode;
            item.IsDynamicTagSize = proto.IsDynamicTagSize;

            // PropertyIndex goes through its text form so that only values from 0 to 255 are kept.
            // For example, 12 becomes 12, while 300 or -1 fail to parse and leave the item's
            // PropertyIndex untouched.
            var index = proto.PropertyIndex;
            if (byte.TryParse(index.ToString(), out var propIndex))
                item.PropertyIndex = propIndex;

            // An empty ViewerId leaves the Guid unset. A non-empty one that is not a valid Guid
            // throws FormatException, which ConvertToStateInfoWithTypeServer catches.
            if (!string.IsNullOrEmpty(proto.ViewerId))
                item.ViewerId = new Guid(proto.ViewerId);

            var type = proto.Type;

            switch (type)
            {
                // Type 1 holds an int in invariant text, for example "42" becomes 42. Text such as
                // "4.2" does not parse and leaves Value unset.
                case 1:
                    if (!int.TryParse(proto.Value, out var intValue))
                        return item;
                    item.Value = intValue;
                    break;
                case 2:
                    item.Value = proto.Value;
                    break;
                // Type 3 is a double. It goes through TryParseDouble so that a sender using the
                // other decimal separator still parses.
                case 3:
                    if (TryParseDouble(proto.Value, out var doubleValue))
                    {
                        item.Value = doubleValue;
                        break;
                    }
                    return item;
                // Type 4 accepts only bool.TryParse forms such as "True" or "false", ignoring
                // case. Text such as "1" leaves Value unset.
                case 4:
                    if (!bool.TryParse(proto.Value, out var boolValue))
                        return item;
                    item.Value = boolValue;
                    break;
                // Type 5 is a DateTime. ConvertToDatetime tries several formats and can throw when
                // none matches, unlike the other branches, which never throw.
                case 5:
                    item.Value = ConvertToDatetime(proto.Value);
                    break;
                // Type 2 and any code not listed keep the raw string.
                default:
                    item.Value = proto.Value;
                    break;
            }

            return item;
        }

        /// <summary>
        /// Parses a double that may use either '.' or ',' as its decimal mark. Whichever mark the
        /// current culture does not use is first rewritten to the one it does. Example under a "."
        /// culture: "3,5" becomes "3.5" and parses as 3.5. Under a "," culture, "3.5" becomes "3,5"
        /// and also gives 3.5.
        /// </summary>
        public static bool TryParseDouble(string input, out double result)
        {
            var separator = CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator;

            if (separator == ".")
            {
                // Each comma is rewritten, so a value that also has grouping, such as "1,234.5",
                // becomes "1.234.5" before parsing.
                if (input.Contains(','))
                {
                    input = input.Replace(',', '.');
                }
            }
            else if (separator == ",")
            {
                if (input.Contains('.'))
                {
                    input = input.Replace('.', ',');
                }
            }

            // NumberStyles.Any also allows signs, currency symbols, exponents and surrounding
            // white space.
            if (double.TryParse(input, NumberStyles.Any, CultureInfo.CurrentCulture, out result))
            {
                return true;
            }

            // This second attempt uses the invariant culture for cultures whose decimal separator
            // is neither "." nor ",", where no rewrite took place.
            if (double.TryParse(input, NumberStyles.Any, CultureInfo.InvariantCulture, out result))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Converts each item into the same position of a new array. Null entries become empty
        /// messages, so the lengths always match.
        /// </summary>
        public static ChangedItemProto[] CovertToChangedItemsProto(ChangedItem[] items)
        {
            ChangedItemProto[] protoItems = new ChangedItemProto[items.Length];
            for (int i = 0; i < items.Length; i++)
            {
                protoItems[i] = CovertToChangedItemProto(items[i]);
            }
            return protoItems;
        }

        /// <summary>
        /// Builds a wire message from a changed item. A null item gives an empty message, and a
        /// null Value leaves the message's Value at its default.
        /// </summary>
        public static ChangedItemProto CovertToChangedItemProto(ChangedItem item)
        {
            if (item == null)
                return new ChangedItemProto();

            var proto = new ChangedItemProto {
                ViewerId = item.ViewerId.ToString(),
                Key = item.Key,
                EventHashCode = item.EventHashCode,
                PropertyIndex = item.PropertyIndex
            };
            if (item.Value != null)
            {
                // The value is sent as ToString under the current culture. No type code is
                // written, so the receiver gets text only.
                proto.Value = item.Value.ToString();
            }
            return proto;
        }

        /// <summary>
        /// Reverse of CovertToChangedItemsProto: it keeps array length and order, and null entries
        /// become empty ChangedItems.
        /// </summary>
        public static ChangedItem[] CovertToChangedItems(ChangedItemProto[] protoItems)
        {
            ChangedItem[] items = new ChangedItem[protoItems.Length];
            for (int i = 0; i < protoItems.Length; i++)
            {
                items[i] = CovertToChangedItem(protoItems[i]);
            }
            return items;
        }

        /// <summary>
        /// Rebuilds a ChangedItem from its message, keeping Value as a string.
        /// </summary>
        public static ChangedItem CovertToChangedItem(ChangedItemProto item)
        {
            if (item == null)
                return new ChangedItem();

            var tag = new ChangedItem();
            var index = item.PropertyIndex;
            byte propIndex = 0;
            // The TryParse result is ignored on purpose. A PropertyIndex outside 0 to 255 leaves
            // propIndex at 0, so for example 300 is stored as 0.
            byte.TryParse(index.ToString(), out propIndex);
            tag.PropertyIndex = propIndex;

            if (item.Value != null)
            {
                tag.Value = item.Value.ToString();
            }

            tag.Key = item.Key;
            tag.EventHashCode = item.EventHashCode;

            // As in CovertToChangedItemWithTypeServer, an empty ViewerId leaves the Guid unset and
            // a malformed one throws FormatException. Here the exception reaches the caller.
            if (!string.IsNullOrEmpty(item.ViewerId))
            {
                tag.ViewerId = new Guid(item.ViewerId.ToString());
            }

            return tag;
        }

        /// <summary>
        /// Parses date text by trying, in order: the literal zero-date string, the historics
        /// format, the general date-time format, the project date format with TimeFormat, then
        /// versions of that format with single-digit month, single-digit day, or both. After that
        /// it tries culture-dependent DateTime.TryParse. Every exact attempt uses the invariant
        /// culture. The first match wins, so when the patterns overlap, the order decides the
        /// result.
        /// </summary>
        public static DateTime ConvertToDatetime(string value)
        {
            DateTime dateTime = default(DateTime);

            try
            {
                // This exact text stands for an unset date and maps to default(DateTime) without
                // trying any format.
                if (value.ToString() == "01/01/01 00:00:00")
                {
                    dateTime = default(DateTime);
                }
                else if (DateTime.TryParseExact(value, ProjectSettingsHandler.DateTimeHistoricsFormatWithSeparator, CultureInfo.InvariantCulture, DateTimeStyles.None, out var dtResultHist))
                {
                    dateTime = dtResultHist;
                }
                else if (DateTime.TryParseExact(value, ProjectSettingsHandler.DateTimeFormatWithSeparator, CultureInfo.InvariantCulture, DateTimeStyles.None, out var dtResult0))
                {
                    dateTime = dtResult0;
                }
                else if (DateTime.TryParseExact(value, ProjectSettingsHandler.DateFormat + " " + ProjectSettingsHandler.TimeFormat, CultureInfo.InvariantCulture, DateTimeStyles.None, out var dtResult))
                {
                    dateTime = dtResult;
                }
                else if (DateTime.TryParseExact(value, ProjectSettingsHandler.DateFormat.Replace("MM", "M") + " " + ProjectSettingsHandler.TimeFormat, CultureInfo.InvariantCulture, DateTimeStyles.None, out var dtResult1))
                {
                    dateTime = dtResult1;
                }
                else if (DateTime.TryParseExact(value, ProjectSettingsHandler.DateFormat.Replace("dd", "d") + " " + ProjectSettingsHandler.TimeFormat, CultureInfo.InvariantCulture, DateTimeStyles.None, out var dtResult11))
                {
                    dateTime = dtResult11;
                }
                else if (DateTime.TryParseExact(value, ProjectSettingsHandler.DateFormat.Replace("MM", "M").Replace("dd", "d") + " " + ProjectSettingsHandler.TimeFormat, CultureInfo.InvariantCulture, DateTimeStyles.None, out var dtResult2))
                {
                    dateTime = dtResult2;
                }
                else if (DateTime.TryParse(value, out var dtResult3))
                {
                    dateTime = dtResult3;
                }
                else
                {
                    // When every attempt fails, Convert.ToDateTime is the last resort and throws
                    // FormatException on text it cannot read.
                    dateTime = Convert.ToDateTime(value);
                }
            }
            catch
            {
                // Any exception from the block above also lands here, including the
                // NullReferenceException a null value raises at value.ToString().
                // Convert.ToDateTime then returns DateTime.MinValue for null, and for other text
                // it rethrows whatever it cannot parse.
                dateTime = Convert.ToDateTime(value);
            }

            return dateTime;
        }

        /// <summary>
        /// Widens each byte to an int in the same position, for example 255 becomes 255. The output
        /// has the same length as the input.
        /// </summary>
        public static int[] ConvertToArrayInt(byte[] array)
        {
            int[] intArray = new int[array.Length];
            for (int i = 0; i < array.Length; i++)
            {
                intArray[i] = Convert.ToInt32(array[i]);
            }
            return intArray;
        }

        /// <summary>
        /// Copies each filter key with its values into a repeated message entry, in the filter's
        /// enumeration order.
        /// </summary>
        public static TagsFilterProto ConvertToTagFilterProto(TagsFilter filter)
        {
            var proto = new TagsFilterProto();

            foreach (var item in filter.Filters)
            {
                var filterItem = new TagsFilterItemProto();
                filterItem.Key = item.Key;
                foreach (var t in item.Value)
                {
                    filterItem.Values.Add(t);
                }
                proto.Filters.Add(filterItem);
            }

            return proto;
        }

        /// <summary>
        /// Converts each message into the same array position. Null entries become null
        /// MessageData.
        /// </summary>
        public static MessageData[] ConvertToMessageDatasProto(MessageDataProto[] protos)
        {
            var lmessages = new MessageData[protos.Length];
            for (int i = 0; i < protos.Length; i++)
            {
                lmessages[i] = ConvertToMessageData(protos[i]);
            }
            return lmessages;
        }

        /// <summary>
        /// Rebuilds a log message. Message and File go through the constructor, and the other
        /// fields are set directly afterward.
        /// </summary>
        public static MessageData ConvertToMessageData(MessageDataProto proto)
        {
            if (proto == null)
                return null;
            var m = new MessageData( proto.Message, proto.File);
            // A missing Date gives default(DateTime). Its Kind is Unspecified, so the check below
            // leaves it unchanged.
            var date = proto.Date == null ? default(DateTime) : proto.Date.ToDateTime();
            // Timestamp.ToDateTime returns a UTC DateTime, so a sent date is shown in local time.
            // ConvertToMessageDataProto makes the reverse change.
            m.m_dtMessageDate = date.Kind == DateTimeKind.Utc ? date.ToLocalTime() : date;
            // Type and Severity arrive as ints and are parsed from their numeric text. For
            // example, 2 becomes "2", and Enum.Parse accepts it even when no member has that
            // value.
            m.m_Type = (MessageType)Enum.Parse(typeof(MessageType), proto.Type.ToString());
            m.m_sFilePath = proto.Path;
            m.m_Reference = ConvertEditorReference(proto.Reference);
            m.m_Severity = (LogLevel.MessageSeverity)Enum.Parse(typeof(LogLevel.MessageSeverity), proto.Severity.ToString());
            m.m_sLine = proto.Line;
            m.m_sExceptionMessage = proto.ExceptionMessage;
            m.m_sExceptionStackTrace = proto.ExceptionStrackTrace;
            return m;
        }

        /// <summary>
        /// Builds the wire form of a log message. Null strings become "" because protobuf string
        /// fields do not accept null.
        /// </summary>
        public static MessageDataProto ConvertToMessageDataProto(MessageData data)
        {
            if (data == null)
                return null;
            MessageDataProto proto = new MessageDataProto();
            // Timestamp.FromDateTime accepts only UTC DateTimes, so the local message date is
            // converted first.
            proto.Date = Google.Protobuf.WellKnownTypes.Timestamp.FromDateTime(data.m_dtMessageDate.ToUniversalTime());
            proto.Message = data.m_sMessage == null ? "" : data.m_sMessage;
            proto.Type = (int)data.m_Type;
            proto.File = data.m_sFile == null ? "" : data.m_sFile;
            proto.Path = data.m_sFilePath == null ? "" : data.m_sFilePath;
            proto.Reference = ConvertEditorReferenceProto(data.m_Reference);
            proto.Date = Google.Protobuf.WellKnownTypes.Timestamp.FromDateTime(data.m_dtMessageDate.ToUniversalTime());
            proto.Severity = (int)data.m_Severity;
            proto.Line = data.m_sLine == null ? "" : data.m_sLine;
            proto.ExceptionMessage = data.m_sExceptionMessage == null ? "" : data.m_sExceptionMessage;
            proto.ExceptionStrackTrace = data.m_sExceptionStackTrace == null ? "" : data.m_sExceptionStackTrace;
            return proto;
        }

        /// <summary>
        /// Rebuilds an editor reference from its message. The Type text must equal
        /// "RuntimeReference" to produce a RuntimeReference with its Source. Any other type name,
        /// or a null message, gives a plain EditorReference with no Source.
        /// </summary>
        private static EditorReference ConvertEditorReference(object c)
        {
            EditorReference reference = new EditorReference();
            if (c != null)
            {
                if (((EditorReferenceProto)c).Type == "RuntimeReference")
                {
                    reference = new RuntimeReference()
                    {
                        Source = (RuntimeSource)Enum.Parse(typeof(RuntimeSource), ((EditorReferenceProto)c).Source.ToString())
                    };
                }
            }
            return reference;
        }

        /// <summary>
        /// Writes the reference's runtime class name into Type, which ConvertEditorReference
        /// compares when reading it back. Source is -1 except for a RuntimeReference. A null
        /// reference leaves all fields at their message defaults.
        /// </summary>
        private static EditorReferenceProto ConvertEditorReferenceProto(object c)
        {
            EditorReferenceProto reference = new EditorReferenceProto();
            if (c != null)
            {
                string t = c.GetType().Name;
                reference.Type = t;
                reference.Source = -1;
                if (t == "RuntimeReference")
                {
                    reference.Source = (int)((RuntimeReference)c).Source;
                }
            }
            return reference;
        }

        /// <summary>
        /// Returns null, meaning no per-document filter, when the project's RuntimeLoggerSourceAll
        /// setting is on or when no dictionary is given. Otherwise each key becomes a DocType with
        /// its document names, in dictionary order.
        /// </summary>
        public static List<DriverConfigureds> ConvertToListOfDriverConfigureds(Dictionary<string, List<string>> driverConfigureds)
        {
            if (ProjectSettingsHandler.RuntimeLoggerSourceAll ||
                driverConfigureds == null)
                return null;

            var res = new List<DriverConfigureds>();
            foreach (var documentsConfigured in driverConfigureds)
            {
                var item = new DriverConfigureds();
                item.DocType = documentsConfigured.Key;
                foreach (var docName in documentsConfigured.Value)
                    item.DocsName.Add(docName);

                res.Add(item);
            }

            return res;
        }

        /// <summary>
        /// Same flow as ConvertToListOfDriverConfigureds, with the key stored as RuleSet instead of
        /// DocType.
        /// </summary>
        public static List<RbsConfigureds> ConvertToListOfRbsConfigureds(Dictionary<string, List<string>> rbsConfigureds)
        {
            if (ProjectSettingsHandler.RuntimeLoggerSourceAll ||
                rbsConfigureds == null)
                return null;

            var res = new List<RbsConfigureds>();
            foreach (var documentsConfigured in rbsConfigureds)
            {
                var item = new RbsConfigureds();
                item.RuleSet = documentsConfigured.Key;
                foreach (var docName in documentsConfigured.Value)
                    item.DocsName.Add(docName);
                res.Add(item);
            }

            return res;
        }

        #region Protos to Objects

        /// <summary>
        /// Converts each user message in order. A null list throws, because foreach dereferences
        /// it.
        /// </summary>
        public static List<User> ConvertToUsers(List<UserProto> lUsersProto)
        {
            var list = new List<User>();
            foreach (var item in lUsersProto)
            {
                list.Add(ConvertToUser(item));
            }
            return list;
        }

        /// <summary>
        /// Copies a user and its profile from the message. The id and password go through the User
        /// methods shown, not through property setters.
        /// </summary>
        private static User ConvertToUser(object c)
        {
            var user = new User();
            user.SetId(((UserProto)c).Id);

            user.IsDomainUser = ((UserProto)c).IsDomainUser;
            user.Login = ((UserProto)c).Login;
            user.Name = ((UserProto)c).Name;
            user.setPasswordFromProto(((UserProto)c).Password);
            user.UserProfile = ConvertToProfiles(((UserProto)c).UserProfile);
            // The last password change arrives as a UTC Timestamp and is stored in local time.
            // OldPasswords is copied into a new list, so later changes to the message do not
            // affect it.
            user.LastPasswordChanged = ((UserProto)c).LastPasswordChanged.ToDateTime().ToLocalTime();
            user.FirstLogin = ((UserProto)c).FirstLogin;
            user.OldPasswords = ((UserProto)c).OldPasswords.ToList();

            return user;
        }

        /// <summary>
        /// Copies the profile's identity and each permission flag one by one. A flag added to
        /// ProfileProto has to be added here, or it keeps the Profile default.
        /// </summary>
        private static Profile ConvertToProfiles(object c)
        {
            var userProfile = new Profile
            {
                Name = ((ProfileProto)c).Name
            };
            userProfile.SetId(((ProfileProto)c).Id);

            userProfile.DomainName = ((ProfileProto)c).DomainName;
            userProfile.IsReadOnly = ((ProfileProto)c).IsReadOnly;
            userProfile.IsDomainProfile = ((ProfileProto)c).IsDomainProfile;
            userProfile.CanCloseGraphics = ((ProfileProto)c).CanCloseGraphics;
            userProfile.CanEditDoAction = ((ProfileProto)c).CanEditDoAction;
            userProfile.CanEsign = ((ProfileProto)c).CanEsign;
            userProfile.CanOpenGraphics = ((ProfileProto)c).CanOpenGraphics;
            userProfile.CanOpenTaskManager = ((ProfileProto)c).CanOpenTaskManager;
            userProfile.CanShutdownApp = ((ProfileProto)c).CanShutdownApp;
            userProfile.CanStartApp = ((ProfileProto)c).CanStartApp;
            userProfile.CanSwitchTask = ((ProfileProto)c).CanSwitchTask;

            return userProfile;
        }

        /// <summary>
        /// Builds the object-level security tree. A null message gives null, and each missing
        /// sub-message gives a null entry through the helpers below.
        /// </summary>
        public static IObjectSecurity ConvertObjectSecurity(ObjectSecurityProto proto)
        {
            if (proto == null)
                return null;

            var sec = new ObjectSecurity()
            {
                ParentSecurity = ConveryGraphicSecurity(proto.ParentSecurity),
                CanEditDoAction = ConvertLocalSecurityConfig(proto.CanEditDoAction),
                CanEsign = ConvertLocalSecurityConfig(proto.CanEsign),
                AuditMessage = proto.AuditMessage
            };

            return sec;
        }

        /// <summary>
        /// Copies the three graphic-level permission configs. The name is spelled as it is called
        /// above.
        /// </summary>
        private static IGraphicSecurity ConveryGraphicSecurity(object c)
        {
            if (c == null)
                return null;

            var graphic = new GraphicSecurity()
            {
                CanCloseThisGraphic = ConvertLocalSecurityConfig(((GraphicSecurityProto)c).CanCloseThisGraphic),
                CanEditDoAction  = ConvertLocalSecurityConfig(((GraphicSecurityProto)c).CanEditDoAction),
                CanOpenThisGraphic = ConvertLocalSecurityConfig(((GraphicSecurityProto)c).CanOpenThisGraphic),
            };

            return graphic;
        }
        private static LocalSecurityConfig ConvertLocalSecurityConfig(object c)
        {
            if (c == null)
                return null;

            var local = new LocalSecurityConfig();
            // The wire int is cast straight to EPermissionType without a range check, so an
            // unknown number is kept as an undefined enum value.
            local.Type = (EPermissionType)((LocalSecurityConfigProto)c).Type;
            local.Permissions = new Dictionary<long, bool>();

            foreach (var item in ((LocalSecurityConfigProto)c).Permissions)
            {
                // MapField keys are unique, so Dictionary.Add cannot throw on a duplicate here.
                local.Permissions.Add(item.Key, item.Value);
            }

            return local;
        }

        #endregion

        #region EventAlarmHist
        /// <summary>
        /// Rebuilds an event and converts its UTC Timestamp to local time.
        /// </summary>
        public static EventItem ConvetToEventItem(EventItemProto itemProto)
        {
            return new EventItem
            {
                MessageString = itemProto.Message,
                GroupString = itemProto.Group,
                PriorityInt = itemProto.Priority,
                EventTime = itemProto.EventTime.ToDateTime().ToLocalTime()
            };
        }

        /// <summary>
        /// Reverse of ConvetToEventItem. The time is made UTC for Timestamp.FromDateTime, and a
        /// null group is sent as "".
        /// </summary>
        public static EventItemProto ConvetToEventItemProto(EventItem item)
        {
            var proto = new EventItemProto
            {
                EventTime = Google.Protobuf.WellKnownTypes.Timestamp.FromDateTime(item.EventTime.ToUniversalTime()),
                Group = item.GroupString == null ? "" : item.GroupString,
                Message = item.MessageString,
                Priority = item.PriorityInt
            };
            return proto;
        }

        /// <summary>
        /// Turns a tag-keyed map of history lists into a dictionary of arrays, keeping the order of
        /// the items within each key.
        /// </summary>
        public static Dictionary<string, HistoryItem[]> ConvertToDicHistoryItems(Google.Protobuf.Collections.MapField<string, HistoryItemsProto> mapItems)
        {
            var result = new Dictionary<string, HistoryItem[]>();

            foreach (var item in mapItems)
            {
                var list = new List<HistoryItem>();
                foreach (var protoItem in item.Value.Items)
                {
                    var historyItem = ConvertToHistoryItem(protoItem);
                    list.Add(historyItem);
                }
                result.Add(item.Key, list.ToArray());
            }

            return result;
        }

        /// <summary>
        /// Copies one history sample. Its timestamp is converted from UTC to local time.
        /// </summary>
        public static HistoryItem ConvertToHistoryItem(HistoryItemProto protoItem)
        {
            return new HistoryItem
            {
                Timestamp = protoItem.Timestamp.ToDateTime().ToLocalTime(),
                Quality  = protoItem.Quality,
                Value = protoItem.Value
            };
        }

        /// <summary>
        /// Same shape as ConvertToDicHistoryItems, but each entry is handed to
        /// AlarmEngItem.Deserialize instead of being mapped field by field.
        /// </summary>
        public static Dictionary<string, AlarmEngItem[]> ConvertToDicAlarmItems(Google.Protobuf.Collections.MapField<string, AlarmItemsProto> mapItems)
        {
            var result = new Dictionary<string, AlarmEngItem[]>();

            foreach (var item in mapItems)
            {
                var list = new List<AlarmEngItem>();
                foreach (var protoItem in item.Value.Items)
                {
                    var alarm = AlarmEngItem.Deserialize(protoItem);
                    list.Add(alarm);
                }
                result.Add(item.Key, list.ToArray());
            }

            return result;
        }

        /// <summary>
        /// Each string is passed to EventEngItem.Deserialize in order. Despite the parameter name,
        /// the input is a plain list.
        /// </summary>
        public static List<EventEngItem> ConvertToListEventItems(List<string> mapItems)
        {
            var result = new List<EventEngItem>();

            foreach (var protoItem in mapItems)
            {
                var item = EventEngItem.Deserialize(protoItem);
                result.Add(item);
            }

            return result;
        }
        #endregion

        #region Database
        /// <summary>
        /// Copies each connection name and value pair into an array sized from dic.Count, filled in
        /// dictionary enumeration order.
        /// </summary>
        public static DbConnectionDictionary[] ConvertToDbConnectionDictionary(Dictionary<string, string> dic)
        {
            var lsconnections = new DbConnectionDictionary[dic.Count];
            int i = 0;
            foreach (var connection in dic)
            {
                var con = new DbConnectionDictionary();
                con.Key = connection.Key;
                con.Value = connection.Value;
                lsconnections[i] = con;
                i++;
            }
            return lsconnections;
        }
        #endregion

        /// <summary>
        /// One message per tag, pairing the tag name with its deadband value.
        /// </summary>
        public static List<TagDeadbandProto> ConvertToListTagDeadbandProto(Dictionary<string, double> tags)
        {
            var list = new List<TagDeadbandProto>();
            foreach (var tag in tags)
            {
                list.Add(new TagDeadbandProto() { TagName = tag.Key, Deadband = tag.Value });
            }
            return list;
        }

        /// <summary>
        /// One message per tag, carrying the list of alarm type numbers for that tag in their
        /// original order.
        /// </summary>
        public static List<UpdateTagProto> ConvertDicToUpdateTagProto(Dictionary<string, List<int>> dic)
        {
            var result = new List<UpdateTagProto>();
            foreach (var item in dic)
            {
                var proto = new UpdateTagProto();
                proto.TagName = item.Key;
                foreach (var alarmType in item.Value)
                {
                    proto.AlarmTypes.Add(alarmType);
                }
                result.Add(proto);
            }
            return result;
        }

        /// <summary>
        /// Turns each pair of tag name and AlarmFields into a message, sending the field as its int
        /// value.
        /// </summary>
        public static List<AlarmItemProto> ConvertListToAlarmItemProto(List<Tuple<string, AlarmFields>> listProto)
        {
            var listProtoItems = new List<AlarmItemProto>();
            foreach (var item in listProto)
            {
                var itemProto = new AlarmItemProto();
                itemProto.TagName = item.Item1;
                itemProto.Field = (int)item.Item2;
                listProtoItems.Add(itemProto);
            }
            return listProtoItems;
        }

        /// <summary>
        /// An overload with the same name that converts a history filter. A null filter gives an
        /// empty message. Null sort property or direction values become "" because protobuf strings
        /// do not accept null.
        /// </summary>
        public static AlarmHistFilterProto ConvertListToAlarmItemProto(AlarmHistFilter alarmHistFilterProto)
        {
            if (alarmHistFilterProto == null)
            {
                return new AlarmHistFilterProto();
            }

            var items = ConvertToListFilterProto(alarmHistFilterProto.Filters);

            var filterProto = new AlarmHistFilterProto
            {
                Limit = alarmHistFilterProto.Limit,
                Offset = alarmHistFilterProto.Offset,
                SortProperty = alarmHistFilterProto.SortProperty == null ? "" : alarmHistFilterProto.SortProperty,
                SortDirection = alarmHistFilterProto.SortDirection == null ? "" : alarmHistFilterProto.SortDirection,
            };

            filterProto.Filters.Add(items);

            return filterProto;
        }

        /// <summary>
        /// Turns each key and its list of values into a FilterProto, drops null values and sends
        /// the rest as ToString text. Example: {"Priority": [1, null, "3"]} becomes Key "Priority"
        /// with Values ["1", "3"]. A null dictionary gives an empty list.
        /// </summary>
        public static List<FilterProto> ConvertToListFilterProto(Dictionary<string, List<object>> dic)
        {
            var listProtoItems = new List<FilterProto>();
            if (dic == null)
                return listProtoItems;

            foreach (var item in dic)
            {
                var list = new List<string>();
                foreach (var obj in item.Value)
                {
                    if (obj != null)
                        list.Add(obj.ToString());
                }

                listProtoItems.Add(new FilterProto()
                {
                    Key = item.Key,
                    Values = { list }
                });
            }
            return listProtoItems;
        }

        /// <summary>
        /// One ConfigurationItem per dictionary entry, pairing name and value.
        /// </summary>
        public static List<ConfigurationItem> ConvertDicToConfigurationItem(Dictionary<string, string> dic)
        {
            var listResult = new List<ConfigurationItem>();
            foreach (var item in dic)
            {
                var proto = new ConfigurationItem();
                proto.Name = item.Key;
                proto.Value = item.Value;
                listResult.Add(proto);
            }
            return listResult;
        }

        /// <summary>
        /// For each tag, turns its inner settings dictionary into ConfigurationItems through
        /// ConvertDicToConfigurationItem and appends them to Config.
        /// </summary>
        public static List<AppendTagsDriverProto> ConvertDicToAppendTagsDriverProto(Dictionary<string, Dictionary<string, string>> dic)
        {
            var result = new List<AppendTagsDriverProto>();
            foreach (var item in dic)
            {
                var proto = new AppendTagsDriverProto();
                proto.TagName = item.Key;
                foreach (var config in ConvertDicToConfigurationItem(item.Value))
                {
                    proto.Config.Add(config);
                }
                result.Add(proto);
            }
            return result;
        }

        /// <summary>
        /// Copies each driver tag's name and type, then adds its communication settings as key and
        /// value items.
        /// </summary>
        public static List<TagIntegrationItem> ConvertToTagIntegrationItems(List<Kernel.Helpers.Drivers.TagIntegrationItem> tags)
        {
            var result = new List<TagIntegrationItem>();
            foreach (var tag in tags)
            {
                var proto = new TagIntegrationItem();
                proto.TagName = tag.TagName;
                proto.TagType = tag.TagType;
                foreach (var item in ConvertToTagIntegrationCommItems(tag.Comm))
                {
                    proto.Comm.Add(item);
                }
                result.Add(proto);
            }

            return result;
        }

        public static List<TagIntegrationCommItem> ConvertToTagIntegrationCommItems(Dictionary<string, string> dic)
        {
            var listResult = new List<TagIntegrationCommItem>();
            foreach (var item in dic)
            {
                var proto = new TagIntegrationCommItem();
                proto.Key = item.Key;
                proto.Value = item.Value;
                listResult.Add(proto);
            }
            return listResult;
        }

        /// <summary>
        /// Copies each audit item's values into a new inner list, one list per item in the same
        /// order. The values are shared, not copied.
        /// </summary>
        public static List<List<object>> ConvertAuditValues(List<AuditItem> auditItems)
        {
            var list = new List<List<object>>();

            foreach (var item in auditItems)
            {
                var auditValues = new List<object>();
                foreach (var value in item.Values)
                {
                    auditValues.Add(value);
                }
                list.Add(auditValues);
            }

            return list;
        }

        /// <summary>
        /// Same shape for database rows, except that a null list gives an empty result instead of
        /// throwing.
        /// </summary>
        public static List<List<string>> ConvertDatabaseValues(List<Kernel.DataBaseHelper.DbItem> dbItems)
        {
            var list = new List<List<string>>();

            if (dbItems != null)
            {
                foreach (var item in dbItems)
                {
                    var dbValues = new List<string>();
                    foreach (var value in item.DbValues)
                    {
                        dbValues.Add(value);
                    }
                    list.Add(dbValues);
                }
            }

            return list;
        }

        public static List<DataWatcherItem> ConvertToListDataWatcherItem(List<DataWatcherItemProto> protos)
        {
            var list = new List<DataWatcherItem>();
            foreach (var item in protos)
            {
                list.Add(ConvertToDataWatcherItem(item));
            }
            return list;
        }

        public static DataWatcherItem ConvertToDataWatcherItem(DataWatcherItemProto proto)
        {
            // RowType arrives as an int and is cast to RowStructType without a range check.
            return new DataWatcherItem(proto.TagName, (Kernel.Tag.RowStructType) proto.RowType, proto.Type, proto.Index);
        }

        #region notifications
        /// <summary>
        /// Copies the email settings. Optional text becomes "" when null, and the SMTP port is sent
        /// as its text form.
        /// </summary>
        public static EmailSettingProto ConvertToEmailSettingProto(ConfigSuite.Notifications.EmailSetting emailSetting)
        {
            var proto = new EmailSettingProto
            {
                Alias = emailSetting.Alias,
                Email = emailSetting.Email,
                Username = emailSetting.UserName == null ? "" : emailSetting.UserName,
                Password = emailSetting.Password == null ? "" : emailSetting.Password,
                DisplayName = emailSetting.DisplayName == null ? "" : emailSetting.DisplayName,
                SmtpHost = emailSetting.SmtpClientHost == null ? "" : emailSetting.SmtpClientHost,
                SmtpPort = emailSetting.SmtpClientPort.ToString(),
            };
            return proto;
        }

        /// <summary>
        /// Copies the WhatsApp settings. The account SID is sent as "" when it is null.
        /// </summary>
        public static WhatsAppSettingProto ConvertToWhatsAppSettingProto(ConfigSuite.Notifications.WhatsAppSetting whatsAppSetting)
        {
            var proto = new WhatsAppSettingProto
            {
                Alias = whatsAppSetting.Alias,
                PhoneNumber = whatsAppSetting.Phone,
                TwilioAccountSID = whatsAppSetting.TwilioAccountSID == null ? "" : whatsAppSetting.TwilioAccountSID,
            };
            return proto;
        }
        #endregion
    }
}
