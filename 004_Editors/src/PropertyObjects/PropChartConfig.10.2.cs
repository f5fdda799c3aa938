using System;
using System.Collections.Generic;
using ServiceCommonTypes.Tags;
using Kernel.Engine;
using Kernel.Tag;
using Kernel.Helpers;


namespace Editors.PropertyObjects
{
	public partial class PropChartConfig : AbstractPropertyContainer, IScreenTagProperty
	{
		//----------------------------------------------------------------
		/// <summary>
		/// Subscribe to the the tags inside the chart
		/// </summary>
		public virtual void Subscribe(IEngine eng, bool activate, IEventHandler evHandler)
		{
			string dynTagName;
			string cbEndTagName;
			string eventName;
			IEvent evtTmp;
			ChartVectorIndexItem vectorItem;
			object columnInfo;

			// Subscribe to Base		
			base.Subscribe(eng, activate);

			// If not activated then we will unsubscribe and clear the current
			// subscribed tags and events
			if (!activate)
			{
				// Check if there's something to clear
				if (m_dSubscribedTags != null)
				{
					if (m_dSubscribedEvents != null)
					{
						// Only keys present in both dictionaries are unhooked; removing from the
						// events dictionary while iterating the tags dictionary is allowed because
						// they are different collections.
						foreach (var currKvp in m_dSubscribedTags)
						{
							if (m_dSubscribedEvents.ContainsKey(currKvp.Key))
							{
								currKvp.Value.Subscribe(m_dSubscribedEvents[currKvp.Key], false, false);
								m_dSubscribedEvents.Remove(currKvp.Key);
							}
						}

						// Clear everything, so when we activate everything again it
						// will load everytimes a new value
						m_dSubscribedTags.Clear();
						m_dSubscribedEvents.Clear();
					}
				}
				// Deactivation does only the cleanup and never reaches the subscription code
				// below.
				return;
			}

			// Create the Subscribed Tags holder if necessary
			if (m_dSubscribedEvents == null)
			{
				// Create hashtable to hold the events
				m_dSubscribedEvents = new Dictionary<string, IEvent>();
			}

			// Subscribe to Historical Data
			if (HistoricalData.Value)
			{
				// Subscribe to Historical Dynamic start
				if (HistoricalDataDates.IndexCBStart == 1)
				{
					dynTagName = HistoricalDataDates.TagNameStartDate;

					// Screen Tag, get actual user tag
					if (dynTagName.StartsWith('#'))
					{
						// Resolve the screen tag first, so a resolved name starting with '@' is
						// still stripped below.
						dynTagName = GetScreenTag(dynTagName, false);
					}

					// A screen tag that resolves to null or empty is skipped.
					if (!string.IsNullOrEmpty(dynTagName))
					{
						// Remove the first character
						if (dynTagName.StartsWith('@'))
						{
							dynTagName = dynTagName.Substring(1);
						}
						SubscribeTag(eng, activate, evHandler, dynTagName);
					}
				}

				// Subscribe to Historical Dynamic end
				if (HistoricalDataDates.IndexCBEnd == 1)
				{
					cbEndTagName = HistoricalDataDates.TagNameEndDate;

					// Screen Tag, get actual user tag
					if (cbEndTagName.StartsWith('#'))
					{
						cbEndTagName = GetScreenTag(cbEndTagName, false);
					}

					if (!string.IsNullOrEmpty(cbEndTagName))
					{
						// Remove the first character
						if (cbEndTagName.StartsWith('@'))
						{
							cbEndTagName = cbEndTagName.Substring(1);
						}
						SubscribeTag(eng, activate, evHandler, cbEndTagName);
					}
				}
			}

			// Subscribe to vector tags
			if (AnN9YAwPXfd != null)
			{
				foreach (var item in AnN9YAwPXfd)
				{
					// Format tag name
					eventName = TagKey.FormatTagName(item.TagIndex);
					vectorItem = item;

					// Event
					evtTmp = eng.CreateEvent(EngEventType.ValueChanged, TagEventType.PropertyChanged);
					// The layout is name, column or index type, then the item, the same as the
					// array built for pending tags below.
					object[] tagEventInfo = new object[3];
					tagEventInfo[0] = eventName;
					tagEventInfo[1] = vectorItem.IndexType;
					tagEventInfo[2] = vectorItem;
					evtTmp.Info = tagEventInfo;
					evtTmp.Handler = evHandler;

					// Check hash table if event exist, if not add one
					if (!m_dSubscribedEvents.ContainsKey(eventName))
					{
						// The first event stored for a name wins, so a later duplicate reuses it
						// and this new event is discarded.
						m_dSubscribedEvents.Add(eventName, evtTmp);
					}

					// Tag property
					// Check hash table if object exists, if not add one
					if (!m_dSubscribedTags.ContainsKey(eventName))
					{
						m_dSubscribedTags.Add(eventName, vectorItem.PropToSubscribe);
					}

					// Do tag subscription
					m_dSubscribedTags[eventName].Subscribe(m_dSubscribedEvents[eventName], activate, false);
				}				
			}			

			// If there aren't any data to be load, then exit
			if (m_dTagsToSubscribe == null)
			{
				// Vector items above are hooked even when nothing is pending.
				return;
			}

			// Go through the tags and prepare them
			foreach (var currKvp in m_dTagsToSubscribe)
			{
				// Remove any previous subscription of the tag
				if (m_dSubscribedTags.ContainsKey(currKvp.Key))
				{
					if (m_dSubscribedEvents.ContainsKey(currKvp.Key))
					{
						// Unhook the old event before dropping it, so a re-added tag never keeps a
						// stale handler with outdated column info.
						m_dSubscribedTags[currKvp.Key].Subscribe(m_dSubscribedEvents[currKvp.Key], false, false);
						m_dSubscribedEvents.Remove(currKvp.Key);
					}
					m_dSubscribedTags.Remove(currKvp.Key);
				}

				// A null entry only cancels the earlier subscription and adds no new one.
				if (currKvp.Value == null)
				{
					continue;
				}

				eventName = TagKey.FormatTagName(currKvp.Key);

				// Find the chart information of the tag
				columnInfo = null;
				if (aqa9YRoF2qw.Contains(eventName))
				{
					columnInfo = COLUMN_CATEGORY_DYNAMIC_TYPE;
				}
				else if (Wp89Y8Aa8HN.ContainsKey(eventName))
				{
					columnInfo = Wp89Y8Aa8HN[eventName];
				}

				// Tags with no chart column are skipped, but any earlier subscription was already
				// removed above.
				if (columnInfo == null)
				{
					continue;
				}

				// Event
				evtTmp = eng.CreateEvent(EngEventType.ValueChanged, TagEventType.PropertyChanged);
				object[] tagEventInfo = new object[3];
				tagEventInfo[0] = eventName;
				tagEventInfo[1] = columnInfo;
				tagEventInfo[2] = currKvp.Value;
				evtTmp.Info = tagEventInfo;
				evtTmp.Handler = evHandler;

				// Check hash table if event exist, if not add one
				if (!m_dSubscribedEvents.ContainsKey(eventName))
				{
					// Add event
					m_dSubscribedEvents.Add(eventName, evtTmp);
				}

				// Tag property
				// Check hash table if object exist, if not add one
				if (!m_dSubscribedTags.ContainsKey(eventName))
				{
					// Add the tag property
					m_dSubscribedTags.Add(eventName, currKvp.Value);
				}

				// This uses the stored event, which may be an earlier one than the event just
				// built.
				m_dSubscribedTags[eventName].Subscribe(m_dSubscribedEvents[eventName], activate, false);
			}

			// Pending tags are used once; they are not hooked again on the next activation unless
			// added again.
			m_dTagsToSubscribe.Clear();
		}


