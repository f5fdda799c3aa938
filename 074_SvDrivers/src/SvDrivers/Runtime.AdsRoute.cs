using System;
using System.Net;
using System.Threading;
using System.Threading.Tasks;
using TwinCAT.Ads;
using TwinCAT.Ads.Configuration;
using TwinCAT.Ads.TcpRouter;
using SvDriverStructuresHelper;


namespace SvDrivers
{
    public partial class Runtime
    { 
        private void StartRouteAsync()
        {
            // The constructor returns before the router is set up; any exception is caught inside
            // this task because nothing awaits it.
            Task.Run(async () => {
                try
                {
                    // A router already marked online is not created or started a second time; only
                    // a log entry is written.
                    if (routerOnline)
                    {
                        logHandler?.Invoke(MessagesTypes.Debug, "Driver TwinCat-ADS - Router already running.");
                        return;
                    }

                    // Log the start of the router setup
                    logHandler?.Invoke(MessagesTypes.Debug, "Driver TwinCat-ADS - Starting TwinCAT Router...");

                    // Initialize the TCP/IP router with the local Net-Id
                    tcpRouter = new AmsTcpIpRouter(localNetId);

                    // Attach the status handler
                    tcpRouter.RouterStatusChanged += new EventHandler<RouterStatusChangedEventArgs>(this.OnRouterStatusChanged);

                    // Add a route to connect to the PLC
                    tcpRouter.AddRoute(new Route(
                        internalRouteName,           // Route name
                        remoteNetId,    // PLC Net-Id
                        new IPAddress[] { remoteAddress }     // PLC IP Address
                    ));

                    // Start the TwinCAT router
                    await tcpRouter.StartAsync(CancellationToken.None);

                    // Set only after StartAsync returns without throwing.
                    routerOnline = true;
                    // If there is no error, this message will be displayed in the trace console
                    logHandler?.Invoke(MessagesTypes.Debug, "Driver TwinCat-ADS - Router started successfully.");
                }
                catch (Exception e)
                {
                    // Any failure while creating, routing or starting leaves the flag false, so a
                    // later Runtime attempts the whole setup again.
                    routerOnline = false;
                    // If there is an error, it will be displayed in the trace console
                    logHandler?.Invoke(MessagesTypes.Error, "Driver TwinCat-ADS - Error starting router: " + e.Message);
                }
            });
        }

        internal struct RouteEntry
        {
            public string Name;
            public uint Address;
            public uint Mask;
            public int Metric;
        }
    }
}
