/*
 * Starts driver documents and keeps their status and tag quality current. InitializeDriver
 * connects enabled documents after loading their driver DLLs. For disabled documents it registers
 * them, and pushes a status of -2 when registration fails. Any failure is logged, and every tag of
 * the document gets quality 8. Status updates go from a tag to its document and then to the shared
 * DriverStatus kept for each driver key, which RegisterDriverStatus creates. The constructor
 * builds every collection these methods read, so it must run before any of them.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Threading;
using ConfigSuite.ProjectSettings.LogLevel;
using DriverEditor;
using DriverEditor.Objects;
using Editors;
using Kernel.Engine;
using Kernel.Helpers;
using Kernel.Helpers.Drivers;
using Kernel.Messages;
using Kernel.Tag;

namespace DriverEngine
{
    public partial class DriverEngine : AbstractEngine
    {
        #region Metodos Privados

        /// <summary>
        /// Estabelece a conexão com os devices
        /// </summary>
        /// <param name="document">Driver documento</param>
        /// <param name="closeAfterInit">Flag repassada para a conexão do driver</param>
        private void InitializeDriver(DriverDocument document, bool closeAfterInit = false)
        {
            string driverKey = null;
            try
            {
                // Once the engine is stopped, nothing is loaded, connected or registered.
                if(IsStopped)
                    return;

                if(document.IsEnable)
                {
                    // The driver DLLs are loaded before ConnectDriver runs. The connection is
                    // always requested with true as its second argument, and closeAfterInit is
                    // passed through unchanged.
                    InitializeDriversDlls(document);
                    ConnectDriver(document, true, closeAfterInit);
                }
                else
                {
                    // The key is computed only for disabled documents. If RegisterDocument returns
                    // false, status -2 with operation 0 and no device is sent for that key.
                    driverKey = document.GetDriverKey();

                    //initialize device status when the driver is not enabled.
                    if(!RegisterDocument(driverKey, document))
                        UpdateDriverStatus(driverKey, -2, 0, null);
                }
            }
            catch (Exception ex)
            {
                // The log text is made of the document type, its partial path with tabs turned
                // into slashes, and the exception message. For example, a partial path "A\tB" is
                // logged as "A/B".
                string partialPath = Paths.GetParcialPath(document.FullName);

                if (!string.IsNullOrEmpty(partialPath))
                    partialPath = partialPath.Replace("\t", "/");

                string message = document.Type + " - " + partialPath + " - " + ex.Message;

                RuntimeLogger.Log(MessageSeverity.Error, RuntimeSource.Driver, message, ex);
                // A failure in loading, connecting or registering marks all of the document's tags
                // with quality 8.
                UpdateDocumentTags(document, 8);
            }
        }

        /// <summary>
        /// Atualiza a qualidade das tags do documento
        /// </summary>
        /// <param name="document">Driver documento</param>
        /// <param name="quality">Flag da qualidade</param>
        private void UpdateDocumentTags(DriverDocument document, int quality)
        {
            List<ITypeString> documentTypeStrings;

            // The tag list for each document is computed once from typeStrings on the first call,
            // then cached and reused on later calls.
            if(typeStringsByDocument.ContainsKey(document))
            {
                documentTypeStrings = typeStringsByDocument[document];
            }
            else
            {
                documentTypeStrings = document.GetTagsFromDoc(typeStrings);
                typeStringsByDocument.Add(document, documentTypeStrings);
            }

            foreach (ITypeString typeString in documentTypeStrings)
            {
                // Items that are not ITag become null here, and SetTagQuality ignores them.
                SetTagQuality(typeString as ITag, quality);
            }
        }

        /// <summary>
        /// Seta a flag de qualidade em uma tag.
        /// </summary>
        /// <param name="tag">Tag</param>
        /// <param name="quality">Flag da qualidade</param>
        private void SetTagQuality(ITag tag, int quality)
        {
            if (tag == null)
                return;

            if (tag.Quality == null)
                return;

            // Tags without a Quality are skipped, and Value is only assigned when the quality
            // actually changes.
            if(tag.Quality.ValueInt == quality)
                return;

            tag.Quality.Value = quality;
        }

        /// <summary>
        /// Envia o status da tag para o driver do seu documento
        /// </summary>
        /// <param name="tagComm">Tag</param>
        /// <param name="status">Flag de status</param>
        /// <param name="isRead">Flag leitura</param>
        private void UpdateTagCommStatus(ITagComm tagComm, int status, bool isRead)
        {
            ITypeString typeString = tagComm as ITypeString;

            // Tags that are not ITypeString, or that have no owning document, are ignored without
            // error.
            if(typeString == null)
                return;

            DriverDocument document = FindDocumentForTypeString(typeString);

            if(document == null)
                return;

            // A read is sent as operation 1 and a write as operation 2, so isRead=false forwards
            // operation 2.
            int operation = isRead ? 1 : 2;

            UpdateDriverStatus(document.GetDriverKey(), status, operation, document);
        }

        /// <summary>
        /// Seta flag de status da tag
        /// </summary>
        /// <param name="driverKey">Driver</param>
        /// <param name="status">Flag</param>
        /// <param name="operation">Tipo da operação</param>
        /// <param name="device">Documento do driver</param>
        private void UpdateDriverStatus(string driverKey, int status, int operation, IDriverAsDeviceDocument device = null)
        {
            // A null status map, or a null or empty key, makes the update a no-op.
            if(driverStatuses == null)
                return;

            if (string.IsNullOrEmpty(driverKey))
                return;

            // Updates run under a lock on the dictionary, one at a time. A key that was never
            // registered is ignored.
            lock (driverStatuses)
            {
                DriverStatus driverStatus;

                if(driverStatuses.TryGetValue(driverKey, out driverStatus))
                    driverStatus.UpdateStatusTag(status, operation, device);
            }
        }

        /// <summary>
        /// Cria Documento apartir de um documento
        /// </summary>
        /// <param name="document">Original document</param>
        /// <returns></returns>
        private DriverDocument FindOrCreateDocument(DriverDocument document)
        {
            if(document == null)
                return null;

            // Returns null when the channel file for the document does not exist, or when the
            // editor does not return a DriverDocument for that path.
            string channelPath = document.GetChannelName(true);

            if(!System.IO.File.Exists(channelPath))
                return null;

            DriverDocument createdDocument = document.Editor.CreateDocument(channelPath) as DriverDocument;

            if(createdDocument != null)
                return createdDocument;

            return null;
        }

        /// <summary>
        /// Seta status das tags
        /// </summary>
        /// <param name="name">Nome</param>
        /// <param name="document">Documento</param>
        private void RegisterDriverStatus(string name, DriverDocument document)
        {
            if(document == null)
                return;

            // Registration is skipped only when the name, StatusRead and StatusWrite are all
            // empty. Any one of them being non-empty is enough to proceed.
            if (string.IsNullOrEmpty(name) && string.IsNullOrEmpty(document.StatusRead) && string.IsNullOrEmpty(document.StatusWrite))
                return;

            string driverKey = document.GetDriverKey();
            DriverStatus driverStatus;

            // Documents with the same driver key share one DriverStatus, and each call adds
            // another status tag to it.
            if(!driverStatuses.TryGetValue(driverKey, out driverStatus))
            {
                //Creating dict status
                driverStatus = new DriverStatus();

                driverStatuses.Add(driverKey, driverStatus);
            }

            driverStatus.AddStatusTag(name, document);
        }

        public DriverEngine()
        {
            documentsByPath = new Dictionary<string, DriverDocument>();
            typeStringsByDocument = new Dictionary<DriverDocument, List<ITypeString>>();
            documentTagManagers = new Dictionary<DriverDocument, List<TagManager>>();
            tagEventsByName = new Dictionary<string, Dictionary<string, ITagEvent>>();
            refreshTimers = new Dictionary<string, Timer>();
            typeStrings = new List<ITypeString>();
            checkedDriverKeys = new List<string>();
            driverStatuses = new Dictionary<string, DriverStatus>();
            autoSaveTimers = new Dictionary<string, Timer>();
            // The engine starts enabled, and every map and list starts empty.
            isEnabled = true;
            changedPaths = new List<string>();
            readOnlyItemsByDocument = new Dictionary<DriverDocument, List<AutoReadOnlyOnScreenItem>>();
            PendingThreadQueues = new Dictionary<object, Queue>();
            documentsByChannel = new Dictionary<string, List<DriverDocument>>();
        }

        private void ReleaseResources()
        {
            // Releasing resources consists of reloading the driver documents through
            // LoadDriverDocuments.
            LoadDriverDocuments();
        }

        #endregion
    }
}
