// Stand-in for the document-archive library PELSANIA.RALSAVEL.DMS.Library (e-Dokumenty), loaded by reflection by
// DMSLibraryImporter for the transfers (TransferDanych). The archive is the table ARCHIWUM_DOKUMENTOW of the
// client database: files attached to the firm's documents (by document number).
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Xml.Linq;
using StandIns;

namespace PELSANIA.RALSAVEL.DMS.Library.API
{
    /// <summary>The calls the library exports; each works on the client database of the last context set.</summary>
    public static class API_DllExported
    {
        const string Table = "ARCHIWUM_DOKUMENTOW";
        static string connectionString;

        /// <summary>Sets the client database (and login) the calls work on; true when it answers. The other context values are not needed here.</summary>
        public static bool SetRestrictedContextPropertiesEx(string connectionStringServerName, string connectionStringDatabaseName,
            string connectionStringUserID, string connectionStringPassword, long databaseContextUserID, short databaseContextWFProgramID,
            short databaseContextWFProgramOperatingSystemID, int windowStartupModeID, int mainViewModeID, string rootWorkingFolderDirectoryPath,
            string rootImportFolderDirectoryPath, long contextObjectFirmID, short contextObjectKindWFProgramID, string contextObjectKindTableName,
            string contextObjectKindIDColumnName, long contextObjectID, int contextObjectPrimitiveDocumentKindID, string contextObjectPrimitiveDocumentName,
            string contextObjectDescription, string contextObjectDateDateTimeTxt, string contextObjectTypeSignature, int contextObjectCorrection,
            int contextObjectEFacture, int contextObjectImageFacture)
        {
            connectionString = TableXml.ConnectionString(connectionStringServerName, connectionStringDatabaseName, "e-Dokumenty", connectionStringUserID, connectionStringPassword);
            using (Open())
                return true;
        }

        /// <summary>
        /// Writes the archive files of the firm named in the parameter file (only of documents marked for sending when
        /// TYLKO_OZNACZONE is 1) to a new folder of the result folder, as its file "archiwum_wynikEksportu.xml"; returns that path.
        /// </summary>
        public static string ExportXmlPrimitiveDocuments(string exportXmlParametersFilePath, string exportXmlResultDirectoryPath)
        {
            var parameters = XDocument.Load(exportXmlParametersFilePath).Root;
            decimal firm = decimal.Parse((string)parameters.Element("ID_FIRMY"));
            bool onlyMarked = (string)parameters.Element("TYLKO_OZNACZONE") == "1";
            string folder = Path.Combine(exportXmlResultDirectoryPath.Replace('\\', Path.DirectorySeparatorChar), "ArchiwumDokumentow_" + DateTime.Now.ToString("yyyyMMddHHmmssfff"));
            Directory.CreateDirectory(folder);
            string file = Path.Combine(folder, "archiwum_wynikEksportu.xml");
            using (var connection = Open())
                TableXml.Export(connection, Table, "SELECT * FROM dbo.ARCHIWUM_DOKUMENTOW WHERE ID_FIRMY = @firma AND (@wszystkie = 1 OR NUMER IN "
                    + "(SELECT NUMER FROM dbo.DOKUMENTY WHERE ID_FIRMY = @firma AND DO_EKSPORTU = 1))", file,
                    new SqlParameter("@firma", firm), new SqlParameter("@wszystkie", onlyMarked ? 0 : 1));
            return file;
        }

        /// <summary>
        /// Adds the archive files of an export file to the firm of the data source, marked with the data source and the
        /// transaction; returns a short report.
        /// </summary>
        public static string ImportXmlPrimitiveDocuments(int idMKZrDanych, long idTransakcji, short prgkod, string importXmlParametersFilePath, string importXmlResultDirectoryPath)
        {
            var files = TableXml.Read(importXmlParametersFilePath);
            using (var connection = Open())
            using (var transaction = connection.BeginTransaction())
            {
                object firm;
                using (var command = new SqlCommand("SELECT ID_FIRMY FROM dbo.ZRODLA_DANYCH WHERE ID_MK_ZRDANYCH = @zrodlo", connection, transaction))
                {
                    command.Parameters.AddWithValue("@zrodlo", idMKZrDanych);
                    firm = command.ExecuteScalar();
                }
                if (firm == null)
                    throw new InvalidOperationException("Brak źródła danych " + idMKZrDanych + ".");
                var values = new Dictionary<string, object> { { "ID_FIRMY", firm }, { "ID_MK_ZRDANYCH", idMKZrDanych }, { "ID_TRANSAKCJI", idTransakcji } };
                foreach (DataRow row in files.Rows)
                    TableXml.Insert(connection, transaction, Table, row, "ID_ARCHIWUM", values);
                transaction.Commit();
            }
            return string.Format("Zaimportowano plików: {0}", files.Rows.Count);
        }

        static SqlConnection Open()
        {
            if (connectionString == null)
                throw new InvalidOperationException("Nie ustawiono kontekstu (SetRestrictedContextPropertiesEx).");
            var connection = new SqlConnection(connectionString);
            connection.Open();
            return connection;
        }
    }
}
