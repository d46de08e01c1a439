/*
 * Moves accounting data between databases as password-protected ZIP packages passed through an
 * SFTP server. OdbiorDanych downloads ZIPs into the zip subdirectory of the task's exchange path
 * and unpacks each one into the source subdirectory. It then runs Magik on the bokDane files,
 * optionally imports the bokKUPy files, and imports document-archive XML from the unpacked
 * subdirectories, deleting each item once it is handled. WysylkaDanych works the other way: it
 * marks documents by signature, exports the archive, the Magik data and optionally KUP into the
 * source directory, zips and empties that directory, and uploads the ZIP. Both methods build the
 * ZIP password from the SFTP password and the office NIP, so sender and receiver must hold the
 * same values. Failures are thrown as exceptions that nothing here catches, so a partly processed
 * run leaves its files on disk.
 */
using System;
using System.Globalization;
using System.IO;
using PELSANIA.RALSAVEL.OMS.BusinessLogic.Core.BusinessLogic.DataAccess;
using PELSANIA.RALSAVEL.OMS.BusinessLogic.Core.BusinessLogic.BO;
using PELSANIA.RALSAVEL.OMS.Common.BusinessLogic.DMSLibraryHelpers;
using PELSANIA.RALSAVEL.OMS.Common.Helpers;

namespace PELSANIA.RALSAVEL.OMS.BusinessLogic.Core.BusinessLogic.Helpers
{
    /// <summary>
    /// Wszystkie metody wywołujące skrypty bazodanowe dla harmonogramu.
    /// </summary>
    public static class TransferDanych
    {
        /// <summary>
        /// ID kontekstu logowania do wafLibraryImporter.dla pracujących operacji Extract and Import.
        /// </summary>
        private static readonly Int64 databaseContextUserID = 3000000;

