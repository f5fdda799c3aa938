/*
 * Builds gRPC channels over HTTPS that present a client certificate from the install directory and
 * check the server certificate with a custom callback. CreateGrpcChannel(bool) keeps one shared
 * channel in _instance, guarded by _objLock, and rebuilds it when the local or remote address
 * changes. CloseGrpcChannel shuts that channel down and clears it. CreateNewGrpcChannel and
 * CreateRemoteToolsChannel return fresh channels that the caller owns. All validation callbacks
 * funnel into one ValidationCertificate overload, which accepts an error-free certificate or a
 * self-issued one whose only chain problem is an untrusted root and whose names match fixed
 * values.
 */
using System;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Net.Security;
using System.Security.Cryptography.X509Certificates;
using System.Threading;
using ConfigSuite.Configuration;
using ConfigSuite.Internationalization;
using Grpc.Core;
using Grpc.Net.Client;
using Grpc.Net.Client.Configuration;
using Kernel.Exceptions;
using Kernel.Properties;
using static ConfigSuite.RuntimeConfiguration.Program;

namespace Kernel.Helpers
{
    public abstract class GrpcCertificateHelper
    {
        /// <summary>
        /// Shared channel handed out by CreateGrpcChannel(bool); it is replaced or disposed only
        /// while _objLock is held.
        /// </summary>
        private static GrpcChannel _instance;
        private static readonly object _objLock;

        public static GrpcChannel CreateGrpcChannel(bool retry = false)
        {
            var address = InternalCreateAddress();
            // Fast path without the lock: a cached channel is reused while its Target equals the
            // current host:port, so switching IsLocal or RemoteIP makes the next call build a new
            // one.
            if (_instance == null || _instance.Target != address)
            {
                var u = "https://" + address + "/";
                var lockObj = _objLock;
                var isTaken = false;
                try
                {
                    Monitor.Enter(lockObj, ref isTaken);
                    // Checked again under the lock because another thread may have built a
                    // matching channel between the first test and Monitor.Enter.
                    if (_instance != null && _instance.Target == address)
                        return _instance;
                    // The channel for the old address is disposed before it is replaced.
                    if (_instance != null)
                        _instance.Dispose();
                    _instance = CreateGrpcChannel(u, retry);
                }
                finally
                {
                    // The lock is released only if Enter actually acquired it.
                    if (isTaken)
                        Monitor.Exit(lockObj);
                }
            }

            return _instance;
        }

        /// <summary>
        /// Not cached and built without retry; the timeout goes to the underlying HttpClient and
        /// the caller disposes the channel.
        /// </summary>
        public static GrpcChannel CreateNewGrpcChannel(TimeSpan timeout)
        {
            var h = InternalCreateAddress();
            return CreateGrpcChannel("https://" + h + "/", false, timeout);
        }

        private static string InternalCreateAddress()
        {
            string addr;
            // Remote mode targets RemoteIP and local mode targets localhost, both on the same gRPC
            // port; for example, port 5000 gives "localhost:5000".
            if (!IsLocal)
                addr = RemoteIP + ":" + SmartViewPorts.GrpcServerPort;
            else
                addr = "localhost" + ":" + SmartViewPorts.GrpcServerPort;
            return addr;
        }

        public static void CloseGrpcChannel()
        {
            var lockObj = _objLock;
            var isTaken = false;
            try
            {
                Monitor.Enter(lockObj, ref isTaken);
                if (_instance != null)
                {
                    // Shutdown waits at most 60,000 ms. A timeout or fault is swallowed, and the
                    // finally block still disposes the channel and clears the field, so the next
                    // CreateGrpcChannel call starts fresh.
                    var t = _instance.ShutdownAsync();
                    try
                    {
                        t.Wait(60 * 1000);
                    }
                    catch
                    {
                        // ignore
                    }
                    finally
                    {
                        _instance.Dispose();
                        _instance = null;
                    }
                }
            }
            finally
            {
                if (isTaken)
                    Monitor.Exit(lockObj);
            }
        }

        public static GrpcChannel CreateGrpcChannel(string address, bool retry, TimeSpan? timeout = default)
        {
            MethodConfig methodConfig = default;
            // With retry, every method gets up to 3 attempts in total and retries only on
            // Unavailable. The backoff ceiling starts at 1 s and grows by 1.5 times per retry (1
            // s, then 1.5 s), never above 5 s.
            if (retry)
            {
                // Adds a retry policy to all methods.
                methodConfig = new MethodConfig
                {
                    Names = {MethodName.Default},
                    RetryPolicy = new RetryPolicy
                    {
                        MaxAttempts = 3,
                        InitialBackoff = TimeSpan.FromSeconds(1),
                        MaxBackoff = TimeSpan.FromSeconds(5),
                        BackoffMultiplier = 1.5,
                        RetryableStatusCodes = {StatusCode.Unavailable}
                    }
                };
            }

            // Without retry, methodConfig stays null and no service config is attached.
            var channel = GrpcChannel.ForAddress(address, new GrpcChannelOptions
            {
                HttpClient = InternalCreateHttpClient(timeout),
                ServiceConfig = methodConfig == null
                    ? null
                    : new ServiceConfig { MethodConfigs = { methodConfig } },
                MaxSendMessageSize = default,
                MaxReceiveMessageSize = default
            });
            return channel;
        }

