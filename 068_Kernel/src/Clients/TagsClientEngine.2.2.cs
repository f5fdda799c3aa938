using ConfigSuite;
using Grpc.Net.Client;
using GrpcProto.Protos;
using Kernel.Engine;
using Kernel.Helpers;
using Kernel.Tag;
using System;
using System.Threading;

namespace Kernel.Clients
{
    public partial class TagsClientEngine : AbstractEngine
    {
        private void StopCommunicationEngineAsync()
        {
            StopCheckCommunicationTimer();
            CloseCommunications();
            // The three tokens are cancelled and disposed, then set to null. This lets a later
            // start create fresh ones and keeps this method safe to call more than once.
            if (toVqJ3J4df != null)
            {
                toVqJ3J4df.Cancel();
                toVqJ3J4df.Dispose();
                toVqJ3J4df = null;
            }
            if (rO7qr7YU8g != null)
            {
                rO7qr7YU8g.Cancel();
                rO7qr7YU8g.Dispose();
                rO7qr7YU8g = null;
            }
            if (RcBqpFwBLd != null)
            {
                RcBqpFwBLd.Cancel();
                RcBqpFwBLd.Dispose();
                RcBqpFwBLd = null;
            }
            try
            {
                if (V6tqqqBjpt != null)
                {
                    // The callback is unregistered before the client is set to null, because after
                    // that no client reference remains. The catch lets shutdown finish even if the
                    // service is already unreachable.
                    V6tqqqBjpt.UnregisterClientCallback(new UnregisterClientCallbackRequest());
                }
                V6tqqqBjpt = null;
            }
            catch { }
        }

        public void RunServers()
        {
            RunServer();
            // The file service client is created only when ViewerTagManager is not running.
            if (ViewerTagManager.IsRunning)
            {
                return;
            }
            if (kIiq7pdc7r == null)
            {
                kIiq7pdc7r = new FileServiceClients();
            }
        }

        private void RestartConnections()
        {
            // A client that already exists is kept, so repeated calls never open a second channel.
            if (V6tqqqBjpt != null)
            {
                return;
            }
            GrpcChannel grpcChannel = GrpcCertificateHelper.CreateGrpcChannel(true);
            V6tqqqBjpt = new Tags.TagsClient(grpcChannel);
        }

        private void RunServer()
        {
            try
            {
                if (V6tqqqBjpt == null)
                {
                    RestartConnections();
                    CheckTagsChanged();
                }
            }
            catch (Exception e)
            {
                Logger.Log(ProjectSettings.LogLevel.MessageSeverity.Error, e, "AppClientEngine.RunServer");
            }
        }

        public void CheckCommunicationTagsIsOnline()
        {
            if (fcfqO3aknu != null)
            {
                fcfqO3aknu.Dispose();
                fcfqO3aknu = null;
            }
            // Due time and period are both 1000 ms, so the first check runs one second after the
            // call and then every second. Any earlier timer is disposed first, so only one timer
            // ever fires this callback.
            fcfqO3aknu = new System.Threading.Timer(CheckCommunication, null, 1000, 1000);
        }

        public void StopCheckCommunicationTimer()
        {
            if (fcfqO3aknu != null)
            {
                fcfqO3aknu.Dispose();
                fcfqO3aknu = null;
            }
        }

        private void CheckCommunication(object c)
        {
            // The lock key is a string literal, so it relies on literal interning: every call
            // locks the same object. TryEnter without a timeout means a tick that overlaps a
            // running check is skipped, not queued.
            if (!Monitor.TryEnter("MonitorCheckCommunicationTagsIsOnline"))
            {
                return;
            }
            try
            {
                if (!L2sqBJIPFn)
                {
                    CheckTagsChanged();
                }
            }
            catch { }
            finally
            {
                Monitor.Exit("MonitorCheckCommunicationTagsIsOnline");
            }
        }

        public string GetTagNameFromScreenTagName(string screenName)
        {
            // This returns null when no client exists. Service errors are not caught here and
            // reach the caller.
            if (V6tqqqBjpt != null)
            {
                GetTagNameFromScreenTagNameRequest request = new GetTagNameFromScreenTagNameRequest()
                {
                    TagName = screenName,
                };
                GetTagNameFromScreenTagNameResponse response = V6tqqqBjpt.GetTagNameFromScreenTagName(request);
                return response.TagName;
            }
            return null;
        }

        public void UnregisterReloadTagsClient()
        {
            try
            {
                if (V6tqqqBjpt != null)
                {
                    if (toVqJ3J4df != null)
                    {
                        toVqJ3J4df.Cancel();
                        toVqJ3J4df.Dispose();
                        toVqJ3J4df = null;
                    }
                    if (rO7qr7YU8g != null)
                    {
                        rO7qr7YU8g.Cancel();
                        rO7qr7YU8g.Dispose();
                        rO7qr7YU8g = null;
                    }
                    // RcBqpFwBLd is left running here, unlike in StopCommunicationEngineAsync.
                    V6tqqqBjpt = null;
                }
            }
            catch (Exception e)
            {
                Logger.Log(ProjectSettings.LogLevel.MessageSeverity.Error, e, "TagsClientEngine.UnregisterReloadTagsClient");
            }
        }

        public void SubscribeProperty(ITagProperty prop, bool forceSendProperties = false)
        {
            // The list is locked because both callers and the sender can reach it at the same
            // time.
            lock (AxjqX3PbU1)
            {
                AxjqX3PbU1.Add(prop);
            }
            if (forceSendProperties)
            {
                SendPendingProperties();
            }
        }
    }
}
