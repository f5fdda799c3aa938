/*
 * Makes and checks a detached RSA signature over a file's bytes, using SHA-256 with PKCS#1 v1.5
 * padding. Signing writes the signature to the manifest path plus ".sig" and overwrites any
 * earlier one. Verifying reads that file back, so signing must run first or the read throws.
 */
using System;
using System.IO;
using System.Security.Cryptography;

namespace Kernel.Security.Integrity
{
    /// <summary>
    /// Signs and verifies the deployment manifest
    /// </summary>
    public abstract class ManifestSigner
    {
        public static void SignManifest(string manifestPath, string privateKeyBase64)
        {
            byte[] manifestBytes = File.ReadAllBytes(manifestPath);
            using RSA rsa = RSA.Create();
            // Expects a base64 PKCS#1 RSAPrivateKey; bad base64 or key data throws instead of
            // signing.
            rsa.ImportRSAPrivateKey(Convert.FromBase64String(privateKeyBase64), out _);
            byte[] signature = rsa.SignData(manifestBytes, HashAlgorithmName.SHA256, RSASignaturePadding.Pkcs1);
            File.WriteAllBytes(manifestPath + ".sig", signature);
        }

        public static bool VerifyManifestSignature(string manifestPath, string publicKeyBase64)
        {
            byte[] manifestBytes = File.ReadAllBytes(manifestPath);
            byte[] signature = File.ReadAllBytes(manifestPath + ".sig");
            using RSA rsa = RSA.Create();
            rsa.ImportRSAPublicKey(Convert.FromBase64String(publicKeyBase64), out _);
            // A changed manifest or signature gives false, but a missing file or a bad key throws.
            return rsa.VerifyData(manifestBytes, signature, HashAlgorithmName.SHA256, RSASignaturePadding.Pkcs1);
        }
    }
}
