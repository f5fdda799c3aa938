/*
 * Reads groups of tags on timers, keeps the wrapper's and the client's monitored-tag lists in
 * step, adds and removes server-side monitored items, runs a keep-alive read, and passes on driver
 * status updates and log messages. ForceRead starts one timer per period, and each tick runs
 * ForceReadWorker on that period's tag list. When the client is disconnected, the worker marks the
 * tags and logs a warning; otherwise it reads them through ReadAll while holding the object's
 * monitor. The lock on lTagsMonitored guards both monitored lists. AddMonitoredItems takes the new
 * tags to be the last entries of lTagsMonitored, so AddTagsMonitored has to add them first.
 */
namespace LibUA
{
    using ConfigSuite.Internationalization;
    using ConfigSuite.ProjectSettings;
    using ConfigSuite.RuntimeConfiguration;
    using Kernel.Helpers;
    using Kernel.Helpers.Drivers;
    using Kernel.Tag;
    using Kernel.Topology;
    using LibUA.Core;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Threading;

    public partial class SVClientUaWrapper
    {
        #region Force read
        /// <summary>
        /// Lee las tags pasadas en la lista.
        /// </summary>
        /// <param name="items">Tags en un diccionario (ms, Lista de Tags).</param>
        public void ForceRead(Dictionary<int, List<ITag>> items)
        {
            // The timers from an earlier call are disposed before the list is replaced, so a new
            // call swaps the whole schedule instead of adding to it.
            this.DisposeRetryTimers();
            this.activeTimers = new List<Timer>();
            foreach (KeyValuePair<int, List<ITag>> item in items)
            {
                // The key is the period in ms and the due time is 0, so each group is read at once
                // and then periodically. For example, {1000: [A, B], 5000: [C]} gives two timers,
                // one reading [A, B] every second and one reading [C] every five seconds. The list
                // itself is the timer state passed to ForceReadWorker.
                Timer t = new Timer(new TimerCallback(this.ForceReadWorker), item.Value, 0, item.Key);
                this.activeTimers.Add(t);
            }
        }

        /// <summary>
        /// Realiza una lectura de las tags pasadas en la lista.
        /// </summary>
        /// <param name="e">Lista de tags para realizar la lectura.</param>
        private void ForceReadWorker(object e)
        {
            string logMsg;

            if (!this.CheckClient())
                return;

            // A disconnected client is not read at all. Every tag in the group gets quality 8 and
            // one warning each, naming the tag's item and the target with its optional "/path".
            if (!this.client.IsConnected)
            {
                List<ITag> disconnectedTags = e as List<ITag>;
                if (disconnectedTags == null)
                    return;

                string fullPath = this.client.Target + ((string.IsNullOrEmpty(this.client.Path)) ? "" : ("/" + this.client.Path));

                foreach (var tag in disconnectedTags)
                {
                    tag.Quality.Value = 8;
                    logMsg = string.Format(StringTable.OPCUAClient_Read_Error, "Server is not connected", fullPath, tag.CommUri.Item);
                    RuntimeLogger.Log(LogLevel.MessageSeverity.Warning, Kernel.Messages.RuntimeSource.Opc, logMsg);
                }

                return;
            }

            // TryEnter does not wait. If another tick, from this timer or another one, still holds
            // the monitor, this tick skips the read and only logs a warning below. Overlapping
            // reads never queue up.
            if (Monitor.TryEnter(this))
            {
                try
                {
                    List<ITag> lT = e as List<ITag>;
                    if (lT == null)
                    {
                        return;
                    }

                    // Building a dictionary drops repeated tags, so a list [A, B, A] reads A once.
                    // Each tag maps to its CommUri item, which is the name ReadAll is given.
                    Dictionary<ITag, string> tags = new Dictionary<ITag, string>();
                    foreach (var tag in lT)
                    {
                        if (!tags.ContainsKey(tag))
                        {
                            string name = tag.CommUri.Item;
                            tags.Add(tag, name);
                        }
                    }

                    this.ReadAll(tags);
                }
                catch (Exception ex)
                {
                    // Read failures are logged and not rethrown, because an exception on a timer
                    // thread would otherwise escape the callback.
                    logMsg = string.Format("Force read failed: {0}", ex.Message);
                    RuntimeLogger.Log(LogLevel.MessageSeverity.Error, Kernel.Messages.RuntimeSource.Opc, logMsg);
                }
                finally
                {
                    // The monitor is released in finally, so a failed read does not block every
                    // later tick.
                    Monitor.Exit(this);
                }

                return;
            }

            // This path is reached only when the monitor is busy. The client is checked again
            // before its target and path are read for the skip message.
            if (this.client == null)
                return;

            string skippedPath = this.client.Target + ((string.IsNullOrEmpty(this.client.Path)) ? "" : ("/" + this.client.Path));
            logMsg = string.Format("Force read of '{0}' skipped because it does not finish last attempt", skippedPath);
            RuntimeLogger.Log(LogLevel.MessageSeverity.Warning, Kernel.Messages.RuntimeSource.Opc, logMsg);
        }
        #endregion Force read

