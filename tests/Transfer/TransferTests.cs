using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using PELSANIA.RALSAVEL.OMS.BusinessLogic.Core.BusinessLogic.BO;
using PELSANIA.RALSAVEL.OMS.BusinessLogic.Core.BusinessLogic.DataAccess;
using PELSANIA.RALSAVEL.OMS.BusinessLogic.Core.BusinessLogic.Helpers;
using PELSANIA.RALSAVEL.OMS.BusinessLogic.Core.Common.DataAccess;
using PELSANIA.RALSAVEL.OMS.Common.BusinessLogic.ApplicationLaunching;
using PELSANIA.RALSAVEL.OMS.Common.DbHelpers;
using PELSANIA.RALSAVEL.OMS.Common.Helpers;
using PELSANIA.RALSAVEL.Tests.DataAccess;
using Xunit;
using F = PELSANIA.RALSAVEL.OMS.BusinessLogic.Core.BusinessLogic.BO.SFTPServiceAgentTask.FieldNames;

namespace PELSANIA.RALSAVEL.Tests.Transfer
{
    /// <summary>
    /// Send and receive (TransferDanych, called directly as the service calls it once the licence check has passed) over
    /// the stand-ins tests/run starts: the SQL Server stand-in ("localhost", sample database RALSAVEL_DEMO), the SFTP
    /// server of stubs/Sftp (127.0.0.1:2222, its default user), Magik, NetHelper and the archive library from bin/.
    /// </summary>
    public class TransferTests
    {
        const string User = "ralsavel", Password = "ralsavel-sftp";
        static readonly string Bin = AppDomain.CurrentDomain.BaseDirectory;
        /// <summary>Also the SFTP firm of the task, so that each test has its own exchange folders.</summary>
        readonly int taskID = new Random().Next(100000, int.MaxValue - 1);

        public TransferTests()
        {
            // As in the service (its Main and its agent threads): file names carry DateTime.Now in this culture.
            Thread.CurrentThread.SetCultures();
            ConfigurationDatabaseTests.PrepareConfigurationDatabase();
            using (SqlConnection connection = ClientDatabaseTests.PrepareSampleDatabase().CreateConnection())
                Assert.True(CommonLogicScriptCaller.Instance.UpdateRalsavelDatabase(connection, false, null));
            Assert.True(ParameterLogicScriptCaller.Instance.SaveParameter(new Parameter { Code = "MagikExecutableFileFullPath", Name = "Magik", Value = Path.Combine(Bin, "Magik.exe") }, false));
            ParametersSettings.Refresh();
            // Installed where the program looks for the archive library.
            Directory.CreateDirectory(Path.GetDirectoryName(AdvancedOption.DMSLibraryAssemblyFilePath));
            File.Copy(Path.Combine(Bin, "PELSANIA.RALSAVEL.DMS.Library.dll"), AdvancedOption.DMSLibraryAssemblyFilePath, true);
            // The task sends sales invoices ("FV").
            Assert.True(ScheduleLogicScriptCaller.Instance.ZapiszTypDokumentuHandlowegoTransferowanego(new Dokument { Sygnatura = "FV", Nazwa = "Faktura VAT" }, taskID, 1));
        }

        /// <summary>A task row as BR_RozpocznijRealizacjeKolejnegoZadania hands it out, for a new remote folder under /wymiana.</summary>
        SFTPServiceAgentTask Task(int sftpFirmID, string remoteFolder, string password, decimal firmID, int dataSourceID)
        {
            var values = new Dictionary<string, object> { { F.ID_ZADANIA, taskID }, { F.ID_FIRMY_SFTP, sftpFirmID }, { F.ID_SERWERA_BAZY_DANYCH, 1 },
                { F.SFTP_HOST, "127.0.0.1/wymiana/" + remoteFolder }, { F.SFTP_PORT, 2222 }, { F.SFTP_UZYTKOWNIK, User }, { F.SFTP_HASLO, password },
                { F.NIP_BIURA, "5260000009" }, { F.SERWER_BAZY_DANYCH, "localhost" }, { F.BAZA_DANYCH, "RALSAVEL_DEMO" }, { F.ID_FIRMY, firmID },
                { F.ID_MK_ZRDANYCH, dataSourceID }, { F.PRGKOD, (short)1 }, { F.CZY_EXPORTOWAC_KUPY, 1 }, { F.DATA_DLA_KUP, new DateTime(2026, 12, 31) } };
            var table = new DataTable();
            foreach (var value in values)
                table.Columns.Add(value.Key, value.Value.GetType());
            return new SFTPServiceAgentTask(table.Rows.Add(values.Values.ToArray()));
        }

