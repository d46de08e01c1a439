/*
 * Turns one KONFIGURACJA XML element into an OfficeConfiguration for the office and a KlientDAO
 * for the client and its SFTP link. All the reading happens in the constructor. A missing BIURO or
 * KLIENT element is read as an empty element, so its fields come out null instead of throwing.
 * Every value stays text except the office branch number, which is what SFTPConfigurationMessages
 * filters on.
 */
using System;
using System.Xml.Linq;
using PELSANIA.RALSAVEL.OMS.BusinessLogic.Core.BusinessLogic.BO;
using PELSANIA.RALSAVEL.OMS.Common.Helpers;

namespace PELSANIA.RALSAVEL.OMS.BusinessLogic.Core.BusinessLogic.Helpers.XmlParsing
{
    /// <summary>
    /// One SFTP configuration of a KOMUNIKAT (element KONFIGURACJA): the office (BIURO) and the
    /// client with its SFTP link (KLIENT, password in the encrypted form).
    /// </summary>
    public class SFTPConfigurationMessageDAO
    {
        /// <summary>
        /// The KLIENT part, as its elements are named.
        /// </summary>
        public class KlientDAO
        {
            public string KLIENT_NR_ODDZIALU { get; set; }
            public string KLIENT_UL_NR { get; set; }
            public string KLIENT_KOD_POCZTOWY { get; set; }
            public string KLIENT_MIEJSCOWOSC { get; set; }
            public string KLIENT_EMAIL { get; set; }
            /// <summary>
            /// The port is kept as the raw element text; nothing here checks that it is a number.
            /// </summary>
            public string SFTP_PATH { get; set; }
            public string SFTP_PORT { get; set; }
            public string SFTP_USR { get; set; }
            public string SFTP_PWD { get; set; }
        }

        /// <summary>
        /// Never null after construction, even when the element had no BIURO part.
        /// </summary>
        public OfficeConfiguration BIURO { get; set; }

        public KlientDAO KLIENT { get; set; }

        /// <summary>
        /// Reads a KONFIGURACJA element; missing elements stay null.
        /// </summary>
        public SFTPConfigurationMessageDAO(XElement configuration)
        {
            // An empty element in place of a missing BIURO lets every Element call below return
            // null instead of dereferencing null.
            XElement biuro = configuration.Element("BIURO") ?? new XElement("BIURO");
            // Casting an XElement to string gives null when the child is missing and "" when it is
            // present but empty. Only the branch number is converted, through
            // Strings.GetNullableInt32.
            BIURO = new OfficeConfiguration
            {
                OfficeBranchNumber = Strings.GetNullableInt32((string)biuro.Element("BIURO_NR_ODDZIALU")),
                Name = (string)biuro.Element("BIURO_NAZWA"),
                Nip = (string)biuro.Element("BIURO_NIP"),
                StreetAndNumber = (string)biuro.Element("BIURO_UL_NR"),
                ZipCode = (string)biuro.Element("BIURO_KOD_POCZTOWY"),
                Place = (string)biuro.Element("BIURO_MIEJSCOWOSC"),
                EmailAddress = (string)biuro.Element("BIURO_EMAIL")
            };
            // Handled like BIURO, so KLIENT is never null either.
            XElement klient = configuration.Element("KLIENT") ?? new XElement("KLIENT");
            KLIENT = new KlientDAO
            {
                KLIENT_NR_ODDZIALU = (string)klient.Element("KLIENT_NR_ODDZIALU"),
                KLIENT_UL_NR = (string)klient.Element("KLIENT_UL_NR"),
                KLIENT_KOD_POCZTOWY = (string)klient.Element("KLIENT_KOD_POCZTOWY"),
                KLIENT_MIEJSCOWOSC = (string)klient.Element("KLIENT_MIEJSCOWOSC"),
                KLIENT_EMAIL = (string)klient.Element("KLIENT_EMAIL"),
                SFTP_PATH = (string)klient.Element("SFTP_PATH"),
                SFTP_PORT = (string)klient.Element("SFTP_PORT"),
                SFTP_USR = (string)klient.Element("SFTP_USR"),
                SFTP_PWD = (string)klient.Element("SFTP_PWD")
            };
        }
    }
}
