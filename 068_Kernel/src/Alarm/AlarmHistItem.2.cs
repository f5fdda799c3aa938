/*
 * Holds a read-only snapshot of one alarm occurrence for the alarm history: tag name, description
 * and value, alarm type, start, return and acknowledgment times, state, priority, message, group
 * and commentary. Instances come from the parameterless constructor plus setters (as data-contract
 * and protobuf serialization use them), or are copied from a live alarm by the copy constructors.
 * Every time getter passes the stored value through TimeZoneHelper.GetDateFromTimeZone. The return
 * and acknowledgment getters also report absent when the value is null or DateTime.MinValue.
 * OrderTime and CSV export read through these getters, so they see the same converted and filtered
 * values. The live-alarm members required by IAlarm have no effect here: the ITagProperty getters
 * return null, and Check, doAck, initProperties and the change-handler methods do nothing.
 */
using System;
using System.Collections.Generic;
using System.Globalization;

using System.Runtime.Serialization;
using System.ServiceModel;
using System.Text.Json.Serialization;
using System.Xml.Serialization;

using ConfigSuite;
using ConfigSuite.ProjectSettings;

using Kernel.Helpers;
using Kernel.Tag;
using Kernel.Logger;



namespace Kernel.Alarm
{
    /// <summary>
    /// The DataMember names and Order values below fix the serialized field names and their order,
    /// so renaming a property does not change the wire format. ProtoInclude tag 1020 registers
    /// AlarmEngItem as a subtype for protobuf serialization of this type.
    /// </summary>
    [DataContract(Name = "AlarmHistItem", Namespace = "Kernel.Alarm")]
    [ProtoBuf.ProtoInclude(1020, typeof(AlarmEngItem))]
    [Serializable]
    public class AlarmHistItem : IOrderedAlarmEvent, IExportToCsv, IAlarm, ICloneable, IDisposable
    {
        private string tagName;
        private string tagDescription;
        /// <summary>
        /// tagValue, message, group and commentary start as empty strings, while tagName,
        /// tagDescription and alarmType2 start as null, so a default-constructed item can return
        /// null from TagName, TagDescription and Type.
        /// </summary>
        private string tagValue = "";
        private AlarmFields alarmType;
        /// <summary>
        /// Backing field for the string Type property, kept separate from the AlarmFields value in
        /// alarmType.
        /// </summary>
        private string alarmType2;
        private DateTime startTime;
        /// <summary>
        /// Nullable, so an alarm that has not returned or not been acknowledged can hold null.
        /// DateTime.MinValue in these fields is also read back as absent.
        /// </summary>
        private DateTime? returnTime;
        private DateTime? ackTime;

        private EnumAlarmState state;
        private EnumAlarmState lastState;
        private int priority;
        private string message = "";
        private string group = "";
        private string commentary = "";

        /// <summary>
        /// Name of tag this alarm linked to.
        /// </summary>
        [DataMember(Name = "TagName", Order = 1)]
        public string TagName
        {
            get
            {
                return tagName;
            }
            set
            {
                tagName = value;
            }
        }

        /// <summary>
        /// Description of tag this alarm linked to.
        /// </summary>
        [DataMember(Name = "TagDescription", Order = 12)]
        public string TagDescription
        {
            get
            {
                return tagDescription;
            }
            set
            {
                tagDescription = value;
            }
        }

        /// <summary>
        /// Value of the tag when alarm happened.
        /// </summary>
        [DataMember(Name = "TagValue", Order = 13)]
        public string TagValue
        {
            get
            {
                return tagValue;
            }
            set
            {
                tagValue = value;
            }
        }

        /// <summary>
        /// Type of the alarm.
        /// </summary>
        [DataMember(Name = "AlarmType", Order = 2)]
        public AlarmFields AlarmType
        {
            get
            {
                return alarmType;
            }
            set
            {
                alarmType = value;
            }
        }

        /// <summary>
        /// Type of the alarm.
        /// </summary>
        [DataMember(Name = "Type", Order = 3)]
        public string Type
        {
            get
            {
                return alarmType2;
            }
            set
            {
                alarmType2 = value;
            }
        }

        /// <summary>
        /// DateTime when alarm started.
        /// </summary>
        [DataMember(Name = "StartTime", Order = 4)]
        public DateTime StartTimeDate
        {
            get
            {
                // The conversion runs on every read and the setter stores the raw value, so
                // reading and then writing back passes the value through the helper once more.
                // Unlike the return and ack getters, this one has no MinValue check.
                return TimeZoneHelper.GetDateFromTimeZone(startTime);
            }
            set
            {
                startTime = value;
            }
        }