        /// <summary>
        /// Operacja pobrania ZIP z sftp, wypakowania i magika.
        /// </summary>
        /// <param name="task">task</param>
        public static void OdbiorDanych(SFTPServiceAgentTask task)
        {
            // The SFTP connection string is the host and port separated by one space, formatted
            // with the invariant culture; for example, host H and port 22 give "H 22".
            string connectionData = string.Format(CultureInfo.InvariantCulture, "{0} {1}", task.SftpAddressHost, task.SftpPort);
            // The paths are built by plain concatenation, so SFTPDataExchangeDirectoryPath must
            // end with a separator; for example, "base\" plus "zip\" gives "base\zip\".
            var nazwaKatalogProcesu = task.SFTPDataExchangeDirectoryPath + StructureOfDirectoriesForExtractAndImport.zipDirectory;
            var nazwaKatalogRoboczegoProcesu = task.SFTPDataExchangeDirectoryPath + StructureOfDirectoriesForExtractAndImport.sourceDirectory;
            PathHelper.EnsureDirectory(nazwaKatalogRoboczegoProcesu);
            PathHelper.EnsureDirectory(nazwaKatalogProcesu);
            using (Class_SFTP sftp = new Class_SFTP(connectionData))
            {
                LogEx.Instance.LogStatus("Start pobierania z serwera sftp.");
                // Downloads from SftpAddressPath into the zip directory; the loop below works only
                // on what is in that directory afterwards.
                sftp.PobierzPlikiZSerwerSFTP(task.SftpUserName, task.SftpPassword, nazwaKatalogProcesu, task.SftpAddressPath);
                LogEx.Instance.LogStatus("Stop pobierania z serwera sftp.");
                // Every *.zip file in the zip directory is processed, including one left behind by
                // an earlier run that stopped before deleting it.
                var pliki = Directory.GetFiles(nazwaKatalogProcesu, StructureOfNamesMaskForImport.allZipFiles);
                foreach (var plikZIP in pliki)
                {
                    LogEx.Instance.LogStatus("Start rozpakowanie ZIP.");
                    // The password is the SFTP password, an underscore and the office NIP; it must
                    // equal the key WysylkaDanych uses when zipping, or unpacking fails.
                    ZipHelper.UnzipFile(plikZIP, nazwaKatalogRoboczegoProcesu, task.SftpPassword + "_" + task.OfficeNip);
                    LogEx.Instance.LogStatus("Stop rozpakowanie ZIP.");
                    // The mask matches the bokDane_ prefix that the sending side gives its Magik
                    // export; the search covers the whole source directory, not only files from
                    // this ZIP.
                    var fileBOK_XML = Directory.GetFiles(nazwaKatalogRoboczegoProcesu, StructureOfNamesMaskForImport.bokXMLMaskFiles);
                    foreach (var linkToBOK in fileBOK_XML)
                    {
                        LogEx.Instance.LogStatus("Start przetwarzanie MAGIK.");
                        // Magik receives one space-separated argument string, with the file path
                        // in quotes so spaces in it survive. The literal arguments are passed as
                        // they stand and differ from the export call in WysylkaDanych only by 8
                        // instead of 9.
                        string parametrMagika = task.ServerName + " " + task.DatabaseName + " " + databaseContextUserID + " " + task.FirmID + " 8 " + task.MagikDatasourceID + " 0 1 \"" + linkToBOK + "\"";
                        Class_Magik.UruchomMagika(parametrMagika);
                        LogEx.Instance.LogStatus("Stop przetwarzanie MAGIK.");
                        // Each processed XML is deleted so that the next ZIP's pass over the same
                        // directory does not import it again.
                        var file = new FileInfo(linkToBOK);
                        if (file.Exists)
                        {
                            file.Delete();
                        }
                    }
                    var fileKUP_XML = Directory.GetFiles(nazwaKatalogRoboczegoProcesu, StructureOfNamesMaskForImport.kosztyUzyskaniaPrzychoduXMLMaskFiles);
                    foreach (var linkToKUP in fileKUP_XML)
                    {
                        // KUP files are imported only when Prgkod is 1, but they are deleted in
                        // every case, so for any other value their content is discarded.
                        if (task.Prgkod == 1)
                        {
                            LogEx.Instance.LogStatus("Start przetwarzanie KUP.");
                            // NetHelper reads its connection string from a static field, so the
                            // field must be set before every call; the login comes from the common
                            // database configuration.
                            NetHelper.NetHelperGlo.connectionString = NetHelper.DbConnection.SetConnectionString(
                                task.ServerName,
                                task.DatabaseName,
                                AssemblyHelper.AssemblyTitle,
                                Common.DataAccess.CommonDatabaseConnectionConfiguration.Instance.UserID,
                                Common.DataAccess.CommonDatabaseConnectionConfiguration.Instance.Password);
                            // A null FirmID or MagikDatasourceID becomes 0 here.
                            NetHelper.NetHelper.executeImportMagZakupSprzedazInterPlikCichy(Convert.ToInt32(task.FirmID ?? 0), Convert.ToInt32(task.MagikDatasourceID ?? 0), Convert.ToInt32(databaseContextUserID), linkToKUP);
                            LogEx.Instance.LogStatus("Stop przetwarzanie KUP.");
                        }
                        var file = new FileInfo(linkToKUP);
                        if (file.Exists)
                        {
                            file.Delete();
                        }
                    }
                    LogEx.Instance.LogStatus("Start pobranie id_transakcji.");
                    // The newest transaction ID for the data source is fetched once per ZIP, after
                    // Magik and KUP have run, and is passed to every archive import below.
                    decimal ostatnie_id_transakcji = ScheduleLogicScriptCaller.Instance.PobierzNajnowszaTransakcjeDlaZrodlaDanych(
                        task.ServerName, 
                        task.DatabaseName, 
                        task.MagikDatasourceID);
                    LogEx.Instance.LogStatus("Stop pobranie id_transakcji={0}", ostatnie_id_transakcji);
                    // The restricted DMS context must be set before any archive import; if it
                    // cannot be set, the run stops with an exception and the ZIP stays in place.
                    if (!DMSLibraryImporter.Instance.SetRestrictedContextProperties(
                        task.ServerName,
                        task.DatabaseName,
                        Common.DataAccess.CommonDatabaseConnectionConfiguration.Instance.UserID,
                        Common.DataAccess.CommonDatabaseConnectionConfiguration.Instance.Password,
                        databaseContextUserID, 
                        EnumWFProgram.FKPRoGA))
                    {
                        throw new Exception("Błąd przy ustawieniu kontekstu do exportu dokumentów z archiwum.");
                    }

                    LogEx.Instance.LogStatus("Start przetwarzania danych w archiwum dokumentów.");
                    // Archive XML is searched only in the subdirectories of the source directory.
                    // Each subdirectory is deleted recursively after its files are imported, even
                    // when it held no matching file.
                    var katalogiArchiwalne = Directory.GetDirectories(nazwaKatalogRoboczegoProcesu);
                    foreach (var katalogArchiwalny in katalogiArchiwalne)
                    {
                        var katalog = new DirectoryInfo(katalogArchiwalny);
                        var plikiArchiwalne_XML = Directory.GetFiles(katalogArchiwalny, StructureOfNamesMaskForImport.archiwumDokumentowXMLMaskFiles);
                        foreach (var plikArchiwalny in plikiArchiwalne_XML)
                        {
                            LogEx.Instance.LogStatus("Start przetwarzania danych w archiwum dokumentów dla pliku " + plikArchiwalny);
                            // MagikDatasourceID.Value throws InvalidOperationException when the ID
                            // is null, which aborts the run.
                            var wynik = DMSLibraryImporter.Instance.ImportXmlPrimitiveDocuments(
                                task.MagikDatasourceID.Value,
                                ostatnie_id_transakcji,
                                task.Prgkod,
                                plikArchiwalny,
                                null);
                            LogEx.Instance.LogStatus("ImportXmlPrimitiveDocuments: {0}", wynik);
                            // A null result counts as a failed import and stops the whole run,
                            // leaving the remaining directories and the ZIP on disk.
                            if (wynik == null)
                            {
                                throw new Exception("Błąd importu do archiwum dokumentów.");
                            }
                            LogEx.Instance.LogStatus("Stop przetwarzania danych w archiwum dokumentów dla pliku " + plikArchiwalny);
                        }
                        if (katalog.Exists)
                        {
                            katalog.Delete(true);
                        }
                    }
                    LogEx.Instance.LogStatus("Stop przetwarzania danych w archiwum dokumentów.");
                    // The ZIP is deleted only after all of its content has been processed; if
                    // anything above throws, it stays in the zip directory and is processed again
                    // next time.
                    var oFileInfo = new FileInfo(plikZIP);
                    if (oFileInfo.Exists)
                    {
                        oFileInfo.Delete();
                    }
                }
            }
        }

