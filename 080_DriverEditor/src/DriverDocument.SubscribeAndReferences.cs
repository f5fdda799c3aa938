/*
 * Connects a driver document to the runtime engine and to the editor's tag search. EnableChanged
 * re-evaluates the enable logic, and getLogicalObjects gathers the tags whose communication URI
 * points at this document. Subscribe walks the enable logic, the property expressions and the
 * trigger tags. The string form of SubscribeTag resolves a tag name into single tags and hands
 * each one to the ITag form, which records the events it creates in the caller's dictionary, keyed
 * first by the document Path and then by tag key. The same dictionary must be passed back on the
 * deactivating call, or the stored events are not found and removed. GetTagReferences feeds each
 * tag-bearing property and each driver tag into SearchTags, which turns matches into MessageData
 * entries; when asked, GetTagReferences then rewrites the matched properties.
 */
#region Usings...

using Editors;
using Kernel;
using Kernel.Engine;
using Kernel.Helpers;
using Kernel.Logic;
using Kernel.Messages;
using Kernel.Tag;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using DriverEditor.Objects.Properties;

#endregion

namespace DriverEditor
{
    public partial class DriverDocument : AbstractDocument, IDriverDocument, IDriverAsDeviceDocument
    {
        #region IDriverDocument Members

        /// <summary>
        /// Caches the enable logic result in enableDefault. EnableLogic2 is dereferenced here
        /// without a null check, unlike in Subscribe.
        /// </summary>
        public void EnableChanged()
        {
            enableDefault = EnableLogic2.Execute<bool>();
        }

        #endregion

        #region AbstractDocument Members

