/*
 * Connects the wrapper to an OPC UA server in two passes. First it opens an unsecured discovery
 * connection to read the server's applications and endpoints, then closes it. Next it picks an
 * endpoint that matches the configured security mode and strength, reconnects, and opens a secure
 * channel with that endpoint's certificate. Finally it creates a session and activates it, either
 * anonymously or with a username, trying each configured encryption algorithm in turn. Progress is
 * reported through UpdateStatus and LastStatus, and in runtime mode a periodic timer is started
 * once the session is active.
 */
using System;
using System.Linq;
using System.Text;
using System.Net.Sockets;
using System.Security.Cryptography.X509Certificates;

using ConfigSuite.ProjectSettings;
using ConfigSuite.Internationalization;
using ConfigSuite.IO;
using ConfigSuite.RuntimeConfiguration;
using ConfigSuite.ProjectSettings.MultilanguageAttributeTypes;

using Kernel;
using Kernel.Helpers;
using Kernel.Messages;
using System.Threading;
using System.Timers;


namespace LibUA
{
    public partial class SVClientUaWrapper
    {
      /// <summary>
      /// Returns true only after session activation succeeds. Each failure branch logs the error,
      /// stores its status in LastStatus, calls UpdateStatus(-1, 0) and returns false.
      /// </summary>
      private bool ConnectToServer()
        {
          bool isPositive = false;
            // The context supplies EndpointUrl for every log message and, in runtime mode, is the
            // target of the timer's Elapsed handler.
            ConnectionContext context = new ConnectionContext();
            context.Owner = this;
            try
            {
                string message;
                Core.EndpointDescription endPoint;
                bool useStrongEncryption;
                byte[] serverByteCertificate;
                // UpdateStatus(1, 0) marks the attempt as in progress; later calls use -1 for
                // failure and 0 for success.
                this.UpdateStatus(1, 0);
                this.Application = new Core.ApplicationDescription("url:qs:SVUaClient", "http://vendor.example/", new Core.LocalizedText("SV Ua Client"), Core.ApplicationType.Client, null, null, null);
                // A new client is built on every call from Host, Port, ServerName, Timeout and
                // Status, replacing any earlier mClient.
                this.mClient = new SVClientUa(this.Host, this.Port, this.ServerName, this.Timeout, this.Status);
                this.mClient.Engine = this.Engine;
                // This first connection is only used for discovery.
                Core.StatusCode discoveryStatus = this.mClient.Connect();
                if (discoveryStatus != Core.StatusCode.Good)
                {
                    // For example, Host "plc1", Port 4840 and ServerName "srv" give
                    // "plc1:4840/srv"; an empty ServerName gives "plc1:4840".
                    string target = string.Concat(this.Host, ":", this.Port.ToString(), string.IsNullOrEmpty(this.ServerName) ? "" : string.Concat("/", this.ServerName));
                    string buildedError = string.Format(ConfigSuite.Internationalization.StringTable.OpcUaClient_Error_Conenct, target, discoveryStatus);
                    this.LogMessage(LogLevel.MessageSeverity.Error, buildedError);
                    this.LastStatus = discoveryStatus;
                    this.UpdateStatus(-1, 0);
                    isPositive = false;
                    return isPositive;
                }
                // The discovery channel has no security and no server certificate, because the
                // certificate is only known after the endpoints are read.
                this.mClient.OpenSecureChannel(LibUA.Core.MessageSecurityMode.None, LibUA.Core.SecurityPolicy.None, null);
                this.mClient.FindServers(out this.Applications, new string[]
                {
                    "en-US"
                });
                this.mClient.GetEndpoints(out this.Endpoints, new string[]
                {
                    "en-US"
                });
                // The discovery connection is closed here; the session is built on a fresh Connect
                // further down.
                this.mClient.Disconnect();
                endPoint = null;
                // A policy whose name contains "128" counts as strong. The first endpoint whose
                // mode text equals SecurityMode and whose URI falls in the same strength class is
                // chosen.
                useStrongEncryption = this.Policy.ToString().Contains("128");
                if (this.Endpoints != null)
                {
                    foreach (Core.EndpointDescription endpoint in this.Endpoints)
                    {
                        if (!endpoint.SecurityMode.ToString().Equals(this.SecurityMode.ToString()))
                        {
                            continue;
                        }
                        bool endpointIsStrong = endpoint.SecurityPolicyUri.ToString().Contains("128");
                        if (useStrongEncryption == endpointIsStrong)
                        {
                            endPoint = endpoint;
                            break;
                        }
                    }
                }
                string serverSuffix = string.IsNullOrEmpty(this.ServerName) ? "" : string.Concat("/", this.ServerName);
                // Built from the client's Target plus the optional "/ServerName" suffix; it is
                // used only in messages.
                context.EndpointUrl = string.Concat(this.mClient.Target, serverSuffix);
                // A null endpoint list, or one with no match, ends here with
                // BadSecurityPolicyRejected, logged under the security source.
                if (endPoint == null)
                {
                    message = string.Format(ConfigSuite.Internationalization.StringTable.OpcUaClient_Error_BadSecurityPolicy, context.EndpointUrl);
                    RuntimeLogger.Log(LogLevel.MessageSeverity.Error, RuntimeSource.OpcUaSecurity, message);
                    this.LastStatus = Core.StatusCode.BadSecurityPolicyRejected;
                    this.UpdateStatus(-1, 0);
                    isPositive = false;
                    return isPositive;
                }
                // Only the first discovered application is compared with the fixed URI, and
                // IsOwnServer is only ever set to true here.
                if (this.Applications != null && this.Applications.Length != 0 && this.Applications[0].ApplicationUri == "url:qs:SVOpcUaServer")
                {
                    this.IsOwnServer = true;
                }
                serverByteCertificate = endPoint.ServerCertificate;
                Core.StatusCode status = this.mClient.Connect();
                if (status != Core.StatusCode.Good)
                {
                    message = string.Format(ConfigSuite.Internationalization.StringTable.OpcUaClient_Error_Conenct, context.EndpointUrl, status);
                    this.LogMessage(LogLevel.MessageSeverity.Error, message);
                    this.LastStatus = status;
                    this.UpdateStatus(-1, 0);
                    isPositive = false;
                    return isPositive;
                }
                // The channel uses the configured mode and policy, together with the certificate
                // taken from the chosen endpoint.
                Core.StatusCode channelStatus = this.mClient.OpenSecureChannel(this.SecurityMode, this.Policy, serverByteCertificate);
                if (channelStatus != Core.StatusCode.Good)
                {
                    message = string.Format(ConfigSuite.Internationalization.StringTable.OpcUaClient_Error_SecureChannel, context.EndpointUrl, channelStatus);
                    this.LogMessage(LogLevel.MessageSeverity.Error, message);
                    this.LastStatus = channelStatus;
                    this.mClient.Disconnect();
                    this.UpdateStatus(-1, 0);
                    isPositive = false;
                    return isPositive;
                }
                message = string.Format(ConfigSuite.Internationalization.StringTable.OpcUaClient_SecureChannel, context.EndpointUrl);
                this.LogMessage(LogLevel.MessageSeverity.Info, message);
                Core.StatusCode sessionStatus = this.mClient.CreateSession(this.Application, "SV Client", 120);
                if (sessionStatus != Core.StatusCode.Good)
                {
                    message = string.Format(ConfigSuite.Internationalization.StringTable.OpcUaClient_Error_CreateSession, context.EndpointUrl, sessionStatus);
                    this.LogMessage(LogLevel.MessageSeverity.Error, message);
                    this.LastStatus = sessionStatus;
                    this.mClient.Disconnect();
                    this.UpdateStatus(-1, 0);
                    isPositive = false;
                    return isPositive;
                }
                message = string.Format(ConfigSuite.Internationalization.StringTable.OpcUaClient_CreateSession, context.EndpointUrl);
                this.LogMessage(LogLevel.MessageSeverity.Info, message);
                // Starting at BadCommunicationError means an empty EncryptionAlgorithms list
                // leaves activation counted as failed.
                Core.StatusCode activateStatus = Core.StatusCode.BadCommunicationError;
                if (this.IsAnonymous)
                {
                    // The first anonymous policy advertised by the endpoint supplies the id; if
                    // there is none, the literal "anonymous" is sent.
                    string policyId = "anonymous";
                    foreach (Core.UserTokenPolicy tokenPolicy in endPoint.UserIdentityTokens)
                    {
                        if (tokenPolicy.TokenType == Core.UserTokenType.Anonymous)
                        {
                            policyId = tokenPolicy.PolicyId;
                            break;
                        }
                    }
                    activateStatus = this.mClient.ActivateSession(new Core.UserIdentityAnonymousToken(policyId), new string[]
                    {
                        "en-US"
                    });
                }
                else
                {
                    // The first policy accepted by IsUserNamePolicy replaces UserTokenPolicy; if
                    // none matches, the previous value is kept.
                    Core.UserTokenPolicy myTokenP = endPoint.UserIdentityTokens.FirstOrDefault(CallbackHolder.Instance.IsUserNamePolicy);
                    if (myTokenP != null)
                    {
                        this.UserTokenPolicy = myTokenP.PolicyId;
                    }
                    // The password is encoded as UTF-8, and ToArray hands each attempt its own
                    // copy of the bytes.
                    System.Text.Encoding enc = new System.Text.UTF8Encoding();
                    byte[] pwdE = enc.GetBytes(this.Password);
                    // Algorithms are tried in list order and the loop stops at the first Good
                    // result; otherwise the status of the last attempt remains.
                    foreach (string algorithm in this.EncryptionAlgorithms)
                    {
                        activateStatus = this.mClient.ActivateSession(new Core.UserIdentityUsernameToken(this.UserTokenPolicy, this.UserName, pwdE.ToArray(), algorithm), new string[]
                        {
                            "en-US"
                        });
                        if (activateStatus == Core.StatusCode.Good)
                        {
                            break;
                        }
                    }
                }
                if (activateStatus != Core.StatusCode.Good)
                {
                    message = string.Format(ConfigSuite.Internationalization.StringTable.OpcUaClient_Error_ActiveSession, context.EndpointUrl, activateStatus);
                    this.LogMessage(LogLevel.MessageSeverity.Error, message);
                    this.LastStatus = activateStatus;
                    // The activation, session and secure-channel failures disconnect; the other
                    // failures return without it.
                    this.Disconnect();
                    this.UpdateStatus(-1, 0);
                    isPositive = false;
                    return isPositive;
                }
                message = string.Format(ConfigSuite.Internationalization.StringTable.OpcUaClient_ActiveSession, context.EndpointUrl);
                this.LogMessage(LogLevel.MessageSeverity.Info, message);
                this.UpdateStatus(0, 0);
                // In runtime mode, IsReconnecting is set and a 5000 ms timer is started. Because
                // Timer.AutoReset defaults to true, context.OnTimerElapsed runs repeatedly.
                if (ConfigSuite.RuntimeConfiguration.Program.IsRuntime)
                {
                    context.IsReconnecting = true;
                    this.PollTimer = new System.Timers.Timer(5000d);
                    this.PollTimer.Elapsed += new ElapsedEventHandler(context.OnTimerElapsed);
                    this.PollTimer.Start();
                }
                this.LastStatus = Core.StatusCode.Good;
                // Every failure has already returned, so this is always true at this point.
                isPositive = (activateStatus == Core.StatusCode.Good);
            }
            catch (Exception ex2)
            {
                // An exception reports failure and is logged under the client source, but
                // LastStatus keeps its previous value.
                this.UpdateStatus(-1, 0);
                RuntimeLogger.Log(LogLevel.MessageSeverity.Error, RuntimeSource.OpcUaClient, ex2);
                isPositive = false;
            }
            return isPositive;
        
    }
  }
}
