/*
 * Reads tags on demand, keeps the monitored-tag lists, deletes monitored items, keeps the session
 * busy and browses for a method's parent, all through the client object LEQpwLJctix. ReadTags
 * takes its tag list as an object and handles one read at a time by locking this. Monitored tags
 * are held in two lists, the wrapper's lTagsMonitored and the one on LEQpwLJctix, and both are
 * changed while lTagsMonitored is locked. KeepAlive starts a ten-second timer whose ticks read the
 * root folder while connected.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Kernel.Helpers;
using Kernel.Helpers.Drivers;
using Kernel.Tag;
using LibUA.Core;
using ConfigSuite;
using ConfigSuite.Internationalization;
using Kernel.Messages;
using LogLevel = ConfigSuite.ProjectSettings.LogLevel;
using LibUA;

// ReSharper disable once CheckNamespace
// ReSharper disable once CheckNamespace
namespace LibUA
{
	public partial class SVClientUaWrapper
	{
		/// <summary>
		/// The argument is an object, so anything other than a List&lt;ITag&gt; is ignored.
		/// </summary>
		private void ReadTags(object e)
		{
			if (!CheckClient())
			{
				return;
			}
			if (!LEQpwLJctix.IsConnected)
			{
				if (!(e is List<ITag> tagsNotRead))
				{
					return;
				}
				// The server label is Target alone, or Target, a slash and Path when Path is not
				// empty.
				string server = LEQpwLJctix.Target + (string.IsNullOrEmpty(LEQpwLJctix.Path) ? "" : "/" + LEQpwLJctix.Path);
				foreach (ITag item in tagsNotRead)
				{
					item.Quality.Value = 8;
					string error = string.Format(StringTable.OPCUAClient_Read_Error, "Server is not connected", server, item.CommUri.Item);
					RuntimeLogger.Log(LogLevel.MessageSeverity.MessageWarning, RuntimeSource.Driver, error);
				}
				return;
			}
			// TryEnter does not wait, so a read that arrives while another holds the lock is
			// dropped with a warning instead of being queued.
			if (!Monitor.TryEnter(this))
			{
				if (LEQpwLJctix != null)
				{
					string target = LEQpwLJctix.Target + (string.IsNullOrEmpty(LEQpwLJctix.Path) ? "" : "/" + LEQpwLJctix.Path);
					string skipped = string.Format("Force read of '{0}' skipped because it does not finish last attempt", target);
					RuntimeLogger.Log(LogLevel.MessageSeverity.MessageWarning, RuntimeSource.Driver, skipped);
				}
				return;
			}
			try
			{
				if (!(e is List<ITag> tags))
				{
					return;
				}
				// Keying by tag drops duplicate tags, so each tag is read once with its CommUri
				// item as the address.
				Dictionary<ITag, string> dTagsToRead = new Dictionary<ITag, string>();
				foreach (ITag item2 in tags)
				{
					if (!dTagsToRead.ContainsKey(item2))
					{
						string value2 = item2.CommUri.Item;
						dTagsToRead.Add(item2, value2);
					}
				}
				ReadAll(dTagsToRead);
			}
			catch (Exception ex)
			{
				RuntimeLogger.Log(LogLevel.MessageSeverity.MessageWarning, RuntimeSource.Driver, ex.Message);
			}
			finally
			{
				// This runs only after TryEnter succeeded, so the lock released here is always
				// held.
				Monitor.Exit(this);
			}
		}

		public void AddTagsMonitored(List<ITag> tags)
		{
			if (LEQpwLJctix == null)
			{
				return;
			}
			try
			{
				// Both lists are changed under one lock so they match; any exception is swallowed,
				// and tags added before it stay in both lists.
				lock (lTagsMonitored)
				{
					foreach (ITag tag in tags)
					{
						lTagsMonitored.Add(tag);
						LEQpwLJctix.lTagsMonitored.Add(tag);
					}
				}
			}
			catch
			{
			}
		}

		public void RemoveTagMonitored(ITag tag)
		{
			bool lockTaken = false;
			try
			{
				Monitor.Enter(lTagsMonitored, ref lockTaken);
				// List.Remove takes out only the first match and adds are not deduplicated, so the
				// loop repeats until every copy is gone.
				while (lTagsMonitored.Contains(tag))
				{
					lTagsMonitored.Remove(tag);
				}
				while (LEQpwLJctix != null && LEQpwLJctix.lTagsMonitored.Contains(tag))
				{
					LEQpwLJctix.lTagsMonitored.Remove(tag);
				}
			}
			finally
			{
				if (lockTaken)
				{
					Monitor.Exit(lTagsMonitored);
				}
			}
		}

		public void AddMonitoredItems(Dictionary<ITag, string> items)
		{
			// The count passed is the list size minus the new batch, for example 12 listed with 2
			// new gives 10.
			uint items_count = (uint)lTagsMonitored.Count() - (uint)items.Count;
			CreateSubscriptionForItems(items_count, items);
		}

		public void DeleteMonitoredItems(ITag tag)
		{
			if (tag == null)
			{
				return;
			}
			// The first item whose TagName equals the tag's name is used; with no match, or with
			// monitoredItems null, nothing is deleted.
			TagMonitoredItem tagMonitoredItem = monitoredItems?.FirstOrDefault((TagMonitoredItem e) => e.TagName == tag.Name);
			if (tagMonitoredItem != null)
			{
				uint SubscriptionId = tagMonitoredItem.SubscriptionId;
				uint[] MonitoredItems = new uint[1] { tagMonitoredItem.MonitorIds };
				LEQpwLJctix.DeleteMonitoredItems(SubscriptionId, MonitoredItems, out var _);
			}
		}

		public void RemoveTagsMonitored(List<ITag> tags)
		{
			if (LEQpwLJctix == null)
			{
				return;
			}
			try
			{
				lock (lTagsMonitored)
				{
					foreach (ITag tag in tags)
					{
						while (lTagsMonitored.Contains(tag))
						{
							lTagsMonitored.Remove(tag);
						}
						while (LEQpwLJctix.lTagsMonitored.Contains(tag))
						{
							LEQpwLJctix.lTagsMonitored.Remove(tag);
						}
					}
				}
			}
			catch
			{
			}
		}

		public void KeepAlive()
		{
			// Later calls do nothing once the timer exists; it first fires after 10 s, then every
			// 10 s.
			if (ReconnectTimer != null)
			{
				return;
			}
			ReconnectTimer = new Timer(KeepAliveTick, null, 10000, 10000);
		}

		private void KeepAliveTick(object state)
		{
			try
			{
				if (LEQpwLJctix != null)
				{
					if (LEQpwLJctix.IsConnected)
					{
						// The value of the root folder is read only to produce traffic; the result
						// and any exception are discarded.
						NodeId id = new NodeId(UAConst.RootFolder);
						ReadValueId item = new ReadValueId(id, NodeAttribute.Value, null, default(QualifiedName));
						LEQpwLJctix.Read(new ReadValueId[1] { item }, out var _);
					}
				}
			}
			catch
			{
			}
		}

		private void UpdateStatus(int e, int i)
		{
			Status?.UpdateStatusTag(e, i);
		}

		public void LogMessage(LogLevel.MessageSeverity messageSeverity, string message)
		{
			// Outside runtime only errors are logged; other severities are dropped.
			if (RuntimeConfiguration.Program.IsRuntime)
			{
				RuntimeLogger.Log(messageSeverity, RuntimeSource.Driver, message);
			}
			else if (messageSeverity == LogLevel.MessageSeverity.MessageError)
			{
				Logger.Log(messageSeverity, message);
			}
		}

		public NodeId GetParentNode(NodeId methodId)
		{
			if (methodId != null && LEQpwLJctix != null && LEQpwLJctix.IsConnected)
			{
				// Browses inverse references from the method node with NodeId.Zero as reference
				// type and returns the target of the first reference, or null if there is none.
				LEQpwLJctix.Browse(new BrowseDescription[1]
				{
					new BrowseDescription(methodId, BrowseDirection.Inverse, NodeId.Zero, includeSubtypes: false, uint.MaxValue, BrowseResultMask.All)
				}, 1u, out var results);
				if (results != null && results.Length != 0)
				{
					BrowseResult browseResult = results[0];
					if (browseResult != null && browseResult.Refs != null && browseResult.Refs.Length != 0)
					{
						return browseResult.Refs[0].TargetId;
					}
				}
			}
			return null;
		}
	}
}
