/*
 * Builds, tears down and tracks status for the OPC UA client engine. The constructor creates every
 * shared collection, and Dispose later cancels work, stops the reconnect timer, detaches and
 * disconnects each wrapper, unsubscribes from servers, closes documents and nulls the fields.
 * RegisterDocumentStatus resolves a document's status tag names and records them in one
 * DriverStatus per device name.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using Kernel;
using Editors;
using OPCUAClientEditor;
using Kernel.Engine;
using Kernel.SCADAConfig;
using Kernel.Helpers;
using Kernel.Helpers.Drivers;
using Kernel.Security;
using Kernel.Canvas;
using Kernel.Tag;
using Kernel.Triggers;
using LibUA;
using LibUA.Core;

namespace OPCUAClientEngine
{
    public partial class OPCUAClientEngine : AbstractEngine
    {
        #region COMMON PART //Do not change

        public void Dispose()
        {
            if (cancellationSource != null)
            {
                // Cancel comes before the field is cleared so work holding the token sees the
                // cancellation; the null check makes a second Dispose skip this step.
                cancellationSource.Cancel();
                cancellationSource = null;
            }

            // The shared reconnect timer is stopped before the wrappers below are disconnected.
            SVClientUaWrapper.DisposeTryReconnectTimer();

            if (svUAWrappers != null)
            {
                foreach (var ua in svUAWrappers.Values)
                {
                    // Clearing the engine link before disconnecting leaves the wrapper with no
                    // reference back to this engine during and after the disconnect.
                    ua.SetEngine(null);
                    ua.Disconnect();
                }

                svUAWrappers.Clear();
                svUAWrappers = null;
            }

            if (servers != null)
            {
                lock (servers)
                {
                    foreach (var v in servers.Values)
                    {
                        // Passing false detaches this engine from each server, done under the same
                        // lock that guards the dictionary while it is emptied.
                        v.Subscribe(this, false);
                    }
                    servers.Clear();
                }
                servers = null;
            }

            if (documents != null)
            {
                lock (documents)
                {
                    foreach (var doc in documents.Values)
                    {
                        doc.Close();
                    }
                    documents.Clear();
                }
                documents = null;
            }

            if (groupNames != null)
            {
                groupNames.Clear();
                groupNames = null;
            }

            if (tagEvents != null)
            {
                tagEvents.Clear();
                tagEvents = null;
            }

            if (removedTags != null)
            {
                removedTags.Clear();
                removedTags = null;
            }
            if (addedTags != null)
            {
                addedTags.Clear();
                addedTags = null;
            }

            listenerRule = null;
        }
        #endregion

        private void ShutdownEngine()
        {
            RunEngineLoop();
        }

        #region COMMON PART //Do not change


        /// <summary>
        /// Every collection is allocated here, so other methods can use them directly until Dispose
        /// nulls them.
        /// </summary>
        public OPCUAClientEngine()
        {
            removedTags = new List<ITag>();
            addedTags = new List<ITag>();
            servers = new Dictionary<String, OPCUAServer>();
            documents = new Dictionary<String, OPCUADocument>();
            svUAWrappers = new Dictionary<String, SVClientUaWrapper>();
            workerThreads = new List<Thread>();
            collectedTags = new List<ITag>();
            groupNames = new List<String>();
            driverStatuses = new Dictionary<string, DriverStatus>();
            // A plain object used only as a lock target.
            busyObject = new Object();
            itemsByDocument = new Dictionary<string, List<OPCUAItem>>();
            // Items are grouped first by a string key, then by an integer key.
            nestedItems = new Dictionary<string, Dictionary<int, List<OPCUAItem>>>();
        }
        #endregion

        private void RegisterDocumentStatus(OPCUADocument d)
        {
            string deviceName;
            DriverStatus status;

            if (d != null)
            {
                deviceName = d.Name;

                if (!String.IsNullOrEmpty(d.Status))
                {
                    TagManager.GetRuntimeTagFromTagName(d.Status);
                }

                if (!String.IsNullOrEmpty(d.StatusRead))
                {
                    TagManager.GetRuntimeTagFromTagName(d.StatusRead);
                }

                if (!String.IsNullOrEmpty(d.StatusWrite))
                {
                    TagManager.GetRuntimeTagFromTagName(d.StatusWrite);
                }
            }
            else
            {
                return;
            }

            // With no status, read-status or write-status tag named, no DriverStatus entry is
            // created for the device.
            if (String.IsNullOrEmpty(d.Status) && String.IsNullOrEmpty(d.StatusRead) && String.IsNullOrEmpty(d.StatusWrite))
            {
                return;
            }

            // Entries are keyed by document name, so two documents with the same name add their
            // status tags to one shared DriverStatus.
            if (!driverStatuses.TryGetValue(deviceName, out status))
            {
                status = new DriverStatus();
                driverStatuses.Add(deviceName, status);
            }

            status.AddStatusTag(d.Status, d.StatusRead, d.StatusWrite);
        }
    }
}
