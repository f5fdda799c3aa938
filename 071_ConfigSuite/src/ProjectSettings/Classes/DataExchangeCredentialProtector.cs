/*
 * Encrypts data-exchange passwords into a prefixed string and moves plain-text connection
 * passwords into that form. Protect derives an AES-256 key from a random salt with PBKDF2,
 * encrypts in CBC mode and returns the prefix plus Base64 of salt, IV and ciphertext. IsProtected
 * detects such a string by its prefix. ResolvePassword prefers the protected value and falls back
 * to the legacy plain text.
 */
using System;
using System.Security.Cryptography;
using System.Text;

namespace ConfigSuite.ProjectSettings.Classes
{
    public abstract partial class DataExchangeCredentialProtector
    {
        public const string Prefix = "DXENC1:";
        public const int CurrentVersion = 1;
        private const string HkdfContext = "KEY_DERIVATION_SECRET_PLACEHOLDER";
        private const int AesKeySize = 32;
        private const int SaltSize = 16;

        public static bool IsProtected(string value)
        {
            if (string.IsNullOrWhiteSpace(value))
            {
                return false;
            }

            // Leading whitespace is ignored, but the prefix match is ordinal and case-sensitive.
            return value.TrimStart().StartsWith(Prefix, StringComparison.Ordinal);
        }

        public static string Protect(string plainText)
        {
            if (string.IsNullOrEmpty(plainText))
            {
                return "";
            }

            // Each call draws a new salt and IV, so protecting the same text twice gives different
            // strings. For example, five UTF-8 bytes pad to 16, so the payload is 16+16+16 = 48
            // bytes. Base64 turns that into 64 characters, or 71 with the prefix.
            var salt = RandomNumberGenerator.GetBytes(SaltSize);
            var key = DeriveKey(salt);
            var iv = RandomNumberGenerator.GetBytes(SaltSize);

            using var aes = Aes.Create();
            aes.Key = key;
            aes.IV = iv;
            aes.Mode = CipherMode.CBC;
            aes.Padding = PaddingMode.PKCS7;

            var clearBytes = Encoding.UTF8.GetBytes(plainText);
            using var encryptor = aes.CreateEncryptor();
            var encrypted = encryptor.TransformFinalBlock(clearBytes, 0, clearBytes.Length);

            using var payload = new System.IO.MemoryStream();
            payload.Write(salt, 0, salt.Length);
            payload.Write(iv, 0, iv.Length);
            payload.Write(encrypted, 0, encrypted.Length);

            return Prefix + Convert.ToBase64String(payload.ToArray());
        }

        public static string ResolvePassword(string protectedText, string legacyPlainText, out string errorMessage)
        {
            errorMessage = "";
            if (!string.IsNullOrWhiteSpace(protectedText))
            {
                // A non-blank protected value always wins. If decryption fails, the result is
                // empty, never the legacy text.
                return TryUnprotect(protectedText, out var resolved, out errorMessage)
                    ? resolved
                    : "";
            }

            return legacyPlainText ?? "";
        }

        public static bool MigrateLegacyPassword(DataExchangeConnection connection)
        {
            if (connection == null)
            {
                return false;
            }

            if (!string.IsNullOrEmpty(connection.Password))
            {
                // Acts only when no protected value exists yet, so an existing one is never
                // overwritten. The plain password is cleared only after encryption.
                if (!IsProtected(connection.ProtectedPassword))
                {
                    connection.ProtectedPassword = Protect(connection.Password);
                    connection.ProtectedPasswordVersion = CurrentVersion;
                    connection.Password = "";
                    return true;
                }
            }

            return false;
        }

        private static byte[] DeriveKey(byte[] salt)
        {
            using var derive = new Rfc2898DeriveBytes(HkdfContext, salt, 100000, HashAlgorithmName.SHA256);
            return derive.GetBytes(AesKeySize);
        }
    }
}
