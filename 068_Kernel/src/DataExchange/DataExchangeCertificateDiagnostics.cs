/*
 * Checks the two gRPC TLS certificate files in the install's certs folder and records each problem
 * as a validation issue instead of throwing. ValidateGrpcCertificates fixes one UTC instant and
 * passes it, with a shared list, to Validate for the server file and then the client file, so
 * issues keep that order. Validate can add several issues for one file: missing file, load
 * failure, not yet valid, expired or expiring within 30 days, and no private key.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using ServiceCommonTypes.DataExchange;
using Kernel.Helpers;

namespace Kernel.DataExchange
{
    public static class DataExchangeCertificateDiagnostics
    {
        public static IReadOnlyList<DataExchangeValidationIssue>
            ValidateGrpcCertificates(
                DateTime? nowUtc = null)
        {
            // Callers can pin the instant for repeatable checks. ToUniversalTime treats a Local or
            // Unspecified value as local time and leaves a Utc value unchanged.
            var now =
                (nowUtc ?? DateTime.UtcNow)
                    .ToUniversalTime();

            var issues =
                new List<DataExchangeValidationIssue>();

            Validate(
                "VelmeWelrevanGrpcServer.pfx",
                "gRPC server certificate",
                now,
                issues);

            Validate(
                "VelmeWelrevanGrpcClient.pfx",
                "gRPC client certificate",
                now,
                issues);

            return issues;
        }

        /// <summary>
        /// Results go only into the caller's list. A file with no problems adds nothing.
        /// </summary>
        private static void Validate(
            string file,
            string description,
            DateTime now,
            List<DataExchangeValidationIssue> issues)
        {
            var path =
                Paths.AppendInstallPath(
                    Path.Combine(
                        "certs",
                        file));

            // A missing file adds one Error and returns before loading, so no date or key checks
            // run for it.
            if (!File.Exists(path))
            {
                issues.Add(
                    DataExchangeConnectionValidator
                        .BuildIssue(
                            DataExchangeValidationSeverity.Error,
                            "DXTLS_CERT_MISSING",
                            "gRPC",
                            (string.Concat(
                                description,
                                " was not found at '",
                                path,
                                "'."))));
                return;
            }

            // Only CryptographicException, IOException and UnauthorizedAccessException are turned
            // into a single DXTLS_CERT_LOAD_FAILED Error carrying the exception message. Any other
            // exception reaches the caller.
            try
            {
                // The using declaration disposes the certificate when the method leaves the try
                // block, after all checks have read it.
                using var certificate =
                    new X509Certificate2(
                        path,
                        "<certificate-password>");

                var notBefore =
                    certificate.NotBefore
                        .ToUniversalTime();

                var notAfter =
                    certificate.NotAfter
                        .ToUniversalTime();

                // This check is independent of the expiry check below. A certificate that is not
                // yet valid can also get the expiring-soon warning if its end falls within 30
                // days.
                if (now < notBefore)
                {
                    issues.Add(
                        DataExchangeConnectionValidator
                            .BuildIssue(
                                DataExchangeValidationSeverity.Error,
                                "DXTLS_CERT_INVALID",
                                "gRPC",
                                (string.Concat(
                                    description,
                                    $" is not valid before {notBefore:O}."))));
                }

                // The end instant itself counts as expired because of >=. Example: with notAfter
                // 10 days after now, 10 days <= 30 gives a Warning; with notAfter 31 days away, no
                // issue is added.
                if (now >= notAfter)
                {
                    issues.Add(
                        DataExchangeConnectionValidator
                            .BuildIssue(
                                DataExchangeValidationSeverity.Error,
                                "DXTLS_CERT_EXPIRED",
                                "gRPC",
                                (string.Concat(
                                    description,
                                    $" expired at {notAfter:O}."))));
                }
                else if (notAfter - now
                         <= TimeSpan.FromDays(30))
                {
                    issues.Add(
                        DataExchangeConnectionValidator
                            .BuildIssue(
                                DataExchangeValidationSeverity.Warning,
                                "DXTLS_CERT_EXPIRING_SOON",
                                "gRPC",
                                (string.Concat(
                                    description,
                                    $" expires at {notAfter:O}."))));
                }

                // This runs regardless of the date results, so an expired certificate without a
                // key adds two Errors.
                if (!certificate.HasPrivateKey)
                {
                    issues.Add(
                        DataExchangeConnectionValidator
                            .BuildIssue(
                                DataExchangeValidationSeverity.Error,
                                "DXTLS_CERT_INVALID",
                                "gRPC",
                                (string.Concat(
                                    description,
                                    " does not include a private key."))));
                }
            }
            catch (Exception exception)
                when (exception is CryptographicException
                    or IOException
                    or UnauthorizedAccessException)
            {
                issues.Add(
                    DataExchangeConnectionValidator
                        .BuildIssue(
                            DataExchangeValidationSeverity.Error,
                            "DXTLS_CERT_LOAD_FAILED",
                            "gRPC",
                            (string.Concat(
                                description,
                                " could not be loaded: ",
                                exception.Message))));
            }
        }
    }
}
