/*
 * Queries a Data Exchange endpoint's status over gRPC and returns a BrokerStatusSnapshot, with an
 * error message set whenever the status is not connected. GetStatus first checks the connection
 * settings and returns a disconnected snapshot without any network call if one fails. Otherwise it
 * builds an address with BuildAddress and reuses one channel per address from a shared static
 * cache guarded by a single lock. Replies are mapped by DataExchangeGrpcStatusMapper, and
 * exceptions from the call are caught and turned into text. ClearCachedChannels disposes and drops
 * every cached channel.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Grpc.Core;
using Grpc.Net.Client;
using GrpcProto.Protos;
using Kernel.Helpers;
using ServiceCommonTypes.DataExchange;

namespace Kernel.DataExchange
{
    public abstract class DataExchangeStatusClient
    {
        private static readonly object ChannelSync = new();
        private static readonly Dictionary<string, GrpcChannel> Channels = new(StringComparer.OrdinalIgnoreCase);

        public static BrokerStatusSnapshot GetStatus(BrokerConnectionInfo connection, out string errorMessage)
        {
            errorMessage = "";

            if (connection == null)
            {
                errorMessage = "Data Exchange connection is required.";
                return new BrokerStatusSnapshot { Connected = false };
            }

            if (!connection.Enabled)
            {
                errorMessage = "Data Exchange connection is disabled.";
                return new BrokerStatusSnapshot { Connected = false };
            }

            if (!connection.UseTls)
            {
                errorMessage = "SmartView gRPC Data Exchange status requires TLS and client certificates.";
                return new BrokerStatusSnapshot { Connected = false };
            }

            // An empty or whitespace protocol is accepted as GrpcSmartView; any other value is
            // rejected before a network call.
            if (!string.IsNullOrWhiteSpace(connection.Protocol)
                && !string.Equals(connection.Protocol, "GrpcSmartView", StringComparison.OrdinalIgnoreCase))
            {
                errorMessage = $"Status for protocol '{connection.Protocol}' is reserved for the Sparkplug catalog phase.";
                return new BrokerStatusSnapshot { Connected = false };
            }

            try
            {
                var client = new GrpcProto.Protos.DataExchange.DataExchangeClient(GetOrCreateChannel(BuildAddress(connection)));
                // The deadline bounds this call to ten seconds; running past it raises an
                // RpcException, which is described below.
                var reply = client.GetStatus(new GetStatusRequest(), deadline: DateTime.UtcNow.AddSeconds(10));
                var snapshot = DataExchangeGrpcStatusMapper.FromReply(reply);

                if (!snapshot.Connected)
                {
                    errorMessage = DescribeDisconnectedReply(snapshot);
                }
                return snapshot;
            }
            catch (RpcException exception)
            {
                errorMessage = DescribeRpcException(exception);
                return new BrokerStatusSnapshot { Connected = false };
            }
            catch (Exception exception)
            {
                errorMessage = exception.Message;
                return new BrokerStatusSnapshot { Connected = false };
            }
        }

        public static string BuildAddress(BrokerConnectionInfo connection)
        {
            if (connection == null)
            {
                return "";
            }

            var scheme = connection.UseTls ? "https" : "http";
            return $"{scheme}://{connection.Host}:{connection.Port}/";
        }

        public static void ClearCachedChannels()
        {
            // Holding the lock keeps GetOrCreateChannel from handing out a channel while it is
            // being disposed and removed.
            lock (ChannelSync)
            {
                foreach (var channel in Channels.Values)
                {
                    channel.Dispose();
                }

                Channels.Clear();
            }
        }

        private static GrpcChannel GetOrCreateChannel(string address)
        {
            // Lookup and insert share one lock, so concurrent first calls for the same address
            // create only one channel.
            lock (ChannelSync)
            {
                if (!Channels.TryGetValue(address, out var channel))
                {
                    channel = GrpcCertificateHelper.CreateGrpcChannel(address, false, Timeout.InfiniteTimeSpan);
                    Channels[address] = channel;
                }

                return channel;
            }
        }

        private static string DescribeDisconnectedReply(BrokerStatusSnapshot snapshot)
        {
            if (snapshot?.Diagnostics == null || snapshot.Diagnostics.Count == 0)
            {
                return "Data Exchange status endpoint returned disconnected status.";
            }

            // Joins at most the first three non-blank diagnostics, so ["a", "", "b"] gives "a; b";
            // if all are blank the message is an empty string.
            return string.Join("; ", snapshot.Diagnostics.Where(item => !string.IsNullOrWhiteSpace(item)).Take(3));
        }

        private static string DescribeRpcException(RpcException exception)
        {
            var status = exception.Status;
            // Falls back to the exception message when the status detail is blank, giving text
            // such as StatusCode=DeadlineExceeded, Detail="...".
            var detail = string.IsNullOrWhiteSpace(status.Detail) ? exception.Message : status.Detail;

            return $"StatusCode={exception.StatusCode}, Detail=\"{detail}\"";
        }
    }
}
