/*
 * Writes two SQL scripts in windows-1250 to a temporary folder and runs them through the script
 * caller: the first runs on master and creates the database, the second runs in that database and
 * creates a table, its rows and a procedure. The test then calls the procedure with a parameter
 * and expects one row back. The scripts create the database only if it does not exist and drop the
 * table and procedure first, so reruns start from the same state.
 */
using System.Data;
using System.IO;
using System.Linq;
using System.Text;
using PELSANIA.RALSAVEL.OMS.BusinessLogic.Core.Common.DataAccess;
using Xunit;

namespace PELSANIA.RALSAVEL.Tests.DataAccess
{
    /// <summary>
    /// The script caller against the SQL Server stand-in (stubs/SqlServer), which tests/run starts on
    /// localhost:1433 under the name "localhost".
    /// </summary>
    public class MsSqlScriptCallerTests
    {
        private static readonly MsSqlScriptCaller caller = MsSqlScriptCaller.Instance;

        [Fact]
        public void ScriptRunInTransactionCreatesAProcedureWhoseRowsComeBack()
        {
            string dir = Path.Combine(Path.GetTempPath(), "MsSqlScriptCallerTests");
            Directory.CreateDirectory(Path.Combine(dir, "data"));
            // The file is written in windows-1250, so its Polish letters are stored as single
            // bytes in that encoding.
            Encoding encoding = Encoding.GetEncoding("windows-1250");
            File.WriteAllText(Path.Combine(dir, "data", "db.sql"), "IF DB_ID('MsSqlScriptCallerTests') IS NULL CREATE DATABASE [MsSqlScriptCallerTests]", encoding);
            // GO separates the batches; SQL Server requires CREATE PROCEDURE to be the first
            // statement of its batch.
            File.WriteAllText(Path.Combine(dir, "data", "proc.sql"), @"IF OBJECT_ID(N'[dbo].[BR_PobierzKierunkiTestowe]', N'P') IS NOT NULL DROP PROCEDURE [dbo].[BR_PobierzKierunkiTestowe]
GO
IF OBJECT_ID(N'[dbo].[KIERUNKI_TESTOWE]', N'U') IS NOT NULL DROP TABLE [dbo].[KIERUNKI_TESTOWE]
GO
CREATE TABLE [dbo].[KIERUNKI_TESTOWE] ([ID] [int] IDENTITY(1,1) NOT NULL PRIMARY KEY, [NAZWA] [varchar](255) NOT NULL)
GO
INSERT INTO [dbo].[KIERUNKI_TESTOWE] ([NAZWA]) VALUES ('Wysyłka'), ('Odbiór')
GO
CREATE PROCEDURE [dbo].[BR_PobierzKierunkiTestowe] @ID int = NULL AS
BEGIN
	SET NOCOUNT ON;
	SELECT [ID], [NAZWA] FROM [dbo].[KIERUNKI_TESTOWE] WHERE @ID IS NULL OR [ID] = @ID ORDER BY [ID];
END
GO", encoding);

            Assert.True(caller.ExecuteScriptFile(caller.CreateConnectionConfiguration("localhost", "master"), dir, @"data\db.sql", "db.sql"));
            var database = caller.CreateConnectionConfiguration("localhost", "MsSqlScriptCallerTests");
            Assert.True(caller.ExecuteScriptFile(database, dir, @"data\proc.sql", "proc.sql", false, true));

            // IDENTITY(1,1) numbers the inserted rows 1 and 2 in insert order, so @ID = 2 selects
            // only the second row, "Odbiór".
            DataTable table = caller.GetDataTableBySpu(database, "[dbo].[BR_PobierzKierunkiTestowe]", command => caller.AddParameter<int>(command, "@ID", SqlDbType.Int, 2), "BR_PobierzKierunkiTestowe");
            Assert.Equal("Odbiór", table.Rows.Cast<DataRow>().Single()["NAZWA"]);
        }
    }
}