        public static GrpcChannel CreateGrpcChannelInsecure()
        {
            var address = "https://192.168.1.123:5002";
            var httpHandler = new HttpClientHandler();
            httpHandler.ServerCertificateCustomValidationCallback = ValidationCertificate;
            var channel = GrpcChannel.ForAddress(address, new GrpcChannelOptions { HttpHandler = httpHandler });
            return channel;
        }

        private static HttpClient InternalCreateHttpClient(TimeSpan? timeout = default)
        {
            // The client certificate is loaded again on every call, so each channel gets its own
            // handler and certificate.
            var pathToCombineWithInstallPath = $"certs{Path.DirectorySeparatorChar}SmartViewGrpcClient.pfx";
            var path = Paths.AppendInstallPath(pathToCombineWithInstallPath);
            var httpClientHandler = new HttpClientHandler();

            var cert = new X509Certificate2(path, "<certificate-password>");
            httpClientHandler.ClientCertificates.Add(cert);
            httpClientHandler.ServerCertificateCustomValidationCallback = ValidationCertificate;
            var httpClient = new HttpClient(httpClientHandler);
            // A null timeout leaves HttpClient's default in place.
            if (timeout != null)
                httpClient.Timeout = timeout.Value;
            return httpClient;
        }

        /// <summary>
        /// Same pattern as the main channel, but with the RemoteTools certificate and validator, no
        /// retry and no caching.
        /// </summary>
        public static GrpcChannel CreateRemoteToolsChannel(string ip, int port)
        {
            var channel = GrpcChannel.ForAddress($"https://{ip}:{port}", new GrpcChannelOptions
            {
                HttpClient = CreateHttpClientRemoteTools(),
                MaxSendMessageSize = default,
                MaxReceiveMessageSize = default
            });

            return channel;
        }

        public static HttpClient CreateHttpClientRemoteTools()
        {
            var pathToCombineWithInstallPath = $"certs{Path.DirectorySeparatorChar}RemoteToolsClient.pfx";
            var path = Paths.AppendInstallPath(pathToCombineWithInstallPath);
            var httpClientHandler = new HttpClientHandler();

            var cert = new X509Certificate2(path, "<certificate-password>");
            httpClientHandler.ClientCertificates.Add(cert);
            httpClientHandler.ServerCertificateCustomValidationCallback = ValidationRemoteToolsService;
            var httpClient = new HttpClient(httpClientHandler);
            return httpClient;
        }

        /// <summary>
        /// Matches the handler callback shape: the first argument, the request, is ignored and the
        /// rest is passed on.
        /// </summary>
        private static bool ValidationRemoteToolsService(object sender, object certificate2, object arg3, SslPolicyErrors arg4)
        {
            return ValidationCertificate(certificate2, arg3, arg4, "RemoteToolsService");
        }

        public static bool ValidationRemoteToolsClientCertificate(X509Certificate2 certificate, X509Chain certChain, SslPolicyErrors sslErrors)
        {
            return ValidationCertificate(certificate, certChain, sslErrors, "RemoteToolsClient");
        }

        /// <summary>
        /// Same adapter, used for the main gRPC server certificate.
        /// </summary>
        private static bool ValidationCertificate(object sender, object certificate2, object arg3, SslPolicyErrors arg4)
        {
            return ValidationCertificate(certificate2, arg3, arg4, "GrpcServer");
        }

        public static bool ValidationClientCertificate(X509Certificate2 certificate, X509Chain certChain, SslPolicyErrors sslErrors)
        {
           return ValidationCertificate(certificate, certChain, sslErrors, "GrpcClient");
        }

        private static bool ValidationCertificate(object certificate2,
            object arg3, SslPolicyErrors sslpolicyerrors, object type)
        {
            var certificate = (X509Certificate2) certificate2;
            var certChain = (X509Chain) arg3;

            if (sslpolicyerrors == SslPolicyErrors.None)
                //  Good certificate.
                return true;

            // Any result other than no errors needs exactly one chain status entry, so two
            // problems, for example UntrustedRoot plus NotTimeValid, are rejected at once.
            if (certChain.ChainStatus.Length != 1)
                return false;

            // When the errors are anything other than chain errors alone, such as a name mismatch,
            // the certificate must at least be self-issued by its Subject string.
            if (sslpolicyerrors != SslPolicyErrors.RemoteCertificateChainErrors && certificate.Subject != certificate.Issuer)
                return false;

            // The single chain problem has to be the untrusted root that a self-signed certificate
            // produces.
            if (certChain.ChainStatus[0].Status != X509ChainStatusFlags.UntrustedRoot)
                return false;

            // Subject and issuer names must match byte for byte, and the simple and email names
            // must equal the expected values. For example, RemoteCertificateChainErrors with chain
            // status [UntrustedRoot] on a self-signed certificate bearing those names yields true.
            return certificate.SubjectName.RawData.SequenceEqual(certificate.IssuerName.RawData) &&
                   certificate.GetNameInfo(X509NameType.SimpleName, false) == "Quamelin" &&
                   certificate.GetNameInfo(X509NameType.EmailName, false) == "info@vendor.example";
        }

        static GrpcCertificateHelper()
        {
            _instance = default;
            _objLock = new object();
        }
    }
}
