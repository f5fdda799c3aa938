/*
 * Handles the end of a driver read for one driver item by finding the tags bound to that item and
 * deciding what to do with the result. If a write is pending for the item, the read is discarded
 * and the current tag values are pushed back into the item's Values. If the item reports a
 * non-zero Status, the error path runs. Otherwise each entry of Values is scaled, offset and given
 * to its tag, either directly or through AsyncRunner tasks when isEnabled. The expiryTimes map is
 * shared state and is only touched under its own lock.
 */
using ConfigSuite;
using ConfigSuite.Internationalization;
using ConfigSuite.ProjectSettings;
using DriverEditor;
using Kernel;
using Kernel.Engine;
using Kernel.Helpers;
using Kernel.Messages;
using Kernel.Tag;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.Loader;
using System.Threading.Tasks;

namespace DriverEngine
{
	public partial class DriverEngine : AbstractEngine
	{
		/// <summary>
		/// The item is checked in tagsByObject first and in TagManagersByItem second. An item found
		/// in neither map is ignored.
		/// </summary>
		public void Driver_ReadFinishEvent(object item)
		{
			List<ITagComm> listToQualityAndValueChange = new List<ITagComm>();

			List<ITag> itags = null;
			List<TagManager> valores = null;
			if (tagsByObject.TryGetValue(item, out itags))
				listToQualityAndValueChange.AddRange(itags);
			else if (TagManagersByItem.TryGetValue(item, out valores))
				listToQualityAndValueChange.AddRange(valores.Cast<ITagComm>());
			else
				return;

			// An entry in ChangeTimes or WriteRequestTimes marks a pending write for this item, so the
			// read result is not applied and current tag values are copied back into the driver's Values
			// instead.
			lock (ChangeTimes)
			{
				if (ChangeTimes.ContainsKey(item) || WriteRequestTimes.ContainsKey(item))
				{
					lock (expiryTimes)
					{
						if (expiryTimes.ContainsKey(item))
							expiryTimes.Remove(item);
					}

					List<object> writeValues = new List<object>();
					string driverKey = null;
					bool configured = false;
					// The driverKey and configured flag come from the first tag whose document is
					// found, and every later tag reuses them. When the document is configured, a
					// warning naming the tag is logged for each tag.
					foreach (ITagComm tagComm in listToQualityAndValueChange)
					{
						ITypeString typeString = tagComm as ITypeString;
						if (typeString == null)
							continue;

						if (driverKey == null)
						{
							DriverDocument driver = FindDocumentByTypeString(typeString);
							if (driver != null)
							{
								driverKey = driver.GetDriverKey();
								configured = IsDriverConfiguredForDocument(driver);
							}
						}

						if (configured)
						{
							string name = null;
							ITag tag = tagComm as ITag;
							if (tag != null)
							{
								// For a tag named "A/B" the second segment "B" is used. A name
								// with no slash falls back to AtomicName.
								name = tag.Name.ValueString.Contains("/") ? tag.Name.ValueString.Split('/', StringSplitOptions.None)[1] : tag.AtomicName;
							}
							else
							{
								TagManager tm = tagComm as TagManager;
								if (tm != null)
									name = Paths.GetParcialPath(tm.Name);
							}
							if (string.IsNullOrEmpty(name))
								continue;
							RuntimeLogger.Log(LogLevel.MessageSeverity.Warning, RuntimeSource.Driver, string.Format(StringTable.Driver_Read_Error_Writing, name));
						}

						// Only tags that are also ITag add a value, so writeValues follows their
						// order in the list.
						ITag valueTag = typeString as ITag;
						if (valueTag != null)
							writeValues.Add(valueTag.Value.Value);
					}

					if (driverKey != null)
					{
						PropertyInfo valuesProperty = externDlls[driverKey].ValuesProperty;
						if (valuesProperty != null)
							valuesProperty.SetValue(item, writeValues, null);
					}
					return;
				}
			}

			PropertyInfo statusProperty = item.GetType().GetProperty("Status");
			if (statusProperty != null)
			{
				var value = statusProperty.GetValue(item);
				// Status is compared as text. A null status, or any value whose ToString is not
				// "0", counts as an error; a status of 0 falls through to normal value handling.
				if (value == null || value.ToString() != "0")
				{
					// The read has finished, if with an error: the next one is not held back as still running.
					lock (expiryTimes)
						expiryTimes.Remove(item);
					ProcessDriverItemsResult(item, value, listToQualityAndValueChange, true);
					return;
				}
			}

			PropertyInfo p = item.GetType().GetProperty("Values");
			if (p == null)
				return;
			List<object> values = p.GetValue(item) as List<object>;
			if (values == null)
				return;

			List<Task> tasks = null;
			if (isEnabled)
				tasks = new List<Task>();

			// Values are matched to tags by position, so values[i] goes to
			// listToQualityAndValueChange[i]. The driver's Values must therefore follow the same
			// order as the tags.
			for (int i = 0; i < values.Count; i++)
			{
				AsyncRunner driverHelper = new AsyncRunner();
				driverHelper.Engine = this;

				ITagComm currentMonitoredTag = listToQualityAndValueChange[i];
				driverHelper.Option = IsDriverGroupConfigured(currentMonitoredTag.CommUri.Group);
				if (currentMonitoredTag == null)
					continue;

				lock (expiryTimes)
				{
					// The expiry entry is removed the first time it is seen, so only one loop pass
					// can compare against it. If that tag's Timestamp is newer than the stored
					// time, this read value is skipped.
					if (expiryTimes.ContainsKey(item))
					{
						DateTime time = expiryTimes[item];
						expiryTimes.Remove(item);

						AbstractTag tag = currentMonitoredTag as AbstractTag;
						if (tag != null && tag.Timestamp != null && time < tag.Timestamp.ValueDateTime)
							continue;
					}
				}

				driverHelper.Argument = values[i];

				if (itags != null)
				{
					// A positive factor divides and a negative one multiplies: raw 250 with 10
					// gives 25, and with -10 gives 2500. A zero factor or non-numeric text leaves
					// the raw value unchanged.
					if (tagValues != null && tagValues.TryGetValue(itags[i], out double multiply))
					{
						if (double.TryParse(driverHelper.Argument.ToString(), out double convert) && multiply != 0)
						{
							if (multiply > 0)
								driverHelper.Argument = convert / multiply;
							else
								driverHelper.Argument = convert * Math.Abs(multiply);
						}
					}
					// The offset is added after scaling, so 25 with a sumFactor of 3 becomes 28.
					if (previousTagValues != null && previousTagValues.TryGetValue(itags[i], out double sumFactor))
					{
						if (double.TryParse(driverHelper.Argument.ToString(), out double convert))
							driverHelper.Argument = convert + sumFactor;
					}
				}

				if (EngineInfo == null)
					EngineInfo = new EngineInfo(this);
				EngineInfo.Info = currentMonitoredTag.CommUri.Server + "_" + currentMonitoredTag.CommUri.Group;

				driverHelper.Tag = currentMonitoredTag as ITag;
				if (driverHelper.Tag != null)
				{
					// Tags without a Quality receive no value.
					if (driverHelper.Tag.Quality == null)
						continue;

					// When isEnabled, the value is applied inside the queued task rather than
					// here.
					if (isEnabled)
					{
						tasks.Add(Task.Run(driverHelper.RunAsync));
						continue;
					}

					driverHelper.Tag.SetValueWithEngineInfo(driverHelper.Argument, EngineInfo);
					UpdateTagCommStatus(driverHelper.Tag, 0, true);

					if (driverHelper.Option)
					{
						string name = driverHelper.Tag.Name.ValueString.Contains("/") ? driverHelper.Tag.Name.ValueString.Split('/', StringSplitOptions.None)[1] : driverHelper.Tag.AtomicName;
						RuntimeLogger.Log(LogLevel.MessageSeverity.Warning, RuntimeSource.Driver, string.Format(StringTable.DriverExternDll_ReadFinished, name, values[i]));
					}
				}
				else
				{
					TagManager tm = currentMonitoredTag as TagManager;
					if (tm == null)
						continue;
					DriverDocument driver = FindDocumentForTypeString(tm);
					if (driver == null)
						continue;
					// StructureErrors maps a driver type to the name of the item property that
					// holds the structure. That structure is then passed to ApplyDriverStructure
					// together with the task list, which is null when isEnabled is off.
					if (StructureErrors.TryGetValue(driver.DriverType, out string propertyName))
					{
						PropertyInfo structureProperty = item.GetType().GetProperty(propertyName);
						if (structureProperty != null)
						{
							object structure = structureProperty.GetValue(item);
							ApplyDriverStructure(structure, driverHelper.Argument, tm, driverHelper.Option, tasks);
							UpdateTagCommStatus(tm as ITagComm, 0, true);
						}
					}
				}
			}

			// The method blocks until every queued task finishes, so it returns only after all
			// values have been applied.
			if (isEnabled)
				Task.WhenAll(tasks).Wait();
		}

	}
}
