/*
 * Drains the queue AxjqX3PbU1 of pending tag properties or tag keys and gives each key that is not
 * yet in q5XqVw0Pwk a new event. It then groups the tag names and property indexes into subscribe
 * requests, with each batch kept under an estimated size limit. A single batch is sent on the
 * calling thread, while several batches are sent on parallel threads whose replies are gathered
 * under a ticket in pbxqTWBgQ4. The returned changed items are resolved back to tag properties,
 * subscribed with their stored event and given the received value.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;

using Kernel.Helpers;
using Kernel.Helpers.ExceptionHandling;
using Kernel.Tag;

using ConfigSuite.ProjectSettings;
using ConfigSuite.RuntimeConfiguration;

using GrpcProto.Protos;

using Google.Protobuf;

using ServiceCommonTypes;
using ServiceCommonTypes.Tags;

namespace Kernel.Clients
{
	public partial class TagsClientEngine : Kernel.Engine.AbstractEngine
	{
		/// <summary>
		/// Copies and clears AxjqX3PbU1 under its lock, so items queued while requests are in
		/// flight wait for the next call. It returns at once when the queue is empty or
		/// kRYqeSGTRB() returns true.
		/// </summary>
		public void SendPendingProperties() 
		{
			List<object> localList = new List<object>();
			List<ChangedItem> localListChanged = new List<ChangedItem>();
			List<KeyValuePair<string[], byte[]>> requests;

			try
			{
				lock (AxjqX3PbU1)
				{
					if (AxjqX3PbU1.Count == 0
					||
						kRYqeSGTRB() == true)
					{
						return;
					}

					localList = AxjqX3PbU1.ToList<object>();

					AxjqX3PbU1.Clear();

					// pbxqTWBgQ4 must exist before SendSubscribeProperties adds a ticket entry for
					// a send of more than one batch.
					if (pbxqTWBgQ4 == null)
					{
						pbxqTWBgQ4 = new Dictionary<long, List<ChangedItem>>();
					}
				}

				localListChanged = new List<ChangedItem>();

				requests = new List<KeyValuePair<string[], byte[]>>();

				FillRequestList(localList, requests);

				localListChanged = SendSubscribeProperties(requests);

				localList.Clear();
				localList = null;

				int changedCount = localListChanged.Count;

				PerformChangedItems(localListChanged);

				// After more than 1000 changed items, a generation 2 collection is forced to
				// reclaim the reply objects just released.
				if (changedCount > 1000)
				{
					GC.Collect(2);
				}
			}
			catch (Exception ex)
			{
				// The restart is skipped while xfQqYxZnON is set, which happens only while a
				// restart started here is still running.
				if(xfQqYxZnON == false)
				{
					xfQqYxZnON = true;

					RestartServers();

					xfQqYxZnON = false;
				}

				Logger.Log(LogLevel.MessageSeverity.Error, ex, "TagsClientEngine.SendPendingProperties");

				Logger.LogDumpFile(ex, "SendPendingProperties");
			}
		}

		/// <summary>
		/// Builds requests as paired arrays that share positions: tag names and the property index
		/// byte of each name. A batch closes before its estimated size reaches 1,500,000, counting
		/// two bytes per name character plus four. For example, 10-character names count 24 each,
		/// so a batch holds 62,499 of them, because 62,500 × 24 is not below the limit.
		/// </summary>
		private void FillRequestList(
			List<object> list,
			List<KeyValuePair<string[], byte[]>> requests)
		{
			List<string> tags;
			int sizeMsg;
			int tagSizeMsg;
			List<byte> properties;

			// Loop on all pending properties and create requests
			int i = 0;

			while (i < list.Count)
			{
				sizeMsg = 0;
				tagSizeMsg = 0;
				tags = new();
				properties = new();

				while (sizeMsg < 1500000
				&&
					i < list.Count)
				{
					IEvent? tEvent = null;

					object oTagKey = list[i];

					string sTagTemp = "";
					byte nIndexTemp = 0;

					FillRequest(
						out tEvent,
						oTagKey,
						ref sTagTemp,
						ref nIndexTemp);

					// A null event means the key already had an event, or none was created, so the
					// item is skipped without entering the batch.
					if (tEvent == null)
					{
						sTagTemp = null;
						i++;

						continue;
					}

					tagSizeMsg = sTagTemp.Length * 2 + 4; // 4 bytes for int32 type that indicate size of byte array

					if (sizeMsg + tagSizeMsg < 1500000)
					{
						sizeMsg += tagSizeMsg;

						tags.Add(sTagTemp);

						properties.Add(nIndexTemp);

						i++;
					}
					else
					{
						sTagTemp = null;
						break;
					}

					sTagTemp = null;
				}

				// A batch is added even when every item in it was skipped, giving two empty
				// arrays.
				requests.Add(new KeyValuePair<string[], byte[]>(tags.ToArray(), properties.ToArray()));
			}
		}

		/// <summary>
		/// Gets the name and index from an ITagProperty, whose Tag may be an ITag, a vector or a
		/// TagKey, or from a bare TagKey. A new event is made only when q5XqVw0Pwk has no entry for
		/// that key. The event carries the key in Info and is stored so PerformChangedItems can
		/// find it later.
		/// </summary>
		private void FillRequest(
			out IEvent? tEvent,
			object o,
			ref string sTag,
			ref byte nIndex)
		{
			if (q5XqVw0Pwk == null)
			{
				q5XqVw0Pwk = new Dictionary<TagKey, IEvent>();
			}

			TagKey tagKey = null;

			if (o is ITagProperty tp)
			{
				if (tp.Tag is ITag tag)
				{
					// For an ITag, the upper-cased second segment of the name split on '/' is
					// used, so "A/pump1" gives "PUMP1".
					sTag = tag.Name.ValueString.Split('/')[1].ToUpper();
				}
				else if (tp.Tag is AbstractVector)
				{
					sTag = TagManager.GetVectorFullName((DynamicVector)tp.Tag).ToUpper();
				}
				else if (tp.Tag is TagKey propertyKey)
				{
					tagKey = propertyKey;
					sTag = tagKey.Name;
				}

				nIndex = tp.Index;

				if (tagKey == null)
				{
					tagKey = new TagKey(sTag, nIndex);
				}
			}
			else if (o is TagKey key)
			{
				tagKey = key;
				sTag = tagKey.Name;
				nIndex = tagKey.PropertyIndex;
			}

			if (q5XqVw0Pwk.ContainsKey(tagKey) == true)
			{
				tEvent = null;
			}
			else
			{
				tEvent = CreateEvent(Engine.EngEventType.Simple, Om3q2T4EKs);

				if (tEvent != null)
				{
					tEvent.Info = tagKey;

					q5XqVw0Pwk.Add(tagKey, tEvent);
				}
			}

			tagKey = null;
		}

		/// <summary>
		/// When there is more than one batch, each batch runs on its own thread and the replies
		/// gather under a new ticket from bdoJsK6xZR, which is removed after Join. Otherwise,
		/// batches are sent one by one on this thread. A failure is logged and calls RestartServers
		/// before the next batch.
		/// </summary>
		private List<ChangedItem> SendSubscribeProperties(List<KeyValuePair<string[], byte[]>> request)
		{
			List<ChangedItem> itemsToWrite = new();

			if (request.Count > 1) // performs async sending
			{
				long ticketKey = bdoJsK6xZR();
				pbxqTWBgQ4.Add(ticketKey, new());

				using (ThreadingManager threadManager = new(PerformSendSubscribe, "SendSubscribeProperties Thread"))
				{
					foreach (KeyValuePair<string[], byte[]> pairRequest in request)
					{
						object[] param = new object[] { pairRequest, ticketKey };

						threadManager.CreateThread(
							System.Threading.ApartmentState.MTA,
							System.Threading.ThreadPriority.Highest,
							param);
					}

					threadManager.Start();
					// Join waits for every thread, so the ticket's list is complete before it is
					// read below.
					threadManager.Join();
				}

				itemsToWrite.AddRange(pbxqTWBgQ4[ticketKey]);
				pbxqTWBgQ4[ticketKey].Clear();
				pbxqTWBgQ4[ticketKey] = null;
				pbxqTWBgQ4.Remove(ticketKey);
			}
			else // performs sync sending
			{
				foreach (KeyValuePair<string[], byte[]> keyValue in request)
				{
					try
					{
						ByteString bP = ByteString.CopyFrom(keyValue.Value);

						if (bP == null)
						{
							bP = null;
							continue;
						}

						// Unlike the threaded path, this call passes no deadline.
						SubscribeReply reply = V6tqqqBjpt.Subscribe(new SubscribeRequest()
						{
							Tags = { keyValue.Key },
							Properties = bP,
							ViewerId = ConfigSuite.RuntimeConfiguration.Program.ProcessGuid
						});

						// A null Items collection gives an empty array, so AddRange still works.
						ChangedItem[] arrChangedItems = reply.Items != null
							? ProtobufConverter.CovertToChangedItems(reply.Items.ToArray())
							: new ChangedItem[] { };

						itemsToWrite.AddRange(arrChangedItems);
					}
					catch(Exception ex)
					{
						Logger.LogDumpFile(ex, "SendSubscribeProperties");

						RestartServers();
					}
				}
			}

			return itemsToWrite;
		}

		/// <summary>
		/// Runs on a worker thread with an object array holding the batch and the ticket key, and
		/// uses a 60-second deadline. Converted items are appended to the ticket's list while the
		/// dictionary's monitor is held, because several threads add to it. Errors are only logged,
		/// so a failed batch adds nothing.
		/// </summary>
		private void PerformSendSubscribe(object obj)
		{
			ChangedItem[]? arrChangedItems = null;
			SubscribeReply? reply = null;
			bool lockTaken = false;
			Dictionary<long, List<ChangedItem>> dictChangedItemsResponses = null;

			try
			{
				object[] param = obj as object[];

				KeyValuePair<string[], byte[]> keyValue = (KeyValuePair<string[], byte[]>)param[0];

				long ticketKey = (long)param[1];

				reply = V6tqqqBjpt.Subscribe(new SubscribeRequest()
				{
					Tags = { keyValue.Key },
					Properties = ByteString.CopyFrom(keyValue.Value),
					ViewerId = ConfigSuite.RuntimeConfiguration.Program.ProcessGuid
				},
				deadline: DateTime.UtcNow.AddMilliseconds(60000));

				arrChangedItems = reply.Items != null
					? ProtobufConverter.CovertToChangedItems(reply.Items.ToArray())
					: new ChangedItem[] { };

				dictChangedItemsResponses = pbxqTWBgQ4;

				// lockTaken tells the finally block whether Exit is needed, since an exception
				// before Enter leaves the monitor unheld.
				Monitor.Enter(dictChangedItemsResponses, ref lockTaken);

				dictChangedItemsResponses[ticketKey].AddRange(arrChangedItems);
			}
			catch(Exception ex)
			{
				Logger.Log(LogLevel.MessageSeverity.Error, ex, "TagsClientEngine.DoSendSubscribeProperties");
			}
			finally
			{
				if (lockTaken)
				{
					Monitor.Exit(dictChangedItemsResponses);
				}
			}
		}

		/// <summary>
		/// Finds each item's tag property through ViewerTagManager when it is running. Otherwise,
		/// it splits Key on ';' into a name and a property, then looks the name up with
		/// GeneralTagEnumerator. For example, "TANK1;3" gives TANK1 and property 3, and a
		/// non-numeric second part leaves the property at 0.
		/// </summary>
		private void PerformChangedItems(List<ChangedItem> updatesList)
		{
			for (int i = 0; i < updatesList.Count; i++)
			{
				ChangedItem changedItem = updatesList[i];

				if (changedItem == null
				||
					string.IsNullOrEmpty(changedItem.Key) == true)
				{
					continue;
				}

				ITagProperty? tagProperty = null;

				// Check if the viewer is running and find the tag accordingly
				if (ViewerTagManager.IsRunning == true)
				{
					tagProperty = ViewerTagManager.GetTagProperty(changedItem.Key, changedItem.PropertyIndex, false);
				}
				else
				{
					string sName = changedItem.Key.Split(';')[0];

					byte nProperty = 0;

					byte.TryParse(changedItem.Key.Split(';')[1], out nProperty);

					using GeneralTagEnumerator tempList = new GeneralTagEnumerator(@"@" + sName.Replace('@'.ToString(), ""));

					if (tempList.MoveNext() == true)
					{
						if (tempList.Current.ErrorCode.Key == 0)
						{
							ITypeString oStatic = tempList.FindTag(tempList.Current);

							if (oStatic is ITag staticTag)
							{
								tagProperty = staticTag.GetProperty(nProperty);
							}
							else if (oStatic is DynamicVector DV)
							{
								// For a vector, Size1 is used whatever the parsed property index
								// is.
								tagProperty = DV.Size1;
							}
						}
					}
				}

				TagKey finalKey = new TagKey(changedItem);

				// If tag property is available, add subscription and update
				if (tagProperty != null
				&&
					q5XqVw0Pwk.ContainsKey(finalKey) == true)
				{
					Tag.IEvent tEvent = q5XqVw0Pwk[finalKey];

					tagProperty.Subscribe(tEvent, true, false);

					tagProperty.Value = changedItem.Value;
				}

				finalKey = null;

				// Every item is disposed and its slot set to null, whether it matched or not.
				changedItem.Dispose();
				changedItem = null;

				updatesList[i] = null;
			}

			updatesList.Clear();
			updatesList = null;
		}
	}
}
