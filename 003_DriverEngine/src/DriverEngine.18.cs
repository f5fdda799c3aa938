using ConfigSuite;
using Editors;
using DriverEditor;
using Kernel.Engine;
using Kernel.Helpers;
using Kernel.Helpers.Drivers;
using Kernel.Tag;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using static Kernel.Messages.RuntimeSource;

namespace DriverEngine
{
    public partial class DriverEngine : AbstractEngine
    {
        #region Métodos
        /// <summary>
        ///     Obtiene el documento del driver que contiene el tag, buscando primero en tagsByDocument y después en tagManagersByDocument
        /// </summary>
        /// <param name="d">Tag buscado</param>
        /// <returns>Documento del driver o null</returns>
        private DriverDocument FindDocumentForTypeString(ITypeString d)
        {
            DriverDocument result = null;
            if (d == null)
                return null;

            // Matches in tagsByDocument take precedence over tagManagersByDocument when a tag
            // appears in both.
            if (tagsByDocument != null)
                foreach (KeyValuePair<DriverDocument, List<ITypeString>> p in tagsByDocument)
                    if (p.Value.Contains(d))
                    {
                        result = p.Key;
                        break;
                    }

            if (result != null)
                return result;

            if (tagManagersByDocument == null)
                return null;

            // When several documents hold the tag, the first one in dictionary enumeration order
            // wins.
            result = tagManagersByDocument.Where(p => p.Value.Contains<ITypeString>(d)).Select(p => p.Key).FirstOrDefault();

            return result;
        }

        /// <summary>
        ///     Obtiene el documento de tagsByDocument cuya lista contiene el tag
        /// </summary>
        /// <param name="d">Tag buscado</param>
        /// <returns>Documento del driver o null</returns>
        private DriverDocument FindDocumentHoldingTypeString(ITypeString d)
            => d == null ? null : tagsByDocument?.Where(p => p.Value.Contains(d)).Select(p => p.Key).FirstOrDefault();

        /// <summary>
        ///         Obtiene el objeto (clave) al que está asociado el tag
        /// </summary>
        /// <param name="d">Tag de comunicaciones</param>
        /// <param name="i">Documento del driver</param>
        /// <returns>Clave del objeto o null</returns>
        private object FindOwnerForTagComm(ITagComm d, DriverDocument i)
        {
            if (d == null)
                return null;

            // Plain tag lists are checked before tag managers, so an owner found in tagsByItem
            // wins.
            foreach (KeyValuePair<object, List<ITag>> o in tagsByItem)
                if (o.Value.Contains<ITagComm>(d))
                    return o.Key;

            foreach (KeyValuePair<object, List<TagManager>> o in ItemTagManagers)
                foreach (TagManager d1 in o.Value)
                    if (d.Equals(d1))
                        return o.Key;

            return null;
        }

        /// <summary>
        ///     Programa la lectura periódica de los tags del documento según el tiempo configurado dentro del documento.
        /// </summary>
        /// <param name="d">Documento</param>
        private void ScheduleRefreshTimer(DriverDocument d)
        {
            int dueTime;
            ConfigurationItem configurationItem = JsonHelper.GetReadProperties(d.FullName);
            
            // A configuration item with Show false suppresses polling, but a missing item does
            // not.
            if(configurationItem != null && configurationItem.Show == false)
                return;

            if (IsAutoReadEnabled(d))
                return;
            
            Timer timer;

            if (!d.IsRefreshTimeRead)
                return;

            // A zero or negative refresh time means no polling for this document.
            if (d.RefreshTime <= 0)
                return;

            // The first-read delay applies only when both flags are set and the delay is non-zero;
            // otherwise the first tick fires at once. For example, FirstReadDelay 5000 and
            // RefreshTime 1000 give a first read after 5 s, then one every 1 s (milliseconds).
            if (d.IsFirstReadDelayEnabled && d.IsFirstReadDelayed && d.FirstReadDelay != 0)
                dueTime = d.FirstReadDelay;
            else
                dueTime = 0;

            // An existing entry for the document name always ends the method here, so a document
            // is never added twice. Entries are keyed by FullName, so documents that share a
            // FullName share one entry.
            if (PollTimers.ContainsKey(d.FullName))
            {
                timer = PollTimers[d.FullName];
                if (d.IsEnable)
                {
                    timer?.Dispose();
                    PollTimers[d.FullName] = new Timer(OnRefreshTick, d, dueTime, d.RefreshTime);
                }
                else if (timer != null)
                    timer.Dispose();
                return;
            }

            if (!d.IsEnable)
                return;
            
            timer = new Timer(OnRefreshTick, d, dueTime, d.RefreshTime);

            PollTimers.Add(d.FullName, timer);
        }

        /// <summary>
        ///       Cancela el timer del documento.
        /// </summary>
        /// <param name="d">Documento</param>
        private void CancelTimer(DriverDocument d)
        {
            if (!PollTimers.ContainsKey(d.FullName)) 
                return;
            
            // Dispose stops further callbacks, and the entry is removed so a later schedule can
            // add a new timer.
            PollTimers[d.FullName].Dispose();
            PollTimers.Remove(d.FullName);
        }

        /// <summary>
        ///       Lanza la lectura del documento del temporizador cuando IsBusy está activo.
        /// </summary>
        /// <param name="d">Documento del temporizador</param>
        private void OnRefreshTick(object d)
        {
            // The timer keeps firing whether or not the engine is active. Ticks are ignored unless
            // IsBusy is set, so reads happen only while the engine runs.
            if (!IsBusy)
                return;

            // A state that is not a DriverDocument triggers no read.
            DriverDocument document = d as DriverDocument;
            if (document != null)
                Read(document, true, false);
        }

        /// <summary>
        ///       Devuelve el documento como objeto.
        /// </summary>
        /// <param name="d">Documento</param>
        private object ToObject(DriverDocument d)
        {
            return d;
        }
        #endregion

        #region Constructores
        /// <summary>
        ///         Inicializa los diccionarios del motor de drivers
        /// </summary>
        private void InitializeCaches()
        {
            try
            {
                //Creación de diccionarios
                tagsByDocument = new Dictionary<DriverDocument, List<ITypeString>>();
                tagManagersByDocument = new Dictionary<DriverDocument, List<TagManager>>();

                ExternDlls = new Dictionary<string, DriverExternDll>();
                ConcurrentDlls = new ConcurrentDictionary<object, DriverExternDll>();

                tagsByItem = new Dictionary<object, List<ITag>>();
                ItemTagManagers = new Dictionary<object, List<TagManager>>();

                NamesByOwner = new Dictionary<object, string>();
                LastChangedByOwner = new Dictionary<object, DateTime>();
                LastSavedByOwner = new Dictionary<object, DateTime>();
                LastReadByOwner = new Dictionary<object, DateTime>();

                DivValues = new Dictionary<ITag, double>();
                AddValues = new Dictionary<ITag, double>();
                ConnectedDriverKeys = new List<string>();

                PendingPaths = new List<string>();
                driverStatuses = new Dictionary<string, DriverStatus>();
                driverStructures = new Dictionary<string, DriverStructure>();
                DriverTypeInfo = new Dictionary<string, string>();
            }
            catch (Exception ex)
            {
                // The exception is logged and not rethrown, so dictionaries assigned before the
                // failure stay replaced.
                RuntimeLogger.Log(ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.Exception, ConfigurationRuntime, ex.Message, ex);
            }
        }
        #endregion
    }
}
