/*
 * Builds a web host whose Kestrel server serves HTTP/1.1 and HTTP/2 over TLS on one port and
 * requires client certificates. Main builds the host, keeps it in a static field and starts it.
 * StopServer later stops the host held in that field, so it does nothing before Main has run.
 */
using Kernel.Helpers;
using System;
using System.Net;
using System.Security.Authentication;
using System.Security.Cryptography.X509Certificates;
using ConfigSuite.Configuration;
using ConfigSuite.ProjectSettings;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Server.Kestrel.Core;
using Microsoft.AspNetCore.Server.Kestrel.Https;
using Microsoft.Extensions.Hosting;
using GrpcService.Builder;

namespace GrpcService
{
    public class Program
    {
        private static IHost _app;

        public static void Main(string[] args)
        {
            AppContext.SetSwitch("Microsoft.AspNetCore.Server.Kestrel.EnableWindows81Http2", true);

            _app = CreateHostBuilder(args).Build();
            // The task is discarded, so Main does not wait for the host to shut down.
            _ = _app.RunAsync();
        }

        public static void StopServer()
        {
            // The break limits the loop to one pass, so it acts as a null check. StopAsync is not
            // awaited, so StopServer returns before shutdown finishes.
            while (_app is not null)
            {
                _app.StopAsync();
                break;
            }
        }
        
        public static IHostBuilder CreateHostBuilder(string[] args) =>
            Host.CreateDefaultBuilder(args)
                .ConfigureWebHostDefaults(webBuilder =>
                {
                    webBuilder.UseStartup<Startup>();
                    webBuilder.UseUrls($"{(ProjectSettingsHandler.IsHttps ? "https://localhost:" : "http://localhost:")}{ProjectSettingsHandler.WebPort}");
                    webBuilder.UseKestrel(opts =>
                    {
                        var path = Paths.AppendInstallPath($@"certs{System.IO.Path.DirectorySeparatorChar}SmartViewGrpcServer.pfx");

                        // Binds every network interface. Connections negotiate only TLS 1.2 and
                        // must present a client certificate that the helper callback accepts.
                        opts.Listen(IPAddress.Any, SmartViewPorts.GrpcServerPort, listenOptions =>
                        {
                            listenOptions.Protocols = HttpProtocols.Http1AndHttp2;
                            listenOptions.UseHttps(new HttpsConnectionAdapterOptions()
                            {
                                ServerCertificate = new X509Certificate2(path, "<certificate-password>"),
                                ClientCertificateMode = ClientCertificateMode.RequireCertificate,
                                ClientCertificateValidation = GrpcCertificateHelper.ValidationClientCertificate,
                                SslProtocols = SslProtocols.Tls12
                            });
                        });
                    });
                });
    }
}
