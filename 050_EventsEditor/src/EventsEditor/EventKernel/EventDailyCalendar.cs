/*
 * Holds the daily calendar trigger setting: how many days apart the event recurs, serialized under
 * the name RecurEvery.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace EventsEditor.EventKernel
{
    [DataContract(Name = "EventDailyCalendar")]
    public class EventDailyCalendar : IEventCalDailyTrigger
    {
        [DataMember(Name = "RecurEvery")]
        private Int32 _Recur;

        /// <summary>
        /// This list is not a data member, so it is left out of serialization.
        /// </summary>
        private List<Int32> _listdaysSelected;

        /// <summary>
        /// Set RecurEvery value.
        /// </summary>
        public Int32 RecurEvery_Days 
        {
            get { return _Recur; }
            set { _Recur = value; }
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        public EventDailyCalendar()
        {
            _listdaysSelected = new List<Int32>();
        }
    }
}
