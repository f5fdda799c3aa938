/*
 * Holds the settings of a weekly recurring calendar trigger: a week interval and the selected days
 * stored as one string. Both fields are serialized under the names given in their DataMember
 * attributes.
 */
using System;
using System.Windows;
using Kernel.Messages;
using System.Runtime.Serialization;
using Kernel.Logic;
using Kernel.Tag;
using ConfigSuite.Internationalization;
using ConfigSuite;

namespace EventsEditor.EventKernel
{
    #region Event Calendar Weekly Trigger

    [DataContract(Name = "EventWeeklyCalendar")]
    public class EventWeeklyCalendar : IEventCalWeeklyTrigger
    {
        #region Constructor

        public EventWeeklyCalendar()
        {
        }

        #endregion Constructor

        [DataMember(Name = "RecurEvery_Weeks")]
        private int recurEveryWeeks;
        /// <summary>
        /// No range is enforced, so zero or negative intervals are stored as given.
        /// </summary>
        public int RecurEvery_Weeks
        {
            get { return recurEveryWeeks; }
            set { recurEveryWeeks = value; }
        }

        [DataMember(Name = "SelectedDays")]
        private String selectedDaysAsString;
        /// <summary>
        /// The days are kept as a single string with no parsing or validation here.
        /// </summary>
        public String SelectedDays
        {
            get { return selectedDaysAsString; }
            set { selectedDaysAsString = value; }
        }
    }
    #endregion Event Calendar Weekly Trigger
}
