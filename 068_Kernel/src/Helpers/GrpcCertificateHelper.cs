using ConfigSuite.Configuration;
using Grpc.Core;
using Grpc.Net.Client;
using Grpc.Net.Client.Configuration;
using System;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Net.Security;
using System.Security.Cryptography.X509Certificates;

namespace Kernel.Helpers
{
    public abstract class GrpcCertificateHelper
    {
        /// <summary>
        /// Create a new general overall use channel for GRPC, 
        /// will be closed upon shutdown, otherwise shared by the kernel
        /// and not reset unless closed.
        /// </summary>
        /// <param name="retry">Should automatic retries be enabled.</param>
        /// <returns>New channel, or reference to existing channel.</returns>
        public static GrpcChannel CreateGrpcChannel(bool retry = false)
        {
            string address = GetGrpcChannelAddress();
            if (_channel != null && _channel.Target == address)
            {
                return _channel;
            }

            string url = "https://" + address + "/";
            lock (_grpcSyncLock)
            { // lock since close channel may be called by something else like scobot spindle with kernel
                if (_channel != null && _channel.Target == address)
                {
                    return _channel;
                }

                if (_channel != null)
                {
                    // close any existing connection and recreate if connect to a new system requested
                    _channel.Dispose();
                }

                _channel = CreateGrpcChannel(url, retry);
            }

            return _channel;
        }

        public static GrpcChannel CreateNewGrpcChannel(TimeSpan timeout)
        {
            string address = GetGrpcChannelAddress();

            return CreateGrpcChannel("https://" + address + "/", false, timeout);
        }

        private static string GetGrpcChannelAddress()
        {
            string address;
            if (ConfigSuite.RuntimeConfiguration.Program.IsLocal)
            {
                address = "localhost:" + SmartViewPorts.GrpcServerPort;
            }
            else
            {
                address = ConfigSuite.RuntimeConfiguration.Program.RemoteIP + ":" + SmartViewPorts.GrpcServerPort;
            }

            return address;
        }

        /// <summary>
        /// Close the grpc channel, should not be called generally. called on 
        /// process close.
        /// </summary>
        /// <remarks
        /// Since the async call can hang create a run wait, the channel is disposed
        /// anyway and the process exits. So if it hangs, whatever...
        /// </remarks>
        public static void CloseGrpcChannel()
        {
            //locked because the scobot spindle interleives grpc calls with kernel calls
            lock (_grpcSyncLock)
            {
                if (_channel != null)
                {
                    var t = _channel.ShutdownAsync();
                    try
                    {
                        t.Wait(60000);
                    }
                    catch
                    {
                        return;
                    }
                    finally
                    {
                        _channel.Dispose();
                        _channel = null;
                    }
                }
            }
        }

        /// <summary>
        /// Create New grpc channel at address specified and with/without retry.
        /// </summary>
        /// <remarks>
        /// Be aware that using ForAddress here sets the scheme to https.
        /// Leaving ForAddress out of it and directly constructing GrpcChannel sets the scheme to http.
        /// </remarks>
        /// <param name="address"></param>
        /// <param name="retry"></param>
        /// <param name="timeout"></param>
        /// <returns></returns>
        public static GrpcChannel CreateGrpcChannel(string address, bool retry, TimeSpan? timeout = null)
        {
            // mostly defaults (only important since when retry is true)
            MethodConfig methodConfig = null;
            if (retry)
            {
                methodConfig = new MethodConfig
                {
                    Names = { MethodName.Default },
                    RetryPolicy = new RetryPolicy
                    {
                        MaxAttempts = 3,
                        InitialBackoff = TimeSpan.FromSeconds(1),
                        MaxBackoff = TimeSpan.FromSeconds(5),
                        BackoffMultiplier = 1.5,
                        RetryableStatusCodes = { StatusCode.Unavailable }
                    }
                };
            }
            return GrpcChannel.ForAddress(address, new GrpcChannelOptions
            {
                HttpClient = CreateHttpClient(timeout),
                ServiceConfig = methodConfig == null ? null : new ServiceConfig { MethodConfigs = { methodConfig } },
                MaxSendMessageSize = null,
                MaxReceiveMessageSize = null
            });
        }


        static readonly object _grpcSyncLock = new object();
        static GrpcChannel _channel = null;

        public static GrpcChannel CreateGrpcChannelInsecure()
        {
            
            var httpClientHandler = new HttpClientHandler();

            //Server certificates are checked under the same rules as the kernel channel.
            httpClientHandler.ServerCertificateCustomValidationCallback = ValidationClientCertificate;
            
            return GrpcChannel.ForAddress("https://192.168.1.123:5002", new GrpcChannelOptions
            { HttpHandler = httpClientHandler });
        }