        /// <summary>
        /// Operacja eksportu z archiwum, magika, kup, zip i wysyłania do sftp
        /// </summary>
        /// <param name="task">task</param>
        public static void WysylkaDanych(SFTPServiceAgentTask task)
        {
            string connectionData = string.Format(CultureInfo.InvariantCulture, "{0} {1}", task.SftpAddressHost, task.SftpPort);
            var nazwaKatalogProcesu = task.SFTPDataExchangeDirectoryPath + StructureOfDirectoriesForExtractAndImport.zipDirectory;
            var nazwaKatalogRoboczegoProcesu = task.SFTPDataExchangeDirectoryPath + StructureOfDirectoriesForExtractAndImport.sourceDirectory;
            // Each name embeds the current time from DateTime.Now.ToString() in the current
            // culture, with spaces, colons and slashes replaced so the result is a valid file
            // name. The BOK XML and the ZIP share the bokDane_ prefix, which the receiving side's
            // bokDane_*.xml mask matches.
            var nazwaPlikuBOKXML = nazwaKatalogRoboczegoProcesu + StructureOfNamesMaskForExport.bokPrefixFiles + System.DateTime.Now.ToString().Replace(' ', '_').Replace(':', '.').Replace('/', '-') + StructureOfNamesMaskForExport.XMLExtensionFiles;
            var nazwaPlikuKUPXML = nazwaKatalogRoboczegoProcesu + StructureOfNamesMaskForExport.kosztyUzyskaniaPrzychoduXMLPrefixFiles + System.DateTime.Now.ToString().Replace(' ', '_').Replace(':', '.').Replace('/', '-') + StructureOfNamesMaskForExport.XMLExtensionFiles;
            var nazwaPlikuZIP = nazwaKatalogProcesu + StructureOfNamesMaskForExport.bokPrefixFiles + System.DateTime.Now.ToString().Replace(' ', '_').Replace(':', '.').Replace('/', '-') + StructureOfNamesMaskForExport.ZIPExtensionFiles;
            PathHelper.EnsureDirectory(nazwaKatalogRoboczegoProcesu);
            PathHelper.EnsureDirectory(nazwaKatalogProcesu);
            #region Operacja wysyłania do archiwum programu docelowego
            LogEx.Instance.LogStatus("Start pobrania sygnatur dokumentów transferowanych.");
            // Each list is either quoted, comma-separated signatures or the bare text null; see
            // PrezentacjaSygnaturWStringu.
            var sygnaturyZMagazynu = PobierzSygnaturyDokumentowMagazynowych(task.ScheduleItemID);
            var sygnaturyZHandlowymi = PobierzSygnaturyDokumentowHandlowych(task.ScheduleItemID);
            var sygnaturyZFinansowymi = PobierzSygnaturyDokumentowFinansowych(task.ScheduleItemID);
            LogEx.Instance.LogStatus("Stop pobrania sygnatur dokumentów transferowanych.");

            LogEx.Instance.LogStatus("Start zaznaczenie dokumentów do wyeksportowania.");
            // Marks the documents for export in the database, using the three signature lists;
            // this must come before the archive export that follows.
            ScheduleLogicScriptCaller.Instance.DokumentyDoAutoKsiegowania(
                task.ServerName,
                task.DatabaseName,
                task.FirmID,
                sygnaturyZMagazynu,
                sygnaturyZHandlowymi,
                sygnaturyZFinansowymi);
            LogEx.Instance.LogStatus("Stop zaznaczenie dokumentów do wyeksportowania.");

            LogEx.Instance.LogStatus("Start przygotowania parametru exportu z archiwum w postaci xml.");
            // The parameter file is written into the source directory and deleted after the
            // export, so it never ends up in the ZIP.
            var nazwaPlikuParametryConfigExport = nazwaKatalogRoboczegoProcesu + @"parametrEksporuArchiwum.xml";
            var parametrEksporuArchiwumXML = ScheduleLogicScriptCaller.Instance.ParametryExprotuXML(
                task.ServerName,
                task.DatabaseName,
                task.FirmID);
            parametrEksporuArchiwumXML.Save(nazwaPlikuParametryConfigExport);
            LogEx.Instance.LogStatus("Stop przygotowania parametru exportu z archiwum w postaci xml.");

            // The restricted DMS context must be set before ExportXmlPrimitiveDocuments; if it
            // cannot be set, an exception stops the run before any export.
            if (!DMSLibraryImporter.Instance.SetRestrictedContextProperties(
                task.ServerName,
                task.DatabaseName,
                Common.DataAccess.CommonDatabaseConnectionConfiguration.Instance.UserID,
                Common.DataAccess.CommonDatabaseConnectionConfiguration.Instance.Password,
                databaseContextUserID, 
                EnumWFProgram.FKPRoGA))
            {
                throw new Exception("Błąd przy ustawieniu kontekstu do exportu dokumentów z archiwum.");
            }
            LogEx.Instance.LogStatus("Start eksportu z archiwum.");
            // Writes the archive export into the source directory, where it is zipped together
            // with the Magik and KUP files; a null result stops the run.
            var wynik = DMSLibraryImporter.Instance.ExportXmlPrimitiveDocuments(nazwaPlikuParametryConfigExport, nazwaKatalogRoboczegoProcesu);
            LogEx.Instance.LogStatus("ExportXmlPrimitiveDocuments: {0}", wynik);
            if (wynik == null)
            {
                throw new Exception("Błąd exportu z archiwum dokumentów.");
            }
            LogEx.Instance.LogStatus("Stop eksportu z archiwum.");
            var oFileParametryConfigExport = new FileInfo(nazwaPlikuParametryConfigExport);
            if (oFileParametryConfigExport.Exists)
            {
                oFileParametryConfigExport.Delete();
            }
            #endregion Operacja wysyłania do archiwum programu docelowego

            #region Operacja eksportu tabeli boku
            // Magik export writes the BOK file into the source directory under the bokDane_ name
            // built above.
            var parametrMagika = task.ServerName + " " + task.DatabaseName + " " + databaseContextUserID + " " + task.FirmID + " 9 " + task.MagikDatasourceID + " 0 1 \"" + nazwaPlikuBOKXML + "\"";
            LogEx.Instance.LogStatus("Start eksportu MAGIKa.");
            Class_Magik.UruchomMagika(parametrMagika);
            LogEx.Instance.LogStatus("Stop eksportu MAGIKa.");


            // The KUP export runs only when the task enables it; otherwise the package carries no
            // bokKUPy file.
            if (task.CzyTransferowacZapisyKUP)
            {
                LogEx.Instance.LogStatus("Start eksportu KUP.");
                // As on the receiving side, NetHelper's static connection string must be set
                // immediately before the call.
                NetHelper.NetHelperGlo.connectionString = NetHelper.DbConnection.SetConnectionString(
                                task.ServerName,
                                task.DatabaseName,
                                AssemblyHelper.AssemblyTitle,
                                Common.DataAccess.CommonDatabaseConnectionConfiguration.Instance.UserID,
                                Common.DataAccess.CommonDatabaseConnectionConfiguration.Instance.Password);
                NetHelper.NetHelper.executeZapiszXmlMagZakupSprzedazInterCichy(
                    nazwaPlikuKUPXML,
                    task.DataDlaKUP,
                    Convert.ToInt32(databaseContextUserID),
                    Convert.ToInt32(task.FirmID));
                LogEx.Instance.LogStatus("Stop eksportu KUP.");
            }

            #endregion Operacja eksportu tabeli boku

            using (Class_SFTP sftp = new Class_SFTP(connectionData))
            {
                LogEx.Instance.LogStatus("Start pakowania ZIP.");
                // Zips the whole source directory, subdirectories included, using the same
                // password formula as the unpacking in OdbiorDanych.
                ZipHelper.ZipDirectory(nazwaKatalogRoboczegoProcesu, nazwaPlikuZIP, task.SftpPassword + "_" + task.OfficeNip); //Kompresuj katalog NK do plik Zip NP
                LogEx.Instance.LogStatus("Stop pakowania ZIP.");

                // After zipping, every file and subdirectory in the source directory is removed
                // before the upload; if the upload then fails, only the ZIP is left.
                var pliki = Directory.GetFiles(nazwaKatalogRoboczegoProcesu);
                foreach (var plik in pliki)
                {
                    var file = new FileInfo(plik);
                    if (file.Exists)
                    {
                        file.Delete();
                    }
                }
                var katalogi = Directory.GetDirectories(nazwaKatalogRoboczegoProcesu);
                foreach (var katalog in katalogi)
                {
                    var directory = new DirectoryInfo(katalog);
                    if (directory.Exists)
                    {
                        directory.Delete(true);
                    }
                }
                LogEx.Instance.LogStatus("Start wysyłania na serwer SFTP.");
                // Uploads the ZIP to SftpAddressPath; the ZIP itself is not deleted here and stays
                // in the zip directory.
                sftp.WyslijPlikNaSerwerSFTP(task.SftpUserName, task.SftpPassword, nazwaPlikuZIP, task.SftpAddressPath);
                LogEx.Instance.LogStatus("Stop wysyłania na serwer SFTP.");
            }
        }

