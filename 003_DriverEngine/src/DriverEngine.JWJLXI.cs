/*
 * Moves values that an external driver reports back into runtime tags and logs them.
 * Driver_WriteFinishEvent is the callback entry point: it guards CollectTagComms. CollectTagComms
 * finds the tags bound to the finished item through one of three lookup maps and checks the item's
 * Status by reflection. It then either writes values per tag and per flat tag, or reports a
 * communication error, and finally drops the item from the last-changed and last-saved maps.
 * DriverExtern_WriteFinishedRec separately walks a received value list against a named driver
 * structure and sets the matching tags, either at once or through tasks that the caller collects.
 */
using ConfigSuite;
using ConfigSuite.ProjectSettings;
using Kernel.Engine;
using Kernel.Tag;
using DriverEditor;
using Kernel.Helpers.Drivers;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Kernel.Helpers;
using Kernel.Messages;

namespace DriverEngine
{
    public partial class DriverEngine : AbstractEngine
    {
        /// <summary>
        /// Sets the tag value and, when isTask is true, raises the driver-tag-changed notification.
        /// All the work runs synchronously and the returned task is already complete, so callers
        /// that await it inside Task.Run only wrap a synchronous call. A null tag is ignored and
        /// nothing is logged.
        /// </summary>
        private System.Threading.Tasks.Task SetTagValueAsync(Kernel.Tag.ITag t, object v, Kernel.Engine.EngineInfo engineInfo, bool displayLog, bool isTask)
        {
            string name = "";
            if(t != null)
            {
                t.SetValueWithEngineInfo(v, engineInfo);

                if (isTask)
                    NotifyDriverTagChanged(t, 0, true);

                if (displayLog)
                {
                    // For a name containing a slash, the log shows the segment after the first
                    // slash, so "Drv/Speed/x" logs "Speed". Otherwise the tag's atomic name is
                    // used.
                    if (t.Name.ValueString.Contains("/"))
                        name = t.Name.ValueString.Split('/')[1];
                    else
                        name = ((ITypeString)t).AtomicName;

                    RuntimeLogger.Log(LogLevel.MessageSeverity.Info, RuntimeSource.User, string.Format(ConfigSuite.Internationalization.StringTable.DriverExternDll_ReadFinished, name, v));
                }
            }

            return Task.CompletedTask;
        }

