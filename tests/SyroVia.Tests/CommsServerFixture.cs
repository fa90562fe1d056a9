extern alias Server;

using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Security.Cryptography.X509Certificates;
using Microsoft.AspNetCore.Builder;
using SyroVia.Comms;
using Xunit;
using ServerState = Server::CommsServer.ServerState;

namespace SyroVia.Tests
{
    /// <summary>
    /// Test classes that talk to the comms server replacement share one running server:
    /// [Collection(nameof(CommsServerFixture))] and a constructor taking the fixture.
    /// </summary>
    [CollectionDefinition(nameof(CommsServerFixture), DisableParallelization = true)]
    public class CommsServerCollection : ICollectionFixture<CommsServerFixture>
    {
    }

    /// <summary>
    /// The comms server replacement (stubs/CommsServer) running in-process on 127.0.0.1, on a
    /// free port, with a data folder under the temp folder and the shipped seed.json. While it
    /// runs, its certificate is trusted (CurrentUser Root store) and the app's settings point at
    /// it: the activation lookup address and the pinned certificate hash. The seed's activation
    /// code is 1234567890 and its user's PIN 1234.
    /// </summary>
    public sealed class CommsServerFixture : IDisposable
    {
        public const string ActivationCode = "1234567890";

        public const string Pin = "1234";

        readonly WebApplication server;
        readonly X509Certificate2 certificate;
        readonly string[] knownCertificateHashes = ServerCertificateValidator.KnownCertificateHashes;
        readonly string serverAddress = ServerLookup.ServerAddress;

        public CommsServerFixture()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            Port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();

            DataFolder = Path.Combine(Path.GetTempPath(), "SyroVia.CommsServer", Guid.NewGuid().ToString("N"));
            Url = $"https://127.0.0.1:{Port}";
            server = Server::CommsServer.Program.Build(
                new[] { "--port", Port.ToString(), "--data", DataFolder, "--url", Url, "--seed", Path.Combine(AppContext.BaseDirectory, "seed.json") },
                out ServerState state);
            State = state;

            certificate = X509CertificateLoader.LoadCertificateFromFile(Path.Combine(DataFolder, "server.pem"));
            using (var store = new X509Store(StoreName.Root, StoreLocation.CurrentUser))
            {
                store.Open(OpenFlags.ReadWrite);
                store.Add(certificate);
            }

            ServerCertificateValidator.KnownCertificateHashes = new[] { File.ReadAllText(Path.Combine(DataFolder, "server.pin")) };
            ServerLookup.ServerAddress = Url;
            server.StartAsync().Wait();
        }

        public int Port { get; }

        public string Url { get; }

        public string DataFolder { get; }

        /// <summary>All the server knows; lock it around each use, as the server does.</summary>
        internal ServerState State { get; }

        public void Dispose()
        {
            server.StopAsync().Wait();
            ((IDisposable)server).Dispose();
            ServerCertificateValidator.KnownCertificateHashes = knownCertificateHashes;
            ServerLookup.ServerAddress = serverAddress;
            using (var store = new X509Store(StoreName.Root, StoreLocation.CurrentUser))
            {
                store.Open(OpenFlags.ReadWrite);
                store.Remove(certificate);
            }

            certificate.Dispose();
            Directory.Delete(DataFolder, true);
        }
    }
}
