// Comms server replacement: start-up (settings, https on 127.0.0.1, the SOAP endpoint and the REST routes).
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Xml.Linq;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.DependencyInjection;
using SoapCore;

[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("SyroVia.Tests")]

namespace CommsServer
{
    static class Program
    {
        /// <summary>
        /// Settings (command line "--port 5443", or environment variables of the same names):
        /// port (5443), data (data folder: certificate, state.json, uploads; default
        /// &lt;temp&gt;/CommsServer), seed (the seed file; default seed.json beside the program),
        /// url (the address given to the app; default https://127.0.0.1:&lt;port&gt;).
        /// </summary>
        static void Main(string[] args)
        {
            Build(args, out _).Run();
        }

        /// <summary>
        /// The server with its state, ready to run (tests start it in-process and change its state).
        /// </summary>
        internal static WebApplication Build(string[] args, out ServerState state)
        {
            WebApplicationBuilder builder = WebApplication.CreateBuilder(args);

            int port = int.Parse(builder.Configuration["port"] ?? "5443");
            string dataFolder = Path.GetFullPath(builder.Configuration["data"] ?? Path.Combine(Path.GetTempPath(), "CommsServer"));
            string seedPath = builder.Configuration["seed"] ?? Path.Combine(AppContext.BaseDirectory, "seed.json");
            string baseUrl = builder.Configuration["url"] ?? $"https://127.0.0.1:{port}";
            Directory.CreateDirectory(dataFolder);

            X509Certificate2 certificate = ServerCertificate.LoadOrCreate(dataFolder);
            state = new ServerState(seedPath, dataFolder, baseUrl);

            builder.WebHost.ConfigureKestrel(kestrel => kestrel.Listen(IPAddress.Loopback, port, listen => listen.UseHttps(certificate)));
            builder.Services.AddSoapCore();
            builder.Services.AddSingleton(state);
            builder.Services.AddSingleton<IXCommsService, CommsService>();

            WebApplication app = builder.Build();

            // SoapCore answers a nil int[] parameter (knownFormVersionIDs = null) with HTTP 400, so
            // nil elements are taken out of SOAP requests first; a missing parameter reads as null.
            app.Use(async (context, next) =>
            {
                if (HttpMethods.IsPost(context.Request.Method) && context.Request.Path.StartsWithSegments("/Services/CommsService.asmx"))
                {
                    XDocument document = await XDocument.LoadAsync(context.Request.Body, LoadOptions.None, context.RequestAborted);
                    XName nil = XName.Get("nil", "http://www.w3.org/2001/XMLSchema-instance");
                    document.Descendants().Where(e => (string)e.Attribute(nil) == "true").ToList().ForEach(e => e.Remove());
                    byte[] body = Encoding.UTF8.GetBytes(document.ToString(SaveOptions.DisableFormatting));
                    context.Request.Body = new MemoryStream(body);
                    context.Request.ContentLength = body.Length;
                }

                await next();
            });

            ((IApplicationBuilder)app).UseSoapEndpoint<IXCommsService>("/Services/CommsService.asmx", new SoapEncoderOptions(), SoapSerializer.DataContractSerializer);

            var rest = new RestCalls(state);
            app.MapPost("/api/Server", rest.ActivationLookupAsync);
            app.MapPost("/Services/FileUpload.svc/FilesUpload/FileUpload", rest.UploadAsync);
            app.MapPost("/CommsWebService.asmx", rest.SetPinAsync);
            app.MapPost("/pnf/send", rest.PushNotificationAsync);

            Console.WriteLine($"Comms server at {baseUrl}, data in {dataFolder}");
            Console.WriteLine($"Certificate {Path.Combine(dataFolder, "server.pem")}, SHA-1 (base64) {Convert.ToBase64String(certificate.GetCertHash())}");
            return app;
        }
    }
}
