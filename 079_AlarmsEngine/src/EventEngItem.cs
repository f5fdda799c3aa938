/*
 * Turns an alarm event into one pipe-separated line of UTC ticks, message, priority and group, and
 * parses such a line back into a new event.
 */
using System;

namespace AlarmsEngine;

[Serializable()]
public class EventEngItem : Kernel.Alarm.EventItem
{
	public EventEngItem(Kernel.Alarm.IUserEvent eventItem) : base(eventItem)
	{
	}

	public EventEngItem()
	{ }

	public string Serialize()
	{
		string retVal = string.Format("{0}|{1}|{2}|{3}", EventTime.ToUniversalTime().Ticks, MessageString, PriorityInt, GroupString == null ? "" : GroupString);
		return retVal;
	}

	public static EventEngItem Deserialize(string sLine)
	{
		if (string.IsNullOrEmpty(sLine))
			return null;

		var sSplit = sLine.Split('|');

		if (sSplit == null)
			return null;

		// A message holding '|' gives more than four fields, so the line returns null.
		if (sSplit.Length != 4)
			return null;

		var retVal = new EventEngItem();
		// ToLocalTime treats these unspecified-kind ticks as UTC; non-numeric ticks throw.
		var eventTime = new DateTime(Int64.Parse(sSplit[0]));
		retVal.EventTime = eventTime.ToLocalTime();
		retVal.MessageString = sSplit[1];
		int iPriority;
		// An unparsable priority leaves 0.
		int.TryParse(sSplit[2], out iPriority);
		retVal.PriorityInt = iPriority;
		retVal.GroupString = sSplit[3];

		return retVal;
	}

}
