/*
 * Builds the TLS settings for an MQTT client from a broker connection record, and reports problems
 * in that same TLS setup as validation rows. ConfigureTlsOptions runs when connecting. It turns
 * TLS on and sets the target host. Depending on the resolved modes, it also loads a custom CA for
 * a chain-checking callback and a client certificate for mutual TLS, and it throws
 * InvalidOperationException when a file cannot be used. Validate follows the same decisions
 * without connecting, and records Info, Warning and Error rows instead of throwing. Both paths
 * share the mode resolvers, ResolveCertificatePath and LoadCertificate, so changing how paths or
 * modes resolve changes connecting and validation alike.
 */
using MQTTnet;
using ServiceCommonTypes.DataExchange;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net.Security;
using System.Security.Cryptography.X509Certificates;
using Kernel.Helpers;

namespace Kernel.DataExchange
{
    public abstract partial class MqttDataExchangeSecurityHelper
    {
        /// <summary>
        /// Codes let callers identify a finding without parsing the localized message. They are not
        /// one per situation: CodeOsTrustStore also tags the TLS-disabled row, and CodeCustomCa
        /// also tags the client-certificate info row.
        /// </summary>
        public const string CodeOsTrustStore = "DXTLS_MQTT_OS_TRUST";
        public const string CodeCustomCa = "DXTLS_MQTT_CUSTOM_CA";
        public const string CodeCaMissing = "DXTLS_MQTT_CA_MISSING";
        public const string CodeCaLoadFailed = "DXTLS_MQTT_CA_LOAD_FAILED";
        public const string CodeCaChainFailed = "DXTLS_MQTT_CA_CHAIN_FAILED";
        public const string CodeHostnameMismatch = "DXTLS_MQTT_HOSTNAME_MISMATCH";
        public const string CodeServerExpired = "DXTLS_MQTT_SERVER_EXPIRED";
        public const string CodeRevocationNotChecked = "DXTLS_MQTT_REVOCATION_NOT_CHECKED";
        public const string CodeCertificatePathPortability = "DXTLS_MQTT_CERT_PATH_PORTABILITY";
        public const string CodeClientCertificateMissing = "DXTLS_MQTT_CLIENT_CERT_MISSING";
        public const string CodeClientCertificateLoadFailed = "DXTLS_MQTT_CLIENT_CERT_LOAD_FAILED";
        public const string CodeClientCertificatePasswordInvalid = "DXTLS_MQTT_CLIENT_CERT_PASSWORD_INVALID";
        public const string CodeClientCertificateNoPrivateKey = "DXTLS_MQTT_CLIENT_CERT_NO_PRIVATE_KEY";
        public const string CodeClientCertificateExpired = "DXTLS_MQTT_CLIENT_CERT_EXPIRED";
        public const string CodeClientCertificateEkuWarning = "DXTLS_MQTT_CLIENT_CERT_EKU_WARNING";

