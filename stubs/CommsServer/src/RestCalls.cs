// Comms server replacement: the REST and raw HTTP calls of the app (activation lookup, upload, PIN change, push response).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security;
using System.Text.Json;
using System.Threading.Tasks;
using System.Xml.Linq;
using Dalrinor.CommsWebService;
using Dalrinor.Protobuf;
using Google.Protobuf;
using Microsoft.AspNetCore.Http;
using SyroVia.Comms.Rest;

namespace CommsServer
{
    class RestCalls
    {
        readonly ServerState state;

        public RestCalls(ServerState state)
        {
            this.state = state;
        }

        /// <summary>
        /// POST /api/Server, body {"Value": code} (ServerLookup): the token and address for an activation code.
        /// </summary>
        public async Task<IResult> ActivationLookupAsync(HttpRequest request)
        {
            using JsonDocument body = await JsonDocument.ParseAsync(request.Body);
            string code = body.RootElement.EnumerateObject().FirstOrDefault(p => p.Name.Equals("Value", StringComparison.OrdinalIgnoreCase)).Value.ToString();

            lock (state)
            {
                ActivationCode activation = state.ActivationCodes.FirstOrDefault(a => a.Code == code);
                if (activation == null)
                {
                    return Results.NotFound();
                }

                return Results.Json(new { Token = activation.Token, Url = state.BaseUrl }, new JsonSerializerOptions());
            }
        }

        /// <summary>
        /// POST Services/FileUpload.svc/FilesUpload/FileUpload (IFileUpload): one .xapk archive under
        /// the user's data key, sent by the device named in the DeviceName header.
        /// </summary>
        public async Task<IResult> UploadAsync(HttpRequest request)
        {
            IFormCollection form = await request.ReadFormAsync();
            IFormFile file = form.Files.FirstOrDefault();
            var content = new MemoryStream();
            if (file != null)
            {
                await file.CopyToAsync(content);
            }

            lock (state)
            {
                Device device = state.FindDevice(request.Headers["DeviceName"].ToString());
                User user = device == null ? null : state.UserOf(device);
                if (user == null)
                {
                    return UploadReply(ResultCode.NotRegistered, "Device not registered", 0);
                }

                List<KeyValuePair<string, byte[]>> entries;
                try
                {
                    entries = Packets.ReadUpload(content.ToArray(), user.DataKey);
                }
                catch (Exception ex)
                {
                    Console.WriteLine("Upload rejected: " + ex.Message);
                    return UploadReply(ResultCode.DataRejected, "The archive could not be read: " + ex.Message, 0);
                }

                Transaction transaction = state.Upload(device, entries);
                Console.WriteLine($"Upload from {device.Name}: {string.Join(", ", entries.Select(e => e.Key))}");
                return UploadReply(ResultCode.SuccessOk, null, transaction?.Id ?? state.HighestTransactionId);
            }
        }

        static IResult UploadReply(ResultCode code, string message, int transactionId)
        {
            return Results.Json(new { Message = message, ResultCode = (int)code, ServerList = new string[0], TransactionID = transactionId });
        }

        /// <summary>
        /// POST /CommsWebService.asmx with a hand-built SetPin envelope (SetPinHandler): checks the
        /// old PIN, keeps the new one and answers with the security list under the new PIN.
        /// </summary>
        public async Task<IResult> SetPinAsync(HttpRequest request)
        {
            XDocument document = await XDocument.LoadAsync(request.Body, LoadOptions.None, request.HttpContext.RequestAborted);
            string Value(string name) => document.Descendants().FirstOrDefault(e => e.Name.LocalName == name)?.Value;

            string errorMessage = "";
            ErrorReturnType.ErrorCode code = ErrorReturnType.ErrorCode.SuccessOk;
            byte[] data = null;

            lock (state)
            {
                Device device = state.FindDevice(Value("deviceId"));
                User user = device == null ? null : state.UserOf(device);
                if (user == null)
                {
                    code = ErrorReturnType.ErrorCode.NotRegistered;
                    errorMessage = "Device not registered";
                }
                else if (user.Pin != Value("oldPin"))
                {
                    code = ErrorReturnType.ErrorCode.NotAuthorised;
                    errorMessage = "The old PIN is wrong";
                }
                else if (string.IsNullOrEmpty(Value("newPin")))
                {
                    code = ErrorReturnType.ErrorCode.ParameterError;
                    errorMessage = "No new PIN";
                }
                else
                {
                    user.Pin = Value("newPin");
                    state.NewTransaction(user.CustomerId, true);
                    state.Save();
                    data = state.SecurityList(state.CustomerOf(user)).ToByteArray();
                }
            }

            string reply = "<Error><errorMessage>" + SecurityElement.Escape(errorMessage) + "</errorMessage><code>" + code + "</code></Error>"
                + (data == null ? "" : "<Data>" + Convert.ToBase64String(data) + "</Data>")
                + "<timeFetched>" + DateTime.UtcNow.ToString("o") + "</timeFetched>";
            return Envelope("SetPinResponse", "http://BrireFen.com/ws/", reply);
        }

        /// <summary>
        /// POST /pnf/send with the JSON of SendPushNotificationHandler: the response to a push
        /// notification for a record. Status 2 = taken, 9 = refused (FormViewModel acts on both).
        /// </summary>
        public async Task<IResult> PushNotificationAsync(HttpRequest request)
        {
            using JsonDocument body = await JsonDocument.ParseAsync(request.Body);
            JsonElement data = body.RootElement.GetProperty("request").GetProperty("data");
            string deviceName = data.GetProperty("organisationdeviceid").GetString();
            int recordId = data.GetProperty("recordindexId").GetInt32();

            lock (state)
            {
                Device device = state.FindDevice(deviceName);
                User user = device == null ? null : state.UserOf(device);
                if (user == null || !state.VisibleRecordIds(user).Contains(recordId))
                {
                    return Envelope("SendPushNotificationResponse", "http://tempuri.org/",
                        "<Status>9</Status><Error><errorMessage>Unknown device or record</errorMessage><code>" + ErrorReturnType.ErrorCode.IDNotFound + "</code></Error>");
                }

                state.PushNotifications.Add(new PushNotification
                {
                    DeviceName = deviceName,
                    RecordId = recordId,
                    Note = System.Net.WebUtility.HtmlDecode(data.GetProperty("note").GetString()),
                    Received = DateTime.UtcNow,
                });
                Console.WriteLine($"Push notification response from {deviceName} for record {recordId}");
            }

            return Envelope("SendPushNotificationResponse", "http://tempuri.org/", "<Status>2</Status>");
        }

        /// <summary>
        /// A SOAP 1.1 envelope whose Body holds the one response element, as the app's decoders
        /// (SetPinResponse, SendPushNotificationResponse) read it.
        /// </summary>
        static IResult Envelope(string response, string ns, string content)
        {
            return Results.Text("<s:Envelope xmlns:s=\"http://schemas.xmlsoap.org/soap/envelope/\"><s:Body><" + response + " xmlns=\"" + ns + "\">"
                + content + "</" + response + "></s:Body></s:Envelope>", "text/xml; charset=utf-8");
        }
    }
}
