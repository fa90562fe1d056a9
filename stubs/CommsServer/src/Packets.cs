// Comms server replacement: packets as the app reads them (secure archives, user tokens, QR codes).
using System;
using System.Collections.Generic;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using Dalrinor.IO;
using Dalrinor.Protobuf;
using Google.Protobuf;

namespace CommsServer
{
    static class Packets
    {
        /// <summary>
        /// Entry name as the app's IncomingHandler parses it: "packet type_action_id".
        /// </summary>
        internal static string EntryName(XPacketType packetType, XAction action, object id)
        {
            return $"{(int)packetType}_{(int)action}_{id}";
        }

        /// <summary>
        /// A secure archive under the user's data key (compressed, as IncomingHandler opens it):
        /// the app writes each reply's Data as it is to Incoming/Sync_*.xdc.inc.
        /// </summary>
        internal static byte[] Download(string dataKey, IEnumerable<SecureArchiveEntry> entries)
        {
            var archive = new MemoryStream();

            using (var writer = new SecureArchiveWriter(Convert.FromBase64String(dataKey), true))
            {
                writer.Open(archive, true);

                foreach (SecureArchiveEntry entry in entries)
                {
                    writer.AddEntry(entry);
                }

                writer.Close();
            }

            return archive.ToArray();
        }

        internal static SecureArchiveEntry Entry(XPacketType packetType, XAction action, object id, IMessage message)
        {
            return new SecureArchiveEntry(EntryName(packetType, action, id), message);
        }

        /// <summary>
        /// Opens an uploaded archive (user's data key, compressed) and returns its entries.
        /// </summary>
        internal static List<KeyValuePair<string, byte[]>> ReadUpload(byte[] data, string dataKey)
        {
            var entries = new List<KeyValuePair<string, byte[]>>();

            using (var reader = new SecureArchiveReader(Convert.FromBase64String(dataKey), true))
            {
                reader.Open(new MemoryStream(data));

                foreach (SecureArchiveEntry entry in reader.Entries)
                {
                    var content = new MemoryStream();
                    entry.WriteTo(content);
                    entries.Add(new KeyValuePair<string, byte[]>(entry.Name, content.ToArray()));
                }
            }

            return entries;
        }

        /// <summary>
        /// AES-256-CBC with PKCS7 padding and a zero IV, as the app's CryptoString decrypts.
        /// </summary>
        internal static byte[] Encrypt(byte[] plain, byte[] key)
        {
            using (Aes aes = Aes.Create())
            {
                aes.Key = key;
                aes.IV = new byte[16];
                return aes.EncryptCbc(plain, aes.IV, PaddingMode.PKCS7);
            }
        }

        /// <summary>
        /// The QR code of InitialiseDevice: base64 of the QRCode message encrypted with
        /// CryptoString's default key, which is all zeros.
        /// </summary>
        internal static string QrCode(QRCode qrCode)
        {
            return Convert.ToBase64String(Encrypt(qrCode.ToByteArray(), new byte[32]));
        }

        /// <summary>
        /// The user token of the security list, encrypted with the key made from the PIN and the
        /// user key as the app's Pin2Key(pin, QRCode.UserKey) makes it: SHA-256 of the UTF-8 PIN
        /// followed by the user key.
        /// </summary>
        internal static string UserToken(XUserToken token, string pin, string userKey)
        {
            byte[] key = SHA256.HashData(Encoding.UTF8.GetBytes(pin + userKey));
            return Convert.ToBase64String(Encrypt(token.ToByteArray(), key));
        }
    }
}
