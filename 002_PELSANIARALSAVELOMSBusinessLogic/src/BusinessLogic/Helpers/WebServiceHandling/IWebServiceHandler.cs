namespace PELSANIA.RALSAVEL.OMS.BusinessLogic.Core.BusinessLogic.Helpers.WebServiceHandling
{
    public interface IWebServiceHandler
    {
        string GetResponseXmlParsedResult();
    }
}