        static string NewRemoteFolder()
        {
            string name = "t" + Guid.NewGuid().ToString("N");
            using (var sftp = new Rebex.Net.Sftp())
            {
                sftp.Connect("127.0.0.1", 2222);
                sftp.Login(User, Password);
                sftp.CreateDirectory("wymiana/" + name);
            }
            return name;
        }

        static List<string> Column(string sql)
        {
            var result = new List<string>();
            using (SqlConnection connection = MsSqlScriptCaller.Instance.CreateConnection("localhost", "RALSAVEL_DEMO"))
            using (SqlDataReader reader = new SqlCommand(sql, connection).ExecuteReader())
                while (reader.Read())
                    result.Add(Convert.ToString(reader[0]));
            return result;
        }

        [Theory]
        [InlineData("pl-PL")]
        // Under a service host the agents take the culture of the service manager's thread, whose dates may hold slashes.
        [InlineData("en-US")]
        public void SentInvoiceWithItsRegisterAndArchiveFileArrivesInTheReceivingFirmAsOneTransaction(string culture)
        {
            Thread.CurrentThread.CurrentCulture = CultureInfo.GetCultureInfo(culture);
            string folder = NewRemoteFolder();
            SFTPServiceAgentTask send = Task(taskID, folder, Password, 1m, 2), receive = Task(taskID + 1, folder, Password, 2m, 1);
            TransferDanych.WysylkaDanych(send);
            TransferDanych.OdbiorDanych(receive);

            // Data source 1 belongs to firm 2; the newest transaction is the received one.
            string transaction = Column("SELECT MAX(ID_TRANSAKCJI) FROM dbo.DOKUMENTY WHERE ID_MK_ZRDANYCH = 1").Single();
            Assert.Equal(new[] { "2 FV 1/2026" }, Column("SELECT CAST(ID_FIRMY AS varchar(20)) + ' ' + NUMER FROM dbo.DOKUMENTY WHERE ID_TRANSAKCJI = " + transaction));
            Assert.Equal(new[] { "FV_1_2026.pdf" }, Column("SELECT NAZWA_PLIKU FROM dbo.ARCHIWUM_DOKUMENTOW WHERE ID_FIRMY = 2 AND ID_TRANSAKCJI = " + transaction));
            Assert.Equal(new[] { "FV 1/2026", "FZ 12/2026" }, Column("SELECT NUMER FROM dbo.REJESTR_VAT WHERE ID_FIRMY = 2 AND ID_MK_ZRDANYCH = 1 ORDER BY NUMER"));
            Assert.Empty(Directory.GetFiles(send.SFTPDataExchangeDirectoryPath, "*", SearchOption.AllDirectories)
                .Concat(Directory.GetFiles(receive.SFTPDataExchangeDirectoryPath, "*", SearchOption.AllDirectories)));
        }

        [Fact]
        public void WrongSftpPasswordEndsTheReceiveWithTheLoginError()
        {
            var error = Assert.Throws<BokSFTPException>(() => TransferDanych.OdbiorDanych(Task(taskID, "brak", "złe hasło", 2m, 1)));
            Assert.Equal(-2, error.ErrorCode);
        }

        [Fact]
        public void InterruptedDownloadResumesFromTheLengthOfTheLocalFile()
        {
            string folder = NewRemoteFolder(), local = Path.Combine(Path.GetTempPath(), folder) + Path.DirectorySeparatorChar;
            Directory.CreateDirectory(local);
            var data = new byte[200000];
            new Random(7).NextBytes(data);
            File.WriteAllBytes(local + "paczka.zip", data);
            using (var sftp = new Class_SFTP("127.0.0.1 2222"))
                Assert.Equal(0, sftp.WyslijPlikNaSerwerSFTP(User, Password, local + "paczka.zip", "/wymiana/" + folder));

            // The first 50 000 bytes arrived before the break (zeros here, to tell them apart); only the rest is fetched.
            File.WriteAllBytes(local + "paczka.zip", new byte[50000]);
            using (var sftp = new Class_SFTP("127.0.0.1 2222"))
                Assert.Equal(0, sftp.PobierzPlikiZSerwerSFTP(User, Password, local, "/wymiana/" + folder));
            byte[] received = File.ReadAllBytes(local + "paczka.zip");
            Assert.Equal(new byte[50000].Concat(data.Skip(50000)), received);
        }
    }
}
