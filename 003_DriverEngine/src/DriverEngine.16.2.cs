/*
 * Loads drivers for documents, keeps one System.Threading.Timer per document for periodic reads,
 * and maps tags and type strings back to their owning document or item through shared caches.
 * LoadDriver initializes a document's extern DLLs and then connects it. If that fails, the error
 * is logged and every tag of the document gets quality 8. The Timers dictionary is keyed by the
 * document's FullName, and each tick calls Read unless refresh is globally disabled.
 * InitializeCaches must run before the cache users, because ApplyQualityToDocumentTags reads
 * documentTypeStrings without a null check.
 */
using Kernel.Helpers.Drivers;
using Editors;
using Kernel.DriversImplementations;
using DriverEditor;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Kernel;
using Kernel.Helpers;
using Kernel.Engine;
using Tag = Kernel.Tag;
using ConfigSuite;
using Kernel.Messages;

namespace DriverEngine
{
    public partial class DriverEngine : AbstractEngine
    {
        /// <summary>
        /// Returns the first document whose cached type-string list contains the given one. It
        /// returns null when the argument or the cache is null. Documents enter this cache in
        /// ApplyQualityToDocumentTags, for example.
        /// </summary>
        private DriverDocument FindDocumentByTypeString(Tag.ITypeString typeString)
        {
            DriverDocument run = null;

            if (typeString == null || documentTypeStrings == null)
            {
                return run;
            }

            foreach (KeyValuePair<DriverDocument, List<Tag.ITypeString>> par in documentTypeStrings)
            {
                if (par.Value.Contains(typeString))
                {
                    run = par.Key;
                    break;
                }
            }

            return run;
        }

        /// <summary>
        /// Scans each item's tag list in tagsByItem for a tag equal to the argument and returns
        /// that item's key. The break only leaves the inner loop, so if the tag appears under
        /// several keys, the last key scanned is returned.
        /// </summary>
        private object FindTagOwnerKey(Tag.ITag tag, DriverDocument document)
        {
            object run = null;

            if (tag == null)
            {
                return run;
            }

            foreach (var item in tagsByItem)
            {
                foreach (var t in item.Value)
                {
                    if (tag.Equals(t))
                    {
                        run = item.Key;
                        break;
                    }
                }
            }

            return run;
        }

        /// <summary>
        /// Starts or restarts the read timer for a document. It does nothing when the read
        /// properties are hidden, auto-read handles the document, refresh-time reading is off, or
        /// RefreshTime is zero or negative. For example, a RefreshTime of 500 ticks at once (due
        /// time 0) and then every 500 ms.
        /// </summary>
        private void StartRefreshTimer(DriverDocument document)
        {
            ConfigurationItem readProperties = JsonHelper.GetReadProperties(document.FullName);

            if (readProperties != null && !readProperties.Show)
            {
                return;
            }

            if (IsAutoReadEnabled(document))
            {
                return;
            }

            if (document.IsRefreshTimeRead == false)
            {
                return;
            }

            if (document.RefreshTime <= 0)
            {
                return;
            }

            // For an existing entry, an enabled document gets a fresh timer in place of the old
            // one. Otherwise the old timer is disposed but its key stays in Timers, so a later
            // call with the document enabled replaces it.
            if (Timers.ContainsKey(document.FullName))
            {
                Timer item = Timers[document.FullName];

                if (document.IsEnable)
                {
                    if (item != null)
                    {
                        item.Dispose();
                    }

                    Timers[document.FullName] = new Timer(OnRefreshTimerTick, document, 0, document.RefreshTime);
                    return;
                }

                if (item != null)
                {
                    item.Dispose();
                }

                return;
            }

            if (document.IsEnable)
            {
                Timer timer = new Timer(OnRefreshTimerTick, document, 0, document.RefreshTime);
                Timers.Add(document.FullName, timer);
            }
        }

        /// <summary>
        /// Disposes and removes the document's timer; documents without a timer entry are ignored.
        /// </summary>
        private void StopRefreshTimer(DriverDocument document)
        {
            if (Timers.ContainsKey(document.FullName))
            {
                Timers[document.FullName].Dispose();
                Timers.Remove(document.FullName);
            }
        }

