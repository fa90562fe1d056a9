/*
 * Parses the SOAP XML reply to a push-notification send into a SendPushNotificationResponse that
 * holds a status number and an optional error. Decode checks the Envelope root, skips any Header,
 * and passes the first Body to DecodeBody. DecodeBody reads the Status and Error elements of its
 * single child into a SendPushNotificationResponseResult. Any element name it does not expect
 * throws an Exception. Failure builds a result without parsing, with status 9 and no error.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

#nullable enable

namespace SyroVia.Comms.Handlers
{
    public class SendPushNotificationResponse
    {
        private readonly SendPushNotificationResponseResult _result;

        private SendPushNotificationResponse(SendPushNotificationResponseResult result)
        {
            _result = result;
        }

        public SendPushNotificationResponseResult Result => _result;

        /// <summary>
        /// Elements are matched by local name only, so any namespace prefix is accepted. Processing
        /// stops at the first Body, so elements after it are never examined. An envelope with only
        /// a Header, or with no children, reaches the final throw.
        /// </summary>
        public static SendPushNotificationResponse Decode(string responseContent)
        {
            var document = XDocument.Parse(responseContent);
            CheckXmlElementName(document.Root, "Envelope");
            foreach (var element in document.Root.Elements())
            {
                switch (element.Name.LocalName)
                {
                    case "Header":
                        break;
                    case "Body":
                        IEnumerable<XElement> bodyElements = element.Elements();
                        // This check makes sure the Single call in DecodeBody cannot fail on
                        // count.
                        int elementCount = bodyElements.Count();
                        if (elementCount != 1)
                        {
                            throw new Exception("Unexpected number of body elements: " + elementCount.ToString());
                        }
                        return DecodeBody(element);
                    default:
                        throw new Exception("Unexpected envelop child element name: " + element.Name.LocalName);
                }
            }
            throw new Exception("Unexpected envelop child element.");
        }

        /// <summary>
        /// Builds a result without any server reply, and its Error is null.
        /// </summary>
        public static SendPushNotificationResponse Failure()
        {
            return new SendPushNotificationResponse(new SendPushNotificationResponseResult(
                status: 9,
                error: null));
        }

        static SendPushNotificationResponse DecodeBody(XElement xBody)
        {
            CheckXmlElementName(xBody, "Body");            
            XElement xSendPushNotificationResponse = xBody.Elements().Single();
            CheckXmlElementName(xSendPushNotificationResponse, "SendPushNotificationResponse");

            SendPushNotificationResponseResultError? responseResultError = null;
            // Stays 0 when the reply has no Status element. If Status appears more than once, the
            // last one wins.
            int status = 0;

            foreach (var element in xSendPushNotificationResponse.Elements())
            {
                switch (element.Name.LocalName)
                {
                    case "Status":                        
                        // For example, "2" gives 2, while "ok" or an empty element makes TryParse
                        // fail and the method throw.
                        if (!Int32.TryParse(element.Value, out status))
                        {
                            throw new Exception("Failed to parse status");
                        }                        
                        break;

                    case "Error":                        
                        // Either field stays null when its child element is missing, so an empty
                        // Error element still yields a non-null error object with both fields
                        // null.
                        string? code = null, errorMessage = null;

                        foreach (var element2 in element.Elements())
                        {
                            switch (element2.Name.LocalName)
                            {
                                case "errorMessage":
                                    errorMessage = element2.Value;
                                    break;
                                case "code":
                                    code = element2.Value;
                                    break;
                                default:
                                    throw new Exception("Unexpected element2: " + element2.Name.LocalName);
                            }
                        }

                        responseResultError = new SendPushNotificationResponseResultError(
                            errorMessage: errorMessage,
                            code: code);

                        break;

                    default:
                        throw new Exception("Unexpected envelop child element name: " + element.Name.LocalName);
                }
            }

            return new SendPushNotificationResponse(new SendPushNotificationResponseResult(
                status: status,
                error: responseResultError));
        }

        /// <summary>
        /// Compares only the local part of the name. Because of the null-forgiving operator, a null
        /// element throws NullReferenceException rather than this message.
        /// </summary>
        static void CheckXmlElementName(XElement? xmlElement, string expectedName)
        {
            if (xmlElement!.Name.LocalName != expectedName)
            {
                throw new Exception("XML element name " + xmlElement + " not expected " + expectedName);
            }
        }
    }
}