        /// <summary>
        /// Constructs a properly authenticated http client for use with grpc.
        /// </summary>
        /// <param name="timeout"></param>
        /// <returns></returns>
        private static HttpClient CreateHttpClient(TimeSpan? timeout = null)
        {
            var certPath = Paths.AppendInstallPath("certs" + Path.DirectorySeparatorChar + "SmartViewGrpcClient.pfx");

            var handler = new HttpClientHandler();
            var clientCert = new X509Certificate2(certPath, "<certificate-password>");
            handler.ClientCertificates.Add(clientCert);
            handler.ServerCertificateCustomValidationCallback = ValidationClientCertificate;
            HttpClient certifiedClient = new HttpClient(handler);

            if (timeout != null)
            {
                certifiedClient.Timeout = timeout.Value;
            }

            return certifiedClient;
        }

        public static GrpcChannel CreateRemoteToolsChannel(string ip, int port)
        {
            return GrpcChannel.ForAddress($"https://{ip}:{port}", new GrpcChannelOptions
            {
                HttpClient = CreateHttpClientRemoteTools(),
                MaxSendMessageSize = null,
                MaxReceiveMessageSize = null
            });
        }

        public static HttpClient CreateHttpClientRemoteTools()
        {
            var certPath = Paths.AppendInstallPath("certs\\RemoteToolsClient.pfx");

            var handler = new HttpClientHandler();
            var clientCert = new X509Certificate2(certPath, "<certificate-password>");
            handler.ClientCertificates.Add(clientCert);
            handler.ServerCertificateCustomValidationCallback = ValidationRemoteToolsClientCertificate;
            return new HttpClient(handler);
        }

        /// <summary> remote tools service generally operates on eth1 so Probably not certificate validation.</summary>
        private static bool ValidationRemoteToolsClientCertificate(
            HttpRequestMessage arg1,
            X509Certificate2 arg2,
            X509Chain arg3,
            SslPolicyErrors arg4)
        {
            return CertificateIsValid(arg2, arg3, arg4, "RemoteToolsService");
        }

        /// <summary>
        /// Under eth1 (where Program.RemoteIP is) there is no certificate validation
        /// so as long as one is sent, it is accepted as valid.
        /// Possible that a certificate of some sort is required, otherwise the call will fail.
        /// </summary>
        /// <param name="arg1">HttpRequestMessage</param>
        /// <param name="arg2">Cert</param>
        /// <param name="arg3">Chain</param>
        /// <param name="arg4">Errors</param>
        /// <returns>True to accept the certificate, false to deny it.</returns>
        private static bool ValidationClientCertificate(
            HttpRequestMessage arg1,
            X509Certificate2 arg2,
            X509Chain arg3,
            SslPolicyErrors arg4)
        {
            return CertificateIsValid(arg2, arg3, arg4, "GrpcServer");
        }

        /// <summary>
        /// Under eth1 (where Program.RemoteIP is) there is no certificate validation
        /// so as long as one is sent, it is accepted as valid.
        /// Possible that a certificate of some sort is required, otherwise the call will fail.
        /// </summary>
        /// <param name="certificate">Cert</param>
        /// <param name="certChain">Chain</param>
        /// <param name="sslErrors">Errors</param>
        /// <returns>True to accept the certificate, false to deny it.</returns>
        public static bool ValidationRemoteToolsClientCertificate(
            X509Certificate2 certificate,
            X509Chain certChain,
            SslPolicyErrors sslErrors)
        {
            return CertificateIsValid(certificate, certChain, sslErrors, "RemoteToolsClient");
        }

        /// <summary>
        /// Under eth1 (where Program.RemoteIP is) there is no certificate validation
        /// so as long as one is sent, it is accepted as valid.
        /// Possible that a certificate of some sort is required, otherwise the call will fail.
        /// </summary>
        /// <param name="certificate">Cert</param>
        /// <param name="certChain">Chain</param>
        /// <param name="sslErrors">Errors</param>
        /// <returns>True to accept the certificate, false to deny it.</returns>
        public static bool ValidationClientCertificate(
            X509Certificate2 certificate,
            X509Chain certChain,
            SslPolicyErrors sslErrors)
        {
            return CertificateIsValid(certificate, certChain, sslErrors, "GrpcClient");
        }

        private static bool CertificateIsValid(X509Certificate2 certificate, X509Chain certChain, SslPolicyErrors sslErrors, string certName)
        {
            // if no errors the certificate is accepted right away.
            if (sslErrors == SslPolicyErrors.None)
            {
                return true;
            }

            // A self-certifying certificate otherwise has an unresolvable chain,
            // so only this specific self-signed certificate is accepted.
            if (certChain.ChainStatus.Length == 1)
            {
                if (sslErrors == SslPolicyErrors.RemoteCertificateChainErrors || certificate.Subject == certificate.Issuer)
                {
                    if (certChain.ChainStatus[0].Status == X509ChainStatusFlags.UntrustedRoot)
                    {
                        if (certificate.SubjectName.RawData.SequenceEqual(certificate.IssuerName.RawData))
                        {
                            if (certificate.GetNameInfo(X509NameType.SimpleName, false) == "Quamelin")
                            {
                                if (certificate.GetNameInfo(X509NameType.EmailName, false) == "info@quamelin.com")
                                {
                                    return true;
                                }
                            }
                        }
                    }
                }
            }

            return false;
        }
    }
}
