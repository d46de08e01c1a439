/*
 * Builds a license-check message (NIP, activation code, BIURO or KLIENT type, version) as plain
 * XML. It wraps that message in a CDATA section inside a SOAP envelope that calls checkProgVer,
 * then reads the text of checkProgVerResult from the reply. The XML from GetRequestXmlData goes
 * into the constructor and is kept in xmlData, which CreateSoapRequest embeds. CreateWebRequest
 * supplies a POST request whose content type and headers match the envelope version chosen by
 * useSoap12. The static GetTest helpers build an instance from fixed sample data so each step can
 * be run on its own, the last through the inherited GetResponseXmlResult.
 */
using System.Net;
using System.Xml.Linq;

using PELSANIA.RALSAVEL.OMS.BusinessLogic.Core.BusinessLogic.BO;

namespace PELSANIA.RALSAVEL.OMS.BusinessLogic.Core.BusinessLogic.Helpers.WebServiceHandling
{
    public class LicenseStatusWebServiceHandler : BaseWebServiceHandler 
    {
        /// <summary>
        /// The finished inner message. CreateSoapRequest embeds it unchanged as CDATA, so it is
        /// neither escaped nor checked here.
        /// </summary>
        private readonly string xmlData;
        /// <summary>
        /// Read by both CreateWebRequest and CreateSoapRequest, so the content type and the
        /// envelope namespace always agree. When false, the request uses SOAP 1.1 and carries a
        /// SOAPAction header.
        /// </summary>
        private readonly bool useSoap12 = false;

        public LicenseStatusWebServiceHandler(string xmlData)
        {
            this.xmlData = xmlData;
        }

        public static string GetTestSoapRequest()
        {
            return GetTestLicenseStatusWebServiceHandler().CreateSoapRequest();
        }

        public static string GetTestResponseXmlInnerResult(string responseXmlResult)
        {
            return GetTestLicenseStatusWebServiceHandler().ParseResponseXmlResult(responseXmlResult);
        }

        public static string GetTestResponseXmlResult()
        {
            return GetTestLicenseStatusWebServiceHandler().GetResponseXmlResult();
        }

        public static LicenseStatusWebServiceHandler GetTestLicenseStatusWebServiceHandler()
        {
            return new LicenseStatusWebServiceHandler(GetTestRequestXmlData());
        }

        public static string GetTestRequestXmlData()
        {
            return GetRequestXmlData("123-45-67-890", "ACTIVATION_CODE_PLACEHOLDER", true);
        }

        /// <summary>
        /// For example, GetRequestXmlData("1", "A", false) yields KOMUNIKAT with NIP 1,
        /// KOD_AKTYWACYJNY A, TYP KLIENT and VER 1.00. The output is indented because
        /// SaveOptions.None keeps formatting.
        /// </summary>
        public static string GetRequestXmlData(string nip, string kod_aktywacyjny, bool typBiuro)
        {
            var xDocument = new XDocument(
                new XElement("KOMUNIKAT",
                    new XElement("NIP", nip),
                    new XElement("KOD_AKTYWACYJNY", kod_aktywacyjny),
                    new XElement("TYP", typBiuro ? "BIURO" : "KLIENT"),
                    new XElement("VER", "1.00")
                    ));

            return xDocument.ToString(SaveOptions.None);
        }

        protected override WebRequest CreateWebRequest()
        {
            HttpWebRequest request;

            // The cast holds because WebRequest.Create returns an HttpWebRequest for http and
            // https addresses.
            request = (HttpWebRequest)WebRequest.Create(ParametersSettings.WebActivationUrl);
            request.Method = "POST";

            if (useSoap12)
            {
                request.ContentType = "application/soap+xml; charset=utf-8";
            }
            else
            {
                request.ContentType = "text/xml; charset=utf-8";
                // SOAP 1.1 names the operation in this quoted header. SOAP 1.2 omits it and relies
                // on the application/soap+xml content type instead.
                request.Headers.Add(string.Format("SOAPAction: \"{0}\"", "https://activation.example/webactivation/checkProgVer"));
            }

            request.ProtocolVersion = HttpVersion.Version11;
            // Authenticates with the credentials of the current security context when the server
            // asks for them.
            request.Credentials = CredentialCache.DefaultCredentials;

            return request;
        }

