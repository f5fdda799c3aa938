/*
 * Turns an alarm event into one pipe-delimited line of UTC ticks, message, priority and group, and
 * back again.
 */
using System;
using Kernel.Alarm;

namespace AlarmsEngine
{
    //EventItem class to hold alarm events
    [System.Serializable]
    public class EventEngItem : EventItem
    {
        public EventEngItem(IUserEvent eventItem)
            : base(eventItem)
        {
        }

        public EventEngItem()
        {
        }

        public string Serialize()
        {
            // UTC ticks keep the same instant across time zones, and a null group is written as
            // empty.
            return string.Format("{0}|{1}|{2}|{3}", EventTime.ToUniversalTime().Ticks, MessageString, PriorityInt,
                GroupString ?? "");
        }



        public static EventEngItem Deserialize(string sLine)
        {
            if (string.IsNullOrEmpty(sLine)) return null;
            string[] arParam = sLine.Split('|');
            // A message containing '|' adds fields, so such a line returns null.
            if (arParam == null || arParam.Length != 4) return null;
            var ev = new EventEngItem();
            // ToLocalTime treats these unspecified-kind ticks as UTC, and non-numeric ticks throw.
            ev.EventTime = new DateTime(long.Parse(arParam[0])).ToLocalTime();
            ev.MessageString = arParam[1];
            int ipriority;
            // An unparsable priority stays 0.
            int.TryParse(arParam[2], out ipriority);
            ev.PriorityInt = ipriority;
            ev.GroupString = arParam[3];
            return ev;
        }



    }



}
