/*
 * Accepts a string only if it decodes from base64, decrypts, and parses as a QRCode protobuf
 * message.
 */
using System;
using Dalrinor.Protobuf;
using SyroVia.Common;

namespace SyroVia.Validation
{
    public class SecurityQrCodeValidator : IValueValidator
    {
        public bool Validate(string value)
        {
            if (string.IsNullOrEmpty(value))
            {
                return false;
            }

            // The parsed message is discarded. A failure at any of the three steps returns false
            // rather than throwing.
            try
            {
                var data = Convert.FromBase64String(value);
                var decryptedData = CryptoString.Decrypt(data);
                QRCode.Parser.ParseFrom(decryptedData);
                return true;
            }
            catch (Exception)
            {
            }

            return false;
        }
    }
}
