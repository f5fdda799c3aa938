/*
 * Handles completion of driver requests: Driver_WriteFinishEvent finds the tags tied to a finished
 * request item, then either copies its values into them when the item's Status reads "0" or passes
 * the failed status to ProcessDriverItemsResult. Afterwards it drops the item's timing entries.
 * ApplyDriverStructure walks a flat list of values along a structure layout from driverStructures,
 * recursing into nested structures and vectors. It either sets each matched tag at once or queues
 * WriteTagAsync on a task list. WriteTagAsync does its work synchronously and hands back an
 * already completed task.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Kernel.Engine;
using Kernel.Helpers;
using Kernel.Helpers.Drivers;
using Kernel.Messages;
using Kernel.Tag;
using MessageSeverity = ConfigSuite.ProjectSettings.LogLevel.MessageSeverity;

namespace DriverEngine
{
    ///<summary>Driver engine.</summary>
    public partial class DriverEngine : AbstractEngine
    {
        /// <summary>
        /// Sets the value first and only then raises the comm status, so a status update never
        /// points at a stale value. Nothing is awaited, which is why callers run it through
        /// Task.Run.
        /// </summary>
        private Task WriteTagAsync(ITag tag, object value, EngineInfo engineInfo, bool writeFinishLogging, bool raiseWriteFinished)
        {
            var readType = string.Empty;
            if (tag != null)
            {
                tag.SetValueWithEngineInfo(value, engineInfo);
                if (raiseWriteFinished)
                {
                    // Status 0 is the code this file treats as success, matching the "0" check in
                    // Driver_WriteFinishEvent.
                    UpdateTagCommStatus(tag, 0, true);
                }

                if (writeFinishLogging)
                {
                    // For logging, the part after the first slash is used, so "Plc/Speed/Raw" logs
                    // "Speed"; names with no slash log the atomic name instead.
                    if (tag.Name.ValueString.Contains("/"))
                    {
                        readType = (tag.Name.ValueString.Split('/'))[1];
                    }
                    else
                    {
                        readType = tag.AtomicName;
                    }

                    RuntimeLogger.Log(MessageSeverity.Debug, RuntimeSource.Driver,
                        string.Format(ConfigSuite.Internationalization.StringTable.DriverExternDll_ReadFinished, readType, value));
                }
            }

            return Task.CompletedTask;
        }

        /// <summary>
        /// key names a structure layout; value must be a List&lt;object&gt; in layout order, and
        /// anything else is ignored. i walks layout items and, for nested structures, the matching
        /// tagCollection.Tags position, while valuecntr walks values and can move ahead of i when
        /// vectors use several values. A null tasks list means tags are set inline; otherwise each
        /// write is queued for the caller to await.
        /// </summary>
        private void ApplyDriverStructure(object key, object value, TagManager tagCollection, bool logWriteOperation, List<Task> tasks)
        {
            if (key == null)
                return;

            var keyString = key.ToString();

            DriverStructure driverStruct;
            if (driverStructures != null && driverStructures.TryGetValue(keyString, out driverStruct))
            {
                if (value is List<object> values)
                {
                    int i = 0;
                    for (int valuecntr = 0; valuecntr < values.Count; valuecntr++)
                    {
                        // Extra values beyond the layout's item count are dropped.
                        if (driverStruct.Items.Count <= i)
                            break;

                        var tempValue = values[valuecntr];
                        var driverStructItem = driverStruct.Items[i];
                        // An item whose PlcType is itself a known layout is a nested structure; it
                        // is matched to tags by position, not by member name.
                        if (driverStructures.TryGetValue(driverStructItem.PlcType, out var sruct))
                        {
                            if (tagCollection.Tags.Count > i)
                            {
                                if (tagCollection.Tags[i] is TagManager tags)
                                {
                                    // The value at this position is handed down as the nested
                                    // structure's own value list.
                                    ApplyDriverStructure(driverStructItem.PlcType, tempValue, tags, logWriteOperation, tasks);
                                }
                                else
                                {
                                    if (tagCollection.Tags[i] is AbstractVector tagVector)
                                    {
                                        var tag = tagVector.GetTags();
                                        // A vector of structures takes one value per element.
                                        for (int j = 0; j < tag.Count; j++)
                                        {
                                            var t = tag[j];
                                            var temp = values[valuecntr];

                                            if (t is TagManager tagMgr)
                                            {
                                                ApplyDriverStructure(driverStructItem.PlcType, temp, tagMgr, logWriteOperation, tasks);
                                            }

                                            // The inner loop advances valuecntr for every element
                                            // but the last, and the outer for loop adds the final
                                            // step. For example, a 3-element vector moves
                                            // valuecntr by 2 here plus 1 there, using exactly 3
                                            // values.
                                            if (j < tag.Count - 1)
                                            {
                                                valuecntr++;
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        else
                        {
                            // Primitive members are found by case-insensitive name match against
                            // Member. If nothing matches, the value is skipped and i still
                            // advances.
                            foreach (var item in tagCollection.Tags)
                            {
                                if (item is ITag tag)
                                {
                                    if (tag.AtomicName.Equals(driverStructItem.Member, StringComparison.OrdinalIgnoreCase))
                                    {
                                        if (tasks == null)
                                        {
                                            // Inline path: the value is applied at once and no
                                            // comm status update is raised.
                                            tag.SetValueWithEngineInfo(tempValue, EngineInfo);

                                            if (logWriteOperation)
                                            {
                                                string readType;
                                                if (tag.Name.ValueString.Contains("/"))
                                                {
                                                    readType = (tag.Name.ValueString.Split('/'))[1];
                                                }
                                                else
                                                {
                                                    readType = tag.AtomicName;
                                                }
                                                RuntimeLogger.Log(MessageSeverity.Debug, RuntimeSource.Driver,
                                                    string.Format(ConfigSuite.Internationalization.StringTable.DriverExternDll_ReadFinished, readType, tempValue));
                                            }
                                        }
                                        else
                                        {
                                            // tag and tempValue are fresh per iteration, so each
                                            // queued lambda keeps its own pair. Passing true makes
                                            // WriteTagAsync also report success status for the
                                            // tag.
                                            tasks.Add(Task.Run(() => WriteTagAsync(tag, tempValue, EngineInfo, logWriteOperation, true)));
                                        }

                                        // The first match wins, so duplicate member names after it
                                        // are never written.
                                        break;
                                    }

                                    continue;
                                }

                                // A vector matched by member name is filled from consecutive
                                // values, one per element.
                                if (item is AbstractVector tagVector)
                                {
                                    if (tagVector.AtomicName.Equals(driverStructItem.Member, StringComparison.OrdinalIgnoreCase))
                                    {
                                        var vectorTags = tagVector.GetTags();
                                        foreach (var t in vectorTags)
                                        {
                                            // temp is declared inside the loop so each queued
                                            // lambda captures its own value.
                                            object temp = values[valuecntr];
                                            if (t is ITag invalidArgTag)
                                            {
                                                if (tasks == null)
                                                {
                                                    invalidArgTag.SetValueWithEngineInfo(temp, EngineInfo);
                                                    if (logWriteOperation)
                                                    {
                                                        string readType;
                                                        if (invalidArgTag.Name.ValueString.Contains("/"))
                                                        {
                                                            readType = (invalidArgTag.Name.ValueString.Split('/'))[1];
                                                        }
                                                        else
                                                        {
                                                            readType = invalidArgTag.AtomicName;
                                                        }
                                                        RuntimeLogger.Log(MessageSeverity.Debug, RuntimeSource.Driver,
                                                            string.Format(ConfigSuite.Internationalization.StringTable.DriverExternDll_ReadFinished, readType, temp));
                                                    }
                                                }
                                                else
                                                {
                                                    tasks.Add(Task.Run(() => WriteTagAsync(invalidArgTag, temp, EngineInfo, logWriteOperation, true)));
                                                }
                                            }

                                            // Every element uses a value, even one that is not an
                                            // ITag, so later members stay aligned.
                                            valuecntr++;
                                        }

                                        if (vectorTags.Count > 0)
                                        {
                                            // Undoes one step because the outer for loop
                                            // increments again. For example, 4 elements give +4 −1
                                            // +1 = 4 values used.
                                            valuecntr--;
                                        }
                                        break;
                                    }

                                    continue;
                                }
                            }
                        }
                        i++;
                    }
                }
            }
        }

        ///<summary>
        /// This function is called when the driver is done executing.
        /// </summary>
        /// <param name="item"> Status update object.</param>
        public void Driver_WriteFinishEvent(object item)
        {
            // The item's tags are looked up in three maps in a fixed order, and only the first map
            // that knows the item is used.
            var tags = new List<ITagComm>();

            string name;
            if (tagsByObject.TryGetValue(item, out var tag))
            {
                tags.AddRange(tag);
            }
            else if (SingleTagNames.TryGetValue(item, out name))
            {
                var mgrTag = TagManager.GetRuntimeTagFromTagName(name);
                if ((object)mgrTag is ITagComm iTag)
                {
                    tags.Add(iTag);
                }

                // A single-tag request is used once, so its name mapping is removed after it is
                // resolved.
                lock (SingleTagNames)
                {
                    SingleTagNames.Remove(item);
                }
            }
            else if (TagManagersByItem.TryGetValue(item, out var managers))
            {
                tags.AddRange(System.Linq.Enumerable.Cast<ITagComm>(managers));
            }
            else
            {
                // Items unknown to all three maps are ignored, and their timing entries are left
                // as they are.
                return;
            }

            // Status is read by reflection, so any item type with a Status property works. Without
            // that property no values are written, but the timing entries are still cleared.
            var prop = item.GetType().GetProperty("Status");
            if (prop != null)
            {
                var status = prop.GetValue(item);
                // The comparison uses the string form, so an integer 0 and the string "0" both
                // count as success.
                if (status != null && status.ToString() == "0")
                {
                    int flatBase = 0;
                    for (int i = 0; i < tags.Count; i++)
                    {
                        if (tags[i] is ITag singleTag)
                        {
                            // A single tag takes its value from index i, its position in the tags
                            // list.
                            WriteTagValues(singleTag, item, i, true);
                            continue;
                        }

                        if (tags[i] is TagManager temp)
                        {
                            int j = 0;
                            foreach (var writeTag in temp.FlatTags)
                            {
                                if (writeTag != null)
                                {
                                    // The value index is the flat tag position after all flat tags
                                    // of earlier managers. Null flat tags still advance j so indices
                                    // stay aligned with the item's values.
                                    WriteTagValues(writeTag, item, flatBase + j, false);
                                }

                                j++;
                            }
                            // For example, if the first manager has 3 flat tags and the second has
                            // 2, the first uses indices 0–2 and the second uses 3–4.
                            flatBase += j;

                            // Marks the whole manager successful once all its flat tags are
                            // written.
                            UpdateTagCommStatus(temp as ITagComm, 0, false);
                        }
                    }
                }
                else
                {
                    // Any non-zero or null status is sent to ProcessDriverItemsResult along with
                    // all resolved tags.
                    ProcessDriverItemsResult(item, status, tags, false);
                }
            }

            // One lock on ChangeTimes covers removal from both timing maps, so they are always
            // cleared together for this item.
            lock (ChangeTimes)
            {
                if (ChangeTimes.ContainsKey(item))
                {
                    ChangeTimes.Remove(item);
                }
                WriteRequestTimes.Remove(item);
            }
        }
    }
}
