/*
 * Creates HttpClient instances for the comms handlers. Each client gets its own handler that
 * allows only TLS 1.2 and passes server-certificate checks to a ServerCertificateValidator created
 * once per factory.
 */
using System.Net.Http;
using System.Security.Cryptography.X509Certificates;
using System.Net.Security;
using System.Security.Authentication;

namespace SyroVia.Comms
{
    public class HttpClientFactory : IHttpClientFactory
    {
        readonly IServerCertificateValidator _serverCertificateValidator;

        public HttpClientFactory()
        {
            _serverCertificateValidator = new ServerCertificateValidator();
        }

        public HttpClient Create()
        {
            return new HttpClient(new HttpClientHandler
            {
                SslProtocols = SslProtocols.Tls12,
                ServerCertificateCustomValidationCallback = _serverCertificateValidator.ValidateServerCertificate
            });
        }
    }
}
