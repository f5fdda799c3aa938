/*
 * Holds the monthly calendar trigger: the chosen months as one comma separated string plus a month
 * type object, both public fields serialized by data contract.
 */
using System;
using System.Runtime.Serialization;

namespace EventsEditor.EventKernel
{
    [DataContract(Name = "EventMonthlyCalendar")]
    public class EventMonthlyCalendar : IEventCalMonthlyTrigger
    {
        /// <summary>
        /// Selected months separated by comma
        /// </summary>
        [DataMember(Name = "SelectedMonths")]
        public String _selectedMonths;

        #region EventMonthlyCalendar_MonthType
        [DataMember(Name = "MonthType")]
        public Object evMthWrapper;
        #endregion

        /// <summary>
        /// Set value to _selectedMonths
        /// </summary>
        String IEventCalMonthlyTrigger.SelectedMonths
        {
            // SelectedMonths is implemented explicitly, so it is reachable only through an
            // IEventCalMonthlyTrigger reference; code holding the concrete class reads the public
            // field instead.
            get
            {
                return _selectedMonths;
            }

            set
            {
                _selectedMonths = value;
            }
        }

        /// <summary>
        /// Constructor
        /// </summary>
        public EventMonthlyCalendar()
            : base()
        {
        }
    }
}
