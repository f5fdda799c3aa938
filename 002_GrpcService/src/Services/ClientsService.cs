/*
 * Exposes viewer management over gRPC and relays commands raised by the runtime to connected
 * viewers. Listing and disconnect calls pass straight to kernel helpers. For command relay, each
 * viewer opens a server stream that registers a command slot under its id in a static dictionary.
 * The kernel's execute-command event, subscribed by the first constructed instance, writes a
 * command into that slot only if the id is registered. The stream polls the slot every half
 * second, sends any command other than None and resets the slot. When the stream ends, it removes
 * the slot only if it still owns it.
 */
using GrpcProto.Protos;

namespace GrpcService.Services
{
    public class ClientsService : Clients.ClientsBase
    {
        private readonly ILogger<HelpersService> _logger;
        
        #region variables

        /// <summary>
        /// Static, so the kernel event is subscribed once by the first instance rather than by
        /// every instance constructed.
        /// </summary>
        private static bool registeredEventExecuteCommands = false;
        /// <summary>
        /// Holds the pending command for each viewer id, with None meaning nothing is waiting. This
        /// dictionary is also the lock object guarding both dictionaries.
        /// </summary>
        private static Dictionary<string, Kernel.Helpers.RuntimeCommandsEnum> runtimeCommands = new();
        /// <summary>
        /// Maps a viewer id to the stream that currently owns its entry in runtimeCommands.
        /// </summary>
        private static Dictionary<string, object> runtimeCommandOwners = new();
        #endregion

        #region constructors
        public ClientsService(ILogger<HelpersService> logger)
        {
            if (this._logger == null)
            {
                this._logger = logger;

                if (registeredEventExecuteCommands == false)
                {
                    Kernel.Helpers.ClientsHelper.RegisterExecuteCommandEvent(ClientsHelper_ExecuteCommand);
                    registeredEventExecuteCommands = true;
                }
            }
        }
        #endregion

        public override Task<GetConnectedViewersReply> GetConnectedViewers(GetConnectedViewersRequest request, ServerCallContext context)
        {
            var l = Kernel.ProjectInfo.LicenseInfo.GetConnectedViewers(request.Formatted);

            return Task.FromResult(new GetConnectedViewersReply() { Viewers = { l } });
        }

        public override Task<DisconnectViewerByIpReply> DisconnectViewerByIp(DisconnectViewerByIpRequest request, ServerCallContext context)
        {
            Kernel.Helpers.ClientsHelper.DisconnectViewerByIp(request.Ip);

            return Task.FromResult(new DisconnectViewerByIpReply() { });
        }

        public override Task<DisconnectViewerByIdReply> DisconnectViewerById(DisconnectViewerByIdRequest request, ServerCallContext context)
        {
            Kernel.Helpers.ClientsHelper.DisconnectViewerById(request.Id);

            return Task.FromResult(new DisconnectViewerByIdReply() { });
        }

        /// <summary>
        /// Check commands from runtime
        /// </summary>
        public override async Task CheckCommandsFromRuntimeStream(CheckCommandsFromRuntimeStreamRequest request, IServerStreamWriter<CheckCommandsFromRuntimeStreamReply> responseStream, ServerCallContext context)
        {
            var id = request.Id;
            // Acts as a unique token for this stream. If the same id reconnects, the newer stream
            // overwrites the owner, so the older stream's cleanup leaves the new entry alone.
            var owner = new object();

            try
            {
                if (runtimeCommands == null)
                    runtimeCommands = new();

                // Reconnecting with an existing id resets its slot to None, which drops any
                // command still queued for the previous stream.
                lock (runtimeCommands)
                {
                    if (runtimeCommands.ContainsKey(id))
                        runtimeCommands[id] = Kernel.Helpers.RuntimeCommandsEnum.None;
                    else
                        runtimeCommands.Add(id, Kernel.Helpers.RuntimeCommandsEnum.None);
                    runtimeCommandOwners[id] = owner;
                }

                while (true)
                {
                    var cancellationToken = context.CancellationToken;

                    if (cancellationToken.IsCancellationRequested)
                        break;

                    var command = Kernel.Helpers.RuntimeCommandsEnum.None;

                    // This is a non-blocking read: if another thread holds the lock, the pass sees
                    // None and retries after the sleep.
                    if (Monitor.TryEnter(runtimeCommands))
                    {
                        try
                        {
                            runtimeCommands.TryGetValue(id, out command);
                        }
                        catch { }
                        finally
                        {
                            Monitor.Exit(runtimeCommands);
                        }
                    }

                    if (command != Kernel.Helpers.RuntimeCommandsEnum.None)
                    {
                        // The slot is reset only if it still holds the command just read, so a
                        // different command stored by the event handler in between is kept for the
                        // next pass.
                        lock (runtimeCommands)
                            if (runtimeCommands.TryGetValue(id, out var current) && current == command)
                                runtimeCommands[id] = Kernel.Helpers.RuntimeCommandsEnum.None;

                        var reply = new CheckCommandsFromRuntimeStreamReply { Command = (int)command };

                        await responseStream.WriteAsync(reply);
                    }

                    // Sets the polling interval, so a stored command waits up to about half a
                    // second before it is sent.
                    Thread.Sleep(500);
                }
            }
            catch
            {

            }
            finally
            {
                // Runs on cancellation and on any exception, including a failed write.
                lock (runtimeCommands)
                {
                    if (runtimeCommandOwners.TryGetValue(id, out var currentOwner) && currentOwner == owner)
                    {
                        runtimeCommandOwners.Remove(id);
                        if (runtimeCommands.ContainsKey(id))
                            runtimeCommands.Remove(id);
                    }
                }
            }
        }


        #region event handlers

        private void ClientsHelper_ExecuteCommand(Kernel.Helpers.RuntimeCommandsEnum command, string id)
        {
            lock (runtimeCommands)
            {
                // Commands for ids with no open stream are discarded, not queued.
                if (!runtimeCommands.ContainsKey(id))
                    return;

                runtimeCommands[id] = command;
            }
        }
        #endregion
    }
}
