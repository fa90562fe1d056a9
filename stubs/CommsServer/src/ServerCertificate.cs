// Comms server replacement: the https certificate, made on the first start and kept in the data folder.
using System;
using System.IO;
using System.Net;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;

namespace CommsServer
{
    static class ServerCertificate
    {
        /// <summary>
        /// Loads server.pfx from the data folder, or makes a self-signed one for localhost and
        /// 127.0.0.1 and writes it as server.pfx and server.pem. server.pin holds the base64 SHA-1
        /// of the certificate, the form of the app's pinned list.
        /// </summary>
        internal static X509Certificate2 LoadOrCreate(string dataFolder)
        {
            string pfxPath = Path.Combine(dataFolder, "server.pfx");

            if (!File.Exists(pfxPath))
            {
                using (RSA rsa = RSA.Create(2048))
                {
                    // A name of its own, so that a chain is built from this certificate alone
                    // where other servers' certificates are trusted too.
                    var request = new CertificateRequest($"CN=localhost, OU=CommsServer {Guid.NewGuid():N}", rsa, HashAlgorithmName.SHA256, RSASignaturePadding.Pkcs1);
                    var names = new SubjectAlternativeNameBuilder();
                    names.AddDnsName("localhost");
                    names.AddIpAddress(IPAddress.Loopback);
                    request.CertificateExtensions.Add(names.Build());
                    request.CertificateExtensions.Add(new X509BasicConstraintsExtension(false, false, 0, false));
                    request.CertificateExtensions.Add(new X509EnhancedKeyUsageExtension(new OidCollection { new Oid("1.3.6.1.5.5.7.3.1") }, false));

                    using (X509Certificate2 created = request.CreateSelfSigned(DateTimeOffset.UtcNow.AddDays(-1), DateTimeOffset.UtcNow.AddYears(5)))
                    {
                        File.WriteAllBytes(pfxPath, created.Export(X509ContentType.Pfx));
                    }
                }
            }

            X509Certificate2 certificate = X509CertificateLoader.LoadPkcs12FromFile(pfxPath, null);

            File.WriteAllText(Path.Combine(dataFolder, "server.pem"), certificate.ExportCertificatePem());
            File.WriteAllText(Path.Combine(dataFolder, "server.pin"), Convert.ToBase64String(certificate.GetCertHash()));

            return certificate;
        }
    }
}
