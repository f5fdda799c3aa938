/*
 * Holds one alarm record for the alarm history as a plain data object. The constructors copy every
 * field from a live alarm, and the data-contract properties expose those fields for serialization.
 * Start, return and acknowledge times are stored as given but passed through TimeZoneHelper each
 * time they are read. OrderTime gives a sort key for the record, and ConvertToCsvLineFields turns
 * it into a CSV row. The ITagProperty members return null and the notification, check, ack and
 * dispose methods have empty bodies, so the object holds only the values copied into it.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using Microsoft.CSharp.RuntimeBinder;
using System.Runtime.Serialization.Json;
using System.Text.Json;
using Kernel.Helpers;
using System.Runtime.Serialization;
using System.ServiceModel;
using Kernel.Tag;
using System.Globalization;
using System.Linq.Expressions;
using ProtoBuf;
using ConfigSuite.ProjectSettings;

namespace Kernel.Alarm
{
    /// <summary>
    /// ProtoInclude declares AlarmEngItem as a subtype of this class for protobuf-net, serialized
    /// under field number 1020, so AlarmEngItem instances can travel through a field typed as this
    /// base class.
    /// </summary>
    [Serializable]
    [DataContract(Name = "AlarmHistItem", Namespace = "Kernel.Alarm")]
    [ProtoInclude(1020, typeof(AlarmEngItem))]
    public class AlarmHistItem : IOrderedAlarmEvent, IExportToCsv, IAlarm, ICloneable, IDisposable
    {
        /// <summary>
        /// Extension (without the dot) of the alarm history files in the project Alarms folder.
        /// </summary>
        public const string HistoryFileExtension = "ALR";

        /// <summary>
        /// The DataMember Order values, not the order of declaration, set the element order in
        /// data-contract output: TagDescription (12) and TagValue (13) are written after
        /// GroupString (11), even though they are declared earlier.
        /// </summary>
        [DataMember(Name = "TagName", Order = 1)]
        public String TagName
        {
            get
            {
                return _TagName;
            }
            set
            {
                _TagName = value;
            }
        }

        private String _TagName;
        [DataMember(Name = "TagDescription", Order = 12)]
        public String TagDescription
        {
            get
            {
                return _TagDescription;
            }
            set
            {
                _TagDescription = value;
            }
        }

        private String _TagDescription;
        [DataMember(Name = "TagValue", Order = 13)]
        public String TagValue
        {
            get
            {
                return _TagValue;
            }
            set
            {
                _TagValue = value;
            }
        }

        private String _TagValue;
        [DataMember(Name = "AlarmType", Order = 2)]
        public AlarmFields AlarmType
        {
            get
            {
                return _AlarmType;
            }
            set
            {
                _AlarmType = value;
            }
        }

        private AlarmFields _AlarmType;
        [DataMember(Name = "Type", Order = 3)]
        public String Type
        {
            get
            {
                return _Type;
            }
            set
            {
                _Type = value;
            }
        }

        private String _Type;
        /// <summary>
        /// The setter stores the value unchanged, while the getter converts it through
        /// TimeZoneHelper on every read, so a value set and then read back can differ.
        /// Serialization reads through the getter, so it writes the converted time, and
        /// deserialization stores that time as is.
        /// </summary>
        [DataMember(Name = "StartTime", Order = 4)]
        public DateTime StartTimeDate
        {
            get
            {
                return TimeZoneHelper.GetDateFromTimeZone(_StartTime);
            }
            set
            {
                _StartTime = value;
            }
        }

        private DateTime _StartTime;

        /// <summary>
        /// Both a null backing value and DateTime.MinValue read back as null, so MinValue acts as
        /// "no return yet". Any other value is converted through TimeZoneHelper in the same way as
        /// the start time.
        /// </summary>
        [DataMember(Name = "ReturnTime", Order = 5)]
        public DateTime? ReturnTimeDate
        {
            get
            {
                if (!(_ReturnTime.HasValue))
                    return default(DateTime?);
                if (_ReturnTime.HasValue && _ReturnTime.Value == DateTime.MinValue)
                    return default(DateTime?);
                return TimeZoneHelper.GetDateFromTimeZone(_ReturnTime.Value);
            }
            set
            {
                _ReturnTime = value;
            }
        }

        private DateTime? _ReturnTime;

        /// <summary>
        /// Follows the same rule as ReturnTimeDate: null or DateTime.MinValue reads as null,
        /// meaning not acknowledged, and any other value is converted through TimeZoneHelper.
        /// </summary>
        [DataMember(Name = "AckTime", Order = 6)]
        public DateTime? AckTimeDate
        {
            get
            {
                if (!(_AckTime.HasValue))
                    return default(DateTime?);
                if (_AckTime.HasValue && _AckTime.Value == DateTime.MinValue)
                    return default(DateTime?);
                return TimeZoneHelper.GetDateFromTimeZone(_AckTime.Value);
            }
            set
            {
                _AckTime = value;
            }
        }

        private DateTime? _AckTime;
        /// <summary>
        /// Serialized under the name "State" rather than the property name, and LastAlarmStateEnum
        /// under "LastState".
        /// </summary>
        [DataMember(Name = "State", Order = 7)]
        public EnumAlarmState AlarmStateEnum
        {
            get
            {
                return _AlarmState;
            }
            set
            {
                _AlarmState = value;
            }
        }

        private EnumAlarmState _AlarmState;
        [DataMember(Name = "LastState", Order = 8)]
        public EnumAlarmState LastAlarmStateEnum
        {
            get
            {
                return _LastAlarmState;
            }
            set
            {
                _LastAlarmState = value;
            }
        }

        private EnumAlarmState _LastAlarmState;
        [DataMember(Name = "PriorityInt", Order = 9)]
        public int PriorityInt
        {
            get
            {
                return _Priority;
            }
            set
            {
                _Priority = value;
            }
        }

        private int _Priority;
        [DataMember(Name = "MessageString", Order = 10)]
        public String MessageString
        {
            get
            {
                return _MessageString;
            }
            set
            {
                _MessageString = value;
            }
        }

        private String _MessageString;
        [DataMember(Name = "GroupString", Order = 11)]
        public String GroupString
        {
            get
            {
                return _GroupString;
            }
            set
            {
                _GroupString = value;
            }
        }

        private String _GroupString;
        /// <summary>
        /// Exposed and serialized as "Commentary", although the backing field is _Commentaire.
        /// </summary>
        [DataMember(Name = "Commentary", Order = 14)]
        public String Commentary
        {
            get
            {
                return _Commentaire;
            }
            set
            {
                _Commentaire = value;
            }
        }

        private String _Commentaire;

        /// <summary>
        /// This and every other ITagProperty member below return null. Code that reads alarm data
        /// through these tag-bound properties gets null here, and the record's values are only
        /// available through the plain typed properties above.
        /// </summary>
        public ITagProperty Priority
        {
            get
            {
                return null;
            }
        }

        public ITagProperty Message
        {
            get
            {
                return null;
            }
        }

        public ITagProperty Group
        {
            get
            {
                return null;
            }
        }

        public ITagProperty StartTime
        {
            get
            {
                return null;
            }
        }

        public ITagProperty ReturnTime
        {
            get
            {
                return null;
            }
        }

        public ITagProperty AckTime
        {
            get
            {
                return null;
            }
        }

        public ITagProperty AlarmState
        {
            get
            {
                return null;
            }
        }

        public ITagProperty LastAlarmState
        {
            get
            {
                return null;
            }
        }

        public ITagProperty Active
        {
            get
            {
                return null;
            }
        }

        public ITagProperty Ack
        {
            get
            {
                return null;
            }
        }

        /// <summary>
        /// Left empty, so no tag-bound properties are set up for a history record. It is virtual,
        /// so a subclass can override it.
        /// </summary>
        public virtual void initProperties(ITag tag)
        {
        }

        /// <summary>
        /// The string fields set to empty here read as "" instead of null in CSV output. TagName,
        /// TagDescription and Type are not initialized and stay null until they are set.
        /// </summary>
        public AlarmHistItem()
        {
            _TagValue = string.Empty;
            _MessageString = string.Empty;
            _GroupString = string.Empty;
            _Commentaire = string.Empty;
        }

        /// <summary>
        /// Copies every field from the source alarm. The empty-string defaults are overwritten by
        /// whatever the source returns, so null strings from the source stay null. OriginalName is
        /// not copied, so it falls back to TagName.
        /// </summary>
        public AlarmHistItem(IAlarm alarmItem)
        {
            _TagValue = string.Empty;
            _MessageString = string.Empty;
            _GroupString = string.Empty;
            _Commentaire = string.Empty;
            MessageString = alarmItem.MessageString;
            PriorityInt = alarmItem.PriorityInt;
            LastAlarmStateEnum = alarmItem.LastAlarmStateEnum;
            AlarmType = alarmItem.AlarmType;
            TagDescription = alarmItem.TagDescription;
            AlarmStateEnum = alarmItem.AlarmStateEnum;
            TagValue = alarmItem.TagValue;
            GroupString = alarmItem.GroupString;
            AckTimeDate = alarmItem.AckTimeDate;
            Commentary = alarmItem.Commentary;
            ReturnTimeDate = alarmItem.ReturnTimeDate;
            TagName = alarmItem.TagName;
            StartTimeDate = alarmItem.StartTimeDate;
            // For an EnumerationAlarm the stored Type is its EnumerationType, not its Type
            // property. Every other IAlarm supplies its own Type.
            var enumeration = alarmItem as EnumerationAlarm;
            Type = enumeration != null ? enumeration.EnumerationType : alarmItem.Type;
        }

        /// <summary>
        /// Overload resolution picks this constructor when the argument's static type is
        /// AlarmEngItem. It copies the same fields as the IAlarm constructor but always takes Type
        /// directly, with no EnumerationAlarm check.
        /// </summary>
        public AlarmHistItem(AlarmEngItem alarmItem)
        {
            _TagValue = string.Empty;
            _MessageString = string.Empty;
            _GroupString = string.Empty;
            _Commentaire = string.Empty;
            TagDescription = alarmItem.TagDescription;
            TagValue = alarmItem.TagValue;
            Commentary = alarmItem.Commentary;
            MessageString = alarmItem.MessageString;
            LastAlarmStateEnum = alarmItem.LastAlarmStateEnum;
            Type = alarmItem.Type;
            TagName = alarmItem.TagName;
            GroupString = alarmItem.GroupString;
            AckTimeDate = alarmItem.AckTimeDate;
            StartTimeDate = alarmItem.StartTimeDate;
            AlarmStateEnum = alarmItem.AlarmStateEnum;
            PriorityInt = alarmItem.PriorityInt;
            AlarmType = alarmItem.AlarmType;
            ReturnTimeDate = alarmItem.ReturnTimeDate;
        }

        private String _OriginalName;

        /// <summary>
        /// Falls back to TagName when no original name has been set or it is empty. It has no
        /// DataMember attribute, so data-contract serialization does not include it.
        /// </summary>
        public String OriginalName
        {
            get
            {
                return string.IsNullOrEmpty(_OriginalName) ? TagName : _OriginalName;
            }
            set
            {
                _OriginalName = value;
            }
        }

        /// <summary>
        /// Returns null and makes no copy of the record.
        /// </summary>
        public object Clone()
        {
            return null;
        }

        /// <summary>
        /// Returns the latest of the start, return and acknowledge times, so a record sorts by its
        /// most recent transition. Null times are skipped, and so are MinValue times, because those
        /// getters already turn MinValue into null. Example: start 10:00, return 10:05 and ack
        /// 10:03 give 10:05, while a start of 10:00 with no return and no ack gives 10:00.
        /// </summary>
        public DateTime OrderTime
        {
            get
            {
                DateTime orderDate = StartTimeDate;
                DateTime? latestDate = ReturnTimeDate;
                if (latestDate != null && latestDate > orderDate)
                    orderDate = (DateTime)latestDate;
                DateTime? ackDate = AckTimeDate;
                if (ackDate != null && ackDate > orderDate)
                    orderDate = (DateTime)ackDate;
                return orderDate;
            }
        }

        /// <summary>
        /// Always DateTime.MinValue for a history record.
        /// </summary>
        public DateTime OnlineOrderTime
        {
            get
            {
                return DateTime.MinValue;
            }
        }

        /// <summary>
        /// With null headers, returns a fixed row of eight fields in this order: TagName,
        /// AlarmType, AlarmStateEnum, PriorityInt, TagValue, then the start, return and ack times.
        /// Otherwise it returns one field per header, in header order. Times are formatted with the
        /// project's historics format and the invariant culture, and a missing return or ack time
        /// becomes "". Enum and int fields are returned as objects, so the CSV writer decides how
        /// they are shown.
        /// </summary>
        public object[] ConvertToCsvLineFields(List<String> lHeaders)
        {
            if (lHeaders == null)
            {
                var strStartTime = StartTimeDate.ToString(ProjectSettingsHandler.DateTimeHistoricsFormatWithSeparator, CultureInfo.InvariantCulture);
                var strReturnTime = ReturnTimeDate != null ? ((DateTime)ReturnTimeDate).ToString(ProjectSettingsHandler.DateTimeHistoricsFormatWithSeparator, CultureInfo.InvariantCulture) : "";
                var strAckTime = AckTimeDate != null ? ((DateTime)AckTimeDate).ToString(ProjectSettingsHandler.DateTimeHistoricsFormatWithSeparator, CultureInfo.InvariantCulture) : "";
                return new object[] { TagName, AlarmType, AlarmStateEnum, PriorityInt, TagValue, strStartTime, strReturnTime, strAckTime };
            }

            // An empty header list gives an empty array. A repeated header repeats its value, and
            // a header matching none of the names below yields "".
            var lReturnValue = new object[lHeaders.Count];
            for (int i = 0; i < lHeaders.Count; i++)
            {
                string strHeader = lHeaders[i];
                // Header names are compared exactly and case-sensitively, so "TagName" matches
                // nothing. "TYPE" maps to the AlarmType field, not to the Type string.
                if (strHeader == "TAGNAME")
                    lReturnValue[i] = TagName;
                else if (strHeader == "MESSAGE")
                    lReturnValue[i] = MessageString;
                else if (strHeader == "PRIORITY")
                    lReturnValue[i] = PriorityInt;
                else if (strHeader == "GROUP")
                    lReturnValue[i] = GroupString;
                else if (strHeader == "STARTTIME")
                {
                    var strStartTimeBis = StartTimeDate.ToString(ProjectSettingsHandler.DateTimeHistoricsFormatWithSeparator, CultureInfo.InvariantCulture);
                    lReturnValue[i] = strStartTimeBis;
                }
                else if (strHeader == "RETURNTIME")
                {
                    var str = ReturnTimeDate != null ? ((DateTime)ReturnTimeDate).ToString(ProjectSettingsHandler.DateTimeHistoricsFormatWithSeparator, CultureInfo.InvariantCulture) : "";
                    lReturnValue[i] = str;
                }
                else if (strHeader == "ACKTIME")
                {
                    var str = AckTimeDate != null ? ((DateTime)AckTimeDate).ToString(ProjectSettingsHandler.DateTimeHistoricsFormatWithSeparator, CultureInfo.InvariantCulture) : "";
                    lReturnValue[i] = str;
                }
                else if (strHeader == "TYPE")
                    lReturnValue[i] = AlarmType;
                else if (strHeader == "TAGVALUE")
                    lReturnValue[i] = TagValue;
                else if (strHeader == "TAGDESCRIPTION")
                    lReturnValue[i] = TagDescription;
                else if (strHeader == "COMMENTARY")
                    lReturnValue[i] = Commentary;
                else if (strHeader == "STATE")
                    lReturnValue[i] = AlarmStateEnum;
                else
                    lReturnValue[i] = string.Empty;
            }
            return lReturnValue;
        }

        /// <summary>
        /// Registration, Check, Dispose and doAck all have empty bodies, so a history record raises
        /// no change notifications and holds nothing to release.
        /// </summary>
        public void RegisterOnChanged(PropertyChangedAlarmHandler handler)
        {
        }

        public void UnregisterOnChanged(PropertyChangedAlarmHandler handler)
        {
        }

        public void Check()
        {
        }

        public void Dispose()
        {
        }

        public void doAck()
        {
        }
    }
}
