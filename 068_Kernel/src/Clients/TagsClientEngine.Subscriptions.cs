/*
 * Wraps calls to a tags gRPC service and keeps a local list of tag keys waiting to be subscribed.
 * The instance wrappers make one blocking call each, with a deadline 60 seconds (60 * 1000 ms)
 * from the current UTC time, and turn any exception into a logged false. The
 * AddPropertyToSubscribe overloads add keys to receivedProps while holding its monitor, and call
 * SendPendingProperties only after the lock is released when syncSubscription is true.
 * IsPropertySubscribed looks first in receivedProps and then in subscribedTags, and the static
 * probes open a channel of their own to test whether the server can be reached.
 */
using GrpcProto.Protos;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;

namespace Kernel.Clients
{
    public partial class TagsClientEngine : Engine.AbstractEngine
    {
        /// <summary>
        /// Returns the PingOk flag of the reply for this id and ip; there is no IsTagsServerNull
        /// check here, so any exception from the call, including a passed deadline, ends in the
        /// catch block as a logged false.
        /// </summary>
        public bool ViewPing(string id, string ip)
        {
            var ViewPing = false;
            try
            {
                ViewPing = tagsServer.ViewPing(new ViewPingRequest { Id = id, Ip = ip }, deadline: DateTime.UtcNow.AddMilliseconds(60 * 1000)).PingOk;
            }
            catch (Exception ex)
            {
                ViewPing = false;
                Helpers.Logger.Log(ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.Error, ex, "TagsClientEngine.ViewPing");
            }
            return ViewPing;
        }
        /// <summary>
        /// Same pattern as ViewPing: the RemoveViewerOk flag of the reply, or false with a log
        /// entry when the call throws.
        /// </summary>
        public bool RemoveViewer(string id)
        {
            var RemoveViewer = false;
            try
            {
                RemoveViewer = tagsServer.RemoveViewer(new RemoveViewerRequest { Id = id }, deadline: DateTime.UtcNow.AddMilliseconds(60 * 1000)).RemoveViewerOk;
            }
            catch (Exception ex)
            {
                RemoveViewer = false;
                Helpers.Logger.Log(ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.Error, ex, "TagsClientEngine.RemoveViewer");
            }
            return RemoveViewer;
        }

        #region Subscribes a tag to receive events
        /// <summary>
        /// Adds a property to subscribe
        /// </summary>
        /// <param name="name">Tag name</param>
        /// <param name="index">Tag index</param>
        public void AddPropertyToSubscribe(string name, byte index, bool syncSubscription = false)
        {
            // A null, empty or whitespace name returns before any key is built or the lock is
            // taken.
            if (string.IsNullOrWhiteSpace(name))
            {
                return;
            }

            // lockTaken records whether Monitor.Enter completed, so the finally block only exits a
            // monitor this thread actually holds.
            bool lockTaken = false;
            bool sendPending = false;
            try
            {
                var TagKey = new ServiceCommonTypes.Tags.TagKey(name, index);
                Monitor.Enter(receivedProps);
                lockTaken = true;
                // When the key is already present nothing is added and nothing is sent, even if
                // syncSubscription is true; the return still runs the finally block, which
                // releases the monitor.
                if (receivedProps.Contains(TagKey))// if is subscribed, do nothing
                {
                    return;
                }
                else// if is not, subscribe it
                {
                    receivedProps.Add(TagKey);
                    // sendPending becomes true only when a new key was added and the caller asked
                    // for a synchronous send.
                    sendPending = syncSubscription;
                    TagKey = null;
                }
            }
            finally
            {
                if (lockTaken)
                    Monitor.Exit(receivedProps);
            }
            // The send runs after the lock is released, so receivedProps is not held during that
            // call.
            if (sendPending)
            {
                SendPendingProperties();
            }
        }

