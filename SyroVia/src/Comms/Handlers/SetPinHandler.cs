/*
 * Sends a SetPin SOAP request with the old PIN, the new PIN and the device id to the comms web
 * service, and returns the decoded SetPinResponse. SetPinAsync picks the primary or backup server
 * from the shared comms state and builds the envelope with BuildPostRequest. It posts the envelope
 * and passes the reply text to SetPinResponse.Decode. Any exception on the way becomes a failure
 * response instead of propagating.
 */
using System;
using System.Net.Http;
using System.Security;
using System.Text;
using System.Threading.Tasks;

namespace SyroVia.Comms.Handlers
{
    public class SetPinHandler : ISetPinHandler
    {
        readonly IHttpClientFactory _httpClientFactory;

        public SetPinHandler()
        {
            _httpClientFactory = new HttpClientFactory();
        }

        public async Task<SetPinResponse> SetPinAsync(string oldPin, string newPin)
        {
            HttpClient client = _httpClientFactory.Create();
            // Limits the whole request to 10 seconds. A timeout surfaces as an exception and is
            // returned through Failure.
            client.Timeout = TimeSpan.FromSeconds(10);

            string serverUrl = AppSettings.PrimaryUrl;
            // Switches to BackupUrl whenever the comms state says the master server is not in use.
            if (!CommsStateHelper.GetCommsState().masterServer)
            {
                serverUrl = AppSettings.BackupUrl;
            }
            string requestUrl = serverUrl + "/CommsWebService.asmx";
            string jsonRequestMessage = BuildPostRequest(requestUrl, AppSettings.DeviceId, newPin, oldPin);

            try
            {
                HttpResponseMessage httpResponseMessage = await client.PostAsync(requestUrl, new StringContent(jsonRequestMessage, Encoding.UTF8, "text/xml"));
                // The body is decoded whatever the HTTP status code is. A reply that is not the
                // expected SOAP envelope makes Decode throw, and the catch below turns that into a
                // failure.
                string data = await httpResponseMessage.Content.ReadAsStringAsync();
                return SetPinResponse.Decode(data);
            }
            catch (Exception exception)
            {
                return SetPinResponse.Failure(exception.Message);
            }
        }

        string BuildPostRequest(string url, string deviceId, string newPin, string oldPin)
        {
            StringBuilder stringBuilder = new StringBuilder(@"<v:Envelope xmlns:i=""http://www.w3.org/2001/XMLSchema-instance"" xmlns:d=""http://www.w3.org/2001/XMLSchema"" xmlns:c=""http://schemas.xmlsoap.org/soap/encoding/"" xmlns:v=""http://schemas.xmlsoap.org/soap/envelope/"">");
            stringBuilder.Append("<v:Header />");
            stringBuilder.Append(@"<v:Body>");
            stringBuilder.Append(@"<SetPin xmlns=""http://BrireFen.com/ws/"">");
            // SecurityElement.Escape replaces XML special characters such as < and &, so a value
            // containing them cannot break the envelope structure.
            stringBuilder.Append("<url i:type=\"d:string\">" + SecurityElement.Escape(url) + "</url>");
            stringBuilder.Append("<newPin i:type=\"d:string\">" + SecurityElement.Escape(newPin) + "</newPin>");
            stringBuilder.Append("<oldPin i:type=\"d:string\">" + SecurityElement.Escape(oldPin) + "</oldPin>");
            stringBuilder.Append("<deviceId i:type=\"d:string\">" + SecurityElement.Escape(deviceId) + "</deviceId>");
            stringBuilder.Append("</SetPin>");
            stringBuilder.Append("</v:Body>");
            stringBuilder.Append("</v:Envelope>");

            return stringBuilder.ToString();
        }
    }
}