        /// <summary>
        /// Turns TLS on without reading connection.UseTls, so the caller decides whether to call
        /// this. Load exceptions propagate after UseTls and WithTargetHost have already been
        /// applied, which leaves the builder partly configured.
        /// </summary>
        public static void ConfigureTlsOptions(MqttClientTlsOptionsBuilder options, BrokerConnectionInfo connection)
        {
            if (options == null) throw new ArgumentNullException("options");
            if (connection == null) throw new ArgumentNullException("connection");

            options.UseTls(true);
            // The target host is the name the handshake compares against the server certificate,
            // and ValidateCustomCa refuses when that comparison reports a mismatch.
            options.WithTargetHost(connection.Host);

            // Only CustomCa mode installs a callback here; every other resolved mode keeps the
            // builder's default server validation.
            if (string.Equals(ResolveServerValidationMode(connection), "CustomCa", StringComparison.OrdinalIgnoreCase))
            {
                // The CA is loaded once, before any handshake, and captured by the callback below,
                // so every handshake made with these options checks against this same instance. A
                // missing or unreadable file throws here rather than during the handshake.
                X509Certificate2 customCa = LoadCertificate(
                    ResolveCertificatePath(connection.MqttTlsCustomCaPath),
                    null,
                    X509KeyStorageFlags.EphemeralKeySet,
                    CodeCaLoadFailed,
                    Text("DataExchangeBroker_MqttTlsCaLoadFailed", "CA certificate file could not be loaded."));
                // Whether the server is accepted now depends on the bool this delegate returns,
                // which comes from ValidateCustomCa.
                options.WithCertificateValidationHandler(delegate (MqttClientCertificateValidationEventArgs args)
                    {
                        return ValidateCustomCa(args, customCa);
                    });
            }

            // True for Pfx mode, for any non-blank certificate path, or for an authentication mode
            // that implies certificates. Filling in a path alone is therefore enough to offer a
            // client certificate.
            if (UsesClientCertificate(connection))
            {
                X509Certificate2 clientCert = LoadCertificate(
                    ResolveCertificatePath(connection.MqttClientCertificatePath),
                    connection.MqttClientCertificatePassword,
                    X509KeyStorageFlags.EphemeralKeySet,
                    CodeClientCertificateLoadFailed,
                    Text("DataExchangeBroker_MqttTlsClientCertificateLoadFailed", "Client certificate file could not be loaded."));
                // A certificate with no private key cannot take part in the client side of the
                // handshake. It is disposed before the throw so the loaded object is not left
                // behind.
                if (!clientCert.HasPrivateKey)
                {
                    clientCert.Dispose();
                    throw new InvalidOperationException(Text("DataExchangeBroker_MqttTlsClientCertificateNoPrivateKey", "Client certificate does not contain a private key."));
                }

                options.WithClientCertificates(new X509Certificate2[] { clientCert });
            }
        }

        /// <summary>
        /// Returns an empty list for a null connection or for any protocol that does not normalize
        /// to MqttSparkplug. Passing includeInfoRows as false drops only the Info rows, so with TLS
        /// disabled the result is empty.
        /// </summary>
        public static IReadOnlyList<DataExchangeValidationIssue> Validate(BrokerConnectionInfo connection, bool includeInfoRows = true)
        {
            var issues = new List<DataExchangeValidationIssue>();
            if (connection == null || !string.Equals(NormalizeProtocol(connection.Protocol), "MqttSparkplug", StringComparison.OrdinalIgnoreCase))
            {
                return issues;
            }

            // Blank names become Default and other names are trimmed, so every row still names a
            // connection.
            string name = string.IsNullOrWhiteSpace(connection.Name) ? "Default" : connection.Name.Trim();
            // With TLS off, neither the CA nor the client certificate is checked, even if their
            // paths are filled in.
            if (!connection.UseTls)
            {
                if (includeInfoRows)
                {
                    issues.Add(BuildIssue(DataExchangeValidationSeverity.Info, CodeOsTrustStore, name, Text("DataExchangeBroker_MqttTlsDisabledInfo", "TLS is disabled for this MQTT/Sparkplug connection.")));
                }
                return issues;
            }

            // Mirrors ConfigureTlsOptions. Only CustomCa mode looks at the CA file, and every
            // other mode is reported as using the operating system trust store.
            if (string.Equals(ResolveServerValidationMode(connection), "CustomCa", StringComparison.OrdinalIgnoreCase))
            {
                AddPathPortabilityWarning(issues, name, connection.MqttTlsCustomCaPath, Text("DataExchangeBroker_MqttTlsCaFileLabel", "CA certificate file"));
                ValidateCaCertificate(connection, name, issues, includeInfoRows);
            }
            else if (includeInfoRows)
            {
                issues.Add(BuildIssue(DataExchangeValidationSeverity.Info, CodeOsTrustStore, name, Text("DataExchangeBroker_MqttTlsOsTrustStoreInfo", "TLS server certificate validation uses the operating system trust store.")));
            }

            // Same test ConfigureTlsOptions uses, so a certificate is validated exactly when
            // connecting would try to load one.
            if (UsesClientCertificate(connection))
            {
                // When the stored password could not be decrypted, one Error is added and the file
                // is not opened. The password problem is then the only certificate-content row for
                // this connection.
                bool clientCertPasswordUnreadable = connection.MqttClientCertificatePasswordProtectionError;
                if (connection.MqttClientCertificatePasswordProtectionError)
                {
                    issues.Add(BuildIssue(
                        DataExchangeValidationSeverity.Error,
                        CodeClientCertificatePasswordInvalid,
                        name,
                        Text("DataExchangeBroker_MqttTlsClientCertificatePasswordInvalid", "Client certificate password could not be decrypted. Set the certificate password again.")));
                }

                // Added even when the password is unreadable, because it depends only on the path
                // text.
                AddPathPortabilityWarning(issues, name, connection.MqttClientCertificatePath, Text("DataExchangeBroker_MqttTlsClientCertificateFileLabel", "Client certificate file"));
                if (!clientCertPasswordUnreadable)
                {
                    ValidateClientCertificate(connection, name, issues, includeInfoRows);
                }
            }
            else if (includeInfoRows)
            {
                issues.Add(BuildIssue(DataExchangeValidationSeverity.Info, CodeClientCertificateMissing, name, Text("DataExchangeBroker_MqttTlsClientCertificateNotConfigured", "Client certificate / mTLS is not configured.")));
            }

            return issues;
        }

