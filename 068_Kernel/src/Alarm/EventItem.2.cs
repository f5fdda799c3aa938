namespace Kernel.Alarm
{
    using ConfigSuite.ProjectSettings;
    using Kernel.Helpers;
    using Kernel.Tag;
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.Runtime.Serialization;

    using DataContractAttribute = System.Runtime.Serialization.DataContractAttribute;

    [Serializable]
    [DataContract(Namespace = "Kernel.Alarm", Name = "EventItem")]
    public class EventItem
        : IUserEvent, IDisposable, IOrderedAlarmEvent, IExportToCsv
    {
        /// <summary>
        /// Event Time
        /// </summary>
        private DateTime eventTime;

        /// <summary>
        /// Message
        /// </summary>
        private string messageString = "";

        /// <summary>
        /// Message
        /// </summary>
        [NonSerialized]
        private TagProperty messageTagProperty = null;

        /// <summary>
        /// Priority
        /// </summary>
        [NonSerialized]
        private TagProperty priorityTagProperty = null;

        /// <summary>
        /// Priority
        /// </summary>
        private int priorityInt;

        /// <summary>
        /// Group
        /// </summary>
        [NonSerialized]
        private TagProperty groupTagProperty = null;

        /// <summary>
        /// Group
        /// </summary>
        private string groupString;

        /// <summary>
        /// Disposed flag.
        /// </summary>
        private bool disposed;

        public EventItem()
        {
          
        }

        /// <summary>
        /// Only the four string and number values are copied; the tag properties stay null, so
        /// Message, Priority and Group return null on a copy.
        /// </summary>
        public EventItem(IUserEvent eventItem)
        {
         
            this.EventTime = eventItem.EventTime;
            this.MessageString = eventItem.MessageString;
            this.PriorityInt = eventItem.PriorityInt;
            this.GroupString = eventItem.GroupString;
        }

        #region Properties

        /// <summary>
        /// Gets or sets the value of the EventTime property.
        /// </summary>
        [DataMember(Order = 1, Name = "EventTime")]

        public DateTime EventTime
        {
            get
            {
                // The stored time is passed through the time zone helper on every read, so the
                // copy constructor and Serialize see the converted value, not the raw one set
                // here.
                return TimeZoneHelper.GetDateFromTimeZone(this.eventTime);
            }

            set
            {
                this.eventTime = value;
            }
        }

        /// <summary>
        /// Gets the value of the Message property.
        /// </summary>
        public ITagProperty Message
        {
            get
            {
                return this.messageTagProperty;
            }
        }

        /// <summary>
        /// Gets or sets the value of the MessageString property.
        /// </summary>
        [DataMember(Order = 2, Name = "MessageString")]
        public string MessageString
        {
            get
            {
                return this.messageString;
            }

            set
            {
                this.messageString = value;
            }
        }

        /// <summary>
        /// Gets or sets the value of the PriorityInt property.
        /// </summary>
        [DataMember(Order = 3, Name = "PriorityInt")]
        public int PriorityInt
        {
            get
            {
                return this.priorityInt;
            }

            set
            {
                this.priorityInt = value;
            }
        }

        /// <summary>
        /// Gets the value of the Priority property.
        /// </summary>
        public ITagProperty Priority
        {
            get
            {
                return this.priorityTagProperty;
            }
        }

        /// <summary>
        /// Gets or sets the value of the GroupString property.
        /// </summary>
        [DataMember(Order = 4, Name = "GroupString")]
        public string GroupString
        {
            get
            {
                return this.groupString;
            }

            set
            {
                this.groupString = value;
            }
        }

        /// <summary>
        /// Gets the value of the Group property.
        /// </summary>
        public ITagProperty Group
        {
            get
            {
                return this.groupTagProperty;
            }
        }

        /// <summary>
        /// Get the Order in which the events must be returned for this instance.
        /// This is the EventTime for offline events.
        /// </summary>
        public DateTime OrderTime
        {
            get { return this.EventTime; }
        }


        public DateTime OnlineOrderTime
        {
            // Always the minimum value, so by this key every item counts as equal and only
            // OrderTime sets the order.
            get { return DateTime.MinValue; }
        }

        /// <summary>
        /// Get object array of different field properties from field names.
        /// </summary>
        /// <param name="lHeaders">The field names.</param>
        /// <returns>Returns the converted cell value array of current item from csv format values.</returns>
        public object[] ConvertToCsvLineFields(List<string> lHeaders)
        {
            if (lHeaders == null)
            {
                // With no headers the fixed order is group, priority, message and time.
                return new object[] { GroupString, PriorityInt, MessageString, EventTime.ToString(ProjectSettingsHandler.DateTimeHistoricsFormatWithSeparator, CultureInfo.InvariantCulture) };
            }

            object[] cellValues = new object[lHeaders.Count];
            for (int i = 0; i < lHeaders.Count; i++)
            {
                string headerName = lHeaders[i];
                // Header names must match exactly, in capitals; any other name gives an empty
                // cell, so the result always has one cell per header.
                if (headerName == "MESSAGE")
                {
                    cellValues[i] = MessageString;
                }
                else if (headerName == "PRIORITY")
                {
                    cellValues[i] = PriorityInt;
                }
                else if (headerName == "GROUP")
                {
                    cellValues[i] = GroupString;
                }
                else if (headerName == "EVENTTIME")

                {
                    // Invariant culture keeps the text the same whatever the machine's locale, and
                    // only the format from project settings changes it.
                    string formatedTime = EventTime.ToString(ProjectSettingsHandler.DateTimeHistoricsFormatWithSeparator, CultureInfo.InvariantCulture);
                    cellValues[i] = formatedTime;
                }
                else
                {
                    cellValues[i] = "";
                }
            }
            return cellValues;
        }

        #endregion

        #region IDisposable members

        /// <summary>
        /// Dispose of sub objects.
        /// </summary>
        public void Dispose()
        {
            // Perform actual disposal
            this.Dispose(true);
            // The finalizer call is suppressed because all release work is done here.
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Dispose of sub objects.
        /// </summary>
        /// <param name="disposing"></param>
        public void Dispose(bool disposing)
        {
            // A second call does nothing, so Dispose may be called more than once.
            if (this.disposed)
            {
                return;
            }

            // The tag objects are released only when called from Dispose(), not with false.
            if (disposing)
            {
                // Get rid of tag objects
                if (this.priorityTagProperty != null)
                {
                    this.priorityTagProperty.Dispose();
                    this.priorityTagProperty = null;
                }

                if (this.messageTagProperty != null)
                {
                    this.messageTagProperty.Dispose();
                    this.messageTagProperty = null;
                }

                if (this.groupTagProperty != null)
                {
                    this.groupTagProperty.Dispose();
                    this.groupTagProperty = null;
                }

                // Combined strings now empty
                this.messageString = null;
                this.groupString = null;
            }

            // Ignore more calls to this method/destructor
            this.disposed = true;
        }

        #endregion
    }
}
