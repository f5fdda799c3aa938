/*
 * Downloads history and recipe data over server-streaming gRPC calls on Client, turning each
 * streamed message's items into a dictionary of HistoryItem arrays. Each dictionary is handed to
 * the onProcessHistItemRedundancy handler, if one is set. Both methods are async void, so callers
 * start them without waiting and cannot catch their exceptions. The methods differ in how they
 * reset currentConnection.
 */
using Google.Protobuf.WellKnownTypes;
using Grpc.Core;
using GrpcProto.Protos;
using Kernel.History;
using Kernel.Helpers;
using System;
using System.Collections.Generic;
using System.Runtime.ExceptionServices;
using Kernel.CommunicationCommon;

namespace Kernel.AppClient;
public partial class MasterListenerClientHelper
{
    private async void DownloadParcialHistoryFiles(List<string> tagNames, DateTime startDate, DateTime endDate)
    {
        try
        {
            var client = this.Client;
            using var reply = client.DownloadParcialHistoryFilesStream(new DownloadParcialHistoryFilesRequest()
            {
                TagNames = { tagNames.ToArray() },

                StartDate = Timestamp.FromDateTime(startDate.ToUniversalTime()),
                EndDate = Timestamp.FromDateTime(endDate.ToUniversalTime()),
            });

            try
            {
                await foreach (var response in reply.ResponseStream.ReadAllAsync())
                {
                    // A null result skips the handler for this message, and reading continues with
                    // the next one.
                    Dictionary<string, HistoryItem[]> dic = ProtobufConverter.ConvertToDicHistoryItems(response.Items);

                    if (dic != null)
                    {
                        // Copying the delegate to a local means an unsubscribe between the null
                        // check and Invoke cannot cause a null reference.
                        OnProcessHistItemRedundancyHandler del = onProcessHistItemRedundancy;
                        if (del != null)
                            del.Invoke(dic);
                    }
                }
            }
            catch (Exception ex)
            {
                this.currentConnection = null;
            }
        }
        catch (Exception ex)
        {
            // Handles failures before streaming starts, such as reading Client or opening the
            // call.
            this.currentConnection = null;
        }
    }

    private async void DownloadRecipeFiles(List<string> paths)
    {
        try
        {
            var client = this.Client;
            using var reply = client.DownloadRecipeFilesStream(new DownloadRecipeFilesRequest()
            {
                FilesPath = { paths.ToArray() },
            });

            try
            {
                await foreach (var response in reply.ResponseStream.ReadAllAsync())
                {
                    Dictionary<string, HistoryItem[]> dic = null;
                    try
                    {
                        // If conversion throws, dic stays null and the handler is still invoked
                        // with null.
                        dic = ProtobufConverter.ConvertToDicHistoryItems(response.Items);
                    }
                    catch (Exception ex)
                    {
                    }

                    OnProcessHistItemRedundancyHandler del = onProcessHistItemRedundancy;
                    if (del != null)
                        del.Invoke(dic);
                }
            }
            finally
            {
                // Runs whether the stream ends normally or fails, so every recipe download leaves
                // currentConnection null.
                this.currentConnection = null;
            }
        }
        catch (Exception ex)
        {
        }
    }
}
