/*
 * A folder with a subfolder is zipped under a password. A wrong password must fail, while the
 * right one restores the files with their nested layout and content.
 */
using System;
using System.IO;
using PELSANIA.RALSAVEL.OMS.Common.Helpers;
using Xunit;

namespace PELSANIA.RALSAVEL.Tests.Common
{
    public class ZipHelperTests
    {
        [Fact]
        public void ZippedFolderUnzipsOnlyWithItsPassword()
        {
            string folder = Path.Combine(Path.GetTempPath(), "zip_" + Guid.NewGuid().ToString("N"));
            string source = Path.Combine(folder, "source"), target = Path.Combine(folder, "target"), zip = Path.Combine(folder, "data.zip");
            Directory.CreateDirectory(Path.Combine(source, "archiwum"));
            File.WriteAllText(Path.Combine(source, "BOK.xml"), "<a/>");
            File.WriteAllText(Path.Combine(source, "archiwum", "d.txt"), "dokument");
            try
            {
                // The source is passed with a trailing backslash, and entries are stored relative
                // to it, so BOK.xml is expected directly in target.
                ZipHelper.ZipDirectory(source + "\\", zip, "haslo_123");

                // Any exception type is accepted for a wrong password. Extraction goes to a
                // separate folder so the real target stays untouched.
                Assert.ThrowsAny<Exception>(() => ZipHelper.UnzipFile(zip, Path.Combine(folder, "bad"), "zle"));
                ZipHelper.UnzipFile(zip, target, "haslo_123");
                Assert.Equal("<a/>", File.ReadAllText(Path.Combine(target, "BOK.xml")));
                Assert.Equal("dokument", File.ReadAllText(Path.Combine(target, "archiwum", "d.txt")));
            }
            finally
            {
                // Deleting recursively removes the zip, the source and every extracted tree, even
                // when an assertion fails.
                Directory.Delete(folder, true);
            }
        }
    }
}
