/*
 * Manages the client side of a gRPC tag service: creating and tearing down the Tags client,
 * polling for tag changes on a one-second timer, and opening server streams whose tag values and
 * communication pings are handed to handlers on this engine. StopCommunicationEngineAsync undoes
 * the setup by stopping the timer, closing communications, cancelling and disposing three fields,
 * and unregistering the callback on the client. RestartConnections builds the client only while
 * V6tqqqBjpt is null, and the calls that need it return null or do nothing without it. The
 * streaming registrations return early unless tagsServer is set, and they log failures instead of
 * throwing them.
 */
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
        /// <summary>
        /// The timer is stopped first so that no further polling ticks are scheduled while
        /// connections and tokens are torn down.
        /// </summary>
        private void StopCommunicationEngineAsync()
        {
            StopCheckCommunicationTimer();
            CloseCommunications();
            // Each field is cancelled, then disposed, then set to null, so a second call to this
            // method skips it.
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
            // The unregister call can throw if the server cannot be reached. The catch still
            // clears V6tqqqBjpt, so the next RestartConnections call builds a fresh client.
            try
            {
                if (V6tqqqBjpt != null)
                {
                    V6tqqqBjpt.UnregisterClientCallback(new UnregisterClientCallbackRequest());
                }
                V6tqqqBjpt = null;
            }
            catch
            {
                V6tqqqBjpt = null;
            }
        }

        /// <summary>
        /// Always calls RunServer. It creates kIiq7pdc7r only when ViewerTagManager.IsRunning is
        /// false and no instance exists yet, so repeated calls keep the first instance.
        /// </summary>
        public void RunServers()
        {
            RunServer();
            if (ViewerTagManager.IsRunning)
            {
                return;
            }
            if (kIiq7pdc7r == null)
            {
                kIiq7pdc7r = new FileServiceClients();
            }
        }

        /// <summary>
        /// Does nothing while a client exists. Otherwise it opens a channel through
        /// GrpcCertificateHelper and wraps it in a new Tags client.
        /// </summary>
        private void RestartConnections()
        {
            if (V6tqqqBjpt != null)
            {
                return;
            }
            GrpcChannel grpcChannel = GrpcCertificateHelper.CreateGrpcChannel(true);
            V6tqqqBjpt = new Tags.TagsClient(grpcChannel);
        }

        /// <summary>
        /// Any existing timer is disposed first, so only one polling timer runs. The new timer
        /// first fires after 1000 ms and then every 1000 ms.
        /// </summary>
        public void CheckCommunicationTagsIsOnline()
        {
            if (fcfqO3aknu != null)
            {
                fcfqO3aknu.Dispose();
                fcfqO3aknu = null;
            }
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

        /// <summary>
        /// TryEnter skips a tick while the previous tick still holds the lock, so slow polls never
        /// pile up. CheckTagsChanged runs only when L2sqBJIPFn is false, and its exceptions are
        /// swallowed so the timer keeps firing.
        /// </summary>
        private void CheckCommunication(object c)
        {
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
                // Reached only after a successful TryEnter, because the early return sits outside
                // the try.
                Monitor.Exit("MonitorCheckCommunicationTagsIsOnline");
            }
        }

        /// <summary>
        /// Makes a blocking gRPC call and returns the mapped tag name. It returns null when no
        /// client exists, and exceptions from the call reach the caller.
        /// </summary>
        public string GetTagNameFromScreenTagName(string screenName)
        {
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

        /// <summary>
        /// Acts only when a client exists. It cancels and disposes two of the fields, then drops
        /// the client. Unlike StopCommunicationEngineAsync, it leaves RcBqpFwBLd and the timer
        /// alone and sends no unregister request.
        /// </summary>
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
                    V6tqqqBjpt = null;
                }
            }
            catch (Exception e)
            {
                Logger.Log(ProjectSettings.LogLevel.MessageSeverity.Error, e, "TagsClientEngine.UnregisterReloadTagsClient");
            }
        }

        /// <summary>
        /// The add is made under a lock on the collection itself. When forceSendProperties is true,
        /// SendPendingProperties runs after the lock is released.
        /// </summary>
        public void SubscribeProperty(ITagProperty prop, bool forceSendProperties = false)
        {
            lock (AxjqX3PbU1)
            {
                AxjqX3PbU1.Add(prop);
            }
            if (forceSendProperties)
            {
                SendPendingProperties();
            }
        }

        /// <summary>
        /// Because this method is async void, callers cannot await it. It registers the callback,
        /// opens a duplex stream of tag values, and starts a background reader for that stream.
        /// </summary>
        public async void RegisterReloadTagsClient(ITagChangedCallback callback)
        {
            try
            {
                if (tagsServer == null) return;

                this.RegisterDatabaseUpdatedTagsEvent(callback);
                    // The stream's application id is the process id and process name joined by an
                    // underscore, for example process 4120 named Viewer gives "4120_Viewer".
                    string appId =  Process.GetCurrentProcess().Id + "_" + Process.GetCurrentProcess().ProcessName;

                    AsyncDuplexStreamingCall<Subscription, TagValue> performanceStreamingCall =
                        tagsServer.TagValueChange(new
                            Subscription
                        {
                            ApplicationId = appId
                        }, null, null , CancellationToken.None);


                    bool isNotNull = false;


                    // The reader copies this source into a local variable, so a later replacement
                    // of the field does not change the token it listens to.
                    propsReceiverCancellationTokenSource = new CancellationTokenSource();
                    await TaskUtils.FireAndForget(Task.Run(() => {

                        Task<bool> backgroundTask = Task.FromResult(false);
                        try
                        {
                            CancellationTokenSource cancellationTokenSource = propsReceiverCancellationTokenSource;
                            backgroundTask = Task.Run(async () =>
                            {
                                try
                                {

                                    // For each streamed value, the tag is looked up by the second
                                    // segment of its "/"-separated name ("Server/Pump1" gives
                                    // "Pump1"). A null value is passed on as null, and any other
                                    // value is converted with GetAsObject.
                                    await foreach (TagValue tagValue in performanceStreamingCall.ResponseStream.ReadAllAsync(cancellationTokenSource.Token))
                                    {

                                        var tagBase = TagManager.GetTagByName(tagValue.Tag.Split("/")[1])
                                                            .TagValidationAndErrorDescription(
                                                                tagValue.Value == null ? null : tagValue.Value.GetAsObject()
                                                                , tagValue.Quality);

                                        // Bulk changes go to TagBulkChangeReceived and single
                                        // changes to TagReceived. Both handlers receive the
                                        // value's CheckNumber.
                                        if (tagValue.IsBulkChange == false)
                                        {
                                            this.TagReceived(
                                                tagBase,
                                                tagValue.CheckNumber
                                            );
                                        }
                                        else
                                        {
                                            this.TagBulkChangeReceived(
                                                tagBase, 
                                                tagValue.CheckNumber
                                            );
                                        }

                                    }

                                    // Returns true when the server ends the stream normally. It
                                    // returns false after logging when reading throws, which is
                                    // also what happens when the token is cancelled.
                                    return true;
                                }
                                catch (Exception ex)
                                {
                                    RuntimeLogger.Log(LogLevel.MessageSeverity.Error, RuntimeSource.DatabaseClientEngine, ex);
                                    RuntimeLogger.Log(LogLevel.MessageSeverity.Warning, RuntimeSource.DatabaseClientEngine, $"Retry PerformanceSubscribeConsole");
                                    Logger.LogDumpFile(ex, "RegisterReloadTagsClient");
                                    return false;
                                }
                            });

                            // Waits on taskToken while it is set. Once it is null, the loop
                            // cancels the reader's token and disposes the call, which ends the
                            // stream.
                            while (true)
                            {
                                if (taskToken != null) taskToken.Wait();
                                if (taskToken == null)
                                {
                                    cancellationTokenSource.Cancel();
                                    performanceStreamingCall.Dispose();
                                    break;
                                }

                            }

                            if (performanceStreamingCall != null) performanceStreamingCall.Dispose();
                        }
                        catch (Exception ex2)
                        {
                            Logger.LogDumpFile(ex2, "RunCheckTagsChanged");
                        }
                    }));



                    
                    await TaskUtils.FireAndForget(Task.Run(async () =>
                    {
                        try
                        {
                            if (isNotNull == false) propsReceiverCancellationTokenSource.Cancel();
                        }
                        catch (Exception ex2)
                        {
                            Logger.LogDumpFile(ex2, "TagsClientEngine.RegisterReloadTagsClient_BackgroundTask");
                        }
                    }));
                    
            }
            catch(Exception ex)
            {
                Logger.Log(LogLevel.MessageSeverity.Error, ex, "TagsClientEngine.RegisterReloadTagsClient");
            }
            
        }

        public async void RegisterCommunicationChanged(ITagChangedCallback callback)
        {
            try
            {
                if (tagsServer == null) return;

                // Reopens the ping stream each time it ends, for as long as registeredTags is not
                // empty. Any previous callbackWaitCancellationTokenSource is cancelled first.
                do
                {
                    // Cancelling the previous source before each pass keeps only one wait token
                    // active.
                    if (callbackWaitCancellationTokenSource != null) callbackWaitCancellationTokenSource.Cancel();

                    // The server sees the callback's InstanceName when it is an ActiveDatabaseHost
                    // or an ActiveTagsServerHost. Any other callback is reported as "UNKNOW".
                    string appName = "UNKNOW";
                    if (callback is ActiveDatabaseHost)
                        appName = ((ActiveDatabaseHost)callback).InstanceName;
                    else
                        if (callback is ActiveTagsServerHost)
                        appName = ((ActiveTagsServerHost)callback).InstanceName;

                    // The handler is registered again on every pass of the loop.
                    this.RegisterCommunicationChangedTagsEvent(callback);
                    // The call has a deadline derived from
                    // ProjectSettings.MaxWaitAnswerFromServerInSecond. Once that deadline passes,
                    // reading throws, and control leaves the loop through the outer catch.
                    AsyncDuplexStreamingCall<PingRequest, PingReply> streamPing =
                        tagsServer.CommunicationCheck(
                            new PingRequest
                            {
                                TagServer = appName
                            }, null, DateTime.UtcNow.AddMilliseconds(ProjectSettings.MaxWaitAnswerFromServerInSecond));

                    await foreach (PingReply ping in streamPing.ResponseStream.ReadAllAsync())
                    {
                        // Valid pings report the name and status to TagIsOnlineReceived. Invalid
                        // pings log their exception text as a warning.
                        if (ping.IsValid)
                            this.TagIsOnlineReceived(ping.Name, ping.IsOk);
                        else
                            RuntimeLogger.Log(LogLevel.MessageSeverity.Warning, RuntimeSource.ApplicationEngine, ping.Exception);
                    }

                } while (registeredTags.IsEmpty == false);
            }
            catch(Exception ex)
            {
                // Errors are logged and not rethrown. Since the method is async void, the caller
                // never sees them.
                Logger.Log(LogLevel.MessageSeverity.Error, ex, "TagsClientEngine.RegisterCommunicationChanged");
            }
         
        }
    }
}