        /// <summary>
        /// The hint given to Normalize is true when there is a non-blank user name or any non-empty
        /// password. A whitespace-only password counts, but a whitespace-only user name does not.
        /// </summary>
        public static bool UsesUserNamePassword(BrokerConnectionInfo connection)
        {
            if (connection == null)
            {
                return false;
            }

            return DataExchangeMqttAuthenticationModes.UsesUserNamePassword(
                DataExchangeMqttAuthenticationModes.Normalize(
                    connection.MqttAuthenticationMode,
                    !string.IsNullOrWhiteSpace(connection.UserName) || !string.IsNullOrEmpty(connection.Password)));
        }

        public static bool UsesClientCertificate(BrokerConnectionInfo connection)
        {
            if (connection == null)
            {
                return false;
            }

            // Three independent triggers; any one of them is enough.
            string cert = DataExchangeMqttClientCertificateModes.Normalize(connection.MqttClientCertificateMode);
            bool hasPfxPath = !string.IsNullOrWhiteSpace(connection.MqttClientCertificatePath);
            // Normalized with a false hint, so a stored user name or password never affects
            // whether a client certificate is used.
            string auth = DataExchangeMqttAuthenticationModes.Normalize(connection.MqttAuthenticationMode, false);
            return string.Equals(cert, "Pfx", StringComparison.OrdinalIgnoreCase)
                || hasPfxPath
                || DataExchangeMqttAuthenticationModes.UsesClientCertificate(auth);
        }

        public static string ResolveServerValidationMode(BrokerConnectionInfo connection)
        {
            // A null connection passes null to Normalize and gets its default mode instead of
            // throwing.
            return DataExchangeMqttTlsServerValidationModes.Normalize(connection == null ? null : connection.MqttTlsServerValidationMode);
        }

        public static string ResolveAuthenticationMode(BrokerConnectionInfo connection)
        {
            return DataExchangeMqttAuthenticationModes.Normalize(
                connection == null ? null : connection.MqttAuthenticationMode,
                connection != null && (!string.IsNullOrWhiteSpace(connection.UserName) || !string.IsNullOrEmpty(connection.Password)));
        }

        public static string ResolveClientCertificateMode(BrokerConnectionInfo connection)
        {
            // A non-blank path reports Pfx whatever mode is stored, consistent with
            // UsesClientCertificate treating a path alone as enabling client certificates.
            if (connection != null && !string.IsNullOrWhiteSpace(connection.MqttClientCertificatePath))
            {
                return "Pfx";
            }

            return DataExchangeMqttClientCertificateModes.Normalize(
                connection == null ? null : connection.MqttClientCertificateMode);
        }

