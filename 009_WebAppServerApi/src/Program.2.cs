/*
 * Starts an ASP.NET Core web API host inside the running process and lets other code stop it
 * later. Main builds the host from CreateHostBuilder and starts it without blocking, keeping it in
 * a static field that StopServer reads. CreateHostBuilder takes the scheme, port and certificate
 * choices from ProjectSettingsHandler, so those settings must be in place before Main runs.
 * Startup then registers controllers and a CORS policy and wires up the request pipeline. Startup
 * failures are logged through RuntimeLogger and shown in a message box.
 */
using System;
using ConfigSuite.ProjectSettings;
using ConfigSuite;
using System.Windows;
using Kernel;
using Kernel.Helpers;
using Kernel.Messages;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Server.Kestrel.Core;
using Microsoft.AspNetCore.Server.Kestrel.Https;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Hosting;
using System.Net;
using System.Net.Sockets;
using System.Net.Http;
using System.Runtime.InteropServices;
using System.Security.Cryptography.X509Certificates;

namespace WebAppServerApi
{
    public class Program
    {
        /// <summary>
        /// Set only by Main; it stays null if building the host throws, which is the case
        /// StopServer checks for.
        /// </summary>
        private static IHost HostingServer;  
        
        public static void Main(string[] args)
        {
            string log;
            try
            {
                HostingServer = CreateHostBuilder(args).Build();

                // Returns once the host is started; it keeps serving until StopServer stops it.
                HostingServer.Start();

            }catch(Exception err)
            {
                // Build and Start failures end up here, including those thrown from the
                // certificate callbacks below; the server is then not running and Main returns.
                log = "Failed to start the WebApi Server. Exception: " + err.Message;
                RuntimeLogger.Log(LogLevel.MessageSeverity.ERROR, RuntimeSource.SYSTEM, log);
                MessageBox.Show(log);
                return;
            }
        }

        public static void StopServer()
        {
            // If this is called before Main or after a failed build, there is nothing to stop.
            if(HostingServer == null)
            {
                return;
            }
            // Shutdown goes on in the background, and this method returns before it finishes.
            HostingServer.StopAsync();
        }

