/*
 * Links history documents to tag change events and formats stored history samples as
 * "[milliseconds,value]" strings. The trigger and time-frequency methods each resolve the tag
 * named by the document and create a general tag event that carries the document. On subscribe
 * they store that event in the shared documentEvents dictionary, keyed by document, before
 * subscribing it. On unsubscribe they look the event up by default path, remove it and pass it to
 * Subscribe with false. The formatting helpers read history and count milliseconds from 1970-01-01
 * local time.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using HistoryEditor;

using Kernel.Engine;
using Kernel.History;
using Kernel.Tag;

using WebAppServerApi;

namespace HistoryEngine
{
	public partial class HistoryEngine : AbstractEngine
	{
		void AttachTriggerEvents(HistoryDocument doc, bool subscribe)
		{
			// Subscribing is skipped when a default item exists but is not marked as a trigger;
			// unsubscribing goes on regardless so an existing entry can still be removed.
			if (doc.DefaultItem != null && !doc.DefaultItem.IsTrigger && subscribe) return;
			if (string.IsNullOrEmpty(doc.Trigger)) return;

			ITagEvent tagEvent = null;

			string sep = "";
			sep += "@";

			string trigger = doc.Trigger;
			// One leading "@" is stripped so that "@A.B" and "A.B" both reach the enumerator as
			// "@A.B", while GetTag receives the name without the prefix.
			if (trigger.StartsWith(sep)) trigger = trigger.Substring(1);

			GeneralTagEnumerator tagSep = new GeneralTagEnumerator("@" + trigger, null);

			if (tagSep.MoveNext())
			{
				TagManager manager = TagManager.GetManagerFromTagName(tagSep.Current.MainTag);
				if (manager != null)
				{
					ITag tag = manager.GetTag(trigger, false);

					if (subscribe)
					{
						tagEvent = CreateEvent(EngEventType.Tag, TagEventType.General) as ITagEvent;
						// Id 3 tells trigger events apart from the time-frequency events created
						// with Id 5.
						tagEvent.Id = 3;
						tagEvent.Tag = tag;
						tagEvent.Info = doc;

						// Dictionary.Add throws if this document is already a key, so a second
						// subscribe needs an unsubscribe in between.
						documentEvents.Add(doc, tagEvent);
					}
					else
					{
						// The key is matched by DefaultHistoryDocPath rather than by reference, so
						// a different instance for the same path can unsubscribe.
						HistoryDocument key = documentEvents.Keys.FirstOrDefault(i => i.DefaultHistoryDocPath == doc.DefaultHistoryDocPath);
						if (key != null)
						{
							tagEvent = documentEvents[key];

							documentEvents.Remove(key);
						}
					}

					tag.Value.Subscribe(tagEvent, subscribe, false);
				}
			}
			tagSep.Dispose();
		}

		void AttachTimeFrequencyEvents(HistoryDocument doc, bool subscribe)
		{
			if (doc.DefaultItem != null && !doc.DefaultItem.IsTimeFrequency && subscribe) return;
			if (doc.DefaultItem == null || string.IsNullOrEmpty(doc.DefaultItem.TimeFrequency)) return;

			ITagEvent tagEvent = null;

			string sep = "";
			sep += "@";

			string timeFrequency = doc.DefaultItem.TimeFrequency;
			if (timeFrequency.StartsWith(sep)) timeFrequency = timeFrequency.Substring(1);

			GeneralTagEnumerator tagSep = new GeneralTagEnumerator("@" + timeFrequency, null);

			if (tagSep.MoveNext())
			{
				TagManager manager = TagManager.GetManagerFromTagName(tagSep.Current.MainTag);
				if (manager != null)
				{
					ITag tag = manager.GetTag(timeFrequency, false);

					if (subscribe)
					{
						tagEvent = CreateEvent(EngEventType.Tag, TagEventType.General) as ITagEvent;
						tagEvent.Id = 5;
						tagEvent.Tag = tag;
						tagEvent.Info = doc;

						documentEvents.Add(doc, tagEvent);

						// Overwrites the item's TimeFrequency, which held the tag name, with the
						// tag's current value as text.
						doc.DefaultItem.TimeFrequency = ((TagProperty)((AbstractTag)tagEvent.Tag).Value).Value.ToString();
					}
					else
					{
						HistoryDocument key = documentEvents.Keys.FirstOrDefault(i => i.DefaultHistoryDocPath == doc.DefaultHistoryDocPath);
						if (key != null)
						{
							tagEvent = documentEvents[key];

							documentEvents.Remove(key);
						}
					}

					tag.Value.Subscribe(tagEvent, subscribe, false);
				}
			}

			tagSep.Dispose();
		}

		string[] FormatHistoryValues(string TagName, DateTime From, DateTime To, long items)
		{
			HistoryItem[] historyItems = ReadHistory(TagName, From, To, items);
			// The array matches the result length and is empty when ReadHistory returns null.
			string[] labelValuesInMilliseconds = new string[historyItems?.Length ?? 0];

			if (historyItems != null)
			{
				DateTime start = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Local);

				for (int i = 0; i < historyItems.Length; i++)
				{
					TimeSpan span = historyItems[i].Timestamp - start;
					// A timestamp of 1970-01-02 00:00:00.0015 local gives 86400001.5 ms, floored
					// to 86400001; with value "3,5" the entry becomes "[86400001,3.5]".
					Int64 timeInMilliseconds = Convert.ToInt64(Math.Floor(span.TotalMilliseconds));

					labelValuesInMilliseconds[i] = "[" + timeInMilliseconds.ToString() + "," + historyItems[i].Value.Replace(",", ".") + "]";
				}
			}

			return labelValuesInMilliseconds;
		}

		Dictionary<string, List<string>> GroupHistoryByTag(List<string> TagsNames, DateTime From, DateTime To, long items)
		{
			HistoryItem[] historyItems = ReadHistoryForTags(TagsNames, From, To, items);

			Dictionary<string, List<string>> labelValuesInMilliseconds = new Dictionary<string, List<string>>();

			if (historyItems != null)
			{
				DateTime start = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Local);
				for (int i = 0; i < historyItems.Length; i++)
				{
					TimeSpan span = historyItems[i].Timestamp - start;
					Int64 timeInMilliseconds = Convert.ToInt64(Math.Floor(span.TotalMilliseconds));

					// Each tag's list is created when that tag is first seen, and samples keep the
					// order in which they were read.
					if (!labelValuesInMilliseconds.TryGetValue(historyItems[i].TagName, out List<string> value))
					{
						value = new List<string>();
						labelValuesInMilliseconds.Add(historyItems[i].TagName, value);
					}
					value.Add("[" + timeInMilliseconds.ToString() + "," + historyItems[i].Value.Replace(",", ".") + "]");
				}
			}

			return labelValuesInMilliseconds;
		}
	}
}
