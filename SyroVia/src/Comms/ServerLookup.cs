using System;
using System.Text;
using Newtonsoft.Json;
using System.Net.Http;
using System.Threading.Tasks;

namespace SyroVia.Comms
{
	/// <summary>
	/// This class lets us retrieve information for a connection mode
	/// for external connections once we've reached the web service.
	/// </summary>
	public class ServerLookup : IServerLookup
	{
		/// <summary>
		/// Address of the activation lookup. The host may set that of another server.
		/// </summary>
		public static string ServerAddress { get; set; } = "https://connector.example";

		private readonly IHttpClientFactory m_httpClientFactory;

		/// <summary>
		/// Creates a new instance of the ServerLookup class.
		/// </summary>
		public ServerLookup()
		{
			m_httpClientFactory = new HttpClientFactory();
		}

		/// <summary>
		/// Allows us to look up the server that we've already used per REST.
		/// </summary>
		/// <returns>
		/// The server definition.
		/// </returns>
		/// <param name="deviceGuid">The device's Guid.</param>
		/// <exception cref="System.Net.Http.HttpRequestException">
		/// Thrown when the request does not succeed.
		/// </exception>
		public async Task<Activation> GetActivationAsync(string deviceGuid)
		{
			// The client is disposed after this single request.
			using (HttpClient client = m_httpClientFactory.Create())
			{
				client.BaseAddress = new Uri(ServerAddress);
				// The body is the device Guid wrapped in a Query object and sent as UTF-8 JSON.
				var content = await client.PostAsync(
					"/api/Server",
					new StringContent(JsonConvert.SerializeObject(new Query<string>(deviceGuid)), Encoding.UTF8, "application/json")
					).ConfigureAwait(false);
				// Throws HttpRequestException on any non-success status, so no body is parsed from
				// a failed reply.
				content.EnsureSuccessStatusCode();

				var fullConfigurationString = await content.Content.ReadAsStringAsync().ConfigureAwait(false);
				// Returns null if the response body is the JSON literal null.
				return JsonConvert.DeserializeObject<Activation>(fullConfigurationString);
			}
		}
	}
}