        /// <summary>
        /// A rooted path is returned trimmed and otherwise unchanged. A relative path is tried
        /// under the project folder and then under the install folder, and the first existing file
        /// wins. Example: for certs/ca.pem, if only the install-folder copy exists, the
        /// install-folder path is returned.
        /// </summary>
        public static string ResolveCertificatePath(string path)
        {
            string value = (path ?? "").Trim();
            if (string.IsNullOrWhiteSpace(value) || Path.IsPathRooted(value))
            {
                return value;
            }

            string appPath = CombineUnderRoot(value, Paths.ProjectPath);
            if (!string.IsNullOrWhiteSpace(appPath) && File.Exists(appPath))
            {
                return appPath;
            }

            string installPath = CombineUnderRoot(value, Paths.InstallPath);
            if (!string.IsNullOrWhiteSpace(installPath) && File.Exists(installPath))
            {
                return installPath;
            }

            // Neither candidate exists, so the path is resolved against the project folder anyway.
            // Callers then fail File.Exists or the load and report the file as missing.
            return Paths.GetPathAbsolutFromProjectPath(value, "");
        }

        /// <summary>
        /// A relative path always returns false because ResolveCertificatePath anchors it to the
        /// project or install folder. Example: with the project at C:\P, C:\P\certs\ca.pem is not
        /// flagged but D:\certs\ca.pem is.
        /// </summary>
        public static bool IsAbsolutePathOutsideProjectOrInstall(string path)
        {
            string value = (path ?? "").Trim();
            if (string.IsNullOrWhiteSpace(value) || !Path.IsPathRooted(value))
            {
                return false;
            }

            return !IsUnder(value, Paths.ProjectPath) && !IsUnder(value, Paths.InstallPath);
        }

        private static void ValidateCaCertificate(BrokerConnectionInfo connection, string connectionName, List<DataExchangeValidationIssue> issues, bool includeInfoRows)
        {
            string raw = (connection.MqttTlsCustomCaPath ?? "").Trim();
            string path = ResolveCertificatePath(raw);
            // A blank setting, a blank resolved path or a nonexistent file each give the single
            // CodeCaMissing error and stop, so no load is attempted.
            if (string.IsNullOrWhiteSpace(raw) || string.IsNullOrWhiteSpace(path) || !File.Exists(path))
            {
                issues.Add(BuildIssue(
                    DataExchangeValidationSeverity.Error,
                    CodeCaMissing,
                    connectionName,
                    Text("DataExchangeBroker_MqttTlsCaMissing", "Custom CA certificate file is required and must exist.")));
                return;
            }

            try
            {
                // The certificate is loaded only to inspect it and is disposed when the using
                // block ends; the connect-time copy is loaded separately in ConfigureTlsOptions.
                using (X509Certificate2 cert = LoadCertificate(
                    path,
                    null,
                    X509KeyStorageFlags.EphemeralKeySet,
                    CodeCaLoadFailed,
                    Text("DataExchangeBroker_MqttTlsCaLoadFailed", "CA certificate file could not be loaded.")))
                {
                    // Passing true reports an expired or not-yet-valid CA under the server-expired
                    // code and message.
                    ValidateCertificateLifetime(cert, connectionName, issues, true);
                    if (includeInfoRows)
                    {
                        issues.Add(BuildIssue(
                            DataExchangeValidationSeverity.Info,
                            CodeCustomCa,
                            connectionName,
                            string.Format(CultureInfo.InvariantCulture, Text("DataExchangeBroker_MqttTlsCustomCaInfoFormat", "TLS server certificate validation uses custom CA '{0}'."), DisplayCertificateName(cert))));
                        issues.Add(BuildIssue(
                            DataExchangeValidationSeverity.Info,
                            CodeRevocationNotChecked,
                            connectionName,
                            Text("DataExchangeBroker_MqttTlsRevocationNoCheckInfo", "Certificate revocation is not checked in V1 to support offline industrial networks.")));
                    }
                }
            }
            catch (InvalidOperationException ex)
            {
                issues.Add(BuildIssue(DataExchangeValidationSeverity.Error, CodeCaLoadFailed, connectionName, ex.Message));
            }
        }

