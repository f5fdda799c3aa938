/*
 * Handles tag subscriptions, tag-reference search and replace, and saving for a driver document.
 * The name-based SubscribeTag resolves a tag name to one tag or to a run of vector elements, and
 * hands each one to the ITag overload. That overload creates or removes change events in a shared
 * two-level map, keyed first by this document's Path and then by tag key. GetTagReferences passes
 * the triggers, Enable, Status, property values and this driver's tags through SearchTags, which
 * parses tag names and matches them against the search pattern; in replace mode it rewrites the
 * matched values and saves once. Save and SaveAs build the driver DLL before the base save runs.
 */
using Kernel.Helpers;
using Kernel.Tag;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Threading;

namespace DriverEditor
{
    using System.Runtime.CompilerServices;
    using Editors;
    using Editors.Controls.Driver;
    using Files = Kernel.UI.RunTime.Common.Files;
    using Messages = Kernel.Messages;
    using OPCDAClientEditor;
    using OPCHDAClientEditor;
    using OPCUAClientEditor;
    using DatabaseEditor;
    using Kernel.Errors;
    using DriverEditor.Objects.Logical;

    /// <summary>
    /// A driver file representing a window for creation and edition of driver and related information
    /// </summary>
    public partial class DriverDocument : AbstractDocument, Kernel.Helpers.IDriverDocument
    {
        /// <summary>
        /// Subscribes or unsubscribes by tag name. With the default index of -1, a vector tag
        /// subscribes nothing, because each vector branch requires valid indices for every
        /// dimension it uses.
        /// </summary>
        public void SubscribeTag(Kernel.Engine.IEngine eng, bool activate, Dictionary<string, Dictionary<string, Kernel.Tag.ITagEvent>> _valueEvent, string tagName, string aux, int startIndex = -1, int middleIndex = -1, int endIndex = -1)
        {
            char auxChar = '@';
            // Normalises the name to exactly one leading '@', so "@Pump1" and "Pump1" are both
            // enumerated as "@Pump1". The unchanged tagName is still what is passed on.
            string auxTagName = tagName;
            if (auxTagName.StartsWith(auxChar.ToString()))
            {
                auxTagName = auxTagName.Substring(1);
            }
            // The enumerator is disposed at the end of the method on every path, including when
            // parsing fails.
            GeneralTagEnumerator et = new GeneralTagEnumerator(auxChar + auxTagName, null);
            // Only the first parsed tag is used, and only when it parsed with SUCCESS; otherwise
            // nothing is subscribed.
            if (et.MoveNext() && et.Current.ErrorCode.Key == EnumTagStringErrors.SUCCESS)
            {
                ITypeString tag = et.FindTag(et.Current);
                if (tag is ITag)
                {
                    // A scalar tag has no main tag, so null is passed and ends up in the event's
                    // Info.
                    SubscribeTag(tag as ITag, null, eng, activate, _valueEvent, tagName, aux);
                }
                else if (tag is Vector1Dim v1 && startIndex > -1 && startIndex < v1.GetLength(0))
                {
                    // The element at startIndex becomes the main tag shared by every element
                    // subscribed in this run. If it is not an ITag, the whole run is skipped.
                    ITag mainTag = v1[startIndex] as ITag;
                    if (mainTag != null)
                    {
                        // The run length is 1 for ClientOPCDAB drivers; otherwise it comes from a
                        // TagsGridModbusItem built from the main tag's CommUri.Uri and the name.
                        int length = (int)Type == (int)DriverTypes.ClientOPCDAB ? 1 : new TagsGridModbusItem(mainTag.CommUri.Uri, tagName).Length;
                        // Example: with startIndex 3, a run length of 4 and a vector length of 5,
                        // elements 3 and 4 are subscribed, and then the guard below stops the
                        // loop.
                        for (int i = startIndex; i < length + startIndex; i++)
                        {
                            if (i >= v1.GetLength(0))
                            {
                                break;
                            }
                            // Elements that are not ITag arrive as null, which the overload
                            // ignores.
                            SubscribeTag(v1[i] as ITag, mainTag, eng, activate, _valueEvent, tagName, aux);
                        }
                    }
                }
                else if (tag is Vector2Dim v2 && startIndex > -1 && startIndex < v2.GetLength(0) && middleIndex > -1 && middleIndex < v2.GetLength(1))
                {
                    // For two dimensions, the first index stays fixed and the run walks the second
                    // dimension starting at middleIndex.
                    ITag mainTag = v2[startIndex, middleIndex] as ITag;
                    if (mainTag != null)
                    {
                        int length = (int)Type == (int)DriverTypes.ClientOPCDAB ? 1 : new TagsGridModbusItem(mainTag.CommUri.Uri, tagName).Length;
                        for (int i = middleIndex; i < length + middleIndex; i++)
                        {
                            if (i >= v2.GetLength(1))
                            {
                                break;
                            }
                            SubscribeTag(v2[startIndex, i] as ITag, mainTag, eng, activate, _valueEvent, tagName, aux);
                        }
                    }
                }
                else if (tag is Vector3Dim v3 && startIndex > -1 && startIndex < v3.GetLength(0) && middleIndex > -1 && middleIndex < v3.GetLength(1) && endIndex > -1 && endIndex < v3.GetLength(2))
                {
                    // For three dimensions, the first two indices stay fixed and the run walks the
                    // last dimension starting at endIndex.
                    ITag mainTag = v3[startIndex, middleIndex, endIndex] as ITag;
                    if (mainTag != null)
                    {
                        int length = (int)Type == (int)DriverTypes.ClientOPCDAB ? 1 : new TagsGridModbusItem(mainTag.CommUri.Uri, tagName).Length;
                        for (int i = endIndex; i < length + endIndex; i++)
                        {
                            if (i >= v3.GetLength(2))
                            {
                                break;
                            }
                            SubscribeTag(v3[startIndex, middleIndex, i] as ITag, mainTag, eng, activate, _valueEvent, tagName, aux);
                        }
                    }
                }
            }
            et.Dispose();
            et = null;
        }

