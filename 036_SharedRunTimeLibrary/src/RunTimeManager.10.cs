/*
 * Gathers every tag except two system time tags into a map from tag name to a map of property name
 * to string value, then passes the whole map to Client.ProcessTagValues in one call. For each tag,
 * alarm properties come first, per alarm kind for numeric tags and TRUE/FALSE for boolean tags,
 * followed by every property reported by reflection. All entries go in through Dictionary.Add, so
 * a repeated key throws ArgumentException and the client is never called.
 */
using System;
using System.Collections.Generic;
using Kernel;
using Kernel.AppClient;
using Kernel.Helpers;
using Kernel.Tag;

namespace SharedRunTimeLibrary
{
    public partial class RunTimeManager
    {
        private void SendTagValues()
        {
            // Outer map keyed by tag name; each value is that tag's flat property map built below.
            Dictionary<string, Dictionary<string, string>> tagProperties1 = new Dictionary<string, Dictionary<string, string>>();
            // Enumerated by hand with a finally that disposes the enumerator, matching what
            // foreach would do, so disposal still happens if Add throws mid-loop.
            IEnumerator<ITag> enumerator = TagManager.RetrieveAllTags(true).GetEnumerator();
            try
            {
                while (enumerator.MoveNext())
                {
                    ITag current = enumerator.Current;
                    // Ordinal, case-sensitive comparison; only these two exact names are left out
                    // of the snapshot.
                    if (!(current.Name.Value == "SystemTags/RuntimeActivatedTime") && !(current.Name.Value == "SystemTags/ActivatedTime"))
                    {
                        // Names are read before any alarm entries are added, but their values are
                        // added only after the alarm entries, at the end of the tag's map.
                        List<string> propertyNames = new ObjectReflector(current).GetPropertyNames();

                        Dictionary<string, string> tagProperties2 = new Dictionary<string, string>();
                        // The numeric and boolean casts are checked independently, so an object
                        // implementing both interfaces gets both sets of alarm entries.
                        ITagNumeric tag1 = current as ITagNumeric;
                        if (tag1 != null)
                        {
                            // A null result for a kind adds nothing; the seven kinds are merged in
                            // a fixed order, LOLO through FREEZE, into one flat map, so their keys
                            // must not overlap each other or the reflected names.
                            Dictionary<string, string> alarmProps = GetAlarmProps(tag1, "LOLO");
                            if (alarmProps != null)
                            {
                                foreach (KeyValuePair<string, string> keyValuePair in alarmProps)
                                    tagProperties2.Add(keyValuePair.Key, keyValuePair.Value);
                            }
                            Dictionary<string, string> dictionary1 = GetAlarmProps(tag1, "LO");
                            if (dictionary1 != null)
                            {
                                foreach (KeyValuePair<string, string> keyValuePair in dictionary1)
                                    tagProperties2.Add(keyValuePair.Key, keyValuePair.Value);
                            }
                            Dictionary<string, string> dictionary2 = GetAlarmProps(tag1, "HI");
                            if (dictionary2 != null)
                            {
                                foreach (KeyValuePair<string, string> keyValuePair in dictionary2)
                                    tagProperties2.Add(keyValuePair.Key, keyValuePair.Value);
                            }
                            Dictionary<string, string> dictionary3 = GetAlarmProps(tag1, "HIHI");
                            if (dictionary3 != null)
                            {
                                foreach (KeyValuePair<string, string> keyValuePair in dictionary3)
                                    tagProperties2.Add(keyValuePair.Key, keyValuePair.Value);
                            }
                            Dictionary<string, string> dictionary4 = GetAlarmProps(tag1, "DEVIATION");
                            if (dictionary4 != null)
                            {
                                foreach (KeyValuePair<string, string> keyValuePair in dictionary4)
                                    tagProperties2.Add(keyValuePair.Key, keyValuePair.Value);
                            }
                            Dictionary<string, string> dictionary5 = GetAlarmProps(tag1, "WATCHDOG");
                            if (dictionary5 != null)
                            {
                                foreach (KeyValuePair<string, string> keyValuePair in dictionary5)
                                    tagProperties2.Add(keyValuePair.Key, keyValuePair.Value);
                            }
                            Dictionary<string, string> dictionary6 = GetAlarmProps(tag1, "FREEZE");
                            if (dictionary6 != null)
                            {
                                foreach (KeyValuePair<string, string> keyValuePair in dictionary6)
                                    tagProperties2.Add(keyValuePair.Key, keyValuePair.Value);
                            }
                        }
                        ITagBool tag2 = current as ITagBool;
                        if (tag2 != null)
                        {
                            // Both results are fetched before merging; TRUE entries are added
                            // before FALSE entries.
                            Dictionary<string, string> alarmProps1 = GetAlarmProps(tag2, "TRUE");
                            Dictionary<string, string> alarmProps2 = GetAlarmProps(tag2, "FALSE");
                            if (alarmProps1 != null)
                            {
                                foreach (KeyValuePair<string, string> keyValuePair in alarmProps1)
                                    tagProperties2.Add(keyValuePair.Key, keyValuePair.Value);
                            }
                            if (alarmProps2 != null)
                            {
                                foreach (KeyValuePair<string, string> keyValuePair in alarmProps2)
                                    tagProperties2.Add(keyValuePair.Key, keyValuePair.Value);
                            }
                        }
                        foreach (string propertyName in propertyNames)
                        {
                            // Each name is turned into an index and then a property object, so the
                            // value read is the tag's live property value.
                            int propertyIndex = current.GetPropertyIndex(propertyName);
                            ITagProperty property = current.GetProperty(propertyIndex);
                            object value = property.Value;
                            // Convert.ToString gives an empty string for a null value, so such
                            // properties still appear with an empty value.
                            tagProperties2.Add(propertyName, Convert.ToString(value));
                        }
                        // A second tag with the same name would make this Add throw and stop the
                        // whole snapshot.
                        tagProperties1.Add(current.Name.Value, tagProperties2);
                    }
                }
            }
            finally
            {
                enumerator?.Dispose();
            }
            // Reached only after every tag has been processed without an exception.
            Client.ProcessTagValues(tagProperties1);
        }
    }
}
