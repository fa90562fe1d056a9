/*
 * Encrypts and decrypts with AES-256 in CBC mode with PKCS7 padding, using byte-array methods and
 * string overloads. Encrypt turns text into UTF-8 bytes, encrypts them and returns Base64, and
 * Decrypt reverses those steps. Each call may pass its own key and IV, and a null argument falls
 * back to the shared static Key and IV. The static constructor sizes those at 32 and 16 bytes,
 * matching a 256-bit key and the 128-bit block.
 */
using System;
using System.Security.Cryptography;
using System.Text;

namespace SyroVia.Common
{
    class CryptoString
    {
        private static byte[] key;
        private static byte[] iv;

        static CryptoString()
        {
            Key = new byte[32];
            IV = new byte[16];
        }

        internal static byte[] Key { get => key; set => key = value; }
        internal static byte[] IV { get => iv; set => iv = value; }

        internal static byte[] Decrypt(byte[] cipherText, byte[] key = null, byte[] iv = null)
        {
            using (Aes dec = Aes.Create())
            {
                dec.BlockSize = 128;
                dec.Mode = CipherMode.CBC;
                dec.Padding = PaddingMode.PKCS7;
                // Assigning Key below sets the key size from the array's length, so 256 bits only
                // holds when the key is 32 bytes.
                dec.KeySize = 256;

                dec.Key = key ?? Key;
                // Decryption needs the same key and IV that were used to encrypt the data.
                dec.IV = iv ?? IV;

                using (var decryptor = dec.CreateDecryptor())
                {
                    // TransformFinalBlock processes the whole buffer at once and strips the
                    // padding; a wrong key or IV, or damaged data, usually throws
                    // CryptographicException here.
                    byte[] result = decryptor.TransformFinalBlock(cipherText, 0, cipherText.Length);
                    return result;
                }
            }
        }

        internal static byte[] Encrypt(byte[] plainText, byte[] key = null, byte[] iv = null)
        {
            using (Aes enc = Aes.Create())
            {
                enc.BlockSize = 128;
                enc.Mode = CipherMode.CBC;
                enc.Padding = PaddingMode.PKCS7;
                enc.KeySize = 256;
                enc.Key = key ?? Key;
                enc.IV = iv ?? IV;

                using (var encryptor = enc.CreateEncryptor())
                {
                    // The output length is the input rounded up to the next multiple of 16, with a
                    // full extra block when the input is already aligned: 5 bytes give 16 and 16
                    // bytes give 32.
                    byte[] cipherText = encryptor.TransformFinalBlock(plainText, 0, plainText.Length);
                    return cipherText;
                }
            }
        }

        internal static string Decrypt(string cipherTextString, byte[] key = null, byte[] iv = null)
        {
            // Throws FormatException if the text is not valid Base64.
            var rawBytes = Convert.FromBase64String(cipherTextString);

            var plainText = Decrypt(rawBytes, key, iv);

            return Encoding.UTF8.GetString(plainText);
        }

        internal static string Encrypt(string plainTextString, byte[] key = null, byte[] iv = null)
        {
            var rawBytes = Encoding.UTF8.GetBytes(plainTextString);

            var cipherText = Encrypt(rawBytes, key, iv);

            return Convert.ToBase64String(cipherText);
        }

    }
}