        /// <summary>
        /// Follows ValidateCaCertificate, but a missing private key is recorded and checking
        /// continues, so lifetime and EKU problems for the same file are listed too.
        /// </summary>
        private static void ValidateClientCertificate(BrokerConnectionInfo connection, string connectionName, List<DataExchangeValidationIssue> issues, bool includeInfoRows)
        {
            string raw = (connection.MqttClientCertificatePath ?? "").Trim();
            string path = ResolveCertificatePath(raw);
            if (string.IsNullOrWhiteSpace(raw) || string.IsNullOrWhiteSpace(path) || !File.Exists(path))
            {
                issues.Add(BuildIssue(
                    DataExchangeValidationSeverity.Error,
                    CodeClientCertificateMissing,
                    connectionName,
                    Text("DataExchangeBroker_MqttTlsClientCertificateMissing", "Client certificate file is required and must exist.")));
                return;
            }

            try
            {
                // The decrypted stored password is used, so this check sees the same password that
                // ConfigureTlsOptions would.
                using (X509Certificate2 cert = LoadCertificate(
                    path,
                    connection.MqttClientCertificatePassword,
                    X509KeyStorageFlags.EphemeralKeySet,
                    CodeClientCertificateLoadFailed,
                    Text("DataExchangeBroker_MqttTlsClientCertificateLoadFailed", "Client certificate file could not be loaded.")))
                {
                    if (!cert.HasPrivateKey)
                    {
                        issues.Add(BuildIssue(DataExchangeValidationSeverity.Error, CodeClientCertificateNoPrivateKey, connectionName, Text("DataExchangeBroker_MqttTlsClientCertificateNoPrivateKey", "Client certificate does not contain a private key.")));
                    }

                    ValidateCertificateLifetime(cert, connectionName, issues, false);
                    ValidateClientEku(cert, connectionName, issues);
                    if (includeInfoRows)
                    {
                        issues.Add(BuildIssue(
                            DataExchangeValidationSeverity.Info,
                            CodeCustomCa,
                            connectionName,
                            string.Format(CultureInfo.InvariantCulture, Text("DataExchangeBroker_MqttTlsClientCertificateInfoFormat", "Client certificate / mTLS is configured for '{0}'."), DisplayCertificateName(cert))));
                    }
                }
            }
            catch (InvalidOperationException ex)
            {
                // ex.ToString() includes the inner exception. If "password" or "cryptographic"
                // appears anywhere in that text, the password code is chosen instead of the
                // generic load code.
                string code = LooksLikePasswordFailure(ex) ? CodeClientCertificatePasswordInvalid : CodeClientCertificateLoadFailed;
                issues.Add(BuildIssue(DataExchangeValidationSeverity.Error, code, connectionName, ex.Message));
            }
        }

        /// <summary>
        /// Refuses when there is no server certificate or when the name check failed. It then
        /// checks the server's validity window and builds a chain that trusts only customCa. Chain
        /// errors the handshake reported against the system store are not consulted; the chain
        /// built below decides instead.
        /// </summary>
        private static bool ValidateCustomCa(MqttClientCertificateValidationEventArgs args, X509Certificate2 customCa)
        {
            if (args == null)
            {
                return false;
            }

            if (customCa == null)
            {
                return false;
            }

            if ((args.SslPolicyErrors & SslPolicyErrors.RemoteCertificateNotAvailable) == SslPolicyErrors.RemoteCertificateNotAvailable)
            {
                return false;
            }

            if ((args.SslPolicyErrors & SslPolicyErrors.RemoteCertificateNameMismatch) == SslPolicyErrors.RemoteCertificateNameMismatch)
            {
                return false;
            }

            if (args.Certificate != null)
            {
                using (X509Certificate2 server = new X509Certificate2(args.Certificate))
                {
                    DateTime now = DateTime.UtcNow;
                    // Both bounds are compared in UTC: a certificate is refused before NotBefore
                    // and after NotAfter.
                    if (server.NotBefore.ToUniversalTime() > now || server.NotAfter.ToUniversalTime() < now)
                    {
                        return false;
                    }

                    using (X509Chain chain = new X509Chain())
                    {
                        // No revocation lookup is made. CustomRootTrust makes customCa the only
                        // accepted root, so a chain that ends at a root from the operating system
                        // store fails.
                        chain.ChainPolicy.RevocationMode = X509RevocationMode.NoCheck;
                        chain.ChainPolicy.TrustMode = X509ChainTrustMode.CustomRootTrust;
                        chain.ChainPolicy.CustomTrustStore.Add(customCa);
                        // NoFlag means any chain status problem makes Build return false.
                        chain.ChainPolicy.VerificationFlags = X509VerificationFlags.NoFlag;
                        // Intermediates sent by the broker go into ExtraStore so Build can link
                        // the leaf to customCa. The leaf itself and any copy of customCa are
                        // skipped, so the CA counts only through the custom trust store.
                        if (args.Chain != null && args.Chain.ChainElements != null)
                        {
                            foreach (X509ChainElement item in args.Chain.ChainElements)
                            {
                                X509Certificate2 element = item == null ? null : item.Certificate;
                                if (element == null || string.Equals(element.Thumbprint, server.Thumbprint, StringComparison.OrdinalIgnoreCase))
                                {
                                    continue;
                                }
                                if (string.Equals(element.Thumbprint, customCa.Thumbprint, StringComparison.OrdinalIgnoreCase))
                                {
                                    continue;
                                }
                                chain.ChainPolicy.ExtraStore.Add(element);
                            }
                        }
                        return chain.Build(server);
                    }
                }
            }

            // No certificate to check, so the connection is refused.
            return false;
        }