        /// <summary>
        /// Replaces every cache with an empty collection, discarding anything cached before; an
        /// exception is logged instead of being thrown.
        /// </summary>
        private void InitializeCaches()
        {
            try
            {
                documentTypeStrings = new Dictionary<DriverDocument, List<Tag.ITypeString>>();

                ExcludedDriverKeys = new List<string>();

                driverStatuses = new Dictionary<string, DriverStatus>();

                externDlls = new Dictionary<string, DriverExternDll>();

                tagsByItem = new Dictionary<object, List<Tag.ITag>>();

                lastUpdateTimes = new Dictionary<object, DateTime>();

                connectTimestamps = new Dictionary<object, DateTime>();

                tagScales = new Dictionary<Tag.ITag, double>();

                tagOffsets = new Dictionary<Tag.ITag, double>();

                ActiveReadKeys = new List<string>();
            }
            catch (Exception ex)
            {
                RuntimeLogger.Log(ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.ERROR, RuntimeSource.Driver, ex.Message, ex);
            }
        }

        /// <summary>
        /// Runs on a thread-pool thread with the document passed as state when the timer was
        /// created. The isRefreshEnabled check lets ticks be skipped without disposing any timer.
        /// </summary>
        private void OnRefreshTimerTick(object state)
        {
            DriverDocument document;

            if (isRefreshEnabled == false)
            {
                return;
            }

            document = state as DriverDocument;

            if (document == null)
            {
                return;
            }

            Read(document, true, false);
        }

        /// <summary>
        /// The document itself serves as the key for object-keyed caches.
        /// </summary>
        private object ToObjectKey(DriverDocument document)
        {
            return document;
        }

        /// <summary>
        /// While the engine is stopping nothing happens, and a disabled document only has its
        /// status set with code -2.
        /// </summary>
        private void LoadDriver(DriverDocument document, bool force = false)
        {
            string relativePath;

            try
            {
                if (isStopping)
                {
                    return;
                }

                if (document.IsEnable == false)
                {
                    UpdateDriverStatus(document.GetDriverKey(), -2, 0);
                    return;
                }

                InitializeDriversDlls(document);

                ConnectDriver(document, true, force);
            }
            catch (Exception ex)
            {
                // The error message names the document type and its partial path, with tabs turned
                // into slashes.
                relativePath = Paths.GetParcialPath(document.FullName);

                if (!string.IsNullOrEmpty(relativePath))
                {
                    relativePath = relativePath.Replace("\t", "/");
                }

                RuntimeLogger.Log(ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.ERROR, RuntimeSource.Driver, document.Type.ToString() + " - " + relativePath + " - " + ex.Message, ex);

                ApplyQualityToDocumentTags(document, 8);
            }
        }

        /// <summary>
        /// Takes the document's cached type-string list, or builds it with GetTagsFromDoc from
        /// typeStrings and caches it, and then sets each entry's quality. Entries that are not an
        /// ITag become null in the cast and are skipped by SetTagQuality.
        /// </summary>
        private void ApplyQualityToDocumentTags(DriverDocument document, int quality)
        {
            List<Tag.ITypeString> run = null;

            if (documentTypeStrings.ContainsKey(document))
            {
                run = documentTypeStrings[document];
            }
            else
            {
                run = document.GetTagsFromDoc(typeStrings);

                documentTypeStrings.Add(document, run);
            }

            foreach (Tag.ITypeString item in run)
            {
                SetTagQuality(item as Tag.ITag, quality);
            }
        }

        private void SetTagQuality(Tag.ITag tag, int quality)
        {
            if (tag == null)
            {
                return;
            }

            if (tag.Quality == null)
            {
                return;
            }

            // Value is written only when the quality actually changes, so a tag that already has
            // the target quality is left untouched.
            if (tag.Quality.ValueInt == quality)
            {
                return;
            }

            tag.Quality.Value = quality;
        }
    }
}
