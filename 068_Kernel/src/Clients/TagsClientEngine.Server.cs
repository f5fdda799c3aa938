/*
 * Handles remote tag subscriptions over gRPC through the shared tagsServer client, which is null
 * while disconnected; most public methods check it and return early when it is null. Properties to
 * subscribe wait in the receivedProps queue, which is locked with Monitor, until
 * SendPendingProperties runs. Live subscriptions sit in the subscribedTags dictionary, also
 * locked, and Unsubscribe removes them on the server and locally. The changed-tags stream is
 * reopened by swapping propsReceiverCancellationTokenSource, either on request or from a
 * one-second timer while no events arrive.
 */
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
using ConfigSuite.ProjectSettings;
using ServiceCommonTypes;
using GrpcProto;
using Grpc.Core;
using System.Runtime.CompilerServices;
using LogLevel = ConfigSuite.ProjectSettings.LogLevel;

namespace Kernel.Clients
{
    /// <summary>
    /// Classe encarregada de gerenciar a leitura e escrita das tags de forma remota
    /// </summary>
    public partial class TagsClientEngine : AbstractEngine
    {
        #region Test grpc broadcast

        /// <summary>
        /// Only when tagsServer is null, connects to the gRPC server and then opens the
        /// changed-tags stream, so the stream is never opened before the connection attempt. Any
        /// exception is logged rather than rethrown.
        /// </summary>
        private void RunServer()
        {
            try
            {
                if (tagsServer == null)
                {
                    connectToGRPCPropServer();
                    CheckTagsChanged();
                }
            }
            catch (Exception e)
            {
                Logger.Log(LogLevel.MessageSeverity.Error, e, "AppClientEngine.RunServer");
            }
        }

        /// <summary>
        /// Only enters its polling loop when tagsServer is null; with a client already set it
        /// returns at once.
        /// </summary>
        private void InitGrpcMultithreadServer()
        {
            try
            {
                if (tagsServer == null)
                {                    
                    // Alternates between flushing queued properties and renewing the stream. Only
                    // an exception ends the loop, and the catch below logs it.
                    do
                    {
                        SendPendingProperties();

                        CheckTagsChanged();

                    } while (true);
                }
                return;

            }
            catch (Exception ex)
            {
                Logger.Log(LogLevel.MessageSeverity.Error, ex, "AppClientEngine.RunServer");
            }

        }

        /// <summary>
        /// Cancels the current propsReceiverCancellationTokenSource and stores a new source in its place. A stream reader
        /// holding the old source sees its ReadAllAsync end, while later readers pick up the new
        /// one. Then opens the changed-tags stream (commands).
        /// </summary>
        public async void CheckTagsChanged()
        {
            // The new source is created before the swap. commands() runs only after the awaited
            // swap finishes, so it starts under the new source, not the cancelled one.
            CancellationTokenSource cancellationTokenSource = new();
            await Task.Run(() => {
                if (propsReceiverCancellationTokenSource != null) propsReceiverCancellationTokenSource.Cancel();


                propsReceiverCancellationTokenSource = cancellationTokenSource;
            });
            commands();
        }

        public void CheckCommunicationTagsIsOnline()
        {
            if (checkCommunicationTimer != null)
            {
                StopCheckCommunicationTimer();
            }

            checkCommunicationTimer = null;

            // The first tick comes after 1000 ms and later ticks every 1000 ms on a thread-pool
            // thread. Any earlier timer was disposed just above, so only one timer drives renewal.
            checkCommunicationTimer = new System.Threading.Timer(TimerGenerateNewStreamSubscriber, null, 1000, 1000);

        }

        public void StopCheckCommunicationTimer()
        {
            if (checkCommunicationTimer != null)
                checkCommunicationTimer.Dispose();

            checkCommunicationTimer = null;
        }

