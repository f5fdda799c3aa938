/*
 * Loads every driver document and hooks each one and its tags into the engine. First, all tags,
 * dynamic tags and tag tables whose communication server is the driver are collected into the
 * shared typeStrings list. Then each document is built, subscribed, indexed by a normalized path,
 * given a channel status, initialized and started on its refresh timer. Documents of the Modbus
 * TCP, Modbus RTU, Dnp35 or OPC types are logged as errors and skipped. Both shared lists are
 * changed only while their own lock is held.
 */
using System.Collections.Generic;
using ConfigSuite.Internationalization;
using ConfigSuite.ProjectSettings;
using DriverEditor;
using Editors;
using Kernel.Engine;
using Kernel.Helpers;
using Kernel.Messages;
using Kernel.Tag;

namespace DriverEngine
{
    /// <summary>
    /// Starts the engine for Driver.
    /// </summary>
    public partial class DriverEngine : AbstractEngine
    {
        #region Engine interaction IEngine

        /// <summary>
        /// Loads the driver documents and subscribes their tags.
        /// </summary>
        private void LoadDriverDocuments()
        {
            IList<IDocument> fileList;
            IList<ITag> tagList;
            IList<TagManager> tableList;
            IList<ITypeString> newTagList;

            // Returns before any state is touched, so a stopped engine keeps its previous
            // collections and is not marked initialized.
            if (IsStopped)
            {
                return;
            }

            isEnabled = ProjectSettingsHandler.SetTagsOnReadAsync;
            InitializeCollections();

            // The dictionary is created only when it is null, so events already recorded survive a
            // reload. It is the same dictionary passed to each document's Subscribe call.
            if (tagEventsByName == null)
            {
                tagEventsByName = new Dictionary<string, Dictionary<string, ITagEvent>>();
            }

            // Clearing before the reload means the map holds only the documents loaded in this
            // pass.
            lock (documentsByPath)
            {
                documentsByPath.Clear();
            }

            fileList = new DriverEditor.DriverEditor().LoadAllDocuments();

            tagList = TagManager.RetrieveAllTags(true);
            var dynTags = TagManager.RetrieveAllDynamicsTags();
            tableList = TagManager.RetrieveAllTagManagersBeforeSerializing();
            // newTagList refers to the same list as typeStrings, so this lock guards the adds made
            // through typeStrings below.
            newTagList = typeStrings;

            lock (newTagList)
            {
                foreach (var opcTag in tagList)
                {
                    // Server is compared with the enum name as a string, and each of the three
                    // source lists is filtered the same way.
                    if (opcTag.CommUri.Server == ServerType.Driver.ToString())
                    {
                        typeStrings.Add(opcTag);
                    }
                }

                foreach (var opcTag in dynTags)
                {
                    if (opcTag.CommUri.Server == ServerType.Driver.ToString())
                    {
                        typeStrings.Add(opcTag);
                    }
                }

                foreach (var table in tableList)
                {
                    if (table.CommUri.Server == ServerType.Driver.ToString())
                    {
                        typeStrings.Add(table);
                    }
                }
            }

            lock (documentsByPath)
            {
                var channels = new Dictionary<string, DriverDocument>();

                foreach (DriverDocument file in fileList)
                {
                    if (file.Type == DriverTypes.ModbusTCP || file.Type == DriverTypes.ModbusRTU ||
                        file.Type == DriverTypes.Dnp35 || file.Type == DriverTypes.OPC)
                    {
                        RuntimeLogger.Log(LogLevel.MessageSeverity.Error, RuntimeSource.Driver,
                            string.Format(StringTable.Driver_OldVersion, file.FullNameDocument));
                        continue;
                    }

                    // The partial path has its tabs turned into slashes and is passed to
                    // SubscribeTagChanges. A null or empty value is left unchanged.
                    string fileInfo = Paths.GetParcialPath(file.FullName);
                    if (!string.IsNullOrEmpty(fileInfo))
                    {
                        fileInfo = fileInfo.Replace("\t", "/");
                    }

                    file.BuildDll(true);
                    file.Subscribe(this, true, tagEventsByName);

                    // Backslashes become slashes, so "Drivers\Line1\Plc" is stored as
                    // "Drivers/Line1/Plc". Any entry with the same key is removed first, so Add
                    // cannot throw on a duplicate.
                    string documentKey = file.FullName.Replace("\\", "/");
                    if (documentsByPath.ContainsKey(documentKey))
                    {
                        documentsByPath.Remove(documentKey);
                    }

                    documentsByPath.Add(documentKey, file);
                    file.EnableChanged();

                    string status = null;
                    string channelName = file.GetChannelName(false);
                    DriverDocument channelDocument;

                    // channels exists only for this pass. The first document of a channel takes
                    // the status of the document returned by FindOrCreateDocument, and later
                    // documents of that channel get an empty status. If FindOrCreateDocument
                    // returns null, status stays null and the channel is not cached, so the next
                    // document of that channel calls FindOrCreateDocument again.
                    if (channels.TryGetValue(channelName, out channelDocument))
                    {
                        status = string.Empty;
                    }
                    else
                    {
                        channelDocument = FindOrCreateDocument(file);
                        if (channelDocument != null)
                        {
                            channels.Add(channelName, channelDocument);
                            status = channelDocument.Status;
                        }
                    }

                    RegisterDriverStatus(status, file);
                    InitializeDriver(file, false);
                    StartRefreshTimer(file);

                    // A document whose tags did not change stops here, after its timer has
                    // started. The others go on to subscribe each tag recorded for them in
                    // typeStringsByDocument.
                    if (!file.IsTagChanged)
                    {
                        continue;
                    }

                    List<ITypeString> tags;
                    if (!typeStringsByDocument.TryGetValue(file, out tags))
                    {
                        continue;
                    }

                    foreach (var newTag in tags)
                    {
                        List<TagManager> managers;
                        // A tag table already listed in documentTagManagers for this document is
                        // skipped. Every other tag is subscribed with fileInfo and -1.
                        if (newTag is TagManager tagManager && documentTagManagers != null &&
                            documentTagManagers.TryGetValue(file, out managers) && managers.Contains(tagManager))
                        {
                            continue;
                        }

                        SubscribeTagChanges(file, newTag, fileInfo, true, -1);
                    }
                }
            }

            // Set only after every document has been processed. It is not set when the engine is
            // stopped.
            isInitialized = true;
        }
        #endregion
    }
}
