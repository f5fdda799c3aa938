/*
 * EventItem holds one user event as plain values (time, message text, integer priority, group
 * text), and these are what get serialized and exported. The three TagProperty fields are excluded
 * from serialization and are only ever nulled or disposed in the code shown.
 * ConvertToCsvLineFields turns the values into one CSV row, either in a fixed order or following a
 * list of header names. Dispose releases the tag properties and clears the strings once, guarded
 * by a flag.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using ConfigSuite.ProjectSettings;
using Kernel.Tag;
using Kernel.Helpers;
using System.Globalization;

namespace Kernel.Alarm
{
    /// <summary>
    /// Both mechanisms apply: DataContract serialization writes only the four DataMember
    /// properties, and binary serialization skips the NonSerialized fields.
    /// </summary>
    [Serializable]
    [DataContract(Name = "EventItem", Namespace = "Kernel.Alarm")]
    public class EventItem : IUserEvent, IDisposable, IOrderedAlarmEvent, IExportToCsv
    {
        /// <summary>
        /// Extension (without the dot) of the event history files in the project Alarms folder.
        /// </summary>
        public const string HistoryFileExtension = "EV";

        /// <summary>
        /// Holds the value exactly as assigned; the EventTime getter converts it on each read.
        /// </summary>
        DateTime _eventTime;
        string _messageString = "";
        string _groupString;
        int _priorityInt;
        /// <summary>
        /// NonSerialized, so after deserialization these stay null and Message, Priority and Group
        /// return null.
        /// </summary>
        [NonSerialized]
        private TagProperty _priority;
        [NonSerialized]
        private TagProperty _message;
        [NonSerialized]
        private TagProperty _group;
        bool _disposed = false;

        /// <summary>
        /// _messageString starts empty while _groupString starts null.
        /// </summary>
        public EventItem()
        {

            _message = null;
            _priority = null;
            _group = null;
        }


        /// <summary>
        /// 构造函数
        /// </summary>
        public EventItem(IUserEvent eventItem)
        {
            // Copies through the property setters; the source's tag properties are not carried
            // over, so Message, Priority and Group stay null.
            this.EventTime = eventItem.EventTime;

            this.GroupString = eventItem.GroupString;
            this.MessageString = eventItem.MessageString;
            this.PriorityInt = eventItem.PriorityInt;

        }


        #region Event properties
        /// <summary>
        /// 获取或设置此事件用户接口中的EventTime字段值。
        /// </summary>
        [DataMember(Name = "EventTime", Order = 1)]
        public DateTime EventTime
        {
            get
            {
                // Every read passes the stored value through TimeZoneHelper, so the value returned
                // can differ from the one assigned.
                return TimeZoneHelper.GetDateFromTimeZone(_eventTime);
            }
            set
            {
                _eventTime = value;

            }
        }

        /// <summary>
        /// 获取此事件用户接口中的Message字段值。
        /// </summary>
        public ITagProperty Message
        {
            get { return _message; }
        }

        [DataMember(Name = "MessageString", Order = 2)]
        public string MessageString
        {
            get { return _messageString;}
            set { _messageString = value; }
        }

        /// <summary>
        /// 获取此事件用户接口中的Priority字段值。
        /// </summary>
        public ITagProperty Priority
        {
            get { return _priority; }
        }
        [DataMember(Name = "PriorityInt", Order = 3)]
        public int PriorityInt
        {
            get { return _priorityInt; }
            set { _priorityInt = value; }
        }
        /// <summary>
        /// 获取此事件用户接口中的Group字段值。
        /// </summary>
        public ITagProperty Group
        {
            get { return _group; }
        }
        [DataMember(Name = "GroupString", Order = 4)]
        public string GroupString
        {
            get { return _groupString; }
            set { _groupString = value; }
        }
        /// <inheritdoc />
        public DateTime OrderTime { get => EventTime; }
        /// <inheritdoc />
        public DateTime OnlineOrderTime { get => DateTime.MinValue; }

        #endregion


        /// <inheritdoc />
        public object[] ConvertToCsvLineFields(List<string> lHeaders)
        {
            // With no header list the row is fixed as group, priority, message, formatted time; an
            // empty list yields an empty array.
            if (lHeaders == null)
            {
                string sEventTime = this.EventTime.ToString(ProjectSettingsHandler.DateTimeHistoricsFormatWithSeparator, CultureInfo.InvariantCulture);
                return new object[] { GroupString, PriorityInt, MessageString, sEventTime };
            }

            object[] lFields = new object[lHeaders.Count];
            for (int iField = 0; iField < lHeaders.Count; iField++)
            {
                string sField = lHeaders[iField];
                // Matching is exact and case-sensitive, so headers ["EVENTTIME", "message"] give
                // [formatted time, ""].
                switch (sField)
                {
                    case "MESSAGE":
                        lFields[iField] = MessageString;
                        break;
                    case "PRIORITY":
                        lFields[iField] = PriorityInt;
                        break;

                    case "GROUP":
                        lFields[iField] = GroupString;
                        break;
                    case "EVENTTIME":
                        // The invariant culture and the project's history format keep the text the
                        // same whatever the thread culture is.
                        string sEventTime = this.EventTime.ToString(ProjectSettingsHandler.DateTimeHistoricsFormatWithSeparator, CultureInfo.InvariantCulture);
                        lFields[iField] = sEventTime;
                        break;
                    default:
                        lFields[iField] = "";
                        break;
                }
            }
            return lFields;
        }

        #region I dispossable
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        public void Dispose(bool disposing)
        {
            // The flag makes repeated calls no-ops.
            if (!_disposed)
            {
                // With disposing false, nothing is released, but the object is still marked
                // disposed.
                if (disposing)
                {
                    if (_priority != null)
                    {
                        _priority.Dispose();
                        _priority = null;
                    }
                    if (_message != null)
                    {
                        _message.Dispose();
                        _message = null;
                    }
                    if (_group != null)
                    {
                        _group.Dispose();
                        _group = null;
                    }
                    // Clearing the strings makes later CSV export of this item produce null text
                    // fields.
                    _messageString = null;
                    _groupString = null;
                }
                // Note disposing has been done.
                _disposed = true;
            }
        }

        #endregion
    }
}
