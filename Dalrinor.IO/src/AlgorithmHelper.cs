/*
 * Builds AES instances with one fixed configuration, either holding a known key and IV for
 * decrypting an archive or a freshly generated key or IV for encrypting one. SecureArchiveWriter
 * stores the generated IV at the front of each archive, and SecureArchiveReader reads it back.
 */
using System;
using System.Security.Cryptography;

namespace Dalrinor.IO
{
    public static class AlgorithmHelper
    {
        public static Aes CreateAesDecryptionAlgorithm(byte[] key, byte[] iv)
        {
            Aes aes = Aes.Create();
            if (aes == null)
            {
                throw new NullReferenceException("Could not create AES.");
            }

            // Key and IV are assigned after the fixed settings. Assigning Key sets the key size
            // from the key's own length, so KeySize 256 only governs GenerateKey.
            InitialiseAlgorithm(aes);
            aes.Key = key;
            aes.IV = iv;

            return aes;
        }

        public static Aes CreateAesEncryptionAlgorithm()
        {
            Aes aes = Aes.Create();
            if (aes == null)
            {
                throw new NullReferenceException("Could not create AES.");
            }

            InitialiseAlgorithm(aes);
            aes.GenerateKey();

            return aes;
        }

        public static Aes CreateAesEncryptionAlgorithm(byte[] key)
        {
            Aes aes = Aes.Create();
            if (aes == null)
            {
                throw new NullReferenceException("Could not create AES.");
            }

            InitialiseAlgorithm(aes);
            aes.Key = key;
            aes.GenerateIV();

            return aes;
        }

        private static void InitialiseAlgorithm(SymmetricAlgorithm algorithm)
        {
            // Cannot be changed or it will break the reader/writer
            algorithm.BlockSize = 128;
            algorithm.Mode = CipherMode.CBC;
            algorithm.Padding = PaddingMode.PKCS7;
            algorithm.KeySize = 256;
        }
    }
}
