/*
 * Reads the items of one driver document through a loaded plug-in by reflection. After the guard
 * checks it asks the plug-in whether it is connected; a disconnect marks the document's items bad
 * and stops. If the plug-in has a combined read-write method, that method takes over. Otherwise,
 * for each document, the items are gathered into a list shaped by the second parameter of Read.
 * Items with a pending write, or with a read started less than 10 seconds ago, are left out, and
 * the rest go to Read in one call. ChangeTimes, WriteRequestTimes and expiryTimes are shared with
 * the read-finish handler, which also removes expiry entries.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Kernel.Helpers;
using Kernel.Helpers.Drivers;
using Kernel.Tag;
using DriverEditor;
using ConfigSuite.ProjectSettings;
using Kernel.Messages;
using ConfigSuite.Internationalization;
using Kernel.Engine;
using System.Runtime;
using MessageSeverity = ConfigSuite.ProjectSettings.LogLevel.MessageSeverity;

namespace DriverEngine
{
	public partial class DriverEngine : AbstractEngine
	{
		public void ReadDriver(DriverDocument doc){
			string driverKey = string.Empty;

			List<ITagComm> communicationItems;

			if (doc == null)
				return;

			if (doc.IsFinishing)
				return;

			if (IsStopped)
				return;

			driverKey = doc.GetDriverKey();

			DriverExternDll dll;

			if (externDlls == null)
				return;

			if (!externDlls.ContainsKey(driverKey))
				return;

			dll = externDlls[driverKey];

			if (dll.RuntimeInstance == null)
				return;

			if (dll.DriverItemsDic == null)
				return;

			MethodInfo readMethod;

			MethodInfo isConnectedMethod = dll.IsConnected;

			// Only a method already cached on the plug-in is used here; with none cached, the
			// connection check is skipped and the read goes ahead.
			if (isConnectedMethod != null)
			{
				object connectObj = isConnectedMethod.Invoke(dll.RuntimeInstance, null);

				// Any casing of "FALSE" counts as disconnected; null or any other text lets the
				// read continue.
				if (connectObj != null && connectObj.ToString().ToUpper() == "FALSE")
				{
					// Update Tags
					SetItemsQualityBad(dll.DriverItemsDic.ContainsKey(doc) ? dll.DriverItemsDic[doc] : new List<object>());

					if (IsDriverConfiguredForDocument(doc))
						RuntimeLogger.Log(MessageSeverity.Error, RuntimeSource.Driver, $"Document '{doc.Name}' read error - Not Connected");
					return;
				}
			}

			MethodInfo readWriteMethod = dll.ReadWriteMethod;

			// A cached read-write method handles the whole read, so the plain Read path below
			// never runs for this plug-in.
			if (readWriteMethod != null)
			{
				ReadWithReadWriteMethod(doc, dll, readWriteMethod);
				return;
			}

			readMethod = dll.ReadMethod;

			// The result of this lookup is not stored back on the plug-in, so the lookup repeats
			// on each call while ReadMethod is null.
			if (readMethod == null)
				readMethod = dll.RuntimeInstance.GetType().GetMethod("Read");

			if (readMethod == null)
				return;

			if (!dll.DriverItemsDic.ContainsKey(doc))
				return;

			List<DriverDocument> documents;

			// For subscribed documents, every document of this plug-in with the same driver key is
			// read in this one call, not just doc.
			if (JsonHelper.NeedSubscribeItems(doc.FullName))
				documents = dll.DriverItemsDic.Where(pair => pair.Key.GetDriverKey() == driverKey).Select(pair => pair.Key).ToList();
			else
				documents = new List<DriverDocument> { doc };

			foreach (DriverDocument document in documents)
			{
				bool isConfigured = IsDriverConfiguredForDocument(document);

				List<object> linkRead = dll.DriverItemsDic[document];

				Type dataType = readMethod.GetParameters()[1].ParameterType;

				object array = Activator.CreateInstance(dataType);

				// If the parameter type is not an IList, a List of that type is created instead; a
				// List<object> parameter is used as it is.
				if (!(array is IList))
					array = Activator.CreateInstance(typeof(List<>).MakeGenericType(new[] { dataType }));

				foreach (object item in linkRead)
				{
					if (!tagsByObject.ContainsKey(item) && !TagManagersByItem.ContainsKey(item))
						continue;

					communicationItems = GetCommunicationItems(item, document);

					if (communicationItems.Count == 0)
						continue;

					bool skip = false;

					// A pending change or write request on the item skips its read for this cycle,
					// so a read cannot overwrite a value that is being written.
					lock (ChangeTimes)
					{
						if (ChangeTimes.ContainsKey(item) || WriteRequestTimes.ContainsKey(item))
						{
							if (isConfigured)
							{
								foreach (ITagComm comm in communicationItems)
								{
									string tagName = GetCommName(comm);
									if (!string.IsNullOrEmpty(tagName))
										RuntimeLogger.Log(MessageSeverity.Warning, RuntimeSource.Driver, string.Format(StringTable.Driver_Read_Error_Writing, tagName));
								}
							}
							skip = true;
						}
					}

					if (skip)
						continue;

					lock (expiryTimes)
					{
						if (expiryTimes.ContainsKey(item))
						{
							DateTime started = expiryTimes[item];
							TimeSpan elapsed = DateTime.Now - started;

							// A read started 12 seconds ago counts as stale and its entry is
							// dropped so the item is read again; one started 4 seconds ago counts
							// as still running and the item is skipped.
							if (elapsed.TotalSeconds > 10d)
							{
								expiryTimes.Remove(item);
							}
							else
							{
								if (isConfigured)
								{
									foreach (ITagComm comm in communicationItems)
									{
										string tagName = GetCommName(comm);
										if (!string.IsNullOrEmpty(tagName))
											RuntimeLogger.Log(MessageSeverity.Warning, RuntimeSource.Driver, string.Format("Read not executed for Tag='{0}' Doc='{1}'. Last attempt was not finished.", tagName, document.Name));
									}
								}
								skip = true;
							}
						}
						else if (IsQueueEmpty(item))
						{
							// A start time is recorded only when no queued work is waiting for the
							// item.
							expiryTimes.Add(item, DateTime.Now);
						}
					}

					if (skip)
						continue;

					if (isConfigured)
					{
						foreach (ITagComm comm in communicationItems)
						{
							string tagName = GetCommName(comm);
							if (!string.IsNullOrEmpty(tagName))
								RuntimeLogger.Log(MessageSeverity.Warning, RuntimeSource.Driver, string.Format(StringTable.DriverExternDll_Read, tagName, document.Name));
						}
					}

					((IList)array).Add(item);
				}

				try
				{
					// Read is called only when at least one item passed the filters; the
					// configuration is looked up by the document's name.
					if (((IList)array).Count > 0)
						readMethod.Invoke(dll.RuntimeInstance, new[] { dll.ConfigurationInstance[document.Name], array });
				}
				catch (Exception ex)
				{
					if (isConfigured)
						RuntimeLogger.Log(MessageSeverity.Error, RuntimeSource.Driver, $"Document '{document.Name}' read error - {(ex.InnerException ?? ex).Message}");

					// Tags of the items that were sent for reading get quality 0.
					SetItemsQualityBad((IList)array);

					// On failure the expiry entries of all the document's items are cleared, not
					// just those sent, so the next cycle can try them at once.
					foreach (object item in linkRead)
					{
						lock (expiryTimes)
						{
							if (expiryTimes.ContainsKey(item))
								expiryTimes.Remove(item);
						}
					}
				}
			}
		}

		// Every tag of each item gets quality 0: the item's own tags, or else the flat tags of its tag managers.
		private void SetItemsQualityBad(IEnumerable items)
		{
			foreach (object item in items)
			{
				if (tagsByObject.TryGetValue(item, out List<ITag> itemTags))
				{
					foreach (ITag itemTag in itemTags)
						SetTagQuality(itemTag, 0);
				}
				else if (TagManagersByItem.TryGetValue(item, out List<TagManager> driverTags))
				{
					foreach (TagManager driverTag in driverTags)
					{
						foreach (ITag itemTag in driverTag.FlatTags)
							SetTagQuality(itemTag, 0);
					}
				}
			}
		}

		private static string GetCommName(ITagComm comm)
		{
			string tagName = null;

			ITag tag = comm as ITag;

			if (tag != null)
			{
				// A name with a slash yields the part after the first slash: "Plc/Motor" gives
				// "Motor", and "a/b/c" gives "b".
				tagName = tag.Name.ValueString.Contains("/") ? tag.Name.ValueString.Split('/')[1] : tag.AtomicName;
			}
			else
			{
				TagManager manager = comm as TagManager;
				if (manager != null)
					tagName = Paths.GetParcialPath(manager.Name);
			}

			return tagName;
		}
	}
}