        /// <summary>
        /// Batch overload: the keys are built before the lock is taken, and the finally block
        /// disposes the items.
        /// </summary>
        public void AddPropertyToSubscribe(ServiceCommonTypes.Tags.ChangedItemWithTypeServer[] items, bool syncSubscription = false)
        {
            if (items == null || items.Length == 0)
            {
                return;
            }
            bool lockTaken = false;
            bool sendPending = false;
            try
            {
                List<object> pendingKeysDone = new List<object>();
                foreach (ServiceCommonTypes.Tags.ChangedItemWithTypeServer item in items)
                {
                    // Null items and items with a null or empty Key are skipped; for example,
                    // items [null, item with Key "", item with Key "A"] give one key.
                    if (item == null || string.IsNullOrEmpty(item.Key))
                    {
                        continue;
                    }
                    ServiceCommonTypes.Tags.TagKey tagKey = new ServiceCommonTypes.Tags.TagKey(item);
                    pendingKeysDone.Add(tagKey);
                    tagKey = null;
                }
                // When every item was skipped this returns without locking, but the finally block
                // below still disposes the non-null items.
                if (pendingKeysDone.Count <= 0)// No more tags to subscribe
                {
                    return;
                }

                Monitor.Enter(receivedProps);
                lockTaken = true;

                // AddRange appends every built key without the Contains check used by the
                // single-key overload, so a key already present is appended again.
                receivedProps.AddRange(pendingKeysDone);
                sendPending = syncSubscription;
            }
            finally
            {
                if (lockTaken)
                    Monitor.Exit(receivedProps);
                // Just dispose to clean memory
                for (int i = 0; i < items.Length; i++)
                {
                    if (items[i] != null)
                    {
                        items[i].Dispose();
                        items[i] = null;
                    }
                }
            }
            // As in the single-key overload, the send happens outside the receivedProps lock.
            if (sendPending)
            {
                SendPendingProperties();
            }
        }

