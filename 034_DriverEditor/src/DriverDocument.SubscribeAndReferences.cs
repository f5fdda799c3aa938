/*
 * Finds references to a tag name across the driver document's fields and across the tags bound to
 * this driver, and can rename them; it also lists the document's logical objects and subscribes or
 * unsubscribes engine events. GetTagReferences searches TriggerRead, TriggerWrite, Enable, Status
 * and the property expressions, rewrites matches when asked, reruns AppStartup after any rewrite,
 * and then scans the global tag map. Subscribe wires the enable logic and property logics to the
 * engine and passes trigger tag names to SubscribeTag. The name overload of SubscribeTag resolves
 * a tag, manager or vector slice to single tags, and the ITag overload records each event in a
 * dictionary keyed first by Path and then by event name. A call with activate false looks events
 * up under the same keys, so it must use the same tag name and aux as the call that activated
 * them.
 */
namespace DriverEditor
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Windows.Media.Imaging;
    using System.Windows.Threading;
    using Editors;
    using Editors.Controls.Driver;
    using global::DriverEditor.Objects;
    using global::DriverEditor.Objects.Properties;
    using Kernel;
    using Kernel.Engine;
    using Kernel.Helpers;
    using Kernel.Logic;
    using Kernel.Messages;
    using Kernel.Tag;
    using WPFHelpers;

    /// <summary>
    /// A Document that contains all the Objects of a Driver.
    /// </summary>
    public partial class DriverDocument : AbstractDocument, IDriverDocument, IDriverAsDeviceDocument
    {
        #region Properties

        /// <summary>
        /// Gets the driver logical state.
        /// </summary>
        public bool IsEnabled
        {

            // The enable logic is run again on every read, with a null argument, so the value
            // always reflects the current expression; the _isEnable field set by EnableChanged is
            // not read here. With no logic the driver counts as enabled.
            get
            {
                if (this.enableLogic != null)
                {
                    return this.enableLogic.Execute<bool>(null);
                }
                else
                {
                    return true;
                }
            }
        }
        #endregion

        #region Methods

        /// <summary>
        /// Executed when Enable is changed and a ILogic object was created.
        /// </summary>
        public void EnableChanged()
        {
            if (this.enableLogic == null)
            {
                return;
            }

            // Caches the current result of the enable expression in _isEnable; it does nothing
            // while no logic object exists.
            this._isEnable = this.enableLogic.Execute<bool>(null);
        }

        /// <summary>
        /// Gets all tag's document references for this document
        /// </summary>
        /// <param name="searchEntry">
        /// Entry for search in the document
        /// </param>
        /// <param name="isCaseSensitive">
        /// Case sensitive in the search
        /// </param>
        /// <param name="isMatchWholeWord">
        /// Match the whole word in the search
        /// </param>
        /// <param name="replace">
        /// Replace de tag
        /// </param>
        /// <param name="newName">
        /// New Name for the Tag in case of the DatabaseTagName changed
        /// </param>
        /// <returns>
        /// List of MessageData with the references
        /// </returns>
        public override List<MessageData> GetTagReferences(string searchEntry, bool isCaseSensitive, bool isMatchWholeWord, bool replace, string newName)
        {
            // SearchTags appends one MessageData per match to ret, so comparing ret.Count with
            // old, the count taken before a search, shows whether that field matched.
            var ret = new List<MessageData>();
            char tagPrefix = '@';
            int old = 0;
            List<ITag> tags = new List<ITag>();
            bool docChanged = false;
            old = ret.Count;

            if (!string.IsNullOrEmpty(this.TriggerRead))
            {
                // The field is searched in '@' form, with the prefix added when missing, so
                // "Pump1" is searched as "@Pump1". The reference is labelled with the field name
                // so results show where the match was found.
                this.SearchTags(searchEntry, this.TriggerRead.StartsWith(tagPrefix.ToString()) ? this.TriggerRead : tagPrefix.ToString() + this.TriggerRead, ret, this.GetEditorReference("TriggerRead"), isCaseSensitive, isMatchWholeWord);

                if (ret.Count > old)
                {
                    // A trigger holds a single tag name, so on replace the whole field becomes
                    // newName rather than being spliced.
                    if (replace)
                    {
                        docChanged = true;
                        this.TriggerRead = newName;
                        old = ret.Count;
                    }
                }
            }

            old = ret.Count;

            if (!string.IsNullOrEmpty(this.TriggerWrite))
            {
                this.SearchTags(searchEntry, this.TriggerWrite.StartsWith(tagPrefix.ToString()) ? this.TriggerWrite : tagPrefix.ToString() + this.TriggerWrite, ret, this.GetEditorReference("TriggerWrite"), isCaseSensitive, isMatchWholeWord);

                if (ret.Count > old)
                {
                    if (replace)
                    {
                        docChanged = true;
                        this.TriggerWrite = newName;
                        old = ret.Count;
                    }
                }
            }

            old = ret.Count;

            // Enable is an expression that can mix tag references with other text, so it is
            // searched only when it contains '@'. Unlike the triggers it is checked for null, not
            // for empty.
            if (this.Enable != null && this.Enable.Contains('@'))
            {
                this.SearchTags(searchEntry, this.Enable.StartsWith(tagPrefix.ToString()) ? this.Enable : tagPrefix.ToString() + this.Enable, ret, this.GetEditorReference("Enable"), isCaseSensitive, isMatchWholeWord);

                if (replace)
                {
                    if (ret.Count > old)
                    {
                        docChanged = true;
                        // Only the reference added last is used for the splice, so one rewrite is
                        // done per call even if several matches were appended.
                        DriverEditorReference drvEdtRef = (DriverEditorReference)ret[ret.Count - 1].m_Reference;

                        // Removes Length - 1 characters that start just after Column, then inserts
                        // newName there. For example, Column 4 and Length 6 remove indices 5 to 9
                        // and put newName at index 5, leaving the character at Column untouched.
                        this.Enable = this.Enable.Remove(drvEdtRef.Column + 1, drvEdtRef.Length - 1);
                        this.Enable = this.Enable.Insert(drvEdtRef.Column + 1, newName);
                    }
                }
            }

            old = ret.Count;

            // Status is treated like a trigger: a match replaces the whole value with newName.
            if (!string.IsNullOrEmpty(this.Status))
            {
                this.SearchTags(searchEntry, this.Status.StartsWith(tagPrefix.ToString()) ? this.Status : tagPrefix.ToString() + this.Status, ret, this.GetEditorReference("Status"), isCaseSensitive, isMatchWholeWord);

                if (ret.Count > old)
                {
                    if (replace)
                    {
                        docChanged = true;
                        this.Status = newName;
                    }
                }
            }

            old = ret.Count;

            // Each property that has a logical expression is checked. old is reset for each
            // property so that a match is measured against that property's own search only.
            foreach (KeyValuePair<int, ILogicalExpr> kvp in this.propsDocumentLogics)
            {
                old = ret.Count;
                string propValue = this.GetPropsDocumentValue(kvp.Key);

                if (propValue != null && propValue.Contains('@'))
                {
                    // propertyList is indexed by the same key as propsDocumentLogics. The
                    // property's Name labels the reference.
                    DriverDocumentProperty property = this.propertyList[kvp.Key];
                    this.SearchTags(searchEntry, propValue.StartsWith(tagPrefix.ToString()) ? propValue : tagPrefix.ToString() + propValue, ret, this.GetEditorReference(property.Name), isCaseSensitive, isMatchWholeWord);

                    if (replace && ret.Count > old)
                    {
                        docChanged = true;
                        DriverEditorReference propEdtRef = (DriverEditorReference)ret[ret.Count - 1].m_Reference;

                        // The same splice arithmetic as for Enable is applied to property.Value,
                        // using the column and length of the last reference added.
                        property.Value = property.Value.Remove(propEdtRef.Column + 1, propEdtRef.Length - 1);
                        property.Value = property.Value.Insert(propEdtRef.Column + 1, newName);
                    }
                }
            }

            // After any field rewrite, AppStartup is invoked synchronously on the current thread's
            // dispatcher so the edited expressions take effect. This happens before the tag scan
            // below, and matches found in that scan are only reported, not renamed.
            if (docChanged)
            {
                Dispatcher.CurrentDispatcher.Invoke(new Action(this.AppStartup));
            }

            // Scans every entry in the global tag map. Plain tags are collected and filtered after
            // the loop, while tag managers, both at top level and inside vectors, are checked at
            // once through their flattened tags.
            foreach (object mapEntry in TagManager.TagsMap.Values)
            {
                if (mapEntry is ITag)
                {
                    tags.Add(mapEntry as ITag);
                }
                else if (mapEntry is AbstractVector)
                {
                    AbstractVector vector = (AbstractVector)mapEntry;
                    // The vector is reset before it is walked with MoveNext, so iteration starts
                    // from its first element even if it was enumerated before.
                    vector.Reset();

                    while (vector.MoveNext())
                    {
                        object item = vector.Current;

                        if (item is ITag)
                        {
                            tags.Add(item as ITag);
                        }
                        else if (item is TagManager)
                        {
                            TagManager itemManager = (TagManager)item;

                            foreach (ITag flatTag in itemManager.FlatTags)
                            {
                                // A tag belongs to this driver when its CommUri server is "Driver"
                                // and its group equals DriverType + "\" + Name. For example, type
                                // "Modbus" and name "PLC1" give the group "Modbus\PLC1".
                                if (flatTag.CommUri.Server == "Driver" && flatTag.CommUri.Group != null && flatTag.CommUri.Group == this.DriverType + "\\" + this.Name)
                                {
                                    // A flat tag name that already starts with '@' loses the
                                    // prefix. Otherwise it is qualified with its manager's name,
                                    // so manager "Motor" and tag "Speed" are searched as
                                    // "@Motor.Speed" under "Driver Tags List".
                                    string atomicName = flatTag.AtomicName.StartsWith(tagPrefix.ToString()) ? flatTag.AtomicName.Substring(1) : itemManager.AtomicName + "." + flatTag.AtomicName;
                                    this.SearchTags(searchEntry, tagPrefix.ToString() + atomicName, ret, this.GetEditorReference("Driver Tags List", atomicName), isCaseSensitive, isMatchWholeWord);
                                }
                            }
                        }
                    }
                }
                else if (mapEntry is TagManager)
                {
                    TagManager entryManager = (TagManager)mapEntry;

                    foreach (ITag flatTag in entryManager.FlatTags)
                    {
                        if (flatTag.CommUri.Server == "Driver" && flatTag.CommUri.Group != null && flatTag.CommUri.Group == this.DriverType + "\\" + this.Name)
                        {
                            string atomicName = flatTag.AtomicName.StartsWith(tagPrefix.ToString()) ? flatTag.AtomicName.Substring(1) : entryManager.AtomicName + "." + flatTag.AtomicName;
                            this.SearchTags(searchEntry, tagPrefix.ToString() + atomicName, ret, this.GetEditorReference("Driver Tags List", atomicName), isCaseSensitive, isMatchWholeWord);
                        }
                    }
                }
            }

            // The plain tags collected above go through the same driver-group test. Their names
            // are not qualified, and their matches are labelled "Tags List".
            foreach (ITag tag in tags)
            {
                if (tag.CommUri.Server == "Driver" && tag.CommUri.Group != null && tag.CommUri.Group == this.DriverType + "\\" + this.Name)
                {
                    new CommURI(tag.CommUri.Uri);
                    string atomicName = tag.AtomicName.StartsWith(tagPrefix.ToString()) ? tag.AtomicName.Substring(1) : tag.AtomicName;
                    this.SearchTags(searchEntry, tagPrefix.ToString() + atomicName, ret, this.GetEditorReference("Tags List", atomicName), isCaseSensitive, isMatchWholeWord);
                }
            }

            return ret;
        }

        /// <summary>
        /// Gets the icon associated with the specified logical object.
        /// </summary>
        /// <param name="logicalObject">
        /// The logical object the icon is associated with.
        /// </param>
        /// <returns>
        /// The icon associated with the specified logical object.
        /// </returns>
        public override System.Windows.Media.Imaging.BitmapImage getLogicalObjectIcon(object logicalObject)
        {
            // The same packed icon is returned whatever object is passed.
            return Res.LoadBmpPackedImage("/Icons/DriverEditor.ico", "DriverEditor");
        }

        /// <summary>
        /// Gets the URI of the icon associated with the specified
        /// logical object.
        /// </summary>
        /// <param name="logicalObject">
        /// The logical object the icon belongs to.
        /// </param>
        /// <returns>
        /// The URI of the icon.
        /// </returns>
        public override Uri getLogicalObjectIconUri(object logicalObject)
        {
            return Res.GetBmpPackedImageUri("/Icons/DriverEditor.ico", "DriverEditor");
        }

        /// <summary>
        /// Gets the logical objects.
        /// </summary>
        /// <returns>
        /// Returns a collection of the logical objects.
        /// </returns>
        
        public override IList<object> getLogicalObjects()
        {
            // Collects the tags and dynamic vectors in every registered manager whose CommUri
            // server equals the editor's server and whose group equals FullNameDocument.
            List<object> logVars = new List<object>();
            Dictionary<string, TagManager> managers = TagManager.Managers;

            // Any exception raised during the scan ends it silently, and the list filled so far is
            // returned.
            try
            {
                foreach (TagManager manager in managers.Values)
                {
                    IList<object> tags = manager.Tags;

                    for (int i = 0; i < tags.Count; i++)
                    {
                        if (tags[i] == null)
                        {
                            // Invalid tag pointer
                            continue;
                        }

                        ITypeString ts = tags[i] as ITypeString;
                        // ts is cast again to ITag, so entries that are neither type strings nor
                        // tags fall through to the DynamicVector test, which then also fails.
                        ITag tag = ts as ITag;

                        if (tag != null)
                        {
                            if (tag.CommUri.Server == this.Editor.Server && tag.CommUri.Group == this.FullNameDocument)
                            {
                                logVars.Add(ts);
                            }
                        }
                        else
                        {
                            // Entries that are not tags count only if they are DynamicVector
                            // instances; other vector kinds are skipped.
                            DynamicVector dym = ts as DynamicVector;

                            if (dym != null && dym.CommUri.Server == this.Editor.Server && dym.CommUri.Group == this.FullNameDocument)
                            {
                                logVars.Add(ts);
                            }
                        }
                    }
                }
            }
            catch
            {
            }

            return logVars;
        }

        /// <summary>
        /// Gets a string description of the specified logical object.
        /// </summary>
        /// <param name="logicalObject">
        /// The logical object to get a description for.
        /// </param>
        /// <returns>
        /// The description of the specified logical object.
        /// </returns>
        public override string getLogicalObjectDescription(object logicalObject)
        {
            // Tags are described by their name string. Any other object falls back to ToString, so
            // a null argument throws.
            ITag tag = logicalObject as ITag;

            if (tag != null)
            {
                return tag.Name.ValueString;
            }

            return logicalObject.ToString();
        }

        /// <summary>
        /// Subscribes the enable logic, the property logics and the trigger tags
        /// </summary>
        /// <param name="eng">
        /// Engine to be used.
        /// </param>
        /// <param name="activate">
        /// Indicates if the subscription must be activated 
        /// </param>
        /// <param name="_valueEvent">
        /// Tag change events dictionary.
        /// </param>
        public void Subscribe(IEngine eng, bool activate, Dictionary<string, Dictionary<string, ITagEvent>> _valueEvent)
        {
            // enableLogic is subscribed only when it exists. The enable logic gets false in its
            // info array, and the property logics get true.
            if (this.enableLogic != null)
            {
                // The same engine and activate flag go to the enable logic and to every property
                // logic; only the last element of the info array differs between the two.
                this.enableLogic.Subscribe(eng, new object[] { this, null, false }, 2, activate);
            }

            foreach (KeyValuePair<int, ILogicalExpr> kvp in this.propsDocumentLogics)
            {
                kvp.Value.Subscribe(eng, new object[] { this, null, true }, 2, activate);
            }

            // A trigger is wired only when its flag is set and its name is non-empty. The aux
            // value "Write" or "Read" later sets the event Id and a key suffix.
            if (this.IsTriggerWrite && !string.IsNullOrEmpty(this.TriggerWrite))
            {
                SubscribeTag(eng, activate, _valueEvent, this.TriggerWrite, "Write");
            }

            if (this.IsTriggerRead && !string.IsNullOrEmpty(this.TriggerRead))
            {
                SubscribeTag(eng, activate, _valueEvent, this.TriggerRead, "Read");
            }
        }

        public void SubscribeTag(IEngine eng, bool activate, Dictionary<string, Dictionary<string, ITagEvent>> _valueEvent, string tagName, string aux, int startIndex = -1, int middleIndex = -1, int endIndex = -1, int qty = -1)
        {
            // Tag name.
            string tagPrefix = '@'.ToString();
            var tmpTagName = tagName;
            if (tmpTagName.StartsWith(tagPrefix))
            {
                tmpTagName = tmpTagName.Substring(1);
            }

            // Event name.
            var objectName = tagPrefix + tmpTagName;

            var enumerator = new GeneralTagEnumerator(objectName, null);

            // Only the first result of the enumerator is used, and only when it has no error;
            // otherwise nothing is subscribed.
            if (enumerator.MoveNext())
            {
                if (enumerator.Current.ErrorCode.Key == EnumTagStringErrors.NoError)
                {
                    ITypeString tagNameStr = enumerator.FindTag(enumerator.Current);

                    ITag tag = tagNameStr as ITag;

                    if (tag != null)
                    {
                        this.SubscribeTag(tag, null, eng, activate, _valueEvent, tagName, aux);
                    }
                    else
                    {
                        // Single TagManager
                        TagManager tagMng = tagNameStr as TagManager;

                        if (tagMng != null)
                        {
                            foreach (ITag t in tagMng.FlatTags)
                            {
                                if (t != null)
                                {
                                    this.SubscribeTag(t, tagMng as ITagComm, eng, activate, _valueEvent, tagName, aux);
                                }
                            }
                        }
                        else
                        {
                            Vector1Dim dim1 = tagNameStr as Vector1Dim;

                            // With the default index of -1, or an index out of range, the vector
                            // case is skipped and the later dimension checks fail as well, so
                            // nothing is subscribed.
                            if (dim1 != null && startIndex > -1 && startIndex < dim1.GetLength(0))
                            {
                                var mainTag = dim1[startIndex] as ITagComm;
                                if (mainTag != null)
                                {
                                    // The run length is qty for a Dnp35 driver, or 1 when qty is
                                    // not positive. Other drivers take the Length of a
                                    // TagsGridModbusItem built from the start element's URI and
                                    // the tag name.
                                    int length = this.Type == DriverTypes.Dnp35 ? (qty > 0 ? qty : 1) : new TagsGridModbusItem(mainTag.CommUri.Uri, tagName).Length;

                                    // For example, startIndex 2 and length 3 visit elements 2, 3
                                    // and 4. If the vector holds only 4 elements, the check below
                                    // breaks the loop after element 3.
                                    for (int i = startIndex; i < length + startIndex; i++)
                                    {

                                        if (i >= dim1.GetLength(0))
                                        {
                                            // Prevents arrears the maximum length of the vector.
                                            break;
                                        }

                                        // The start element's kind decides how each element is
                                        // handled. For tag elements the start element is passed as
                                        // the main tag, while manager elements pass their own
                                        // manager.
                                        if (mainTag is ITag)
                                        {
                                            // An element that is not an ITag is cast to null,
                                            // which the ITag overload ignores.
                                            this.SubscribeTag(dim1[i] as ITag, mainTag, eng, activate, _valueEvent, tagName, aux);
                                        }
                                        else if (mainTag is TagManager)
                                        {
                                            TagManager tagDim = dim1[i] as TagManager;
                                            if (tagDim != null)
                                            {
                                                foreach (ITag t in tagDim.FlatTags)
                                                {
                                                    if (t != null)
                                                    {
                                                        this.SubscribeTag(t, tagDim as ITagComm, eng, activate, _valueEvent, tagName, aux);
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                            else
                            {
                                Vector2Dim dim2 = tagNameStr as Vector2Dim;
                                // In two dimensions the first index stays fixed and the second
                                // index runs for the computed length, stopping at the end of that
                                // dimension.
                                if (dim2 != null && startIndex > -1 && startIndex < dim2.GetLength(0) && middleIndex > -1 && middleIndex < dim2.GetLength(1))
                                {
                                    var mainTag = dim2[startIndex, middleIndex] as ITagComm;
                                    if (mainTag != null)
                                    {
                                        int length = this.Type == DriverTypes.Dnp35 ? (qty > 0 ? qty : 1) : new TagsGridModbusItem(mainTag.CommUri.Uri, tagName).Length;

                                        for (int j = middleIndex; j < length + middleIndex; j++)
                                        {

                                            if (j >= dim2.GetLength(1))
                                            {
                                                // Prevents arrears the maximum length of the vector.
                                                break;
                                            }

                                            if (mainTag is ITag)
                                            {
                                                this.SubscribeTag(dim2[startIndex, j] as ITag, mainTag, eng, activate, _valueEvent, tagName, aux);
                                            }
                                            else if (mainTag is TagManager)
                                            {
                                                TagManager tagDim = dim2[startIndex, j] as TagManager;
                                                if (tagDim != null)
                                                {
                                                    foreach (ITag t in tagDim.FlatTags)
                                                    {
                                                        if (t != null)
                                                        {
                                                            this.SubscribeTag(t, tagDim as ITagComm, eng, activate, _valueEvent, tagName, aux);
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                                else
                                {
                                    Vector3Dim dim3 = tagNameStr as Vector3Dim;
                                    // In three dimensions the first two indices stay fixed and
                                    // only the last index runs, again stopping at the end of that
                                    // dimension.
                                    if (dim3 != null && startIndex > -1 && startIndex < dim3.GetLength(0) && middleIndex > -1 && middleIndex < dim3.GetLength(1) && endIndex > -1 && endIndex < dim3.GetLength(2))
                                    {
                                        var mainTag = dim3[startIndex, middleIndex, endIndex] as ITagComm;
                                        if (mainTag != null)
                                        {
                                            int length = this.Type == DriverTypes.Dnp35 ? (qty > 0 ? qty : 1) : new TagsGridModbusItem(mainTag.CommUri.Uri, tagName).Length;

                                            for (int k = endIndex; k < length + endIndex; k++)
                                            {

                                                if (k >= dim3.GetLength(2))
                                                {
                                                    // Prevents arrears the maximum length of the vector.
                                                    break;
                                                }

                                                if (mainTag is ITag)
                                                {
                                                    this.SubscribeTag(dim3[startIndex, middleIndex, k] as ITag, mainTag, eng, activate, _valueEvent, tagName, aux);
                                                }
                                                else if (mainTag is TagManager)
                                                {
                                                    TagManager tagDim = dim3[startIndex, middleIndex, k] as TagManager;
                                                    if (tagDim != null)
                                                    {
                                                        foreach (ITag t in tagDim.FlatTags)
                                                        {
                                                            if (t != null)
                                                            {
                                                                this.SubscribeTag(t, tagDim as ITagComm, eng, activate, _valueEvent, tagName, aux);
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }

                            }
                        }
                    }
                }
            }


            // The enumerator is disposed after the lookup, whether or not anything was found.
            enumerator.Dispose();
            enumerator = null;
        }

        public void SubscribeTag(ITag tag, ITagComm mainTag, IEngine eng, bool activate, Dictionary<string, Dictionary<string, ITagEvent>> _valueEvent, string tagName, string aux)
        {
            // Vector elements arrive through 'as' casts, so null tags are expected and skipped.
            if (tag == null)
            {
                return;
            }
            // Tag name.

            if (activate)
            {
                // The tag name is the key for the event. Read and write triggers add "_Read" or
                // "_Write", so one tag used as both triggers gets two separate entries, such as
                // "Pump1_Read" and "Pump1_Write".
                string objectName = tag.Name.ValueString;

                // Event object.
                var evt = eng.CreateEvent(
                        EngEventType.Simple,
                        TagEventType.Asynchronous) as ITagEvent;

                if (aux.Equals("Read") || aux.Equals("Write"))
                {
                    // Trigger events get Id 3 and "TagChanged" events get Id 1. Any other aux
                    // leaves the Id as the engine created it.
                    evt.Id = 3;
                    objectName += "_" + aux;
                }
                else if (aux.Equals("TagChanged"))
                {
                    evt.Id = 1;
                }

                evt.Tag = tag;
                evt.Aux = aux;
                // Info carries this document and the main tag, which is null when a single tag was
                // subscribed directly.
                object[] objects = { this, mainTag };
                evt.Info = objects;

                Dictionary<string, ITagEvent> tagLstEvents = null;

                // Register as driver tag.
                if (_valueEvent.ContainsKey(this.Path))
                {
                    tagLstEvents = _valueEvent[this.Path];
                }
                else
                {
                    tagLstEvents = new Dictionary<string, ITagEvent>();
                    _valueEvent.Add(this.Path, tagLstEvents);
                }

                // Activating the same key again replaces the stored event object with the new one.
                if (tagLstEvents.ContainsKey(objectName))
                {
                    tagLstEvents[objectName] = evt;
                }
                else
                {
                    tagLstEvents.Add(objectName, evt);
                }

                // The tag's value is subscribed only after the event is recorded, so the
                // dictionary already holds it.
                tag.Value.Subscribe(evt, activate, false);
            }
            else
            {
                // Deactivation rebuilds the same key from the tag name and aux and removes the
                // entry. If no entry existed, evt stays null and that null is passed to the tag's
                // Subscribe call.
                if (_valueEvent != null)
                {
                    ITagEvent evt = null;
                    // Unregister as driver tag.
                    if (_valueEvent.ContainsKey(this.Path))
                    {
                        Dictionary<string, ITagEvent> tagLstEvents = _valueEvent[this.Path];

                        string objectName = tag.Name.ValueString;

                        if (aux.Equals("Read") || aux.Equals("Write"))
                        {
                            objectName += "_" + aux;
                        }

                        if (tagLstEvents.ContainsKey(objectName))
                        {
                            evt = tagLstEvents[objectName];
                            tagLstEvents.Remove(objectName);
                        }

                        // A bucket left empty is removed, so the next activation for this Path
                        // creates a new one.
                        if (tagLstEvents.Values.Count == 0)
                        {
                            _valueEvent.Remove(this.Path);
                        }

                        // Event object.
                        tag.Value.Subscribe(evt, activate, false);
                    }
                }
            }
        }

        #endregion

        /// <summary>
        /// Gets the editor reference for the given string
        /// </summary>
        /// <param name="info">
        /// String with information to include in the reference
        /// </param>
        /// <returns>
        /// Return the editor reference for this document
        /// </returns>
        public EditorReference GetEditorReference(string info)
        {
            // The reference carries the document Name and a field label, which GetTagReferences
            // uses to report where a match was found. The two-argument overload below adds the tag
            // name for entries from the tag lists.
            return new DriverEditorReference(this.Name, info);
        }

        /// <summary>
        /// Gets the editor reference for the given strings
        /// </summary>
        /// <param name="info">
        /// String with the information to include in the reference
        /// </param>
        /// <param name="tag">
        /// String containing the tag information
        /// </param>
        /// <returns>
        /// Return the editor reference for this document
        /// </returns>
        public EditorReference GetEditorReference(string info, string tag)
        {
            return new DriverEditorReference(this.Name, info, tag);
        }
    }
}