        protected override string CreateSoapRequest()
        {
            XNamespace xsi = "http://www.w3.org/2001/XMLSchema-instance";
            XNamespace xsd = "http://www.w3.org/2001/XMLSchema";
            const string xmlMethodName = "checkProgVer";
            XNamespace webActivationNamespace = "https://activation.example/webactivation";
            const string xmlInputParameterName = "_daneXML";
            XDocument soapRequest;

            if (useSoap12)
            {
                XNamespace soap = "http://www.w3.org/2003/05/soap-envelope";

                soapRequest =
                    new XDocument(
                        new XDeclaration("1.0", "utf-8", null),
                        new XElement(soap + "Envelope",
                            new XAttribute(XNamespace.Xmlns + "xsi", xsi),
                            new XAttribute(XNamespace.Xmlns + "xsd", xsd),
                            new XAttribute(XNamespace.Xmlns + "soap12", soap),
                            new XElement(soap + "Body",
                                new XElement(webActivationNamespace + xmlMethodName,
                                    new XElement(webActivationNamespace + xmlInputParameterName,
                                        new XCData(xmlData)
                                    )
                                )
                            )
                        )
                    );
            }
            else
            {
                XNamespace soap = "http://schemas.xmlsoap.org/soap/envelope/";

                soapRequest =
                    new XDocument(
                        new XDeclaration("1.0", "utf-8", null),
                        new XElement(soap + "Envelope",
                            new XAttribute(XNamespace.Xmlns + "xsi", xsi),
                            new XAttribute(XNamespace.Xmlns + "xsd", xsd),
                            new XAttribute(XNamespace.Xmlns + "soap", soap),
                            new XElement(soap + "Body",
                                new XElement(webActivationNamespace + xmlMethodName,
                                    new XElement(webActivationNamespace + xmlInputParameterName,
                                        new XCData(xmlData)
                                    )
                                )
                            )
                        )
                    );
            }

            // DisableFormatting produces compact XML with no added whitespace. XDocument.ToString
            // does not write the XDeclaration.
            return soapRequest.ToString(SaveOptions.DisableFormatting);
        }

        protected override string ParseResponseXmlResult(string responseXmlResult)
        {
            XNamespace xsi = "http://www.w3.org/2001/XMLSchema-instance";
            XNamespace xsd = "http://www.w3.org/2001/XMLSchema";

            XNamespace soap = "http://schemas.xmlsoap.org/soap/envelope/";
            XNamespace webActivationNamespace = "https://activation.example/webactivation";

            string innerResult = null;

            // Throws XmlException when the reply is not well-formed XML. The null checks below
            // cover only missing elements.
            var soapResponse = XDocument.Parse(responseXmlResult);
            var envelope = soapResponse.Element(soap + "Envelope");

            // Each level is looked up by its exact namespace. If any of Envelope, Body,
            // checkProgVerResponse or checkProgVerResult is missing, the method returns null
            // instead of throwing.
            if (envelope != null)
            {
                var body = envelope.Element(soap + "Body");

                if (body != null)
                {
                    var responseResult = body.Element(webActivationNamespace + "checkProgVerResponse");

                    if (responseResult != null)
                    {
                        var inner = responseResult.Element(webActivationNamespace + "checkProgVerResult");

                        if (inner != null)
                        {
                            // Value joins all descendant text. A result returned as escaped or
                            // CDATA XML therefore comes back as its raw text for the caller to
                            // parse.
                            innerResult = inner.Value;
                        }
                    }
                }
            }

            return innerResult;
        }
    }
}
