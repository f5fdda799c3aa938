using Google.Protobuf.Collections;
using GrpcProto.Protos;
using Kernel.Engine;
using Kernel.Helpers;
using Kernel.Messages;
using Kernel.Tag;
using ServiceCommonTypes.Tags;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Value = GrpcProto.Protos.Generic.Value;
using ConfigSuite.ProjectSettings;
using ServiceCommonTypes;
using GrpcProto;
using GrpcProto.ProtoGenerics;
using Grpc.Core;
using System.Runtime.CompilerServices;

namespace Kernel.Clients
{
    /// <summary>
    /// Classe encarregada de gerenciar a leitura e escrita das tags de forma remota
    /// </summary>
    public partial class TagsClientEngine : AbstractEngine
    {
        #region Test grpc broadcast

        /// <summary>
        /// Only enters its polling loop when j4Xgxg7pC5 is null; with a client already set it
        /// returns at once.
        /// </summary>
        private void InitGrpcMultithreadServer()
        {
            try
            {
                if (j4Xgxg7pC5 == null)
                {                    
                    do
                    {
                        ParsePendingTags();

                        CheckTagsChanged();

                    } while (true);
                }
                return;

            }
            catch (Exception ex)
            {
                Logger.Log(ProjectSettings.LogLevel.MessageSeverity.Failure, ex, "AppClientEngine.RunServer");
            }

        }

        /// <summary>
        /// Cancels the current TbjgoFlSJN and stores a new source in its place. A stream reader
        /// holding the old source sees its ReadAllAsync end, while later readers pick up the new
        /// one.
        /// </summary>
        public async void CheckTagsChanged()
        {
            CancellationTokenSource cancellationTokenSource = new();
            await Task.Run(() => {
                if (TbjgoFlSJN != null) TbjgoFlSJN.Cancel();


                TbjgoFlSJN = cancellationTokenSource;
            });
        }

        public void CheckCommunicationTagsIsOnline()
        {
            if (jTPgTnVSwZ != null)
            {
                // Disposes the earlier timer so that only one timer drives stream renewal at a
                // time.
                StopCheckCommunicationTimer();
            }

            jTPgTnVSwZ = null;

            // First tick after 1000 ms, then every 1000 ms, on a thread-pool thread.
            jTPgTnVSwZ = new System.Threading.Timer(TimerGenerateNewStreamSubscriber, null, 1000, 1000);

        }

        public void StopCheckCommunicationTimer()
        {
            if (jTPgTnVSwZ != null)
                jTPgTnVSwZ.Dispose();

            jTPgTnVSwZ = null;
        }

        private void TimerGenerateNewStreamSubscriber(object state)
        {
            // TryEnter makes a tick that finds the previous tick still running return without
            // work, instead of queuing behind it.
            if (Monitor.TryEnter("MonitorCheckCommunicationTagsIsOnline"))
            {
                try
                {
                    // Renewal runs only while ouegP0xH78 is false.
                    if (ouegP0xH78 == false)
                        CheckTagsChanged();
                }
                catch
                {
                }
                finally
                {
                    Monitor.Exit("MonitorCheckCommunicationTagsIsOnline");
                }
            }
        }

        public string GetTagNameFromScreenTagName(string screenName)
        {
            // Returns null when no client is set; otherwise makes a blocking unary call.
            if (j4Xgxg7pC5 == null) return null;
            return j4Xgxg7pC5.GetTagNameFromScreenTagName(
                new GetTagNameFromScreenTagNameRequest
                {
                    TagName = screenName
                }).TagName;
        }