        private void TimerGenerateNewStreamSubscriber(object state)
        {
            // TryEnter returns at once without waiting, so a tick that finds an earlier tick still
            // inside skips its turn. Ticks never overlap, and exceptions from the renewal are
            // swallowed.
            if (Monitor.TryEnter("MonitorCheckCommunicationTagsIsOnline"))
            {
                try
                {
                    // Renewal runs only while isReceivingEvents is false.
                    if (isReceivingEvents == false)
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

        /// <summary>
        /// Returns null while disconnected. Otherwise it sends the screen name and returns the
        /// TagName from the server's reply.
        /// </summary>
        public string GetTagNameFromScreenTagName(string screenName)
        {
            if (tagsServer == null) return null;
            return tagsServer.GetTagNameFromScreenTagName(
                new GetTagNameFromScreenTagNameRequest
                {
                    TagName = screenName
                }).TagName;
        }

        public void UnregisterReloadTagsClient()
        {
            try
            {
                // A second call after disconnecting returns here, because tagsServer is already
                // null.
                if (this.tagsServer == null) return;

                // Both sources are cancelled before disposal so that running readers stop.
                // Clearing tagsServer afterwards makes every method guarded on it return early.
                if (callbackWaitCancellationTokenSource != null)
                {
                    callbackWaitCancellationTokenSource.Cancel();
                    callbackWaitCancellationTokenSource.Dispose();
                    callbackWaitCancellationTokenSource = null;
                }

                if (propsReceiverCancellationTokenSource != null)
                {
                    propsReceiverCancellationTokenSource.Cancel();
                    propsReceiverCancellationTokenSource.Dispose();
                    propsReceiverCancellationTokenSource = null;
                }
                        
                tagsServer = null;
            }
            catch(Exception ex)
            {
                Logger.Log(LogLevel.MessageSeverity.Error, ex, "TagsClientEngine.UnregisterReloadTagsClient");
            }
        }
        #endregion

        #region Conection verify for server with grpc



        #endregion

        #region IAction

        #region Subscription

        public void SubscribeProperty(ITagProperty prop, bool forceSendProperties = false)
        {
            // Queues the property under the lock on receivedProps. SendPendingProperties runs only
            // after that lock is released and only when forceSendProperties is true; otherwise the
            // property waits in the queue.
            if (!CanHandleProperty(prop)) return;

            // addedLock records that Monitor.Enter succeeded, so the finally block releases only a
            // lock this call holds.
            bool addedLock = false;
            bool runSend = false;
            try
            {
                Monitor.Enter(receivedProps);
                addedLock = true;
                this.receivedProps.Add(prop);
                runSend = forceSendProperties;
            }
            finally
            {
                if (addedLock)
                    Monitor.Exit(receivedProps);
            }
            if (runSend) SendPendingProperties();

            return;
    
        }

        public void UnsubscribeProperty(ITagProperty prop)
        {
            if (!CanHandleProperty(prop)) return;


            // The key is uppercased. For an ITag it is the second '/' segment of the name plus the
            // index, so "plant/temp" with index 2 gives "TEMP;2". A DynamicVector uses its full
            // vector name, a TagKey uses its ToString, and any other tag type leaves id empty, so
            // nothing is unsubscribed.
            string id = "";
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
                // The lock is held across the remote call, which has a 60-second deadline, so
                // other callers locking subscribedTags wait that long at most for the call.
                Monitor.Enter(subscribedTags);

                // Wrapping the name in a TagKey gives the same key type that subscribedTags is
                // indexed by.
                TagKey pn = new TagKey(propertyName);
                if (subscribedTags.ContainsKey(pn))
                {
                    if (IsTagsServerNull == false)
                    {
                        try
                        {
                            // A failed server call is ignored, so the local entry below is still
                            // disposed and removed.
                            tagsServer.Unsubscribe(new UnsubscribeRequest()
                            {
                                PropertyName = propertyName
                            }, null, DateTime.UtcNow.AddMilliseconds(60000));
                        }
                        catch
                        {

                        }
                    }

                    // The entry is disposed before it leaves the dictionary, while it can still be
                    // reached.
                    subscribedTags[pn].Dispose();
                    subscribedTags.Remove(pn);
                }
                pn = null;
            }
            catch (Exception ex)
            {
                // Any other failure is logged at debug level, and the steps below may then restart
                // the servers.
                RuntimeLogger.Log(LogLevel.MessageSeverity.Debug, RuntimeSource.TagsClientEngine, ex);

                // isRestarting stops a failure raised during RestartServers from starting another
                // restart. Such failures are only logged at debug level.
                if (!isRestarting)
                {
                    isRestarting = true;

                    Logger.LogDumpFile(ex, "Unsubscribe");

                    RestartServers();
                    isRestarting = false;
                }

            }
            finally
            {
                Monitor.Exit(subscribedTags);
            }
        }

        /// <summary>
        /// True while queued properties wait for SendPendingProperties. The count is read under the
        /// same lock SubscribeProperty uses, so a concurrent enqueue can't give a torn read.
        /// </summary>
        public bool HasPendingTags
        {
            get
            {
                bool lockTaken = false;
                try
                {
                    Monitor.Enter(this.receivedProps);
                    lockTaken = true;

                    return receivedProps.Count > 0;
                }
                finally
                {
                    if (lockTaken)
                        Monitor.Exit(this.receivedProps);
                }
            }
        }

        #endregion

        #endregion
    }


}
