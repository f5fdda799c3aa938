/*
 * Holds the connection state for a TwinCAT ADS driver: the remote and local AMS net ids, the
 * remote IP, an optional TCP router and the AdsClient. The read, write and log events use
 * lock-free add and remove accessors, so subscribers can attach or detach from any thread. Connect
 * stores the configuration, builds the structure helper once, parses the addresses, may call
 * StartRouteAsync, and opens an AdsClient only for the "TCP/IP" type. It returns 0 on success and
 * 1 otherwise. IsConnected discards a client that reports itself disconnected, so the next Connect
 * builds a new one.
 */
using System;
using TwinCAT.Ads;
using TwinCAT.Ads.TcpRouter;
using System.Net;
using System.Net.Sockets;
using System.Net.NetworkInformation;
using TwinCAT.Ads.TypeSystem;
using System.Collections.Generic; 
using static SvDrivers.Runtime;
using SvDriverStructuresHelper;

namespace SvDrivers
{
    public partial class Runtime
    {
        /// <summary>
        /// Used here only for its hash code, which tags Connect's debug messages so log lines from
        /// one instance can be told apart.
        /// </summary>
        private object connectionToken = new object();
        private Configuration configuration;
        private static readonly bool isLoaded;
        /// <summary>
        /// Null until Connect creates it; IsConnected disposes it and sets it back to null once it
        /// reports disconnected.
        /// </summary>
        AdsClient adsClient;
        private AmsNetId remoteNetId;
        private AmsNetId localNetId;
        private IPAddress remoteAddress;
        private AmsTcpIpRouter tcpRouter;
        private string internalRouteName = "";
        /// <summary>
        /// Written only by OnRouterStatusChanged: false on TimeOut, true on Connected.
        /// </summary>
        bool routerOnline = false;
        List<RouteEntry> pendingRequests = new List<RouteEntry>();
        public StructureHelper _structuresHelper;
        private readonly Dictionary<string, TreeNode> nodesById = new Dictionary<string, TreeNode>();
        private int idCounter;
        private IAdsSymbolLoader symbolLoader;
        internal static Runtime Instance;



        // handling Read responses
        ReadFinishHandler onReadFinish;
        /// <summary>
        /// Read finish event.
        /// </summary>
        public event ReadFinishHandler ReadFinishEvent
        {
            add
            {
                ReadFinishHandler handler;
                ReadFinishHandler combinedHandler;
                do
                {
                    // Takes a snapshot of the current delegate, because delegates are immutable
                    // and Combine builds a new instance rather than changing this one.
                    handler = this.onReadFinish;
                    // If handler is null, Combine returns value itself, so the first subscriber
                    // becomes the whole invocation list.
                    combinedHandler = (ReadFinishHandler)Delegate.Combine(handler, value);
                    
                } while (System.Threading.Interlocked.CompareExchange(ref this.onReadFinish, combinedHandler, handler) != handler);
            }
            remove
            {
                ReadFinishHandler handler;
                ReadFinishHandler removedHandler;
                do
                {
                    handler = this.onReadFinish;
                    // Remove returns null when the last subscriber leaves, which returns the field
                    // to null so the null checks before raising skip the call.
                    removedHandler = (ReadFinishHandler)Delegate.Remove(handler, value);
                    
                } while (System.Threading.Interlocked.CompareExchange(ref this.onReadFinish, removedHandler, handler) != handler);
            }
        }


        // handling Write responses
        WriteFinishHandler onWriteFinish;
        /// <summary>
        /// Write finish event.
        /// </summary>
        public event WriteFinishHandler WriteFinishEvent
        {
            add
            {
                WriteFinishHandler handler;
                WriteFinishHandler combinedHandler;
                do
                {
                    handler = this.onWriteFinish;
                    // Same compare-and-swap loop as ReadFinishEvent, applied to the write
                    // delegate.
                    combinedHandler = (WriteFinishHandler)Delegate.Combine(handler, value);
                    
                } while (System.Threading.Interlocked.CompareExchange(ref this.onWriteFinish, combinedHandler, handler) != handler);
            }
            remove
            {
                WriteFinishHandler handler;
                WriteFinishHandler removedHandler;
                do
                {
                    handler = this.onWriteFinish;
                    // Retries until no other thread has replaced onWriteFinish between the read
                    // and the swap.
                    removedHandler = (WriteFinishHandler)Delegate.Remove(handler, value);
                    
                } while (System.Threading.Interlocked.CompareExchange(ref this.onWriteFinish, removedHandler, handler) != handler);
            }
        }


        // handling Log Messages
        SendLogHandler logHandler;
        /// <summary>
        /// Send event for handling log messages.
        /// </summary>
        public event SendLogHandler SendLogEvent
        {
            add
            {
                SendLogHandler handler;
                SendLogHandler combinedHandler;
                do
                {
                    handler = this.logHandler;
                    // Same lock-free pattern for the log delegate, which every method here reads
                    // before logging.
                    combinedHandler = (SendLogHandler)Delegate.Combine(handler, value);
                    
                } while (System.Threading.Interlocked.CompareExchange(ref this.logHandler, combinedHandler, handler) != handler);
            }
            remove
            {
                SendLogHandler handler;
                SendLogHandler removedHandler;
                do
                {
                    handler = this.logHandler;
                    // Removing a handler that was never added leaves the list unchanged, and the
                    // swap still succeeds.
                    removedHandler = (SendLogHandler)Delegate.Remove(handler, value);
                    
                } while (System.Threading.Interlocked.CompareExchange(ref this.logHandler, removedHandler, handler) != handler);
            }
        }


