/*
 * Connects the wrapper's client to an OPC UA server in two passes. An unsecured pass reads the
 * server's endpoint list. A second connection then uses the endpoint that matches the configured
 * security mode and policy strength: it opens a secure channel with that endpoint's certificate,
 * creates a session and activates it with an anonymous or username token. Each failed stage logs a
 * message, stores its code in clientStatus, reports driver status -1 and returns false. Success
 * reports 0 and, in runtime, starts a monitor timer; the method reads and replaces the shared
 * fields client, endpointsFound, applicationsFound, clientStatus and pollTimer.
 */
using System;
using System.Linq;
using System.Text;

using ConfigSuite;
using ConfigSuite.ProjectSettings;
using ConfigSuite.RuntimeConfiguration;
using ConfigSuite.Internationalization;

using Kernel.Helpers;
using Kernel.Messages;

using LibUA;
using LibUA.Core;

namespace LibUA
{
    public partial class SVClientUaWrapper
    {

        /// <summary>
        /// Returns true only when a session has been activated. Any exception is caught, logged and
        /// turned into a false result.
        /// </summary>
        private bool ConnectToServer()
        {
            bool success = false;
            // The context's OnMonitorTick handler is attached to the timer further down, so the
            // context outlives this call.
            ConnectContext context = new ConnectContext();
            context.owner = this;

            try
            {
                // Driver status is reported as 1 before any network work; later it becomes -1 on a
                // failure path or 0 on success.
                UpdateDriverStatus(1, 0, null);

                string message;

                selectedApplication =
                    new ApplicationDescription("url:qs:SVUaClient", "http://vendor.example/", new LocalizedText("SV Ua Client"), ApplicationType.Client, null, null, null);

                // A new client is built on every call and replaces any earlier one held in the
                // field.
                client = new SVClientUa(
                    endpointName,
                    serverPort,
                    serverName,
                    myCertificate,
                    driverStatus
                    );
                client.Engine = engine;

                //Connect
                StatusCode statusCodeConnect = client.Connect();
                
                if(statusCodeConnect != StatusCode.Good)
                {
                    // client.Target is not used yet, so the target is built by hand, for example
                    // endpoint "host", port 4840 and an empty serverName give "host:4840".
                    String targetStr = string.Concat(endpointName, ":", serverPort.ToString(), (string.IsNullOrEmpty(serverName) ? "" : "/" + serverName));
                    message = String.Format (StringTable.OpcUaClient_Error_Conenct,
                    targetStr, statusCodeConnect);
                    LogMessage(LogLevel.MessageSeverity.info1a, message);
                    clientStatus = statusCodeConnect;
                    UpdateDriverStatus(-1, 0, null);
                    return success = false;
                }

                // This discovery channel uses no security and no certificate, so endpoints can be
                // read before the server's certificate is known; the connection is then dropped
                // and reopened below.
                client.OpenSecureChannel(MessageSecurityMode.None, SecurityPolicy.None, null);
                client.FindServers(out applicationsFound, new string[] { "en-US" });
                client.GetEndpoints(out endpointsFound, new string[] { "en-US" });
                client.Disconnect();

                EndpointDescription endpointObject = null;
                // Policies are matched only by whether their names contain "128". A configured
                // policy containing "128" accepts only endpoints whose SecurityPolicyUri contains
                // "128", and any other policy accepts only endpoints whose URI lacks it.
                bool bitsSecurityPolicy128 = securityPolicy.ToString().Contains("128") ? true : false;
                if (endpointsFound != null)
                {
                    foreach (EndpointDescription epdo in endpointsFound)
                    {
                        // The security mode is compared by enum name. The first endpoint that
                        // passes both tests wins, in the order the server listed them.
                        if (epdo.SecurityMode.ToString().Equals(messageSecurityMode.ToString()))
                        {
                            bool endpointPolicy128 = epdo.SecurityPolicyUri.ToString().Contains("128");
                            if (endpointPolicy128 == bitsSecurityPolicy128)
                            {
                                endpointObject = epdo;
                                break;
                            }
                        }
                    }
                }

                context.connectionName = string.Concat(client.Target, (string.IsNullOrEmpty(serverName) ? "" : "/" + serverName));

                // With no matching endpoint, the code BadSecurityPolicyRejected is recorded and
                // the message goes to RuntimeLogger as an alert, not through LogMessage.
                if (endpointObject == null)
                {
                    message = String.Format(StringTable.OpcUaClient_Error_BadSecurityPolicy, context.connectionName);
                    RuntimeLogger.Log(LogLevel.MessageSeverity.info1a, RuntimeSource.alert, message);
                    clientStatus = StatusCode.BadSecurityPolicyRejected;
                    UpdateDriverStatus(-1, 0, null);
                    return success = false;
                }

                int position = endpointObject.SecurityPolicyUri.LastIndexOf('#');
                if (position > 0)
                {
                    endpointObject.SecurityPolicyUri.Substring(position);
                }

                // The chosen endpoint's certificate is passed to OpenSecureChannel, so the secured
                // channel is opened against that server certificate.
                byte[] serverCertificate = endpointObject.ServerCertificate;

                StatusCode statusCodeReconnect = client.Connect();
                if (statusCodeReconnect != StatusCode.Good)
                {
                    message = String.Format(StringTable.OpcUaClient_Error_Conenct, context.connectionName, statusCodeReconnect);
                    LogMessage(LogLevel.MessageSeverity.info1a, message);
                    clientStatus = statusCodeReconnect;
                    UpdateDriverStatus(-1, 0, null);
                    return success = false;
                }

                LibUA.Core.StatusCode statusCodeSecureChannel = client.OpenSecureChannel(messageSecurityMode, securityPolicy, serverCertificate);
                if (statusCodeSecureChannel != StatusCode.Good)
                {
                    message = String.Format(StringTable.OpcUaClient_Error_SecureChannel, context.connectionName, statusCodeSecureChannel);
                    LogMessage(LogLevel.MessageSeverity.info1a, message);
                    clientStatus = statusCodeSecureChannel;
                    // Failures from here on come after a transport has been opened, so they
                    // disconnect before returning.
                    client.Disconnect();
                    UpdateDriverStatus(-1, 0, null);
                    return success = false;
                }

                message = String.Format(StringTable.OpcUaClient_SecureChannel, context.connectionName);
                LogMessage(LogLevel.MessageSeverity.debug1a, message);

                LibUA.Core.StatusCode statusCodeCreateSession = client.CreateSession(selectedApplication, "SV Client", 120);
                if (statusCodeCreateSession != StatusCode.Good)
                {
                    message = String.Format(StringTable.OpcUaClient_Error_CreateSession, context.connectionName, statusCodeCreateSession);
                    LogMessage(LogLevel.MessageSeverity.info1a, message);
                    clientStatus = statusCodeCreateSession;
                    client.Disconnect();
                    UpdateDriverStatus(-1, 0, null);
                    return success = false;
                }

                message = String.Format(StringTable.OpcUaClient_CreateSession, context.connectionName);
                LogMessage(LogLevel.MessageSeverity.debug1a, message);

                // Starts as a failure code, so that if supportedEncryptionAlgorithms is empty and
                // no activation runs, the check below still fails.
                LibUA.Core.StatusCode statusCodeActiveSession = StatusCode.BadCommunicationError;

                if (isAnonymousLogin)
                {
                    // The first Anonymous policy's id is used; "anonymous" is the fallback when
                    // the endpoint lists none.
                    String policyIdStr = "anonymous";

                    foreach (LibUA.Core.UserTokenPolicy tokenPolicy in endpointObject.UserIdentityTokens)
                    {
                        if (tokenPolicy.TokenType == LibUA.Core.UserTokenType.Anonymous)
                        {
                            policyIdStr = tokenPolicy.PolicyId;
                            break;
                        }
                    }

                    statusCodeActiveSession = client.ActivateSession(
                        new UserIdentityAnonymousToken(policyIdStr), new String[] { "en-US" });
                }
                else
                {
                    // When the endpoint offers no username policy, userTokenPolicy keeps whatever
                    // value it already held.
                    LibUA.Core.UserTokenPolicy myUserTokenPolicy = endpointObject.UserIdentityTokens.FirstOrDefault(DelegateCache.Instance.IsUserNamePolicy);
                    if (myUserTokenPolicy != null)
                    {
                        userTokenPolicy = myUserTokenPolicy.PolicyId;
                    }

                    System.Text.UTF8Encoding encoder_UTF8 = new System.Text.UTF8Encoding();
                    // The password is encoded as UTF-8 once, and ToArray hands each attempt its
                    // own copy of the bytes.
                    Byte[] passwBytes = encoder_UTF8.GetBytes(password);

                    // Algorithms are tried in order and the loop stops at the first Good result.
                    // If all of them fail, the last attempt's status is the one reported.
                    foreach (string algorithm in supportedEncryptionAlgorithms)
                    {
                        statusCodeActiveSession = client.ActivateSession(
                            new UserIdentityUsernameToken(userTokenPolicy, username, passwBytes.ToArray(), algorithm), new String[] { "en-US" });
                        if (statusCodeActiveSession == StatusCode.Good)
                        {
                            break;
                        }
                    }
                }

                if (statusCodeActiveSession != StatusCode.Good)
                {
                    message = String.Format(StringTable.OpcUaClient_Error_ActiveSession, context.connectionName, statusCodeActiveSession);
                    LogMessage(LogLevel.MessageSeverity.info1a, message);
                    clientStatus = statusCodeActiveSession;
                    // Calls the wrapper's own Disconnect rather than client.Disconnect.
                    Disconnect();
                    UpdateDriverStatus(-1, 0, null);
                    return success = false;
                }

                message = String.Format(StringTable.OpcUaClient_ActiveSession, context.connectionName);
                LogMessage(LogLevel.MessageSeverity.debug1a, message);

                UpdateDriverStatus(0, 0, null);

                // Only in runtime: lostConnection is set before the timer starts, and the
                // System.Timers.Timer raises OnMonitorTick every 5000 ms on a thread-pool thread.
                if (Program.IsRuntime)
                {
                    context.lostConnection = true;
                    pollTimer = new System.Timers.Timer(5000);
                    pollTimer.Elapsed += context.OnMonitorTick;
                    pollTimer.Start();
                }

                // clientStatus is set to Good only on this path.
                clientStatus = StatusCode.Good;
                success = true;
            }
            catch (Exception error)
            {
                // An exception at any stage reports -1, even if a channel is already open, and
                // leaves clientStatus as it was.
                UpdateDriverStatus(-1, 0, null);
                RuntimeLogger.Log(LogLevel.MessageSeverity.info1a, RuntimeSource.exception, error);
                success = false;
            }

            return success;
        }

    };//End of class

}//End of namespace
