using System;
using System.Xml.Linq;
using PELSANIA.RALSAVEL.OMS.BusinessLogic.Core.BusinessLogic.BO;
using PELSANIA.RALSAVEL.OMS.BusinessLogic.Core.BusinessLogic.DataAccess;
using PELSANIA.RALSAVEL.OMS.BusinessLogic.Core.BusinessLogic.Helpers.WebServiceHandling;
using PELSANIA.RALSAVEL.OMS.Common.Helpers;

namespace PELSANIA.RALSAVEL.OMS.BusinessLogic.Core.BusinessLogic.Helpers.XmlParsing
{
    /// <summary>
    /// The licence check of the activation web service (checkProgVer): the answer is a KOMUNIKAT
    /// whose STATUS is 1 for an active licence; otherwise OPIS says why not.
    /// </summary>
    public static class LicenseStatusMessages
    {
        private const string ActiveLicenseStatus = "1";

        /// <summary>
        /// Null when the licence of the task's program is active, otherwise why the task may not
        /// run. The receiving side (office, direction Odbiór) asks as BIURO with the office NIP,
        /// the sending side as KLIENT with the firm's NIP; the activation code is read from the
        /// client database.
        /// </summary>
        public static string GetLicenseStatusErrorMessageForTask(SFTPServiceAgentTask task)
        {
            bool typBiuro = task.DataTransferDirectionID == (int)EnumDataTransferDirection.ToSecondaries;
            string activationCode = CommonLogicScriptCaller.Instance.GetActivationCode(task.ServerName, task.DatabaseName, task.Prgkod);
            string requestXmlData = LicenseStatusWebServiceHandler.GetRequestXmlData(typBiuro ? task.OfficeNip : task.FirmNip, activationCode, typBiuro);
            return GetLicenseStatusErrorMessage(new LicenseStatusWebServiceHandler(requestXmlData));
        }

        /// <summary>
        /// The licence status of the fixed test request (null: active).
        /// </summary>
        public static string GetTestLicenseStatus()
        {
            string errorMessage = GetLicenseStatusErrorMessage(LicenseStatusWebServiceHandler.GetTestLicenseStatusWebServiceHandler());
            LogEx.Instance.LogStatus("Status licencji (test): {0}", errorMessage ?? "aktywna");
            return errorMessage;
        }

        private static string GetLicenseStatusErrorMessage(IWebServiceHandler webServiceHandler)
        {
            try
            {
                return GetErrorMessage(webServiceHandler.GetResponseXmlParsedResult());
            }
            catch (Exception exception)
            {
                return String.Format("Błąd sprawdzenia statusu licencji: {0}", exception.Message);
            }
        }

        /// <summary>
        /// Null for a KOMUNIKAT with STATUS 1; otherwise its OPIS or a text naming the status.
        /// </summary>
        public static string GetErrorMessage(string responseXmlParsedResult)
        {
            if (String.IsNullOrEmpty(responseXmlParsedResult))
            {
                return "Usługa sieciowa nie zwróciła statusu licencji.";
            }
            XElement message = XElement.Parse(responseXmlParsedResult);
            string status = (string)message.Element("STATUS");
            if (ActiveLicenseStatus == status)
            {
                return null;
            }
            string description = (string)message.Element("OPIS");
            return !String.IsNullOrEmpty(description) ? description : String.Format("Licencja nieaktywna (status {0}).", status ?? "brak");
        }
    }
}
