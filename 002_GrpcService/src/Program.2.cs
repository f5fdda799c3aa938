/*
 * Builds and runs a web host that serves the Startup pipeline over Kestrel, and offers a static
 * way to stop it. Main keeps the built host in a static field so StopServer can reach it, and
 * StopServer does nothing before Main has built the host. Kestrel listens on every interface at
 * the gRPC port with HTTP/1.1 and HTTP/2, and requires TLS 1.2 and a client certificate.
 */
using System;
using System.IO;
using System.Net;
using System.Security.Authentication;
using System.Security.Cryptography.X509Certificates;
using System.Threading;
using ConfigSuite.Configuration;
using ConfigSuite.ProjectSettings;
using Kernel.Helpers;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Server.Kestrel.Core;
using Microsoft.AspNetCore.Server.Kestrel.Https;
using Microsoft.Extensions.Hosting;

namespace GrpcService
{
    public class Program
    {
        private const string CertificatePassword = "<certificate-password>";

        private static IHost host;

        public static void Main(string[] args)
        {
            // The switch is set before the host is built so Kestrel will offer HTTP/2 over TLS on
            // Windows 8.1.
            AppContext.SetSwitch("Microsoft.AspNetCore.Server.Kestrel.EnableWindows81Http2", true);
            Program.host = Program.CreateHostBuilder(args).Build();
            Program.host.RunAsync(new CancellationToken());
        }

        public static void StopServer()
        {
            // Returns early when Main has not yet built the host.
            if (Program.host == null)
                return;
            Program.host.StopAsync(new CancellationToken());
        }

        public static IHostBuilder CreateHostBuilder(string[] args) => Host.CreateDefaultBuilder(args).ConfigureWebHostDefaults(webBuilder =>
        {
            webBuilder.UseStartup<Startup>();
            webBuilder.UseUrls(string.Concat(!ProjectSettingsHandler.IsHttps ? "http://localhost:" : "https://localhost:", ProjectSettingsHandler.WebPort.ToString()));
            webBuilder.UseKestrel(opts =>
            {
                // The certificate file is looked up in the certs folder under the install path,
                // joined with the platform's separator.
                string path = Paths.AppendInstallPath("certs" + Path.DirectorySeparatorChar.ToString() + "SmartViewGrpcServer.pfx");
                opts.Listen(IPAddress.Any, SmartViewPorts.GrpcServerPort, listenOptions =>
                {
                    listenOptions.Protocols = HttpProtocols.Http1AndHttp2;
                    HttpsConnectionAdapterOptions connectionAdapterOptions = new HttpsConnectionAdapterOptions();
                    // A client that sends no certificate fails the handshake, and any certificate
                    // that is sent goes to the validation callback.
                    connectionAdapterOptions.ClientCertificateMode = ClientCertificateMode.RequireCertificate;
                    connectionAdapterOptions.SslProtocols = SslProtocols.Tls12;
                    // The certificate is loaded when Kestrel runs this options callback, so a
                    // missing file or a wrong password fails at startup.
                    connectionAdapterOptions.ServerCertificate = new X509Certificate2(path, CertificatePassword);
                    connectionAdapterOptions.ClientCertificateValidation = GrpcCertificateHelper.ValidationClientCertificate;
                    listenOptions.UseHttps(connectionAdapterOptions);
                });
            });
        });
    }
}