        public static IHostBuilder CreateHostBuilder(string[] args)
        {
            return Host.CreateDefaultBuilder(args)
                .ConfigureWebHostDefaults(webBuilder =>
                { 
                    try
                    {
                        string[] urls = new string[3];
                        if (RuntimeInformation.IsOSPlatform(OSPlatform.Windows))
                        {

                            urls[0] = (ProjectSettingsHandler.IsHttps ? "https://" : "http://") + "localhost:" + ProjectSettingsHandler.WebPort.ToString();
                            urls[1] = (ProjectSettingsHandler.IsHttps ? "https://" : "http://") + GetLocalIPAddress() + ":" + ProjectSettingsHandler.WebPort.ToString();
                        }
                        urls[2] = (ProjectSettingsHandler.IsHttps ? "https://" : "http://") + IPAddress.Any?.ToString() + ":" + ProjectSettingsHandler.WebPort.ToString();

                        webBuilder.UseStartup<Startup>();

                        webBuilder.UseUrls(urls);
                        // When HTTPS is on, the Listen call below sets the endpoint explicitly,
                        // and Kestrel then uses that endpoint instead of the UseUrls list.
                        if (ProjectSettingsHandler.IsHttps)
                        {
                            webBuilder.ConfigureKestrel(options =>
                            {
                                // Binds every IPv4 interface on the configured port. This delegate
                                // runs later, while Kestrel is set up during host startup, so its
                                // exceptions escape the try around it and reach the catch in Main.
                                options.Listen(IPAddress.Any, ProjectSettingsHandler.WebPort, listenOptions =>
                                {


                                    string log;
                                    // Only one certificate source is used, chosen by CertType. If
                                    // the path for the chosen type is null or empty, startup stops
                                    // with an InvalidOperationException after the error is logged
                                    // and shown.
                                    if (ProjectSettingsHandler.CertType == PfxPemCert.PFXCERT)
                                    {


                                        if (!string.IsNullOrEmpty(ProjectSettingsHandler.PathPfx))
                                        {
                                            listenOptions.UseHttps(ProjectSettingsHandler.PathPfx, ProjectSettingsHandler.PathPfxPassword);
                                            return;
                                        }

                                        log = "Failed to start the WebApi Server. Please make sure the certificate is selected.";
                                        RuntimeLogger.Log(LogLevel.MessageSeverity.ERROR, RuntimeSource.SYSTEM, log);
                                        MessageBox.Show(log);
                                        throw new InvalidOperationException(log);


                                    }
                                    else if (ProjectSettingsHandler.CertType == PfxPemCert.PEMCERT)
                                    {
                                        if (!string.IsNullOrEmpty(ProjectSettingsHandler.PathCrt))
                                        {
                                            if (!string.IsNullOrEmpty(ProjectSettingsHandler.PathKey))
                                            {
                                                // This is reached only when both the certificate
                                                // path and the key path are non-empty; the private
                                                // key is read from the separate PEM file.
                                                X509Certificate2 pemCertificate = X509Certificate2.CreateFromPemFile(
                                                  ProjectSettingsHandler.PathCrt,
                                                  ProjectSettingsHandler.PathKey);
                                                // The certificate is exported to PFX bytes and
                                                // loaded again, so Kestrel receives a certificate
                                                // whose private key comes from a PKCS#12 import.
                                                listenOptions.UseHttps(new X509Certificate2(pemCertificate.Export(X509ContentType.Pfx))); 

                                                return;
                                            }

                                        }

                                        log = "Failed to start the WebApi Server. Please make sure the certificate is selected.";
                                        RuntimeLogger.Log(LogLevel.MessageSeverity.ERROR, RuntimeSource.SYSTEM, log);
                                        MessageBox.Show(log);
                                        throw new InvalidOperationException(log);
                                    }
                                    else
                                    {
                                        log = "Failed to start the WebApi Server. Please check the configuration.";
                                        RuntimeLogger.Log(LogLevel.MessageSeverity.ERROR, RuntimeSource.SYSTEM, log);
                                        MessageBox.Show(log);
                                        throw new InvalidOperationException(log);
                                    }
                                });
                            });
                        }

                    }
                    catch (Exception serviceError)
                    {
                        // This catches only errors raised while these settings are registered;
                        // after the message is shown, the host goes on building.
                        MessageBox.Show("WebApi Exception:" + serviceError.Message);
                    }
                    
                });

        }

        private static string GetLocalIPAddress()
        {
            var host = Dns.GetHostEntry(Dns.GetHostName());
            foreach (var ip in host.AddressList)
            {
                if (ip.AddressFamily == AddressFamily.InterNetwork)
                {
                    return ip.ToString();
                }
            }
            return "127.0.0.1";
        }
    }


    /// <summary>
    /// UseStartup points the host at this class, and the host calls ConfigureServices first and
    /// then Configure to build the pipeline.
    /// </summary>
    public class Startup
    {
        private readonly IConfiguration _configuration;

        public Startup(IConfiguration configuration)
        {
            _configuration = configuration;
        }

        public IConfiguration Configuration => _configuration;
        


        public void ConfigureServices(IServiceCollection services)
        {
            services.AddControllers();
            services.AddCors(options =>
            {
                // The policy accepts any origin, header and method; UseCors below refers to it by
                // this name.
                options.AddPolicy("AllowSpecificOrigin", builder =>
                    builder.AllowAnyOrigin()
                           .AllowAnyHeader()
                           .AllowAnyMethod());
            });
        }

        public void Configure(IApplicationBuilder app, IWebHostEnvironment env)
        {
            if (env.IsDevelopment())
            {
                app.UseDeveloperExceptionPage();
            }

            // Redirects plain HTTP requests to HTTPS when an HTTPS port can be determined; with
            // HTTP bindings only, there is no port to redirect to.
            app.UseHttpsRedirection();

            app.UseRouting();

            // This must sit between UseRouting and UseEndpoints so that the policy applies to the
            // matched controller endpoints.
            app.UseCors("AllowSpecificOrigin"); // Apply the CORS policy here

            app.UseEndpoints(endpoints =>
            {
                endpoints.MapControllers();
            });
        }
    }
}
