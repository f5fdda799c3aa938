/*
 * Streams each client's pending tag state changes over a gRPC server stream by polling a shared
 * dictionary, ClientChangedStates, keyed by the request Id. Each pass takes a snapshot of that
 * client's pending states and empties the list under a lock, then writes the snapshot to the
 * stream outside the lock. The client is removed when the call is cancelled or fails.
 */
using ConfigSuite;
using Google.Protobuf;
using Grpc.Core;
using GrpcProto.Protos;
using GrpcService.Helpers;
using GrpcService.HelpersGrpc;
using GrpcService.Other;
using Kernel;
using Kernel.Helpers;
using Kernel.Messages;
using Kernel.Events;
using Kernel.Tag;
using Kernel.Variants;
using Microsoft.AspNetCore.Http.Features;
using Microsoft.VisualBasic;
using ProtoBuf;
using Vlc.DotNet.Core;
using Vlc.DotNet.Core.Interops;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Threading;
using System.Threading.Tasks;
using static System.Runtime.InteropServices.JavaScript.JSType;
using ServiceCommonTypes.Tags;
using ArchiveReportTxt;
using ServiceCommonTypes.Report;

namespace GrpcService.Services
{
    public partial class TagsService : GrpcProto.Protos.Tags.TagsBase
    {
        /// <summary>
        /// Подписка на изменения состояния тэгов клиента. Записывает поток для клиента с ID.
        /// </summary>
        private static class TagSubscription
        {
            /// <summary>
            /// Удалить все записи для клиента Id.
            /// </summary>
            public static Kernel.Tag.TagManager.RemoveEventSubscribe RemoveSubscribe;
        }

        public override async Task CheckTagsChangedStream(CheckTagsChangedStreamRequest request, IServerStreamWriter<CheckTagsChangedStreamReply> responseStream, ServerCallContext context)
        {
            string? userinfoid = request.Id;

            try
            {
                while (!context.CancellationToken.IsCancellationRequested)
                {
                    List<StateInfoWithTypeServer>? data = null;

                    // The copy and clear must happen together under the lock so that no state is
                    // added between them and lost.
                    lock(ClientChangedStates)
                    {
                        if (ClientChangedStates.ContainsKey(userinfoid))
                        {
                            List<StateInfoWithTypeServer> pending = ClientChangedStates[userinfoid];
                            if (pending.Count > 0)
                            {
                                // Copying lets the write run after the lock is released, and
                                // clearing the pending list means each state is sent only once.
                                data = new List<StateInfoWithTypeServer>(pending);
                                pending.Clear();
                            }
                        }
                        else
                        {
                            // On the first pass the client is registered with an empty list, so
                            // later changes can be collected for it.
                            ClientChangedStates.Add(userinfoid, new List<StateInfoWithTypeServer>());
                        }
                    }

                    if (data != null)
                    {
                        CheckTagsChangedStreamReply information = new()
                        {
                            Info = { HelpersGrpc.ConvertProtobuf.ConvertToListStateInfoWithTypeServerProto(data) },
                        };

                        // The write is awaited outside the lock, so a slow client does not hold up
                        // other users of the dictionary.
                        await responseStream.WriteAsync(information);

                        // The states are already converted to protobuf, so they are disposed after
                        // sending.
                        foreach (StateInfoWithTypeServer state in data)
                            state.Dispose();
                        data.Clear();
                    }

                    // This pause of about a millisecond keeps the polling loop from spinning
                    // without a break.
                    Thread.Sleep(1);
                }

            }
            catch (Exception ex)
            {
                RuntimeLogger.Log(ProjectSettings.LogLevel.MessageSeverity.Error, RuntimeSource.GrpcService, $"CheckTagsChangedStream exception: {ex.Message}.\n{ex.StackTrace}");
            }
            finally
            {
                // This runs after both cancellation and an exception, so the client's entry is
                // removed either way.
                RemoveClient(userinfoid);
            }
        }
    }
}