        /// <summary>
        /// Metoda pozwala na pobranie z widoku sygnatur magazynowych dla przekazania w procedurze sygnatur które ma przeszukać
        /// </summary>
        /// <param name="scheduleItemID"></param>
        /// <returns>lista sygnatur</returns>
        private static String PobierzSygnaturyDokumentowMagazynowych(Int32? scheduleItemID)
        {
            var sygnaturyMagazynowe = ScheduleLogicScriptCaller.Instance.PobierzListeTypowDokumentowMagazynowychTransferowanych(scheduleItemID);
            return PrezentacjaSygnaturWStringu(sygnaturyMagazynowe);
        }

        /// <summary>
        /// Metoda pozwala na pobranie z widoku sygnatur finansowych dla przekazania w procedurze sygnatur które ma przeszukać
        /// </summary>
        /// <param name="scheduleItemID"></param>
        /// <returns>lista sygnatur</returns>
        private static String PobierzSygnaturyDokumentowFinansowych(Int32? scheduleItemID)
        {
            var sygnaturyFinansowe = ScheduleLogicScriptCaller.Instance.PobierzListeTypowDokumentowFinansowychTransferowanych(scheduleItemID);
            return PrezentacjaSygnaturWStringu(sygnaturyFinansowe);
        }


        /// <summary>
        /// Metoda pozwala na pobranie z widoku sygnatur handlowów dla przekazania w procedurze sygnatur które ma przeszukać
        /// </summary>
        /// <param name="scheduleItemID"></param>
        /// <returns>lista sygnatur</returns>
        private static String PobierzSygnaturyDokumentowHandlowych(Int32? scheduleItemID)
        {
            var sygnaturyHandlowe = ScheduleLogicScriptCaller.Instance.PobierzListeTypowDokumentowHandlowychTransferowanych(scheduleItemID);
            return PrezentacjaSygnaturWStringu(sygnaturyHandlowe);
        }


