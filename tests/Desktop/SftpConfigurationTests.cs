/*
 * Tests the SFTP firm-configuration list control and its edit form against a reset configuration
 * database, the sample client database and a web-service address saved as the WebActivationUrl
 * parameter. The constructor runs for each test: it saves an office for branch 1 and a server
 * "localhost" with direction "Odbiór", and keeps that server in a MainControlsContext. Both the
 * list and every new form use that context. Forms are created directly and driven by setting their
 * editors and by Dialogs.Press. Nested dialogs (the configuration chooser, the file dialog) are
 * handled in Dialogs.While callbacks, and messages are recorded by the AnsweringLogEx field.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using PELSANIA.RALSAVEL.BOK.Presentation.Controls;
using PELSANIA.RALSAVEL.BOK.Presentation.Forms;
using PELSANIA.RALSAVEL.OMS.BusinessLogic.Core.BusinessLogic.BO;
using PELSANIA.RALSAVEL.OMS.BusinessLogic.Core.BusinessLogic.DataAccess;
using PELSANIA.RALSAVEL.OMS.Presentation.Core.BusinessLogic.Common;
using PELSANIA.RALSAVEL.OMS.Presentation.Core.Controls;
using PELSANIA.RALSAVEL.Tests.DataAccess;
using Xunit;

namespace PELSANIA.RALSAVEL.Tests.Desktop
{
    /// <summary>
    /// The "Konfiguracje połączeń" view and its form against the SQL Server stand-in ("localhost", with the sample
    /// client database) and the activation web-service stand-in (port 8077, configurations.xml), both started by tests/run.
    /// </summary>
    public class SftpConfigurationTests
    {
        readonly AnsweringLogEx log = new AnsweringLogEx();
        /// <summary>
        /// Server ID, name and direction shared by the list's RefreshDataSource and NewForm; set
        /// once in the constructor.
        /// </summary>
        readonly MainControlsContext context;

        public SftpConfigurationTests()
        {
            ConfigurationDatabaseTests.PrepareConfigurationDatabase();
            // The sample client database with the program's procedures, as reading its firms leaves it.
            FirmAndUserOnlineLogicScriptCaller.Instance.SelectFirmsForFirmsOnline(ClientDatabaseTests.PrepareSampleDatabase(), 1);
            // Saving must succeed. The address sends the form's web-service reads to port 8077 on
            // this machine.
            Assert.True(ParameterLogicScriptCaller.Instance.SaveParameter(new Parameter { Code = "WebActivationUrl", Name = "Adres usługi sieciowej aktywacji", Value = "http://127.0.0.1:8077/" }, false));
            // Read as the program reads it at start.
            ParametersSettings.Refresh();
            // The office last saved is the installation's one: branch 1, the branch of the stand-in's configurations.
            var office = new OfficeConfiguration { Name = "Biuro", Nip = DateTime.Now.Ticks.ToString(), OfficeBranchNumber = 1 };
            Assert.True(FirmSFTPLogicScriptCaller.Instance.SaveOfficeConfigurationInAllDatabases("localhost", "RALSAVEL_DEMO", office));
            // The ID may be null if the save returns none; the context keeps it as returned.
            int? serverID = ServerLogicScriptCaller.Instance.ZapiszSerwerBazyDanych(new ServerItem { ServerName = "localhost", UseCommonAuthentication = true, DataTransferDirectionName = "Odbiór" });
            context = new MainControlsContext { ServerID = serverID, ServerName = "localhost", DataTransferDirectionName = "Odbiór" };
        }

        /// <summary>
        /// Without an ID the form adds a new configuration; with one it edits that configuration.
        /// Server and direction always come from the constructor.
        /// </summary>
        FirmSFTPEditForm NewForm(int? sftpFirmID = null)
        {
            return new FirmSFTPEditForm(context.ServerID, "localhost", sftpFirmID, "Odbiór");
        }

        /// <summary>Program FaKir, the sample database and a firm; choosing the firm reads its configuration from the web service.</summary>
        static void ChooseFirm(Form form, decimal firmID)
        {
            Dialogs.Get<LookUpEdit>(form, "lookUpEdit_SFTP_Program").EditValue = (short)1;
            Dialogs.Get<LookUpEdit>(form, "lookUpEdit_bazaDanych").EditValue = "RALSAVEL_DEMO";
            // Set last: the firm is chosen only after the program and database, and choosing it
            // fills the SFTP fields.
            Dialogs.Get<LookUpEdit>(form, "lookUpEdit_Firma").EditValue = firmID;
        }

        static string Text(Form form, string name) { return Dialogs.Get<TextEdit>(form, name).Text; }

        /// <summary>
        /// Adds firm 1 with data source 2, as direction "Odbiór" requires. F10 saves and closes
        /// with OK, and the new ID is read before the form is disposed (Value would throw if the
        /// save had failed).
        /// </summary>
        int AddConfigurationOfFirm1()
        {
            using (var form = NewForm())
            {
                ChooseFirm(form, 1m);
                Dialogs.Get<LookUpEdit>(form, "lookUpEdit_zrodloDanych").EditValue = 2;
                Dialogs.Press(form, Keys.F10);
                Assert.Equal(DialogResult.OK, form.DialogResult);
                return form.SftpFirmID.Value;
            }
        }

        [Fact]
        public void ConfigurationAddedThroughTheFormIsFilledFromTheWebServiceCheckedAndListedForItsServer()
        {
            using (var view = new SFTPListPreviewControl())
            {
                // A server with no configurations: nothing is focused and the Edit button is
                // disabled.
                view.RefreshDataSource(context);
                Assert.Null(view.GetFocusedItem());
                Assert.False(Dialogs.Get<OperationButton>(view, "operationButtonEdit").Enabled);

                using (var form = NewForm())
                {
                    ChooseFirm(form, 1m);
                    // Path, port, user, password and branch number are all filled by choosing firm
                    // 1; the password field shows plain text.
                    Assert.Equal(new[] { "127.0.0.1/wymiana", "2222", "ralsavel", "ralsavel-sftp", "1" },
                        new[] { "textEditSFTPPath", "textEditSFTPPort", "textEditSFTPUser", "textEditSFTPPassword", "textEditFirmBranchNumber" }.Select(n => Text(form, n)));
                    Assert.Equal("Biuro Rachunkowe Przykład", Dialogs.Get<OfficeDetailsControl>(form, "officeDetailsControl").Office.Name);

                    // The direction Odbiór needs the firm's data source.
                    Dialogs.Press(form, Keys.F10);
                    // Without a data source the save is refused and DialogResult stays None, so
                    // the form stays open.
                    Assert.Contains("Źródło danych nie zostało podane", log.Messages.Last());
                    Assert.Equal(DialogResult.None, form.DialogResult);
                }
                int sftpFirmID = AddConfigurationOfFirm1();

                view.RefreshDataSource(context);
                SftpConfigurationItem item = view.GetFocusedItem();
                // After the refresh the added row is focused: the sample database, the firm's Nip,
                // branch 1 from the service and data source 2 set by the helper.
                Assert.Equal(new object[] { "RALSAVEL_DEMO", "5260000001", 1, 2 }, new object[] { item.DatabaseName, item.FirmNip, item.FirmBranchNumber, item.MagikDatasourceID });
                // The ID the list reports for its focused row is the one the form returned on
                // saving.
                Assert.Equal(sftpFirmID, view.GetFocusedItemID());
                Assert.True(Dialogs.Get<OperationButton>(view, "operationButtonEdit").Enabled);

                // The same firm and branch once more.
                using (var form = NewForm())
                {
                    ChooseFirm(form, 1m);
                    Dialogs.Get<LookUpEdit>(form, "lookUpEdit_zrodloDanych").EditValue = 2;
                    Dialogs.Press(form, Keys.F10);
                    // The same firm and branch are refused as not unique, and SftpFirmID stays
                    // null because nothing was saved.
                    Assert.Contains("musi być unikalna", log.Messages.Last());
                    Assert.Null(form.SftpFirmID);
                }
            }
        }

        [Fact]
        public void OneOfSeveralConfigurationsIsChosenAndAConfigurationIsReadFromTheChosenFile()
        {
            // A unique temp name so runs never share the file; the finally block deletes it even
            // when an assert fails.
            string file = Path.Combine(Path.GetTempPath(), "konfiguracja_" + Guid.NewGuid().ToString("N") + ".xml");
            File.WriteAllText(file, "<KOMUNIKAT><KONFIGURACJA><BIURO><BIURO_NR_ODDZIALU>1</BIURO_NR_ODDZIALU><BIURO_NAZWA>Biuro z pliku</BIURO_NAZWA></BIURO>"
                + "<KLIENT><KLIENT_NR_ODDZIALU>3</KLIENT_NR_ODDZIALU><SFTP_PATH>127.0.0.1/plik</SFTP_PATH><SFTP_PORT>22</SFTP_PORT><SFTP_USR>plik</SFTP_USR>"
                + "<SFTP_PWD>" + CommonLogicScriptCaller.Instance.EncryptTextBySql("z pliku") + "</SFTP_PWD></KLIENT></KONFIGURACJA></KOMUNIKAT>");
            try
            {
                using (var form = NewForm())
                {
                    // Firm 2 has two configurations for branch 1 of the office: the second one is chosen.
                    Dialogs.While(() => ChooseFirm(form, 2m), chooser =>
                    {
                        // The chooser holds exactly one grid. Row handle 1 is its second data row,
                        // which gives branch 2 below.
                        var grid = Dialogs.All<GridControl>(chooser).Single();
                        ((GridView)grid.MainView).FocusedRowHandle = 1;
                        Dialogs.Press(chooser, Keys.F10);
                    });
                    Assert.Equal(new[] { "2", "ralsavel-sftp" }, new[] { "textEditFirmBranchNumber", "textEditSFTPPassword" }.Select(n => Text(form, n)));

                    // From a file: cancelling the file dialog changes nothing and says nothing more.
                    int messages = log.Messages.Count;
                    // Shift+Alt+F3 opens the file dialog; its Cancel button is found by its text.
                    Dialogs.While(() => Dialogs.Press(form, Keys.Shift | Keys.Alt | Keys.F3), dialog => Dialogs.All<Button>(dialog).First(b => b.Text == "Cancel").PerformClick());
                    Assert.Equal("2", Text(form, "textEditFirmBranchNumber"));
                    Assert.Equal(messages, log.Messages.Count);

                    Dialogs.While(() => Dialogs.Press(form, Keys.Shift | Keys.Alt | Keys.F3), dialog =>
                    {
                        // The file path is typed into the dialog's editable combo box and then
                        // opened.
                        Dialogs.All<ComboBox>(dialog).First(c => c.DropDownStyle == ComboBoxStyle.DropDown).Text = file;
                        Dialogs.All<Button>(dialog).First(b => b.Text == "Open").PerformClick();
                    });
                    // Every field named here now comes from the file: client branch 3, path, user
                    // and the decrypted password.
                    Assert.Equal(new[] { "3", "127.0.0.1/plik", "plik", "z pliku" }, new[] { "textEditFirmBranchNumber", "textEditSFTPPath", "textEditSFTPUser", "textEditSFTPPassword" }.Select(n => Text(form, n)));
                    Assert.Equal("Biuro z pliku", Dialogs.Get<OfficeDetailsControl>(form, "officeDetailsControl").Office.Name);
                }
            }
            finally
            {
                File.Delete(file);
            }
        }

        [Fact]
        public void TestLicenceStatusIsAskedOnlyWithItsOptionOnAndIsRefused()
        {
            var output = new StringWriter();
            TextWriter console = Console.Out;
            // With this setting LogEx writes to the console, which is captured by the StringWriter
            // below.
            Dialogs.SetAppSetting("AdvancedOption.LogExOutputType", "Console");
            // Created only after the output type is set; the instance itself is not kept.
            new AnsweringLogEx();
            Console.SetOut(output);
            try
            {
                using (var form = NewForm())
                {
                    // Without the option, Shift+Alt+F4 writes nothing containing "Status
                    // licencji".
                    Dialogs.Press(form, Keys.Shift | Keys.Alt | Keys.F4);
                }
                Assert.DoesNotContain("Status licencji", output.ToString());

                // With the option on, the same key asks for the test status, and the captured
                // output holds the refusal.
                Dialogs.SetAppSetting("AdvancedOption.LicenseStatusOption.ReadTestLicenseStatus", "true");
                using (var form = NewForm())
                {
                    Dialogs.Press(form, Keys.Shift | Keys.Alt | Keys.F4);
                }
                Assert.Contains("Status licencji (test): Brak licencji programu dla podanego NIP i kodu aktywacyjnego.", output.ToString());
            }
            finally
            {
                // Console and both settings are restored even when an assert fails, so later tests
                // run with the normal output.
                Console.SetOut(console);
                Dialogs.SetAppSetting("AdvancedOption.LicenseStatusOption.ReadTestLicenseStatus", null);
                Dialogs.SetAppSetting("AdvancedOption.LogExOutputType", null);
            }
        }

        [Fact]
        public void EditChangesOnlyTheOfficeAdditionalInformationAndDeleteAsksFirst()
        {
            // Created through a separate form first, so the view below starts with this
            // configuration focused.
            int sftpFirmID = AddConfigurationOfFirm1();
            string information = "Dokumenty do 5. dnia miesiąca " + Guid.NewGuid();
            using (var view = new SFTPListPreviewControl())
            {
                view.RefreshDataSource(context);
                SftpConfigurationItem item = view.GetFocusedItem();

                bool locked = false;
                Dialogs.While(() => view.HandleOnKeyDown(new KeyEventArgs(Keys.F2)), form =>
                {
                    // When editing, all four lookups are read-only, and the password is shown
                    // decrypted as the web service gave it.
                    locked = new[] { "lookUpEdit_SFTP_Program", "lookUpEdit_bazaDanych", "lookUpEdit_Firma", "lookUpEdit_zrodloDanych" }.All(n => Dialogs.Get<LookUpEdit>(form, n).Properties.ReadOnly)
                        && Text(form, "textEditSFTPPassword") == "ralsavel-sftp";
                    Dialogs.Get<MemoEdit>(form, "additionalInformationEditControl").Text = information;
                    Dialogs.Press(form, Keys.F10);
                });
                Assert.True(locked);
                // Read straight from the database by the item's office configuration ID, so the
                // check does not rely on the grid.
                Assert.Equal(information, FirmSFTPLogicScriptCaller.Instance.GetOfficeConfiguration(item.OfficeConfigurationID).AdditionalInformation);
                Assert.Equal(sftpFirmID, view.GetFocusedItemID());

                // Answered No: the question names the firm and the item is kept.
                log.Answer = DialogResult.No;
                view.HandleOnKeyDown(new KeyEventArgs(Keys.Delete));
                Assert.Equal("Czy usunąć wybraną konfigurację połączenia firmy \"Przykładowa Firma Handlowa Sp. z o.o.\" z serwerem wymiany danych?", log.Messages.Last());
                Assert.NotNull(view.GetFocusedItem());

                log.Answer = DialogResult.Yes;
                view.HandleOnKeyDown(new KeyEventArgs(Keys.Delete));
                // Answered Yes: the only configuration is gone, nothing is focused and the Delete
                // button is disabled.
                Assert.Null(view.GetFocusedItem());
                Assert.False(Dialogs.Get<OperationButton>(view, "operationButtonDelete").Enabled);
            }
        }
    }
}
