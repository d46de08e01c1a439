/*
 * Tests two parsers of KOMUNIKAT replies. The licence check returns null only for STATUS 1;
 * otherwise it returns OPIS or a fallback text. SFTP configurations are read through a stubbed
 * file dialog and counted by office branch number.
 */
using PELSANIA.RALSAVEL.OMS.BusinessLogic.Core.BusinessLogic.Helpers.XmlParsing;
using PELSANIA.RALSAVEL.OMS.Common.Helpers;
using Xunit;

namespace PELSANIA.RALSAVEL.Tests.BusinessLogic
{
    public class MessagesTests
    {
        /// <summary>
        /// A null Content acts as a cancelled dialog. Otherwise the text is returned as if read
        /// from the chosen file.
        /// </summary>
        class FileDialogHelperStub : IFileDialogHelper
        {
            public string Content;
            public string TryGetFileContentEncodedString(string fileDialogFilter, out bool canceled)
            {
                canceled = Content == null;
                return Content;
            }
        }

        [Fact]
        public void OnlyAnActiveStatusLetsTheTransferRun()
        {
            Assert.Null(LicenseStatusMessages.GetErrorMessage("<KOMUNIKAT><STATUS>1</STATUS></KOMUNIKAT>"));
            Assert.Equal("Brak licencji.", LicenseStatusMessages.GetErrorMessage("<KOMUNIKAT><STATUS>0</STATUS><OPIS>Brak licencji.</OPIS></KOMUNIKAT>"));
            // With no STATUS element, the message names the status as missing rather than
            // returning null.
            Assert.Equal("Licencja nieaktywna (status brak).", LicenseStatusMessages.GetErrorMessage("<KOMUNIKAT/>"));
            Assert.NotNull(LicenseStatusMessages.GetErrorMessage(null));
        }

        [Fact]
        public void ConfigurationsFromAFileAreThoseOfTheOfficeBranch()
        {
            var file = new FileDialogHelperStub { Content = "<KOMUNIKAT>"
                + "<KONFIGURACJA><BIURO><BIURO_NR_ODDZIALU>1</BIURO_NR_ODDZIALU></BIURO><KLIENT><SFTP_USR>a</SFTP_USR></KLIENT></KONFIGURACJA>"
                + "<KONFIGURACJA><BIURO><BIURO_NR_ODDZIALU>2</BIURO_NR_ODDZIALU></BIURO><KLIENT><SFTP_USR>b</SFTP_USR></KLIENT></KONFIGURACJA></KOMUNIKAT>" };
            bool confirmed;
            // Only the KONFIGURACJA whose BIURO_NR_ODDZIALU is 2 counts. That gives a count of 1,
            // and the first configuration is the one with SFTP_USR b.
            var configurations = SFTPConfigurationMessages.ReadConfigurations(false, file, null, null, 1, "123", 2, out confirmed);
            Assert.Null(SFTPConfigurationMessages.GetErrorMessage(configurations));
            Assert.Equal(1, SFTPConfigurationMessages.GetConfigurationsByFirmBranchNumberCount(configurations));
            Assert.Equal("b", SFTPConfigurationMessages.GetFirstConfigurationMessageIfAny(configurations).KLIENT.SFTP_USR);

            // A cancelled dialog still sets confirmed to true and yields zero configurations.
            file.Content = null;
            configurations = SFTPConfigurationMessages.ReadConfigurations(false, file, null, null, 1, "123", 2, out confirmed);
            Assert.True(confirmed);
            Assert.Equal(0, SFTPConfigurationMessages.GetConfigurationsByFirmBranchNumberCount(configurations));
        }
    }
}
