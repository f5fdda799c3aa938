/*
 * Connects to an OPC UA server in two passes: an insecure discovery connection that reads the
 * server's applications and endpoints, then a secured connection to the endpoint matching the
 * configured security mode and policy, followed by session creation and activation. Every failed
 * step logs an error, stores its code in LastStatusCode, sets the status tag to -1 and returns
 * false. On success the status tag becomes 0 and, in runtime only, a 5-second timer drives the
 * monitor's connection check.
 */
using System;
using System.Linq;
using System.Text;
using ConfigSuite.Internationalization;
using ConfigSuite.ProjectSettings;
using Kernel.Helpers;
using Kernel.Messages;
using LibUA;
using LibUA.Core;

namespace LibUA
{
	public partial class SVClientUaWrapper
	{
		private bool ConnectAndActivateSession()
		{
			ConnectionMonitor monitor = new ConnectionMonitor();
			monitor.Owner = this;
			string error = null;

			try
			{
				UpdateStatusTag(1, 0, null);
				// Describes this client; it is passed to CreateSession further down.
				this.ServerDescription = new ApplicationDescription("url:qs:SVUaClient", "http://vendor.example/", new LocalizedText("SV Ua Client"), ApplicationType.Client, null, null, null);
				this.client = new SVClientUa(this.EndpointUrl, this.Port, this.ServerName, this.Timeout, this.Status);
				this.client.Engine = this.Engine;

				// First, open and close an insecure channel to get a list
				// of endpoints in GetEndpoints
				StatusCode ret = this.client.Connect();
				if (ret != StatusCode.Good)
				{
					string address = this.EndpointUrl + ":" + this.Port.ToString() + (string.IsNullOrEmpty(this.ServerName) ? "" : "/" + this.ServerName);
					error = string.Format(StringTable.OpcUaClient_Error_Conenct, address, ret);
					LogMessage(LogLevel.MessageSeverity.Error, error);
					this.LastStatusCode = ret;
					UpdateStatusTag(-1, 0, null);
					return false;
				}
				client.OpenSecureChannel(MessageSecurityMode.None, SecurityPolicy.None, null);
				client.FindServers(out this.Applications, new String[] { "en-US" });
				client.GetEndpoints(out this.Endpoints, new String[] { "en-US" });
				// The discovery connection is closed so the same client object can connect again
				// later with the chosen security.
				client.Disconnect();

				EndpointDescription selectedEndpt = null;
				// A policy whose name contains "128" only matches endpoint URIs containing "128",
				// and one without it only matches URIs without it.
				bool has128 = this.Policy.ToString().Contains("128");

				if (this.Endpoints != null)
				{
					EndpointDescription[] endpoints = this.Endpoints;

					// Manually iterate to string-compare, otherwise it is a
					// different class and will generate a duplicate mismatch
					for (int i = 0; i < endpoints.Length; i++)
					{
						EndpointDescription endpt = endpoints[i];

						// The first endpoint passing both the mode and the "128" checks wins;
						// later matches are ignored.
						if (!endpt.SecurityMode.ToString().Equals(this.securityMode.ToString()))
							continue;

						bool is128 = endpt.SecurityPolicyUri.ToString().Contains("128");
						if (has128 != is128)
							continue;

						selectedEndpt = endpt;
						break;
					}
				}

				monitor.EndpointName = this.client.Target + (string.IsNullOrEmpty(this.ServerName) ? "" : "/" + this.ServerName);

				// The connection state is set to failed here as on the other failures.
				if (selectedEndpt == null)
				{
					error = string.Format(StringTable.OpcUaClient_Error_BadSecurityPolicy, monitor.EndpointName);
					RuntimeLogger.Log(LogLevel.MessageSeverity.Error, RuntimeSource.OPCUA_Client, error);
					this.LastStatusCode = StatusCode.BadSecurityPolicyRejected;
					UpdateStatusTag(-1, 0, null);
					return false;
				}

				// Only the first discovered application is checked, and the flag is never set back
				// to false here.
				if (this.Applications != null && this.Applications.Length != 0 && this.Applications[0].ApplicationUri == "url:qs:SVOpcUaServer")
				{
					this.IgnoreArrayIndex = true;
				}

				// The selected endpoint's server certificate is handed to OpenSecureChannel for
				// the secured channel.
				byte[] fp = selectedEndpt.ServerCertificate;

				// Last, connect to an endpoint with the proper
				// policy according to what was configured.
				ret = this.client.Connect();
				if (ret != StatusCode.Good)
				{
					error = string.Format(StringTable.OpcUaClient_Error_Conenct, monitor.EndpointName, ret);
					LogMessage(LogLevel.MessageSeverity.Error, error);
					this.LastStatusCode = ret;
					UpdateStatusTag(-1, 0, null);
					return false;
				}

				ret = client.OpenSecureChannel(this.securityMode, this.Policy, fp);
				if (ret != StatusCode.Good)
				{
					error = string.Format(StringTable.OpcUaClient_Error_SecureChannel, monitor.EndpointName, ret);
					LogMessage(LogLevel.MessageSeverity.Error, error);
					this.LastStatusCode = ret;
					client.Disconnect();
					UpdateStatusTag(-1, 0, null);
					return false;
				}
				error = string.Format(StringTable.OpcUaClient_SecureChannel, monitor.EndpointName);
				LogMessage(LogLevel.MessageSeverity.Info, error);

				ret = this.client.CreateSession(this.ServerDescription, "SV Client", 120);
				if (ret != StatusCode.Good)
				{
					error = string.Format(StringTable.OpcUaClient_Error_CreateSession, monitor.EndpointName, ret);
					LogMessage(LogLevel.MessageSeverity.Error, error);
					this.LastStatusCode = ret;
					client.Disconnect();
					UpdateStatusTag(-1, 0, null);
					return false;
				}
				error = string.Format(StringTable.OpcUaClient_CreateSession, monitor.EndpointName);
				LogMessage(LogLevel.MessageSeverity.Info, error);

				// Preset to a failure code so that an empty SecurityAlgorithmUris list still ends
				// in the activation error path.
				ret = StatusCode.BadCommunicationError;
				if (this.IsAnonymous)
				{
					// Used as is when the endpoint offers no anonymous token; otherwise the first
					// anonymous token's PolicyId replaces it.
					string policyid = "anonymous";
					UserTokenPolicy[] tokens = selectedEndpt.UserIdentityTokens;
					for (int i = 0; i < tokens.Length; i++)
					{
						if (tokens[i].TokenType != UserTokenType.Anonymous)
							continue;

						policyid = tokens[i].PolicyId;
						break;
					}

					ret = this.client.ActivateSession(new UserIdentityAnonymousToken(policyid), new String[] { "en-US" });
				}
				else
				{
					// If the endpoint has no UserName token, the previously set UserTokenPolicy is
					// kept.
					UserTokenPolicy policy = selectedEndpt.UserIdentityTokens.FirstOrDefault(o => o.TokenType == UserTokenType.UserName);

					if (policy != null)
					{
						this.UserTokenPolicy = policy.PolicyId;
					}

					byte[] password = Encoding.UTF8.GetBytes(this.Password);
					// Each algorithm is tried in order until one activates; if none do, ret holds
					// the last failing code.
					foreach (string algorithm in this.SecurityAlgorithmUris)
					{
						// ToArray gives each attempt its own copy of the password bytes.
						ret = this.client.ActivateSession(new UserIdentityUsernameToken(this.UserTokenPolicy, this.UserName, password.ToArray(), algorithm), new String[] { "en-US" });
						if (ret == StatusCode.Good)
							break;
					}
				}

				if (ret != StatusCode.Good)
				{
					error = string.Format(StringTable.OpcUaClient_Error_ActiveSession, monitor.EndpointName, ret);
					LogMessage(LogLevel.MessageSeverity.Error, error);
					this.LastStatusCode = ret;
					// Unlike the earlier failures, this calls the unqualified Disconnect rather
					// than client.Disconnect.
					Disconnect();
					UpdateStatusTag(-1, 0, null);
					return false;
				}

				error = string.Format(StringTable.OpcUaClient_ActiveSession, monitor.EndpointName);
				LogMessage(LogLevel.MessageSeverity.Info, error);
				UpdateStatusTag(0, 0, null);

				if (ConfigSuite.RuntimeConfiguration.Program.IsRuntime)
				{
					monitor.ConnectionLost = true;
					// The watchdog of a connection made before is replaced by this one.
					this.HeartbeatTimer?.Stop();
					// 5000 ms between connection checks.
					this.HeartbeatTimer = new System.Timers.Timer(5000);
					this.HeartbeatTimer.Elapsed += new System.Timers.ElapsedEventHandler(monitor.CheckConnection);
					this.HeartbeatTimer.Start();
				}

				this.LastStatusCode = StatusCode.Good;
				this.CurrentAction = Actions.None;
				return true;
			}
			catch (Exception ex)
			{
				UpdateStatusTag(-1, 0, null);
				RuntimeLogger.Log(LogLevel.MessageSeverity.Error, RuntimeSource.OPCUA_Client, ex);
				return false;
			}
		}
	}
}