        /// <summary>
        /// DateTime when alarm finished.
        /// </summary>
        [DataMember(Name = "ReturnTime", Order = 5)]
        public DateTime? ReturnTimeDate
        {
            get
            {
                // Null and DateTime.MinValue both read as null, so setting ReturnTimeDate to
                // DateTime.MinValue later reads back as null. Any other value goes through the
                // time-zone helper.
                if (returnTime == null)
                {
                    return null;
                }
                else if (returnTime != null && returnTime == DateTime.MinValue)
                {
                    return null;
                }
                else
                {
                    return TimeZoneHelper.GetDateFromTimeZone(returnTime.Value);
                }
            }
            set
            {
                returnTime = value;
            }
        }

        /// <summary>
        /// Date time for ack.
        /// </summary>
        [DataMember(Name = "AckTime", Order = 6)]
        public DateTime? AckTimeDate
        {
            get
            {
                // Same rule as ReturnTimeDate: a null or MinValue acknowledgment time reads as not
                // acknowledged, and CSV export then writes an empty string for it.
                if (ackTime == null)
                {
                    return null;
                }
                else if (ackTime != null && ackTime == DateTime.MinValue)
                {
                    return null;
                }
                else
                {
                    return TimeZoneHelper.GetDateFromTimeZone(ackTime.Value);
                }
            }
            set
            {
                ackTime = value;
            }
        }

        /// <summary>
        /// State in enum of the alarm.
        /// </summary>
        [DataMember(Name = "State", Order = 7)]
        public EnumAlarmState AlarmStateEnum
        {
            get
            {
                return state;
            }
            set
            {
                state = value;
            }
        }

        /// <summary>
        /// State of the alarm.
        /// </summary>
        [DataMember(Name = "LastState", Order = 8)]
        public EnumAlarmState LastAlarmStateEnum
        {
            get
            {
                return lastState;
            }
            set
            {
                lastState = value;
            }
        }

        /// <summary>
        /// Priority of the alarm.
        /// </summary>
        [DataMember(Name = "PriorityInt", Order = 9)]
        public int PriorityInt
        {
            get
            {
                return priority;
            }
            set
            {
                priority = value;
            }
        }

        /// <summary>
        /// Value of Alarm messages.
        /// </summary>
        [DataMember(Name = "MessageString", Order = 10)]
        public string MessageString
        {
            get
            {
                return message;
            }
            set
            {
                message = value;
            }
        }

        /// <summary>
        /// Group of the alarm.
        /// </summary>
        [DataMember(Name = "GroupString", Order = 11)]
        public string GroupString
        {
            get
            {
                return group;
            }
            set
            {
                group = value;
            }
        }

        /// <summary>
        /// Commentaire attache a l alarme
        /// </summary>
        [DataMember(Name = "Commentary", Order = 14)]
        public string Commentary
        {
            get
            {
                return commentary;
            }
            set
            {
                commentary = value;
            }
        }

        /// <summary>
        /// Priority of the alarm.
        /// </summary>
        public ITagProperty Priority
        {
            get
            {
                // A history entry is not bound to live tag properties. This getter and the other
                // ITagProperty getters below return null, so callers holding an IAlarm must handle
                // null before using them.
                return null;
            }
        }

        /// <summary>
        /// Alarm displayed message in the alarm page.
        /// </summary>
        public ITagProperty Message
        {
            get
            {
                return null;
            }
        }

        /// <summary>
        /// Alarm Tagname group.
        /// </summary>
        public ITagProperty Group
        {
            get
            {
                return null;
            }
        }

        /// <summary>
        /// Timestamp of alarm triggering.
        /// </summary>
        public ITagProperty StartTime
        {
            get
            {
                return null;
            }
        }

        /// <summary>
        /// Timestamp of alarm return.
        /// </summary>
        public ITagProperty ReturnTime
        {
            get
            {
                return null;
            }
        }

        /// <summary>
        /// Timestamp of alarm acknowledgment.
        /// </summary>
        public ITagProperty AckTime
        {
            get
            {
                return null;
            }
        }

        /// <summary>
        /// Alarm state.
        /// </summary>
        public ITagProperty AlarmState
        {
            get
            {
                return null;
            }
        }

        /// <summary>
        /// Previous alarm state.
        /// </summary>
        public ITagProperty LastAlarmState
        {
            get
            {
                return null;
            }
        }

        /// <summary>
        /// Alarm state active.
        /// </summary>
        public ITagProperty Active
        {
            get
            {
                return null;
            }
        }

