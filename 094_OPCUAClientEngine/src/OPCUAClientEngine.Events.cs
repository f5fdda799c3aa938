/*
 * Handles engine events for an OPC UA client. Value changes raised by other engines are written to
 * the server through the client wrapper for the document's channel, either in line or on a
 * background task. Trigger events unpack a '#'-separated string into a method node id, input
 * arguments and output tags, then call that method. A helper reads each node once to learn its
 * array length and subscribes the matching vector tags. The shared state is clientWrappers, keyed
 * by channel name, and itemsByDocument, keyed by the document's full name.
 */
using ConfigSuite.ProjectSettings;
using Editors;
using Kernel.Engine;
using Kernel.Helpers;
using Kernel.Messages;
using Kernel.Tag;
using LibUA;
using LibUA.Core;
using OPCUAClientEditor;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace OPCUAClientEngine
{
    public partial class OPCUAClientEngine : AbstractEngine
    {
        #region helper methods

        /// <summary>
        /// Returns at once when the wrapper or the item map is null. Items are skipped when their
        /// read gives no value or a non-array value, or when no vector tags come back. For an array
        /// of 4 values, GetVectorTags is asked for 4 tags.
        /// </summary>
        void SubscribeDocumentItems(SVClientUaWrapper opcClass, OPCUADocument opcUaDoc)
        {
            List<OPCUAItem> opcItems;
            if ((opcClass == null) || (itemsByDocument == null))
                return;

            if (itemsByDocument.TryGetValue(opcUaDoc.FullNameDocument, out opcItems) == true)
            {
                foreach (OPCUAItem opc_item in opcItems)
                {
                    NodeId nId = NodeId.TryParse(opc_item.ItemName);

                    //read from OPC item to find out how many vector tags it maps to
                    DataValue[] valuesOpc = opcClass.Read(nId);

                    if ((valuesOpc == null) || (valuesOpc.Length == 0))
                        continue;

                    DataValue valueOpc = valuesOpc[0];

                    if (valueOpc == null)
                        continue;

                    Array valuesArray = valueOpc.Value as Array;

                    if (valuesArray == null)
                        continue;

                    List<ITag> tags = TagManager.GetVectorTags(opc_item.Tag, valuesArray.Length);

                    if (tags == null)
                        continue;

                    //subscribe the vector tags
                    for (int count = 0; count < tags.Count; count++)
                    {
                        ITag tag = tags[count];

                        // A tag equal to the item's own tag gets no subscription here. Every other
                        // tag is subscribed with its list position as the element index, so the
                        // third tag gets index 2.
                        if (opc_item.Tag != tag)
                            opc_item.Subscribe(this, tag, opcUaDoc, count, true);
                    }
                }
            }
        }

        #endregion // helper methods

        #region overridden methods

        /// <summary>
        /// Dispatches on the event id cast to EngineEventTypes. Ids not handled below fall through
        /// with no action.
        /// </summary>
        public override void OnEvent(IEvent ev)
        {
            EngineEventTypes evt = (EngineEventTypes)ev.Id;

            switch (evt)
            {
                case EngineEventTypes.ValueChanged:
                    //determine the origin of the event - if it is me then there is nothing to do!
                    if (ev.From != null)
                    {
                        // Ignoring events raised by this engine keeps a value it wrote itself from
                        // being written back to the server.
                        if (ev.From.Engine == this)
                            return;
                    }

                    //The eventINfo contains an array of object parameters
                    //these are formatted as follows
                    //objec[0] = OPCUAItem: the information relating to this item
                    //object[1] = OPCUADocument: the editor document
                    //object[2] = bool
                    object[] info = ev.Info as object[];

                    if (info == null)
                        return;

                    OPCUAItem item = info[0] as OPCUAItem;
                    OPCUADocument opcualDocEdit = info[1] as OPCUADocument;

                    // Writes only happen while the document's enable evaluation returns true.
                    if (!opcualDocEdit.EvaluateEnable())
                        return;

                    // Aux carries the element index as text. Aux "3" sets CurrentIndex to 3, while
                    // a missing or non-numeric Aux resets it to element 0.
                    if (!string.IsNullOrEmpty(ev.Aux) && int.TryParse(ev.Aux, out int index))
                        item.CurrentIndex = index;
                    else
                        item.CurrentIndex = 0;

                    // When the third flag is true, the index is still stored but nothing is
                    // written.
                    if ((bool)info[2])
                        return;

                    if (item == null)
                    {
                        Kernel.Helpers.RuntimeLogger.LogInvalidEvent(ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.Error, RuntimeSource.OPCUA_Client, ev);
                        return;
                    }

                    string channelName = opcualDocEdit.GetChannelName(false);

                    // A channel with no client wrapper in the map drops the value silently.
                    if (clientWrappers == null)
                        return;

                    if (!clientWrappers.ContainsKey(channelName))
                        return;

                    string documentName = opcualDocEdit.FullNameDocument;
                    SVClientUaWrapper client = clientWrappers[channelName];

                    // Only the exact uppercase text "TRUE" writes in line. Any other value,
                    // including "true", starts the write on the thread pool without awaiting it,
                    // so OnEvent returns before the write finishes.
                    if (opcualDocEdit.SyncWrite == "TRUE")
                        WriteItemValue(client, item, documentName);
                    else
                        Task.Run(() => { WriteItemValue(client, item, documentName); });
                    return;
                case EngineEventTypes.EnableChanged:
                    EnableChangedAsync(ev.Info as OPCUADocument);
                    break;
                case EngineEventTypes.TriggerChanged:

                    //The eventInfo contains two strings:
                    //string[0] = the channel name
                    //string[1] = the node id, followed by the input values and the output tags, separated by '#'
                    string[] callInfo = ev.Info as string[];

                    if (callInfo == null)
                        return;

                    if (callInfo.Length != 2)
                        return;

                    string deviceName = callInfo[0];
                    string methodInfo = callInfo[1];

                    // A trigger for an unknown channel name is ignored.
                    if (clientWrappers.TryGetValue(deviceName, out SVClientUaWrapper class_opc) == true)
                    {
                        // With a method that has two inputs, "N#\"5\"#TagA#TagOut" splits into
                        // node id "N", the inputs "\"5\"" and "TagA", and the output tag "TagOut".
                        string[] parms = methodInfo.Split("#");

                        // Split always returns at least one element, so parms[0] holds the node
                        // id.
                        string node_id = methodInfo.Length > 0 ? parms[0] : methodInfo;

                        List<MethodItem> methods = class_opc.GetMethodInfo(node_id);

                        List<MethodItem> inputs = methods.Where(x => x.MethodType == OpcUaMethodItemType.Input).ToList();

                        //Map the values passed after the node id to the input arguments, we assume the order is correct
                        object[] p = new object[inputs.Count];

                        for (int k = 0; k < inputs.Count; k++)
                        {
                            // An input with no field left in the string keeps a null slot in p.
                            if (parms.Length <= k + 1)
                                continue;

                            string type = inputs[k].Type;
                            string value = parms[k + 1];

                            if (value == null)
                                continue;

                            //a quoted value is a literal, otherwise it is the name of a tag
                            if (value.StartsWith("\"") && value.EndsWith("\""))
                            {
                                // Strips the surrounding quotes, so "\"5\"" becomes "5".
                                value = value.Substring(1, value.Length - 1 - 1);
                            }
                            else
                            {
                                ITag valueTag = TagManager.GetRuntimeTagFromTagName(value) as ITag;

                                // A name that resolves to no tag or to a dummy tag is passed on as
                                // the literal text.
                                if ((valueTag != null) && !TagManager.IsDummyTag(valueTag))
                                    value = valueTag.Value.ValueString;
                            }

                            object parsed = class_opc.ParseValue(type, value);

                            // A single input that ParseValue cannot convert abandons the whole
                            // call.
                            if (parsed == null)
                                return;

                            p[k] = parsed;
                        }

                        //the remaining values are the tags that receive the outputs
                        List<ITag> outputs = null;

                        // outputs stays null when no fields follow the inputs. Otherwise it gets
                        // one entry per remaining field, null where the name resolves to no real
                        // tag, so each entry keeps its field's position.
                        if (parms.Length > inputs.Count + 1)
                        {
                            outputs = new List<ITag>();

                            for (int n = inputs.Count + 1; n < parms.Length; n++)
                            {
                                ITag outputTag = null;
                                string tagName = parms[n];

                                if (tagName != null)
                                {
                                    ITag found = TagManager.GetRuntimeTagFromTagName(tagName) as ITag;

                                    if ((found != null) && !TagManager.IsDummyTag(found))
                                        outputTag = found;
                                }

                                outputs.Add(outputTag);
                            }
                        }

                        //call with the passed parameters
                        class_opc.Call(node_id, p, outputs);
                    }

                    break;
            }
        }

        #endregion //overridden methods

        /// <summary>
        /// The body is empty, so the task completes at once and the EnableChanged case, which does
        /// not await it, has no effect.
        /// </summary>
        public async Task EnableChangedAsync(OPCUADocument docOpcUa)
        {
        }
    }
}
