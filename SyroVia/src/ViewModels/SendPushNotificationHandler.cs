/*
 * Requests a push notification for a record by posting a JSON document to the primary server's
 * /pnf/send endpoint. GetMulticastPayload builds the document by hand. It names that same endpoint
 * and describes a form-encoded POST carrying this device's ID, the record ID and the action text
 * as a note. PerformAsync decodes the reply body into a SendPushNotificationResponse and turns any
 * exception, including one from the ten-second timeout, into a failure response.
 */
using System.Net.Http;
using System.Threading.Tasks;

using Newtonsoft.Json;

using SyroVia.Comms.Handlers;

namespace SyroVia.ViewModels
{
    /// <summary>
    /// Handler for sending push notifications.
    /// </summary>
    public class SendPushNotificationHandler : ISendPushNotificationHandler
    {
        private readonly Comms.IHttpClientFactory _httpClientFactory;

        /// <summary>
        /// Initializes a new instance of the <see cref="SendPushNotificationHandler"/> class.
        /// </summary>
        public SendPushNotificationHandler()
        {
            _httpClientFactory = new Comms.HttpClientFactory();
        }

        /// <inheritdoc/>
        public async Task<SendPushNotificationResponse> PerformAsync(string actionUiValue, int recordId)
        {
            var multicastClient = _httpClientFactory.Create();
            multicastClient.Timeout = System.TimeSpan.FromSeconds(10);
            string multicastApi = AppSettings.PrimaryUrl + "/pnf/send";
            string multicastData = GetMulticastPayload(multicastApi, AppSettings.DeviceId, recordId, actionUiValue);
            try
            {
                // The body is passed to Decode whatever the HTTP status code is.
                var multicastResult = await multicastClient.PostAsync(multicastApi, new StringContent(multicastData, System.Text.Encoding.UTF8, "text/json"));
                return SendPushNotificationResponse.Decode(await multicastResult.Content.ReadAsStringAsync());
            }
            catch (System.Exception)
            {
                return SendPushNotificationResponse.Failure();
            }
        }

        /// <summary>
        /// Example: record 42 gives a url field holding the same /pnf/send address, and a data
        /// object whose recordindexId is the bare number 42 and whose note is the encoded action
        /// text.
        /// </summary>
        private string GetMulticastPayload(string apiUrl, string senderDeviceId, int recordId, string actionUiValue)
        {
            System.Text.StringBuilder sb = new System.Text.StringBuilder("{\"url\": \"");
            sb.Append(apiUrl);
            sb.Append("\",\r\n");
            sb.Append("        \"request\":\r\n");
            sb.Append("        {\r\n");
            sb.Append("            \"method\": \"POST\",\r\n");
            sb.Append("            \"headers\": {\r\n");
            sb.Append("                \"Content-Type\": \"application/x-www-form-urlencoded\"\r\n");
            sb.Append("            },\r\n");
            sb.Append("            \"data\": {\r\n");
            // The device ID is inserted as it is, without escaping.
            sb.Append("                \"organisationdeviceid\": \"").Append(senderDeviceId).Append("\",\r\n");
            // The record ID is written unquoted, as a JSON number.
            sb.Append($"                \"recordindexId\": {recordId},\r\n");
            // HtmlEncode turns double quotes, angle brackets and ampersands into entities, so a
            // double quote in the note does not close the JSON string.
            sb.Append("                \"note\": \"").Append(System.Web.HttpUtility.HtmlEncode(actionUiValue)).Append("\"\r\n");
            sb.Append("            }\r\n");
            sb.Append("        }\r\n");
            sb.Append("    }");
            return sb.ToString();
        }
    }
}
