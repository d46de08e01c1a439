/*
 * Recreates the sample client database from its SQL script on the local SQL Server, then checks
 * what several data-access callers read from it: the database listing, its firms, a firm's data
 * sources, the document types, the newest transaction of a data source and the activation code.
 * PrepareSampleDatabase is also called by ConfigurationDatabaseTests and MzbTests, so each of them
 * starts from a freshly scripted copy of the sample database.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using PELSANIA.RALSAVEL.OMS.BusinessLogic.Core.BusinessLogic.DataAccess;
using PELSANIA.RALSAVEL.OMS.BusinessLogic.Core.Common.DataAccess;
using PELSANIA.RALSAVEL.OMS.Common.DbHelpers;
using PELSANIA.RALSAVEL.OMS.Common.Helpers;
using Xunit;

namespace PELSANIA.RALSAVEL.Tests.DataAccess
{
    /// <summary>
    /// The client-database calls against the sample client database (stubs/SqlServer/sample) on the SQL
    /// Server stand-in that tests/run starts ("localhost").
    /// </summary>
    public class ClientDatabaseTests
    {
        /// <summary>
        /// (Re)creates the sample database RALSAVEL_DEMO by its script, run as the program runs its own.
        /// </summary>
        internal static IDatabaseConnectionConfiguration PrepareSampleDatabase()
        {
            // The service's log is registered only when no log is set yet, so an AnsweringLogEx
            // that a test created beforehand keeps receiving the messages.
            if (LogEx.Instance == null)
                ServiceLogEx.RegisterLogExInstanceStatic();
            var caller = MsSqlScriptCaller.Instance;
            // The script folder is resolved one level above the test's base directory, so the
            // stubs folder has to sit beside the build output folder.
            string sample = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "..", "stubs", "SqlServer", "sample");
            // The script runs against master because it creates the database itself; a false
            // result from the caller fails the test here rather than in a later query.
            Assert.True(caller.ExecuteScriptFile(caller.CreateConnectionConfiguration("localhost", "master"), sample, "RALSAVEL_DEMO.sql", "RALSAVEL_DEMO.sql"));
            return caller.CreateConnectionConfiguration("localhost", "RALSAVEL_DEMO");
        }

        [Fact]
        public void SampleDatabaseIsFoundForItsProgramAndGivesItsFirmsDataSourcesDocumentTypesAndCodes()
        {
            IDatabaseConnectionConfiguration database = PrepareSampleDatabase();
            // The sample database must be among the names in the DATABASE_NAME column of the
            // server's listing.
            Assert.Contains("RALSAVEL_DEMO", CommonLogicScriptCaller.Instance.SelectRalsavelDatabases("localhost", 2).Rows.Cast<DataRow>().Select(r => r["DATABASE_NAME"]));

            DataTable firms = FirmAndUserOnlineLogicScriptCaller.Instance.SelectFirmsForFirmsOnline(database, 2);
            // IDs come back as decimals, and the expected array is compared in order, so the rows
            // must list firm 3 before firm 2.
            Assert.Equal(new object[] { 3m, 2m }, firms.Rows.Cast<DataRow>().Select(r => r["ID_FIRMY"]).ToArray());

            DataTable sources = FirmSFTPLogicScriptCaller.Instance.PobierzListeZrodelDanychDlaDanejFirmy("localhost", "RALSAVEL_DEMO", 2, 2m);
            // Only the first data source is checked, column by column: its name is a string and
            // both IDs are ints.
            Assert.Equal(new object[] { "Konektor - kadry", 3, 2 }, new[] { "NAZWA", "ID_MK_ZRDANYCH", "ID_FIRMY_KAPER" }.Select(c => sources.Rows[0][c]).ToArray());

            DataTable types = ScheduleLogicScriptCaller.Instance.PobierzTypyDokumentuHandlowego("localhost", "RALSAVEL_DEMO", 1m);
            // Document type signatures are compared in order, FV before PA.
            Assert.Equal(new object[] { "FV", "PA" }, types.Rows.Cast<DataRow>().Select(r => r["Sygnatura"]).ToArray());

            // The newest transaction ID is a decimal, so it is compared with 18m and not 18.
            Assert.Equal(18m, ScheduleLogicScriptCaller.Instance.PobierzNajnowszaTransakcjeDlaZrodlaDanych("localhost", "RALSAVEL_DEMO", 1));
            Assert.Equal("DEMO-BEZ-LICENCJI-KP", CommonLogicScriptCaller.Instance.GetActivationCode("localhost", "RALSAVEL_DEMO", 2));
        }
    }
}