        /// <summary>
        /// Checks if a property is subscribed and yes, returns true
        /// </summary>
        /// <param name="name">Property name</param>
        /// <param name="index">Tag index</param>
        public bool IsPropertySubscribed(string name, byte index)
        {
            // True when the key is either waiting in receivedProps or already present in
            // subscribedTags.
            ServiceCommonTypes.Tags.TagKey key = new ServiceCommonTypes.Tags.TagKey(name, index);

            bool r;
            // receivedProps is read under its monitor, the same lock the AddPropertyToSubscribe
            // overloads take.
            lock (receivedProps)
                r = receivedProps.Contains(key);
            if (r)
            {
                key = null;
                return r;
            }

            // This check runs only when the key was not found in receivedProps, and it is outside
            // any lock taken in this method.
            r = subscribedTags.ContainsKey(key);
            key = null;
            return r;
        }
        #endregion Subscribes a tag to receive events
        /// <summary>
        /// Static probe over a new channel from CreateGrpcChannel(false), with a 60-second
        /// deadline; a null reply gives false through ?. and ??.
        /// </summary>
        public static bool CanConnect()
        {
            var CanConnect = false;
            try
            {
                CanConnect = (new GrpcProto.Protos.Tags.TagsClient(Helpers.GrpcCertificateHelper.CreateGrpcChannel(false)).CanConnect(new CanConnectRequest(), deadline: DateTime.UtcNow.AddMilliseconds(60 * 1000)))?.CanConnectToServer ?? false;
            }
            catch (Exception)
            {
                // On any exception the result is false and CloseGrpcChannel is called; nothing is
                // logged.
                CanConnect = false;

                Helpers.GrpcCertificateHelper.CloseGrpcChannel();
            }
            return CanConnect;
        }
        /// <summary>
        /// Makes the same probe as CanConnect but with no deadline, and returns the exception
        /// instead of a flag; null means the call completed without throwing.
        /// </summary>
        public static Exception CanConnectError()
        {
            try
            {
                var channel = Helpers.GrpcCertificateHelper.CreateGrpcChannel(false);
                GrpcProto.Protos.Tags.TagsClient c = new GrpcProto.Protos.Tags.TagsClient(channel);
                c.CanConnect(new CanConnectRequest());
                return null;
            }
            catch (Exception ex)
            {
                return ex;
            }
        }
        /// <summary>
        /// While IsTagsServerNull returns true, no request is sent and the result is false. The same
        /// guard is used by EnableLo, EnableHiHi, EnableHi and the two-argument EnableLoLo.
        /// </summary>
        public bool EnableLoLo(string tag, double limit, string message, int priority)
        {
            var loLoEnabled = false;
            try
            {
                if (IsTagsServerNull)
                {
                    loLoEnabled = false;
                    return loLoEnabled;
                }
                // The Ex request carries the message and priority as well as the tag and limit.
                EnableLoLoExRequest request = new EnableLoLoExRequest()
                {
                    Tag = tag,
                    Limit = limit,
                    Message = message,
                    Priority = priority
                };
                // The Success field of the reply is the result.
                loLoEnabled = tagsServer.EnableLoLoEx(request, deadline: DateTime.UtcNow.AddMilliseconds(60 * 1000)).Success;
            }
            catch (Exception ex)
            {
                // A failed call, including a passed deadline, is logged and reported as false.
                loLoEnabled = false;

                Helpers.Logger.Log(ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.Error, ex, "TagsClientEngine.EnableLoLo");
            }
            return loLoEnabled;
        }
        /// <summary>
        /// Same flow as the four-argument EnableLoLo, sending an EnableLoExRequest through
        /// EnableLoEx.
        /// </summary>
        public bool EnableLo(string tag, double limit, string message, int priority)
        {
            EnableLoExRequest request;
            var loEnabled = false;
            try
            {
                if (IsTagsServerNull)
                {
                    loEnabled = false;
                }
                else
                {
                    request = new EnableLoExRequest()
                    {
                        Tag = tag,
                        Limit = limit,
                        Message = message,
                        Priority = priority
                    };
                    // The Success field of the reply is returned; a null tagsServer leaves the
                    // result at false without a call.
                    loEnabled = tagsServer.EnableLoEx(request, deadline: DateTime.UtcNow.AddMilliseconds(60 * 1000)).Success;
                }
            }
            catch (Exception ex)
            {
                loEnabled = false;

                Helpers.Logger.Log(ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.Error, ex, "TagsClientEngine.EnableLo");
            }
            return loEnabled;
        }
        /// <summary>
        /// Same flow, with an EnableHiHiExRequest sent through EnableHiHiEx.
        /// </summary>
        public bool EnableHiHi(string tag, double limit, string message, int priority)
        {
            EnableHiHiExRequest request;
            var hiHiEnabled = false;
            try
            {
                if (IsTagsServerNull)
                {
                    hiHiEnabled = false;
                }
                else
                {
                    request = new EnableHiHiExRequest()
                    {
                        Tag = tag,
                        Limit = limit,
                        Message = message,
                        Priority = priority
                    };
                    hiHiEnabled = tagsServer.EnableHiHiEx(request, deadline: DateTime.UtcNow.AddMilliseconds(60 * 1000)).Success;
                }
            }
            catch (Exception ex)
            {
                hiHiEnabled = false;
                Helpers.Logger.Log(ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.Error, ex, "TagsClientEngine.EnableHiHi");
            }
            return hiHiEnabled;
        }
        /// <summary>
        /// Same flow, with an EnableHiExRequest sent through EnableHiEx.
        /// </summary>
        public bool EnableHi(string tag, double limit, string message, int priority)
        {
            EnableHiExRequest request;
            var hiEnabled = false;
            try
            {
                if (IsTagsServerNull)
                {
                    hiEnabled = false;
                }
                else
                {
                    request = new EnableHiExRequest()
                    {
                        Tag = tag,
                        Limit = limit,
                        Message = message,
                        Priority = priority
                    };
                    hiEnabled = tagsServer.EnableHiEx(request, deadline: DateTime.UtcNow.AddMilliseconds(60 * 1000)).Success;
                }
            }
            catch (Exception ex)
            {
                hiEnabled = false;
                Helpers.Logger.Log(ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.Error, ex, "TagsClientEngine.EnableHi");
            }
            return hiEnabled;
        }
        /// <summary>
        /// Sends only the tag and limit, through the EnableLoLo call and not EnableLoLoEx, so no
        /// message or priority reaches the server.
        /// </summary>
        public bool EnableLoLo(string tag, double limit)
        {
            var loLoEnabled = false;
            try
            {
                if (IsTagsServerNull)
                {
                    loLoEnabled = false;
                }
                else
                {
                    loLoEnabled = tagsServer.EnableLoLo(new EnableLoLoRequest()
                    {
                        Tag = tag,
                        Limit = limit
                    }, deadline: DateTime.UtcNow.AddMilliseconds(60 * 1000)).Success;
                }
            }
            catch (Exception ex)
            {
                loLoEnabled = false;

                // Both EnableLoLo overloads log failures under the same source name, so the log
                // entry does not show which overload failed.
                Helpers.Logger.Log(ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.Error, ex, "TagsClientEngine.EnableLoLo");
            }
            return loLoEnabled;
        }
    }
}
