// Stand-in for the converter program Magik (vendor exe), started by Class_Magik for the transfers (TransferDanych).
// Arguments: <server> <database> <userID> <firmID> <mode> <dataSourceID> 0 1 "<xml file>".
// Mode 9 writes the firm's documents marked for sending (DOKUMENTY.DO_EKSPORTU = 1) from the client database to the file;
// mode 8 reads such a file into the firm as one new transaction of the data source (ID_MK_ZRDANYCH, ID_TRANSAKCJI).
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Data.SqlClient;
using StandIns;

namespace Magik
{
    static class Program
    {
        const string Table = "DOKUMENTY";

        static int Main(string[] args)
        {
            try
            {
                if (args.Length < 9)
                    throw new ArgumentException("Użycie: Magik <serwer> <baza> <id_uzytkownika> <id_firmy> <tryb 8|9> <id_zrodla_danych> 0 1 \"<plik xml>\"");
                decimal firma = decimal.Parse(args[3]);
                string plik = args[8];
                using (var connection = Open(args[0], args[1]))
                {
                    if (args[4] == "9")
                        Console.WriteLine("Magik: wyeksportowano {0} dokumentów do {1}", Eksport(connection, firma, plik), plik);
                    else if (args[4] == "8")
                        Console.WriteLine("Magik: zaimportowano {0} dokumentów z {1}", Import(connection, firma, int.Parse(args[5]), plik), plik);
                    else
                        throw new ArgumentException("Nieznany tryb " + args[4]);
                }
                return 0;
            }
            catch (Exception ex)
            {
                Console.Error.WriteLine("Magik: " + ex);
                return 1;
            }
        }

        static int Eksport(SqlConnection connection, decimal firma, string plik) =>
            TableXml.Export(connection, Table, "SELECT * FROM [dbo].[DOKUMENTY] WHERE [ID_FIRMY] = @firma AND [DO_EKSPORTU] = 1", plik, new SqlParameter("@firma", firma));

        static int Import(SqlConnection connection, decimal firma, int zrodloDanych, string plik)
        {
            var dokumenty = TableXml.Read(plik);
            using (var transaction = connection.BeginTransaction())
            {
                decimal transakcja;
                using (var command = new SqlCommand("SELECT ISNULL(MAX([ID_TRANSAKCJI]), 0) + 1 FROM [dbo].[DOKUMENTY]", connection, transaction))
                    transakcja = Convert.ToDecimal(command.ExecuteScalar());
                var values = new Dictionary<string, object> { { "ID_FIRMY", firma }, { "ID_MK_ZRDANYCH", zrodloDanych }, { "ID_TRANSAKCJI", transakcja }, { "DO_EKSPORTU", 0 } };
                foreach (DataRow dokument in dokumenty.Rows)
                    TableXml.Insert(connection, transaction, Table, dokument, "ID_DOKUMENTU", values);
                transaction.Commit();
            }
            return dokumenty.Rows.Count;
        }

        static SqlConnection Open(string server, string database)
        {
            var connection = new SqlConnection(TableXml.ConnectionString(server, database, "Magik", ConfigurationManager.AppSettings["UserID"], ConfigurationManager.AppSettings["Password"]));
            connection.Open();
            return connection;
        }
    }
}