        //----------------------------------------------------------------
        /// <summary>
        /// Subscribe to a tag name in the container.
        /// </summary>
        public void SubscribeTag(IEngine eng, bool activate, IEventHandler evHandler, string tagName)
        {
			string eventName;
			IEvent evtTmp;

			// Format tag name
			eventName = TagKey.FormatTagName(tagName);

			// Find the required tag
			ITagProperty tagProp = ViewerTagManager.GetTagProperty(eventName, false);

			// If the tag is not found then do nothing
			if (tagProp == null)
			{
				// Unknown tags are skipped without error.
				return;
			}

			// Event
			evtTmp = eng.CreateEvent(EngEventType.ValueChanged, TagEventType.PropertyChanged);
			// Date tags are marked by Id 1 and carry no Info, unlike chart tags.
			evtTmp.Handler = evHandler;

			// Indicate the event
			evtTmp.Id = 1;

			// Check hash table if event exist, if not add one
			if (!m_dSubscribedEvents.ContainsKey(eventName))
			{
				// Add event
				m_dSubscribedEvents.Add(eventName, evtTmp);
			}

			// Tag property
			// Check hash table if object exists, if not add one
			if (!m_dSubscribedTags.ContainsKey(eventName))
			{
				// Add the tag property
				m_dSubscribedTags.Add(eventName, tagProp);
			}

			m_dSubscribedTags[eventName].Subscribe(m_dSubscribedEvents[eventName], activate, false);
        }


		//----------------------------------------------------------------
		/// <summary>
		/// Send an update event.
		/// </summary>
		public void SendEvents()
		{
			foreach (var currKvp in m_dSubscribedTags)
			{
				// This covers date tags, vector items and pending tags, since all of them are
				// stored here.
				currKvp.Value.SendEvents();
			}			
		}
	}
}
