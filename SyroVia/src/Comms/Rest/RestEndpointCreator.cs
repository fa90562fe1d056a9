using System;

using Refit;
using Dalrinor.IO;

using SyroVia.Comms.Rest;

namespace SyroVia.Comms.Rest
{
    /// <summary>
    /// Provides a facility to create a REST endpoint for a specific URL
    /// per call for RESTful communication support.
    /// </summary>
    public static class RestEndpointCreator
    {
        /// <summary>
        /// Creates a RESTful endpoint for communication.
        /// </summary>
        /// <param name="url">The URL to target for the call.</param>
        public static TApiEndpoint CreateEndpoint<TApiEndpoint>(string url)
            where TApiEndpoint : IRestApi
        {
            // A new factory and HttpClient are built on every call. The endpoint does not share a
            // client with other endpoints.
            IHttpClientFactory factory = new HttpClientFactory();
            System.Net.Http.HttpClient httpClient = factory.Create();
            // The url must be absolute, or the Uri constructor throws.
            httpClient.BaseAddress = new Uri(url);
            return RestService.For<TApiEndpoint>(httpClient);
        }
    }
}