        /// <summary>
        /// Añade una lista de tags en la lista de tags monitoradas.
        /// </summary>
        /// <param name="tags">Tags a añadir.</param>
        public void AddTagsMonitored(List<ITag> tags)
        {
            if (this.client == null)
            {
                return;
            }

            try
            {
                // The same lock covers the wrapper's list and the client's list, so both stay in
                // step. If an exception stops the loop, the tags added before it stay in both
                // lists and the caller is not told.
                lock (this.lTagsMonitored)
                {
                    foreach (var tag in tags)
                    {
                        this.lTagsMonitored.Add(tag);
                        this.client.lTagsMonitored.Add(tag);
                    }
                }
            }
            catch
            {
                return;
            }
        }

        /// <summary>
        /// Elimina un tag de la lista de tags monitoradas.
        /// </summary>
        /// <param name="tag">Tag a eliminar.</param>
        public void RemoveTagMonitored(ITag tag)
        {
            lock (this.lTagsMonitored)
            {
                // List.Remove takes out only the first match, and AddTagsMonitored does not
                // prevent duplicates, so the loop repeats until no copy is left.
                while (this.lTagsMonitored.Contains(tag))
                {
                    this.lTagsMonitored.Remove(tag);
                }

                // Client lists are cleared only when a client exists, but the local list is
                // cleared either way.
                while (this.client != null && this.client.lTagsMonitored.Contains(tag))
                {
                    this.client.lTagsMonitored.Remove(tag);
                }
            }
        }

        /// <summary>
        /// Suscribe un variable monitoradas.
        /// </summary>
        /// <param name="items">Variables a adicionar en la monitoración.</param>
        /// <param name="docName">Nombre del documento.</param>
        public void AddMonitoredItems(Dictionary<ITag, string> items, string docName)
        {
            // The offset is the index of the first new tag in lTagsMonitored. For example, with 10
            // monitored tags and 3 new items, the offset is 7, which holds only if those 3 were
            // appended last.
            uint offset = (uint)this.lTagsMonitored.Count() - (uint)items.Count;
            this.SubscribeBatch(offset, items, docName);
        }

        /// <summary>
        /// Elimina la suscripción de un variable monitoradas.
        /// </summary>
        /// <param name="tag">Variables a remover de la monitoración.</param>
        public void DeleteMonitoredItems(ITag tag)
        {
            if (tag == null)
            {
                return;
            }

            if (this.monitoredItems == null)
            {
                return;
            }

            // Only the first monitored item for the tag is deleted. A tag that is not found leaves
            // the server untouched.
            TagMonitoredItem item = this.monitoredItems.FirstOrDefault(x => x.Tag == tag);

            if (item != null)
            {
                uint subscriptionId = item.SubscriptionId;
                // The server call takes arrays, so the single monitor id is wrapped in a
                // one-element array; the per-item status it returns is not checked.
                uint[] monitorIds = new uint[1] { item.MonitorIds };
                uint[] status;
                this.client.DeleteMonitoredItems(subscriptionId, monitorIds, out status);
            }
        }

