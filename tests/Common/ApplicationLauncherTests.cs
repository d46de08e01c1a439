using System.IO;
using PELSANIA.RALSAVEL.OMS.Common.BusinessLogic.ApplicationLaunching;
using Xunit;

namespace PELSANIA.RALSAVEL.Tests.Common
{
    public class ApplicationLauncherTests
    {
        [Fact]
        public void Placeholder()
        {
            Assert.True(true);
        }
    }
}
