/*
 * Contract for getting a web service's response XML, either raw or parsed.
 */
namespace PELSANIA.RALSAVEL.OMS.BusinessLogic.Core.BusinessLogic.Helpers.WebServiceHandling
{
    public interface IWebServiceHandler
    {
        string GetResponseXmlParsedResult();
        string GetResponseXmlResult();
    }
}
