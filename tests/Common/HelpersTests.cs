using System;
using System.IO;
using PELSANIA.RALSAVEL.OMS.Common.Helpers;
using Xunit;

namespace PELSANIA.RALSAVEL.Tests.Common
{
    public class HelpersTests
    {
        [Fact]
        public void GetFullPathExpandsTheFolderNamesOfTheDefaults()
        {
            Assert.Equal(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "Firma", "SerwerSQLKonfiguracji.xml"),
                PathHelper.GetFullPath(@"%CommonAppData%\Firma\SerwerSQLKonfiguracji.xml"));
            Assert.Equal(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), "Pliki programu X"),
                PathHelper.GetFullPath(@"%PersonalDirectory%\Pliki programu X"));
        }

        [Fact]
        public void ShortDocumentKindsAreTheLongOnes()
        {
            Assert.Equal(RodzajTypowDokumentu.DokumentyFinansowe, RodzajTypowDokumentu.DF);
            Assert.Equal(RodzajTypowDokumentu.DokumentyHandlowe, RodzajTypowDokumentu.DH);
            Assert.Equal(RodzajTypowDokumentu.DokumentyMagazynowe, RodzajTypowDokumentu.DM);
        }
    }
}
