/*
 * Moves values between a driver item object and the engine's tags. ApplyTagValues collects the
 * item's tags, or failing that its tag managers. If the item has a recorded change or save, it
 * sends the tags' current values to the driver's values property. Otherwise it reads the driver's
 * Status and Values properties by reflection and applies each value to the matching tag or
 * manager. While the engine is running, tag updates are queued as tasks and awaited at the end.
 */
#pragma warning disable

namespace DriverEngine;

using System;
using System.Collections.Generic;
using System.Reflection;
using System.Threading.Tasks;
using ConfigSuite.Internationalization;
using ConfigSuite.ProjectSettings;
using Kernel.Engine;
using Kernel.Helpers;
using Kernel.Messages;
using Kernel.Tag;
using DriverEditor;

public partial class DriverEngine : AbstractEngine
{
    private void ApplyTagValues(object d)
    {
        List<ITag> o;
        List<TagManager> an;
        List<ITagComm> cc = new List<ITagComm>();

        // Tags are checked before managers, and an item with neither is ignored.
        if (tagsByItem.TryGetValue(d, out o))
        {
            cc.AddRange(o);
        }
        else if (ItemTagManagers.TryGetValue(d, out an))
        {
            cc.AddRange(an);
        }
        else
        {
            return;
        }

        // The locks nest LastChangedByOwner, then LastReadByOwner. On this path any pending read
        // timestamp is discarded and the driver is written to rather than read from.
        lock (LastChangedByOwner)
        {
            if (LastChangedByOwner.ContainsKey(d) || LastSavedByOwner.ContainsKey(d))
            {
                lock (LastReadByOwner)
                {
                    if (LastReadByOwner.ContainsKey(d)) LastReadByOwner.Remove(d);
                }

                List<object> values = new List<object>();
                string driverKey = null;
                bool supported = false;

                foreach (ITagComm tc in cc)
                {
                    ITypeString typeString = tc as ITypeString;

                    if (typeString == null) continue;

                    // The driver key and supported flag come from the first type string whose
                    // document is found, and later entries reuse them.
                    if (driverKey == null)
                    {
                        DriverDocument document = FindDocumentHoldingTypeString(typeString);

                        if (document != null)
                        {
                            driverKey = document.GetDriverKey();
                            supported = IsSupportedDocument(document);
                        }
                    }

                    if (supported)
                    {
                        string name = null;
                        ITag namedTag = tc as ITag;

                        if (namedTag != null)
                        {
                            // Takes the second slash-separated segment, so "A/B/C" gives "B";
                            // names without a slash use AtomicName.
                            name = namedTag.Name.ValueString.Contains("/")
                                ? namedTag.Name.ValueString.Split('/', StringSplitOptions.None)[1]
                                : ((ITypeString)namedTag).AtomicName;
                        }
                        else
                        {
                            TagManager namedManager = tc as TagManager;

                            if (namedManager != null) name = Paths.GetParcialPath(namedManager.Name);
                        }

                        if (string.IsNullOrEmpty(name)) continue;

                        RuntimeLogger.Log(LogLevel.MessageSeverity.Error, RuntimeSource.UserAssembly, string.Format(StringTable.Driver_Read_Error_Writing, name));
                    }

                    ITag valueTag = typeString as ITag;

                    if (valueTag != null) values.Add(valueTag.Value.Value);
                }

                // If no document was found for any entry, the collected values are not assigned.
                if (driverKey != null)
                {
                    PropertyInfo valuesProperty = ExternDlls[driverKey].ValuesProperty;

                    if (valuesProperty != null) valuesProperty.SetValue(d, values, null);
                }

                return;
            }
        }

        // A missing Status property skips this check. A null status, or any status other than "0",
        // reports a communication error and stops.
        PropertyInfo p = d.GetType().GetProperty("Status");

        if (p != null)
        {
            object status = p.GetValue(d);

            if (status == null || status.ToString() != "0")
            {
                ReportCommError(d, status, cc, true);
                return;
            }
        }

        PropertyInfo cb = d.GetType().GetProperty("Values");

        if (cb == null) return;

        List<object> newValues = cb.GetValue(d) as List<object>;

        if (newValues == null) return;

        List<Task> tasks = null;

        if (IsRunning) tasks = new List<Task>();

        // Values pair with cc by index, so the driver's list must follow the same order as the
        // collected tags or managers.
        for (int i = 0; i < newValues.Count; i++)
        {
            AsyncConnectRunner runner = new AsyncConnectRunner();
            runner.Engine = this;

            ITagComm tc = cc[i];
            runner.Synchronous = IsSupportedGroup(tc.CommUri.Group);

            if (tc == null) continue;

            lock (LastReadByOwner)
            {
                if (LastReadByOwner.ContainsKey(d))
                {
                    DateTime readTime = LastReadByOwner[d];
                    LastReadByOwner.Remove(d);

                    AbstractTag at = tc as AbstractTag;

                    // The read timestamp is removed once one entry has taken it, so only that
                    // entry is checked. A value read before that tag's timestamp is skipped so it
                    // cannot overwrite newer data.
                    if (at != null && at.Timestamp != null && readTime < at.Timestamp.ValueDateTime) continue;
                }
            }

            runner.Value = newValues[i];

            if (o != null)
            {
                double coefTransf, oldValue;

                // A positive coefficient divides and a negative one multiplies by its magnitude,
                // so a raw 500 gives 50 with 10 and 5000 with -10. A zero coefficient is ignored.
                if (DivValues != null && DivValues.TryGetValue(o[i], out coefTransf) &&
                    double.TryParse(runner.Value.ToString(), out oldValue) && coefTransf != 0d)
                {
                    if (coefTransf > 0d)
                        runner.Value = oldValue / coefTransf;
                    else
                        runner.Value = oldValue * Math.Abs(coefTransf);
                }

                double offset, newValue;

                if (AddValues != null && AddValues.TryGetValue(o[i], out offset) &&
                    double.TryParse(runner.Value.ToString(), out newValue))
                {
                    // The offset is added after scaling, so 50 with offset 2 becomes 52. Scaling
                    // and offset apply only to tags, not managers.
                    runner.Value = newValue + offset;
                }
            }

            if (Info == null) Info = new EngineInfo(this);

            // The single shared EngineInfo is relabelled as "server_group" for each value before
            // it is applied.
            Info.Info = string.Concat(tc.CommUri.Server, "_", tc.CommUri.Group);
            runner.Tag = tc as ITag;

            if (runner.Tag != null)
            {
                // Tags without a quality object receive no value.
                if (runner.Tag.Quality == null) continue;

                if (IsRunning)
                {
                    // The task is collected and awaited after the loop, so this branch skips the
                    // direct set and notification below.
                    tasks.Add(Task.Run(runner.ApplyAsync));
                    continue;
                }

                runner.Tag.SetValueWithEngineInfo(runner.Value, Info);
                NotifyDriverTagChanged(runner.Tag, 0, true);

                if (runner.Synchronous)
                {
                    string parsedStringTag = runner.Tag.Name.ValueString.Contains("/")
                        ? runner.Tag.Name.ValueString.Split('/', StringSplitOptions.None)[1]
                        : ((ITypeString)runner.Tag).AtomicName;

                    RuntimeLogger.Log(LogLevel.MessageSeverity.Error, RuntimeSource.UserAssembly, string.Format(StringTable.DriverExternDll_ReadFinished, parsedStringTag, newValues[i]));
                }

                continue;
            }

            TagManager tm = tc as TagManager;

            if (tm == null) continue;

            DriverDocument dd = FindDocumentForTypeString(tm);

            if (dd == null) continue;

            string driverType;

            // The driver type maps to the name of a property on the item. That property's value
            // becomes the owner that WriteManagerValue writes into.
            if (!DriverTypeInfo.TryGetValue(dd.DriverType, out driverType)) continue;

            PropertyInfo driverProperty = d.GetType().GetProperty(driverType);

            if (driverProperty == null) continue;

            object owner = driverProperty.GetValue(d);
            WriteManagerValue(owner, runner.Value, tm, runner.Synchronous, tasks);
            NotifyDriverTagChanged(tm, 0, true);
        }

        // Blocks until every queued tag update has finished, so the method returns only after all
        // values are applied.
        if (IsRunning) Task.WhenAll(tasks).Wait();
    }
}