        /// <summary>
        /// Scans the Tags list of every registered TagManager. It keeps ITag and DynamicVector
        /// items whose CommUri server equals Editor.Server and whose group equals FullNameDocument;
        /// items that are not ITypeString are skipped.
        /// </summary>
        public override IList<object> getLogicalObjects()
        {
            IList<object> listLogicalObjects = new List<object>();

            Dictionary<string, TagManager> tmCol = TagManager.Managers;

            try
            {
                foreach (TagManager objTM in tmCol.Values)
                {
                    IList<object> tags = objTM.Tags;

                    int n = tags.Count;
                    for (int i = 0; i < n; i++)
                    {
                        if (tags[i] is ITypeString)
                        {
                            ITypeString objTag = (ITypeString)tags[i];

                            if (objTag is ITag)
                            {
                                ITag objTagI = objTag as ITag;
                                // An ITag match is added and the loop moves on at once, so an
                                // object that is both an ITag and a DynamicVector is added only
                                // once.
                                if (objTagI.CommUri.Server == Editor.Server && objTagI.CommUri.Group == FullNameDocument)
                                {
                                    listLogicalObjects.Add(objTag);
                                    continue;
                                }
                            }

                            if (objTag is DynamicVector)
                            {
                                DynamicVector objTagI = objTag as DynamicVector;
                                if (objTagI.CommUri.Server == Editor.Server &&
                                    objTagI.CommUri.Group == FullNameDocument)
                                {
                                    listLogicalObjects.Add(objTag);
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception)
            {
            }

            // Any exception during the scan ends it without a message, so the caller gets whatever
            // was collected up to that point, possibly an empty list.
            return listLogicalObjects;
        }

        /// <summary>
        /// Tags are described by their name string and anything else falls back to ToString, so a
        /// null argument throws.
        /// </summary>
        public override string getLogicalObjectDescription(object logicalObject)
        {
            if (logicalObject is ITag objTag)
                return objTag.Name.ValueString;

            return logicalObject.ToString();
        }

        #endregion

        #region IDriverAsDeviceDocument Members

        /// <summary>
        /// Subscribes the enable logic, every _propsLogics expression and the trigger tags, passing
        /// activate through to each. A trigger tag is handled only when its flag is set and its
        /// name is not empty.
        /// </summary>
        public void Subscribe(IEngine eng, bool activate,
            Dictionary<string, Dictionary<string, ITagEvent>> _valueEvent)
        {
            // The enable logic is skipped when null. The property expressions below are subscribed
            // with the same 2 and activate, but with true as the third info element where the
            // enable logic gets false.
            EnableLogic2?.Subscribe(eng, new object[]
            {
                this, null,false
            }, 2, activate); //the tag init

            foreach (KeyValuePair<int, ILogicalExpr> kvp in _propsLogics)
            {
                kvp.Value.Subscribe(eng, new object[] {this, null, true}, 2,
                    activate);
            }

            // Subscribe to trigger tags
            if (IsTriggerWrite && !string.IsNullOrEmpty(TriggerWrite))
                SubscribeTag(eng, activate, _valueEvent, TriggerWrite, "Write");
            // Trigger tags go through the name-resolving overload without indices, so its index
            // parameters stay at -1 and none of its vector branches can match. Only a plain tag or
            // a TagManager yields subscriptions, and "Write" or "Read" becomes the suffix of the
            // event key.
            if (IsTriggerRead && !string.IsNullOrEmpty(TriggerRead))
                SubscribeTag(eng, activate, _valueEvent, TriggerRead, "Read");
        }

        /// <summary>
        /// Resolves tagName through GeneralTagEnumerator and subscribes what it finds. A plain ITag
        /// is subscribed once with no main tag, and a TagManager has each non-null flat tag
        /// subscribed with the manager as main tag. For 1-, 2- and 3-dimension vectors, the given
        /// indices pick a start element, and qty (1 when not positive) counts elements along the
        /// last given dimension, stopping at the end of that dimension. Names that produce no item
        /// or carry an error code are ignored.
        /// </summary>
        public void SubscribeTag(IEngine eng, bool activate,
            Dictionary<string, Dictionary<string, ITagEvent>> _valueEvent,
            string tagName, string aux, int startIndex = -1,
            int middleIndex = -1, int endIndex = -1, int qty = -1)
        {
            // One leading '@' is removed and then one is put back, so "Tag1" and "@Tag1" both
            // reach the enumerator as "@Tag1".
            string s = '@'.ToString();
            string newTagName = tagName;
            if (newTagName.StartsWith(s))
                newTagName = newTagName.Substring(1);
            using GeneralTagEnumerator tagEnumerator = new GeneralTagEnumerator($"{s}{newTagName}", null);
            // Only the first item produced by the enumerator is used; any further tags in the
            // string are ignored.
            if (tagEnumerator.MoveNext())
            {
                if (tagEnumerator.Current.ErrorCode.Key == EnumTagStringErrors.NoError)
                {
                    //find tag
                    ITypeString tagFound = tagEnumerator.FindTag(tagEnumerator.Current);
                    //simple tag
                    if (tagFound is ITag objITag)
                    {
                        SubscribeTag(objITag, null, eng, activate, _valueEvent, tagName, aux);
                    }

                    //this is a todoVector
                    else if (tagFound is TagManager objITagM)
                    {
                        // Null entries in FlatTags are skipped instead of being passed on to the
                        // per-tag overload.
                        foreach (ITag objTag in objITagM.FlatTags)
                        {
                            if (objTag == null)
                                continue;

                            ITag objNTag = objTag;
                            SubscribeTag(objNTag, objITagM as ITagComm, eng, activate, _valueEvent, tagName, aux);
                        }
                    }

                    // vector 1dim
                    else if (tagFound is Vector1Dim objVector && startIndex > -1 && startIndex < objVector.GetLength(0))
                    {
                        // The type of the start element decides the handling for the whole run.
                        // Every later element is treated as an ITag or a TagManager according to
                        // that first one, and the start element is passed as mainTag for all of
                        // them.
                        if (objVector[startIndex] is ITagComm objITagComm)
                        {
                            // Example: startIndex 3 and qty 5 on a vector of length 6 give i = 3,
                            // 4, 5, then the length check stops the loop. A qty of 0 or -1
                            // subscribes only element 3.
                            int cont = ((qty > 0) ? qty : 1);

                            for (int i = startIndex; i < cont + startIndex; i++)
                            {
                                if (i >= objVector.GetLength(0))
                                    break;

                                // An element at i that is not an ITag becomes null through the
                                // as-cast, and the ITag overload then does nothing for it.
                                if (objITagComm is ITag)
                                {
                                    SubscribeTag(objVector[i] as ITag, objITagComm, eng, activate, _valueEvent, tagName, aux);
                                }

                                //this is a todoVector
                                else if (objITagComm is TagManager && objVector[i] is TagManager objITagMItem)
                                {
                                    foreach (ITag objTag in objITagMItem.FlatTags)
                                    {
                                        if (objTag == null)
                                            continue;

                                        ITag objNTag = objTag;
                                        SubscribeTag(objNTag, objITagMItem as ITagComm, eng, activate, _valueEvent, tagName, aux);
                                    }
                                }
                            }
                        }
                    }

                    // vector 2dim
                    else if (tagFound is Vector2Dim objVector2Dim && startIndex > -1 && startIndex < objVector2Dim.GetLength(0) &&
                             middleIndex > -1 && middleIndex < objVector2Dim.GetLength(1))
                    {
                        if (objVector2Dim[startIndex, middleIndex] is ITagComm objITagComm)
                        {
                            int cont = ((qty > 0) ? qty : 1);

                            // The first index stays fixed at startIndex and only the second index
                            // advances, so the run stays within one row. For example, [2,4] with
                            // qty 3 on a second dimension of length 6 covers [2,4] and [2,5], then
                            // stops.
                            for (int j = middleIndex; j < cont + middleIndex; j++)
                            {
                                if (j >= objVector2Dim.GetLength(1)) break;

                                if (objITagComm is ITag)
                                {
                                    SubscribeTag(objVector2Dim[startIndex, j] as ITag, objITagComm, eng, activate, _valueEvent, tagName, aux);
                                }

                                //this is a todoVector
                                else if (objITagComm is TagManager && objVector2Dim[startIndex, j] is TagManager objITagMItem)
                                {
                                    foreach (ITag objTag in objITagMItem.FlatTags)
                                    {
                                        if (objTag == null)
                                            continue;

                                        ITag objNTag = objTag;
                                        SubscribeTag(objNTag, objITagMItem as ITagComm, eng, activate, _valueEvent, tagName, aux);
                                    }
                                }
                            }
                        }
                    }

                    // vector 3dim
                    else if (tagFound is Vector3Dim objVector3Dim && startIndex > -1 &&
                             startIndex < objVector3Dim.GetLength(0) && middleIndex > -1 &&
                             middleIndex < objVector3Dim.GetLength(1) && endIndex > -1 &&
                             endIndex < objVector3Dim.GetLength(2))
                    {
                        if (objVector3Dim[startIndex, middleIndex, endIndex] is ITagComm objITagComm)
                        {
                            int cont = ((qty > 0) ? qty : 1);

                            // Only the last index advances, while startIndex and middleIndex stay
                            // fixed, and the run stops at the end of the third dimension.
                            for (int k = endIndex; k < cont + endIndex; k++)
                            {
                                if (k >= objVector3Dim.GetLength(2))
                                    break;

                                if (objITagComm is ITag)
                                {
                                    SubscribeTag(objVector3Dim[startIndex, middleIndex, k] as ITag, objITagComm, eng, activate, _valueEvent, tagName, aux);
                                }

                                //this is a todoVector
                                else if (objITagComm is TagManager && objVector3Dim[startIndex, middleIndex, k] is TagManager objITagMItem)
                                {
                                    foreach (ITag objTag in objITagMItem.FlatTags)
                                    {
                                        if (objTag == null)
                                            continue;

                                        ITag objNTag = objTag;
                                        SubscribeTag(objNTag, objITagMItem as ITagComm, eng, activate, _valueEvent, tagName, aux);
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Creates or removes the engine event for one tag; a null tag does nothing. With activate,
        /// it builds an asynchronous simple event whose Info carries this document and mainTag,
        /// stores it under Path and the tag key, and subscribes it on the tag value. Without
        /// activate, it looks the event up by the same key, removes it and passes it to Subscribe
        /// with activate false.
        /// </summary>
        public void SubscribeTag(ITag tag, ITagComm mainTag, IEngine eng, bool activate,
            Dictionary<string, Dictionary<string, ITagEvent>> _valueEvent,
            string tagName, string aux)
        {
            if (tag != null)
            {
                if (activate)
                {
                    string tagKey = tag.Name.ValueString;
                    ITagEvent tagEvent = eng.CreateEvent(EngEventType.Simple, TagEventType.Asynchronous) as ITagEvent;
                    // Trigger events get the TriggerChanged id and a key suffixed with aux, so a
                    // read trigger on "Motor1" is stored as "Motor1_Read". That keeps a trigger
                    // event and a "TagChanged" event on the same tag apart. For any other aux
                    // value the Id is left as created.
                    if (aux.Equals("Read") || aux.Equals("Write"))
                    {
                        tagEvent.Id = (int)EngineEventTypes.TriggerChanged;
                        tagKey += "_" + aux;
                    }
                    else if (aux.Equals("TagChanged"))
                    {
                        tagEvent.Id = (int)EngineEventTypes.ValueChanged;
                    }

                    tagEvent.Tag = tag;
                    tagEvent.Aux = aux;
                    object[] objs = {this, mainTag };
                    tagEvent.Info = objs;
                    Dictionary<string, ITagEvent> dc = null;
                    // The inner dictionary is created for this document's Path on first use and is
                    // then shared by all tags of this document.
                    if (_valueEvent.ContainsKey(Path))
                    {
                        dc = _valueEvent[Path];
                    }
                    else
                    {
                        dc = new Dictionary<string, ITagEvent>();
                        _valueEvent.Add(Path, dc);
                    }

                    // A second activation for the same key replaces the stored event in the
                    // dictionary; the earlier event is not passed to Subscribe again here.
                    if (dc.ContainsKey(tagKey))
                    {
                        dc[tagKey] = tagEvent; //override
                    }
                    else
                    {
                        dc.Add(tagKey, tagEvent);
                    }

                    //Subscribe
                    tag.Value.Subscribe(tagEvent, activate, false);
                }
                else
                {
                    // A null dictionary, or a Path with no entry, means no Subscribe call is made.
                    if (_valueEvent != null)
                    {
                        ITagEvent tagEvent = null;
                        if (_valueEvent.ContainsKey(Path))
                        {
                            var dc = _valueEvent[Path];
                            string tagKey = tag.Name.ValueString;
                            // The key has to be built exactly as in the activating branch, with
                            // the same aux, or the stored entry is not found and stays behind.
                            if (aux.Equals("Read") || aux.Equals("Write"))
                                tagKey += "_" + aux;
                            if (dc.ContainsKey(tagKey))
                            {
                                tagEvent = dc[tagKey];
                                dc.Remove(tagKey);
                            }

                            // Once the last event of this document is removed, its Path entry is
                            // dropped too, so the outer dictionary keeps no empty inner
                            // dictionaries. When the key was absent, tagEvent stays null and is
                            // still passed to Subscribe below.
                            if (dc.Values.Count == 0)
                            {
                                _valueEvent.Remove(Path);
                            }

                            //Subscribe
                            tag.Value.Subscribe(tagEvent, activate, false);
                        }
                    }
                }
            }
        }
        
        #endregion

        #region IEditorReference Members

        /// <summary>
        /// Builds a reference to this driver by Name, with info naming the property or list where a
        /// match was found.
        /// </summary>
        public EditorReference GetEditorReference(string info)
        {
            return new DriverEditorReference(Name, info);
        }

        /// <summary>
        /// This form also carries the tag name; the driver tag lists in GetTagReferences use it.
        /// </summary>
        public EditorReference GetEditorReference(string info, string tag)
        {
            return new DriverEditorReference(Name, info, tag);
        }

        #endregion

        #region ITagReferences Members

        /// <summary>
        /// Searches the trigger tags, Enable, Status, each property expression and every tag bound
        /// to this driver for searchEntry, collecting one MessageData per match. With replace, the
        /// trigger and Status properties are overwritten whole by newName, while Enable and the
        /// expression properties have one match spliced out and replaced. The driver tag lists are
        /// only searched, never changed.
        /// </summary>
        public override List<MessageData> GetTagReferences(string searchEntry, bool isCaseSensitive, bool isMatchWholeWord, bool replace, string newName)
        {
            List<MessageData> messageDatas = new List<MessageData>();
            char atCharacter = '@';
            int lastCount = 0;

            List<ITag> tagObjects = new List<ITag>();

            bool hasChanged = false;
            lastCount = messageDatas.Count;
            if (!String.IsNullOrEmpty(TriggerRead))
            {
                // A property gets a leading '@' when it lacks one, because SearchTags skips any
                // text without '@'; for example, "Motor1" is searched as "@Motor1".
                SearchTags(searchEntry, ((TriggerRead.StartsWith(atCharacter.ToString())) ? TriggerRead : (atCharacter.ToString() + TriggerRead)),
                    messageDatas, GetEditorReference("TriggerRead"), isCaseSensitive, isMatchWholeWord);
                // A match is detected by comparing the list count before and after the search.
                // lastCount is reset before each property, so matches from earlier properties do
                // not count.
                if (messageDatas.Count > lastCount)
                {
                    if (replace)
                    {
                        hasChanged = true;
                        TriggerRead = newName;
                        lastCount = messageDatas.Count;
                    }
                }
            }

            lastCount = messageDatas.Count;
            if (!String.IsNullOrEmpty(TriggerWrite))
            {
                SearchTags(searchEntry, ((TriggerWrite.StartsWith(atCharacter.ToString())) ? TriggerWrite : (atCharacter.ToString() + TriggerWrite)),
                    messageDatas, GetEditorReference("TriggerWrite"), isCaseSensitive, isMatchWholeWord);
                if (messageDatas.Count > lastCount)
                {
                    if (replace)
                    {
                        hasChanged = true;
                        TriggerWrite = newName;
                        lastCount = messageDatas.Count;
                    }
                }
            }

            lastCount = messageDatas.Count;
            // Enable is searched only if it already contains '@', that is, when its logic text
            // holds at least one tag reference.
            if (Enable != null && Enable.Contains(atCharacter))
            {
                SearchTags(searchEntry, ((Enable.StartsWith(atCharacter.ToString())) ? Enable : (atCharacter.ToString() + Enable)),
                    messageDatas, GetEditorReference("Enable"), isCaseSensitive, isMatchWholeWord);
                if (replace && messageDatas.Count > lastCount)
                {
                    hasChanged = true;
                    // Only the last added message is used for replacement, so when the expression
                    // holds several matches, only the last one is rewritten.
                    DriverEditorReference objEditorReference = (DriverEditorReference)messageDatas[messageDatas.Count - 1].m_Reference;

                    // The splice starts one character after Column and removes Length - 1
                    // characters, then inserts newName at that spot. Example: Column 4 and Length
                    // 6 remove 5 characters from index 5 and put newName at index 5.
                    Enable = Enable.Remove((objEditorReference).Column + 1, objEditorReference.Length - 1);
                    Enable = Enable.Insert((objEditorReference).Column + 1, newName);
                }
            }

            lastCount = messageDatas.Count;
            if (!String.IsNullOrEmpty(Status))
            {
                SearchTags(searchEntry, ((Status.StartsWith(atCharacter.ToString())) ? Status : (atCharacter.ToString() + Status)), messageDatas,
                    GetEditorReference("Status"), isCaseSensitive, isMatchWholeWord);
                if (messageDatas.Count > lastCount)
                {
                    if (replace)
                    {
                        hasChanged = true;
                        Status = newName;
                    }
                }
            }

            lastCount = messageDatas.Count;
            foreach (KeyValuePair<int, ILogicalExpr> exprKvp in _propsLogics)
            {
                // The expression text is read with GetPropsDocumentValue, while the reference name
                // and the text being rewritten come from PropsDocument2 under the same key.
                string valueProperty = GetPropsDocumentValue(exprKvp.Key);
                if (valueProperty != null && valueProperty.Contains(atCharacter.ToString()))
                {
                    var dClass = PropsDocument2[exprKvp.Key];
                    lastCount = messageDatas.Count;

                    SearchTags(searchEntry, ((valueProperty.StartsWith(atCharacter.ToString())) ? valueProperty : (atCharacter.ToString() + valueProperty)),
                     messageDatas, GetEditorReference(dClass.Name), isCaseSensitive, isMatchWholeWord);
                    if (replace && messageDatas.Count > lastCount)
                    {
                        DriverEditorReference objEditorReference = (DriverEditorReference)messageDatas[messageDatas.Count - 1].m_Reference;

                        dClass.Value = dClass.Value.Remove((objEditorReference).Column + 1, objEditorReference.Length - 1);
                        dClass.Value = dClass.Value.Insert((objEditorReference).Column + 1, newName);
                    }
                }
            }

            // Gathers tags from TagsMap. Plain tags and plain-tag vector elements are queued for
            // the check below, while members of a TagManager that are bound to this driver are
            // searched directly.
            foreach (object tag in TagManager.TagsMap.Values)
            {
                if (tag is ITag objTag)
                {
                    tagObjects.Add(objTag);
                }
                else if (tag is AbstractVector objVector)
                {
                    // The vector is reset first, so enumeration starts at its beginning whatever
                    // earlier use left its position at.
                    objVector.Reset();
                    while (objVector.MoveNext())
                    {
                        object currentTag = objVector.Current;
                        if (currentTag is ITag objCTag)
                        {
                            tagObjects.Add(objCTag);
                            continue;
                        }

                        if (currentTag is TagManager objVectorTag)
                        {
                            foreach (ITag objTags in objVectorTag.FlatTags)
                            {
                                if (objTags.CommUri.Server == "Driver" && objTags.CommUri.Group != null &&
                                    objTags.CommUri.Group == DriverType + "\\" + Name)
                                {
                                    // A member bound to this driver has server "Driver" and group
                                    // DriverType + "\" + Name, e.g. "TypeA\Dev1". A member name
                                    // starting with '@' is used without it; otherwise it is
                                    // qualified by the manager name, so manager "Pump" and member
                                    // "Speed" are searched as "@Pump.Speed".
                                    string tagName = objTags.AtomicName.StartsWith(atCharacter.ToString()) ? objTags.AtomicName.Substring(1) :
                                        objVectorTag.AtomicName + "." + objTags.AtomicName;
                                    SearchTags(searchEntry, atCharacter + tagName, messageDatas,
                                    GetEditorReference("Driver Tags List", tagName), isCaseSensitive, isMatchWholeWord);
                                }
                            }
                        }
                    }
                }
                else if (tag is TagManager objTM)
                {
                    foreach (ITag objInterTag in objTM.FlatTags)
                    {
                        // The same binding and naming rule applies to a TagManager stored directly
                        // in TagsMap, reported under "Driver Tags List".
                        if (objInterTag.CommUri.Server == "Driver" && objInterTag.CommUri.Group != null && objInterTag.CommUri.Group == DriverType + "\\" + Name)
                        {
                            string tagName = objInterTag.AtomicName.StartsWith(atCharacter.ToString()) ? objInterTag.AtomicName.Substring(1) : objTM.AtomicName + "." + objInterTag.AtomicName;
                            SearchTags(searchEntry, atCharacter + tagName, messageDatas, GetEditorReference("Driver Tags List", tagName),
                                isCaseSensitive, isMatchWholeWord);
                        }
                    }
                }
            }

            foreach (ITag tag in tagObjects)
            {
                // Plain tags pass the same driver binding check but keep their own atomic name,
                // and are reported under "Tags List".
                if (tag.CommUri.Server == "Driver" && tag.CommUri.Group != null && tag.CommUri.Group == (DriverType + "\\" + Name))
                {
                    CommURI uriLib = new CommURI(tag.CommUri.Uri);
                    string tagName = (tag.AtomicName.StartsWith(atCharacter.ToString())) ? tag.AtomicName.Substring(1) : tag.AtomicName;
                    SearchTags(searchEntry, atCharacter + tagName, messageDatas, GetEditorReference("Tags List", tagName),
                        isCaseSensitive, isMatchWholeWord);
                }
            }

            return messageDatas;
        }

        /// <summary>
        /// Matches searchEntry against every tag found in property, line by line, and appends a
        /// MessageData for each match. The form of the entry picks the mode: whole word,
        /// "@@"-prefixed, "*x*", "*x", "x*" or plain substring. The reference info picks the kind
        /// of reference: info containing "Enable" gets a position and length, info containing "Tag"
        /// reuses ed, and any other info gets a reference carrying only the info.
        /// </summary>
        public override void SearchTags(string searchEntry, string property, List<MessageData> list, EditorReference ed, bool isCaseSensitive, bool isMatchWholeWord, int line = -1, int column = -1, int rowGroup = -1, int tableLine = -1, int tableColumn = -1, int Inline = -1, int TableCellInline = -1)
        {
            // Text that is empty or has no '@' cannot hold a tag reference, so it yields nothing.
            if (String.IsNullOrEmpty(property) || !property.Contains('@'))
            {
                return;
            }

            // Each line is enumerated on its own, so the positions the enumerator reports refer to
            // that line's text.
            string[] expr = property.Split('\n').ToList<string>().ToArray();
            foreach (string tmpExpr in expr)
            {
                using TagEnumerator tagEnumerator = new TagEnumerator(tmpExpr);
                while (tagEnumerator.MoveNext())
                {
                    string tagExprValue;
                    string searchText;
                    // A case-insensitive search upper-cases both sides for comparing only; TagFull
                    // itself is kept as found for the message and its length.
                    if (isCaseSensitive)
                    {
                        tagExprValue = tagEnumerator.Current.TagFull;
                        searchText = searchEntry;
                    }
                    else
                    {
                        tagExprValue = tagEnumerator.Current.TagFull.ToUpper();
                        searchText = searchEntry.ToUpper();
                    }

                    // One leading '@' is dropped from both sides, so "@Motor" and "Motor" compare
                    // the same.
                    if (tagExprValue.StartsWith('@'.ToString()))
                    {
                        tagExprValue = tagExprValue.Substring(1);
                    }

                    if (searchText.StartsWith('@'.ToString()))
                    {
                        searchText = searchText.Substring(1);
                    }

                    // Whole word requires full equality after the '@' trim. For example, the entry
                    // "motor1" matches the tag "@MOTOR1" case-insensitively but not "@Motor10". An
                    // entry of exactly "*" matches every tag.
                    if (isMatchWholeWord)
                    {
                        if (tagExprValue.Equals(searchText) || searchEntry.Equals("*"))
                        {
                            // Enable references record the tag's Position and its full length,
                            // which the replace step in GetTagReferences uses to splice the text.
                            // Info containing "Tag", as both driver tag lists do, reuses ed with
                            // its tag name.
                            if (ed.GetReferenceInfo().Contains("Enable"))
                            {
                                list.Add(
                                    CreateTagReference(tagEnumerator.Current.TagFull,
                                        new DriverEditorReference(((DriverEditorReference)ed).GetReferenceInfo(),
                                            tagEnumerator.Current.Position, tagEnumerator.Current.TagFull.Length)));
                            }
                            else if (ed.GetReferenceInfo().Contains("EnableRead"))
                            {
                                list.Add(
                                    CreateTagReference(tagEnumerator.Current.TagFull,
                                        new DriverEditorReference(((DriverEditorReference)ed).GetReferenceInfo(),
                                            tagEnumerator.Current.Position, tagEnumerator.Current.TagFull.Length)));
                            }
                            else if (ed.GetReferenceInfo().Contains("Tag"))
                            {
                                list.Add(CreateTagReference(tagEnumerator.Current.TagFull, ed));
                            }
                            else
                            {
                                list.Add(
                                    CreateTagReference(tagEnumerator.Current.TagFull,
                                        new DriverEditorReference(((DriverEditorReference)ed).GetReferenceInfo())));
                            }
                        }
                        continue;
                    }

                    // With one '@' already removed above, this branch applies only when the entry
                    // began with "@@"; the remainder is matched as a prefix of the tag name.
                    if (searchText.StartsWith('@'.ToString()))
                    {
                        searchText = searchText.Substring(1);
                        if (tagExprValue.StartsWith(searchText) || searchEntry.Equals("@*"))
                        {
                            if (ed.GetReferenceInfo().Contains("Enable"))
                            {
                                list.Add(
                                    CreateTagReference(tagEnumerator.Current.TagFull,
                                        new DriverEditorReference(((DriverEditorReference)ed).GetReferenceInfo(),
                                            tagEnumerator.Current.Position, searchEntry.Length + 1)));
                                continue;
                            }
                            if (ed.GetReferenceInfo().Contains("EnableRead"))
                            {
                                list.Add(
                                    CreateTagReference(tagEnumerator.Current.TagFull,
                                        new DriverEditorReference(((DriverEditorReference)ed).GetReferenceInfo(),
                                            tagEnumerator.Current.Position, searchEntry.Length + 1)));
                                continue;
                            }
                            if (ed.GetReferenceInfo().Contains("Tag"))
                            {
                                list.Add(CreateTagReference(tagEnumerator.Current.TagFull, ed));
                                continue;
                            }
                            // Here and in the wildcard branches below, Enable references use
                            // searchEntry.Length + 1 as their length instead of the tag's length;
                            // for example, the entry "Mot*" gives 5.
                            list.Add(
                                CreateTagReference(tagEnumerator.Current.TagFull,
                                    new DriverEditorReference(((DriverEditorReference)ed).GetReferenceInfo())));
                        }
                        continue;
                    }

                    // "*x*" looks for x anywhere in the tag name. Replace removes every '*', so
                    // "*Mo*tor*" looks for "Motor".
                    if (searchText.StartsWith("*") && searchText.EndsWith("*"))
                    {
                        searchText = searchText.Replace("*", "");
                        if (tagExprValue.Contains(searchText))
                        {
                            if (ed.GetReferenceInfo().Contains("Enable"))
                            {
                                list.Add(
                                    CreateTagReference(tagEnumerator.Current.TagFull,
                                        new DriverEditorReference(((DriverEditorReference)ed).GetReferenceInfo(),
                                            tagEnumerator.Current.Position, searchEntry.Length + 1)));
                            }
                            else if (ed.GetReferenceInfo().Contains("EnableRead"))
                            {
                                list.Add(
                                    CreateTagReference(tagEnumerator.Current.TagFull,
                                        new DriverEditorReference(((DriverEditorReference)ed).GetReferenceInfo(),
                                            tagEnumerator.Current.Position, searchEntry.Length + 1)));
                            }
                            else if (ed.GetReferenceInfo().Contains("Tag"))
                            {
                                list.Add(CreateTagReference(tagEnumerator.Current.TagFull, ed));
                            }
                            else
                            {
                                list.Add(
                                    CreateTagReference(tagEnumerator.Current.TagFull,
                                        new DriverEditorReference(((DriverEditorReference)ed).GetReferenceInfo())));
                            }
                        }
                        continue;
                    }

                    // "*x" keeps the part after the first '*' and matches it at the end of the tag
                    // name, so "*Speed" matches "Pump.Speed".
                    if (searchText.StartsWith("*"))
                    {
                        searchText = searchText.Substring(1);
                        if (tagExprValue.EndsWith(searchText))
                        {
                            if (ed.GetReferenceInfo().Contains("Enable"))
                            {
                                list.Add(
                                    CreateTagReference(tagEnumerator.Current.TagFull,
                                        new DriverEditorReference(((DriverEditorReference)ed).GetReferenceInfo(),
                                            tagEnumerator.Current.Position, searchEntry.Length + 1)));
                            }
                            else if (ed.GetReferenceInfo().Contains("EnableRead"))
                            {
                                list.Add(
                                    CreateTagReference(tagEnumerator.Current.TagFull,
                                        new DriverEditorReference(((DriverEditorReference)ed).GetReferenceInfo(),
                                            tagEnumerator.Current.Position, searchEntry.Length + 1)));
                            }
                            else if (ed.GetReferenceInfo().Contains("Tag"))
                            {
                                list.Add(CreateTagReference(tagEnumerator.Current.TagFull, ed));
                            }
                            else
                            {
                                list.Add(
                                    CreateTagReference(tagEnumerator.Current.TagFull,
                                        new DriverEditorReference(((DriverEditorReference)ed).GetReferenceInfo())));
                            }
                        }
                        continue;
                    }

                    // "x*" matches x at the start of the tag name, so "Pump*" matches
                    // "Pump.Speed"; Replace again removes every '*'.
                    if (searchText.EndsWith("*"))
                    {
                        searchText = searchText.Replace("*", "");
                        if (tagExprValue.StartsWith(searchText))
                        {
                            if (ed.GetReferenceInfo().Contains("Enable"))
                            {
                                list.Add(
                                    CreateTagReference(tagEnumerator.Current.TagFull,
                                        new DriverEditorReference(((DriverEditorReference)ed).GetReferenceInfo(),
                                            tagEnumerator.Current.Position, searchEntry.Length + 1)));
                            }
                            else if (ed.GetReferenceInfo().Contains("EnableRead"))
                            {
                                list.Add(
                                    CreateTagReference(tagEnumerator.Current.TagFull,
                                        new DriverEditorReference(((DriverEditorReference)ed).GetReferenceInfo(),
                                            tagEnumerator.Current.Position, searchEntry.Length + 1)));
                            }
                            else if (ed.GetReferenceInfo().Contains("Tag"))
                            {
                                list.Add(CreateTagReference(tagEnumerator.Current.TagFull, ed));
                            }
                            else
                            {
                                list.Add(
                                    CreateTagReference(tagEnumerator.Current.TagFull,
                                        new DriverEditorReference(((DriverEditorReference)ed).GetReferenceInfo())));
                            }
                        }
                        continue;
                    }

                    // Without wildcards, the entry is matched as a substring, and an entry of
                    // exactly "*" matches every tag. This fallback checks the info for "Tags List"
                    // rather than "Tag" before reusing ed.
                    if (tagExprValue.Contains(searchText) || searchEntry.Equals("*"))
                    {
                        if (ed.GetReferenceInfo().Contains("Enable"))
                        {
                            list.Add(
                                CreateTagReference(tagEnumerator.Current.TagFull,
                                    new DriverEditorReference(((DriverEditorReference)ed).GetReferenceInfo(),
                                        tagEnumerator.Current.Position, searchEntry.Length+1)));
                        }
                        else if (ed.GetReferenceInfo().Contains("EnableRead"))
                        {
                            list.Add(
                                CreateTagReference(tagEnumerator.Current.TagFull,
                                    new DriverEditorReference(((DriverEditorReference)ed).GetReferenceInfo(),
                                        tagEnumerator.Current.Position, searchEntry.Length+1)));
                        }
                        else if (ed.GetReferenceInfo().Contains("Tags List"))
                        {
                            list.Add(CreateTagReference(tagEnumerator.Current.TagFull, ed));
                        }
                        else
                        {
                            list.Add(
                                CreateTagReference(tagEnumerator.Current.TagFull,
                                    new DriverEditorReference(((DriverEditorReference)ed).GetReferenceInfo())));
                        }
                    }
                }
            }
        }
        #endregion
    }
}