        /// <summary>
        /// Alarm state acknowledged.
        /// </summary>
        public ITagProperty Ack
        {
            get
            {
                return null;
            }
        }

        /// <summary>
        /// initProperties, Check and doAck have empty bodies, so calling them on a history entry
        /// leaves its stored state unchanged.
        /// </summary>
        public virtual void initProperties(ITag tag)
        {
            //Nothing to do;
        }

        public void Check()
        {
            //Do nothing on hist
        }

        public void doAck()
        {
            //Do nothing on AlarmHist
        }

        /// <summary>
        /// Empty constructor.
        /// </summary>
        public AlarmHistItem() 
        {
        }

        /// <summary>
        /// Constructor for clone.
        /// </summary>
        public AlarmHistItem(IAlarm alarmItem)
        {
            TagName = alarmItem.TagName;
            TagDescription = alarmItem.TagDescription;
            TagValue = alarmItem.TagValue;
            AlarmType = alarmItem.AlarmType;
            // For an EnumerationAlarm the string type is taken from EnumerationType, not from
            // Type. Every other IAlarm supplies its own Type.
            if (alarmItem is EnumerationAlarm ea)
            {
                Type = ea.EnumerationType;
            }
            else
            {
                Type = alarmItem.Type;
            }
            // Times are copied through the source's public getters, so this item stores whatever
            // those getters return, not the source's raw fields. A MinValue return or ack time
            // that the source's getter reports as null is stored here as null.
            StartTimeDate = alarmItem.StartTimeDate;
            ReturnTimeDate = alarmItem.ReturnTimeDate;
            AckTimeDate = alarmItem.AckTimeDate;
            AlarmStateEnum = alarmItem.AlarmStateEnum;
            LastAlarmStateEnum = alarmItem.LastAlarmStateEnum;
            PriorityInt = alarmItem.PriorityInt;
            MessageString = alarmItem.MessageString;
            GroupString = alarmItem.GroupString;
            Commentary = alarmItem.Commentary;
        }

        /// <summary>
        /// Constructor for clone from AlarmEngItem.
        /// </summary>
        public AlarmHistItem(AlarmEngItem alarmItem)
        {
            // The same member-by-member copy as the IAlarm constructor, but without the
            // EnumerationAlarm check. Overload resolution picks this constructor when the static
            // type of the argument is AlarmEngItem.
            TagName = alarmItem.TagName;
            TagDescription = alarmItem.TagDescription;
            TagValue = alarmItem.TagValue;
            AlarmType = alarmItem.AlarmType;
            Type = alarmItem.Type;
            StartTimeDate = alarmItem.StartTimeDate;
            ReturnTimeDate = alarmItem.ReturnTimeDate;
            AckTimeDate = alarmItem.AckTimeDate;
            AlarmStateEnum = alarmItem.AlarmStateEnum;
            LastAlarmStateEnum = alarmItem.LastAlarmStateEnum;
            PriorityInt = alarmItem.PriorityInt;
            MessageString = alarmItem.MessageString;
            GroupString = alarmItem.GroupString;
            Commentary = alarmItem.Commentary;
        }

        /// <summary>
        /// Optional override for OriginalName. When it is null or empty, OriginalName falls back to
        /// TagName.
        /// </summary>
        private string TagNameOriginal;

        public string OriginalName
        {
            get
            {
                // Example: with TagName "T1" and OriginalName never set, OriginalName returns
                // "T1". After OriginalName is set to "T1_src", it returns "T1_src". Setting it to
                // "" restores the fallback.
                if (string.IsNullOrEmpty(TagNameOriginal))
                {
                    return TagName;
                }
                else
                {
                    return TagNameOriginal;
                }
            }
            set
            {
                TagNameOriginal = value;
            }
        }

        public object Clone()
        {
            return null;
        }

        public DateTime OrderTime
        {
            // Returns the latest of the start, return and acknowledgment times, so an event that
            // was returned or re-acknowledged sorts by its most recent step. Null return or ack
            // times are skipped.
            get
            {
                DateTime tmp;

                // On get la plus recente (pour un reacquitté)
                tmp = StartTimeDate;
                // Example: start 10:00, return 10:05 and ack 10:03 give 10:05. Start 10:00 with
                // return and ack both null gives 10:00. The comparisons use the helper-converted
                // values from the getters.
                if (ReturnTimeDate != null && ReturnTimeDate.Value > tmp)
                {
                    tmp = ReturnTimeDate.Value;
                }
                if (AckTimeDate != null && AckTimeDate.Value > tmp)
                {
                    tmp = AckTimeDate.Value;
                }

                return tmp;
            }
        }