        /// <summary>
        /// serverCertificate chooses only the code and message; the time test is the same one
        /// ValidateCustomCa applies during the handshake.
        /// </summary>
        private static void ValidateCertificateLifetime(X509Certificate2 cert, string connectionName, List<DataExchangeValidationIssue> issues, bool serverCertificate)
        {
            DateTime now = DateTime.UtcNow;
            if (cert.NotBefore.ToUniversalTime() > now || cert.NotAfter.ToUniversalTime() < now)
            {
                issues.Add(BuildIssue(
                    DataExchangeValidationSeverity.Error,
                    serverCertificate ? CodeServerExpired : CodeClientCertificateExpired,
                    connectionName,
                    serverCertificate
                        ? Text("DataExchangeBroker_MqttTlsServerCertificateExpired", "Broker/server certificate is expired or not yet valid.")
                        : Text("DataExchangeBroker_MqttTlsClientCertificateExpired", "Client certificate is expired or not yet valid.")));
            }
        }

        private static void ValidateClientEku(X509Certificate2 cert, string connectionName, List<DataExchangeValidationIssue> issues)
        {
            // A certificate without an EKU extension is accepted without comment, because no usage
            // restriction is declared.
            X509EnhancedKeyUsageExtension eku = cert.Extensions.OfType<X509EnhancedKeyUsageExtension>().FirstOrDefault();
            if (eku == null)
            {
                return;
            }

            // When an EKU extension exists but lacks this OID, which the warning text calls client
            // authentication, a Warning rather than an Error is added.
            if (!eku.EnhancedKeyUsages.Cast<System.Security.Cryptography.Oid>().Any(item => string.Equals(item == null ? null : item.Value, "1.3.6.1.5.5.7.3.2", StringComparison.OrdinalIgnoreCase)))
            {
                issues.Add(BuildIssue(
                    DataExchangeValidationSeverity.Warning,
                    CodeClientCertificateEkuWarning,
                    connectionName,
                    Text("DataExchangeBroker_MqttTlsClientCertificateEkuWarning", "Client certificate EKU does not include client authentication.")));
            }
        }

        private static void AddPathPortabilityWarning(List<DataExchangeValidationIssue> issues, string connectionName, string path, string label)
        {
            // Blank values, relative paths and rooted paths under the project or install folder
            // produce nothing.
            if (!IsAbsolutePathOutsideProjectOrInstall(path))
            {
                return;
            }

            issues.Add(BuildIssue(
                DataExchangeValidationSeverity.Warning,
                CodeCertificatePathPortability,
                connectionName,
                string.Format(CultureInfo.InvariantCulture, Text("DataExchangeBroker_MqttTlsPathPortabilityWarningFormat", "{0} uses an absolute path outside the project/application folder. Runtime on another machine may not find it."), label)));
        }

        private static DataExchangeValidationIssue BuildIssue(DataExchangeValidationSeverity severity, string code, string connectionName, string message)
        {
            // Delegates to the shared connection validator so these rows have the same shape as
            // the other connection checks.
            return DataExchangeConnectionValidator.BuildIssue(severity, code, connectionName, message);
        }