        /// <summary>
        /// TcpRouterStatusChange event for library
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnRouterStatusChanged(object sender, RouterStatusChangedEventArgs e)
        {
            // Copying the delegate to a local first means a concurrent unsubscribe cannot set it
            // to null between the check and the call.
            SendLogHandler handler = logHandler;
            if (handler != null)
                handler(4, $"Driver TwinCat-ADS - Router status changed: {e.RouterStatus}");

            // TimeOut returns early; any status other than TimeOut or Connected leaves
            // routerOnline as it was.
            if (e.RouterStatus == RouterStatus.TimeOut)
            {
                routerOnline = false;
                return;
            }

            if (e.RouterStatus == RouterStatus.Connected)
            {
                routerOnline = true;
            }
        }

        /// <summary>
        /// Check connection to Ads Client.
        /// </summary>
        /// <returns></returns>
        public bool IsConnected()
        {
            bool connIstance = false;
            // A null client means Connect never created one, or an earlier check dropped it.
            if (adsClient == null)
                return false;
            try
            {
                // Disposing the client and setting it to null lets Connect create a fresh
                // AdsClient on its next call.
                if (adsClient.IsConnected == false)
                {
                    adsClient.Dispose();
                    adsClient = null;
                    connIstance = false;
                    return false;
                }
                else
                {
                    connIstance = true;
                }
            }
            catch (SocketException)
            {
                // A SocketException or ObjectDisposedException while querying the client counts as
                // disconnected, but adsClient is kept rather than cleared.
                connIstance = false;
                return false;
            }
            catch (System.ObjectDisposedException)
            {
                connIstance = false;
                return false;
            }

            return connIstance;
        }


        /// <summary>
        /// Connect to Ads Client.
        /// </summary>
        /// <param name="config"></param>
        /// <returns></returns>
        public int Connect(Configuration config)
        {
            // 0 means success; 1 is returned for a Type other than "TCP/IP" or for any exception.
            int result = 0;

            try
            {
                configuration = config;

                // The helper is built only on the first Connect, so later calls with different
                // Structures keep the first helper.
                if (_structuresHelper == null)
                {
                    _structuresHelper = new StructureHelper(config.Structures);
                }

                SendLogHandler handler = logHandler;
                if (handler != null)
                {
                    handler(4, "Driver TwinCat-ADS - v2.1");
                }

                SendLogHandler connectingLogHandler = logHandler;
                if (connectingLogHandler != null)
                    connectingLogHandler(MessagesTypes.Debug, "Driver TwinCat-ADS - Connecting: " + connectionToken.GetHashCode());

                // A malformed net id or IP string throws here, and the catch turns it into a
                // return of 1.
                remoteNetId = new AmsNetId(configuration.Ip);
                localNetId = new AmsNetId(configuration.LocalNetId);
                remoteAddress = IPAddress.Parse(configuration.RemoteIp);


                // Exact, case-sensitive string match; any other value skips the route step.
                if (configuration.UseLocalRoute == "SmartView Driver")
                {
                    // The call is not awaited, so Connect goes on to open the client straight
                    // away.
                    StartRouteAsync();
                }

                if (configuration.Type == "TCP/IP")
                {
                    // Keeps an existing live client; if the client is dead, IsConnected has
                    // already disposed it, so a new one is built.
                    if (!IsConnected())
                    {
                        adsClient = new AdsClient();
                        adsClient.Connect(new AmsAddress(remoteNetId, configuration.Port));
                        // The timeout is written to config only when a new client is created, and
                        // only after Connect has returned.
                        config.Timeout = 5000;
                    }

                    SendLogHandler connLogHandler = logHandler;
                    if (connLogHandler != null)
                        connLogHandler(MessagesTypes.Debug, "Driver TwinCat-ADS - Connected: " + connectionToken.GetHashCode());
                }
                else
                {
                    SendLogHandler connLogHandler = logHandler;
                    if (connLogHandler != null)
                        connLogHandler(MessagesTypes.Debug, "Driver TwinCat-ADS - Not Connected:" + connectionToken.GetHashCode());
                    // Returns 1 without creating a client, but the addresses have already been
                    // parsed and StartRouteAsync may already have been called.
                    return 1;
                }


            }
            catch (Exception ex)
            {
                SendLogHandler handler = logHandler;
                if (handler != null)
                    handler(1, "Driver Twincat-ADS - Unexpected exception on connect: " + ex.Message);
                // The exception is logged at level 1 and then swallowed; callers see only the
                // return code.
                result = 1;
            }
            return result;
        }

    }

}
