/*
 * Encrypts and decrypts strings with a symmetric cipher picked at construction, giving and taking
 * Base64 text. Encrypt and Decrypt each set a fixed IV through SetIV and then derive the cipher
 * key from the Key string through GetKey. Both sides must therefore hold the same Key before
 * either call. GetKey also rewrites the stored key to a legal length, so the Key getter can return
 * a different string after use.
 */
using System;
using System.Linq;
using System.Security.Cryptography;
using System.IO;

namespace ConfigSuite.Security
{
    // Utilizado as classes de criptografia do [System.Security.Cryptography]
    public class Crypt
    {
        /// <summary>
        /// Passphrase text. GetKey truncates it or pads it with '*' in place to fit the cipher's
        /// key sizes.
        /// </summary>
        private string key;
        /// <summary>
        /// Records which algorithm crypt holds, so that SetIV can pick the IV length.
        /// </summary>
        private CryptProvider provider;
        private System.Security.Cryptography.SymmetricAlgorithm crypt;                     

        private void SetIV()
        {
            // Rijndael gets a 16-byte IV, matching its default 128-bit block. RC2, DES and
            // TripleDES have 64-bit blocks, so they get 8 bytes.
            if (provider == CryptProvider.Rijndael)
            {
                crypt.IV = new byte[] { 0x0F, 0x6F, 0x13, 0x2E, 0x35, 0xC2, 0xCD, 0xF9, 0x05, 0x46, 0x9C, 0xEA, 0xA8, 0x4B, 0x73, 0xCC };
            }
            else
            {                              
                crypt.IV = new byte[] { 0x0F, 0x6F, 0x13, 0x2E, 0x35, 0xC2, 0xCD, 0xF9 };
            }
        }

        public string Key
        {
            set { key = value; }
            get { return key; }
        }

        public Crypt()
        {               
                key = string.Empty;
                crypt = new System.Security.Cryptography.RijndaelManaged();
                provider = CryptProvider.Rijndael;
                crypt.Mode = CipherMode.CBC;        
        }
        public Crypt(CryptProvider cryptProvider)
        {           
                key = string.Empty;
                // Each case keeps provider in step with the concrete algorithm, so SetIV picks the
                // matching IV size.
                switch (cryptProvider)
                {
                    case CryptProvider.Rijndael:
                        crypt = new System.Security.Cryptography.RijndaelManaged();
                        provider = CryptProvider.Rijndael;
                        break;
                    case CryptProvider.RC2:
                        crypt = new System.Security.Cryptography.RC2CryptoServiceProvider();
                        provider = CryptProvider.RC2;
                        break;
                    case CryptProvider.DES:
                        crypt = new System.Security.Cryptography.DESCryptoServiceProvider();
                        provider = CryptProvider.DES;
                        break;
                    case CryptProvider.TripleDES:
                        crypt = new System.Security.Cryptography.TripleDESCryptoServiceProvider();
                        provider = CryptProvider.TripleDES;
                        break;
                }
                crypt.Mode = CipherMode.CBC;         
        }
        // GetKey
        public virtual byte[] GetKey()
        {
            string s = string.Empty;           
                                      
            int maxPossibleLength = 0;           
            int minPossibleLength = 0;            
            int keySize = 0;
            int skipSize = 0;

            // Only the first LegalKeySizes range is used, and the size is counted as characters
            // times 8. If the algorithm reports no range, the key is passed on unchanged.
            if (crypt.LegalKeySizes.Length > 0)
            {
                keySize = key.Length * 8;
                minPossibleLength = crypt.LegalKeySizes[0].MinSize;
                maxPossibleLength = crypt.LegalKeySizes[0].MaxSize;
                skipSize = crypt.LegalKeySizes[0].SkipSize;

                if (keySize > maxPossibleLength)
                {
                    key = key.Substring(0, maxPossibleLength / 8);
                }
                else if (keySize < maxPossibleLength)
                {
                    int validKeySize;
                    // A key at or below the minimum is padded to exactly the minimum length.
                    if (keySize <= minPossibleLength)
                    {
                        validKeySize = minPossibleLength;
                    }
                    else
                    {
                        // Rounds up to the next step above keySize. With a 128–256 range and a
                        // 64-bit step, 20 chars give 160 bits, and 160-32+64 = 192, so the key is
                        // padded to 24 chars. A size already on a step still rises one step: 24
                        // chars become 32.
                        validKeySize = keySize - keySize % skipSize + skipSize;
                    }

                    if (keySize < validKeySize)
                    {
                        key = key.PadRight(validKeySize / 8, '*');
                    }
                }
            }

            PasswordDeriveBytes pdb = new PasswordDeriveBytes(key, System.Text.Encoding.UTF8.GetBytes(s));

            // Asks for one derived byte per key character, so the cipher key is the adjusted size
            // in bits divided by 8.
            return pdb.GetBytes(key.Length);                      
        }

        // Encrypt
        public virtual string Encrypt(string plainText)
        {            
            byte[] input = System.Text.Encoding.UTF8.GetBytes(plainText);
            byte[] b;

            // IV and key are set again on every call, so a change to Key takes effect on the next
            // Encrypt or Decrypt.
            SetIV();
            byte[] cryptoKey = GetKey();
            crypt.Key = cryptoKey;

            ICryptoTransform ct = crypt.CreateEncryptor();
            byte[] resultArray;

            CryptoStream cs;

            using (MemoryStream ms = new MemoryStream()) {
                cs = new CryptoStream(ms, ct, CryptoStreamMode.Write);

                cs.Write(input, 0, input.Length);
                // Writes the final padded block. Without it, ms would lack the last block.
                cs.FlushFinalBlock();
                resultArray = ms.ToArray();
                ms.Close();
            }
                    cs.Close();

            b = resultArray;
            
                cs.Dispose();
            return Convert.ToBase64String(b, 0, b.GetLength(0));
        }

        // Decrypt
        public virtual string Decrypt(string cryptoText)
        {
            string dt;
            // Invalid Base64 throws here, outside the try.
            byte[] input = Convert.FromBase64String(cryptoText);  
                        
            SetIV();
            byte[] cryptoKey = GetKey();
            crypt.Key = cryptoKey;

            using (ICryptoTransform dc = crypt.CreateDecryptor())
            {
            try
            {
                using (StreamReader sr = new StreamReader(new CryptoStream(new MemoryStream(input, 0, input.Length), dc, CryptoStreamMode.Read), System.Text.Encoding.UTF8))
                {
                    dt = sr.ReadToEnd();
                }
            }
            catch
            {                
                // A CryptographicException from bad padding, or any other read failure, makes the
                // method return null instead of throwing.
                dt = null;
            }
            }
            
            
            return dt;           
        }
    }
}