        private static string DisplayCertificateName(X509Certificate2 cert)
        {
            if (cert == null)
            {
                return "";
            }

            // Uses the simple name (usually the common name) and falls back to the full Subject
            // when that is blank.
            string value = cert.GetNameInfo(X509NameType.SimpleName, false);
            if (!string.IsNullOrWhiteSpace(value))
            {
                return value;
            }

            return cert.Subject;
        }

        private static bool LooksLikePasswordFailure(Exception ex)
        {
            // A null exception becomes an empty string and so returns false.
            string message = ex == null ? "" : ex.ToString();
            return message.IndexOf("password", StringComparison.OrdinalIgnoreCase) >= 0 ||
                   message.IndexOf("cryptographic", StringComparison.OrdinalIgnoreCase) >= 0;
        }

        private static bool IsUnder(string path, string root)
        {
            if (string.IsNullOrWhiteSpace(path) || string.IsNullOrWhiteSpace(root))
            {
                return false;
            }

            try
            {
                string full = Path.GetFullPath(path);
                string rootFull = Path.GetFullPath(root);
                // The separator is appended so that C:\App does not count as containing
                // C:\AppData\x. The StartsWith below ignores case.
                if (!rootFull.EndsWith(Path.DirectorySeparatorChar.ToString(), StringComparison.Ordinal))
                {
                    rootFull += Path.DirectorySeparatorChar;
                }

                return full.StartsWith(rootFull, StringComparison.OrdinalIgnoreCase);
            }
            catch
            {
                // Any path-resolution exception is treated as not under the root.
                return false;
            }
        }

        private static string CombineUnderRoot(string path, string root)
        {
            if (string.IsNullOrWhiteSpace(path) || string.IsNullOrWhiteSpace(root))
            {
                return "";
            }

            try
            {
                // Returns an empty string for blank input or when combining or resolving throws,
                // for example on invalid characters. Callers treat an empty result as no
                // candidate.
                return Path.GetFullPath(Path.Combine(root, path));
            }
            catch
            {
                return "";
            }
        }

        private static string NormalizeProtocol(string protocol)
        {
            // Trimmed, case-insensitive match on four Sparkplug spellings. Anything else,
            // including null, maps to GrpcSmartView, which Validate skips.
            string value = (protocol ?? "").Trim();
            if (string.Equals(value, "MQTT Sparkplug 3.0", StringComparison.OrdinalIgnoreCase) ||
                string.Equals(value, "MQTTSparkplug 3.0", StringComparison.OrdinalIgnoreCase) ||
                string.Equals(value, "MQTTSparkplug3.0", StringComparison.OrdinalIgnoreCase) ||
                string.Equals(value, "MqttSparkplug", StringComparison.OrdinalIgnoreCase))
            {
                return "MqttSparkplug";
            }

            return "GrpcSmartView";
        }

        private static string Text(string key, string fallback)
        {
            // Looked up for the current UI culture; a missing or blank resource falls back to the
            // English text.
            string value = ConfigSuite.Internationalization.StringTable.ResourceManager.GetString(key, System.Globalization.CultureInfo.CurrentUICulture);
            return string.IsNullOrWhiteSpace(value) ? fallback : value;
        }

        /// <summary>
        /// Loads a certificate file (PFX with its password, or a DER/PEM certificate). Any load
        /// failure is raised as InvalidOperationException carrying failureText, which the callers
        /// report under errorCode.
        /// </summary>
        private static X509Certificate2 LoadCertificate(string path, string password, X509KeyStorageFlags flags, string errorCode, string failureText)
        {
            // Only the listed exception types are wrapped, and other exceptions propagate
            // unchanged. The original is kept as InnerException, which LooksLikePasswordFailure
            // reads through ToString.
            try
            {
                return new X509Certificate2(path, password, flags);
            }
            catch (Exception ex) when (ex is System.Security.Cryptography.CryptographicException || ex is IOException || ex is UnauthorizedAccessException || ex is ArgumentException)
            {
                throw new InvalidOperationException(failureText, ex);
            }
        }
    }
}