        /// <summary>
        /// Turns the Sygnatura column of each row into a comma-separated list of quoted SQL
        /// literals. Each apostrophe is doubled, so rows PZ and O'K give 'PZ','O''K'. The table
        /// must have a Sygnatura column.
        /// </summary>
        private static String PrezentacjaSygnaturWStringu(System.Data.DataTable tabelaSygnatur)
        {
            string listaSygnatur = "";
            foreach (System.Data.DataRow wiersz in tabelaSygnatur.Rows)
            {
                string sygnatura = wiersz["Sygnatura"].ToString().Replace("'", "''");
                if (listaSygnatur == "")
                {
                    listaSygnatur = "'" + sygnatura + "'";
                }
                else
                {
                    listaSygnatur = listaSygnatur + ",'" + sygnatura + "'";
                }
            }
            if (listaSygnatur == "")
            {
                // An empty table gives the bare word null instead of an empty string, so the
                // stored procedure receives a SQL NULL rather than an empty list.
                listaSygnatur = "null";
            }
            return listaSygnatur;
        }

        /// <summary>
        /// Struktura katalogów używanych przy operacji extract and import.
        /// </summary>
        private static class StructureOfDirectoriesForExtractAndImport
        {
            /// <summary>
            /// The names end with a backslash so that file names can be appended to them directly.
            /// </summary>
            public static readonly String zipDirectory = @"zip\";
            public static readonly String sourceDirectory = @"source\";
        }

        /// <summary>
        /// Struktura maski nazw używanych przy operacji extract and import.
        /// </summary>
        private static class StructureOfNamesMaskForImport
        {
            public static readonly String allZipFiles = "*.zip";
            public static readonly String bokXMLMaskFiles = "bokDane_*.xml";
            public static readonly String kosztyUzyskaniaPrzychoduXMLMaskFiles = "bokKUPy_*.xml";
            /// <summary>
            /// Matches any file whose name ends in wynikEksportu.xml.
            /// </summary>
            public static readonly String archiwumDokumentowXMLMaskFiles = "*wynikEksportu.xml";
        }

        /// <summary>
        /// Struktura maski nazw używanych przy operacji extract and import.
        /// </summary>
        private static class StructureOfNamesMaskForExport
        {
            /// <summary>
            /// This prefix is used for both the BOK XML and the ZIP name.
            /// </summary>
            public static readonly String bokPrefixFiles = "bokDane_";
            public static readonly String kosztyUzyskaniaPrzychoduXMLPrefixFiles = "bokKUPy_";
            public static readonly String XMLExtensionFiles = ".xml";
            public static readonly String ZIPExtensionFiles = ".zip";
        }
    }
}
