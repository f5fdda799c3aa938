/*
 * Connects an OPC UA client engine to the host kernel. Tag events that are not asynchronous go to
 * OnEvent before the base handling, and registering a document subscribes the listener-rule tags
 * that belong to its group. Registered documents are kept in the shared documents dictionary under
 * an upper-cased group key, which HasEnabledDocument later reads through keys built from the
 * wrapper's document names. UpdateStatusTags attaches or detaches a channel's status tags on a
 * client wrapper, and WriteItemValue hands one item's value to the wrapper.
 */
using Kernel.Engine;
using System;
using System.Collections.Generic;
using LibUA;
using Kernel;
using Editors;
using Kernel.Tag;
using System.Linq;
using Kernel.Helpers.Drivers;
using OPCUAClientEditor;
using Kernel.Helpers;
using System.Text.RegularExpressions;
using System.Runtime.InteropServices;

namespace OPCUAClientEngine
{
    public partial class OPCUAClientEngine : AbstractEngine
    {
        /// <summary>
        /// Only ITagEvent instances are inspected, but every event, of any kind, still reaches
        /// base.SetEvent afterwards.
        /// </summary>
        public override bool SetEvent(IEvent ev)
        {
            ITagEvent tagEvent = ev as ITagEvent;
            if (tagEvent != null)
            {
                // Asynchronous tag events skip OnEvent here and are left to the base handling.
                if (tagEvent.TagEventType != TagEventType.Asynchronous)
                {
                    OnEvent(tagEvent);
                }
            }
            return base.SetEvent(ev);
        }

        protected override string WatchedDirectory
        {
            get
            {
                // On Linux the backslashes are swapped for forward slashes, giving "Driver/OPC UA
                // Client".
                if (RuntimeInformation.IsOSPlatform(OSPlatform.Linux))
                {
                    return ("Driver\\OPC UA Client").Replace("\\", "/");
                }
                else
                {
                    return "Driver\\OPC UA Client";
                }
            }
        }

        public override string EngineName
        {
            get { return "OPC UA Client"; }
        }

        protected override bool EnableReloadOnTagChange
        {
            get { return false; }
        }

        public override bool ListensTagManagerChanges
        {
            get { return true; }
        }

        public override IListenerRule ListenerRule
        {
            get
            {
                // Created on first access and reused on later reads.
                if (listenerRule == null)
                    listenerRule = new CommListenerRule(EngineName, ServerType.OpcUA.ToString());
                return listenerRule;
            }
        }

        /// <summary>
        /// Returns true as soon as one document name of the wrapper maps to a registered document
        /// whose EvaluateEnable is true, and false for a null wrapper, a null name list or no
        /// enabled match.
        /// </summary>
        bool HasEnabledDocument(LibUA.SVClientUaWrapper opcdoc)
        {
            if (opcdoc != null)
            {
                List<string> docNames = opcdoc.GetDocName();
                if (docNames != null)
                {
                    foreach (string docname in docNames)
                    {
                        if (documents.TryGetValue(
                             docname.Replace(" ", "_").Replace("\\", "_").Replace("/", "_").Replace("-", "_").ToUpper(), out var doc))
                        {
                            if (doc.EvaluateEnable())
                            {
                                return true;
                            }
                        }
                    }
                }
            }
            return false;
        }

        void UpdateStatusTags(SVClientUaWrapper opc, OPCUADocument opcDoc, bool isLink)
        {
            var fileName = opcDoc.GetChannelName(false);
            // Nothing happens when the wrapper or driverStatuses is null or the channel name has
            // no status entry.
            if (opc == null || driverStatuses == null)
                return;
            if (!driverStatuses.TryGetValue(fileName, out var ds))
                return;

            // ToList takes a snapshot, so the loop runs over a separate list rather than the
            // status collection itself.
            foreach (var stsTag in ds.Status.ToList())
            {
                // isLink true adds and false removes the same set of tags, so a link and an unlink
                // call mirror each other.
                if (isLink)
                {
                    // Index 0 is passed for tags from the general status list, 1 for the
                    // document's read-status tag and 2 for its write-status tag.
                    opc.AddStatusTag(stsTag, 0, opcDoc);
                }
                else
                {
                    opc.RemoveStatusTag(stsTag, 0, opcDoc);
                }
            }

            if (ds.StatusReadDic != null)
            {
                // Read and write status tags are keyed by the document object, so only this
                // document's entries are touched.
                if (ds.StatusReadDic.TryGetValue(opcDoc, out var readTxsTag))
                {
                    if (isLink)
                    {
                        opc.AddStatusTag(readTxsTag, 1, opcDoc);
                    }
                    else
                    {
                        opc.RemoveStatusTag(readTxsTag, 1, opcDoc);
                    }
                }
            }

            if (ds.StatusWriteDic != null)
            {
                if (ds.StatusWriteDic.TryGetValue(opcDoc, out var writeTxsTag))
                {
                    if (isLink)
                    {
                        opc.AddStatusTag(writeTxsTag, 2, opcDoc);
                    }
                    else
                    {
                        opc.RemoveStatusTag(writeTxsTag, 2, opcDoc);
                    }
                }
            }
        }

        void RegisterDocument(OPCUADocument opcDoc)
        {
            if (opcDoc == null)
            {
                return;
            }
            // The same compiled-group form is built for each tag below, using WatchedDirectory, so
            // the two can be compared.
            string groupName = Paths.ReturnCompiledGroupName(opcDoc.FullName, opcDoc.Editor.DocDirectory);
            // documents is shared with HasEnabledDocument, so additions are made under its lock.
            lock (documents)
            {
                // A second document with the same group key is ignored, and the first one
                // registered keeps the entry.
                if (!documents.ContainsKey(groupName.ToUpper()))
                {
                    documents.Add(groupName.ToUpper(), opcDoc);
                }
            }
            IList<ITypeString> tags = TagManager.RetrieveEngineTags(ListenerRule);
            List<string> channels = new List<string>();

            for (int i = 0; i < tags.Count; i++)
            {
                ITag tag = tags[i] as ITag;
                if (tag == null)
                {
                    continue;
                }
                if (tag.CommUri.Server != ServerType.OpcUA.ToString())
                {
                    return;
                }
                string tagGroupName = Paths.ReturnCompiledGroupName(tag.CommUri.Group, WatchedDirectory);

                // Only tags whose compiled group equals this document's group are subscribed.
                if (tagGroupName == groupName)
                {
                    // Tags whose subscription fails are neither recorded as channels nor added to
                    // EngineTags.
                    if (!SubscribeTag(tag, tag.CommUri))
                    {
                        continue;
                    }
                    channels.Add(tag.CommUri.Item);
                    // EngineTags is locked around the add because it is shared engine state.
                    lock (EngineTags)
                    {
                        EngineTags.Add(tag);
                    }
                }
            }
        }

        void WriteItemValue(SVClientUaWrapper opc, OPCUAItem item, string value)
        {
            // The write is skipped when either the wrapper or the item is null; otherwise the
            // item's name, tag and current index go along with the value string.
            if (opc is not null)
            {
                if (item is not null)
                {
                    opc.Write(item.ItemName, item.Tag, item.CurrentIndex, value);
                }
            }
        }
    }
}
