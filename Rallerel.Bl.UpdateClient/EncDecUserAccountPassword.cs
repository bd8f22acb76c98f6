/*
 * Turns a password into Base64 ciphertext and back using a key string. Both directions build the
 * cipher through Create, which derives the key and IV from the key string with PBKDF2 over a fixed
 * salt. The same key string therefore always yields the same cipher, and Decrypt reverses Encrypt
 * only when given that same key string.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace Rallerel.Bl.UpdateClient
{
    /// <summary>
    /// Verschlüsselt die gespeicherten Kennwörter symmetrisch (Rijndael/AES) mit einem Schlüsseltext;
    /// ein leeres Kennwort bleibt leer.
    /// </summary>
    public static class EncDecUserAccountPassword
    {
        /// <summary>
        /// The salt is shared by both directions. Changing it makes every stored value
        /// undecryptable.
        /// </summary>
        private static readonly byte[] salt = Encoding.ASCII.GetBytes("UpdateClientSalt");

        public static string Encrypt(string text, string key)
        {
            // Null input, like empty input, returns an empty string, and no cipher is built.
            if (string.IsNullOrEmpty(text))
                return "";
            using (Rijndael rijndael = Create(key))
            using (MemoryStream ms = new MemoryStream())
            {
                using (CryptoStream cs = new CryptoStream(ms, rijndael.CreateEncryptor(), CryptoStreamMode.Write))
                {
                    byte[] data = Encoding.UTF8.GetBytes(text);
                    cs.Write(data, 0, data.Length);
                }
                // This runs after the CryptoStream has been disposed, because closing it writes
                // the final padded block into ms.
                return Convert.ToBase64String(ms.ToArray());
            }
        }

        public static string Decrypt(string text, string key)
        {
            if (string.IsNullOrEmpty(text))
                return "";
            // Text that is not valid Base64 throws before any decryption starts.
            using (Rijndael rijndael = Create(key))
            using (MemoryStream ms = new MemoryStream(Convert.FromBase64String(text)))
            using (CryptoStream cs = new CryptoStream(ms, rijndael.CreateDecryptor(), CryptoStreamMode.Read))
            using (StreamReader reader = new StreamReader(cs, Encoding.UTF8))
            {
                return reader.ReadToEnd();
            }
        }

        private static Rijndael Create(string key)
        {
            // Uses 1000 iterations. The first 32 derived bytes become a 256-bit key and the next
            // 16 the IV, which matches Rijndael's default 128-bit block.
            Rfc2898DeriveBytes derived = new Rfc2898DeriveBytes(key, salt, 1000);
            Rijndael rijndael = Rijndael.Create();
            rijndael.Key = derived.GetBytes(32);
            rijndael.IV = derived.GetBytes(16);
            return rijndael;
        }
    }
}
