/*
 * Collapses alarm history records into merged entries. Each record with no event time absorbs up
 * to two later records of the same tag and type that continue its state chain, taking over their
 * return time, acknowledgement time, states and commentary. Absorbed records are not emitted
 * separately, and the rest are returned newest first by order time. The input records are changed
 * in place.
 */
using WebAppServerApi.Classes;

namespace WebAppServerApi.Helpers
{
    public class AlarmHelper
    {
        public static List<AlarmEventHistItem> MergeHistItems(List<AlarmEventHistItem> alarmHistItems)
        {
            List<AlarmEventHistItem> mergedCollection = new();
            // Holds records already folded into an earlier entry, so the loop skips them when it
            // reaches them instead of adding them again.
            List<AlarmEventHistItem> itemsToRemove = new();

            // A null list yields an empty result.
            if (alarmHistItems != null) 
            {
                foreach (AlarmEventHistItem item in alarmHistItems)
                {
                    if (!itemsToRemove.Contains(item))
                    {
                        mergedCollection.Insert(0, item);
                        // Only records with an empty EventTime start a merge; all others pass
                        // through unchanged.
                        if (string.IsNullOrEmpty(item.EventTime))
                        {
                            // get next alarm
                            AlarmEventHistItem? nextAlarm = GetNextAlarmHistItem(alarmHistItems, item);
                            if (nextAlarm != null)
                            {
                                // ReturnTime is copied for follower states 4 or 2, and AckTime for
                                // 3 or 4. Both state fields are always overwritten, and commentary
                                // only when it is non-empty. For example, an item in state 1
                                // followed by a record with LastAlarmState 1 and AlarmState 3
                                // takes that record's AckTime and becomes state 3.
                                if (nextAlarm.AlarmState == 4 || nextAlarm.AlarmState == 2)
                                {
                                    item.ReturnTime = nextAlarm.ReturnTime;
                                }
                                if (nextAlarm.AlarmState == 3 || nextAlarm.AlarmState == 4)
                                {
                                    item.AckTime = nextAlarm.AckTime;
                                }
                                item.LastAlarmState = nextAlarm.LastAlarmState;
                                item.AlarmState = nextAlarm.AlarmState;
                                if (!string.IsNullOrEmpty(nextAlarm.Commentary))
                                {
                                    item.Commentary = nextAlarm.Commentary;
                                }
                                itemsToRemove.Add(nextAlarm);

                                // get next alarm
                                nextAlarm = GetNextAlarmHistItem(alarmHistItems, nextAlarm);
                                if (nextAlarm != null && nextAlarm.AlarmState != 1)
                                {
                                    if (nextAlarm.AlarmState == 4 || nextAlarm.AlarmState == 2)
                                    {
                                        item.ReturnTime = nextAlarm.ReturnTime;
                                    }
                                    if (nextAlarm.AlarmState == 3 || nextAlarm.AlarmState == 4)
                                    {
                                        item.AckTime = nextAlarm.AckTime;
                                    }
                                    item.LastAlarmState = nextAlarm.LastAlarmState;
                                    item.AlarmState = nextAlarm.AlarmState;
                                    if (!string.IsNullOrEmpty(nextAlarm.Commentary))
                                    {
                                        item.Commentary = nextAlarm.Commentary;
                                    }
                                    itemsToRemove.Add(nextAlarm);
                                }
                            }
                        }
                    }
                }
            }

            
            // Insert(0) reversed the input order, but this descending sort by OrderTime sets the
            // final order.
            mergedCollection = mergedCollection.Cast<AlarmEventHistItem>().OrderByDescending(alarm => alarm.OrderTime).ToList();
            return mergedCollection;
        }

        /// <summary>
        /// Picks the first entry in list order with the same TagName and Type and a strictly later
        /// OrderTime. It counts as the successor only if its LastAlarmState equals the given item's
        /// AlarmState; otherwise the result is null, even if a later entry would match.
        /// </summary>
        public static AlarmEventHistItem? GetNextAlarmHistItem(List<AlarmEventHistItem> items, AlarmEventHistItem item)
        {
            AlarmEventHistItem? firstElement = items.FirstOrDefault(i => i.TagName == item.TagName && i.Type == item.Type && i.OrderTime.Ticks > item.OrderTime.Ticks);
            if (firstElement != null)
            {
                if (item.AlarmState == firstElement.LastAlarmState)
                {
                    return firstElement;
                }
            }
            return null;
        }
    }
}
