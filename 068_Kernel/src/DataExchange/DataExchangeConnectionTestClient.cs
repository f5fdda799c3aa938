/*
 * Runs a one-off live connection test against a configured data-exchange endpoint and returns a
 * result with a success flag, a code, a message and the endpoint. Test checks the input,
 * normalizes the protocol name and copies the settings with nulls replaced by empty strings. It
 * then sends MQTT Sparkplug settings to a real MQTT connect attempt and everything else to a gRPC
 * SmartView status query. On failure, exceptions are sorted into coded categories, and a
 * multi-line message is built listing the settings used, the likely cause, what to check and the
 * original error. No state is shared between calls; every member is static.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using MQTTnet;
using ServiceCommonTypes.DataExchange;

namespace Kernel.DataExchange
{
    /// <summary>
    /// Abstract and made up only of static members, so callers use it through the type rather than
    /// through instances.
    /// </summary>
    public abstract class DataExchangeConnectionTestClient
    {
        /// <summary>
        /// Used twice for MQTT: as the cancellation deadline around ConnectAsync and as the
        /// client's own connect timeout. It also appears in the timeout failure messages, formatted
        /// as whole seconds ("10").
        /// </summary>
        private static readonly TimeSpan ConnectTimeout = TimeSpan.FromSeconds(10);

        public static DataExchangeConnectionTestResult Test(BrokerConnectionInfo connection)
        {
            if (connection == null)
            {
                return Fail("DXTEST_CONNECTION_REQUIRED", "Connection settings are required before testing.");
            }

            // Any value that is not a Sparkplug spelling, including null or empty, becomes
            // "GrpcSmartView". That means an unknown protocol is tested as gRPC rather than
            // rejected.
            string protocol = NormalizeProtocol(connection.Protocol);
            string host = (connection.Host ?? "").Trim();
            if (string.IsNullOrWhiteSpace(host))
            {
                return Fail("DXCFG_HOST_REQUIRED", "Host is required before testing.");
            }

            // Both 0 and 65536 are rejected; 1 and 65535 pass.
            if (connection.Port <= 0 || connection.Port > 65535)
            {
                return Fail("DXCFG_PORT_REQUIRED", "Port must be between 1 and 65535.", BuildEndpoint(protocol, host, connection.Port, connection.UseTls));
            }

            // The copy works from the trimmed host and the normalized protocol. It defaults a
            // blank name to "Default", forces Enabled to true and turns null strings into "".
            // Later code can then read these fields without null checks, and the caller's object
            // is never touched by the test.
            BrokerConnectionInfo clone = new BrokerConnectionInfo
            {
                Name = string.IsNullOrWhiteSpace(connection.Name) ? "Default" : connection.Name.Trim(),
                Host = host,
                Port = connection.Port,
                Enabled = true,
                UseTls = connection.UseTls,
                Protocol = protocol,
                ClientId = connection.ClientId ?? "",
                NodeId = connection.NodeId ?? "",
                DeviceId = connection.DeviceId ?? "",
                GroupId = connection.GroupId ?? "",
                UserName = connection.UserName ?? "",
                Password = connection.Password ?? "",
                QoS = connection.QoS,
                DataQoS = connection.DataQoS,
                CommandQoS = connection.CommandQoS,
                AckQoS = connection.AckQoS,
                KeepAliveSeconds = connection.KeepAliveSeconds,
                CleanStart = connection.CleanStart,
                PasswordProtectedAtRest = connection.PasswordProtectedAtRest,
                PasswordProtectionError = connection.PasswordProtectionError,
                MqttTlsServerValidationMode = connection.MqttTlsServerValidationMode,
                MqttTlsCustomCaPath = connection.MqttTlsCustomCaPath,
                MqttAuthenticationMode = connection.MqttAuthenticationMode,
                MqttClientCertificateMode = connection.MqttClientCertificateMode,
                MqttClientCertificatePath = connection.MqttClientCertificatePath,
                MqttClientCertificatePassword = connection.MqttClientCertificatePassword,
                MqttClientCertificatePasswordProtectedAtRest = connection.MqttClientCertificatePasswordProtectedAtRest,
                MqttClientCertificatePasswordProtectionError = connection.MqttClientCertificatePasswordProtectionError
            };

            // The protocol is already normalized here, so this comparison only has to match the
            // one canonical name.
            if (string.Equals(protocol, "MqttSparkplug", StringComparison.OrdinalIgnoreCase))
            {
                return TestMqttSparkplug(clone);
            }

            return TestGrpcSmartView(clone);
        }

        /// <summary>
        /// Matching ignores case and surrounding whitespace, and accepts exactly four spellings.
        /// For example, " mqtt sparkplug 3.0 " maps to "MqttSparkplug", while "MQTT" maps to
        /// "GrpcSmartView".
        /// </summary>
        private static string NormalizeProtocol(string protocol)
        {
            string normalized = (protocol ?? "").Trim();
            if (string.Equals(normalized, "MqttSparkplug", StringComparison.OrdinalIgnoreCase) ||
                string.Equals(normalized, "MQTTSparkplug 3.0", StringComparison.OrdinalIgnoreCase) ||
                string.Equals(normalized, "MQTT Sparkplug 3.0", StringComparison.OrdinalIgnoreCase) ||
                string.Equals(normalized, "MQTTSparkplug3.0", StringComparison.OrdinalIgnoreCase))
            {
                return "MqttSparkplug";
            }

            return "GrpcSmartView";
        }

        /// <summary>
        /// Counts as success only when a status snapshot comes back non-null with Connected set.
        /// Both a null snapshot and a disconnected one fall through to the failure message, which
        /// carries whatever error text the status call reported.
        /// </summary>
        private static DataExchangeConnectionTestResult TestGrpcSmartView(BrokerConnectionInfo connection)
        {
            // The trailing slash is removed so the endpoint reads cleanly in both the success and
            // the failure messages.
            string endpoint = DataExchangeStatusClient.BuildAddress(connection).TrimEnd('/');
            string originalError;
            BrokerStatusSnapshot status = DataExchangeStatusClient.GetStatus(connection, out originalError);
            if (status != null && status.Connected)
            {
                return Success("DXTEST_GRPC_OK", $"Connected to SmartView gRPC endpoint {endpoint}.", endpoint);
            }

            return Fail("DXTEST_GRPC_ERROR", BuildGrpcFailureDetail(connection, endpoint, originalError), endpoint);
        }

        /// <summary>
        /// Sets up a real broker connection and then tears it down again. The client is created
        /// outside the using block so that the finally block can still reach it after a failure or
        /// an early return.
        /// </summary>
        private static DataExchangeConnectionTestResult TestMqttSparkplug(BrokerConnectionInfo connection)
        {
            string endpoint = BuildEndpoint("MqttSparkplug", connection.Host, connection.Port, connection.UseTls);
            IMqttClient client = null;
            try
            {
                // Only Error-severity issues stop the test, and null entries are skipped. Warnings
                // let the connection attempt go ahead.
                IReadOnlyList<DataExchangeValidationIssue> securityErrors = MqttDataExchangeSecurityHelper.Validate(connection, false)
                    .Where(delegate(DataExchangeValidationIssue item) { return item != null && item.Severity == DataExchangeValidationSeverity.Error; })
                    .ToList();
                if (securityErrors.Count > 0)
                {
                    // This return happens before any client exists, so the finally block finds a
                    // null client and does nothing.
                    return Fail("DXTEST_MQTT_SECURITY_CONFIG_ERROR", BuildMqttSecurityConfigFailureDetail(connection, endpoint, securityErrors), endpoint);
                }

                using (CancellationTokenSource timeout = new CancellationTokenSource(ConnectTimeout))
                {
                    MqttClientFactory factory = new MqttClientFactory();
                    client = factory.CreateMqttClient();
                    // The call blocks until it finishes. GetAwaiter().GetResult() throws the
                    // original exception rather than an AggregateException, which keeps the
                    // classifier looking at the real error type.
                    client.ConnectAsync(BuildMqttClientOptions(factory, connection), timeout.Token).GetAwaiter().GetResult();
                    // Returning from inside try still runs the finally block, so even a successful
                    // test is disconnected and disposed before the result reaches the caller.
                    return Success("DXTEST_MQTT_OK", $"Connected to MQTT broker {endpoint}.{Environment.NewLine}Settings used: {BuildMqttConnectionSettingsSummary(connection)}.", endpoint);
                }
            }
            catch (Exception ex)
            {
                // Any exception from validation, option building or connecting ends up here. The
                // classifier picks the code, cause and suggestion, and the full exception chain is
                // added as the original error.
                MqttConnectionFailure failure = ClassifyConnectionFailure(ex);
                return Fail(failure.Code, BuildMqttFailureDetail(connection, endpoint, failure, ex), endpoint);
            }
            finally
            {
                if (client != null)
                {
                    try
                    {
                        // Disconnect is only attempted on a live connection. Any error it raises
                        // is swallowed so that it cannot replace the result already chosen.
                        if (client.IsConnected)
                        {
                            client.DisconnectAsync(new MqttClientDisconnectOptions(), CancellationToken.None).GetAwaiter().GetResult();
                        }
                    }
                    catch
                    {
                    }
                    finally
                    {
                        // Dispose runs whether or not disconnect succeeded or threw.
                        client.Dispose();
                    }
                }
            }
        }

        /// <summary>
        /// Builds the connect options with a unique test client ID, so the test does not clash with
        /// a running client. The keep-alive is never below 5 seconds: 0 becomes 5, while 30 stays
        /// 30.
        /// </summary>
        private static MqttClientOptions BuildMqttClientOptions(MqttClientFactory factory, BrokerConnectionInfo connection)
        {
            MqttClientOptionsBuilder builder = factory.CreateClientOptionsBuilder()
                .WithClientId(CreateMqttTestClientId(connection.ClientId))
                .WithTcpServer(connection.Host, connection.Port, AddressFamily.Unspecified)
                .WithCleanStart(connection.CleanStart)
                .WithKeepAlivePeriod(TimeSpan.FromSeconds(Math.Max(5, connection.KeepAliveSeconds)))
                .WithTimeout(ConnectTimeout);

            // Credentials are added only when the auth mode uses a username and password and the
            // username is not blank. A null password is sent as an empty string.
            if (MqttDataExchangeSecurityHelper.UsesUserNamePassword(connection) && !string.IsNullOrWhiteSpace(connection.UserName))
            {
                builder.WithCredentials(connection.UserName, connection.Password ?? "");
            }

            // TLS options are set up entirely by the security helper, and only when UseTls is on.
            // Otherwise the connection is plain TCP.
            if (connection.UseTls)
            {
                builder.WithTlsOptions(delegate(MqttClientTlsOptionsBuilder options)
                {
                    MqttDataExchangeSecurityHelper.ConfigureTlsOptions(options, connection);
                });
            }

            return builder.Build();
        }

        private static string CreateMqttTestClientId(string value)
        {
            // A blank client ID falls back to the "SVTEST" prefix. Surrounding whitespace is
            // trimmed before the length check.
            string prefix = string.IsNullOrWhiteSpace(value) ? "SVTEST" : value.Trim();
            if (prefix.Length > 14)
            {
                prefix = prefix.Substring(0, 14);
            }
            // A fresh GUID suffix keeps the test from reusing a live client's ID, because a broker
            // drops an existing session that has the same ID. The result is cut to 23 characters,
            // the length every MQTT 3.1.1 broker must accept. For example, "SVTEST" becomes
            // "SVTEST_" plus 16 hex digits. A prefix longer than 14 characters is shortened so at
            // least 8 GUID characters always remain.
            return (prefix + "_" + Guid.NewGuid().ToString("N")).Substring(0, Math.Min(23, prefix.Length + 1 + 32));
        }

        /// <summary>
        /// Null inputs are stored as empty strings, so callers never get null fields back.
        /// </summary>
        private static DataExchangeConnectionTestResult Success(string code, string message, string endpoint = "")
        {
            return new DataExchangeConnectionTestResult
            {
                Success = true,
                Code = code ?? "",
                Message = message ?? "",
                Endpoint = endpoint ?? ""
            };
        }

        /// <summary>
        /// Same null-to-empty handling as Success, but with Success set to false.
        /// </summary>
        private static DataExchangeConnectionTestResult Fail(string code, string message, string endpoint = "")
        {
            return new DataExchangeConnectionTestResult
            {
                Success = false,
                Code = code ?? "",
                Message = message ?? "",
                Endpoint = endpoint ?? ""
            };
        }

        private static string BuildEndpoint(string protocol, string host, int port, bool useTls)
        {
            if (string.Equals(NormalizeProtocol(protocol), "MqttSparkplug", StringComparison.OrdinalIgnoreCase))
            {
                return (useTls ? "mqtts" : "mqtt") + "://" + host + ":" + port;
            }

            return (useTls ? "https" : "http") + "://" + host + ":" + port;
        }

        /// <summary>
        /// Produces five lines. The port is formatted with the invariant culture so the digits do
        /// not depend on locale. The original error is squeezed onto one line, and an empty error
        /// is replaced by a fixed sentence.
        /// </summary>
        private static string BuildGrpcFailureDetail(BrokerConnectionInfo connection, string endpoint, string originalError)
        {
            StringBuilder builder = new StringBuilder();
            builder.Append("SmartView gRPC live connection test failed for ").Append(endpoint).AppendLine(".");
            builder.Append("Settings used: TLS=").Append(connection.UseTls ? "On" : "Off").Append(", Host=").Append(connection.Host).Append(", Port=").Append(connection.Port.ToString(CultureInfo.InvariantCulture)).AppendLine(".");
            builder.AppendLine("Likely cause: runtime is not running at this endpoint, the port is wrong, the firewall is blocking it, or the gRPC TLS/certificate setup does not match the remote runtime.");
            builder.AppendLine("What to check: confirm the remote SmartView runtime is running, verify the Data Exchange/gRPC port, keep TLS enabled for gRPC SmartView, and review gRPC certificate diagnostics in Check Settings.");
            if (string.IsNullOrWhiteSpace(originalError))
            {
                builder.Append("Original error: no status response was returned by the endpoint.");
            }
            else
            {
                builder.Append("Original error: ").Append(SingleLine(originalError));
            }

            return builder.ToString();
        }

        private static string BuildMqttSecurityConfigFailureDetail(BrokerConnectionInfo connection, string endpoint, IReadOnlyList<DataExchangeValidationIssue> errors)
        {
            StringBuilder builder = new StringBuilder();
            // Tells the user that no network connection was attempted, because the local security
            // settings failed validation first.
            builder.Append("MQTT live connection test did not start because local TLS/certificate settings are incomplete for ").Append(endpoint).AppendLine(".");
            builder.Append("Settings used: ").Append(BuildMqttConnectionSettingsSummary(connection)).AppendLine(".");
            builder.AppendLine("Configuration errors:");
            // Null issues are filtered out again here, so the method can also be handed a list
            // that was not pre-filtered.
            foreach (DataExchangeValidationIssue error in errors.Where(delegate(DataExchangeValidationIssue item) { return item != null; }))
            {
                builder.Append("- ").Append(error.Code).Append(": ").AppendLine(SingleLine(error.Message));
            }

            builder.Append("What to check: open Security..., verify Custom CA/PFX paths, certificate password, private key availability, and then run Test Connection again.");
            return builder.ToString();
        }

        /// <summary>
        /// The last line holds the whole inner-exception chain as returned by
        /// FlattenExceptionMessages, not just the outer message.
        /// </summary>
        private static string BuildMqttFailureDetail(BrokerConnectionInfo connection, string endpoint, MqttConnectionFailure failure, Exception ex)
        {
            StringBuilder builder = new StringBuilder();
            builder.Append("MQTT live connection test failed for ").Append(endpoint).AppendLine(".");
            builder.Append("Settings used: ").Append(BuildMqttConnectionSettingsSummary(connection)).AppendLine(".");
            builder.Append("Likely cause: ").AppendLine(failure.Cause);
            builder.Append("What to check: ").AppendLine(failure.Suggestion);
            builder.Append("Original error: ").Append(FlattenExceptionMessages(ex));
            return builder.ToString();
        }

        /// <summary>
        /// Builds the one-line settings description used in both success and failure messages.
        /// Passwords are never printed: only "configured" or "not set" appears. The keep-alive
        /// shown uses the same minimum of 5 as BuildMqttClientOptions, so it matches the value
        /// actually sent.
        /// </summary>
        private static string BuildMqttConnectionSettingsSummary(BrokerConnectionInfo connection)
        {
            string tls = connection.UseTls ? "On" : "Off";
            string serverValidationSummary = "not used";
            if (connection.UseTls)
            {
                // Any validation mode other than CustomCa is reported as the OS trust store.
                if (string.Equals(MqttDataExchangeSecurityHelper.ResolveServerValidationMode(connection), "CustomCa", StringComparison.OrdinalIgnoreCase))
                {
                    serverValidationSummary = "Custom CA (" + FileNameForSummary(connection.MqttTlsCustomCaPath) + ")";
                }
                else
                {
                    serverValidationSummary = "OS trust store";
                }
            }

            // Any authentication mode other than the three named ones is shown as "None".
            string auth = MqttDataExchangeSecurityHelper.ResolveAuthenticationMode(connection);
            string authSummary;
            if (string.Equals(auth, "UsernamePassword", StringComparison.OrdinalIgnoreCase))
            {
                authSummary = "Username/Password (user='" + DisplayValue(connection.UserName) + "', password=" + (HasConfiguredSecret(connection) ? "configured" : "not set") + ")";
            }
            else if (string.Equals(auth, "ClientCertificate", StringComparison.OrdinalIgnoreCase))
            {
                authSummary = "Client certificate (" + FileNameForSummary(connection.MqttClientCertificatePath) + ")";
            }
            else if (string.Equals(auth, "UsernamePasswordAndClientCertificate", StringComparison.OrdinalIgnoreCase))
            {
                authSummary = "Username/Password + client certificate (user='" + DisplayValue(connection.UserName) + "', password=" + (HasConfiguredSecret(connection) ? "configured" : "not set") + ", cert=" + FileNameForSummary(connection.MqttClientCertificatePath) + ")";
            }
            else
            {
                authSummary = "None";
            }

            return "TLS=" + tls +
                ", Server validation=" + serverValidationSummary +
                ", Auth=" + authSummary +
                ", Host=" + connection.Host +
                ", Port=" + connection.Port.ToString(CultureInfo.InvariantCulture) +
                ", Client ID='" + DisplayValue(connection.ClientId) + "'" +
                ", CleanStart=" + connection.CleanStart +
                ", KeepAlive=" + Math.Max(5, connection.KeepAliveSeconds).ToString(CultureInfo.InvariantCulture) + "s";
        }

        /// <summary>
        /// The order of checks decides the category. A SocketException anywhere in the chain wins.
        /// After that, text searches run in turn for auth, certificate files, TLS and timeout, and
        /// anything left is a generic error. Because the auth list includes "connack", any
        /// exception text mentioning CONNACK is reported as an auth error before the TLS or timeout
        /// checks are reached.
        /// </summary>
        private static MqttConnectionFailure ClassifyConnectionFailure(Exception ex)
        {
            SocketException socketException = FindException<SocketException>(ex);
            // Exception.ToString includes inner exceptions and stack traces, so the keyword checks
            // below search all of that text, not only the top-level message.
            string text = (ex == null ? "" : ex.ToString() ?? "").ToLowerInvariant();

            if (socketException != null)
            {
                switch (socketException.SocketErrorCode)
                {
                    // These three socket codes are all treated as name-resolution failures.
                    case SocketError.HostNotFound:
                    case SocketError.TryAgain:
                    case SocketError.NoData:
                        return new MqttConnectionFailure("DXTEST_MQTT_DNS_ERROR", "the broker host name could not be resolved by DNS.", "verify the Host field, DNS/network access, and whether the machine can resolve the broker name.");
                    case SocketError.HostUnreachable:
                    case SocketError.NetworkUnreachable:
                        return new MqttConnectionFailure("DXTEST_MQTT_NETWORK_UNREACHABLE", "the network route to the broker is unavailable.", "verify network connectivity, VPN/routing, firewall rules, and broker host address.");
                    case SocketError.ConnectionRefused:
                        return new MqttConnectionFailure("DXTEST_MQTT_TCP_REFUSED", "the host was reachable, but no MQTT listener accepted the TCP connection on this port.", "verify the Port field, broker listener configuration, TLS/non-TLS listener, and firewall rules.");
                    case SocketError.TimedOut:
                        return new MqttConnectionFailure("DXTEST_MQTT_TIMEOUT", "the TCP/MQTT connection did not complete within " + ConnectTimeout.TotalSeconds.ToString("0", CultureInfo.InvariantCulture) + " seconds.", "verify host, port, firewall, broker listener, and whether the selected port is reachable from this machine.");
                    default:
                        return new MqttConnectionFailure("DXTEST_MQTT_TCP_ERROR", $"the TCP connection failed with socket error {socketException.SocketErrorCode}.", "verify host, port, firewall, broker listener, and local network connectivity.");
                }
            }

            if (ContainsAny(text, "bad username", "bad_user_name", "badusername", "not authorized", "not_authorized", "unauthorized", "credentials", "connack"))
            {
                return new MqttConnectionFailure("DXTEST_MQTT_AUTH_ERROR", "the broker rejected the MQTT login or authorization.", "verify User, Password, authentication mode, broker ACL, and whether the broker allows this Client ID and Sparkplug topic scope.");
            }

            // Certificate-file keywords are checked before the broader TLS keywords. Without this
            // order, text such as "pfx ... certificate" would be reported as a TLS handshake
            // failure.
            if (ContainsAny(text, "ca certificate file", "client certificate file", "private key", "pfx", "p12"))
            {
                return new MqttConnectionFailure("DXTEST_MQTT_CERT_CONFIG_ERROR", "the local certificate configuration could not be loaded.", "open Security..., verify the Custom CA/PFX path, certificate password, and that the client certificate contains a private key.");
            }

            // A cancellation anywhere in the chain skips the TLS category. A timeout whose text
            // happens to mention "ssl" or "tls" then falls through to the timeout category
            // instead.
            if (FindException<OperationCanceledException>(ex) == null &&
                ContainsAny(text, "certificate", "ssl", "tls", "handshake", "remote party", "authenticationexception", "x509"))
            {
                return new MqttConnectionFailure("DXTEST_MQTT_TLS_ERROR", "the TLS handshake or server certificate validation failed.", "verify TLS is enabled only on a TLS broker port, confirm the broker certificate hostname matches Host, check OS trust store or Custom CA, and verify the client certificate if mTLS is selected.");
            }

            if (ex is OperationCanceledException ||
                ContainsAny(text, "connect canceled", "cancelled", "canceled", "timed out", "timeout", "task was canceled"))
            {
                return new MqttConnectionFailure("DXTEST_MQTT_TIMEOUT", "the connection attempt was canceled before MQTT CONNACK was received, usually because it exceeded the " + ConnectTimeout.TotalSeconds.ToString("0", CultureInfo.InvariantCulture) + " second timeout.", "verify the Port field, broker listener, firewall, TLS/non-TLS selection, and whether the broker is reachable from this machine.");
            }

            return new MqttConnectionFailure("DXTEST_MQTT_ERROR", "the MQTT client could not complete the live connection test.", "verify host, port, TLS/security settings, credentials, broker availability, and Client ID uniqueness.");
        }

        /// <summary>
        /// A password protected at rest counts as configured even when the Password field itself is
        /// empty.
        /// </summary>
        private static bool HasConfiguredSecret(BrokerConnectionInfo connection)
        {
            if (connection == null)
            {
                return false;
            }

            if (connection.PasswordProtectedAtRest)
            {
                return true;
            }

            return !string.IsNullOrEmpty(connection.Password);
        }

        /// <summary>
        /// Walks at most five levels down the InnerException chain and joins them with arrows. For
        /// example, a wrapper around a SocketException gives "MqttCommunicationException: msg -&gt;
        /// SocketException: msg2".
        /// </summary>
        private static string FlattenExceptionMessages(Exception ex)
        {
            if (ex == null)
            {
                return "No exception details were provided.";
            }

            List<string> parts = new List<string>();
            Exception current = ex;
            int depth = 0;
            while (current != null && depth < 5)
            {
                // A blank message is shown as "(no message)" so that every level still appears in
                // the joined text.
                string message = string.IsNullOrWhiteSpace(current.Message) ? "(no message)" : SingleLine(current.Message);
                parts.Add(current.GetType().Name + ": " + message);
                current = current.InnerException;
                depth++;
            }

            return string.Join(" -> ", parts);
        }

        /// <summary>
        /// Returns the first exception in the chain that is assignable to T, starting with ex
        /// itself. Only InnerException is followed, so for an AggregateException only its first
        /// inner exception is examined.
        /// </summary>
        private static T FindException<T>(Exception ex) where T : Exception
        {
            Exception current = ex;
            while (current != null)
            {
                T typed = current as T;
                if (typed != null)
                {
                    return typed;
                }

                current = current.InnerException;
            }

            return null;
        }

        /// <summary>
        /// Matching ignores case, and blank tokens are skipped. Empty or whitespace text never
        /// matches anything.
        /// </summary>
        private static bool ContainsAny(string text, params string[] tokens)
        {
            if (string.IsNullOrWhiteSpace(text) || tokens == null)
            {
                return false;
            }

            return tokens.Any(delegate(string token)
            {
                return !string.IsNullOrWhiteSpace(token) && text.IndexOf(token, StringComparison.OrdinalIgnoreCase) >= 0;
            });
        }

        private static string SingleLine(string value)
        {
            if (string.IsNullOrWhiteSpace(value))
            {
                return "";
            }

            // Passing a null separator splits on every whitespace character, and
            // RemoveEmptyEntries drops the empty pieces. Any run of spaces, tabs or line breaks
            // therefore becomes one space: "a\r\n  b" becomes "a b".
            return string.Join(" ", value.Split((char[])null, StringSplitOptions.RemoveEmptyEntries));
        }

        /// <summary>
        /// Shows only the file name, never the full path. For example, "C:\certs\ca.pem" is shown
        /// as "ca.pem".
        /// </summary>
        private static string FileNameForSummary(string path)
        {
            if (string.IsNullOrWhiteSpace(path))
            {
                return "not set";
            }

            try
            {
                string fileName = System.IO.Path.GetFileName(path);
                // A path ending in a separator has no file name, so it is shown as "configured"
                // rather than as an empty value.
                return string.IsNullOrWhiteSpace(fileName) ? "configured" : fileName;
            }
            catch
            {
                return "configured";
            }
        }

        /// <summary>
        /// Used for usernames and client IDs, which are shown trimmed, with a blank value shown as
        /// "not set".
        /// </summary>
        private static string DisplayValue(string value)
        {
            return string.IsNullOrWhiteSpace(value) ? "not set" : value.Trim();
        }

        /// <summary>
        /// An immutable holder for one classification result. The cause and suggestion are written
        /// to complete sentences that begin "Likely cause:" and "What to check:".
        /// </summary>
        private sealed class MqttConnectionFailure
        {
            private readonly string _code;
            private readonly string _cause;
            private readonly string _suggestion;

            public MqttConnectionFailure(string code, string cause, string suggestion)
            {
                // A null code falls back to the generic MQTT error code, so a result always has a
                // code.
                _code = code ?? "DXTEST_MQTT_ERROR";
                _cause = cause ?? "";
                _suggestion = suggestion ?? "";
            }

            public string Code
            {
                get { return _code; }
            }

            public string Cause
            {
                get { return _cause; }
            }

            public string Suggestion
            {
                get { return _suggestion; }
            }
        }
    }
}