        /// <summary>
        /// Maps a received value list onto the children of a TagManager, using the driver structure
        /// named by d. Two cursors run side by side: pos steps through structure items and child
        /// tags in parallel, and i steps through content. A leaf item consumes one content entry
        /// and a vector of n elements consumes n entries. A nested structure consumes one entry,
        /// which is passed down as the value list for the recursion. When tasks is null, values are
        /// set at once; otherwise each set is queued for the caller to await.
        /// </summary>
        private void DriverExtern_WriteFinishedRec(object d, object value, TagManager item, bool displayLog, List<System.Threading.Tasks.Task> tasks)
        {
            // A null driver ends the call. So do a missing structure map, an unknown structure
            // name or a value that is not List<object>; none of these change any tag.
            if (d == null)
                return;
            string driverName = d.ToString();
            DriverStructure currentdriverStruct;
            //Get the driver structure
            if (driverStructures != null && driverStructures.TryGetValue(driverName, out currentdriverStruct))
            {
                if (value is List<object> content)
                {
                    IList<object> tagList = (IList<object>)item.Tags;
                    int pos = 0;
                    // The loop stops once pos passes the structure's items, so any surplus content
                    // entries are ignored.
                    for (int i = 0; i < content.Count; i++)
                    {
                        //drivers structure - the format of the received data (received from the external dll)
                        if(currentdriverStruct.Items.Count <= pos)
                            break;

                        object tobeconverted = content[i];

                        DriverStructureItem driverStructureElement = currentdriverStruct.Items[pos];

                        // An item whose PlcType names another known structure is treated as
                        // nested; otherwise it is a leaf, matched to a child tag by its Member
                        // name.
                        DriverStructure currentdriverStructOfCurrentItem;
                        //Driver struct type
                        if (driverStructures.TryGetValue(driverStructureElement.PlcType, out currentdriverStructOfCurrentItem))
                        {
                            // Nested items are matched by position, so child tag pos must
                            // correspond to structure item pos. If the tag list is shorter, the
                            // item is skipped but still consumes its entry, and pos still
                            // advances.
                            if (tagList.Count > pos)
                            {
                                TagManager tagOfDriverStructure = tagList[pos] as TagManager;
                                if (tagOfDriverStructure != null)
                                {
                                    DriverExtern_WriteFinishedRec(driverStructureElement.PlcType, tobeconverted, tagOfDriverStructure, displayLog, tasks);
                                }
                                else
                                {
                                    AbstractVector tagOfDriverStructureVector = tagList[pos] as AbstractVector;

                                    if (tagOfDriverStructureVector != null)
                                    {
                                        List<AbstractTypeString> tags = tagOfDriverStructureVector.GetTags();
                                        for (int pos2 = 0; pos2 < tags.Count; pos2++)
                                        {
                                            AbstractTypeString tag = tags[pos2];

                                            object tobeconvertedSubElement = content[i];

                                            TagManager tagSubElement = tag as TagManager;
                                            if (tagSubElement != null)
                                            {
                                                DriverExtern_WriteFinishedRec(driverStructureElement.PlcType,
                                                    tobeconvertedSubElement, tagSubElement, displayLog, tasks);
                                            }
                                            // i advances between vector elements but not after the
                                            // last one, because the outer loop's i++ does that.
                                            // For 3 elements starting at i=4, entries 4, 5 and 6
                                            // are used and the next item reads entry 7. Elements
                                            // that are not TagManagers still consume an entry.
                                            if (pos2 < tags.Count - 1)
                                                i++;
                                        }
                                    }
                                }
                            }
                        }
                        else
                        {
                            // Leaf items search the whole tag list for a case-insensitive match on
                            // Member, and the first match ends the search. An item with no match
                            // consumes its content entry without setting anything.
                            foreach (object elem in tagList)
                            {
                                ITag tag = elem as ITag;

                                if (tag != null)
                                {
                                    // A plain tag with a different name is skipped here, so the
                                    // vector check below is never reached for it.
                                    if (!((ITypeString)tag).AtomicName.Equals(driverStructureElement.Member, StringComparison.OrdinalIgnoreCase))
                                        continue;

                                    if (tasks == null)
                                    {
                                        tag.SetValueWithEngineInfo(tobeconverted, Info);

                                        if (displayLog)
                                        {
                                            string name = "";
                                            if (tag.Name.ValueString.Contains("/"))
                                                name = tag.Name.ValueString.Split('/')[1];
                                            else
                                                name = ((ITypeString)tag).AtomicName;
                                            RuntimeLogger.Log(LogLevel.MessageSeverity.Info, RuntimeSource.User, string.Format(ConfigSuite.Internationalization.StringTable.DriverExternDll_ReadFinished, name, tobeconverted));
                                        }
                                    }
                                    else
                                    {
                                        // The queued task calls SetTagValueAsync with isTask true,
                                        // so deferred sets also raise the tag-changed
                                        // notification; the immediate path above does not.
                                        tasks.Add(System.Threading.Tasks.Task.Run(async () => await SetTagValueAsync(tag, tobeconverted, Info, displayLog, true)));
                                    }
                                    break;
                                }

                                AbstractVector vector = elem as AbstractVector;
                                if (vector != null && ((AbstractTypeString)vector).AtomicName.Equals(driverStructureElement.Member, StringComparison.OrdinalIgnoreCase))
                                {
                                    List<AbstractTypeString> vectortags = vector.GetTags();
                                    foreach (AbstractTypeString vectortag in vectortags)
                                    {
                                        object tobeconvertedSubElement = content[i];

                                        ITag tagSubElement = vectortag as ITag;
                                        if (tagSubElement != null)
                                        {
                                            if (tasks == null)
                                            {
                                                tagSubElement.SetValueWithEngineInfo(tobeconvertedSubElement, Info);
                                                if (displayLog)
                                                {
                                                    string name = "";
                                                    if (tagSubElement.Name.ValueString.Contains("/"))
                                                        name = tagSubElement.Name.ValueString.Split('/')[1];
                                                    else
                                                        name = ((ITypeString)tagSubElement).AtomicName;
                                                    RuntimeLogger.Log(LogLevel.MessageSeverity.Info, RuntimeSource.User, string.Format(ConfigSuite.Internationalization.StringTable.DriverExternDll_ReadFinished, name, tobeconvertedSubElement));
                                                }
                                            }
                                            else
                                            {
                                                tasks.Add(System.Threading.Tasks.Task.Run(async () => await SetTagValueAsync(tagSubElement, tobeconvertedSubElement, Info, displayLog, true)));
                                            }
                                        }
                                        // Each vector element consumes one content entry.
                                        i++;
                                    }
                                    // This decrement undoes one step so that the outer loop's i++
                                    // lands on the entry after the vector. For a 4-element vector
                                    // at i=2, entries 2 to 5 are used, i leaves at 5, and the next
                                    // item reads entry 6.
                                    if (vectortags.Count > 0)
                                        i--;
                                    break;
                                }
                            }
                        }
                        // pos advances once per structure item, however many content entries that
                        // item consumed.
                        pos++;
                    }
                }
            }
        }

