using System.Drawing;
using PELSANIA.RALSAVEL.OMS.Presentation.Core.BusinessLogic.Common;
using PELSANIA.RALSAVEL.OMS.Presentation.Core.Helpers;
using PELSANIA.RALSAVEL.OMS.Presentation.Core.Properties;
using Xunit;

namespace PELSANIA.RALSAVEL.Tests.Presentation
{
    public class ResourcesTests
    {
        [Fact]
        public void ImagesIconsAndTheEmbeddedLogoLoadWithTheirSizes()
        {
            // Status images are looked up by status-code string and are 16×16.
            Assert.Equal(new Size(16, 16), CommonViewsFactory.GetTaskConfirmationItemStatusImagesByStatusCode()["swz_wykonane_blad"].Size);
            Assert.Equal(new Size(32, 32), Resources.Ribbon_Save_32x32.Size);
            Assert.Equal(new Size(571, 304), Resources.ralsavel_splash_bok_outline_grey.Size);
            Assert.NotNull(CommonViewsFactory.MainIcon);
            Assert.NotNull(Resources.Main_MZB);
            // The logo comes from the assembly's embedded resources rather than Resources, and is
            // disposed after the check.
            using (var logo = DXCommonExtensions.LogoEmbeddedResourceImageName.CreateImageFromEmbeddedResources(DXCommonExtensions.LogoEmbeddedResourceAssembly))
            {
                Assert.Equal(new Size(147, 48), logo.Size);
            }
        }
    }
}
