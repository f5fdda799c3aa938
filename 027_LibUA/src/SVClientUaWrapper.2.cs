/*
 * Runs a one-shot connection check on a background task: if the client is not connected, one
 * reconnect attempt is made. Once connected, the wrapper leaves the shared active-client list and
 * its stored items are subscribed. Also exposes the server address and document names.
 */
using System;
using System.Collections.Generic;
using ConfigSuite;
using Kernel.Project;
using Kernel.Tag;
using Kernel.Processing.DataSet;
using Kernel;
using Kernel.Processing;
using Kernel.SCADA;
using System.Threading.Tasks;
using System.Security.Cryptography.X509Certificates;
using GALVEVIK_HH_SCADAClient;

namespace LibUA
{
    public partial class SVClientUaWrapper
    {
        private async Task RunAsync(object obj)
        {
            Task ConnectTask;
            // The cast in MonitorClient needs obj to be a SVClientUaWrapper.
            ConnectTask = Task.Run(() => MonitorClient(obj));
            await ConnectTask;
        }

        private static void MonitorClient(object p)
        {
            SVClientUaWrapper wrapper = (SVClientUaWrapper)p;
            bool isConnected = wrapper.IsConnected();
            if (!isConnected)
            {
                wrapper.CheckClient();
                isConnected = wrapper.IsConnected();
                if (!isConnected)
                {
                    // Gives up silently after a single failed attempt; nothing here retries later.
                    return;
                }
            }
            // activeClients is static and shared across wrappers, so removal happens under its
            // lock.
            lock (activeClients)
            {
                activeClients.Remove(wrapper);
            }
            // Copies the monitored-tag list to the client before Subscribe runs.
            wrapper.client.lTagsMonitored = wrapper.lTagsMonitored;
            wrapper.Subscribe(wrapper.itemsToSubscribe, null);
        }
        public string GetServerUri()
        {
            // For example, endpointName "host" and serverPort 4840 yield "host:4840".
            return endpointName + ":" + serverPort.ToString();
        }
        public List<string> GetDocName()
        {
            return docNames;
        }
    }
}
