/*
 * Serves viewer queries and disconnect requests over gRPC by passing them to Kernel helpers, and
 * streams commands to connected runtimes. Each runtime opens CheckCommandsFromRuntimeStream with
 * its id, which registers a one-command slot in a static dictionary. ExecuteCommandEvent,
 * registered once with ClientsHelper from the constructor, fills that slot, and the stream loop
 * polls it every 500 ms, sends any non-None command and clears it. The dictionaries are static, so
 * all instances and the callback share them, and the lock on connectedRuntimes guards both.
 */
using GrpcProto;
using GrpcProto.Protos;
using Grpc.Core;
using Microsoft.Extensions.Logging;
using Kernel.Helpers;
using Kernel;
using ClientsHelper = Kernel.Helpers.ClientsHelper;

namespace GrpcService.Services
{
    public class ClientsService : Clients.ClientsBase
    {
        #region Private fields

        private readonly ILogger<HelpersService> _logger;
        /// <summary>
        /// Static so the callback is registered once per process even when several service
        /// instances are constructed.
        /// </summary>
        private static Boolean callBackRegistered = false;

        /// <summary>
        /// One pending command per runtime id, where None means nothing to send; a newer command
        /// overwrites one not yet sent.
        /// </summary>
        private static Dictionary<string, RuntimeCommandsEnum> connectedRuntimes = new Dictionary<string, RuntimeCommandsEnum>();
        /// <summary>
        /// The stream that currently owns each id's slot in connectedRuntimes.
        /// </summary>
        private static Dictionary<string, object> connectedRuntimeOwners = new Dictionary<string, object>();

        #endregion
        #region Public properties

        #endregion
        #region Private properties

        #endregion
        #region Constructor

        /// <summary>
        /// The registered handler belongs to the first instance, but it only touches static state,
        /// so it serves every later instance's streams.
        /// </summary>
        public ClientsService(ILogger<HelpersService> logger)
        {
            if (_logger == null)
            {
                _logger = logger;

                if (callBackRegistered == false)
                {
                    ClientsHelper.RegisterExecuteCommandEvent(ExecuteCommandEvent);
                    callBackRegistered = true;
                }
            }
        }

        #endregion
        #region Events

        #endregion
        #region Public functions

        public override Task<GetConnectedViewersReply> GetConnectedViewers(GetConnectedViewersRequest request, ServerCallContext context)
        {
            var reply = Kernel.ProjectInfo.LicenseInfo.GetConnectedViewers(request.Formatted);
            var response = new GetConnectedViewersReply()
            {
                Viewers = { reply}
            };

            return Task.FromResult(response);
        }

        /// <summary>
        /// Both disconnect calls return an empty reply, so the caller gets no result from the
        /// helper.
        /// </summary>
        public override Task<DisconnectViewerByIpReply> DisconnectViewerByIp(DisconnectViewerByIpRequest request, ServerCallContext context)
        {
            Kernel.Helpers.ClientsHelper.DisconnectViewerByIp(request.Ip);
            var response = new DisconnectViewerByIpReply()
            {
                
            };

            return Task.FromResult(response);
        }

        public override Task<DisconnectViewerByIdReply> DisconnectViewerById(DisconnectViewerByIdRequest request, ServerCallContext context)
        {
            Kernel.Helpers.ClientsHelper.DisconnectViewerById(request.Id);
            var response = new DisconnectViewerByIdReply()
            {

            };

            return Task.FromResult(response);
        }

        public override async Task CheckCommandsFromRuntimeStream(CheckCommandsFromRuntimeStreamRequest request, IServerStreamWriter<CheckCommandsFromRuntimeStreamReply> responseStream, ServerCallContext context)
        {
            RuntimeCommandsEnum command = RuntimeCommandsEnum.None;
            String id = null;
            // A fresh object per call marks this stream as the slot's owner, so the finally block
            // can tell whether a newer stream for the same id has taken over.
            object owner = new object();
            try
            {
                id = request.Id;

                if (connectedRuntimes == null)
                {
                    connectedRuntimes = new Dictionary<string, RuntimeCommandsEnum>();
                }

                lock (connectedRuntimes)
                {
                    // A reconnect with an existing id resets the slot to None and takes ownership,
                    // which discards any command still pending from before.
                    if (connectedRuntimes.ContainsKey(id) == false)
                    {
                        connectedRuntimes.Add(id, RuntimeCommandsEnum.None);
                    }
                    else
                    {
                        connectedRuntimes[id] = RuntimeCommandsEnum.None;
                    }
                    connectedRuntimeOwners[id] = owner;
                }

                while (!context.CancellationToken.IsCancellationRequested)
                {
                    command = RuntimeCommandsEnum.None;
                    // If the lock is busy, this pass reads nothing and command stays None, so the
                    // check waits for the next cycle.
                    if (System.Threading.Monitor.TryEnter(connectedRuntimes))
                    {
                        try
                        {
                            try
                            {
                                connectedRuntimes.TryGetValue(id, out command);
                            }
                            catch { }
                        }
                        finally
                        {
                            System.Threading.Monitor.Exit(connectedRuntimes);
                        }
                    }

                    // The reset keeps a command queued between the read and the reset.
                    if (command != RuntimeCommandsEnum.None)
                    {
                        lock (connectedRuntimes)
                        {
                            // Example: command A is read, then command B is set before this lock;
                            // current is B, not A, so B stays and is sent on the next pass.
                            if (connectedRuntimes.TryGetValue(id, out RuntimeCommandsEnum current) && current == command)
                                connectedRuntimes[id] = RuntimeCommandsEnum.None;
                        }

                        var response = new CheckCommandsFromRuntimeStreamReply()
                        {
                            Command = (Int32)command
                        };

                        await responseStream.WriteAsync(response);

                    }

                    // A queued command can wait up to about half a second, plus any write time,
                    // before it is sent.
                    System.Threading.Thread.Sleep(500);
                }
            }
            catch (Exception ex)
            {
                // Any failure, including a failed write, ends the stream after logging, and the
                // finally block still runs.
                _logger?.LogError(ex, "Runtime command stream failed.");
            }
            finally
            {
                // Making sure the client is removed
                lock (connectedRuntimes)
                {
                    // On cancellation or any error, the id's slot is removed, so later commands
                    // for it are dropped by ExecuteCommandEvent until the runtime reconnects. A
                    // newer stream for the same id keeps its slot.
                    if (connectedRuntimeOwners.TryGetValue(id, out object currentOwner) && currentOwner == owner)
                    {
                        connectedRuntimeOwners.Remove(id);
                        connectedRuntimes.Remove(id);
                    }
                }
            }
        }

        #endregion
        #region Private functions

        /// <summary>
        /// Runs through ClientsHelper's registration. It only updates ids with an open stream, so
        /// commands for unknown ids are ignored, and any exception is swallowed.
        /// </summary>
        private void ExecuteCommandEvent(RuntimeCommandsEnum command, String id)
        {
            try
            {
                lock (connectedRuntimes)
                {
                    if (connectedRuntimes.ContainsKey(id))
                    {
                        connectedRuntimes[id] = command;
                    }
                }
            }
            catch { }
        }

        #endregion
    }
}