        public DateTime OnlineOrderTime
        {
            get
            {
                // Always returns DateTime.MinValue. On a history item, any ordering by
                // OnlineOrderTime puts every entry at the same earliest value.
                return DateTime.MinValue;
            }
        }

        public object[] ConvertToCsvLineFields(List<string> lHeaders)
        {

            // A null header list selects the fixed layout of eight columns: TagName, AlarmType,
            // AlarmStateEnum, PriorityInt, TagValue, start, return and ack times. The message,
            // group, description and commentary are left out.
            if (lHeaders == null)
            {
                //Old mode
                string stime = StartTimeDate.ToString(ProjectSettingsHandler.DateTimeHistoricsFormatWithSeparator, CultureInfo.InvariantCulture);
                string rtime = ReturnTimeDate != null ? ReturnTimeDate.Value.ToString(ProjectSettingsHandler.DateTimeHistoricsFormatWithSeparator, CultureInfo.InvariantCulture) : "";
                string atime = AckTimeDate != null ? AckTimeDate.Value.ToString(ProjectSettingsHandler.DateTimeHistoricsFormatWithSeparator, CultureInfo.InvariantCulture) : "";


                // The dates are formatted with the project's historic format and the invariant
                // culture, so the output does not depend on the machine's culture. A missing
                // return or ack time becomes an empty string.
                return new object[] { TagName, AlarmType, AlarmStateEnum, PriorityInt, TagValue, stime, rtime, atime };
            }
            else
            {
                // With headers, the output array has one entry per header, in the same order and
                // at the same index. An empty list yields an empty array.
                object[] obj = new object[lHeaders.Count];
                for (int i = 0; i < lHeaders.Count; i++)
                {
                    string header = lHeaders[i];
                    // Headers are compared exactly and case-sensitively. Example: ["MESSAGE",
                    // "tagname", "STATE"] gives [MessageString, "", AlarmStateEnum], because
                    // "tagname" matches no branch.
                    if (header == "TAGNAME")
                    {
                        obj[i] = this.TagName;
                    }
                    else if (header == "MESSAGE")
                    {
                        obj[i] = this.MessageString;
                    }
                    else if (header == "PRIORITY")
                    {
                        obj[i] = this.PriorityInt;
                    }
                    else if (header == "GROUP")
                    {
                        obj[i] = this.GroupString;
                    }
                    else if (header == "STARTTIME")
                    {
                        string stime = StartTimeDate.ToString(ProjectSettingsHandler.DateTimeHistoricsFormatWithSeparator, CultureInfo.InvariantCulture);
                        obj[i] = stime;
                    }
                    else if (header == "RETURNTIME")
                    {
                        string rtime = ReturnTimeDate != null ? ReturnTimeDate.Value.ToString(ProjectSettingsHandler.DateTimeHistoricsFormatWithSeparator, CultureInfo.InvariantCulture) : "";
                        obj[i] = rtime;
                    }
                    else if (header == "ACKTIME")
                    {
                        string atime = AckTimeDate != null ? AckTimeDate.Value.ToString(ProjectSettingsHandler.DateTimeHistoricsFormatWithSeparator, CultureInfo.InvariantCulture) : "";
                        obj[i] = atime;
                    }
                    else if (header == "TYPE")
                    {
                        // "TYPE" exports the AlarmFields value in AlarmType, not the string Type
                        // property.
                        obj[i] = this.AlarmType;
                    }
                    else if (header == "TAGVALUE")
                    {
                        obj[i] = this.TagValue;
                    }
                    else if (header == "TAGDESCRIPTION")
                    {
                        obj[i] = this.TagDescription;
                    }
                    else if (header == "COMMENTARY")
                    {
                        obj[i] = this.Commentary;
                    }
                    else if (header == "STATE")
                    {
                        obj[i] = this.AlarmStateEnum;
                    }
                    else
                    {
                        // Unknown headers get an empty string, so the column count always equals
                        // the header count. A header repeated in the list is exported again at
                        // each of its positions.
                        obj[i] = "";
                    }
                }
                return obj;
            }
        }

        /// <summary>
        /// A history entry raises no change notifications. Registering or unregistering a handler
        /// does nothing and keeps no reference to it.
        /// </summary>
        public void RegisterOnChanged(PropertyChangedAlarmHandler handler)
        {

        }

        public void UnregisterOnChanged(PropertyChangedAlarmHandler handler)
        {

        }

        /// <summary>
        /// There are no resources to release, so Dispose does nothing and can be called any number
        /// of times.
        /// </summary>
        public void Dispose()
        {

        }

    }
}