        /// <summary>
        /// Registers or drops one tag's change event in _valueEvent, where the outer key is this
        /// document's Path and the inner key is the tag key. The tag key is the tag name, plus
        /// "_Read" or "_Write" for those aux values, so one tag can hold a read, a write and a
        /// plain-named event side by side. Activation and deactivation must build the same key, or
        /// the stored event is not found.
        /// </summary>
        public void SubscribeTag(ITag tag, ITag mainTag, Kernel.Engine.IEngine eng, bool activate, Dictionary<string, Dictionary<string, Kernel.Tag.ITagEvent>> _valueEvent
, string tagName, string aux)
        {
            // A null tag, such as a vector element that was not an ITag, is ignored in both modes.
            if (tag != null)
            {
                if (activate)
                {
                    string tagKeyName = tag.Name.ValueString;
                    // A CHANGED tag event is created through the engine. Its Id is set to 3 for
                    // Read/Write and 1 for TagChanged; for any other aux it keeps whatever
                    // CreateEvent gave it.
                    ITagEvent e = eng.CreateEvent(Kernel.Engine.EngEventType.TAG_EVENT, TagEventType.CHANGED) as ITagEvent;
                    if (aux.Equals("Read") || aux.Equals("Write"))
                    {
                        e.Id = 3;
                        // Example: tag "Pump1" with aux "Write" is stored under "Pump1_Write".
                        tagKeyName = tagKeyName + "_" + aux;
                    }
                    else if (aux.Equals("TagChanged"))
                    {
                        e.Id = 1;
                    }
                    e.Tag = tag;
                    e.Aux = aux;
                    // Info carries this document and the main tag (null for a scalar), so whoever
                    // handles the event can reach both.
                    e.Info = new object[2] { this, mainTag };

                    Dictionary<string, ITagEvent> events = null;
                    // The inner dictionary for this document is created the first time one of its
                    // tags is subscribed.
                    if (_valueEvent.ContainsKey(Path))
                    {
                        events = _valueEvent[Path];
                    }
                    else
                    {
                        events = new Dictionary<string, ITagEvent>();
                        _valueEvent.Add(Path, events);
                    }

                    // Subscribing the same key again overwrites the stored entry, so the map keeps
                    // only the latest event for each key.
                    if (events.ContainsKey(tagKeyName))
                    {
                        events[tagKeyName] = e;
                    }
                    else
                    {
                        events.Add(tagKeyName, e);
                    }
                    // The same event object that was stored is the one subscribed, which lets
                    // deactivation later find it by key.
                    tag.Value.Subscribe(e, activate, false);
                }
                else
                {
                    // Only the deactivation path checks _valueEvent for null; activation uses it
                    // directly.
                    if (_valueEvent != null)
                    {
                        ITagEvent ev = null;
                        if (_valueEvent.ContainsKey(Path))
                        {
                            Dictionary<string, ITagEvent> events = _valueEvent[Path];
                            string tagKeyName = tag.Name.ValueString;
                            // Rebuilds the key exactly as activation did, so the matching
                            // Read/Write entry is found.
                            if (aux.Equals("Read") || aux.Equals("Write"))
                            {
                                tagKeyName = tagKeyName + "_" + aux;
                            }
                            if (events.ContainsKey(tagKeyName))
                            {
                                ev = events[tagKeyName];
                                events.Remove(tagKeyName);
                            }
                            // Once the document's last event is removed, its Path entry is
                            // dropped, leaving no empty inner dictionaries behind.
                            if (events.Values.Count == 0)
                            {
                                _valueEvent.Remove(Path);
                            }
                            // Passes the stored event, or null when no entry had this key, with
                            // activate false. This call happens only when the Path entry existed.
                            tag.Value.Subscribe(ev, activate, false);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Creates an editor reference of this document for replace all tag references purposes with a given info
        /// </summary>
        /// <param name="info">This sub editor info</param>
        /// <returns>Editor reference</returns>
        public Messages.EditorReference GetEditorReference(string info)
        {
            // The reference names this driver by Name and records which property (info) holds the
            // tag.
            return new Messages.DriverEditorReference(Name, info);
        }

        /// <summary>
        /// Creates an editor reference of this document for replace all tag references purposes with a given info
        /// </summary>
        /// <param name="info">This sub editor info</param> 
        /// <param name="tag">This tag</param>
        /// <returns>Editor reference</returns>
        public Messages.EditorReference GetEditorReference(string info, string tag)
        {
            // The extra tag name is used for entries that come from the driver's tag lists.
            return new Messages.DriverEditorReference(Name, info, tag);
        }

        /// <summary>
        /// Creates a list <see cref="Messages.TagReference"/> containing the references for ecah
        /// value of each property of this driver that means a tag reference
        /// </summary>
        /// <param name="searchEntry">The search string that will be compared to go retrieve tags. Could containing '*' at beging, at en or both</param>
        /// <param name="isCaseSensitive">If comparison is case sensitive</param>
        /// <param name="isMatchWholeWord">If comparison is for a fully match</param>
        /// <returns>The list of tag references</returns>
        public override List<Messages.MessageData> GetTagReferences(string searchEntry, bool isCaseSensitive, bool isMatchWholeWord, bool replace, string newName)
        {
            // Collects a reference for each tag found in this driver's single-tag properties, its
            // expression properties and its tag lists. The triggers, Enable, Status and property
            // values are searched first and, when replace is set, rewritten with newName. Any
            // rewrite triggers a single save before the tag lists are searched; tag-list entries
            // are only reported, never rewritten here.
            List<Messages.MessageData> list = new List<Messages.MessageData>();
            char auxChar = '@';
            // count holds the list size before each search, so list.Count > count shows that the
            // property just searched produced a match.
            int count = 0;
            List<ITag> checkedTags = new List<ITag>();
            bool listChanged = false;

            #region Triggers y Status
            count = list.Count;
            // Triggers hold a single tag name, so a match replaces the whole value with newName. A
            // missing '@' is added first, because SearchTags ignores text without one; for
            // example, "Start" is searched as "@Start".
            if (!string.IsNullOrEmpty(TriggerRead))
            {
                SearchTags(searchEntry, TriggerRead.StartsWith(auxChar.ToString()) ? TriggerRead : auxChar + TriggerRead, list, GetEditorReference("TriggerRead"), isCaseSensitive, isMatchWholeWord);
                if (list.Count > count)
                {
                    if (replace)
                    {
                        listChanged = true;
                        TriggerRead = newName;
                        count = list.Count;
                    }
                }
            }

            count = list.Count;
            // Same handling as TriggerRead. Each property resets count first, so earlier matches
            // do not count as hits here.
            if (!string.IsNullOrEmpty(TriggerWrite))
            {
                SearchTags(searchEntry, TriggerWrite.StartsWith(auxChar.ToString()) ? TriggerWrite : auxChar + TriggerWrite, list, GetEditorReference("TriggerWrite"), isCaseSensitive, isMatchWholeWord);
                if (list.Count > count)
                {
                    if (replace)
                    {
                        listChanged = true;
                        TriggerWrite = newName;
                        count = list.Count;
                    }
                }
            }

            count = list.Count;
            // Enable is an expression, so it is searched only when it contains '@'. A replacement
            // splices new text into the value rather than overwriting it.
            if (Enable != null)
            {
                if (Enable.Contains('@'))
                {
                    SearchTags(searchEntry, Enable.StartsWith(auxChar.ToString()) ? Enable : auxChar + Enable, list, GetEditorReference("Enable"), isCaseSensitive, isMatchWholeWord);
                    if (replace && list.Count > count)
                    {
                        listChanged = true;
                        // The splice uses the last reference added, whose Column and Length come
                        // from SearchTags. It removes Length-1 characters after Column and inserts
                        // newName at Column+1. Example: Column 6 and Length 6 in "@A && @Pump1"
                        // turn "Pump1" into newName.
                        Messages.DriverEditorReference r = (Messages.DriverEditorReference)list[list.Count - 1].m_Reference;
                        Enable = Enable.Remove(r.Column + 1, r.Length - 1);
                        Enable = Enable.Insert(r.Column + 1, newName);
                    }
                }
            }
            
            count = list.Count;
            // Status is treated like the triggers, with the whole value replaced on a match.
            if (!string.IsNullOrEmpty(Status))
            {
                SearchTags(searchEntry, Status.StartsWith(auxChar.ToString()) ? Status : auxChar + Status, list, GetEditorReference("Status"), isCaseSensitive, isMatchWholeWord);
                if (list.Count > count)
                {
                    if (replace)
                    {
                        listChanged = true;
                        Status = newName;
                    }
                }
            }
            #endregion
            #region Properties & Script tags
            count = list.Count;
            // Iterates the keys of propsDocumentLogics, reads each value through
            // GetPropsDocumentValue and writes any replacement to propsDocument under the same
            // key. count is refreshed after each replacement so that the next property is compared
            // against the new list size.
            foreach (KeyValuePair<int, Kernel.Logic.ILogicalExpr> kvp in propsDocumentLogics)
            {
                string value = GetPropsDocumentValue(kvp.Key);
                if(value != null)
                {
                    if (value.Contains('@'))
                    {
                        Objects.Properties.DriverDocumentProperty prop = propsDocument[kvp.Key];
                        SearchTags(searchEntry, value.StartsWith(auxChar.ToString()) ? value : auxChar + value, list, GetEditorReference(prop.Name), isCaseSensitive, isMatchWholeWord);
                        if (replace && list.Count > count)
                        {
                            listChanged = true;
                            Messages.DriverEditorReference r = (Messages.DriverEditorReference)list[list.Count - 1].m_Reference;
                            prop.Value = prop.Value.Remove(r.Column + 1, r.Length - 1);
                            prop.Value = prop.Value.Insert(r.Column + 1, newName);
                            count = list.Count;
                        }
                    }
                }
            }
            #endregion

            // The save runs synchronously on the calling thread's dispatcher, and only once,
            // however many values were rewritten.
            if(listChanged)
            {
                Dispatcher.CurrentDispatcher.Invoke(new Action(SaveAndNotify));
            }

            #region Tag and Alias List
            // Walks every entry in TagsMap. Plain tags are collected for the loop below, vector
            // elements are unpacked, and tag managers are flattened. Only tags whose
            // CommUri.Server is "Driver" and whose Group equals DriverType + "\\" + Name belong to
            // this driver; for example, type "Modbus" and name "Line1" give "Modbus\Line1".
            foreach (object v in TagManager.TagsMap.Values)
            {
                if (v is ITag t2)
                {
                    checkedTags.Add(t2);
                }
                else if (v is AbstractVector tm)
                {
                    // The vector is reset before it is enumerated, so a previous enumeration
                    // cannot leave it positioned past its start.
                    tm.Reset();
                    while (tm.MoveNext())
                    {
                        object vAux = tm.Current;
                        if (vAux is ITag t)
                        {
                            checkedTags.Add(t);
                        }
                        else if (vAux is TagManager tg)
                        {
                            foreach (ITag t1 in tg.FlatTags)
                            {
                                if (t1.CommUri.Server == "Driver" && t1.CommUri.Group != null && t1.CommUri.Group == DriverType + "\\" + Name)
                                {
                                    // A member name starting with '@' is used on its own without
                                    // the '@'. Otherwise it is qualified with the manager's name,
                                    // so member "Motor" in manager "Pump" is reported as
                                    // "Pump.Motor" under "Driver Tags List".
                                    string tagName = t1.AtomicName.StartsWith(auxChar.ToString()) ? t1.AtomicName.Substring(1) : tg.AtomicName + "." + t1.AtomicName;
                                    SearchTags(searchEntry, auxChar + tagName, list, GetEditorReference("Driver Tags List", tagName), isCaseSensitive, isMatchWholeWord);
                                }
                            }
                        }
                    }
                }
                else if (v is TagManager t)
                {
                    // Same filter and naming as the managers found inside vectors.
                    foreach (ITag t1 in t.FlatTags)
                    {
                        if (t1.CommUri.Server == "Driver" && t1.CommUri.Group != null && t1.CommUri.Group == DriverType + "\\" + Name)
                        {
                            string tagName = t1.AtomicName.StartsWith(auxChar.ToString()) ? t1.AtomicName.Substring(1) : t.AtomicName + "." + t1.AtomicName;
                            SearchTags(searchEntry, auxChar + tagName, list, GetEditorReference("Driver Tags List", tagName), isCaseSensitive, isMatchWholeWord);
                        }
                    }
                }
            }

            foreach (ITag tag in checkedTags)
            {
                // Plain tags of this driver are reported under "Tags List" by their name without a
                // leading '@'.
                if (tag.CommUri.Server == "Driver" && tag.CommUri.Group != null && tag.CommUri.Group == DriverType + "\\" + Name)
                {
                    new DriverModbusURI(tag.CommUri.Uri);
                    string tagName = tag.AtomicName.StartsWith(auxChar.ToString()) ? tag.AtomicName.Substring(1) : tag.AtomicName;
                    SearchTags(searchEntry, auxChar + tagName, list, GetEditorReference("Tags List", tagName), isCaseSensitive, isMatchWholeWord);
                }
            }
            #endregion
            return list;
        }

        /// <summary>
        /// Search if in the given property of this device there are a tag that match with given one. Add it to the reference list if found
        /// </summary>
        /// <param name="searchEntry">The search tag name that will be matched against respective property in this device</param>
        /// <param name="property">The property of this device driver to subscribe</param>
        /// <param name="list">The reference list where found tags are to be stored</param>
        /// <param name="ed">The editor reference</param>
        /// <param name="isCaseSensitive">If comparison is case sensitive</param>
        /// <param name="isMatchWholeWord">If comparison is for a fully match</param>
        /// <param name="line">This tag line</param>
        /// <param name="column">This tag column</param>
        /// <param name="rowGroup">This tag rowGroup</param>
        /// <param name="tableLine">This table line</param>
        /// <param name="tableColumn">This table column</param>
        /// <param name="Inline">This inline</param>
        /// <param name="TableCellInline">This table cell inline</param>
        public override void SearchTags(string searchEntry, string property, List<Messages.MessageData> list, Messages.EditorReference ed,
            bool isCaseSensitive, bool isMatchWholeWord, int line = -1, int column = -1, int rowGroup = -1, int tableLine = -1, int tableColumn = -1, int Inline = -1, int TableCellInline = -1)
        {
            // Adds a reference to list for each tag in property that matches searchEntry. Text
            // that is null, empty or has no '@' yields nothing. Each '\n'-separated line is parsed
            // separately, and matching tags are reported with the property's text position where
            // the reference info needs it for splicing.
            if (string.IsNullOrEmpty(property) || !property.Contains('@'))
                return;

            foreach (string s in property.Split('\n').ToList())
            {
                TagEnumerator te = new TagEnumerator(s, null);
                while (te.MoveNext())
                {
                    string tagName;
                    string tagSearchEntryName;
                    // Without case sensitivity, both sides are upper-cased before comparing, so
                    // "pump1" matches "PUMP1".
                    if (isCaseSensitive)
                    {
                        tagName = te.Current.TagFull;
                        tagSearchEntryName = searchEntry;
                    }
                    else
                    {
                        tagName = te.Current.TagFull.ToUpper();
                        tagSearchEntryName = searchEntry.ToUpper();
                    }
                    // A leading '@' is stripped from both sides, so "@Pump1" and "Pump1" compare
                    // as equal.
                    if (tagName.StartsWith('@'.ToString()))
                    {
                        tagName = tagName.Substring(1);
                    }
                    if (tagSearchEntryName.StartsWith('@'.ToString()))
                    {
                        tagSearchEntryName = tagSearchEntryName.Substring(1);
                    }
                    // Whole-word mode requires an exact name match; a searchEntry of exactly "*"
                    // matches every tag.
                    if (isMatchWholeWord)
                    {
                        if (tagName.Equals(tagSearchEntryName) || searchEntry == "*")
                        {
                            // The reference form depends on the info. Enable-style infos get the
                            // tag's Position and the full TagFull length, which GetTagReferences
                            // uses to splice. Infos containing "Tag" keep ed, which carries the
                            // tag name. All other infos get a fresh reference holding only the
                            // info.
                            if (ed.GetReferenceInfo().Contains("Enable"))
                            {
                                list.Add(CreateTagReference(te.Current.TagFull, new Messages.DriverEditorReference(((Messages.DriverEditorReference)ed).GetReferenceInfo(), te.Current.Position, te.Current.TagFull.Length)));
                            }
                            else if (ed.GetReferenceInfo().Contains("EnableRead"))
                            {
                                list.Add(CreateTagReference(te.Current.TagFull, new Messages.DriverEditorReference(((Messages.DriverEditorReference)ed).GetReferenceInfo(), te.Current.Position, te.Current.TagFull.Length)));
                            }
                            else if (ed.GetReferenceInfo().Contains("Tag"))
                            {
                                list.Add(CreateTagReference(te.Current.TagFull, ed));
                            }
                            else
                            {
                                list.Add(CreateTagReference(te.Current.TagFull, new Messages.DriverEditorReference(((Messages.DriverEditorReference)ed).GetReferenceInfo())));
                            }
                        }
                    }
                    else
                    {
                        if (tagSearchEntryName.StartsWith('@'.ToString()))
                        {
                            tagSearchEntryName = tagSearchEntryName.Substring(1);
                            if (tagName.StartsWith(tagSearchEntryName) || searchEntry == "@*")
                            {
                                if (ed.GetReferenceInfo().Contains("Enable"))
                                {
                                    // In partial mode, the recorded length is searchEntry.Length +
                                    // 1 instead of the tag's own length.
                                    list.Add(CreateTagReference(te.Current.TagFull, new Messages.DriverEditorReference(((Messages.DriverEditorReference)ed).GetReferenceInfo(), te.Current.Position, searchEntry.Length + 1)));
                                }
                                else if (ed.GetReferenceInfo().Contains("EnableRead"))
                                {
                                    list.Add(CreateTagReference(te.Current.TagFull, new Messages.DriverEditorReference(((Messages.DriverEditorReference)ed).GetReferenceInfo(), te.Current.Position, searchEntry.Length + 1)));
                                }
                                else if (ed.GetReferenceInfo().Contains("Tag"))
                                {
                                    list.Add(CreateTagReference(te.Current.TagFull, ed));
                                }
                                else
                                {
                                    list.Add(CreateTagReference(te.Current.TagFull, new Messages.DriverEditorReference(((Messages.DriverEditorReference)ed).GetReferenceInfo())));
                                }
                            }
                        }
                        else if (tagSearchEntryName.StartsWith("*") && tagSearchEntryName.EndsWith("*"))
                        {
                            tagSearchEntryName = tagSearchEntryName.Replace("*", "");
                            if (tagName.Contains(tagSearchEntryName))
                            {
                                if (ed.GetReferenceInfo().Contains("Enable"))
                                {
                                    list.Add(CreateTagReference(te.Current.TagFull, new Messages.DriverEditorReference(((Messages.DriverEditorReference)ed).GetReferenceInfo(), te.Current.Position, searchEntry.Length + 1)));
                                }
                                else if (ed.GetReferenceInfo().Contains("EnableRead"))
                                {
                                    list.Add(CreateTagReference(te.Current.TagFull, new Messages.DriverEditorReference(((Messages.DriverEditorReference)ed).GetReferenceInfo(), te.Current.Position, searchEntry.Length + 1)));
                                }
                                else if (ed.GetReferenceInfo().Contains("Tag"))
                                {
                                    list.Add(CreateTagReference(te.Current.TagFull, ed));
                                }
                                else
                                {
                                    list.Add(CreateTagReference(te.Current.TagFull, new Messages.DriverEditorReference(((Messages.DriverEditorReference)ed).GetReferenceInfo())));
                                }
                            }
                        }
                        else if (tagSearchEntryName.StartsWith("*"))
                        {
                            // "*1" drops only its first character and matches tags ending in "1".
                            tagSearchEntryName = tagSearchEntryName.Substring(1);
                            if (tagName.EndsWith(tagSearchEntryName))
                            {
                                if (ed.GetReferenceInfo().Contains("Enable"))
                                {
                                    list.Add(CreateTagReference(te.Current.TagFull, new Messages.DriverEditorReference(((Messages.DriverEditorReference)ed).GetReferenceInfo(), te.Current.Position, searchEntry.Length + 1)));
                                }
                                else if (ed.GetReferenceInfo().Contains("EnableRead"))
                                {
                                    list.Add(CreateTagReference(te.Current.TagFull, new Messages.DriverEditorReference(((Messages.DriverEditorReference)ed).GetReferenceInfo(), te.Current.Position, searchEntry.Length + 1)));
                                }
                                else if (ed.GetReferenceInfo().Contains("Tag"))
                                {
                                    list.Add(CreateTagReference(te.Current.TagFull, ed));
                                }
                                else
                                {
                                    list.Add(CreateTagReference(te.Current.TagFull, new Messages.DriverEditorReference(((Messages.DriverEditorReference)ed).GetReferenceInfo())));
                                }
                            }
                        }
                        else if (tagSearchEntryName.EndsWith("*"))
                        {
                            // "Pump*" has every '*' removed and matches tags starting with "Pump",
                            // such as "Pump12".
                            tagSearchEntryName = tagSearchEntryName.Replace("*", "");
                            if (tagName.StartsWith(tagSearchEntryName))
                            {
                                if (ed.GetReferenceInfo().Contains("Enable"))
                                {
                                    list.Add(CreateTagReference(te.Current.TagFull, new Messages.DriverEditorReference(((Messages.DriverEditorReference)ed).GetReferenceInfo(), te.Current.Position, searchEntry.Length + 1)));
                                }
                                else if (ed.GetReferenceInfo().Contains("EnableRead"))
                                {
                                    list.Add(CreateTagReference(te.Current.TagFull, new Messages.DriverEditorReference(((Messages.DriverEditorReference)ed).GetReferenceInfo(), te.Current.Position, searchEntry.Length + 1)));
                                }
                                else if (ed.GetReferenceInfo().Contains("Tag"))
                                {
                                    list.Add(CreateTagReference(te.Current.TagFull, ed));
                                }
                                else
                                {
                                    list.Add(CreateTagReference(te.Current.TagFull, new Messages.DriverEditorReference(((Messages.DriverEditorReference)ed).GetReferenceInfo())));
                                }
                            }
                        }
                        else if (tagName.Contains(tagSearchEntryName) || searchEntry == "*")
                        {
                            if (ed.GetReferenceInfo().Contains("Enable"))
                            {
                                list.Add(CreateTagReference(te.Current.TagFull, new Messages.DriverEditorReference(((Messages.DriverEditorReference)ed).GetReferenceInfo(), te.Current.Position, searchEntry.Length + 1)));
                            }
                            else if (ed.GetReferenceInfo().Contains("EnableRead"))
                            {
                                list.Add(CreateTagReference(te.Current.TagFull, new Messages.DriverEditorReference(((Messages.DriverEditorReference)ed).GetReferenceInfo(), te.Current.Position, searchEntry.Length + 1)));
                            }
                            else if (ed.GetReferenceInfo().Contains("Tags List"))
                            {
                                list.Add(CreateTagReference(te.Current.TagFull, ed));
                            }
                            else
                            {
                                list.Add(CreateTagReference(te.Current.TagFull, new Messages.DriverEditorReference(((Messages.DriverEditorReference)ed).GetReferenceInfo())));
                            }
                        }
                    }
                }
                // Each line gets its own enumerator, which is disposed before the next line is
                // parsed.
                te.Dispose();
                te = null;
            }
        }

        /// <summary>
        /// Saves this driver to file
        /// </summary>
        public override void Save()
        {
            // Creates the folder of Path if it is missing, builds the driver DLL with false, and
            // then lets the base class write the file. The DLL is always built before the document
            // is saved.
            if (!Directory.Exists(System.IO.Path.GetDirectoryName(Path)))
            {
                Directory.CreateDirectory(System.IO.Path.GetDirectoryName(Path));
            }
            BuildDll(false);
            base.Save();
        }

        /// <summary>
        /// Saves this driver to file
        /// </summary>
        public override void SaveAs()
        {
            // Builds the DLL before the base SaveAs; unlike Save, this does not create the folder
            // of Path.
            BuildDll(false);
            base.SaveAs();
        }
    }
}