        public async void RegisterReloadTagsClient(ITagChangedCallback callback)
        {
            try
            {
                if (j4Xgxg7pC5 == null) return;

                this.RegisterDatabaseUpdatedTagsEvent(callback);
                    // Process id and name joined by an underscore, e.g. process 4120 named Runtime
                    // gives "4120_Runtime".
                    string appId =  Process.GetCurrentProcess().Id + "_" + Process.GetCurrentProcess().ProcessName;

                    AsyncDuplexStreamingCall<Subscription, TagValue> performanceStreamingCall =
                        j4Xgxg7pC5.TagValueChange(new
                            Subscription
                        {
                            ApplicationId = appId
                        }, null, null , CancellationToken.None);


                    bool isNotNull = false;


                    // This source is captured below, so a later replacement of the field does not
                    // change the token this reader observes.
                    TbjgoFlSJN = new CancellationTokenSource();
                    await TaskUtils.FireAndForget(Task.Run(() => {

                        Task<bool> backgroundTask = Task.FromResult(false);
                        try
                        {
                            CancellationTokenSource cancellationTokenSource = TbjgoFlSJN;
                            backgroundTask = Task.Run(async () =>
                            {
                                try
                                {

                                    await foreach (TagValue tagValue in performanceStreamingCall.ResponseStream.ReadAllAsync(cancellationTokenSource.Token))
                                    {

                                        // Tag arrives as "prefix/name" and index 1 is the segment
                                        // after the first slash, e.g. "Srv/Pump1" gives "Pump1". A
                                        // tag without a slash throws, which ends the reader
                                        // through the catch below with false.
                                        var tagBase = TagManager.GetTagByName(tagValue.Tag.Split("/")[1])
                                                            .TagValidationAndErrorDescription(
                                                                tagValue.Value == null ? null : tagValue.Value.GetAsObject()
                                                                , tagValue.Quality);

                                        // Bulk changes go to a separate handler from single
                                        // changes. Both receive the CheckNumber.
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

                                    return true;
                                }
                                catch (Exception ex)
                                {
                                    RuntimeLogger.Log(ProjectSettings.LogLevel.MessageSeverity.Failure, RuntimeSource.DatabaseClientEngine, ex);
                                    RuntimeLogger.Log(ProjectSettings.LogLevel.MessageSeverity.Warning, RuntimeSource.DatabaseClientEngine, $"Retry PerformanceSubscribeConsole");
                                    Logger.LogDumpFile(ex, "RegisterReloadTagsClient");
                                    return false;
                                }
                            });

                            // Blocks on taskToken while it is set. Once it is null, the reader is
                            // cancelled and the streaming call disposed.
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
                            if (isNotNull == false) TbjgoFlSJN.Cancel();
                        }
                        catch (Exception ex2)
                        {
                            Logger.LogDumpFile(ex2, "TagsClientEngine.RegisterReloadTagsClient_BackgroundTask");
                        }
                    }));
                    
            }
            catch(Exception ex)
            {
                Logger.Log(ProjectSettings.LogLevel.MessageSeverity.Failure, ex, "TagsClientEngine.RegisterReloadTagsClient");
            }
            
        }

        public void UnregisterReloadTagsClient()
        {
            try
            {
                if (this.j4Xgxg7pC5 == null) return;

                // Both sources are cancelled before disposal so that running readers stop.
                // Clearing j4Xgxg7pC5 afterwards makes every method guarded on it return early.
                if (R7FgjwMWOJ != null)
                {
                    R7FgjwMWOJ.Cancel();
                    R7FgjwMWOJ.Dispose();
                    R7FgjwMWOJ = null;
                }

                if (TbjgoFlSJN != null)
                {
                    TbjgoFlSJN.Cancel();
                    TbjgoFlSJN.Dispose();
                    TbjgoFlSJN = null;
                }
                        
                j4Xgxg7pC5 = null;
            }
            catch(Exception ex)
            {
                Logger.Log(ProjectSettings.LogLevel.MessageSeverity.Failure, ex, "TagsClientEngine.UnregisterReloadTagsClient");
            }
        }
        #endregion

        #region Conection verify for server with grpc

        public async void RegisterCommunicationChanged(ITagChangedCallback callback)
        {
            try
            {
                if (j4Xgxg7pC5 == null) return;

                // Reopens the ping stream each time it ends, for as long as registeredTags is not
                // empty. Any previous R7FgjwMWOJ is cancelled first.
                do
                {
                    if (R7FgjwMWOJ != null) R7FgjwMWOJ.Cancel();

                    // Falls back to "UNKNOW" when the callback is neither host type.
                    string appName = "UNKNOW";
                    if (callback is ActiveDatabaseHost)
                        appName = ((ActiveDatabaseHost)callback).InstanceName;
                    else
                        if (callback is ActiveTagsServerHost)
                        appName = ((ActiveTagsServerHost)callback).InstanceName;

                    this.RegisterCommunicationChangedTagsEvent(callback);
                    // The deadline adds MaxWaitAnswerFromServerInSecond as milliseconds, so a
                    // setting of 5000 gives 5 s.
                    AsyncDuplexStreamingCall<PingRequest, PingReply> streamPing =
                        j4Xgxg7pC5.CommunicationCheck(
                            new PingRequest
                            {
                                TagServer = appName
                            }, null, DateTime.UtcNow.AddMilliseconds(ProjectSettings.MaxWaitAnswerFromServerInSecond));

                    await foreach (PingReply ping in streamPing.ResponseStream.ReadAllAsync())
                    {
                        // Invalid pings are only logged as warnings and never reach
                        // TagIsOnlineReceived.
                        if (ping.IsValid)
                            this.TagIsOnlineReceived(ping.Name, ping.IsOk);
                        else
                            RuntimeLogger.Log(ProjectSettings.LogLevel.MessageSeverity.Warning, RuntimeSource.ApplicationEngine, ping.Exception);
                    }

                } while (registeredTags.IsEmpty == false);
            }
            catch(Exception ex)
            {
                Logger.Log(ProjectSettings.LogLevel.MessageSeverity.Failure, ex, "TagsClientEngine.RegisterCommunicationChanged");
            }
         
        }


        #endregion

        #region IAction

        #region Subscription

        public void SubscribeProperty(ITagProperty prop, bool forceSendProperties = false)
        {
            // Queues the property under the lock on tROgWZv18Y. SendPendingProperties runs only
            // after that lock is released and only when forceSendProperties is true; otherwise the
            // property waits in the queue.
            if (!CanHandleProperty(prop)) return;

            bool addedLock = false;
            bool runSend = false;
            try
            {
                Monitor.Enter(tROgWZv18Y);
                // Set only after Enter succeeds, so the finally exits only a lock that was taken.
                addedLock = true;
                this.tROgWZv18Y.Add(prop);
                runSend = forceSendProperties;
            }
            finally
            {
                if (addedLock)
                    Monitor.Exit(tROgWZv18Y);
            }
            if (runSend) SendPendingProperties();

            return;
    
        }

        public void UnsubscribeProperty(ITagProperty prop)
        {
            if (!CanHandleProperty(prop)) return;


            string id = "";
            // Builds the key as "NAME;INDEX" in upper case, e.g. "Srv/Pump1" at index 3 gives
            // "PUMP1;3". TagKey values use their ToString unchanged, and any other tag type leaves
            // id empty so nothing is unsubscribed.
            if (prop.Tag is ITag)
                id = string.Format("{0};{1}", ((ITag)prop.Tag).Name.ValueString.Split('/',StringSplitOptions.None)[1], prop.Index).ToUpper();
            else if (prop.Tag is DynamicVector)
                id = string.Format("{0};{1}", TagManager.GetVectorFullName((DynamicVector)prop.Tag), prop.Index).ToUpper();
            else if (prop.Tag is TagKey)
                id = ((TagKey)prop.Tag).ToString();

            if (!string.IsNullOrEmpty(id))
                Unsubscribe(id);
        }


        public void Unsubscribe(string propertyName)
        {
            try
            {
                Monitor.Enter(hv7giCbrSL);

                TagKey pn = new TagKey(propertyName);
                // Unknown keys are a no-op.
                if (hv7giCbrSL.ContainsKey(pn))
                {
                    // The remote call is skipped on the database server. Its failures, including
                    // the 60 s deadline, are swallowed, and the local entry is still disposed and
                    // removed.
                    if (IsDatabaseServer() == false)
                    {
                        try
                        {
                            j4Xgxg7pC5.Unsubscribe(new UnsubscribeRequest()
                            {
                                PropertyName = propertyName
                            }, null, DateTime.UtcNow.AddMilliseconds(60000));
                        }
                        catch
                        {

                        }
                    }

                    hv7giCbrSL[pn].Dispose();
                    hv7giCbrSL.Remove(pn);
                }
                pn = null;
            }
            catch (Exception ex)
            {
                RuntimeLogger.Log(ProjectSettings.LogLevel.MessageSeverity.Debug, RuntimeSource.TagsClientEngine, ex);

                // a6dgdZdSSl stops a failure raised during RestartServers from starting another
                // restart. Such failures are only logged at debug level.
                if (!a6dgdZdSSl)
                {
                    a6dgdZdSSl = true;

                    Logger.LogDumpFile(ex, "Unsubscribe");

                    RestartServers();
                    a6dgdZdSSl = false;
                }

            }
            finally
            {
                Monitor.Exit(hv7giCbrSL);
            }
        }

        public bool HasPendingTags
        {
            get
            {
                bool lockTaken = false;
                try
                {
                    // Reads the count under the same lock that SubscribeProperty uses to add to
                    // it.
                    Monitor.Enter(this.tROgWZv18Y);
                    lockTaken = true;

                    return tROgWZv18Y.Count > 0;
                }
                finally
                {
                    if (lockTaken)
                        Monitor.Exit(this.tROgWZv18Y);
                }
            }
        }

        #endregion

        #endregion
    }


}
