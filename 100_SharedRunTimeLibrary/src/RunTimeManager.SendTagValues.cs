/*
 * Gathers a snapshot of every tag's values and hands it to the UI client in a single call.
 * SendTagValues walks all tags from TagManager and skips the two activation-time system tags. For
 * each remaining tag it builds a map from property name to string value: first the alarm
 * properties from GetAlarmProps (seven alarm kinds for numeric tags, TRUE and FALSE for boolean
 * ones), then every reflected property the tag can look up by index. These maps are keyed by tag
 * name in one outer dictionary, which Client.ProcessTagValues receives only after the whole walk
 * succeeds.
 */
using System;
using System.Collections.Generic;

using Kernel.Tag;
using Kernel.Helpers;

namespace SharedRunTimeLibrary
{
  public partial class RunTimeManager
  {
    /// <summary>
    /// Send all tag values to the UI clients
    /// </summary>
    private void SendTagValues()
    {
      IEnumerator<ITag> iter;
      Dictionary<string, string> tagValuesToSend;
      List<string> tagValuePropertyNames;
      Dictionary<string, string> alarmPropertyNames;
      ObjectReflector objectReflector;
      ITagBool boolTag;
      ITagNumeric numericTag;
      int propIndex;
      ITagProperty tagProp;
      // The outer map goes from tag name to (property name to value text). It is filled completely
      // before anything is sent.
      Dictionary<string, Dictionary<string, string>> tagHistories = new Dictionary<string, Dictionary<string, string>>();

      iter = TagManager.RetrieveAllTags(true).GetEnumerator();

      try
      {

        while (iter.MoveNext())
        {
          //
          //  The activation time tags are not sent
          //

          if (((string)iter.Current.Name.Value == "SystemTags/RuntimeActivatedTime") ||
              ((string)iter.Current.Name.Value == "SystemTags/ActivatedTime"))
            continue;

          // Each tag gets a fresh map. Dictionary.Add is used throughout, so a property name that
          // appears twice, whether from two alarm kinds or from an alarm and a reflected property,
          // throws ArgumentException and aborts the whole send.
          tagValuesToSend = new Dictionary<string, string>();

          //
          //    Get the names of all the tag value properties
          //
          objectReflector = new ObjectReflector(iter.Current);

          // The names come from reflecting over the runtime tag object, so the properties of any
          // tag type are picked up without being listed here.
          tagValuePropertyNames = objectReflector.GetPropertyNames();

          // The numeric check comes first, and the boolean check sits in the else branch. A tag
          // that is both numeric and boolean therefore gets only the numeric alarm properties.
          numericTag = iter.Current as ITagNumeric;

          if (numericTag != null)
          {
            // A null result means there is nothing to add for that alarm kind. The kinds are
            // merged in a fixed order: LOLO, LO, HI, HIHI, DEVIATION, FREEZE, WATCHDOG.
            alarmPropertyNames = GetAlarmProps(numericTag, "LOLO");
            if (alarmPropertyNames != null)
            {
              foreach (KeyValuePair<string, string> propNamesKey in alarmPropertyNames)
              {
                tagValuesToSend.Add(propNamesKey.Key, propNamesKey.Value);
              }
            }

            alarmPropertyNames = GetAlarmProps(numericTag, "LO");
            if (alarmPropertyNames != null)
            {
              foreach (KeyValuePair<string, string> propNamesKey in alarmPropertyNames)
              {
                tagValuesToSend.Add(propNamesKey.Key, propNamesKey.Value);
              }
            }

            alarmPropertyNames = GetAlarmProps(numericTag, "HI");
            if (alarmPropertyNames != null)
            {
              foreach (KeyValuePair<string, string> propNamesKey in alarmPropertyNames)
              {
                tagValuesToSend.Add(propNamesKey.Key, propNamesKey.Value);
              }
            }

            alarmPropertyNames = GetAlarmProps(numericTag, "HIHI");
            if (alarmPropertyNames != null)
            {
              foreach (KeyValuePair<string, string> propNamesKey in alarmPropertyNames)
              {
                tagValuesToSend.Add(propNamesKey.Key, propNamesKey.Value);
              }
            }

            alarmPropertyNames = GetAlarmProps(numericTag, "DEVIATION");
            if (alarmPropertyNames != null)
            {
              foreach (KeyValuePair<string, string> propNamesKey in alarmPropertyNames)
              {
                tagValuesToSend.Add(propNamesKey.Key, propNamesKey.Value);
              }
            }

            alarmPropertyNames = GetAlarmProps(numericTag, "FREEZE");
            if (alarmPropertyNames != null)
            {
              foreach (KeyValuePair<string, string> propNamesKey in alarmPropertyNames)
              {
                tagValuesToSend.Add(propNamesKey.Key, propNamesKey.Value);
              }
            }

            alarmPropertyNames = GetAlarmProps(numericTag, "WATCHDOG");
            if (alarmPropertyNames != null)
            {
              foreach (KeyValuePair<string, string> propNamesKey in alarmPropertyNames)
              {
                tagValuesToSend.Add(propNamesKey.Key, propNamesKey.Value);
              }
            }
          }
          else
          {
            // A tag that is neither numeric nor boolean gets no alarm properties, only its
            // reflected values.
            boolTag = iter.Current as ITagBool;
            if (boolTag != null)
            {
              alarmPropertyNames = GetAlarmProps(boolTag, "TRUE");
              if (alarmPropertyNames != null)
              {
                foreach (KeyValuePair<string, string> propNamesKey in alarmPropertyNames)
                {
                  tagValuesToSend.Add(propNamesKey.Key, propNamesKey.Value);
                }
              }

              alarmPropertyNames = GetAlarmProps(boolTag, "FALSE");
              if (alarmPropertyNames != null)
              {
                foreach (KeyValuePair<string, string> propNamesKey in alarmPropertyNames)
                {
                  tagValuesToSend.Add(propNamesKey.Key, propNamesKey.Value);
                }
              }
            }
          }

          foreach (string tagValuePropertyName in tagValuePropertyNames)
          {
            // A result of -1 means the tag has no indexed property with that reflected name. Such
            // names are skipped rather than sent with an empty value.
            propIndex = iter.Current.GetPropertyIndex(tagValuePropertyName);

            if (propIndex != -1)
            {
              tagProp = iter.Current.GetProperty(propIndex);

              if (tagProp != null)
              {
                object propValue = tagProp.Value;

                // Convert.ToString formats the value as text, and a null value becomes an empty
                // string.
                tagValuesToSend.Add(tagValuePropertyName, Convert.ToString(propValue));
              }
            }
          }

          // Tags are keyed by name, so a second tag with the same name throws here.
          tagHistories.Add((string)iter.Current.Name.Value, tagValuesToSend);
        }
      }
      finally
      {
        // Disposing in finally releases the enumerator even when an Add throws partway through the
        // walk.
        if (iter != null)
          iter.Dispose();
      }

      // This line is reached only if every tag was collected without an exception, so the client
      // gets all tags or none.
      Client.ProcessTagValues(tagHistories);
    }
  }
}
