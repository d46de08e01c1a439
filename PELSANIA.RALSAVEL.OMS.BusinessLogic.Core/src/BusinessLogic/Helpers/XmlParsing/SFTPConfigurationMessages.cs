/*
 * Collects a firm's SFTP configurations either from the activation web service or from an XML file
 * the user picks. ReadConfigurations gets the KOMUNIKAT text and turns each KONFIGURACJA element
 * into an SFTPConfigurationMessageDAO. It keeps only those that fit the office branch. Empty input
 * is reported through ErrorMessage. Malformed XML is not caught here: XElement.Parse throws to the
 * caller. The static helpers treat a null result as nothing read: an error text, a count of zero
 * and no first configuration.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using PELSANIA.RALSAVEL.OMS.BusinessLogic.Core.BusinessLogic.DataAccess;
using PELSANIA.RALSAVEL.OMS.BusinessLogic.Core.BusinessLogic.Helpers.WebServiceHandling;
using PELSANIA.RALSAVEL.OMS.Common.BusinessLogic.ApplicationLaunching;
using PELSANIA.RALSAVEL.OMS.Common.Helpers;

namespace PELSANIA.RALSAVEL.OMS.BusinessLogic.Core.BusinessLogic.Helpers.XmlParsing
{
    /// <summary>
    /// The SFTP configurations of a firm, read from the activation web service (checkProgVer for
    /// the firm's NIP) or from a file holding such a KOMUNIKAT: every KONFIGURACJA element of the
    /// office's branch.
    /// </summary>
    public class SFTPConfigurationMessages
    {
        #region Properties

        public List<SFTPConfigurationMessageDAO> Configurations { get; private set; }

        public string ErrorMessage { get; private set; }

        #endregion

        private SFTPConfigurationMessages()
        {
            // The list starts empty, so Configurations is never null, even when an error is
            // returned.
            Configurations = new List<SFTPConfigurationMessageDAO>();
        }

        #region Static methods

        /// <summary>
        /// confirmed is true when the user already knows why nothing was read (the file choice
        /// was cancelled).
        /// </summary>
        public static SFTPConfigurationMessages ReadConfigurations(bool fromWebService, IFileDialogHelper fileDialogHelper, string serverName, string databaseName, short? prgkod, string firmNip, int? officeBranchNumber, out bool confirmed)
        {
            // Set before the branch because the web-service path never assigns it; there it stays
            // false.
            confirmed = false;
            var result = new SFTPConfigurationMessages();
            string messageXml;
            if (fromWebService)
            {
                // A missing program code is sent as 0.
                string activationCode = CommonLogicScriptCaller.Instance.GetActivationCode(serverName, databaseName, prgkod ?? 0);
                // Here the BIURO/KLIENT flag comes from the running application kind, not from a
                // transfer direction.
                messageXml = new LicenseStatusWebServiceHandler(LicenseStatusWebServiceHandler.GetRequestXmlData(firmNip, activationCode, ApplicationLauncher.Instance.IsMZBApplicationKind)).GetResponseXmlParsedResult();
            }
            else
            {
                messageXml = fileDialogHelper.TryGetFileContentEncodedString("Pliki XML (*.xml)|*.xml|Wszystkie pliki (*.*)|*.*", out confirmed);
            }
            if (String.IsNullOrEmpty(messageXml))
            {
                // The message depends on confirmed: one text when no file was chosen, another when
                // nothing could be read.
                result.ErrorMessage = confirmed ? "Nie wybrano pliku konfiguracji." : "Nie odczytano konfiguracji połączenia.";
                return result;
            }
            // DescendantsAndSelf finds KONFIGURACJA at any depth and also when it is the root, so
            // a file holding a bare KONFIGURACJA is read as well as a full KOMUNIKAT.
            result.Configurations.AddRange(XElement.Parse(messageXml).DescendantsAndSelf("KONFIGURACJA")
                .Select(configuration => new SFTPConfigurationMessageDAO(configuration))
                .Where(configuration => !officeBranchNumber.HasValue || !configuration.BIURO.OfficeBranchNumber.HasValue || configuration.BIURO.OfficeBranchNumber == officeBranchNumber));
            // ErrorMessage is set only here or on empty input, so a null ErrorMessage means at
            // least one configuration was read.
            if (!result.Configurations.Any())
            {
                result.ErrorMessage = String.Format("Brak konfiguracji połączenia dla firmy o NIP {0}.", firmNip);
            }
            return result;
        }

        public static string GetErrorMessage(SFTPConfigurationMessages configurations)
        {
            // Gives null after a successful read, because ErrorMessage is then unset.
            return configurations == null ? "Nie odczytano konfiguracji połączenia." : configurations.ErrorMessage;
        }

        public static int GetConfigurationsByFirmBranchNumberCount(SFTPConfigurationMessages configurations)
        {
            return configurations == null ? 0 : configurations.Configurations.Count;
        }

        public static SFTPConfigurationMessageDAO GetFirstConfigurationMessageIfAny(SFTPConfigurationMessages configurations)
        {
            return configurations == null ? null : configurations.Configurations.FirstOrDefault();
        }

        #endregion
    }
}
