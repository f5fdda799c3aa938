/*
 * Connects history documents and items to tag-driven events and formats stored history samples as
 * text. Every binding method takes bStart: true subscribes and records the event, false looks the
 * event up again and unsubscribes. Trigger and time-frequency tags are resolved through
 * GeneralTagEnumerator and TagManager. Each gets an asynchronous event, Id 3 or 5, kept in
 * documentEventMap or timeFrequencyEventMap under its document. The formatters turn each sample
 * into "[milliseconds since 1970 local, value]", with commas in the value replaced by dots.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Kernel.Engine;
using Kernel.Tag;
using HistoryEditor;

namespace HistoryEngine
{
    public partial class HistoryEngine : AbstractEngine
    {
        /// <summary>
        /// Holds the time-frequency event for each document between start and stop. Dictionary.Add
        /// throws if the same document is started twice without a stop in between.
        /// </summary>
        private readonly Dictionary<HistoryDocument, ITagEvent> timeFrequencyEventMap = new Dictionary<HistoryDocument, ITagEvent>();

        /// <summary>
        /// Adds or removes doc.EvaluateSaveTrigger as the item's status check, then passes the same
        /// bStart to AddOnManager, but only for items with SaveToDisk set.
        /// </summary>
        private void UpdateSaveTrigger(HistoryDocument doc, HistoryItem item, ITypeString varMgr, bool bStart)
        {
            if ((bStart))
                item.RegisterOnCheckDocumentStatus(new HistoryItem.CheckDocumentStatusHandler(doc.EvaluateSaveTrigger));
            else
                item.UnregisterOnCheckDocumentStatus(new HistoryItem.CheckDocumentStatusHandler(doc.EvaluateSaveTrigger));

            if ((item.SaveToDisk))
                AddOnManager(varMgr, item, bStart);
        }

        /// <summary>
        /// The IsOnTagChanged check only applies when starting, so a stop still reaches
        /// SubscribeTree. Null documents, single-table documents and items without a tag name are
        /// skipped in both directions.
        /// </summary>
        private void ApplyDefaultTag(HistoryDocument doc, HistoryItem item, ITypeString varMgr, bool bStart)
        {
            if ((doc == null))
                return;

            if ((bStart) && (doc.DefaultItem != null) && (!doc.DefaultItem.IsOnTagChanged))
                return;

            if ((doc.IsSingleTable))
                return;

            if (string.IsNullOrEmpty(item.TagName))
                return;

            SubscribeTree(varMgr, bStart);
        }

        /// <summary>
        /// Only items whose TimeFrequency starts with "@" inherit the document default.
        /// </summary>
        private void InheritTimeFrequency(HistoryDocument doc, HistoryItem item, bool bStart)
        {
            if ((doc == null) || (doc.DefaultItem == null))
                return;

            if ((bStart) && (doc.DefaultItem != null) && (!doc.DefaultItem.IsTimeFrequency))
                return;

            if (!item.TimeFrequency.StartsWith("@"))
                return;

            // Must run before the copy below: on start it replaces DefaultItem.TimeFrequency with
            // the tag's current value. An item holding "@Rate" therefore ends up with that value,
            // not with the "@Rate" reference.
            BindTimeFrequencyEvents(doc, bStart);
            item.TimeFrequency = doc.DefaultItem.TimeFrequency;
        }

        /// <summary>
        /// Same flow as BindTimeFrequencyEvents, but driven by the document's Trigger and tracked
        /// in documentEventMap with event Id 3.
        /// </summary>
        private void BindTriggerEvents(HistoryDocument doc, bool bStart)
        {
            DocumentComparer matcher = new DocumentComparer();
            matcher.Document = doc;

            if ((bStart) && (matcher.Document.DefaultItem != null) && (!matcher.Document.DefaultItem.IsTrigger))
                return;

            if (string.IsNullOrEmpty(matcher.Document.Trigger))
                return;

            ITagEvent tagEvent = null;
            string variableName = matcher.Document.Trigger;
            // Normalises the name, so "@Pump" and "Pump" both give variableName "Pump" and
            // enumerator input "@Pump".
            if (variableName.StartsWith("@"))
                variableName = variableName.Substring(1);

            GeneralTagEnumerator enumerator = new GeneralTagEnumerator("@" + variableName, null);
            try
            {
                if ((enumerator.MoveNext()))
                {
                    // The manager comes from the main tag of the first enumerated entry. With no
                    // entry or no manager, nothing is subscribed.
                    TagManager mgr = TagManager.GetManagerFromTagName(enumerator.Current.MainTag);
                    if ((mgr != null))
                    {
                        ITag tag = mgr.GetTag(variableName, false);
                        if ((bStart))
                        {
                            tagEvent = CreateEvent(EngEventType.Simple, TagEventType.Asynchronous) as ITagEvent;
                            ((IEvent)tagEvent).Id = 3;
                            tagEvent.Tag = tag;
                            ((IEvent)tagEvent).Info = matcher.Document;
                            // Keyed by the document instance; a duplicate start throws here.
                            documentEventMap.Add(matcher.Document, tagEvent);
                        }
                        else
                        {
                            // On stop the stored key is found by full name, not by reference, so a
                            // different instance describing the same document still releases the
                            // event.
                            HistoryDocument targetDoc = documentEventMap.Keys.FirstOrDefault(matcher.HasSameFullName);
                            if ((targetDoc != null))
                            {
                                tagEvent = documentEventMap[targetDoc];
                                documentEventMap.Remove(targetDoc);
                            }
                        }

                        // One call serves both directions; bStart decides subscribe or
                        // unsubscribe.
                        tag.Value.Subscribe((IEvent)tagEvent, bStart, false);
                    }
                }
            }
            finally
            {
                // Runs even if tag lookup or subscription throws.
                enumerator.Dispose();
            }
        }

        private void BindTimeFrequencyEvents(HistoryDocument doc, bool bStart)
        {
            DocumentMatcher matcher = new DocumentMatcher();
            matcher.Document = doc;

            if ((bStart) && (matcher.Document.DefaultItem != null) && (!matcher.Document.DefaultItem.IsTimeFrequency))
                return;

            // A stop also needs a default item with a frequency; otherwise the method returns
            // without touching the map.
            if ((matcher.Document.DefaultItem == null) || string.IsNullOrEmpty(matcher.Document.DefaultItem.TimeFrequency))
                return;

            ITagEvent tagEvent = null;
            string variableName = matcher.Document.DefaultItem.TimeFrequency;
            if (variableName.StartsWith("@"))
                variableName = variableName.Substring(1);

            GeneralTagEnumerator enumerator = new GeneralTagEnumerator("@" + variableName, null);
            try
            {
                if ((enumerator.MoveNext()))
                {
                    TagManager mgr = TagManager.GetManagerFromTagName(enumerator.Current.MainTag);
                    if ((mgr != null))
                    {
                        ITag tag = mgr.GetTag(variableName, false);
                        if ((bStart))
                        {
                            tagEvent = CreateEvent(EngEventType.Simple, TagEventType.Asynchronous) as ITagEvent;
                            ((IEvent)tagEvent).Id = 5;
                            tagEvent.Tag = tag;
                            ((IEvent)tagEvent).Info = matcher.Document;
                            timeFrequencyEventMap.Add(matcher.Document, tagEvent);
                            // Overwrites the "@name" reference with the tag's current value, read
                            // through TagProperty.
                            matcher.Document.DefaultItem.TimeFrequency = ((TagProperty)((AbstractTag)tagEvent.Tag).Value).Value.ToString();
                        }
                        else
                        {
                            // Full-name lookup, as in BindTriggerEvents.
                            HistoryDocument targetDoc = timeFrequencyEventMap.Keys.FirstOrDefault(matcher.HasSameFullName);
                            if ((targetDoc != null))
                            {
                                tagEvent = timeFrequencyEventMap[targetDoc];
                                timeFrequencyEventMap.Remove(targetDoc);
                            }
                        }

                        tag.Value.Subscribe((IEvent)tagEvent, bStart, false);
                    }
                }
            }
            finally
            {
                enumerator.Dispose();
            }
        }

        /// <summary>
        /// Returns an empty array, not null, when ResolveHistory gives null. For example, a sample
        /// at 00:00:01.5 local on 1970-01-01 with value "3,14" becomes "[1500,3.14]".
        /// </summary>
        private string[] FormatHistoryValues(string labelcaption, DateTime startTime, DateTime endTime, long info)
        {
            Kernel.History.HistoryItem[] query = ResolveHistory(labelcaption, startTime, endTime, info);
            string[] data = new string[0];
            if (query != null)
            {
                data = new string[query.Length];
                DateTime refEpoch = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Local);
                var queryLenght = query.Length;
                for (int i = 0; i < queryLenght; i++)
                {
                    Kernel.History.HistoryItem resultOne = query[i];
                    TimeSpan buff = resultOne.Timestamp - refEpoch;
                    // Floor rounds toward negative infinity, so a time 0.5 ms before the epoch
                    // gives -1, not 0.
                    long unixTimeStampInMillis = (long)Math.Floor(buff.TotalMilliseconds);
                    data[i] = "[" + unixTimeStampInMillis.ToString() + "," + resultOne.Value.Replace(",", ".") + "]";
                }
            }
            return data;
        }

        /// <summary>
        /// Same per-sample formatting, grouped by TagName. Each list keeps the order of the query,
        /// and a null query gives an empty dictionary.
        /// </summary>
        private Dictionary<string, List<string>> GroupHistoryByTag(List<string> labelcaption, DateTime startTime, DateTime endTime, long info)
        {
            Kernel.History.HistoryItem[] query = ResolveTagsHistory(labelcaption, startTime, endTime, info);

            Dictionary<string, List<string>> output = new Dictionary<string, List<string>>();
            if (query != null)
            {
                DateTime refEpoch = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Local);
                foreach (Kernel.History.HistoryItem resultOne in query)
                {
                    TimeSpan buff = resultOne.Timestamp - refEpoch;
                    long unixTimeStampInMillis = (long)Math.Floor(buff.TotalMilliseconds);
                    // Creates the list the first time a tag name is seen, so later samples of that
                    // tag are appended to it.
                    if (!output.TryGetValue(resultOne.TagName, out List<string> data))
                    {
                        data = new List<string>();
                        output.Add(resultOne.TagName, data);
                    }
                    data.Add("[" + unixTimeStampInMillis.ToString() + "," + resultOne.Value.Replace(",", ".") + "]");
                }
            }
            return output;
        }
    }
}
