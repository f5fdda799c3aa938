/*
 * Turns a protected credential string back into the plain password, reporting failure through the
 * return value and an error message instead of an exception. The payload is split into a salt, an
 * IV of the same length and the cipher text, and the salt goes to DeriveKey to rebuild the AES
 * key.
 */
using System;
using System.Security.Cryptography;
using System.Text;

namespace ConfigSuite.ProjectSettings.Classes
{
    public abstract partial class DataExchangeCredentialProtector
    {
        /// <summary>
        /// Reverses Protect: the text after Prefix is salt, IV and AES-CBC cipher text, base64.
        /// </summary>
        public static bool TryUnprotect(string protectedText, out string plainText, out string errorMessage)
        {
            // Both outputs are set first so every return path leaves them assigned, and both are
            // empty when a later step fails.
            plainText = "";
            errorMessage = "";
            if (!IsProtected(protectedText))
            {
                errorMessage = "The password is not protected.";
                return false;
            }

            try
            {
                var payload = Convert.FromBase64String(protectedText.Trim().Substring(Prefix.Length));
                // A payload of exactly 2 * SaltSize bytes holds the salt and the IV but no cipher
                // text, so that length is rejected too.
                if (payload.Length <= 2 * SaltSize)
                {
                    errorMessage = "The protected password is too short.";
                    return false;
                }

                var salt = payload.AsSpan(0, SaltSize).ToArray();
                var iv = payload.AsSpan(SaltSize, SaltSize).ToArray();

                using var aes = Aes.Create();
                aes.Key = DeriveKey(salt);
                aes.IV = iv;
                aes.Mode = CipherMode.CBC;
                aes.Padding = PaddingMode.PKCS7;

                using var decryptor = aes.CreateDecryptor();
                var clearBytes = decryptor.TransformFinalBlock(payload, 2 * SaltSize, payload.Length - 2 * SaltSize);
                plainText = Encoding.UTF8.GetString(clearBytes);
                return true;
            }
            catch (Exception ex) when (ex is FormatException || ex is CryptographicException)
            {
                // Bad base64 and a wrong key or padding end here; any other exception type still
                // propagates to the caller.
                errorMessage = ex.Message;
                return false;
            }
        }
    }
}
