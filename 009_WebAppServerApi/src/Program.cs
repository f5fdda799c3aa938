/*
 * Starts an ASP.NET Core web host for the API from project settings, and gives a static way to
 * stop it. Main builds the host through CreateHostBuilder and starts it. It stores the host in the
 * static field that StopServer reads. The builder takes HTTP or HTTPS, the port and the
 * certificate source from ProjectSettingsHandler. Startup failures are logged and shown in a
 * message box.
 */
using System;
using System.Net;
using System.Net.Sockets;
using System.Runtime.InteropServices;
using System.Security.Cryptography.X509Certificates;
using ConfigSuite.ProjectSettings;
using Kernel.Helpers;
using Kernel.Messages;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Server.Kestrel.Core;
using Microsoft.Extensions.Hosting;
using System.Windows;

namespace WebAppServerApi
{
    public class Program
    {
        /// <summary>
        /// Assigned once Build returns, so it stays null if building throws.
        /// </summary>
        private static IHost host;

        public static void Main(string[] args)
        {
            string message = string.Empty;

            try
            {
                host = CreateHostBuilder(args).Build();
                // Start returns once the host has started, instead of blocking until shutdown as
                // Run does.
                host.Start();
            }
            catch (Exception ex)
            {
                // Exceptions from the Kestrel certificate checks below also land here. Those
                // callbacks run when the server reads its options during startup, not while
                // CreateHostBuilder runs.
                message = string.Concat("Failed to start the WebApi Server. Exception: ", ex.Message);
                RuntimeLogger.Log(LogLevel.MessageSeverity.Error, RuntimeSource.Web, message);
                MessageBox.Show(message);
            }
        }

        public static void StopServer()
        {
            // The null check covers calls made before Build has succeeded.
            if (host != null)
                host.StopAsync();
        }

        public static IHostBuilder CreateHostBuilder(string[] args) =>
            Host.CreateDefaultBuilder(args)
                .ConfigureWebHostDefaults(webBuilder =>
                {
                    try
                    {
                        string[] urls = new string[3];
                        if (RuntimeInformation.IsOSPlatform(OSPlatform.Windows))
                        {
                            urls[0] = (ProjectSettingsHandler.IsHttps ? "https://localhost:" : "http://localhost:") + ProjectSettingsHandler.WebPort.ToString();
                            urls[1] = (ProjectSettingsHandler.IsHttps ? "https://" : "http://") + GetLocalIPAddress() + ":" + ProjectSettingsHandler.WebPort.ToString();
                        }
                        urls[2] = (ProjectSettingsHandler.IsHttps ? "https://" : "http://") + IPAddress.Any + ":" + ProjectSettingsHandler.WebPort.ToString();

                        webBuilder.UseStartup<Startup>();
                        webBuilder.UseUrls(urls);

                        // For HTTPS, an explicit Listen on all interfaces at WebPort is added, and
                        // Kestrel uses explicitly configured endpoints in place of the UseUrls
                        // list.
                        if (ProjectSettingsHandler.IsHttps)
                        {
                            webBuilder.ConfigureKestrel(options =>
                            {
                                options.Listen(IPAddress.Any, ProjectSettingsHandler.WebPort, listenOptions =>
                                {
                                    const string wrongCertMsg = "Failed to start the WebApi Server. Please make sure the certificate is selected.";

                                    // CertType 1 takes a PEM certificate and key file pair, and
                                    // CertType 2 takes a PFX file with its password. Any other
                                    // value stops startup with a configuration error.
                                    if (ProjectSettingsHandler.CertType == 1)
                                    {
                                        if (string.IsNullOrEmpty(ProjectSettingsHandler.PathCrt) || string.IsNullOrEmpty(ProjectSettingsHandler.PathKey))
                                        {
                                            RuntimeLogger.Log(LogLevel.MessageSeverity.Error, RuntimeSource.Web, wrongCertMsg);
                                            MessageBox.Show(wrongCertMsg);
                                            // Throwing skips UseHttps and keeps the server from
                                            // starting without a certificate.
                                            throw new InvalidOperationException(wrongCertMsg);
                                        }

                                        // The PEM pair is exported to PKCS#12 bytes and loaded
                                        // again as a new X509Certificate2 before it is handed to
                                        // UseHttps.
                                        listenOptions.UseHttps(new X509Certificate2(X509Certificate2.CreateFromPemFile(ProjectSettingsHandler.PathCrt, ProjectSettingsHandler.PathKey).Export(X509ContentType.Pkcs12)));
                                    }
                                    else if (ProjectSettingsHandler.CertType == 2)
                                    {
                                        if (string.IsNullOrEmpty(ProjectSettingsHandler.PathPfx))
                                        {
                                            RuntimeLogger.Log(LogLevel.MessageSeverity.Error, RuntimeSource.Web, wrongCertMsg);
                                            MessageBox.Show(wrongCertMsg);
                                            throw new InvalidOperationException(wrongCertMsg);
                                        }

                                        // The PFX path and password go straight to UseHttps, which
                                        // loads the file itself.
                                        listenOptions.UseHttps(ProjectSettingsHandler.PathPfx, ProjectSettingsHandler.PathPfxPassword);
                                    }
                                    else
                                    {
                                        string configMsg = "Failed to start the WebApi Server. Please check the configuration.";
                                        RuntimeLogger.Log(LogLevel.MessageSeverity.Error, RuntimeSource.Web, configMsg);
                                        MessageBox.Show(configMsg);
                                        throw new InvalidOperationException(configMsg);
                                    }
                                });
                            });
                        }
                    }
                    catch (Exception ex)
                    {
                        // Catches only what fails while this delegate runs, such as building the
                        // URL strings or the host name lookup. The exception is shown rather than
                        // rethrown, so host building goes on without the settings that were not
                        // applied.
                        MessageBox.Show("WebApi Exception:" + ex.Message);
                    }
                });

        /// <summary>
        /// Returns the first IPv4 address in the local host's DNS entry, skipping IPv6 entries.
        /// Falls back to the loopback address when there is none.
        /// </summary>
        private static string GetLocalIPAddress()
        {
            // Resolves the machine's own host name; if the lookup throws, the builder delegate's
            // catch handles it.
            IPHostEntry hostEntry = Dns.GetHostEntry(Dns.GetHostName());
            IPAddress[] addresses = hostEntry.AddressList;
            for (int i = 0; i < addresses.Length; i++)
            {
                IPAddress address = addresses[i];
                if (address.AddressFamily == AddressFamily.InterNetwork)
                    return address.ToString();
            }
            return "127.0.0.1";
        }
    }
}
