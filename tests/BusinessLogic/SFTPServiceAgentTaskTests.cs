/*
 * Checks that a task row fills SFTPServiceAgentTask. SFTP_HOST is split at its first slash into
 * host and path, DBNull and absent columns give null or defaults, and the exchange folder is built
 * from the server and firm IDs.
 */
using System;
using System.Data;
using PELSANIA.RALSAVEL.OMS.BusinessLogic.Core.BusinessLogic.BO;
using Xunit;
using F = PELSANIA.RALSAVEL.OMS.BusinessLogic.Core.BusinessLogic.BO.SFTPServiceAgentTask.FieldNames;

namespace PELSANIA.RALSAVEL.Tests.BusinessLogic
{
    public class SFTPServiceAgentTaskTests
    {
        [Fact]
        public void TaskRowGivesTheSftpAddressPartsTheFirmsExchangeFolderAndDefaults()
        {
            var table = new DataTable();
            foreach (string column in new[] { F.ID_POTWIERDZENIA_REALIZACJI_ZADANIA, F.ID_ZADANIA, F.ID_FIRMY_SFTP, F.ID_SERWERA_BAZY_DANYCH })
                table.Columns.Add(column, typeof(int));
            table.Columns.Add(F.SFTP_HOST, typeof(string));
            table.Columns.Add(F.PRGKOD, typeof(short));
            table.Columns.Add(F.CZY_EXPORTOWAC_KUPY, typeof(int));
            // Columns are server 1 and SFTP firm 5, with CZY_EXPORTOWAC_KUPY 1. The second row has
            // no ID_ZADANIA or PRGKOD, and its host has no slash.
            table.Rows.Add(7, 3, 5, 1, "sftp.example/klienci/firma1", (short)1, 1);
            table.Rows.Add(8, DBNull.Value, 5, 1, "127.0.0.1", DBNull.Value, 0);

            var task = new SFTPServiceAgentTask(table.Rows[0]);
            Assert.Equal(7, task.TaskConfirmationID);
            Assert.Equal("sftp.example", task.SftpAddressHost);
            Assert.Equal("/klienci/firma1", task.SftpAddressPath);
            Assert.Equal((short)1, task.Prgkod);
            Assert.True(task.CzyTransferowacZapisyKUP);
            // DataDlaKUP has no column in the table, so the expected value is today's date.
            Assert.Equal(DateTime.Today, task.DataDlaKUP);
            // The folder ends SFTP/1/5/: server ID 1 comes first, then SFTP firm ID 5, followed by
            // a trailing separator.
            Assert.EndsWith(System.IO.Path.Combine("SFTP", "1", "5") + System.IO.Path.DirectorySeparatorChar, task.SFTPDataExchangeDirectoryPath);

            var other = new SFTPServiceAgentTask(table.Rows[1]);
            Assert.Null(other.ScheduleItemID);
            Assert.Equal("127.0.0.1", other.SftpAddressHost);
            // A host without a slash leaves the path empty, not null.
            Assert.Equal(string.Empty, other.SftpAddressPath);
            Assert.False(other.CzyTransferowacZapisyKUP);
            Assert.Null(other.DataTransferDirectionID);
        }
    }
}
