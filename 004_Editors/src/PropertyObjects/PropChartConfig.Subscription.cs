/*
 * Manages a chart's live tag subscriptions. Subscribe with activate true builds one engine event
 * per tag and subscribes the matching tag property; with activate false it unsubscribes and
 * forgets them all. Tags come from three sources: historical start and end date tags, vector index
 * items, and a pending map of tags to subscribe. All are tracked in two dictionaries keyed by
 * formatted tag name, one holding the tag property and one holding its event. SendEvents then asks
 * each tracked property to push its events, so it acts on whatever the last activation left
 * registered.
 */
using Kernel.Exceptions;
using Kernel.Engine;
using Kernel.Helpers;
using Kernel.Tag;
using LibUA.Core;
using ServiceCommonTypes.Tags;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;

namespace Editors.PropertyObjects
{
    public partial class PropChartConfig : AbstractPropertyContainer, IComparable, ICloneable, IDisposable, IDataErrorInfo, IScreenTagProperty
    {
        #region IScreenTagProperty

        public virtual void Subscribe(IEngine eng, bool activate, IEventHandler evHandler)
        {
            // The base subscription is updated first, for both activation and deactivation.
            base.Subscribe(eng, activate);

            if (!activate)
            {
                // If either dictionary is null, nothing was registered, so there is nothing to
                // detach.
                if (m_dSubscribedTags == null || m_dSubscribedEvents == null)
                    return;

                foreach (KeyValuePair<string, ITagProperty> pair in m_dSubscribedTags)
                {
                    if (!m_dSubscribedEvents.ContainsKey(pair.Key))
                        continue;
                    // Only tags that still have a stored event are detached; the tag dictionary is
                    // then cleared regardless.
                    pair.Value.Subscribe(m_dSubscribedEvents[pair.Key], false, false);
                    m_dSubscribedEvents.Remove(pair.Key);
                }
                m_dSubscribedTags.Clear();
                m_dSubscribedEvents.Clear();
                return;
            }

            if (m_dSubscribedEvents == null)
                m_dSubscribedEvents = new Dictionary<string, IEvent>();

            if (HistoricalData.Value)
            {
                // The start date is subscribed as a tag only when IndexCBStart is 1; the end date
                // below follows the same rule with IndexCBEnd.
                if (HistoricalDataDates.IndexCBStart == 1)
                {
                    string startDate = HistoricalDataDates.TagNameStartDate;
                    // A name starting with '#' is resolved through GetScreenTag, and an empty
                    // result skips the subscription. A single leading '@' is then stripped before
                    // the name is formatted.
                    if (startDate.StartsWith('#'))
                        startDate = GetScreenTag(startDate, false);
                    if (!string.IsNullOrEmpty(startDate))
                    {
                        if (startDate.StartsWith('@'))
                            startDate = startDate.Substring(1);
                        SubscribeTag(eng, activate, evHandler, startDate);
                    }
                }
                if (HistoricalDataDates.IndexCBEnd == 1)
                {
                    string endDate = HistoricalDataDates.TagNameEndDate;
                    if (endDate.StartsWith('#'))
                        endDate = GetScreenTag(endDate, false);
                    if (!string.IsNullOrEmpty(endDate))
                    {
                        if (endDate.StartsWith('@'))
                            endDate = endDate.Substring(1);
                        SubscribeTag(eng, activate, evHandler, endDate);
                    }
                }
            }

            if (m_lVectorIndexItems != null)
            {
                foreach (ChartVectorIndexItem item in m_lVectorIndexItems)
                {
                    string key = ServiceCommonTypes.Tags.TagKey.FormatTagName(item.TagIndex);
                    IEvent ev = eng.CreateEvent(EngEventType.Simple, TagEventType.Asynchronous);
                    ev.Info = new object[] { key, item.IndexType, item };
                    ev.Handler = evHandler;
                    // When the key is already present, the existing event and property are kept
                    // and the event just created goes unused, so a repeated key re-subscribes the
                    // first registration.
                    if (!m_dSubscribedEvents.ContainsKey(key))
                        m_dSubscribedEvents.Add(key, ev);
                    if (!m_dSubscribedTags.ContainsKey(key))
                        m_dSubscribedTags.Add(key, item.PropToSubscribe);
                    m_dSubscribedTags[key].Subscribe(m_dSubscribedEvents[key], activate, false);
                }
            }

            if (m_dTagsToSubscribe == null)
                return;

            foreach (KeyValuePair<string, ITagProperty> pair in m_dTagsToSubscribe)
            {
                // Any earlier subscription under this raw key is torn down first, so a re-queued
                // tag replaces its old registration; a null value therefore acts as a pure
                // removal.
                if (m_dSubscribedTags.ContainsKey(pair.Key))
                {
                    if (m_dSubscribedEvents.ContainsKey(pair.Key))
                    {
                        m_dSubscribedTags[pair.Key].Subscribe(m_dSubscribedEvents[pair.Key], false, false);
                        m_dSubscribedEvents.Remove(pair.Key);
                    }
                    m_dSubscribedTags.Remove(pair.Key);
                }

                if (pair.Value == null)
                    continue;

                string tag = ServiceCommonTypes.Tags.TagKey.FormatTagName(pair.Key);
                object info = null;
                // The middle element of Info tells the handler what the tag feeds: the dynamic
                // category marker for vector index tags, otherwise the stored chart value. Tags
                // found in neither are skipped.
                if (m_lVectorIndexTags.Contains(tag))
                    info = COLUMN_CATEGORY_DYNAMIC_TYPE;
                else if (m_dSubscribedChartValues.ContainsKey(tag))
                    info = m_dSubscribedChartValues[tag];
                if (info == null)
                    continue;

                IEvent ev = eng.CreateEvent(EngEventType.Simple, TagEventType.Asynchronous);
                ev.Info = new object[] { tag, info, pair.Value };
                ev.Handler = evHandler;
                if (!m_dSubscribedEvents.ContainsKey(tag))
                    m_dSubscribedEvents.Add(tag, ev);
                if (!m_dSubscribedTags.ContainsKey(tag))
                    m_dSubscribedTags.Add(tag, pair.Value);
                m_dSubscribedTags[tag].Subscribe(m_dSubscribedEvents[tag], activate, false);
            }

            // The pending map is emptied so the next activation only processes newly queued tags.
            m_dTagsToSubscribe.Clear();
        }

