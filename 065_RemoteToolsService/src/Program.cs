using System.Net;
using Kernel.Helpers;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Server.Kestrel.Core;
using Microsoft.AspNetCore.Server.Kestrel.Https;
using Microsoft.Extensions.Configuration;
using RemoteToolsService.Helpers;

using ConfigSuite.Internationalization;
using LicenseControl;

using System.Runtime.InteropServices;
using System.Security.Authentication;

namespace RemoteToolsService;

/// <summary>
/// Represents the Program class that contains the entry point of the application.
/// </summary>
internal class Program
{
    /// <summary>
    /// Indicates whether the application is running on the debug context.
    /// </summary>
    public static bool IsDebugContext = false;

    /// <summary>
    /// Entry point of the application.
    /// </summary>
    /// <param name="args">Command line arguments.</param>
    /// <remarks>
    /// This method configures the web application using the provided command line arguments.
    /// It sets up the gRPC services, logging, and endpoint routing.
    /// The application is then started and listens on the specified ports for incoming requests.
    /// </remarks>
    private static void Main(string[] args)
    {
        // When permission is refused the process returns at once, before the duplicate-instance
        // check, any Linux setup or the host is built.
        if (ProcessHelper.HasPermissionToRun(args))
        {
            if (ConfigHelper.HasOthersRemoteToolsServiceRunning())
            {
                Console.WriteLine("There is another Remote Tools Service already running. This one will be closed in 5 seconds..");
                Thread.Sleep(5000);
                Environment.Exit(0);

                return;
            }
        }
        else
        {
            return;
        }

        // The debug flags, admin check and trial licence apply only on Linux.
        if (RuntimeInformation.IsOSPlatform(OSPlatform.Linux))
        {
            var configuration = new ConfigurationBuilder().AddCommandLine(args).Build();

            var string_debug_context = configuration["IsDebugContext"];
            var string_debug_pause = configuration["DebugPause"];

            // The flags count as set only when the value is "true" in any letter case; a missing
            // or other value leaves them false.
            IsDebugContext = !string.IsNullOrEmpty(string_debug_context) && string_debug_context.ToUpper() == "TRUE";

            bool debug_pause = !string.IsNullOrEmpty(string_debug_pause) && string_debug_pause.ToUpper() == "TRUE";

            // The pause comes before the admin check so a debugger can attach before a non-admin
            // run exits.
            if (debug_pause)
            {
                Console.WriteLine("Type anything and press return when the debugger is ready?");
                Console.ReadLine();
            }

            // A debug context skips the admin requirement.
            if (!IsDebugContext && !LinuxHelper.IsCurrentProcessAdmin())
            {
                string message = StringTable.PrivilegesNonAdmin;

                Console.ForegroundColor = ConsoleColor.Red;
                Console.WriteLine(message);
                Console.ResetColor();

                Thread.Sleep(5000);
                Environment.Exit(0);
            }

            LicenseManager.WriteFirstLicenseTrial();
        }

        // The switch is set before the host is created so that Kestrel sees it.
        AppContext.SetSwitch("Microsoft.AspNetCore.Server.Kestrel.EnableWindows81Http2", true);

        // This must run before ConfigHelper.Port is read in the Kestrel setup.
        ConfigHelper.ReadConfigFile();

        var builder = WebApplication.CreateBuilder(args);

        string[] urls = ConfigHelper.GetUrls();

        // Additional configuration is required to successfully run gRPC on macOS.
        // For instructions on how to configure Kestrel and gRPC clients on macOS, visit https://go.microsoft.com/fwlink/?linkid=2099682
        builder.WebHost.UseKestrel(opts =>
        {
            opts.Listen(IPAddress.Any, ConfigHelper.Port, listenOptions =>
            {
                string path = Paths.AppendInstallPath("certs" + Path.DirectorySeparatorChar + "RemoteToolsService.pfx");

                // gRPC needs HTTP/2. HTTP/1.1 lets the plain GET on "/" answer ordinary clients.
                listenOptions.Protocols = HttpProtocols.Http1AndHttp2;

                // Clients without a certificate that passes ValidationRemoteToolsClientCertificate
                // are refused during the handshake, and only TLS 1.2 is accepted.
                var c = new HttpsConnectionAdapterOptions
                {
                    ClientCertificateMode = ClientCertificateMode.RequireCertificate,
                    SslProtocols = SslProtocols.Tls12,
                    ServerCertificate = new System.Security.Cryptography.X509Certificates.X509Certificate2(path, "<certificate-password>"),
                    ClientCertificateValidation = GrpcCertificateHelper.ValidationRemoteToolsClientCertificate
                };

                listenOptions.UseHttps(c);
            });
        });

        builder.WebHost.ConfigureLogging(logging =>
        {
            logging.AddFilter("Microsoft", LogLevel.Information);
            // The more specific "Microsoft.AspNetCore" rule overrides the "Microsoft" rule for its
            // categories.
            logging.AddFilter("Microsoft.AspNetCore", LogLevel.None);
            logging.AddFilter("System", LogLevel.None);
            logging.AddFilter("Default", LogLevel.None);
            logging.AddFilter("Grpc", LogLevel.None);
        });

        builder.Services.AddGrpc();

        var app = builder.Build();

        // Configure the HTTP request pipeline.
        app.MapGrpcService<Services.ProjectService>();
        app.MapGrpcService<Services.TargetService>();
        app.MapGrpcService<Services.RedundancyService>();
        app.MapGrpcService<Services.LicenseService>();

        app.MapGet("/", () => "Communication with gRPC endpoints must be made through a gRPC client. To learn how to create a client, visit: https://go.microsoft.com/fwlink/?linkid=2086909");

        app.Run();
    }
}
