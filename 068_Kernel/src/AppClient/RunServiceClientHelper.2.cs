using ConfigSuite.ProjectSettings;
using Grpc.Core;
using GrpcProto.Protos;
using Kernel.Helpers;
using Kernel.SubSystems;
using System;

namespace Kernel.AppClient
{
    /// <summary>
    /// Helps service clients execute the gRPC RunServiceClient call.
    /// </summary>
    public abstract class RunServiceClientHelper
    {
        #region Public Properties

        /// <summary>
        /// Cached the same way as the RuleBasedSystem client, and likewise rebuilt on the next
        /// access after it is cleared.
        /// </summary>
        private static Services.ServicesClient _ServicesClient;

        /// <summary>
        /// Gets a gRPC services client connection.
        /// </summary>
        public static Services.ServicesClient Client
        {
            get
            {
                if (_ServicesClient == null)
                {
                    _ServicesClient = new Services.ServicesClient(Helpers.GrpcCertificateHelper.CreateGrpcChannel());
                }

                return _ServicesClient;
            }
        }

        #endregion

        #region Static Methods

        /// <summary>
        /// Execute the activity defined in the RunServiceClient activity
        /// </summary>
        public static void RunServiceClient(string sServiceName)
        {
            try
            {
                // The getter always builds a client when the field is null, so this check never
                // fails on its own thread.
                if (Client != null)
                {
                    // The 60000 ms deadline bounds the wait, so a hung server surfaces here as an
                    // exception and takes the catch path.
                    Client.RunService(new RunServiceRequest
                    {
                        SServiceName = sServiceName
                    }, deadline: DateTime.UtcNow.AddMilliseconds(60000));
                }

                // The gRPC client doesn't always go directly to the runtime server.  It may first go to grpc_router.
                // Wait 200 ms to be sure this call is completed.
                System.Threading.Thread.Sleep(200);
            }
            catch (Exception ex)
            {
                // When the deadline passes, the exception is logged, the client is dropped, and
                // the method returns without rethrowing.
                Logger.Log(LogLevel.MessageSeverity.Error, ex, "RunServiceClientHelper.RunServiceClient");

                // if there was a communication error, then reset the channel just to be safe
                _ServicesClient = null;
            }
        }

        /// <summary>
        /// Removes the channel.
        /// </summary>
        public static void Close()
        {
            // if there was a communication error, then reset the channel just to be safe
            _ServicesClient = null;
        }

        #endregion
    }
}
