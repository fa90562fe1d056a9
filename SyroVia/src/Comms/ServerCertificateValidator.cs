using System;
using System.IdentityModel.Selectors;
using System.IdentityModel.Tokens;
using System.Net.Security;
using System.Security.Cryptography.X509Certificates;
using System.Linq;

namespace SyroVia.Comms
{
    /// <summary>
    /// Provides a facility for validation of the SSL certificate of the server
    /// for handshake encryption of the external connection.
    /// </summary>
    public class ServerCertificateValidator : X509CertificateValidator, IServerCertificateValidator
    {
        /// <summary>
        /// Pinned certificate hash strings. A server certificate whose hash is not listed here is
        /// refused. The host may set the list of another server.
        /// </summary>
        public static string[] KnownCertificateHashes { get; set; } = new[] {
            "zA45/L3rhyXGP4/x4ty9GGu1rGY=",
            "ZrHnYOs2fz/zCuqaAxJ4hzrCxXI=",
            "l0galzefUH0erXbQBCca0rhj9is=",
            "lGgmIF0BEcgvOvrb7kOHOIjDqXA=",
            "r53qKj23QCQbbVeTz9CdCk5n37o=",
            "WOTZKVIpWo7XD7bKTfNUqbv7V4Y=",
            "2P5un7rLtNGBETdTig9ZCB2jVbw=",
            "3Cfa2/wPvq4nm71d2BDhkCvFTnM="
        };

        /// <summary>
        /// Initializes a new instance of the ServerCertificateValidator class.
        /// </summary>
        public ServerCertificateValidator()
        {
        }

        /// <summary>
        /// Validates the server certificate against the pinned known certificates
        /// for this web service.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="certificate">The certificate.</param>
        /// <param name="chain">The chain.</param>
        /// <param name="sslPolicyErrors">The SSL policy errors.</param>
        /// <returns>Whether the SSL certificate is valid.</returns>
        public bool ValidateServerCertificate(
              object sender,
              X509Certificate certificate,
              X509Chain chain,
              SslPolicyErrors sslPolicyErrors)
        {
            // A null certificate is rejected before any hash lookup.
            if(certificate == null)
            {
                return false;
            }

            // Both conditions must hold: the chain must have no policy errors, and the base64 SHA-1
            // hash must match an entry.
            return sslPolicyErrors == SslPolicyErrors.None &&
                KnownCertificateHashes.Contains(Convert.ToBase64String(certificate.GetCertHash()), StringComparer.Ordinal);
        }

        /// <summary>
        /// The same check for the WCF client, which hands over the certificate alone: the chain is
        /// built here.
        /// </summary>
        public override void Validate(X509Certificate2 certificate)
        {
            using (var chain = new X509Chain())
            {
                chain.ChainPolicy.RevocationMode = X509RevocationMode.NoCheck;
                var errors = chain.Build(certificate) ? SslPolicyErrors.None : SslPolicyErrors.RemoteCertificateChainErrors;

                if (!ValidateServerCertificate(this, certificate, chain, errors))
                {
                    throw new SecurityTokenValidationException("Server certificate refused");
                }
            }
        }
    }
}