        /// <summary>
        /// Callback for a completed driver write. Any exception raised while processing is logged
        /// together with the item instead of propagating to the caller.
        /// </summary>
        public void Driver_WriteFinishEvent(object item)
        {
            try
            {
                CollectTagComms(item);
            }
            catch (Exception exception)
            {
                LogCallbackException("write", item, exception);
            }
        }

        /// <summary>
        /// Resolves the tags bound to item d from the first map that holds it, checked in this
        /// order: tagsByItem, NamesByOwner, ItemTagManagers. An item found in none of them returns
        /// early, and its last-changed and last-saved entries stay in place.
        /// </summary>
        private void CollectTagComms(object d)
        {
            List<ITagComm> tagCommList = new List<ITagComm>();

            if (tagsByItem.TryGetValue(d, out List<ITag> tags))
            {
                tagCommList.AddRange(tags);
            }
            else if (NamesByOwner.TryGetValue(d, out string tagName))
            {
                ITagComm tagComm = TagManager.GetRuntimeTagFromTagName(tagName) as ITagComm;
                if (tagComm != null)
                    tagCommList.Add(tagComm);

                // The name mapping is used only once: it is removed under a lock on the map. A
                // later callback for the same item therefore falls through to ItemTagManagers or
                // returns early.
                lock (NamesByOwner)
                {
                    NamesByOwner.Remove(d);
                }
            }
            else if (ItemTagManagers.TryGetValue(d, out List<TagManager> tml))
            {
                tagCommList.AddRange(tml);
            }
            else
            {
                return;
            }

            //if properties "Status" is equal to "0" => good read
            //if properties "Status" is not equal to "0" => bad read
            System.Reflection.PropertyInfo status = d.GetType().GetProperty("Status");
            // Status is read by reflection from whatever type d has. An item without a Status
            // property is neither written nor reported as an error, but its tracking entries are
            // still cleared below.
            if (status != null)
            {
                object statusVal = status.GetValue(d);
                //Status = Good (0)
                if (statusVal != null && statusVal.ToString() == "0")
                {
                    int flatBase = 0;
                    for (int i = 0; i < tagCommList.Count; i++)
                    {
                        ITag tag = tagCommList[i] as ITag;
                        if (tag != null)
                        {
                            // A directly bound tag reads at its own position i in tagCommList, and
                            // true is passed as the last argument where flat tags pass false.
                            WriteTagValues(tag, d, i, true);
                            continue;
                        }

                        TagManager tm = tagCommList[i] as TagManager;
                        if (tm == null)
                            continue;

                        // Each flat tag reads at flatBase + offset, after all flat tags of earlier
                        // managers. Null flat tags still advance offset
                        // so later tags keep their positions.
                        int offset = 0;
                        foreach (ITag flatTag in tm.FlatTags)
                        {
                            if (flatTag != null)
                                WriteTagValues(flatTag, d, flatBase + offset, false);
                            offset++;
                        }
                        // With managers holding 3 and 2 flat tags, the first reads indexes 0 to 2
                        // and the second reads 3 to 4.
                        flatBase += offset;

                        // Each manager gets one change notification, after all of its flat tags
                        // are written.
                        NotifyDriverTagChanged(tm, 0, false);
                    }
                }
                else
                {
                    // A null or non-zero status reports the error for the collected tags instead
                    // of writing any values.
                    ReportCommError(d, statusVal, tagCommList, false);
                }
            }

            // Both tracking entries are removed whatever the status was, each under its own map's
            // lock.
            lock (LastChangedByOwner)
            {
                if (LastChangedByOwner.ContainsKey(d))
                    LastChangedByOwner.Remove(d);
            }

            lock (LastSavedByOwner)
            {
                if (LastSavedByOwner.ContainsKey(d))
                    LastSavedByOwner.Remove(d);
            }
        }
    }
}
