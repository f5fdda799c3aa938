using System;
using System.Threading;
using GrpcProto.Protos;
using Kernel.Engine;
using Kernel.Tag;
using MessageSeverity = ConfigSuite.ProjectSettings.LogLevel.MessageSeverity;

namespace Kernel.Clients
{
    /// <summary>
    /// State and small helpers of the client engine that its pieces use.
    /// </summary>
    public partial class TagsClientEngine : AbstractEngine
    {
        /// <summary>
        /// Result of the name queries when there is no server or the call fails.
        /// </summary>
        static readonly string[] emptyStrings = new string[0];

        /// <summary>
        /// Set while the engine reloads or restarts its servers after a failure, so that a failure
        /// raised meanwhile does not start another restart.
        /// </summary>
        bool isRestarting;

        /// <summary>
        /// Depth of the open BeginDeferredPendingSubscriptionFlush scopes, and the sends deferred
        /// meanwhile (guarded by the lock on receivedProps).
        /// </summary>
        int deferredFlushDepth;
        int deferredSendCount;

        /// <summary>
        /// Stops the stream that reports reloaded tags, if one is running.
        /// </summary>
        void CancelReloadTags()
        {
            if (eventsReceiverCancellationTokenSource != null)
            {
                eventsReceiverCancellationTokenSource.Cancel();
                eventsReceiverCancellationTokenSource.Dispose();
                eventsReceiverCancellationTokenSource = null;
            }
        }

        bool CanHandleProperty(ITagProperty prop) => prop != null;

        bool CanResubscribe(ITagProperty prop) => prop != null;

        /// <summary>
        /// Ends a scope opened on this engine (its lock, as RestartServers takes it).
        /// </summary>
        void ExitScope()
        {
            if (Monitor.IsEntered(this))
                Monitor.Exit(this);
        }
    
        /// <summary>
        /// Ends the deferral opened by BeginDeferredPendingSubscriptionFlush when disposed (once).
        /// </summary>
        sealed class DeferredPendingSubscriptionFlushScope : IDisposable
        {
            TagsClientEngine engine;

            public DeferredPendingSubscriptionFlushScope(TagsClientEngine engine)
            {
                this.engine = engine;
            }

            public void Dispose()
            {
                Interlocked.Exchange(ref engine, null)?.EndDeferredPendingSubscriptionFlush();
            }
        }

        public void ChangeTagProperty(string propertyName, object value)
        {
            try
            {
                if (!IsTagsServerNull)
                    tagsServer.ChangeTagProperty(new ChangeTagPropertyRequest { PropertyName = propertyName, Value = value?.ToString() ?? "" },
                        deadline: DateTime.UtcNow.AddMilliseconds(60000));
            }
            catch (Exception ex)
            {
                Logger.Log(MessageSeverity.Error, ex, "TagsClientEngine.ChangeTagProperty");
            }
        }

        public int DynamicLength(string tagName)
        {
            try
            {
                if (!IsTagsServerNull)
                    return tagsServer.DynamicLength(new DynamicLengthRequest { TagName = tagName }, deadline: DateTime.UtcNow.AddMilliseconds(60000)).Length;
            }
            catch (Exception ex)
            {
                Logger.Log(MessageSeverity.Error, ex, "TagsClientEngine.DynamicLength");
            }
            return 0;
        }

        public int GetTagSize(string tagName, int dim)
        {
            try
            {
                if (!IsTagsServerNull)
                    return tagsServer.GetTagSize(new GetTagSizeRequest { TagName = tagName, Dim = dim }, deadline: DateTime.UtcNow.AddMilliseconds(60000)).TagSize;
            }
            catch (Exception ex)
            {
                Logger.Log(MessageSeverity.Error, ex, "TagsClientEngine.GetTagSize");
            }
            return 0;
        }

        public void RemoveTagFromDynamicVector(string vectorName, int index, bool isRemovingTun, bool canPauseUnpause)
        {
            try
            {
                if (!IsTagsServerNull)
                    tagsServer.RemoveTagFromDynamicVector(new RemoveTagFromDynamicVectorRequest
                    {
                        VectorName = vectorName, Index = index, IsRemovingTun = isRemovingTun, CanPauseUnpause = canPauseUnpause
                    }, deadline: DateTime.UtcNow.AddMilliseconds(60000));
            }
            catch (Exception ex)
            {
                Logger.Log(MessageSeverity.Error, ex, "TagsClientEngine.RemoveTagFromDynamicVector");
            }
        }

        public void ClearDynamicVector(string vectorName, bool isRemovingTun, bool canPauseUnpause)
        {
            try
            {
                if (!IsTagsServerNull)
                    tagsServer.ClearDynamicVector(new ClearDynamicVectorRequest
                    {
                        VectorName = vectorName, IsRemovingTun = isRemovingTun, CanPauseUnpause = canPauseUnpause
                    }, deadline: DateTime.UtcNow.AddMilliseconds(60000));
            }
            catch (Exception ex)
            {
                Logger.Log(MessageSeverity.Error, ex, "TagsClientEngine.ClearDynamicVector");
            }
        }
    }
}