        /// <summary>
        /// Elimina una lista de tags de la lista de tags monitoradas.
        /// </summary>
        /// <param name="tags">Tags a eliminar.</param>
        public void RemoveTagsMonitored(List<ITag> tags)
        {
            if (this.client == null)
            {
                return;
            }

            try
            {
                lock (this.lTagsMonitored)
                {
                    foreach (var tag in tags)
                    {
                        // Every copy of each tag is removed from both lists, as in
                        // RemoveTagMonitored.
                        while (this.lTagsMonitored.Contains(tag))
                        {
                            this.lTagsMonitored.Remove(tag);
                        }

                        while (this.client.lTagsMonitored.Contains(tag))
                        {
                            this.client.lTagsMonitored.Remove(tag);
                        }
                    }
                }
            }
            catch
            {
                return;
            }
        }

        /// <summary>
        /// Inicia el temporizador del vivir connección.
        /// </summary>
		public void KeepAlive()
        {
            // A second call does nothing while the timer exists, so only one keep-alive runs per
            // wrapper.
            if (this.reconnectTimer is null)
            {
                // The first tick comes after 10 s and then every 10 s after that.
                this.reconnectTimer = new Timer(new TimerCallback(this.KeepAliveTick), null, 10000, 10000);
            }
        }

        /// <summary>
        /// Evento del timer tick para que la comunicación no sea interrumpida.
        /// </summary>
        /// <param name="e">Objeto Timer.</param>
        private void KeepAliveTick(object e)
        {
            try
            {
                if (null != this.client)
                {
                    if (this.client.IsConnected)
                    {
                        // The read targets the Value attribute of the root folder node, which
                        // serves only to produce regular traffic on the connection. The result is
                        // ignored.
                        NodeId nodeById = new NodeId(UAConst.RootFolder);
                        if (nodeById == null)
                            return;

                        DataValue[] result;
                        // A failed read is swallowed by the empty catch, so a keep-alive error
                        // never stops the timer or reaches the caller.
                        this.client.Read(new ReadValueId[] {
                            new ReadValueId(nodeById , NodeAttribute.Value, null, default(QualifiedName))
                        }, out result);
                    }
                }
            }
            catch
            {

            }
        }

        /// <summary>
        /// Atualiza el estado de cliente.
        /// </summary>
        /// <param name="context">Documento.</param>
        /// <param name="io">IO.</param>
        /// <param name="value">Valor.</param>
        private void UpdateDriverStatusDocument(int context, int io, string value)
        {
            // The field is copied to a local variable once, so the null check and the call use the
            // same instance even if the field changes in between.
            DriverStatus driver = this.driverStatus;
            if (null == driver)
                return;

            driver.UpdateStatusTagByDocFullNameDocument(context, io, value);
        }

        /// <summary>
        /// Atualiza el estado de cliente.
        /// </summary>
        /// <param name="context">Documento.</param>
        /// <param name="io">IO.</param>
        /// <param name="driverAsDocument">Documento.</param>
        private void UpdateDriverStatus(int context, int io, IDriverAsDeviceDocument driverAsDocument = null)
        {
            DriverStatus driver = this.driverStatus;
            if (null == driver)
                return;

            driver.UpdateStatusTag(context, io, driverAsDocument);
        }

        /// <summary>
        /// Registra una mensaje en el log.
        /// </summary>
        /// <param name="messageSeverity">Nivel a registrar.</param>
        /// <param name="message">Mensaje a registrar.</param>
        public void LogMessage(LogLevel.MessageSeverity messageSeverity, string message)
        {
            // At runtime every severity goes to the runtime log. Outside it, only errors are
            // written, to Logger, and all other messages are dropped.
            if (Program.IsRuntime)
            {
                RuntimeLogger.Log(messageSeverity, Kernel.Messages.RuntimeSource.Opc, message);
            }
            else if (messageSeverity == LogLevel.MessageSeverity.Error)
            {
                Logger.Log(messageSeverity, message);
            }
        }
    }
}
