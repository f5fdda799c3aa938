/*
 * Manages driver documents and the status and quality tags tied to them. Enabled documents load
 * their driver libraries and connect. Disabled ones are grouped by driver key in
 * DocumentsByFolder. The status tag for a key is updated through the shared driverStatuses map
 * under a lock. Tag lists per document are cached in tagsByDocument, so failures can mark every
 * tag with one quality value.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.Loader;
using System.Threading;
using ConfigSuite.ProjectSettings;
using Kernel.Engine;
using Kernel.Helpers;
using Kernel.Helpers.Drivers;
using Kernel.Messages;
using Kernel.Tag;
using Editors;
using DriverEditor;
using DriverEditor.Objects;
using DriverEditor.Objects.Properties;

namespace DriverEngine
{
    public partial class DriverEngine : AbstractEngine
    {
        /// <summary>
        /// Adds the document to the group for driver key d and reports whether any document in that
        /// group passes the selector's IsEnabled test. Empty keys and null documents return false
        /// before anything is stored.
        /// </summary>
        private bool RegisterDocumentForDriver(string d, DriverDocument i)
        {
            List<DriverDocument> p;
            if (string.IsNullOrEmpty(d))
                return false;
            if (i == null)
                return false;
            if (DocumentsByFolder == null)
                DocumentsByFolder = new Dictionary<string, List<DriverDocument>>();
            if (DocumentsByFolder.TryGetValue(d, out p))
            {
                // A document already in the group is not added twice; the group is only
                // re-checked.
                if (p.Contains(i))
                    return p.FirstOrDefault(DocumentSelector.DocumentSelector2.IsEnabled) != null;
            }
            else
            {
                p = new List<DriverDocument>();
                DocumentsByFolder.Add(d, p);
            }

            p.Add(i);
            return p.FirstOrDefault(DocumentSelector.DocumentSelector2.IsEnabled) != null;
        }

        /// <summary>
        /// Enabled documents load their driver libraries before ConnectDriver is called. Disabled
        /// documents are only registered, and the status tag of their key changes only if no
        /// document sharing that key passes IsEnabled.
        /// </summary>
        private void ConnectDocumentDriver(DriverDocument d, bool i = false)
        {
            var channelKey = string.Empty;
            try
            {
                if (IsStopping)
                    return;
                if (d.IsEnable)
                {
                    InitializeDriversDlls(d);
                    ConnectDriver(d, true, i);
                }
                else
                {
                    channelKey = d.GetDriverKey();
                    if (!RegisterDocumentForDriver(channelKey, d))
                        UpdateDriverStatusTag(channelKey, -2, 0);
                }
            }
            catch (Exception ex)
            {
                // The log text uses the partial path with tabs turned into slashes, then every tag
                // of the document is set to quality 8.
                var p = Paths.GetParcialPath(d.FullName);
                if (!string.IsNullOrEmpty(p))
                {
                    p = p.Replace("\t", "/");
                }

                var message = d.Type + " - " + p + " - " + ex.Message;
                RuntimeLogger.Log(LogLevel.MessageSeverity.Error, RuntimeSource.Driver, message, ex);
                UpdateTagQualities(d, 8);
            }
        }

        /// <summary>
        /// Tags are read from the document only on its first call and then reused from
        /// tagsByDocument, so later changes to the document's tags are not seen here.
        /// </summary>
        private void UpdateTagQualities(DriverDocument d, int i)
        {
            List<ITypeString> documentProperties;
            if (tagsByDocument.ContainsKey(d))
            {
                documentProperties = tagsByDocument[d];
            }
            else
            {
                documentProperties = d.GetTagsFromDoc(TagTypes);
                tagsByDocument.Add(d, documentProperties);
            }
            foreach (var o in documentProperties)
            {
                // Entries that are not ITag become null here and are skipped by SetTagQuality.
                SetTagQuality(o as ITag, i);
            }
        }

        /// <summary>
        /// Writes the quality only when it differs from the current integer value, so repeated
        /// failures leave unchanged tags untouched.
        /// </summary>
        private void SetTagQuality(ITag d, int i)
        {
            if (d == null)
                return;
            if (d.Quality == null)
                return;
            if (d.Quality.ValueInt == i)
                return;
            d.Quality.Value = i;
        }

        private void NotifyDriverTagChanged(ITagComm d, int i, bool o)
        {
            var dd = d as ITypeString;
            if (dd == null)
                return;
            var driverDocument = FindDocumentForTypeString(dd);
            if (driverDocument == null)
                return;
            // Maps the flag to the status code passed on: true gives 1 and false gives 2.
            int p = o ? 1 : 2;
            UpdateDriverStatusTag(driverDocument.GetDriverKey(), i, p, driverDocument);
        }

        /// <summary>
        /// The ref lockTaken form of Monitor.Enter lets the finally block release the lock only if
        /// it was acquired. Keys with no registered DriverStatus are ignored.
        /// </summary>
        private void UpdateDriverStatusTag(string d, int i, int o, IDriverAsDeviceDocument p = null)
        {
            if (string.IsNullOrEmpty(d))
                return;
            if (driverStatuses == null)
                return;
            var n = false;
            try
            {
                Monitor.Enter(driverStatuses, ref n);
                if (driverStatuses.TryGetValue(d, out var driverStatus))
                    driverStatus.UpdateStatusTag(i, o, p);
            }
            finally
            {
                if (n)
                    Monitor.Exit(driverStatuses);
            }
        }

        /// <summary>
        /// Returns null when the channel file does not exist on disk, or when the created document
        /// is not a DriverDocument.
        /// </summary>
        private DriverDocument OpenChannelDocument(DriverDocument d)
        {
            if (d == null)
                return null;
            var channelName = d.GetChannelName(true);
            return File.Exists(channelName)
                ? d.Editor.CreateDocument(channelName) as DriverDocument
                : null;
        }

        /// <summary>
        /// Nothing is registered when the tag name and both StatusRead and StatusWrite are empty.
        /// Otherwise a DriverStatus is created the first time its driver key is seen, and later
        /// documents with the same key share it.
        /// </summary>
        private void RegisterStatusTag(string d, DriverDocument i)
        {
            if (i == null)
                return;
            if (string.IsNullOrEmpty(d)
                && string.IsNullOrEmpty(i.StatusRead)
                && string.IsNullOrEmpty(i.StatusWrite))
                return;
            var o = i.GetDriverKey();
            if (!driverStatuses.TryGetValue(o, out var b))
            {
                b = new DriverStatus();
                driverStatuses.Add(o, b);
            }

            b.AddStatusTag(d, i);
        }

        /// <summary>
        /// Every collection starts empty and IsRunning starts true, so later methods can use these
        /// members without creating them first.
        /// </summary>
        public DriverEngine()
        {
            documentsByPath = new Dictionary<string, DriverDocument>();
            tagsByDocument = new Dictionary<DriverDocument, List<ITypeString>>();
            tagManagersByDocument = new Dictionary<DriverDocument, List<TagManager>>();
            TagEventSubscriptions = new Dictionary<string, Dictionary<string, ITagEvent>>();
            PollTimers = new Dictionary<string, Timer>();

            TagTypes = new List<ITypeString>();
            PendingPaths = new List<string>();

            // Estados de los drivers
            driverStatuses = new Dictionary<string, DriverStatus>();

            ScheduledTimers = new Dictionary<string, Timer>();
            IsRunning = true;
            ConnectedDriverKeys = new List<string>();
            AutoReadItemsByDocument = new Dictionary<DriverDocument, List<AutoReadOnlyOnScreenItem>>();
            MessageQueues = new Dictionary<object, Queue>();
            DocumentsByFolder = new Dictionary<string, List<DriverDocument>>();
        }

        private void ResetState()
        {
            LoadDocuments();
        }

        [Serializable]
        private sealed partial class DocumentSelector
        {
            /// <summary>
            /// Shared instance whose IsEnabled test RegisterDocumentForDriver uses to pick enabled
            /// documents.
            /// </summary>
            public static readonly DocumentSelector DocumentSelector2 = new DocumentSelector();

            /// <summary>
            /// The match ignores case, so "AutoRead" and "autoread" both pass. A null name returns
            /// false.
            /// </summary>
            internal bool IsAutoReadProperty(DriverDocumentProperty p)
            {
                if (p.Name == null)
                    return false;
                return p.Name.ToUpper() == "AUTOREAD";
            }
        }
    }
}
