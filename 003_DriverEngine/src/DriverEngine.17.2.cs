/*
 * Turns the outcome of tag operations into driver status updates and sets up the engine's
 * collections. SetTagStatus finds the tag's document and passes its driver key to
 * UpdateDriverStatus, which changes a DriverStatus only if RegisterStatus already stored one for
 * that key. The driverStatuses dictionary is shared between these methods, and updates to it
 * happen under a lock on the dictionary itself.
 */
using DriverEditor;
using DriverEditor.Objects;
using DriverEditor.Objects.Properties;
using Kernel;
using Kernel.Engine;
using Kernel.Helpers.Drivers;
using Kernel.Tag;
using System.Collections;
using System.Collections.Generic;
using System.Threading;

namespace DriverEngine 
{ 
    public partial class DriverEngine : AbstractEngine
    {
        /// <summary>
        /// Does nothing when the tag is null or no document matches it.
        /// </summary>
        private void SetTagStatus(ITag tag, int value, bool succeeded)
        {
            int state;
            DriverDocument document;
            if (tag != null && (document = FindDocumentByTypeString(tag)) != null)
            {
                // Success maps to state 1 and failure to state 2; for example, succeeded false
                // gives 2.
                state = ((!succeeded) ? 2 : 1);
                UpdateDriverStatus(document.GetDriverKey(), value, state);
            }
        }

        private void UpdateDriverStatus(string driverKey, int value, int state)
        {
            // An unknown key is also ignored, since only a key found in the dictionary is updated.
            if (driverStatuses == null || string.IsNullOrEmpty(driverKey))
            {
                return;
            }

            bool lockTaken = false;

            try
            {
                // The lockTaken flag makes sure Exit runs only if Enter actually took the lock.
                Monitor.Enter(driverStatuses, ref lockTaken);
                if (driverStatuses.TryGetValue(driverKey, out var status))
                {
                    status.UpdateStatusTag(value, state);
                }
            } finally
            {
                if (lockTaken)
                {
                    Monitor.Exit(driverStatuses);
                }
            }
        }
        private void RegisterStatus(DriverDocument document)
        {
            DriverStatus status;
            string driverKey;
            // A document is registered only if at least one of its three status tag names is
            // non-empty.
            if (document != null && (!string.IsNullOrEmpty(document.StatusRead) || !string.IsNullOrEmpty(document.Status) || !string.IsNullOrEmpty(document.StatusWrite)))
            {
                driverKey = document.GetDriverKey();
                // Documents with the same driver key share one DriverStatus, and each document
                // adds its own status tags to it.
                if (!driverStatuses.TryGetValue(driverKey, out status))
                {
                    status = new DriverStatus();
                    driverStatuses.Add(driverKey, status);
                }

                status.AddStatusTag(document.Status, document.StatusRead, document.StatusWrite);
            }
        }
        public DriverEngine()
        {
            documentsByPath = new Dictionary<string, DriverDocument>();
            documentTypeStrings = new Dictionary<DriverDocument, List<ITypeString>>();
            tagEventSubscriptions = new Dictionary<string, Dictionary<string, ITagEvent>>();
            Timers = new Dictionary<string, Timer>();
            typeStrings = new List<ITypeString>();
            ExcludedDriverKeys = new List<string>();
            driverStatuses = new Dictionary<string, DriverStatus>();
            ReconnectTimers = new Dictionary<string, Timer>();
            ActiveReadKeys = new List<string>();
            readOnlyItemsByDocument = new Dictionary<DriverDocument, List<AutoReadOnlyOnScreenItem>>();
            QueuesByOwner = new Dictionary<object, Queue>();
        }

        private void ResetState()
        {
            // Resetting consists only of reloading the documents.
            LoadDocuments();
        }
    }
}