        public void SubscribeTag(IEngine eng, bool activate, IEventHandler evHandler, string tagName)
        {
            string tag = ServiceCommonTypes.Tags.TagKey.FormatTagName(tagName);
            // A null property or a TagPropertyNotFoundException ends this call quietly, so a
            // missing date tag does not stop the other subscriptions.
            try
            {
                ITagProperty pro = ViewerTagManager.GetTagProperty(tag, false);
                if (pro == null)
                    return;

                IEvent ev = eng.CreateEvent(EngEventType.Simple, TagEventType.Asynchronous);
                ev.Handler = evHandler;
                // Events created here carry Id 1 and no Info, unlike the vector index and chart
                // value events.
                ev.Id = 1;
                if (!m_dSubscribedEvents.ContainsKey(tag))
                    m_dSubscribedEvents.Add(tag, ev);
                if (!m_dSubscribedTags.ContainsKey(tag))
                    m_dSubscribedTags.Add(tag, pro);

                m_dSubscribedTags[tag].Subscribe(m_dSubscribedEvents[tag], activate, false);
            }
            catch (TagPropertyNotFoundException )
            {
            }
        }

        /// <summary>
        /// Forwards to every currently tracked tag property; it only has an effect after an
        /// activating Subscribe has filled the dictionary.
        /// </summary>
        public void SendEvents()
        {
            foreach (KeyValuePair<string, ITagProperty> pair in m_dSubscribedTags)
            {
                pair.Value.SendEvents();
            }
        }

        #endregion
    }
}
