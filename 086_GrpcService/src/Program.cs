/*
 * Starts an ASP.NET Core host whose Kestrel server serves gRPC on its own port over TLS 1.2 and
 * requires client certificates. Main builds the host once into a shared static field, and
 * StopServer uses that field to stop it, so StopServer does nothing before Main has run.
 */
using ConfigSuite.ProjectSettings;
using Grpc.AspNetCore.Server;
using Kernel.Helpers;
using Microsoft.AspNetCore;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Server.Kestrel.Core;
using Microsoft.AspNetCore.Server.Kestrel.Https;
using Microsoft.Extensions.Hosting;
using System;
using System.Net;
using System.Security.Authentication;
using System.Security.Cryptography.X509Certificates;

namespace GrpcService
{
    public class Program
    {

        private static IHost _host;

        public static void Main(string[] args)
        {
            // Set before the host is built so that Kestrel sees it and allows HTTP/2 on Windows
            // 8.1.
            AppContext.SetSwitch("Microsoft.AspNetCore.Server.Kestrel.EnableWindows81Http2", true);
            _host = CreateHostBuilder(args).Build();
            // RunAsync returns a task that is not awaited here, so Main returns right after the
            // host starts.
            _host.RunAsync();
        }

        public static void StopServer()
        {
            if (_host != null)
            {
                _host.StopAsync();
            }
        }

        public static IHostBuilder CreateHostBuilder(string[] args) =>
        Host.CreateDefaultBuilder(args)
            .ConfigureWebHostDefaults(webBuilder =>
            {
                webBuilder.UseStartup<Startup>();
                webBuilder.UseUrls((ProjectSettingsHandler.IsHttps ? "https://localhost:" : "http://localhost:") + ProjectSettingsHandler.WebPort.ToString());
                webBuilder.UseKestrel((opts) =>
                {
                    // Kestrel endpoints set through Listen take precedence over the UseUrls
                    // address above.
                    opts.Listen(IPAddress.Any, ConfigSuite.Configuration.SmartViewPorts.GrpcServerPort, listenOptions =>
                    {
                        string path = Paths.AppendInstallPath("certs" + System.IO.Path.DirectorySeparatorChar + "SmartViewGrpcServer.pfx");

                        listenOptions.Protocols = HttpProtocols.Http1AndHttp2;
                        HttpsConnectionAdapterOptions httpsOptions = new();
                        httpsOptions.ClientCertificateMode = ClientCertificateMode.RequireCertificate;
                        httpsOptions.SslProtocols = SslProtocols.Tls12;
                        // An unreadable or missing file or a wrong password throws here, when the
                        // endpoint is configured.
                        httpsOptions.ServerCertificate = new X509Certificate2(path, "<certificate-password>");
                        httpsOptions.ClientCertificateValidation = GrpcCertificateHelper.ValidationClientCertificate;

                        listenOptions.UseHttps(httpsOptions);
                    });
                });
            });
    }
}
