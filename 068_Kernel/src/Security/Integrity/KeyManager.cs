/*
 * Creates and stores an RSA key pair under the user's local application data folder. The private
 * key is encrypted with Windows DPAPI for the current user and written as bytes, while the public
 * key is written as plain Base64 text. EnsureKeys has to have created these files before
 * LoadPrivateKey or ExportPublicKeyToProject can read them. If only the public key file is
 * missing, it is rebuilt from the decrypted private key. A copy of the public key can be placed in
 * a project folder and read back from there with LoadPublicKey.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace Kernel.Security.Integrity
{
    public abstract class KeyManager
    {
        private static string GetKeyDirectory()
        {
            return Path.Combine(
                Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData),
                "QUAMELIN SmartView",
                "keys");
        }

        private static string GetPrivateKeyFile()
        {
            return Path.Combine(GetKeyDirectory(), "private.key");
        }

        private static string GetPublicKeyFile()
        {
            return Path.Combine(GetKeyDirectory(), "public.key");
        }

        public static void EnsureKeys()
        {
            Directory.CreateDirectory(GetKeyDirectory());

            // Keys are regenerated when the private key file is missing, overwriting the public key,
            // so public keys already exported to projects stop matching.
            if (File.Exists(GetPrivateKeyFile()))
            {
                if (!File.Exists(GetPublicKeyFile()))
                {
                    using var existing = RSA.Create();
                    // LoadPrivateKey returns Base64 text, which is decoded here back to the PKCS#1
                    // bytes that ExportRSAPrivateKey produced.
                    existing.ImportRSAPrivateKey(Convert.FromBase64String(LoadPrivateKey()), out _);
                    File.WriteAllText(GetPublicKeyFile(), Convert.ToBase64String(existing.ExportRSAPublicKey()));
                }
                return;
            }

            // Reaching this point means no private key file exists, so a new 2048-bit pair
            // replaces both files.
            using var rsa = RSA.Create(2048);

            var privateKeyBase64 = Convert.ToBase64String(rsa.ExportRSAPrivateKey());
            var publicKeyBase64 = Convert.ToBase64String(rsa.ExportRSAPublicKey());

            // The private key is written before the public key, so on a non-Windows system this
            // throws and no public key file is written.
            StorePrivateKey(privateKeyBase64);

            File.WriteAllText(GetPublicKeyFile(), publicKeyBase64);
        }

        public static string LoadPrivateKey()
        {
            if (!OperatingSystem.IsWindows())
                throw new PlatformNotSupportedException("Private key is only available on Windows engineering environment.");

            var encBytes = File.ReadAllBytes(GetPrivateKeyFile());
            // The null entropy must match the null passed to Protect, and the current-user scope
            // means decryption fails for a different Windows account.
            var plain = ProtectedData.Unprotect(
                encBytes,
                null,
                DataProtectionScope.CurrentUser);

            // The result is the Base64 text of the key, not the raw key bytes.
            return Encoding.UTF8.GetString(plain);
        }

        /// <summary>
        /// Reads from the given project folder, not from the key directory, and returns the Base64
        /// text unchanged.
        /// </summary>
        public static string LoadPublicKey(string projectFolder)
        {
            return File.ReadAllText(Path.Combine(projectFolder, "public.key"));
        }

        public static void ExportPublicKeyToProject(string projectFolder)
        {
            // Copies the text verbatim and overwrites any public.key already in the project
            // folder.
            var publicKey = File.ReadAllText(GetPublicKeyFile());
            var output = Path.Combine(projectFolder, "public.key");
            File.WriteAllText(output, publicKey);
        }

        private static void StorePrivateKey(string privateKeyBase64)
        {
            // Sadece Windows üstünde + DPAPI → YAZ
            if (!OperatingSystem.IsWindows())
                throw new PlatformNotSupportedException("Private key storage is only supported on Windows.");

            // The Base64 text is UTF-8 encoded so that LoadPrivateKey can reverse it with
            // UTF8.GetString.
            var plain = Encoding.UTF8.GetBytes(privateKeyBase64);

            var protectedData = ProtectedData.Protect(
                plain,
                null,
                DataProtectionScope.CurrentUser);

            File.WriteAllBytes(GetPrivateKeyFile(), protectedData);
        }
    }
}
