/*
 * Handles an external driver library's disconnect and the completion of its read requests, using
 * reflection on the library's runtime object and on each request item. DisconnectDriver finds a
 * Disconnect method, caches it on the DriverExternDll and treats a result whose text is "0" as
 * success. Driver_ReadFinishEvent maps a finished item to its tags through tagsByItem. If the item
 * is tracked in lastUpdateTimes, the tags' values are pushed onto the item; otherwise the item's
 * Values are scaled, offset and copied into the tags.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using ConfigSuite;
using ConfigSuite.Internationalization;
using ConfigSuite.ProjectSettings;
using DriverEditor;
using Kernel;
using Kernel.Communication;
using Kernel.Configuration;
using Kernel.Communication.URI;
using Kernel.Consts;
using Kernel.Dynamic;
using Kernel.Engine;
using Kernel.Helpers;
using Kernel.Messages;
using Kernel.Parser;
using Kernel.Tag;
using MessageSeverity = ConfigSuite.ProjectSettings.LogLevel.MessageSeverity;

namespace DriverEngine
{
	/// <summary>
	/// Definition of the class Driver engine
	/// </summary>
	public partial class DriverEngine : AbstractEngine
	{
		#region Stop and Disconnect

		private void DisconnectDriver(string driverName, DriverExternDll dll)
		{
			// Any exception from the lookup or the invoked Disconnect is swallowed, so the last
			// status set stays in place.
			try
			{
				UpdateDriverStatus(driverName, 2, 0);
				MethodInfo disconnectMethod = dll.DisconnectMethod;
				// The method is looked up by name only when none is cached, then stored on the dll
				// for later disconnects.
				if (disconnectMethod == null)
				{
					disconnectMethod = dll.RuntimeInstance.GetType().GetMethod("Disconnect");
					dll.DisconnectMethod = disconnectMethod;
				}

				if (disconnectMethod != null)
				{
					object disconnectResult = disconnectMethod.Invoke(dll.RuntimeInstance, null);

					// Only a non-null result whose string form is "0" counts as success; anything
					// else, including null, is logged with the driver's error text.
					if (disconnectResult != null && disconnectResult.ToString() == "0")
					{
						UpdateDriverStatus(driverName, -1, 0);
						RuntimeLogger.Log(MessageSeverity.Information, RuntimeSource.Driver, string.Format(StringTable.DriverExternDll_Disconnected, driverName));
					}
					else
					{
						RuntimeLogger.Log(MessageSeverity.Error, RuntimeSource.Driver, string.Format(StringTable.DriverExternDll_Disconnect_Error, driverName, GetDriverError(dll, disconnectResult)));
					}
				}
			}
			catch
			{ }
		}
		#endregion

		#region read 

		public void Driver_ReadFinishEvent(object item)
		{
			if (tagsByItem.ContainsKey(item) == false)
				return;

			var tags = tagsByItem[item];

			// connectTimestamps is locked inside this lock, so code taking both should take them
			// in this order.
			lock (lastUpdateTimes)
			{
				if (lastUpdateTimes.ContainsKey(item))
				{
					lock (connectTimestamps)
					{
						if (connectTimestamps.ContainsKey(item))
							connectTimestamps.Remove(item);
					}

					var writtenValues = new List<object>();
					string driverKey = null;
					bool isConfigured = false;

					foreach (var tag in tags)
					{
						// The driver key and configured flag come from the first tag whose
						// document is found; later tags reuse them.
						if (driverKey == null)
						{
							var document = FindDocumentByTypeString(tag);
							if (document != null)
							{
								driverKey = document.GetDriverKey();
								isConfigured = IsDriverConfigured(document);
							}
						}

						if (isConfigured)
						{
							string tagName = tag.Name.ValueString.Contains("/") ? tag.Name.ValueString.Split('/')[1] : ((ITypeString)tag).AtomicName;
							RuntimeLogger.Log(MessageSeverity.Information, RuntimeSource.Driv_Read, string.Format(StringTable.Driver_Read_Error_Writing, tagName));
						}

						writtenValues.Add(tag.Value.Value);
					}

					if (driverKey != null)
					{
						// If no tag resolved a document, driverKey stays null and the item is not
						// given the values.
						var writeValuesProperty = externDlls[driverKey].ValuesProperty;
						if (writeValuesProperty != null)
							writeValuesProperty.SetValue(item, writtenValues, null);
					}

					return;
				}
			}

			var statusProperty = item.GetType().GetProperty("Status");
			if (statusProperty != null)
			{
				var status = statusProperty.GetValue(item);
				// A missing Status property skips this check, but a null or non-"0" status ends
				// the event after logging.
				if (status == null || status.ToString() != "0")
				{
					LogDriverFinish(item, status, tags, true);
					return;
				}
			}

			var valuesProperty = item.GetType().GetProperty("Values");
			if (valuesProperty == null)
				return;

			var values = valuesProperty.GetValue(item) as List<object>;
			if (values == null)
				return;

			for (var i = 0; i < values.Count; i++)
			{
				// Values beyond the tag count are ignored.
				if (tags.Count <= i)
					continue;

				lock (connectTimestamps)
				{
					// The timestamp is removed on first check, so at most one value per event is
					// compared against it and dropped if the tag's timestamp is later.
					if (connectTimestamps.ContainsKey(item))
					{
						DateTime connectTime = connectTimestamps[item];
						connectTimestamps.Remove(item);

						if (tags[i].Timestamp != null && connectTime < tags[i].Timestamp.ValueDateTime)
							continue;
					}
				}

				object obj = values[i];

				double scale;
				// A positive scale divides and a negative one multiplies by its magnitude: raw 500
				// with scale 10 gives 50, with -10 gives 5000; zero scale or non-numeric text
				// passes through.
				if (tagScales != null && tagScales.TryGetValue(tags[i], out scale) && double.TryParse(obj.ToString(), out double scaledRaw) && scale != 0)
				{
					if (scale > 0)
						obj = scaledRaw / scale;
					else
						obj = scaledRaw * Math.Abs(scale);
				}

				double offset;
				// The offset applies after scaling, so 50 with offset 2 becomes 52.
				if (tagOffsets != null && tagOffsets.TryGetValue(tags[i], out offset) && double.TryParse(obj.ToString(), out double offsetRaw))
					obj = offsetRaw + offset;

				if (engineInfo == null)
					engineInfo = new EngineInfo(this);

				engineInfo.Info = tags[i].CommUri.Server + "_" + tags[i].CommUri.Group;

				// Tags without a Quality object get neither the value nor a status update.
				if (tags[i].Quality != null)
				{
					tags[i].Quality.Value = 192;
					tags[i].SetValueWithEngineInfo(obj, engineInfo);
					SetTagStatus(tags[i], 0, true);
				}

				if (IsDriverGroup(tags[i].CommUri.Group))
				{
					string tagName = tags[i].Name.ValueString.Contains("/") ? tags[i].Name.ValueString.Split('/')[1] : ((ITypeString)tags[i]).AtomicName;
					RuntimeLogger.Log(MessageSeverity.Information, RuntimeSource.Driv_Read, string.Format(StringTable.DriverExternDll_ReadFinished, tagName, values[i]));
				}
			}
		}
		#endregion
	}
}
