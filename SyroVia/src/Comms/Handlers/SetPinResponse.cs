/*
 * Parses the SOAP XML reply to a SetPin request into a SetPinResponse with optional binary data
 * and an optional ErrorReturnType, or builds a failure result from an exception message. Decode
 * checks the Envelope root, skips Header elements and passes the single child of the first Body to
 * DecodeBody. DecodeBody reads Data and Error and ignores timeFetched. An unexpected element name
 * throws, and so do bad Base64 and an unknown error code. SetPinHandler catches these exceptions
 * and turns them into Failure results.
 */
using System;
using System.Linq;
using System.Xml.Linq;
using Dalrinor.CommsWebService;

#nullable enable

namespace SyroVia.Comms.Handlers
{
    public class SetPinResponse
    {
        private readonly byte[]? _data;
        private readonly ErrorReturnType? _error;

        private SetPinResponse(
            byte[]? data,
            ErrorReturnType? error)
        {
            _data = data;
            _error = error;
        }

        public byte[]? Data => _data;
        public ErrorReturnType? Error => _error;

        /// <summary>
        /// Only local names are compared, so namespaces on the envelope are ignored. Anything after
        /// the first Body is never read.
        /// </summary>
        public static SetPinResponse Decode(string responseContent)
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
                        var bodyElements = element.Elements();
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
        /// Prefixes the message: for example, "timed out" becomes "Exception occurred: timed out".
        /// It sets the code to ErrorFail and leaves the data null.
        /// </summary>
        public static SetPinResponse Failure(string message)
        {
            return new SetPinResponse(
                data: null,
                error: new ErrorReturnType()
                {
                    ErrorMessage = "Exception occurred: " + message,
                    Code = ErrorReturnType.ErrorCode.ErrorFail
                });
        }

        static SetPinResponse DecodeBody(XElement xBody)
        {
            CheckXmlElementName(xBody, "Body");
            var xSetMasterResponse = xBody.Elements().Single();
            CheckXmlElementName(xSetMasterResponse, "SetPinResponse");

            ErrorReturnType? errorReturnType = null;
            byte[]? data = null;

            foreach (var element in xSetMasterResponse.Elements())
            {
                switch (element.Name.LocalName)
                {
                    case "Error":
                        string? errorMessage = null;
                        // ErrorFail is the default, so an Error element without a code child still
                        // reports a failure code.
                        var code = ErrorReturnType.ErrorCode.ErrorFail;
                        foreach (var element2 in element.Elements())
                        {
                            switch (element2.Name.LocalName)
                            {
                                case "errorMessage":
                                    errorMessage = element2.Value;
                                    break;
                                case "code":
                                    // Enum.Parse accepts either a member name or its numeric value
                                    // as text. Any other text throws ArgumentException.
                                    code = (ErrorReturnType.ErrorCode)Enum.Parse(typeof(ErrorReturnType.ErrorCode), element2.Value);
                                    break;
                                default:
                                    throw new Exception("Unexpected element2: " + element2.Name.LocalName);
                            }
                        }
                        errorReturnType = new ErrorReturnType()
                        {
                            ErrorMessage = errorMessage,
                            Code = code
                        };
                        break;
                    case "Data":
                        // Text that is not valid Base64 throws FormatException. If Data appears
                        // twice, the last one is kept.
                        data = Convert.FromBase64String(element.Value);
                        break;
                    // This value is read but not used. The case exists only so that the element
                    // does not reach the default throw.
                    case "timeFetched":
                        break;
                    default:
                        throw new Exception("Unexpected envelop child element name: " + element.Name.LocalName);
                }
            }

            return new SetPinResponse(data: data, error: errorReturnType);
        }

        private static void CheckXmlElementName(XElement? xmlElement, string expectedName)
        {
            if (xmlElement!.Name.LocalName != expectedName)
            {
                throw new Exception("XML element name " + xmlElement + " not expected " + expectedName);
            }
        }
    }
}
