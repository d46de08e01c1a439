/*
 * Base for SOAP calls: a subclass supplies the WebRequest and the SOAP envelope. GetResponse
 * writes the envelope as UTF-8 into the request stream, closes that stream and then fetches the
 * response. GetResponseXmlResult reads the whole body as text and disposes the response.
 * GetResponseXmlParsedResult passes that text to ParseResponseXmlResult, which throws
 * NotSupportedException unless a subclass overrides it.
 */
using System;
using System.IO;
using System.Net;
using System.Text;

namespace PELSANIA.RALSAVEL.OMS.BusinessLogic.Core.BusinessLogic.Helpers.WebServiceHandling
{
    public abstract class BaseWebServiceHandler : IWebServiceHandler
    {
        protected abstract WebRequest CreateWebRequest();

        protected abstract string CreateSoapRequest();

        public virtual string GetResponseXmlParsedResult()
        {
            return ParseResponseXmlResult(GetResponseXmlResult());
        }

        protected virtual string ParseResponseXmlResult(string responseXmlResult)
        {
            throw new NotSupportedException();
        }

        public virtual string GetResponseXmlResult()
        {
            using (WebResponse response = this.GetResponse())
            {
                using (StreamReader streamReader = new StreamReader(response.GetResponseStream()))
                {
                    return streamReader.ReadToEnd();
                }
            }
        }

        protected virtual WebResponse GetResponse()
        {
            WebRequest request = CreateWebRequest();

            // The request stream must be closed before GetResponse is called; the nested using
            // blocks flush the writer and close the stream first.
            using (Stream stream = request.GetRequestStream())
            {
                using (StreamWriter sw = new StreamWriter(stream, Encoding.UTF8))
                {
                    sw.Write(CreateSoapRequest());
                }
            }

            return request.GetResponse();
        }
    }
}
