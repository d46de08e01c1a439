// Stand-in for NetHelper.NetHelper (purchase/sales register library), used by TransferDanych for the KUP files:
// exports the firm's register entries from the client database to an XML file and imports such a file into a firm.
// The register is the table REJESTR_VAT of the client database (RODZAJ Z purchase, S sale).
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using StandIns;

namespace NetHelper
{
    public static class NetHelper
    {
        /// <summary>Register table of the client database and its columns.</summary>
        const string Table = "REJESTR_VAT", IdColumn = "ID_REJESTRU", FirmColumn = "ID_FIRMY", DateColumn = "DATA", DatasourceColumn = "ID_MK_ZRDANYCH";

        /// <summary>Writes the firm's register entries dated up to <paramref name="data"/> to the XML file (no dialogs).</summary>
        public static void executeZapiszXmlMagZakupSprzedazInterCichy(string plik, DateTime data, int idUzytkownika, int idFirmy)
        {
            using (var connection = Open())
                TableXml.Export(connection, Table, string.Format("SELECT * FROM [dbo].[{0}] WHERE [{1}] = @firma AND [{2}] <= @data", Table, FirmColumn, DateColumn), plik,
                    new SqlParameter("@firma", idFirmy), new SqlParameter("@data", data));
        }

        /// <summary>Adds the entries of the XML file to the firm's register, marked with the data source, in one transaction (no dialogs).</summary>
        public static void executeImportMagZakupSprzedazInterPlikCichy(int idFirmy, int idZrodlaDanych, int idUzytkownika, string plik)
        {
            var rows = TableXml.Read(plik);
            var values = new Dictionary<string, object> { { FirmColumn, idFirmy }, { DatasourceColumn, idZrodlaDanych } };
            using (var connection = Open())
            using (var transaction = connection.BeginTransaction())
            {
                foreach (System.Data.DataRow row in rows.Rows)
                    TableXml.Insert(connection, transaction, Table, row, IdColumn, values);
                transaction.Commit();
            }
        }

        static SqlConnection Open()
        {
            var connection = new SqlConnection(NetHelperGlo.connectionString);
            connection.Open();
            return connection;
        }
    }
}
