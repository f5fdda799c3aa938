/*
 * Holds a user event and converts it to and from one pipe-separated line of UTC ticks, message,
 * priority and group.
 */
#region Using Directives

using System;

#endregion

namespace Kernel.Alarm;

/// <summary>
///     General purpose event storage class.
/// </summary>
[Serializable()]
public class EventEngItem : EventItem
{
    public EventEngItem(IUserEvent eventItem)
        : base(eventItem) { }

    public EventEngItem() { }

    /// <summary>
    ///     Method used to output (as string) the alarm attributes.
    /// </summary>
    /// <returns>Formatted string containing alarm attributes.</returns>
    public string Serialize()
    {
        // For example, ticks 100, message "Start", priority 2 and a null group give
        // "100|Start|2|".
        string text = "{0}|{1}|{2}|{3}";
        return string.Format(text, EventTime.ToUniversalTime().Ticks, MessageString, PriorityInt,
            GroupString ?? "");
    }

    /// <summary>
    /// Returns null for empty input, a field count other than four, or ticks that do not parse or
    /// fall outside DateTime's range, so a message that contains '|' is not read back.
    /// </summary>
    public static EventEngItem Deserialize(string sLine)
    {
        if (string.IsNullOrEmpty(sLine))
        {
            return null;
        }

        string[] parts = sLine.Split('|');
        if (parts == null)
        {
            return null;
        }

        if (parts.Length != 4)
        {
            return null;
        }

        long ticks;
        if (!long.TryParse(parts[0], out ticks) || ticks < DateTime.MinValue.Ticks || ticks > DateTime.MaxValue.Ticks)
        {
            return null;
        }

        // The ticks are treated as UTC and converted to local time, the reverse of Serialize.
        EventEngItem retVal = new EventEngItem()
        {
            EventTime = new DateTime(ticks).ToLocalTime(), MessageString = parts[1]
        };
        int pp;
        // A priority that does not parse becomes 0.
        int.TryParse(parts[2], out pp);
        retVal.PriorityInt = pp;
        retVal.GroupString = parts[3];
        return retVal;
    }
}
