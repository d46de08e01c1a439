/*
 * Covers three helpers. Path placeholders such as %CommonAppData% are expanded into platform
 * paths. Script files are decoded by their BOM or else by a given fallback encoding. The SQL
 * server list is never empty.
 */
using System;
using System.IO;
using System.Text;
using PELSANIA.RALSAVEL.OMS.Common.DbHelpers;
using PELSANIA.RALSAVEL.OMS.Common.Helpers;
using Xunit;

namespace PELSANIA.RALSAVEL.Tests.Common
{
    public class HelpersTests
    {
        [Fact]
        public void GetFullPathExpandsTheFolderNamesOfTheDefaults()
        {
            // The expected value uses Path.Combine, so the backslashes of the input must come out
            // as the platform separator. On Linux, for example, that is "/".
            Assert.Equal(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "Firma", "SerwerSQLKonfiguracji.xml"),
                PathHelper.GetFullPath(@"%CommonAppData%\Firma\SerwerSQLKonfiguracji.xml"));
            Assert.Equal(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), "Pliki programu X"),
                PathHelper.GetFullPath(@"%PersonalDirectory%\Pliki programu X"));
        }

        [Fact]
        public void ScriptFilesAreReadInTheirEncodingWithoutBom()
        {
            string file = Path.GetTempFileName();
            try
            {
                Encoding sourceEncoding, windows1250 = Encoding.GetEncoding("windows-1250");
                // This file has no BOM, so its bytes must be decoded with the windows-1250
                // encoding passed in.
                File.WriteAllBytes(file, windows1250.GetBytes("SELECT 'zażółć'"));
                Assert.Equal("SELECT 'zażółć'", FileHelper.GetFileContentEncodedString(file, true, windows1250, true, null, false, out sourceEncoding));
                // With a UTF-8 BOM, the BOM wins over the windows-1250 argument. It is left out of
                // the text and reported through sourceEncoding.
                File.WriteAllText(file, "SELECT 'zażółć'", new UTF8Encoding(true));
                Assert.Equal("SELECT 'zażółć'", FileHelper.GetFileContentEncodedString(file, true, windows1250, true, null, false, out sourceEncoding));
                Assert.Equal(Encoding.UTF8.WebName, sourceEncoding.WebName);
            }
            finally
            {
                File.Delete(file);
            }
            // Once the file is deleted, the call with these flags returns null instead of
            // throwing.
            Assert.Null(FileHelper.GetFileContentEncodedString(file, false, Encoding.UTF8, true, null, true, out _));
        }

        [Fact]
        public void SqlServerListIsNeverEmpty()
        {
            // Mono cannot enumerate SQL servers; the list then falls back to localhost.
            Assert.NotEmpty(MsSqlHelper.Instance.GetAvailbleSqlServerNames());
        }
    }
}
